/*
 * Turns each item's remaining purchases, as PurchaseTracker.AllAvailable returns them, into one
 * PurchaseViewData row. GenerateSingle reads the player's stores and the reference data and takes
 * the next purchase from the head of each list.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Model
{
    /// <summary>
    /// Builds purchase rows: the value owned now, the next purchase's output and input, and the
    /// starting value from the reference data.
    /// </summary>
    public class PurchaseViewDataGenerator : IPurchaseViewDataGenerator
    {
        [Inject]
        public IPurchaseBaseValueGetter baseValueGetter { get; set; }

        [Inject]
        public IOwnableDataStore ownableData { get; set; }

        [Inject]
        public IPlayerOwnedDataStore playerOwned { get; set; }

        public IEnumerable<PurchaseViewData> Generate(Dictionary<OwnableKey, List<Purchase>> purchases)
        {
            var viewData = new List<PurchaseViewData>();
            // Rows come out one per key, in the dictionary's enumeration order.
            foreach (var entry in purchases)
            {
                viewData.Add(GenerateSingle(entry.Key.Type, entry.Key.Reference, entry.Value));
            }
            return viewData;
        }

        public PurchaseViewData GenerateSingle(OwnableType type, OwnableReference reference, List<Purchase> future)
        {
            // This is looked up by reference alone. ReferenceValue and UnupgradedValue both get
            // this reference-data quantity, while BaseValue is what the player owns now.
            int unupgraded = ownableData.Get(reference).Quantity;
            var data = new PurchaseViewData
            {
                Type = type,
                OwnableReference = reference,
                BaseValue = baseValueGetter.Get(type, reference),
                ReferenceValue = unupgraded,
                UnupgradedValue = unupgraded,
                AtMaxUpgrade = future.Count == 0,
                NewPurchase = !playerOwned.Has(OwnableType.Purchase, reference),
            };

            // future[0] is the next purchase, because the list comes sorted by Order with the
            // purchases already made cut off. For example, with three open purchases and one made,
            // the list holds two and future[0] is the second. With an empty list, NextValue and
            // TotalCost keep their defaults.
            if (future.Count > 0)
            {
                Ownable input = future[0].Input;
                data.NextValue = future[0].Output.Quantity;
                data.TotalCost = new OwnableViewData(input.ReferenceEnum, input.TypeEnum, input.Quantity);
            }
            return data;
        }
    }
}
