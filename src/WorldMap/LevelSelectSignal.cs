/*
 * Carries a clicked level's reference string to every level button mediator.
 */
using Arithmagic.Data.Models;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class LevelSelectSignal : Signal<string>
    {
    }
}
