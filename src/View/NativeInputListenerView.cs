/*
 * Dispatches its back-button signal in each frame the Escape key is released, which Unity also
 * reports for the Android back button.
 */
using UnityEngine;
using Arithmagic.Common.Signals;
using strange.extensions.mediation.impl;

namespace Arithmagic.View
{
    public class NativeInputListenerView : EventView
    {
        public ClickedSignal backButtonSignal = new ClickedSignal();

        private void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                this.backButtonSignal.Dispatch();
            }
        }
    }
}
