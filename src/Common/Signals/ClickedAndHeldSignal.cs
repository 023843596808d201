/*
 * StrangeIoC signal with no payload, dispatched to announce a click-and-hold.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class ClickedAndHeldSignal : Signal
    {
    }
}
