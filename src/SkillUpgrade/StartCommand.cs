using Arithmagic.Model;
using strange.extensions.command.impl;

namespace Arithmagic.SkillUpgrade
{
    /// <summary>
    /// Lists the upgrades open at the player's progress and shows the skill points.
    /// </summary>
    public class StartCommand : Command
    {
        [Inject]
        public IPurchaseTracker purchaseTracker { get; set; }

        [Inject]
        public IPurchaseViewDataGenerator viewDataGenerator { get; set; }

        public override void Execute()
        {
            UnityEngine.Object.FindObjectOfType<SkillUpgradeListView>().Initialize(viewDataGenerator.Generate(purchaseTracker.AllAvailable));
            UnityEngine.Object.FindObjectOfType<SkillPointView>().Initialize(purchaseTracker.CurrencyAvailable);
        }
    }
}
