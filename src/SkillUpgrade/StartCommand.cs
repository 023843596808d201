using Arithmagic.Common.Signals;
using Arithmagic.Model;
using Arithmagic.SkillUpgrade.View;
using strange.extensions.command.impl;

namespace Arithmagic.SkillUpgrade
{
    /// <summary>
    /// Lists the upgrades open at the player's progress and shows the skill points; shows the
    /// tutorial when the feature was just unlocked, marking it unlocked, and hides it otherwise.
    /// </summary>
    public class StartCommand : Command
    {
        [Inject]
        public IPurchaseTracker purchaseTracker { get; set; }

        [Inject]
        public IPurchaseViewDataGenerator viewDataGenerator { get; set; }

        [Inject]
        public IFeatureUnlocker featureUnlocker { get; set; }

        [Inject]
        public PersistDataSignal persistDataSignal { get; set; }

        public override void Execute()
        {
            UnityEngine.Object.FindObjectOfType<SkillUpgradeListView>().Initialize(viewDataGenerator.Generate(purchaseTracker.AllAvailable));
            UnityEngine.Object.FindObjectOfType<SkillPointView>().Initialize(purchaseTracker.CurrencyAvailable);

            var ftueView = UnityEngine.Object.FindObjectOfType<SkillUpgradeFTUEView>();
            if (featureUnlocker.GetStatus(Feature.SkillUpgrades) == FeatureLockStatus.JustUnlocked)
            {
                featureUnlocker.SetStatus(Feature.SkillUpgrades, FeatureLockStatus.Unlocked);
                persistDataSignal.Dispatch();
                ftueView.Step1HighlightPlusButton();
            }
            else
            {
                ftueView.Disable();
            }
        }
    }
}
