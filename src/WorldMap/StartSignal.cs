/*
 * Parameterless Strange signal; no payload reaches its listeners.
 */
using Arithmagic.Data.Models;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class StartSignal : Signal
    {
    }
}
