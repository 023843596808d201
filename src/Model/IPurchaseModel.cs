/*
 * Contracts for a purchase's base value, for a tracker of available currency and next purchases
 * per OwnableKey, and for turning grouped purchases into view data.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;
using Arithmagic.Common;

namespace Arithmagic.Model
{
    public interface IPurchaseBaseValueGetter
    {
        int Get(OwnableType type, OwnableReference reference);
    }

    public interface IPurchaseTracker
    {
        int CurrencyAvailable { get; }
        Purchase NextPurchase(OwnableKey key);
        Dictionary<OwnableKey, List<Purchase>> AllAvailable { get; }
        OwnableType PurchaseType { get; }
    }

    public interface IPurchaseViewDataGenerator
    {
        IEnumerable<PurchaseViewData> Generate(Dictionary<OwnableKey, List<Purchase>> purchases);
        /// <summary>
        /// GenerateSingle also receives the future purchases for one ownable.
        /// </summary>
        PurchaseViewData GenerateSingle(OwnableType type, OwnableReference reference, List<Purchase> future);
    }
}
