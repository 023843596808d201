/*
 * Checks what Start on the title screen leads to. On a new save, Start asks for a difficulty;
 * afterwards it continues with the first incomplete tutorial level or goes to the world map. The
 * tests also cover what the first run grants. AssertLevel checks the loaded scene against the
 * shared scene transition data, and Complete marks a level's completion achievements directly in
 * the store.
 */
using Arithmagic;
using Arithmagic.Common;
using Arithmagic.Data.Models;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TitleScreenTests
    {
        /// <summary>
        /// Commands for the title-screen buttons.
        /// </summary>
        private const string Start = "click Root/SplashView/startButton";
        private const string Normal = "click Root/SplashView/difficultySelectionModal/normalDifficultyButton";
        private const string Easy = "click Root/SplashView/difficultySelectionModal/easyDifficultyButton";

        /// <summary>The Level scene has loaded the given level in the first forest zone.</summary>
        private static void AssertLevel(string level, string printed)
        {
            Assert.Contains("== Level ==", printed);
            Assert.Equal(level, StaticSceneTransitionData.GameLevelReference);
            Assert.Equal(BattleZoneName.Forest1, StaticSceneTransitionData.BattleZone);
        }

        [Fact]
        public void NewSaveAsksForDifficultyThenNormalStartsTheFirstChallengeLevelAndIsKept()
        {
            var game = new Game();
            // Before Start is pressed, the difficulty modal is not shown.
            Assert.DoesNotContain("normalDifficultyButton", GameHost.Show());

            Assert.Contains("difficultySelectionModal/normalDifficultyButton [button]", game.Run(Start));
            var printed = game.Run(Normal);

            AssertLevel("Challenge_Level_1", printed);
            var settings = GameManager.Instance.PlayerSettingDataStore;
            Assert.Equal(GameDifficulty.Challenge, settings.GetEnum<GameDifficulty>(SettingKey.GameDifficulty));

            game = game.Restart();
            // The chosen difficulty is saved, so after a restart Start goes straight to the level
            // with no modal.
            AssertLevel("Challenge_Level_1", game.Run(Start));
        }

        [Fact]
        public void EasySavesRelax()
        {
            var game = new Game();
            game.Run(Start);
            AssertLevel("Relax_Level_1", game.Run(Easy));
            Assert.Equal(GameDifficulty.Relax, GameManager.Instance.PlayerSettingDataStore.GetEnum<GameDifficulty>(SettingKey.GameDifficulty));
        }

        [Fact]
        public void StartContinuesWithTheFirstIncompleteTutorialLevel()
        {
            var game = new Game();
            game.Run(Start);
            game.Run(Normal);
            game = game.Restart();
            // Completion is marked after the restart, directly in the store, and the next Start
            // follows it to level 2.
            Complete("Challenge_Level_1");

            AssertLevel("Challenge_Level_2", game.Run(Start));
        }

        [Fact]
        public void StartGoesToTheWorldMapOnceTheLastTutorialLevelIsComplete()
        {
            var game = new Game();
            game.Run(Start);
            game.Run(Normal);
            game = game.Restart();
            Complete("Challenge_Level_5");

            // With level 5 complete, Start opens the world map instead of a level.
            Assert.Contains("== WorldMap ==", game.Run(Start));
        }

        [Fact]
        public void FirstRunGrantsTheStartingOwnablesOnceAndTheStoresSurviveARestart()
        {
            var game = new Game();
            var owned = GameManager.Instance.PlayerOwnedDataStore;
            // The first run grants 100 health and puts 15 basic addition spells in use.
            Assert.Equal(100, owned.GetOrCreate(OwnableType.PlayerAttribute, OwnableReference.Health).Quantity);
            Assert.Equal(15, GameManager.Instance.PlayerSpellDataStore.Get(OwnableReference.BasicAdditionSpell).QuantityInUse);
            owned.GetOrCreate(OwnableType.PlayerAttribute, OwnableReference.Health).Quantity = 120;

            // The changed health and the granted spells survive the restart, and nothing is
            // granted a second time over the saved values.
            game = game.Restart();

            Assert.Equal(120, GameManager.Instance.PlayerOwnedDataStore.GetOrCreate(OwnableType.PlayerAttribute, OwnableReference.Health).Quantity);
            Assert.Equal(15, GameManager.Instance.PlayerSpellDataStore.Get(OwnableReference.BasicAdditionSpell).Quantity);
        }

        private static void Complete(string level)
        {
            // Marks every level-complete achievement of the level, since the store may return
            // several.
            foreach (var achievement in GameManager.Instance.AchievementDataStore.Get(Achievement.MODEL_GAME_LEVEL, level, Achievement.TYPE_LEVEL_COMPLETE))
                GameManager.Instance.PlayerAchievementDataStore.Get(achievement).MarkComplete();
        }
    }
}
