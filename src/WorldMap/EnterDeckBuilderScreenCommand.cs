using strange.extensions.command.impl;

namespace Arithmagic.WorldMap
{

    /// <summary>
    /// Marks the spell book's badge seen and opens the deck builder scene.
    /// </summary>
    public class EnterDeckBuilderScreenCommand : Command
    {
        [Inject]
        public INotificationData notificationData { get; set; }

        public override void Execute()
        {
            notificationData.Update(NotificationType.NewSpellAvailable);
            LevelManager.Instance.LoadNextScene(SceneName.DeckBuilder);
        }
    }
}
