/*
 * Relays the view's back-button signal to the injected NativeBackButtonSignal. It subscribes on
 * register and unsubscribes on remove, so a removed view stops forwarding presses.
 */
using Arithmagic.Common.Signals;
using Arithmagic.View;
using strange.extensions.mediation.impl;

namespace Arithmagic.View
{
    public class NativeInputListenerMediator : EventMediator
    {
        [Inject]
        public NativeInputListenerView view { get; set; }

        [Inject]
        public NativeBackButtonSignal backButtonSignal { get; set; }

        public override void OnRegister()
        {
            view.backButtonSignal.AddListener(OnBackButton);
        }

        public override void OnRemove()
        {
            view.backButtonSignal.RemoveListener(OnBackButton);
        }

        private void OnBackButton()
        {
            backButtonSignal.Dispatch();
        }
    }
}
