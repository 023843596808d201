/*
 * Applies a new difficulty, marks every level up to and including the last tutorial level
 * complete, and sets the following level as last played before loading the world map.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Game.Model;
using Arithmagic.Model;
using strange.extensions.command.impl;

namespace Arithmagic.WorldMap
{
    public class GoToNormalAfterEasyModeCommand : Command
    {
        [Inject]
        public GameDifficulty difficulty { get; set; }

        [Inject]
        public IAchievementCompleter achievementCompleter { get; set; }

        [Inject]
        public IPlayerSettingDataStore playerSettings { get; set; }

        [Inject]
        public IGameLevelInfo levelInfo { get; set; }

        public override void Execute()
        {
            playerSettings.Set(SettingKey.GameDifficulty, difficulty);

            // Copied into a list so the next level can be reached by index.
            var levels = new List<GameLevel>(levelInfo.AllInOrder());
            var lastTutorialLevelRef = levelInfo.LastTutorialLevel;
            for (var i = 0; i < levels.Count; i++)
            {
                var level = levels[i];
                achievementCompleter.Complete(
                    "GameLevel",
                    level.Reference,
                    "LevelComplete");
                // E.g. levels L1 to L4 with L2 as last tutorial: L1 and L2 are completed and L3 is
                // stored. If the tutorial level is last, nothing is stored; if it is absent, all
                // levels are completed.
                if (level.Reference == lastTutorialLevelRef)
                {
                    if (i < levels.Count - 1) playerSettings.Set(SettingKey.LastPlayedLevelReference, levels[i + 1].Reference);
                    break;
                }
            }

            LevelManager.Instance.LoadNextScene(SceneName.WorldMap);
        }
    }
}
