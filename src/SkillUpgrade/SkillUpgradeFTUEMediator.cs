/*
 * Drives the skill upgrade FTUE view from upgrade updates: each MTVUpdateUpgradeSignal is checked
 * and, while the view is shown, a Health upgrade advances it one step.
 */
using Arithmagic.Common;
using Arithmagic.SkillUpgrade.View;
using strange.extensions.mediation.impl;

namespace Arithmagic.SkillUpgrade
{

    public class SkillUpgradeFTUEMediator : EventMediator
    {
        [Inject]
        public SkillUpgradeFTUEView view { get; set; }

        [Inject]
        public MTVUpdateUpgradeSignal updateSignal { get; set; }

        public override void OnRegister()
        {
            updateSignal.AddListener(OnUpdate);
        }

        public override void OnRemove()
        {
            updateSignal.RemoveListener(OnUpdate);
        }

        private void OnUpdate(PurchaseViewData viewData)
        {
            // Updates arriving while the view's GameObject is inactive are dropped, and purchases
            // of any other ownable never move the steps on.
            if (view.gameObject.activeSelf)
            {
                if (viewData.OwnableReference == OwnableReference.Health)
                {
                    view.NextStep(viewData);
                }
            }
        }
    }
}
