/*
 * StrangeIoC signal with no payload, used to request that data persist.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class PersistDataSignal : Signal
    {
    }
}
