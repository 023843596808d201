/*
 * Drives the settings panel of the title screen through the host. The tests cover opening and
 * closing the panel, the master volume slider, the difficulty selector, the credits, quit, and the
 * debug console commands. They check results in the printed scene, in the setting and owned stores
 * on GameManager, in the audio mixer, and in the prefs file. Restarts on the same file show which
 * values persist and when they are applied again.
 */
using System.IO;
using Arithmagic;
using Arithmagic.Data.Models;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The panel is instantiated from a prefab, so its paths pass through the "Settings(Clone)"
        /// node.
        /// </summary>
        private const string Menu = "Root/SplashView/settingsContainer/Settings(Clone)/settingsMenu";
        private const string Credits = "Root/SplashView/settingsContainer/Settings(Clone)/creditsPrefabber/Credits(Clone)";

        [Fact]
        public void SettingsButtonAndBackKeyOpenAndCloseThePanel()
        {
            var game = new Game();
            Assert.DoesNotContain(Menu, GameHost.Show());
            Assert.Contains(Menu + "/quitButton", game.Run("click Root/SplashView/settingsButton"));
            // Escape toggles the panel. The first press closes the panel the button opened, and
            // the second press opens it again.
            Assert.DoesNotContain(Menu, game.Run("key Escape"));
            Assert.Contains(Menu + "/quitButton", game.Run("key Escape"));
        }

        [Fact]
        public void VolumeIsSetInDecibelsSavedAndAppliedAgainOnTheNextStart()
        {
            var game = new Game();
            game.Run("click Root/SplashView/settingsButton");
            game.Run("slide " + Menu + "/MasterVolume/slider 0.5");

            // The mixer holds the volume in decibels, while the setting store keeps the slider
            // position as the string "0.5".
            GlobalData.Instance.audioMixer.GetFloat("MasterVolume", out var decibels);
            Assert.Equal(-6.01, decibels, 2);
            Assert.Equal("0.5", GameManager.Instance.PlayerSettingDataStore.Get(SettingKey.MasterVolume));

            game = game.Restart();
            // Right after a restart the mixer parameter is not yet readable. A short wait lets the
            // saved volume be applied again.
            Assert.True(GlobalData.Instance.audioMixer.GetFloat("MasterVolume", out _) == false);
            game.Run("wait 0.3");
            GlobalData.Instance.audioMixer.GetFloat("MasterVolume", out decibels);
            Assert.Equal(-6.01, decibels, 2);
            // On reopening, the slider shows the saved position.
            Assert.Contains(Menu + "/MasterVolume/slider [slider 0.5]", game.Run("click Root/SplashView/settingsButton"));
        }

        [Fact]
        public void ChangedDifficultyIsSavedOnCloseAndTheTitleScreenStays()
        {
            var game = new Game();
            game.Run("click Root/SplashView/settingsButton");
            // The next button moves the selector from the default Relax to Challenge, and the
            // label updates at once.
            Assert.Contains("difficultySelection/label \"Challenge\"", game.Run("click " + Menu + "/difficultySelection/nextButton"));

            // Closing the panel saves the changed difficulty, keeps the Splash scene, and resets
            // the last played level to Challenge level 1.
            Assert.Contains("== Splash ==", game.Run("click " + Menu + "/closeButton"));
            var settings = GameManager.Instance.PlayerSettingDataStore;
            Assert.Equal(GameDifficulty.Challenge, settings.GetEnum<GameDifficulty>(SettingKey.GameDifficulty));
            Assert.Equal("Challenge_Level_1", settings.Get(SettingKey.LastPlayedLevelReference));
        }

        [Fact]
        public void AnUnchangedDifficultyChangesNothing()
        {
            var game = new Game();
            game.Run("click Root/SplashView/settingsButton");
            var printed = game.Run("click " + Menu + "/closeButton");

            // With no change, closing prints no scene request and the difficulty stays Relax.
            Assert.DoesNotContain("requested", printed);
            Assert.Equal(GameDifficulty.Relax, GameManager.Instance.PlayerSettingDataStore.GetEnum<GameDifficulty>(SettingKey.GameDifficulty));
        }

        [Fact]
        public void CreditsListTheLinksAndOpenPages()
        {
            var game = new Game();
            game.Run("click Root/SplashView/settingsButton");
            var printed = game.Run("click " + Menu + "/creditsButton");
            Assert.Contains("Link(Clone)/label \"Music\"", printed);
            Assert.Contains("Link(Clone)#2/label \"Fonts\"", printed);

            // Clicking a link row opens its page, and Application.OpenedURL records the address
            // that was opened.
            game.Run("click " + Credits + "/attributionPrefabInstantiator/Link(Clone)");
            Assert.Equal("https://example.org/music", Application.OpenedURL);
            game.Run("click " + Credits + "/websiteButton");
            Assert.Equal("https://example.org", Application.OpenedURL);
            // Closing the credits removes their clone from the scene.
            Assert.DoesNotContain("Credits(Clone)", game.Run("click " + Credits + "/closeButton"));
        }

        [Fact]
        public void QuitEndsTheGame()
        {
            var game = new Game();
            game.Run("click Root/SplashView/settingsButton");
            // Execute returns false for the quit click, and the quit request is recorded on
            // Application.
            Assert.False(game.Host.Execute("click " + Menu + "/quitButton"));
            Assert.True(Application.QuitRequested);
        }

        [Fact]
        public void ConsoleRunsHandlersWithDefaultsRefusesWrongArgumentsAndSaves()
        {
            var game = new Game();
            var owned = GameManager.Instance.PlayerOwnedDataStore;

            // Without an argument, GrantSkillPoints grants one point.
            game.Run("console GrantSkillPoints");
            Assert.Equal(1, owned.GetOrCreate(OwnableType.SkillPoint, OwnableReference.SkillPoint).Quantity);
            game.Run("console OwnableSetValue Currency SoftCurrency 40");
            Assert.Equal(40, owned.GetOrCreate(OwnableType.Currency, OwnableReference.SoftCurrency).Quantity);
            // An unknown ownable type is refused and leaves the currency at 40.
            game.Run("console OwnableSetValue Bogus SoftCurrency 1");
            Assert.Equal(40, owned.GetOrCreate(OwnableType.Currency, OwnableReference.SoftCurrency).Quantity);
            var volume = GameManager.Instance.PlayerSettingDataStore.Get(SettingKey.MasterVolume);
            // A missing value is refused and leaves the volume as it was.
            game.Run("console SettingSetValue MasterVolume");
            Assert.Equal(volume, GameManager.Instance.PlayerSettingDataStore.Get(SettingKey.MasterVolume));
            // Even this command returns the title-screen printout, and Run's check of the log for
            // an exception still passes.
            Assert.Contains("Root/SplashView/startButton", game.Run("console DebugThrowException"));

            game.Run("console LevelComplete Relax_Level_1");
            // A console completion is saved at once to the prefs file.
            Assert.Contains("Relax_Level_1", File.ReadAllText(game.PrefsFile));
        }
    }
}
