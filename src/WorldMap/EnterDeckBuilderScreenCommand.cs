using strange.extensions.command.impl;

namespace Arithmagic.WorldMap
{

    /// <summary>
    /// Opens the deck builder scene.
    /// </summary>
    public class EnterDeckBuilderScreenCommand : Command
    {
        public override void Execute()
        {
            LevelManager.Instance.LoadNextScene(SceneName.DeckBuilder);
        }
    }
}
