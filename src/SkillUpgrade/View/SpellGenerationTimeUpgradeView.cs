/*
 * Shows spell generation time for an upgrade entry as values scaled by ReferenceValue, with the
 * next upgrade's amount hidden once the maximum is reached.
 */
using UnityEngine;
using Arithmagic.Common;
using Arithmagic.View;

namespace Arithmagic.SkillUpgrade.View
{
    public class SpellGenerationTimeUpgradeView : CustomPurchaseView
    {
        [Header("Total Amount")]
        [SerializeField]
        private TweeningText text;

        [Header("Upgrade Amount")]
        [SerializeField]
        private TweeningText additionalValue;
        public override void Initialize(PurchaseViewData data)
        {
            float spellGenTimeReference = data.ReferenceValue;

            // Example: BaseValue 6 and ReferenceValue 2 show 3; NextValue -1 then shows "-" with
            // 0.5, since Abs drops the sign and the prefix supplies it.
            text.SetValue(string.Empty, data.BaseValue/spellGenTimeReference);
            if (!data.AtMaxUpgrade)
            {
                float spellGenTimeUpgradeValue = Mathf.Abs(data.NextValue / spellGenTimeReference);
                additionalValue.gameObject.SetActive(true);
                additionalValue.SetValue("-", spellGenTimeUpgradeValue);
            }
            else
            {
                additionalValue.gameObject.SetActive(false);
            }
        }
    }
}
