/*
 * Opens the pause menu when the pause button is clicked. While registered, the mediator listens to
 * the view's clickedSignal and dispatches the open signal with true. The listener is removed in
 * OnRemove.
 */
using Arithmagic.PauseMenu;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.View
{
    public class PauseButtonMediator : EventMediator
    {
        #region Properties

        [Inject]
        public PauseButtonView view { get; set; }

        [Inject]
        public MTVPauseMenuToggleOpenSignal signal { get; set; }

        #endregion Properties

        #region Methods

        public override void OnRegister()
        {
            view.clickedSignal.AddListener(OnPauseButtonClick);
        }

        public override void OnRemove()
        {
            view.clickedSignal.RemoveListener(OnPauseButtonClick);
        }

        private void OnPauseButtonClick()
        {
            signal.Dispatch(true);
        }

        #endregion Methods
    }
}
