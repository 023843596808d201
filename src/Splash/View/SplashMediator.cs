/*
 * Links SplashView to the splash scene's signals. Button clicks become model-side dispatches:
 * start fires StartGameSignal, the easy and normal buttons send Relax and Challenge through
 * VTMDifficultySelectedSignal, and settings fires ShowSettingsSignal. In the other direction,
 * MTVShowDifficultySelectSignal opens the view's difficulty modal.
 */
using strange.extensions.mediation.impl;
using Arithmagic.Common.Signals;

namespace Arithmagic.Splash.View {

    public class SplashMediator : EventMediator
    {
        [Inject]
        public SplashView view { get; set; }

        [Inject]
        public StartGameSignal startGameSignal { get; set; }

        [Inject]
        public MTVShowDifficultySelectSignal showDifficultySelectSignal { get; set; }

        [Inject]
        public VTMDifficultySelectedSignal difficultySelectedSignal { get; set; }

        [Inject]
        public ShowSettingsSignal showSettingsSignal { get; set; }

        /// <summary>
        /// Reads the view's click signals, which SplashView.Initialize creates; they must exist
        /// before registration, or AddListener is called on null.
        /// </summary>
        public override void OnRegister()
        {
            showDifficultySelectSignal.AddListener(ShowDifficultyModal);

            view.startClicked.AddListener(OnStartClicked);
            view.easyClickedSignal.AddListener(OnEasyClicked);
            view.normalClickedSignal.AddListener(OnNormalClicked);
            view.settingsClicked.AddListener(OnSettingsClicked);
        }

        /// <summary>
        /// Mirrors OnRegister exactly so no handler outlives this mediator.
        /// </summary>
        public override void OnRemove()
        {
            showDifficultySelectSignal.RemoveListener(ShowDifficultyModal);

            view.startClicked.RemoveListener(OnStartClicked);
            view.easyClickedSignal.RemoveListener(OnEasyClicked);
            view.normalClickedSignal.RemoveListener(OnNormalClicked);
            view.settingsClicked.RemoveListener(OnSettingsClicked);
        }

        private void OnStartClicked()
        {
            startGameSignal.Dispatch();
        }

        private void OnEasyClicked()
        {
            // SplashContext binds this signal to SelectInitialDifficultyCommand, which stores the
            // choice and restarts the start flow.
            difficultySelectedSignal.Dispatch(GameDifficulty.Relax);
        }

        private void OnNormalClicked()
        {
            difficultySelectedSignal.Dispatch(GameDifficulty.Challenge);
        }

        private void ShowDifficultyModal()
        {
            view.ShowDifficultySelectionModal();
        }

        private void OnSettingsClicked()
        {
            showSettingsSignal.Dispatch();
        }
    }
}
