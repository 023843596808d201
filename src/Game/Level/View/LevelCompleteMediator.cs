/*
 * Connects the results view to the level's signals. On register it initializes the view, forwards
 * the view's try-again, next-level and main-menu clicks to the matching game signals, and listens
 * for final results. When results arrive, the view is opened and then filled with them.
 */
using Arithmagic.PauseMenu;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.Level.View
{
    /// <summary>
    /// Opens the results screen with the level's results and passes its buttons on.
    /// </summary>
    public class LevelCompleteMediator : EventMediator
    {
        [Inject] public LevelCompleteView view { get; set; }
        [Inject] public MTVShowFinalResultsSignal showFinalResultsSignal { get; set; }
        [Inject] public SameLevelSignal sameLevelSignal { get; set; }
        [Inject] public NextLevelSignal nextLevelSignal { get; set; }
        [Inject] public MainMenuSignal mainMenuSignal { get; set; }

        public override void OnRegister()
        {
            view.Init();
            // The signal's Dispatch method is the listener itself, so a click dispatches
            // SameLevelSignal with no other step in between.
            view.tryAgainClickedSignal.AddListener(sameLevelSignal.Dispatch);
            view.nextLevelClickedSignal.AddListener(nextLevelSignal.Dispatch);
            view.mainMenuClickedSignal.AddListener(mainMenuSignal.Dispatch);
            showFinalResultsSignal.AddListener(Show);
        }

        public override void OnRemove()
        {
            showFinalResultsSignal.RemoveListener(Show);
        }

        private void Show(FinalResultsViewData data)
        {
            view.Open();
            view.Display(data);
        }
    }
}
