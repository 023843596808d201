using strange.extensions.signal.impl;

namespace Arithmagic.Common
{
    /// <summary>
    /// A cost was paid; the counters of that currency go down by it.
    /// </summary>
    public class MTVDeductCostSignal : Signal<OwnableViewData>
    {
    }
}
