/*
 * Applies a slider volume to the audio mixer parameter named by the setting key, then saves the
 * raw slider value.
 */
using Arithmagic.Data;
using strange.extensions.command.impl;
using UnityEngine;

namespace Arithmagic
{
    public class SetVolumeCommand : Command
	{
        [Inject]
        public SettingKey parameterName { get; set; }

        [Inject]
        public float newVolume { get; set; }

        [Inject]
        public IPlayerSettingDataStore playerSettings { get; set; }

        public override void Execute()
        {
            // Turns 0..1 into decibels: 0 becomes 0.001, which gives -60 dB, and 1 gives 0 dB. A
            // slider value of 0.5 lerps to about 0.5005, near -6 dB.
            var logVolume = Mathf.Log10(Mathf.Lerp(0.001f, 1f, newVolume)) * 20;
            GlobalData.Instance.audioMixer.SetFloat(parameterName.ToString(), logVolume);

            playerSettings.Set(parameterName, newVolume.ToString());
        }
	}
}
