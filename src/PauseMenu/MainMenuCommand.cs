using strange.extensions.command.impl;

namespace Arithmagic.PauseMenu
{
    /// <summary>
    /// Leaves the current screen for the world map.
    /// </summary>
    public class MainMenuCommand : Command
    {
        public override void Execute()
        {
            LevelManager.Instance.LoadNextScene(SceneName.WorldMap);
        }
    }
}
