/*
 * Chooses where pressing start leads: the difficulty modal if no difficulty was ever picked, the
 * world map once the last tutorial level is complete, otherwise the first unfinished level.
 */
using strange.extensions.command.impl;
using Arithmagic.Common;
using Arithmagic.Model;
using Arithmagic.Data;

namespace Arithmagic.Splash
{

    public class StartGameCommand : Command
    {
        [Inject]
        public IPlayerAchievementDataStore playerAchievements { get; set; }

        [Inject]
        public IPlayerSettingDataStore playerSettings { get; set; }

        [Inject]
        public IGameLevelInfo levelInfo { get; set; }

        [Inject]
        public MTVShowDifficultySelectSignal showDifficultySelectSignal { get; set; }

        public override void Execute()
        {
            if (!playerSettings.GetBool(SettingKey.GameDifficultyInitiallySelected))
            {
                showDifficultySelectSignal.Dispatch();
            }

            else if (playerAchievements.IsLevelComplete(levelInfo.LastTutorialLevel))
            {
                LevelManager.Instance.LoadNextScene(SceneName.WorldMap);
            }
            else
            {
                // Fallback kept if every level in the list is already complete.
                var levelRef = levelInfo.LastTutorialLevel;

                var levelInOrder = levelInfo.AllInOrder();
                // Scans all levels in order and stops at the first incomplete one; e.g. levels A,
                // B, C with only A complete load B.
                foreach (var level in levelInOrder)
                {
                    if (!playerAchievements.IsLevelComplete(level.Reference))
                    {
                        levelRef = level.Reference;
                        break;
                    }
                }

                StaticSceneTransitionData.GameLevelReference = levelRef;
                // The battle zone is always Forest1 on this path, unlike EnterLevelCommand, which
                // looks it up.
                StaticSceneTransitionData.BattleZone = BattleZoneName.Forest1;
                LevelManager.Instance.LoadNextScene(SceneName.Level);
            }
        }
    }
}
