/*
 * Forwards a pause-menu toggle by dispatching MTVPauseMenuToggleSignal with no argument, leaving
 * its listeners to open or close the menu.
 */
using Arithmagic.PauseMenu;
using Arithmagic.Game.Level;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    /// <summary>
    /// Toggles the pause menu open/shut
    /// </summary>
    public class TogglePauseMenuCommand : Command
    {
        #region Injected Properties

        [Inject]
        public MTVPauseMenuToggleSignal pauseMenuToggleOpenSignal { get; set; }

        #endregion Injected Properties

        #region Methods

        public override void Execute()
        {
            this.pauseMenuToggleOpenSignal.Dispatch();
        }

        #endregion Methods
    }
}
