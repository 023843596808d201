/*
 * Builds the list of upgrade entries, one PurchaseView per item, and exposes a back signal that
 * its mediator listens to.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;
using UnityEngine;
using Arithmagic.View;

namespace Arithmagic.SkillUpgrade
{

    public class SkillUpgradeListView : EventView
    {
        [SerializeField]
        private PrefabInstantiator viewPrefabber;

        public ClickedSignal backSignal = new ClickedSignal();

        public void Initialize(IEnumerable<PurchaseViewData> viewData)
        {
            // Clearing first lets Initialize be called again without stacking old entries; an
            // empty sequence leaves the list empty.
            viewPrefabber.DestroyAllObjects();

            foreach (var purchaseData in viewData)
            {
                viewPrefabber.InstantiateOneOfMany<PurchaseView>().Initialize(purchaseData);
            }
        }

        public void ClickBack()
        {
            backSignal.Dispatch();
        }
    }
}
