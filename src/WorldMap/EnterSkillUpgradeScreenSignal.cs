/*
 * Parameterless Strange signal; listeners receive no arguments.
 */
using Arithmagic.Data.Models;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class EnterSkillUpgradeScreenSignal : Signal
    {
    }
}
