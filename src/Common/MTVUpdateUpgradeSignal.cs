using strange.extensions.signal.impl;

namespace Arithmagic.Common
{
    /// <summary>
    /// Carries a purchase row's new values after a purchase.
    /// </summary>
    public class MTVUpdateUpgradeSignal : Signal<PurchaseViewData>
    {
    }
}
