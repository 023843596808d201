/*
 * StrangeIoC signal carrying the selected GameDifficulty value to its listeners.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class VTMDifficultySelectedSignal : Signal<GameDifficulty>
    {
    }
}
