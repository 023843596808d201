/*
 * Checks the world map as Start opens it once the tutorial levels are complete. The tests cover
 * level node states, coins, feature buttons and their badges, the controls message, the boss
 * unlock animation, the switch from Relax to Challenge, and camera panning and zoom. Map sets up
 * each save the same way: choose a difficulty, restart, run console lines, press Start. The
 * printout it returns is what the tests inspect first. Later restarts show which map state is
 * kept.
 */
using Arithmagic;
using Arithmagic.Common;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class WorldMapTests
    {
        private const string Levels = "Root/WorldMapView/levelNodes/";
        /// <summary>
        /// Marks the controls message as seen, so it does not cover the map in tests that are about
        /// something else.
        /// </summary>
        private const string SeenControls = "SettingSetValue HasSeenUpdatedControlsMessage 1";

        /// <summary>A save with the difficulty chosen, the given console lines run on the title screen, then Start.</summary>
        private static Game Map(string difficultyButton, out string printed, params string[] console)
        {
            var game = new Game();
            game.Run("click Root/SplashView/startButton");
            game.Run("click Root/SplashView/difficultySelectionModal/" + difficultyButton);
            game = game.Restart();
            // The console lines run on the title screen after the restart, before Start reads the
            // save.
            foreach (var line in console) game.Run("console " + line);
            printed = game.Run("click Root/SplashView/startButton");
            return game;
        }

        private static void AssertLevel(string level, BattleZoneName zone, string printed)
        {
            Assert.Contains("== Level ==", printed);
            Assert.Equal(level, StaticSceneTransitionData.GameLevelReference);
            Assert.Equal(zone, StaticSceneTransitionData.BattleZone);
        }

        [Fact]
        public void TheMapLaysOutTheLevelsCoinsFeaturesAndNotifications()
        {
            Map("normalDifficultyButton", out var printed, "GrantSoftCurrency 40", "LevelCompleteUpToInclusive Challenge_Level_5");

            Assert.Contains("== WorldMap ==", printed);
            Assert.Contains(Levels + "Level5/LevelButton/levelAnimator [Accessible]", printed);
            // The first incomplete level is the last unlocked node and is selected.
            Assert.Contains(Levels + "Level6/LevelButton/levelAnimator [Accessible, LastUnlocked, Selected]", printed);
            // Level 7 prints a clickable button but no animator state, and level 11 lies beyond it
            // and is not printed at all.
            Assert.Contains(Levels + "Level7/LevelButton [clickable]", printed);
            Assert.DoesNotContain(Levels + "Level7/LevelButton/levelAnimator", printed);
            Assert.DoesNotContain(Levels + "Level11/", printed);
            Assert.Contains("Root/CoinCountView/count \"40\"", printed);
            // With no skill point yet, the skill upgrades button stays locked. The spell book
            // button already shows its badge.
            Assert.Contains("Root/WorldMapView/skillUpgradesButton/animator [Locked]", printed);
            Assert.Contains("Root/WorldMapView/spellBookButton/notification/text \"!\"", printed);
        }

        [Fact]
        public void RelaxHidesTheCoins()
        {
            Map("easyDifficultyButton", out var printed, "LevelCompleteUpToInclusive Relax_Level_5");
            Assert.Contains(Levels + "Level6/LevelButton/levelAnimator [Accessible, LastUnlocked, Selected]", printed);
            // In Relax the coin counter is missing from the scene.
            Assert.DoesNotContain("CoinCountView", printed);
        }

        [Fact]
        public void TheControlsMessageShowsOnceAndItsButtonPlaysLevelOne()
        {
            var game = Map("normalDifficultyButton", out var printed, "LevelCompleteUpToInclusive Challenge_Level_5");
            Assert.Contains("playerMessageTitle \"Controls Update\"", printed);
            // The message's button starts Challenge level 1 in the first forest zone.
            AssertLevel("Challenge_Level_1", BattleZoneName.Forest1, game.Run("click Root/WorldMapView/playerMessage/playerMessageOkButton"));

            game = game.Restart();
            // The message was marked as seen, so it does not return after a restart.
            Assert.DoesNotContain("playerMessage", game.Run("click Root/SplashView/startButton"));
        }

        [Fact]
        public void ABeatenBossUnlocksTheNextLevelsWithTheAnimationOnceAndTheirZoneIsPlayed()
        {
            var game = Map("normalDifficultyButton", out var printed, SeenControls, "LevelCompleteUpToInclusive Challenge_Level_10");
            // After boss level 10, level 11 is missing at first. The unlock animation brings it in
            // within four seconds.
            Assert.DoesNotContain(Levels + "Level11/", printed);
            Assert.Contains(Levels + "Level11/LevelButton/levelAnimator [Accessible, LastUnlocked, Selected]", game.Run("wait 4"));

            game = game.Restart();
            printed = game.Run("click Root/SplashView/startButton");
            // After a restart, level 11 is shown unlocked at once.
            Assert.Contains(Levels + "Level11/LevelButton/levelAnimator [Accessible, LastUnlocked", printed);

            // Clicking a level that is still locked does not make it accessible.
            Assert.DoesNotContain(Levels + "Level12/LevelButton/levelAnimator [Accessible", game.Run("click " + Levels + "Level12/LevelButton"));
            // Clicking an unlocked earlier level selects it.
            Assert.Contains(Levels + "Level3/LevelButton/levelAnimator [Accessible, Selected]", game.Run("click " + Levels + "Level3/LevelButton"));
            game.Run("click " + Levels + "Level11/LevelButton");
            // Playing the selected level 11 uses the first dungeon zone.
            AssertLevel("Challenge_Level_11", BattleZoneName.Dungeon1, game.Run("click Root/WorldMapView/playButton"));
        }

        [Fact]
        public void EasyModeCompleteOffersChallengeWithItsTutorialDone()
        {
            var game = Map("easyDifficultyButton", out _, SeenControls, "LevelCompleteUpToInclusive Relax_Level_25");
            var printed = GameHost.Show();
            // Completing Relax level 25 shows the offer to change difficulty.
            Assert.Contains("Root/WorldMapView/easyModeComplete/changeDifficultyButton [button]", printed);

            game.Run("click Root/WorldMapView/easyModeComplete/changeDifficultyButton");
            var settings = GameManager.Instance.PlayerSettingDataStore;
            Assert.Equal(GameDifficulty.Challenge, settings.GetEnum<GameDifficulty>(SettingKey.GameDifficulty));
            // The switch saves Challenge with level 6 as the last played level, so the tutorial
            // levels 1 to 5 count as done.
            Assert.Equal("Challenge_Level_6", settings.Get(SettingKey.LastPlayedLevelReference));
            Assert.Contains(Levels + "Level6/LevelButton/levelAnimator [Accessible, LastUnlocked", GameHost.Show());
        }

        [Fact]
        public void UnlockedFeatureButtonsEnterTheirScenesAndAJustUnlockedOneIsHighlighted()
        {
            var game = Map("normalDifficultyButton", out var printed, SeenControls, "LevelCompleteUpToInclusive Challenge_Level_5",
                "FeatureSetLockStatus SpellBook Unlocked", "FeatureSetLockStatus SkillUpgrades JustUnlocked");
            // A feature marked JustUnlocked is announced by the map tutorial, which highlights the
            // feature's button.
            Assert.Contains("WorldMapFTUEView/ftueText \"You got your first skill point.", printed);

            Assert.Contains("== SkillUpgrade ==", game.Run("click Root/WorldMapFTUEView/highlightedObjectContainer/skillUpgradesButton"));
        }

        [Fact]
        public void SpellBookButtonEntersTheDeckBuilderOnlyWhenUnlocked()
        {
            var game = Map("normalDifficultyButton", out _, "LevelCompleteUpToInclusive Challenge_Level_5");
            // While the spell book is locked, its button requests no scene.
            Assert.DoesNotContain("requested", game.Run("click Root/WorldMapView/spellBookButton"));
            game.Run("console FeatureSetLockStatus SpellBook Unlocked");
            game = game.Restart();
            game.Run("click Root/SplashView/startButton");
            // Once the feature is unlocked and the game restarted, the button enters the deck
            // builder.
            Assert.Contains("== DeckBuilder ==", game.Run("click Root/WorldMapView/spellBookButton"));
        }

        [Fact]
        public void ABadgeGoesOnceItsScreenIsOpenedAndComesBackWhenItsCountGrows()
        {
            const string SpellBadge = "spellBookButton/notification/text \"!\"", SkillBadge = "skillUpgradesButton/notification/text \"!\"";
            var game = Map("normalDifficultyButton", out var printed, SeenControls, "LevelCompleteUpToInclusive Challenge_Level_10", "GrantSkillPoints 1",
                "FeatureSetLockStatus SpellBook Unlocked", "FeatureSetLockStatus SkillUpgrades Unlocked");
            Assert.Contains(SpellBadge, printed);
            Assert.Contains(SkillBadge, printed);

            game.Run("click Root/WorldMapView/spellBookButton");
            // Coming back from the spell book clears only its own badge.
            printed = game.Run("click Root/DeckBuilderView/backButton");
            Assert.DoesNotContain(SpellBadge, printed);
            Assert.Contains(SkillBadge, printed);
            game.Run("click Root/WorldMapView/skillUpgradesButton");
            // Buying an upgrade and going back clears the skill badge as well.
            game.Run("click Root/SkillUpgradeListView/viewPrefabber/Upgrade(Clone)/buyButton");
            Assert.DoesNotContain(SkillBadge, game.Run("click Root/SkillUpgradeListView/backButton"));

            game = game.Restart();
            // Both badges stay cleared after a restart.
            Assert.DoesNotContain("notification", game.Run("click Root/SplashView/startButton"));
            game.Run("console LevelComplete Challenge_Level_20");
            game.Run("console GrantSkillPoints 1");
            // A new unlockable level and a new skill point raise the counts, so both badges come
            // back after a reload.
            printed = game.Run("console ReloadScene");
            Assert.Contains(SpellBadge, printed);
            Assert.Contains(SkillBadge, printed);
        }

        [Fact]
        public void DraggingPansTheCameraAndTheWheelZoomsLevelsAndCloudsExceptDuringTheUnlockAnimation()
        {
            var game = Map("normalDifficultyButton", out _, SeenControls, "LevelCompleteUpToInclusive Challenge_Level_10");
            var cloud = GameObject.Find(Levels + "Level1/Cloud/puff").GetComponent<SpriteRenderer>();
            // Sets the pan speed to 2.5, so a drag of (1, 0.4) moves the camera by (-2.5, -1).
            game.Run("console MapSetPanSpeed 2.5");
            game.Run("pan 4 2");
            game.Run("scroll -1");
            var printed = game.Run("wait 1");
            Assert.Contains(Levels + "Level1/", printed);
            // While level 11's unlock animation plays, the pan and the scroll are ignored, and the
            // camera stays at 0, 0 with size 5.
            Assert.Contains("Main Camera [camera 0, 0, size 5]", printed);

            game.Run("wait 4");
            Assert.Contains("Main Camera [camera -2.5, -1, size 5]", game.Run("pan 1 0.4"));
            // The larger drag leaves the camera at -6, -3, short of the extra -10, -5 that the pan
            // speed alone would add.
            Assert.Contains("Main Camera [camera -6, -3, size 5]", game.Run("pan 4 2"));
            Assert.Contains("Main Camera [camera -3, -1.5, size 8]", game.Run("scroll -0.6"));
            // Zoomed out to size 8, level 1's node is hidden and its cloud is drawn at alpha 0.84.
            Assert.DoesNotContain(Levels + "Level1/", game.Run("wait 1"));
            Assert.Equal(0.84, cloud.color.a, 3);
            Assert.Contains("Main Camera [camera -3, -1.5, size 5]", game.Run("scroll 0.6"));
            // Zooming back to size 5 shows the node again and brings the cloud's alpha to 0.6.
            Assert.Contains(Levels + "Level1/", game.Run("wait 1"));
            Assert.Equal(0.6, cloud.color.a, 3);
        }
    }
}
