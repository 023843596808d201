/*
 * Sets up a continuous 0..1 volume slider and re-dispatches each change through its own
 * SliderChangeSignal.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using Arithmagic.Common.Signals;

namespace Arithmagic.View
{
    public class AudioOptionView : EventView
    {
        [SerializeField]
        private SettingKey volumeParameter;

        [SerializeField]
        private Slider slider;

        public SettingKey Parameter { get { return volumeParameter; } }
        public SliderChangeSignal changeSignal { get; set; }

        public void Initialize(float initialValue)
        {
            slider.wholeNumbers = false;
            slider.minValue = 0f;
            slider.maxValue = 1f;
            slider.value = initialValue;
            // The signal is created here rather than injected, so the mediator can listen only
            // after this call.
            changeSignal = new SliderChangeSignal();
            // Subscribing after the initial value is set keeps that setup step from dispatching a
            // change.
            slider.onValueChanged.AddListener(DispatchEvent);
        }

        private void DispatchEvent(float newValue)
        {
            changeSignal.Dispatch(newValue);
        }
    }
}
