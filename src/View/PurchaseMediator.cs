using Arithmagic.Common;
using strange.extensions.mediation.impl;

namespace Arithmagic.View
{
    /// <summary>
    /// Sends the row's buy click as a purchase request and shows the new values of its own item
    /// after a purchase.
    /// </summary>
    public class PurchaseMediator : EventMediator
    {
        [Inject]
        public PurchaseView view { get; set; }

        [Inject]
        public VTMPurchaseRequest purchaseRequest { get; set; }

        [Inject]
        public MTVUpdateUpgradeSignal updateSignal { get; set; }

        public override void OnRegister()
        {
            view.buySignal.AddListener(OnBuy);
            updateSignal.AddListener(OnUpdate);
        }

        public override void OnRemove()
        {
            view.buySignal.RemoveListener(OnBuy);
            updateSignal.RemoveListener(OnUpdate);
        }

        private void OnBuy()
        {
            purchaseRequest.Dispatch(view.Upgrade);
        }

        private void OnUpdate(PurchaseViewData data)
        {
            if (data.OwnableReference == view.Upgrade.Reference)
            {
                view.Initialize(data);
            }
        }
    }
}
