/*
 * StrangeIoC signal with no payload, used to request showing the settings.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class ShowSettingsSignal : Signal
    {
    }
}
