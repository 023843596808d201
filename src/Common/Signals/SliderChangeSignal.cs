/*
 * StrangeIoC signal carrying a slider's new float value to its listeners.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class SliderChangeSignal : Signal<float>
    {
    }
}
