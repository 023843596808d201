/*
 * Stops the game timer while the pause menu is open and starts it again when the menu closes. With
 * GameLoop as the timer, this gates the per-frame updates.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class PauseOrResumeGameCommand : Command
    {
        [Inject]
        public bool pauseMenuOpened { get; set; }

        [Inject]
        public IGameTimer gameTimer { get; set; }

        public override void Execute()
        {
            if (pauseMenuOpened)
            {
                gameTimer.Stop();
            }
            else
            {
                gameTimer.Start();
            }
        }
    }
}
