using System.Linq;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Level.View;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The scripted first levels of Relax as the player plays them through the host.</summary>
    public class TutorialTests
    {
        private const string Pool = "Root/ManaPoolView/container/Spell Container ";
        private const string Text = "Root/TutorialView/panel/tutorialText ";
        private const string Enemy = "Root/Forest1(Clone)/BattleView/enemyPath/battlePosition/Slime2/";

        /// <summary>A new save in Relax with the levels before the given one complete, in that level's battle.</summary>
        private static Game Relax(int level)
        {
            var game = new Game();
            game.Run("click Root/SplashView/startButton");
            game.Run("click Root/SplashView/difficultySelectionModal/easyDifficultyButton");
            if (level > 1)
            {
                game = game.Restart();
                game.Run("console LevelCompleteUpToInclusive Relax_Level_" + (level - 1));
                game.Run("click Root/SplashView/startButton");
            }
            return game;
        }

        private static int Line() => BattleTests.Binder().GetInstance<IFTUELogic>().CurrentScriptLine;

        private static string[] Pointed() => Object.FindObjectsOfType<Pointer>().Select(p => p.transform.parent.name).OrderBy(n => n).ToArray();

        [Fact]
        public void TheFirstLevelShowsItsStepsAndEachAskedActionMovesTheScriptOn()
        {
            var game = Relax(1);
            // The script starts with the battle (2 s): the pool is the one -1 spell, and the text waits 3 s.
            var shown = game.Run("wait 4.5");
            Assert.Equal(1, Line());
            Assert.Contains(Pool + "0/- 1 [drop]", shown);
            Assert.DoesNotContain(Text, shown);
            shown = game.Run("wait 1");
            Assert.Contains(Text + "\"Drop the <color=\"#FF0053FF\">-1 spell</color> on the enemy.\"", shown);
            Assert.Equal(new[] { "- 1" }, Pointed());

            // Flipping is off on this level; the new spell and the refused flip leave the script where it is.
            Assert.Contains(Pool + "0/- 1 [drop]", game.Run("click " + Pool + "0/- 1"));
            Assert.Equal(1, Line());

            shown = game.Run("drag " + Pool + "0/- 1 " + Enemy + "targetCanvasContainer/canvasPrefab(Clone)/targetPrefab(Clone)");
            Assert.DoesNotContain(Text, shown);
            Assert.Empty(Pointed());
            // The next pool's first spell brings the next wave, and its text follows 4.25 s later.
            shown = game.Run("wait 4");
            Assert.Equal(3, Line());
            Assert.Contains("battlePosition/Slime3/", shown);
            Assert.DoesNotContain(Text, shown);
            Assert.Contains(Text + "\"Use all the spells to defeat the enemy.\"", game.Run("wait 1.5"));
        }

        [Fact]
        public void TheSecondLevelRefusesCastsUntilTwoFlipsEnableThem()
        {
            var game = Relax(2);
            var shown = game.Run("wait 5");
            Assert.Contains(Text + "\"This enemy has", shown);
            Assert.Equal(new[] { "- 2", "- 3" }, Pointed());
            var target = " " + Enemy + "targetCanvasContainer/canvasPrefab(Clone)/targetPrefab(Clone)";

            Assert.Contains(Pool + "0/- 3 [drop]", game.Run("drag " + Pool + "0/- 3" + target));
            game.Run("click " + Pool + "0/- 3");
            shown = game.Run("wait 1");
            Assert.DoesNotContain(Text, shown);
            Assert.Empty(Pointed());
            Assert.Contains(Pool + "0/+ 3 [drop]", game.Run("drag " + Pool + "0/+ 3" + target));

            game.Run("click " + Pool + "1/- 2");
            game.Run("wait 1");
            Assert.DoesNotContain(Pool + "0/", game.Run("drag " + Pool + "0/+ 3" + target));
        }
    }
}
