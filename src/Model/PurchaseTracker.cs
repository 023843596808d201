using System;
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Model
{
    /// <summary>
    /// Tracks the purchases of one output type paid in one currency. Purchases made are counted
    /// per output reference as owned OwnableType.Purchase items.
    /// </summary>
    public abstract class PurchaseTracker : IPurchaseTracker
    {
        [Inject]
        public IPurchaseDataStore purchaseData { get; set; }

        [Inject]
        public IPlayerOwnedDataStore playerOwned { get; set; }

        [Inject]
        public IPlayerAchievementDataStore playerAchievements { get; set; }

        private readonly OwnableType currencyType;
        private readonly OwnableReference currencyReference;

        protected PurchaseTracker(OwnableType purchaseType, OwnableType currencyType, OwnableReference currencyReference)
        {
            PurchaseType = purchaseType;
            this.currencyType = currencyType;
            this.currencyReference = currencyReference;
        }

        public int CurrencyAvailable
        {
            get { return playerOwned.GetOrCreate(currencyType, currencyReference).Quantity; }
        }

        public OwnableType PurchaseType { get; private set; }

        /// <summary>
        /// Null when no purchase is left for the item.
        /// </summary>
        public Purchase NextPurchase(OwnableKey key)
        {
            List<Purchase> future;
            if (!AllAvailable.TryGetValue(key, out future) || future.Count == 0)
            {
                return null;
            }
            return future[0];
        }

        /// <summary>
        /// Each item whose purchases are open at the player's progress (UnlockLevelReference null
        /// or complete), with the purchases still to come, in order; an item bought to its end
        /// keeps an empty list.
        /// </summary>
        public Dictionary<OwnableKey, List<Purchase>> AllAvailable
        {
            get
            {
                var available = new Dictionary<OwnableKey, List<Purchase>>();
                foreach (var entry in purchaseData.AllByOutputType(PurchaseType))
                {
                    List<Purchase> open = entry.Value.FindAll(p => p.UnlockLevelReference == null || playerAchievements.IsLevelComplete(p.UnlockLevelReference));
                    if (open.Count == 0)
                    {
                        continue;
                    }

                    open.Sort((a, b) => a.Order.CompareTo(b.Order));
                    int made = Made(entry.Key.Reference);
                    available[entry.Key] = open.GetRange(Math.Min(made, open.Count), open.Count - Math.Min(made, open.Count));
                }
                return available;
            }
        }

        private int Made(OwnableReference reference)
        {
            return playerOwned.Has(OwnableType.Purchase, reference) ? playerOwned.GetOrCreate(OwnableType.Purchase, reference).Quantity : 0;
        }
    }
}
