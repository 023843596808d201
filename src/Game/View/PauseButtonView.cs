/*
 * Click dispatches clickedSignal to its listeners; here that is the pause button mediator.
 */
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.View
{
    public class PauseButtonView : EventView
    {
        #region Properties

        public ClickedSignal clickedSignal = new ClickedSignal();

        #endregion

        #region Methods

        public void Click()
        {
            clickedSignal.Dispatch();
        }

        #endregion
    }
}
