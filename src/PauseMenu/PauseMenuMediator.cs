using strange.extensions.mediation.impl;

namespace Arithmagic.PauseMenu
{
    /// <summary>
    /// Opens and shuts the pause menu on the model's signals; resume shuts it, main menu leaves
    /// the battle.
    /// </summary>
    public class PauseMenuMediator : EventMediator
    {
        [Inject]
        public PauseMenuView view { get; set; }

        [Inject]
        public MTVPauseMenuToggleOpenSignal toggleOpenSignal { get; set; }

        [Inject]
        public MTVPauseMenuToggleSignal toggleSignal { get; set; }

        [Inject]
        public MainMenuSignal mainMenuSignal { get; set; }

        public override void OnRegister()
        {
            toggleOpenSignal.AddListener(view.Toggle);
            toggleSignal.AddListener(Toggle);
            view.resumeClickedSignal.AddListener(Resume);
            view.mainMenuClickedSignal.AddListener(mainMenuSignal.Dispatch);
        }

        public override void OnRemove()
        {
            toggleOpenSignal.RemoveListener(view.Toggle);
            toggleSignal.RemoveListener(Toggle);
            view.resumeClickedSignal.RemoveListener(Resume);
            view.mainMenuClickedSignal.RemoveListener(mainMenuSignal.Dispatch);
        }

        /// <summary>
        /// Goes through the open signal, so the game timer follows the menu.
        /// </summary>
        private void Toggle()
        {
            toggleOpenSignal.Dispatch(!view.IsOpen);
        }

        private void Resume()
        {
            toggleOpenSignal.Dispatch(false);
        }
    }
}
