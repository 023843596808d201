/*
 * StrangeIoC signal with no payload, used to announce a click.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class ClickedSignal : Signal
    {
    }
}
