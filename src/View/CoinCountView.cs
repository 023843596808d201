/*
 * Keeps a coin total in a field and shows it through a tweening text, adding or subtracting a
 * cost's quantity from the last value set.
 */
using Arithmagic.Common;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.View
{
    public class CoinCountView : EventView
    {
        [SerializeField] private TweeningText count;

        /// <summary>
        /// Starts at zero, so Initialize should run before any refund or deduction.
        /// </summary>
        private int currency;

        public void Initialize(int count)
        {
            SetCount(count);
        }

        public void RefundCost(OwnableViewData cost)
        {
            SetCount(currency + cost.Quantity);
        }

        public void DeductCost(OwnableViewData cost)
        {
            // Nothing clamps the result: deducting 5 from 3 stores and shows -2.
            SetCount(currency - cost.Quantity);
        }

        public void Disable()
        {
            gameObject.SetActive(false);
        }

        private void SetCount(int count)
        {
            currency = count;
            this.count.SetValue(string.Empty, count);
        }
    }
}
