/*
 * StrangeIoC signal with no payload, used to request quitting the game.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class QuitSignal : Signal
    {
    }
}
