/*
 * Connects the settings view to app signals. A show request toggles the menu, the view's quit
 * click dispatches the quit signal, and a difficulty index from the view is passed on as a
 * changed-difficulty signal. Listeners are added on register and removed on removal.
 */
using strange.extensions.mediation.impl;
using Arithmagic.Common.Signals;

namespace Arithmagic.View
{
    public class SettingsMediator : EventMediator
    {
        [Inject]
        public SettingsView view { get; set; }
        [Inject]
        public QuitSignal quitSignal { get; set; }
        [Inject]
        public VTMChangedDifficultySignal changeDifficultySignal { get; set; }
        [Inject]
        public ShowSettingsSignal showSettingsSignal { get; set; }

        public override void OnRegister()
        {
            showSettingsSignal.AddListener(OnShowRequest);
            // The view's signals are created in SettingsView.Initialize, so it must run before
            // this registers, or these lines dereference null.
            view.quitButtonClickSignal.AddListener(OnQuit);
            view.difficultyToggleValueChangedSignal.AddListener(OnDifficultyChanged);
        }

        public override void OnRemove()
        {
            showSettingsSignal.RemoveListener(OnShowRequest);
            view.quitButtonClickSignal.RemoveListener(OnQuit);
            view.difficultyToggleValueChangedSignal.RemoveListener(OnDifficultyChanged);
        }

        void OnShowRequest()
        {
            view.ToggleOpen();
        }

        void OnDifficultyChanged(int selected)
        {
            changeDifficultySignal.Dispatch(selected);
        }

        void OnQuit()
        {
            quitSignal.Dispatch();
        }
    }
}
