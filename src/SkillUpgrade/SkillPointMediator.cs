/*
 * Connects the skill point display to cost signals: each deducted or refunded cost is passed
 * straight to SkillPointView, which adjusts its running count.
 */
using Arithmagic.Common;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.SkillUpgrade
{
    public class SkillPointMediator : EventMediator
    {
        [Inject]
        public SkillPointView view { get; set; }

        [Inject]
        public MTVDeductCostSignal deductCostSignal { get; set; }

        [Inject]
        public MTVRefundCostSignal refundCostSignal { get; set; }

        /// <summary>
        /// Subscribes on registration; OnRemove must drop the same two handlers, or the signals
        /// would keep calling into this mediator after its view is gone.
        /// </summary>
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
