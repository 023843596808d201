/*
 * Forwards the cost deduction and refund signals to the coin count view. Listeners are added on
 * register and the same ones removed on removal, so a removed view gets no more updates.
 */
using Arithmagic.Common;
using strange.extensions.mediation.impl;

namespace Arithmagic.View
{
    public class CoinCountMediator : EventMediator
    {
        [Inject]
        public CoinCountView view { get; set; }
        [Inject]
        public MTVDeductCostSignal deductCostSignal { get; set; }
        [Inject]
        public MTVRefundCostSignal refundCostSignal { get; set; }

        public override void OnRegister()
        {
            deductCostSignal.AddListener(OnCostDeduction);
            refundCostSignal.AddListener(OnCostRefund);
        }

        public override void OnRemove()
        {
            deductCostSignal.RemoveListener(OnCostDeduction);
            refundCostSignal.RemoveListener(OnCostRefund);
        }

        /// <summary>
        /// Both handlers pass the cost view data through unchanged.
        /// </summary>
        private void OnCostRefund(OwnableViewData cost)
        {
            view.RefundCost(cost);
        }

        private void OnCostDeduction(OwnableViewData cost)
        {
            view.DeductCost(cost);
        }
    }
}
