using Arithmagic.Common;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;

namespace Arithmagic.DeckBuilder.View
{
    /// <summary>
    /// Lists the purchasable spell upgrades and the player's coin count. HasPurchases tells
    /// whether the last Initialize built any entry.
    /// </summary>
    public class SpellPurchaseListView : EventView
    {
        [SerializeField] private PrefabInstantiator viewPrefabber;
        [SerializeField] private Arithmagic.View.CoinCountView coinCountView;

        public bool HasPurchases { get; private set; }

        public void Initialize(IEnumerable<PurchaseViewData> viewData, int coinCount)
        {
            viewPrefabber.DestroyAllObjects();
            HasPurchases = false;
            foreach (var purchaseData in viewData)
            {
                viewPrefabber.InstantiateOneOfMany<Arithmagic.View.PurchaseView>().Initialize(purchaseData);
                HasPurchases = true;
            }

            // The coin count is shown even when the list is empty.
            coinCountView.Initialize(coinCount);
        }
    }
}
