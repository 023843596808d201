using strange.extensions.mediation.impl;

namespace Arithmagic.Game.Level.View
{
    /// <summary>
    /// Shows the level script's tutorial steps and hides them when the script cancels them.
    /// </summary>
    public class TutorialMediator : EventMediator
    {
        [Inject] public TutorialView view { get; set; }
        [Inject] public MTVShowTutorialSignal showTutorialSignal { get; set; }
        [Inject] public MTVCancelTutorialSignal cancelTutorialSignal { get; set; }

        public override void OnRegister()
        {
            showTutorialSignal.AddListener(view.Show);
            cancelTutorialSignal.AddListener(view.Hide);
        }

        public override void OnRemove()
        {
            showTutorialSignal.RemoveListener(view.Show);
            cancelTutorialSignal.RemoveListener(view.Hide);
        }
    }
}
