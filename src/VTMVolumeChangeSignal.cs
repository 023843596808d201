/*
 * StrangeIoC signal carrying a volume setting key and its new float value.
 */
using strange.extensions.signal.impl;

namespace Arithmagic
{
    public class VTMVolumeChangeSignal : Signal<SettingKey, float> {}
}
