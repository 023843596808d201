/*
 * Relays the view's slider changes to the app-wide volume signal, tagged with the view's setting
 * key.
 */
using strange.extensions.mediation.impl;
using Arithmagic.Common.Signals;

namespace Arithmagic.View
{
    public class AudioOptionMediator : EventMediator
    {
        [Inject]
        public AudioOptionView view { get; set; }

        [Inject]
        public VTMVolumeChangeSignal changeSignal { get; set; }

        public override void OnRegister()
        {
            // The view's changeSignal exists only after its Initialize runs, so that call must
            // happen before registration.
            view.changeSignal.AddListener(UpdateVolume);
        }

        public override void OnRemove()
        {
            view.changeSignal.RemoveListener(UpdateVolume);
        }

        private void UpdateVolume(float newValue)
        {
            changeSignal.Dispatch(view.Parameter, newValue);
        }
    }
}
