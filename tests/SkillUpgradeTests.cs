/*
 * Checks the skill upgrade scene: the list rows, buying with skill points, upgrades that open at
 * later levels, the last tier, and the first-time tutorial. Enter prepares a Challenge save with
 * the given points through console commands and loads the scene directly. Player builds the player
 * entity from the current stores, so the effect of a purchase can be read from its health. A
 * restart on the same prefs file shows that purchases persist.
 */
using Arithmagic;
using Arithmagic.Game.Model;
using Xunit;

namespace Tests
{
    public class SkillUpgradeTests
    {
        /// <summary>
        /// Path of the first row. Later rows carry "#2", "#3" and so on.
        /// </summary>
        private const string Row = "Root/SkillUpgradeListView/viewPrefabber/Upgrade(Clone)";
        private const string Points = "Root/SkillPointView/icon/quantity";

        /// <summary>
        /// Passing tutorialSeen as false skips unlocking the SkillUpgrades feature, which lets the
        /// upgrade tutorial run.
        /// </summary>
        private static Game Enter(int points, bool tutorialSeen = true)
        {
            var game = new Game();
            game.Run("console SettingSetValue GameDifficulty Challenge");
            game.Run("console GrantSkillPoints " + points);
            if (tutorialSeen) game.Run("console FeatureSetLockStatus SkillUpgrades Unlocked");
            game.Run("console LoadScene SkillUpgrade");
            return game;
        }

        [Fact]
        public void ListShowsEachOpenUpgradeWithItsValueNextValueAndCostAndThePoints()
        {
            // Health starts at 100, and one point buys +50.
            var shown = Enter(3).Run("show");
            Assert.Contains(Row + "/nameText \"Health\"\n" + Row + "/totalValue/text \"100\"\n" + Row + "/nextValue/text \"+50\"\n"
                + Row + "/costObject/cost/text \"1\"\n" + Row + "/buyButton [button]", shown);
            Assert.Contains(Row + "#2/nameText \"SpellGenerationTimeMilliseconds\"\n" + Row + "#2/totalValue/text \"2,000\"\n"
                + Row + "#2/nextValue/text \"-100\"", shown);
            Assert.Contains(Points + " \"3\"", shown);
            // Stun duration and heal open at later levels.
            Assert.DoesNotContain(Row + "#3", shown);
        }

        [Fact]
        public void BuyingHealthTakesAPointAndRaisesThePlayersHealthUntilThePointsRunOut()
        {
            var game = Enter(1);
            // With one point, the first purchase raises health to 150 and leaves zero points.
            game.Run("click " + Row + "/buyButton");
            var shown = game.Run("wait 1");
            Assert.Contains(Row + "/totalValue/text \"150\"", shown);
            Assert.Contains(Row + "/nextValue/text \"+50\"", shown);
            Assert.Contains(Points + " \"0\"", shown);
            Assert.Equal(150, Player().HP.Max);

            // With no points left, a second click changes nothing.
            game.Run("click " + Row + "/buyButton");
            Assert.Contains(Row + "/totalValue/text \"150\"", game.Run("wait 1"));
            Assert.Equal(150, Player().HP.Max);
            // The purchase is saved, so the rebuilt player keeps 150 after a restart.
            game.Restart();
            Assert.Equal(150, Player().HP.Max);
        }

        [Fact]
        public void BackGoesToTheWorldMap()
        {
            Assert.Contains("== WorldMap ==", Enter(0).Run("click Root/SkillUpgradeListView/backButton"));
        }

        [Fact]
        public void UpgradesOpenAtTheirLevelAndTheLastTierCannotBeBought()
        {
            var game = Enter(2);
            // Completing up to level 20 opens the third and fourth rows. The purchase counts are
            // then set directly.
            game.Run("console LevelCompleteUpToInclusive Challenge_Level_20");
            game.Run("console OwnableSetValue Purchase StunDurationMilliseconds 5");
            game.Run("console OwnableSetValue Purchase HealValueMultiplier 4");
            var shown = game.Run("console ReloadScene");
            Assert.Contains(Row + "#3/nameText \"StunDurationMilliseconds\"\n" + Row + "#3/totalValue/text \"1,000\"\n" + Row + "#3/nextValue/text \"+250\"", shown);
            // With four heal purchases, the heal row shows its buy button disabled.
            Assert.Contains(Row + "#4/nameText \"HealValueMultiplier\"\n" + Row + "#4/totalValue/text \"1\"\n" + Row + "#4/buyButton [button, disabled]", shown);

            game.Run("click " + Row + "#3/buyButton");
            shown = game.Run("wait 1");
            // One more stun purchase adds 250 (1,000 to 1,250), disables its button, and takes the
            // points from 2 to 1.
            Assert.Contains(Row + "#3/totalValue/text \"1,250\"\n" + Row + "#3/buyButton [button, disabled]", shown);
            Assert.Contains(Points + " \"1\"", shown);
        }

        [Fact]
        public void TutorialAfterTheFirstSkillPointLeadsThroughTheHealthUpgradeOnce()
        {
            var game = Enter(1, tutorialSeen: false);
            var shown = game.Run("wait 0.2");
            // The tutorial points at the buy button of its highlighted copy of the health row.
            Assert.Contains("Root/SkillUpgradeFTUEView/highlightContainer/buyButton/Pointer(Clone)", shown);
            Assert.Contains("ftueText \"Click the upgrade button", shown);
            game.Run("click Root/SkillUpgradeFTUEView/highlightContainer/buyButton");
            shown = game.Run("wait 0.5");
            Assert.Contains("Root/SkillUpgradeFTUEView/highlightContainer/totalValue/text \"150\"", shown);
            Assert.Contains("ftueText \"Now your health is higher!", shown);
            // The tutorial's own button closes it, and the real row shows the bought 150.
            Assert.DoesNotContain("SkillUpgradeFTUEView", game.Run("click Root/SkillUpgradeFTUEView/ftueButton"));
            Assert.Contains(Row + "/totalValue/text \"150\"", game.Run("show"));

            // After a reload the tutorial does not come back.
            Assert.DoesNotContain("SkillUpgradeFTUEView", game.Run("console ReloadScene"));
        }

        private static EntitySchema Player()
        {
            var stores = GameManager.Instance;
            // A new factory reads the stores as they are now, so each call reflects the latest
            // purchases.
            return new EntityFactory { playerOwnedData = stores.PlayerOwnedDataStore, settingsData = stores.PlayerSettingDataStore }.GeneratePlayer();
        }
    }
}
