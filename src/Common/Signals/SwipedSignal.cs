/*
 * StrangeIoC signal with no payload, used to announce a swipe gesture.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class SwipedSignal : Signal
    {

    }
}
