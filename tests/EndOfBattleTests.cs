/*
 * Plays battles through the host to their end and checks the results screen, the buttons it
 * offers, and what is saved or counted when a battle ends. Two helpers set up the endings:
 * WinLevelTwo answers each of level 2's six slimes with a matching spell as it arrives, while Lose
 * starts a Challenge save with one health point so the first enemy attack ends the battle. The
 * tests then read the printed scene under the results path, the PlayerPrefs file, and services
 * taken from the binder. Some of them restart the game on the same prefs file to check that
 * progress survives.
 */
using System.IO;
using System.Linq;
using Arithmagic;
using Arithmagic.Common;
using Arithmagic.Data.Models;
using Arithmagic.Game;
using Arithmagic.Game.Model;
using Arithmagic.Marketing;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The end of a battle: the results screen, its buttons, what is kept.</summary>
    public class EndOfBattleTests
    {
        /// <summary>
        /// Path of the results view in the printed scene. Each assertion appends an element name
        /// and its printed description, such as "[button]".
        /// </summary>
        private const string Results = "Root/LevelCompleteView/content/";

        /// <summary>Level 2 won by casting a fitting spell on each enemy as it arrives.</summary>
        private static (Game, string) WinLevelTwo()
        {
            // The spell list holds five "+5" and one "-5", which matches the loop below, where
            // only Slime7 is answered by subtraction.
            var game = BattleTests.Battle(2, "+5", "+5", "+5", "+5", "+5", "-5");
            // The first wait lets the battle begin before the first enemy is looked for.
            var shown = game.Run("wait 4");
            foreach (var enemy in new[] { "Slime2", "Slime3", "Slime4", "Slime5", "Slime6", "Slime7" })
            {
                // Polls in half-second steps, at most 30 times (15 s), until the enemy has a
                // target on screen. An empty string from Target means that enemy has not arrived
                // yet.
                for (int i = 0; i < 30 && BattleTests.Target(shown, enemy) == ""; i++) shown = game.Run("wait 0.5");
                // Printed spell labels carry a space between the sign and the number, as in "+ 5",
                // unlike the "+5" given to Battle.
                var spell = enemy == "Slime7" ? "- 5" : "+ 5";
                // Takes the first of the six slots whose spell ends with the wanted label. First
                // throws if no slot matches, which fails the test.
                var slot = Enumerable.Range(0, 6).First(s => BattleTests.Spell(shown, s).EndsWith(spell));
                // The drag command takes a source path and a target path, and both are read from
                // the latest printout.
                game.Run("drag " + BattleTests.Spell(shown, slot) + " " + BattleTests.Target(shown, enemy));
                // A fresh printout after each cast is what the next enemy's poll and slot search
                // read.
                shown = game.Run("wait 1");
            }
            // Two more seconds let the results view appear, and that printout is returned together
            // with the game.
            return (game, game.Run("wait 2"));
        }

        /// <summary>A battle of the given level with one health point left, lost to the first attack.</summary>
        private static (Game, string) Lose(int level)
        {
            // Builds a Challenge save whose health is one, so the first hit of the chosen level is
            // fatal.
            var game = new Game();
            game.Run("click Root/SplashView/startButton");
            // A first Start on a new save opens the difficulty modal, and the normal button
            // selects Challenge.
            game.Run("click Root/SplashView/difficultySelectionModal/normalDifficultyButton");
            // Restarting on the same prefs file makes the next Start continue the save instead of
            // asking for a difficulty again.
            game = game.Restart();
            game.Run("console OwnableSetValue PlayerAttribute Health 1");
            // Completing every level before the requested one makes Start or the map open that
            // level. Level 1 needs nothing completed.
            if (level > 1) game.Run("console LevelCompleteUpToInclusive Challenge_Level_" + (level - 1));
            game.Run("click Root/SplashView/startButton");
            // Once level 5 is complete, Start leads to the world map, so the play button has to
            // enter the selected level.
            if (level > 5) game.Run("click Root/WorldMapView/playButton");
            var shown = game.Run("wait 4");
            // Waits up to 60 half-second steps (30 s) for the loss text. If the loss never shows,
            // the last printout is returned and the caller's assertions fail.
            for (int i = 0; i < 60 && !shown.Contains("You lost"); i++) shown = game.Run("wait 0.5");
            return (game, shown);
        }

        [Fact]
        public void AWonLevelShowsTheResultsIsKeptAndNextLevelStartsTheNextOne()
        {
            var (game, shown) = WinLevelTwo();
            Assert.Contains(Results + "youWonText \"You won!\"", shown);
            Assert.Contains(Results + "nextLevelButton [button]", shown);
            Assert.Contains(Results + "tryAgainButton [button]", shown);
            // Level 2 still belongs to the tutorial levels, so the results offer no home button.
            // Compare the level 6 loss below.
            Assert.DoesNotContain(Results + "homeButton", shown);
            // The win is written to the prefs file under the level's completion key.
            Assert.Contains("GameLevel_Challenge_Level_2_LevelComplete", File.ReadAllText(game.PrefsFile));
            // Every shield was broken exactly, so each of the six enemies counted as a perfect.
            Assert.Equal(6, Engine.Get(BattleTests.Binder().GetInstance<IPerfectCounter>(), "numPerfects"));

            // Next level points the scene transition data at level 3 and loads the Level scene.
            game.Run("click " + Results + "nextLevelButton");
            Assert.Equal("Challenge_Level_3", StaticSceneTransitionData.GameLevelReference);
            Assert.Contains("== Level ==", game.Run("show"));

            // After a restart, Start continues with level 3, because level 2's completion was
            // saved.
            game = game.Restart();
            game.Run("click Root/SplashView/startButton");
            Assert.Equal("Challenge_Level_3", StaticSceneTransitionData.GameLevelReference);
        }

        [Fact]
        public void TheLastKillIsCountedBeforeTheResultsAndTheSave()
        {
            // Level 6's eight enemies, each broken exactly by a spell that makes any shield zero.
            var game = BattleTests.Battle(6, Enumerable.Repeat("*0", 8).ToArray());
            var shown = game.Run("wait 4");
            for (int i = 0; i < 8; i++)
            {
                // The pattern accepts any numbered slime or goblin, so whichever enemy is on
                // screen is taken.
                for (int t = 0; t < 30 && BattleTests.Target(shown, @"(?:Slime|Goblin)\d+") == ""; t++) shown = game.Run("wait 0.5");
                // Every spell is the same "*0", so any slot that still prints a spell will do.
                var slot = Enumerable.Range(0, 8).First(s => BattleTests.Spell(shown, s) != "");
                game.Run("drag " + BattleTests.Spell(shown, slot) + " " + BattleTests.Target(shown, @"(?:Slime|Goblin)\d+"));
                shown = game.Run("wait 1");
            }
            // The wait after the eighth kill lets the results appear. They must already include
            // that kill in the 8/8 mastery.
            shown = game.Run("wait 2");
            Assert.Contains("\"LevelMastery PerfectGame 8/8\"", shown);
            Assert.Contains("\"+1 SkillPoint\"", shown);
            // The save made at game over holds the coins that the results show.
            var coins = System.Text.RegularExpressions.Regex.Match(shown, @"""\+(\d+) SoftCurrency""").Groups[1].Value;
            Assert.Contains(@"\""Currency\"",\""Quantity\"":" + coins + "}", File.ReadAllText(game.PrefsFile));
        }

        [Fact]
        public void ALostLevelShowsTheLossAndTryAgainRestartsIt()
        {
            var (game, shown) = Lose(2);
            Assert.Contains(Results + "youLostText \"You lost\"", shown);
            Assert.Contains(Results + "tryAgainButton [button]", shown);
            Assert.DoesNotContain(Results + "nextLevelButton", shown);
            Assert.DoesNotContain(Results + "homeButton", shown);

            // The last enemy killed after the loss (the battle resumed from the pause menu) brings no wave.
            var kill = new Arithmagic.Game.Model.Spell(99, BRATETEC.Operator.Addition, new SpellEffect(SpellType.Attack, 1), 5, OwnableReference.BasicAdditionSpell);
            BattleTests.Binder().GetInstance<IBattle>().HitWithSpell(2, SystemTime.Now, kill);
            // Pausing and resuming lets the battle run again, so any wave the kill started would
            // show up during the six-second wait.
            game.Run("click Root/PauseButtonView");
            game.Run("click Root/PauseMenuView/menu/resumeButton");
            shown = game.Run("wait 6");
            Assert.DoesNotContain("Slime2", shown);
            Assert.DoesNotContain("Slime3", shown);

            // Try again reloads the Level scene with the same level reference and no loss text.
            shown = game.Run("click " + Results + "tryAgainButton");
            Assert.Contains("== Level ==", shown);
            Assert.DoesNotContain("You lost", shown);
            Assert.Equal("Challenge_Level_2", StaticSceneTransitionData.GameLevelReference);
        }

        [Fact]
        public void AfterTheTutorialTheResultsOfferHomeWhichLeadsToTheMap()
        {
            // Level 6 follows the tutorial levels, so its results add a home button beside try
            // again.
            var (game, shown) = Lose(6);
            Assert.Contains(Results + "homeButton [button]", shown);
            Assert.Contains(Results + "tryAgainButton [button]", shown);
            Assert.Contains("== WorldMap ==", game.Run("click " + Results + "homeButton"));
        }

        [Fact]
        public void AnEnemysDeathInChallengeGrantsItsCoinsWhichFlyFromIt()
        {
            var game = new Game();
            game.Run("click Root/SplashView/startButton");
            game.Run("click Root/SplashView/difficultySelectionModal/normalDifficultyButton");
            game = game.Restart();
            game.Run("console LevelCompleteUpToInclusive Challenge_Level_5");
            game.Run("click Root/SplashView/startButton");
            game.Run("click Root/WorldMapView/playButton");
            // Slimes' shields lie between -10 and -5 or 5 and 10: a spell of each breaks one.
            BattleTests.Rig(12, Enumerable.Range(5, 6).SelectMany(n => new[] { "+" + n, "-" + n }).ToArray());
            var shown = game.Run("wait 4");
            for (int i = 0; i < 30 && BattleTests.Target(shown, "Slime2") == ""; i++) shown = game.Run("wait 0.5");
            // Reads Slime2's shield from its printed numericValue, for example "-7".
            var shield = int.Parse(System.Text.RegularExpressions.Regex.Match(shown, @"Slime2/.*/numericValue ""(-?\d+)""").Groups[1].Value);
            // Opposite sign, same size: a shield of -7 asks for "+ 7" and a shield of 7 asks for
            // "- 7", either of which brings it to zero.
            var spell = (shield < 0 ? "+ " : "- ") + System.Math.Abs(shield);
            var slot = Enumerable.Range(0, 12).First(s => BattleTests.Spell(shown, s).EndsWith(spell));

            game.Run("drag " + BattleTests.Spell(shown, slot) + " " + BattleTests.Target(shown, "Slime2"));
            // A fifth of a second after the kill, the coins are already flying as ItemDrop
            // children of the currency view and have already been added to the owned store.
            game.Run("wait 0.2");
            Assert.NotEmpty(Object.FindObjectOfType<Arithmagic.Game.View.CurrencyView>().GetComponentsInChildren<Arithmagic.Game.View.ItemDrop>());
            Assert.InRange(GameManager.Instance.PlayerOwnedDataStore.GetOrCreate(OwnableType.Currency, OwnableReference.SoftCurrency).Quantity, 1, 5);
        }

        [Fact]
        public void AVideoEndViewInTheScenePlaysWhenTheResultsShow()
        {
            var game = BattleTests.Battle(2);
            // The video view is created by hand under Root, so the test does not depend on a scene
            // that contains it.
            var view = new GameObject("VideoEndView");
            view.transform.SetParent(GameObject.Find("Root").transform, false);
            var video = view.AddComponent<VideoEndView>();
            // The game-over signal is dispatched straight from the binder with true, without
            // playing the battle to its end.
            BattleTests.Binder().GetInstance<GameOverSignal>().Dispatch(true);
            game.Run("wait 1.5");
            Assert.True(((Animator)Engine.Get(video, "animator")).IsTriggerSet("Start"));
        }

        [Fact]
        public void AchievementsAreCompletedOnceWithTheirRewardsAndTimeLimitsCountLowerAsBetter()
        {
            BattleTests.Battle(2);
            var completer = BattleTests.Binder().GetInstance<IAchievementCompleter>();
            var skillPoints = GameManager.Instance.PlayerOwnedDataStore.GetOrCreate(OwnableType.SkillPoint, OwnableReference.SkillPoint);

            // Two of three in progress grants nothing.
            completer.SetProgress("GameLevel", "Challenge_Level_6", "LevelMastery", "PerfectGame", 2, 3);
            Assert.Equal(0, skillPoints.Quantity);
            // Reaching three of three grants one skill point. Setting the same full progress again
            // grants no second point and adds no second entry.
            completer.SetProgress("GameLevel", "Challenge_Level_6", "LevelMastery", "PerfectGame", 3, 3);
            completer.SetProgress("GameLevel", "Challenge_Level_6", "LevelMastery", "PerfectGame", 3, 3);
            Assert.Equal(1, skillPoints.Quantity);
            Assert.Single(completer.ProgressedAchievements);

            // A time-taken achievement with a target of 60 seconds.
            var timed = new PlayerAchievement(new Achievement("t", "l", "GameLevel", "LevelMastery", Achievement.REQUIREMENT_TYPE_TIME_TAKEN_SECONDS, 60, null));
            Assert.False(timed.Complete);
            // 61 seconds is over the limit and leaves the achievement incomplete, while 45
            // completes it: for time, lower counts as better.
            timed.SetProgress(61, 60);
            Assert.False(timed.Complete);
            timed.SetProgress(45, 60);
            Assert.True(timed.Complete);
        }
    }
}
