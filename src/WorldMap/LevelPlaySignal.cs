/*
 * Signal carrying one string; StartCommand dispatches it with the first level's reference.
 */
using Arithmagic.Data.Models;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class LevelPlaySignal : Signal<string>
    {
    }
}
