/*
 * Sets up the splash screen: reads stored sound options, passes them with difficulty view data to
 * the scene's SplashView, then re-sends each volume setting shortly afterwards.
 */
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.Data;
using Arithmagic.Splash.View;
using strange.extensions.command.impl;

namespace Arithmagic.Splash {

    public class StartCommand : Command 
    {
        [Inject]
        public IPlayerSettingDataStore playerSettings { get; set; }

        [Inject]
        public IViewDataGenerator viewDataGenerator { get; set; }

        [Inject]
        public VTMVolumeChangeSignal volumeChangeSignal { get; set; }

        public override void Execute()
        {
            var options = playerSettings.GetSoundOptions();

            // Takes the first SplashView found; one must exist in the scene, as indexing an empty
            // array throws.
            var splashView = UnityEngine.Object.FindObjectsOfType<SplashView>()[0];
            splashView.Initialize(
                options,
                viewDataGenerator.GenerateDifficultyViewData()

            );

            // This is only because this masterVolumeValue can sometimes be changed after the splash screen loads
            splashView.Schedule(0.25f, () =>
            {
                // Each entry pairs a setting key with its stored float value, dispatched once per
                // key.
                foreach (var entry in options)
                {
                    volumeChangeSignal.Dispatch(entry.Key, entry.Value);
                }
            });
        }
    }

}
