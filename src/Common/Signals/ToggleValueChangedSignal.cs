/*
 * StrangeIoC signal whose single int payload reports a toggle's changed value.
 */
using strange.extensions.signal.impl;

namespace Arithmagic.Common.Signals
{
    public class ToggleValueChangedSignal : Signal<int>
    {
    }
}
