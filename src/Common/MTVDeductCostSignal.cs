using strange.extensions.signal.impl;

namespace Arithmagic.Common
{
    /// <summary>
    /// Tells the views that a purchase took its cost from the player.
    /// </summary>
    public class MTVDeductCostSignal : Signal<OwnableViewData> { }

    /// <summary>
    /// Tells the views that a cost was given back to the player.
    /// </summary>
    public class MTVRefundCostSignal : Signal<OwnableViewData> { }
}
