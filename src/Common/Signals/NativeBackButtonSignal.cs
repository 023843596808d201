/*
 * StrangeIoC signal with no payload for the device's native back button.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class NativeBackButtonSignal : Signal {
    }
}
