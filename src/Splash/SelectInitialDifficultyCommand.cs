/*
 * Records the difficulty picked on first launch and restarts the start-game flow with it.
 */
using Arithmagic.Common;
using Arithmagic.Data;
using strange.extensions.command.impl;

namespace Arithmagic.Splash
{
    public class SelectInitialDifficultyCommand : Command
    {
        [Inject]
        public GameDifficulty difficulty { get; set; }

        [Inject]
        public IPlayerSettingDataStore playerSettings { get; set; }

        [Inject]
        public StartGameSignal startGameSignal { get; set; }

        public override void Execute()
        {
            // The flag is stored before StartGameSignal fires, so StartGameCommand skips the
            // difficulty modal and proceeds to a scene.
            playerSettings.Set(SettingKey.GameDifficultyInitiallySelected, true);
            playerSettings.Set(SettingKey.GameDifficulty, difficulty);
            startGameSignal.Dispatch();
        }
    }
}
