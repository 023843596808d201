using strange.extensions.signal.impl;

namespace Arithmagic.Common
{
    /// <summary>
    /// A cost was given back; the counters of that currency go up by it.
    /// </summary>
    public class MTVRefundCostSignal : Signal<OwnableViewData>
    {
    }
}
