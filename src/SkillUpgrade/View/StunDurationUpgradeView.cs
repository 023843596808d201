/*
 * Shows stun duration for an upgrade entry: the total is scaled by UnupgradedValue, while the
 * upgrade amount is scaled by ReferenceValue, shown with a "+" prefix and hidden at maximum
 * upgrade.
 */
using Arithmagic.Common;
using Arithmagic.View;
using UnityEngine;

namespace Arithmagic.SkillUpgrade.View
{
    public class StunDurationUpgradeView : CustomPurchaseView
    {
        [Header("Total Amount")]
        [SerializeField]
        private TweeningText total;
        
        [Header("Upgrade Amount")]
        [SerializeField]
        private GameObject additionalValueContainer;
        
        [SerializeField]
        private TweeningText additionalValue;
        
        public override void Initialize(PurchaseViewData data)
        {
            float unupgradedStunDuration = data.UnupgradedValue;
            float stunDurationReference = data.ReferenceValue;

            // Example: BaseValue 3 over UnupgradedValue 2 shows 1.5; NextValue 1 over
            // ReferenceValue 2 shows "+" with 0.5.
            total.SetValue(string.Empty, data.BaseValue / unupgradedStunDuration);

            if (!data.AtMaxUpgrade)
            {
                // Abs keeps the shown amount positive whatever the sign of NextValue.
                float upgradedAmount = Mathf.Abs(data.NextValue / stunDurationReference);
                additionalValue.gameObject.SetActive(true);
                additionalValue.SetValue("+", upgradedAmount);
            }
            else
            {
                additionalValue.gameObject.SetActive(false);
            }
        }
    }
}
