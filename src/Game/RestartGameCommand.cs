/*
 * Restarts by asking the level manager to load the Level scene.
 */
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class RestartGameCommand : Command 
    {
        public override void Execute()
        {
            LevelManager.Instance.LoadNextScene(SceneName.Level);
        }
    }
}
