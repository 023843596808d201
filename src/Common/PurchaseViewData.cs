namespace Arithmagic.Common
{
    /// <summary>
    /// What a purchase row shows: the value owned now, what the next purchase adds and what it
    /// costs. TotalCost is null and AtMaxUpgrade true when no purchase is left.
    /// </summary>
    public class PurchaseViewData
    {
        public OwnableType Type;
        public OwnableReference OwnableReference;
        public int BaseValue;
        public int NextValue;
        public int ReferenceValue;
        public int UnupgradedValue;
        public bool AtMaxUpgrade;
        public OwnableViewData TotalCost;
        /// <summary>
        /// True while no purchase of this item has been made.
        /// </summary>
        public bool NewPurchase;
    }
}
