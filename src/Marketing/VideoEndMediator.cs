/*
 * Shows the end-of-video view when the final-results signal fires, listening only while this
 * mediator is registered.
 */
using Arithmagic.Common.Signals;
using Arithmagic.Game.Level;
using strange.extensions.mediation.impl;

namespace Arithmagic.Marketing
{
    public class VideoEndMediator : EventMediator
    {
        [Inject]
        public VideoEndView view { get; set; }

        [Inject]
        public MTVShowFinalResultsSignal showFinalResultsSignal { get; set; }

        public override void OnRegister()
        {
            showFinalResultsSignal.AddListener(ActivateView);
        }

        /// <summary>
        /// Removing the listener stops the signal from reaching this view after removal.
        /// </summary>
        public override void OnRemove()
        {
            showFinalResultsSignal.RemoveListener(ActivateView);
        }

        /// <summary>
        /// The results data is ignored; only the signal's arrival matters.
        /// </summary>
        private void ActivateView(FinalResultsViewData unused)
        {
            view.Show();
        }
    }
}
