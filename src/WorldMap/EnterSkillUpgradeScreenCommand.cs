using strange.extensions.command.impl;

namespace Arithmagic.WorldMap
{

    /// <summary>
    /// Marks the skill upgrades' badge seen and opens the skill upgrade scene.
    /// </summary>
    public class EnterSkillUpgradeScreenCommand : Command
    {
        [Inject]
        public INotificationData notificationData { get; set; }

        public override void Execute()
        {
            notificationData.Update(NotificationType.SkillPointCountIncrease);
            LevelManager.Instance.LoadNextScene(SceneName.SkillUpgrade);
        }
    }
}
