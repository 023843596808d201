using Arithmagic.Model;

namespace Arithmagic.SkillUpgrade
{
    /// <summary>
    /// The skill upgrades: player attributes bought with skill points.
    /// </summary>
    public class SkillUpgradePurchaseTracker : PurchaseTracker
    {
        public SkillUpgradePurchaseTracker() : base(OwnableType.PlayerAttribute, OwnableType.SkillPoint, OwnableReference.SkillPoint)
        {
        }
    }
}
