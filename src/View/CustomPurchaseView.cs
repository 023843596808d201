using Arithmagic.Common;
using strange.extensions.mediation.impl;

namespace Arithmagic.View
{
    /// <summary>
    /// Shows a purchase row's values in an item's own way, in place of PurchaseView's plain ones.
    /// </summary>
    public abstract class CustomPurchaseView : EventView
    {
        public abstract void Initialize(PurchaseViewData data);
    }
}
