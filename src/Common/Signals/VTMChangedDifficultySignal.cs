/*
 * StrangeIoC signal carrying a single int payload for a difficulty change.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class VTMChangedDifficultySignal : Signal<int>
    {
    }
}
