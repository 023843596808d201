/*
 * Drives the battle scene through the Game host, whose commands (click, drag, wait, console, key,
 * show) each return the shown scene as text lines of path and value; the tests read that text back
 * with regular expressions. Battle builds a save and enters a level's battle, and Rig then puts a
 * fixed spell list in the level context's mana pool. Spell, Target, Spells, Health and Shield pull
 * paths and values out of the shown text, and later drags and clicks use those paths. Binder
 * reaches the level context's injection bindings, so tests can toggle rules, get models and
 * dispatch signals directly. Rig and Binder look up the LevelRoot, so they work only once a Level
 * scene is loaded.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Arithmagic;
using Arithmagic.Common;
using Arithmagic.Game;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Game.Level;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Level.View;
using Arithmagic.Game.Model;
using Model = Arithmagic.Game.Model;
using Arithmagic.Game.View;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The battle (Level scene) as the player drives it through the host.</summary>
    public class BattleTests
    {
        /// <summary>
        /// Matches any line under the Slime2 that stands at the battle position and ends in its
        /// numericValue text; callers append the quoted value, such as "\"-5\"".
        /// </summary>
        private const string Slime = @"BattleView/enemyPath/battlePosition/Slime2/.*/numericValue ";

        /// <summary>
        /// A new save in Normal with the levels before the given one complete, in that level's
        /// battle (past the tutorial, through the map's play button); given spells ("-1", "+3 Heal")
        /// replace the pool as the tutorial's SetManaPool does.
        /// </summary>
        internal static Game Battle(int level, params string[] spells)
        {
            // A fresh game: start and Normal difficulty lead into level 1's battle, which is all
            // level 1 needs.
            var game = new Game();
            game.Run("click Root/SplashView/startButton");
            game.Run("click Root/SplashView/difficultySelectionModal/normalDifficultyButton");
            if (level > 1)
            {
                // For a later level the game restarts, the console marks every level before it
                // complete (level 2 gives "Challenge_Level_1") and start is clicked again.
                game = game.Restart();
                game.Run("console LevelCompleteUpToInclusive Challenge_Level_" + (level - 1));
                game.Run("click Root/SplashView/startButton");
                // Past level 5 the start button leads to the world map, so its play button must be
                // clicked to reach the battle.
                if (level > 5) game.Run("click Root/WorldMapView/playButton");
            }
            // The pool's maximum is the number of spells given, so with four spells all four fit
            // in the pool at once.
            if (spells.Length > 0) Rig(spells.Length, spells);
            return game;
        }

        /// <summary>
        /// Replaces the pool with the given spells, as the tutorial's SetManaPool does, and keeps
        /// the level's script from starting (so it neither swaps the pool nor switches rules off).
        /// </summary>
        internal static void Rig(int max, params string[] spells)
        {
            {
                ((MVCSContext)Object.FindObjectOfType<LevelRoot>().context).commandBinder.Unbind<MTVSetLevelSignal>();
                // Each spell string is its operator character, its value and an optional effect
                // name after a space, with Attack as the default: "+9 Heal" gives ("+", "Heal",
                // 9), "-1" gives ("-", "Attack", 1) and "/0" gives ("/", "Attack", 0). Select is
                // lazy, so parsing happens only when the generator enumerates the list.
                var rigged = spells.Select(s => new RiggedSpell(s.Substring(0, 1), s.Contains(' ') ? s.Split(' ')[1] : "Attack", int.Parse(s.Substring(1).Split(' ')[0])));
                // The old pool binding is unbound before binding the new one; without this, Bind
                // would add to the existing IManaPool binding instead of replacing it.
                Binder().Unbind<IManaPool>();
                // The new pool gets max as its third argument; it is bound as a value, so every
                // later GetInstance<IManaPool> returns this same pool.
                Binder().Bind<IManaPool>().ToValue(new Model.ManaPool(new RiggedSpellGenerator(rigged), 0, max, null));
            }
        }

        /// <summary>
        /// Casts the LevelRoot's context to MVCSContext to reach its injection binder; with no
        /// LevelRoot in the scene the lookup fails.
        /// </summary>
        internal static strange.extensions.injector.api.ICrossContextInjectionBinder Binder()
            => ((MVCSContext)Object.FindObjectOfType<LevelRoot>().context).injectionBinder;

        /// <summary>The path of the spell shown in a pool slot ("" if none).</summary>
        internal static string Spell(string shown, int slot)
            => Regex.Match(shown, @"^(Root/ManaPoolView/container/Spell Container " + slot + @"/(?:/ )?[^/\n]+) \[drop\]$", RegexOptions.Multiline).Groups[1].Value;

        /// <summary>
        /// Returns the path of the droppable target under the named entity's targetCanvasContainer,
        /// or "" when no line matches. The path part is \S*, so it cannot contain spaces.
        /// </summary>
        internal static string Target(string shown, string entity)
            => Regex.Match(shown, @"^(\S*/" + entity + @"/targetCanvasContainer/\S+) \[drop\]$", RegexOptions.Multiline).Groups[1].Value;

        /// <summary>
        /// Lists the pool's spell labels in the order they are shown. The optional "/ " prefix lets
        /// a division label match even though [^/\n]+ stops at a slash: "Spell Container 1// 0
        /// [drop]" gives "/ 0".
        /// </summary>
        private static string[] Spells(string shown)
            => Regex.Matches(shown, @"Spell Container \d+/((?:/ )?[^/\n]+) \[drop\]").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// Reads the current value from the first "healthText \"N/" match ("100/100" gives 100);
        /// with no such line, int.Parse gets "" and throws.
        /// </summary>
        internal static int Health(string shown)
            => int.Parse(Regex.Match(shown, "healthText \"(-?\\d+)/").Groups[1].Value);

        /// <summary>
        /// At 2.2 seconds the slime is still at its spawn position; two seconds later it stands at
        /// the battle position with its shield value, and the player, the health and a spell are
        /// shown.
        /// </summary>
        [Fact]
        public void TheFirstLevelShowsThePlayerTheEnemyWalkingToItsPlaceWithItsShieldAndTheSpells()
        {
            var game = Battle(1);
            Assert.Matches(@"enemyPath/spawnPosition/Slime2/.*/numericValue ""1""", game.Run("wait 2.2"));

            var shown = game.Run("wait 2");
            Assert.Contains("Root/HealthView/healthText \"100/100\"", shown);
            Assert.Contains("BattleView/playerPath/battlePosition/Player1/", shown);
            Assert.Matches(Slime + "\"1\"", shown);
            Assert.Matches(@"Spell Container 0/[+-] \d+ \[drop\]", shown);
        }

        /// <summary>An entity's shield as its tokens read.</summary>
        private static string Shield(string shown, string entity)
            => string.Join(" ", Regex.Matches(shown, "/" + entity + "/shieldCanvas\\S*(?:Value|Text) \"([^\"]*)\"").Select(m => m.Groups[1].Value));

        /// <summary>
        /// Level 32 is loaded by setting the scene's level reference and reloading. Rig runs after
        /// the reload because the reload brings a new LevelRoot and context, and Rig must work on
        /// that one.
        /// </summary>
        [Fact]
        public void EquationShieldsShowTheirTermsAndACastFillsTheirBlanks()
        {
            var game = Battle(1);
            StaticSceneTransitionData.GameLevelReference = "Challenge_Level_32";
            game.Run("console ReloadScene");
            Rig(1, "+1");
            var shown = game.Run("wait 5");
            // Shield joins every shield token with spaces, so an equation with two blanks reads
            // like "3 _ _ = 7".
            Assert.Matches(@"^-?\d+ _ _ = -?\d+$", Shield(shown, "SwampSlime2"));
            Assert.Matches(@"^-?\d+ [+-] -?\d+$", Shield(shown, "SwampSlime3"));
            Assert.Matches(@"^-?\d+$", Shield(shown, "SwampSlime4"));

            // Dropping "+1" on the equation shield fills its operator and operand blanks with "+"
            // and "1".
            shown = game.Run("drag " + Spell(shown, 0) + " " + Target(shown, "SwampSlime2"));
            Assert.Matches(@"^-?\d+ \+ 1 = -?\d+$", Shield(shown, "SwampSlime2"));
        }

        /// <summary>
        /// After 40 seconds every slot holds a "+" or "-" spell and the count equals the children
        /// of the pool view's first child; 20 seconds more adds nothing.
        /// </summary>
        [Fact]
        public void ThePoolFillsItsSlotsFromTheDeckAndStopsThere()
        {
            var game = Battle(1);
            var spells = Spells(game.Run("wait 40"));
            var slots = Object.FindObjectOfType<ManaPoolView>().transform.GetChild(0).childCount;

            Assert.Equal(slots, spells.Length);
            Assert.All(spells, s => Assert.Matches(@"^[+-] \d+$", s));
            Assert.Equal(spells, Spells(game.Run("wait 20")));
        }

        /// <summary>
        /// With "-3" and "+2", a tap on slot 0 turns "- 3" into "+ 3". The second click takes its
        /// path from a fresh show, because the flip changed slot 0's label.
        /// </summary>
        [Fact]
        public void ATapFlipsASpellUnlessFlippingIsOff()
        {
            var game = Battle(1, "-3", "+2");
            var shown = game.Run("wait 1");
            game.Run("click " + Spell(shown, 0));
            Assert.Equal(new[] { "+ 3", "+ 2" }, Spells(game.Run("wait 0.5")));

            Binder().GetInstance<IGameRules>().Toggle(GameRules.SpellFlip, false);
            game.Run("click " + Spell(game.Run("show"), 1));
            Assert.Equal(new[] { "+ 3", "+ 2" }, Spells(game.Run("wait 0.5")));
        }

        /// <summary>
        /// Level 2 with a single "+1" leaves one slot, so the "+ 4" added by the view has to wait
        /// until the "+1" is cast on Slime2.
        /// </summary>
        [Fact]
        public void ASpellWaitingAtAFullSlotMovesInAndQuickReplacesEndOnTheLast()
        {
            var game = Battle(2, "+1");
            var shown = game.Run("wait 4");
            // A spell that finds every slot taken waits at one and moves in when its spell is cast.
            Model.Spell Make(BRATETEC.Operator op, int value) => new Model.Spell(50, op, new SpellEffect(SpellType.Attack, 1), value, OwnableReference.BasicAdditionSpell);
            Object.FindObjectOfType<ManaPoolView>().AddSpell(Make(BRATETEC.Operator.Addition, 4));
            game.Run("drag " + Spell(shown, 0) + " " + Target(shown, "Slime2"));
            Assert.Equal(new[] { "+ 4" }, Spells(game.Run("wait 0.5")));

            // Of two replaces within one flip, the first flip's end shows its spell but keeps the last.
            var view = Object.FindObjectOfType<SpellView>();
            // The second Replace comes 0.1 seconds after the first, while the flip is still
            // running. After 0.25 seconds the label still reads "- 2", but the operator is already
            // Addition; 0.2 seconds later the label reads "+ 3".
            view.Replace(Make(BRATETEC.Operator.Subtraction, 2), Arithmagic.Game.Common.SpellReplaceReason.Flipped);
            game.Run("wait 0.1");
            view.Replace(Make(BRATETEC.Operator.Addition, 3), Arithmagic.Game.Common.SpellReplaceReason.SpellChanged);
            Assert.Equal(new[] { "- 2" }, Spells(game.Run("wait 0.25")));
            Assert.Equal(BRATETEC.Operator.Addition, view.GetOperator());
            Assert.Equal(new[] { "+ 3" }, Spells(game.Run("wait 0.2")));
        }

        /// <summary>
        /// Dropping slot 0 ("- 1") on slot 1 ("- 2") combines them into "- 3" and leaves three
        /// spells.
        /// </summary>
        [Fact]
        public void DraggingASpellOntoAnotherCombinesThemSpringsBackWhenRefusedAndClearsBothOnDivisionByZero()
        {
            var game = Battle(1, "-1", "-2", "/0", "+4");
            var shown = game.Run("wait 1");
            game.Run("drag " + Spell(shown, 0) + " " + Spell(shown, 1));
            Assert.Equal(new[] { "- 3", "/ 0", "+ 4" }, Spells(game.Run("wait 0.5")));

            Binder().GetInstance<IGameRules>().Toggle(GameRules.SpellCombination, false);
            // With combination off, the drop of "+ 4" on "/ 0" is refused: the labels stay the
            // same and slot 3's path is still in the shown text. The paths come from the earlier
            // shown text, which still matches slots 2 and 3.
            shown = game.Run("drag " + Spell(shown, 3) + " " + Spell(shown, 2));
            Assert.Equal(new[] { "- 3", "/ 0", "+ 4" }, Spells(shown));
            Assert.Contains(Spell(shown, 3), shown);

            Binder().GetInstance<IGameRules>().Toggle(GameRules.SpellCombination, true);
            // With combination back on, dropping "/ 0" on "+ 4" leaves the pool empty.
            game.Run("drag " + Spell(shown, 2) + " " + Spell(shown, 3));
            Assert.Empty(Spells(game.Run("wait 0.5")));
        }

        /// <summary>
        /// Level 2 with four spells. An attack spell dropped on the player springs back, "+2" on
        /// Slime2 leaves its shown value at "-5" but takes the spell out of the pool, and "+3" then
        /// removes Slime2 from the scene within 2 seconds.
        /// </summary>
        [Fact]
        public void CastingFillsTheShieldBreaksItAndTheClearedWaveBringsTheNext()
        {
            var game = Battle(2, "-1", "+2", "+3", "+9 Heal");
            var shown = game.Run("wait 4");
            Assert.Matches(Slime + "\"-5\"", shown);

            // An attack spell dropped on the player springs back.
            game.Run("drag " + Spell(shown, 0) + " " + Target(shown, "Player1"));
            Assert.Contains(Spell(shown, 0), game.Run("wait 0.5"));

            game.Run("drag " + Spell(shown, 1) + " " + Target(shown, "Slime2"));
            Assert.Matches(Slime + "\"-5\"", game.Run("wait 0.5"));
            Assert.Equal(new[] { "- 1", "+ 3", "+ 9" }, Spells(game.Run("show")));

            game.Run("drag " + Spell(shown, 2) + " " + Target(shown, "Slime2"));
            Assert.DoesNotContain("Slime2", game.Run("wait 2"));
            shown = game.Run("wait 3");
            // The private animator field of each WaveCounter is read through Engine.Get. The next
            // line checks the second wave's state: the first counter filled, the second's Fill
            // trigger set and the third's not set.
            var counters = Object.FindObjectsOfType<WaveCounter>().Select(c => (Animator)Engine.Get(c, "animator")).ToArray();
            Assert.Equal(3, counters.Length);
            Assert.True(counters[0].GetBool("Filled") && counters[1].IsTriggerSet("Fill") && !counters[2].IsTriggerSet("Fill"));
            // The next wave brings two slimes on two paths, the second named by the "#2" suffix.
            Assert.Matches(@"enemyPath/battlePosition/Slime3/.*/numericValue ""-5""", shown);
            Assert.Matches(@"enemyPath#2/battlePosition/Slime4/.*/numericValue ""-5""", shown);

            // A boss wave stops the music.
            var music = ((Component)Engine.Get(Object.FindObjectOfType<BattleView>(), "music")).GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            Binder().GetInstance<NewWaveSignal>().Dispatch(new LevelViewInfo.WaveData(true));
            Assert.False(music.isPlaying);
        }

        /// <summary>
        /// Three "+1" casts leave the shield reading "-5", and the fourth changes it to "-1".
        /// </summary>
        [Fact]
        public void AFullStackChangesTheShieldAndADivisionLeavesARemainderShield()
        {
            var game = Battle(2, "+1", "+1", "+1", "+1", "/2");
            var shown = game.Run("wait 4");
            for (int slot = 0; slot < 3; slot++) game.Run("drag " + Spell(shown, slot) + " " + Target(shown, "Slime2"));
            Assert.Equal("-5", Shield(game.Run("show"), "Slime2"));
            Assert.Equal("-1", Shield(game.Run("drag " + Spell(shown, 3) + " " + Target(shown, "Slime2")), "Slime2"));

            // -1 / 2 leaves -1: a remainder shield stacks behind, and the broken one goes without a kill.
            Assert.Equal("-1 -1", Shield(game.Run("drag " + Spell(shown, 4) + " " + Target(shown, "Slime2")), "Slime2"));
            Assert.Equal("-1", Shield(game.Run("wait 1"), "Slime2"));
        }

        /// <summary>
        /// With casting off, the drop is refused and all three labels stay. Once casting is back
        /// on, "/0" on Slime2 empties the pool and leaves the shield at "-5".
        /// </summary>
        [Fact]
        public void ACastIsRefusedWhileCastingIsOffAndADivisionByZeroClearsThePool()
        {
            var game = Battle(2, "+2", "/0", "-1");
            var shown = game.Run("wait 4");
            Binder().GetInstance<IGameRules>().Toggle(GameRules.SpellCast, false);
            game.Run("drag " + Spell(shown, 0) + " " + Target(shown, "Slime2"));
            Assert.Equal(new[] { "+ 2", "/ 0", "- 1" }, Spells(game.Run("wait 0.5")));

            Binder().GetInstance<IGameRules>().Toggle(GameRules.SpellCast, true);
            game.Run("drag " + Spell(shown, 1) + " " + Target(shown, "Slime2"));
            shown = game.Run("wait 0.5");
            Assert.Empty(Spells(shown));
            Assert.Equal("-5", Shield(shown, "Slime2"));
        }

        /// <summary>
        /// Rig runs after Battle with a maximum of 2 and three spells, so the generator holds one
        /// spell more than the pool shows. The health is taken once the battle is under way, and
        /// State builds a GameState from the pool's current spells. The 2 passed to the behaviours
        /// is the same 2 passed to HitWithSpell.
        /// </summary>
        [Fact]
        public void EnemyActionsChangeEatProtectAndAStunStopsThem()
        {
            var game = Battle(2);
            Rig(2, "+1", "+2", "+3");
            var health = Health(game.Run("wait 4"));
            var take = Binder().GetInstance<EntityTakeActionSignal>();
            var pool = Binder().GetInstance<IManaPool>();
            var battle = Binder().GetInstance<IBattle>();
            GameState State() => new GameState(SystemTime.Now, new int[0], new[] { 1 }, pool.AllSpells.ToList());

            // A stun pauses the enemy's own actions, so only the actions given here follow.
            var stun = new Model.Spell(99, BRATETEC.Operator.Addition, new SpellEffect(SpellType.Stun, 30000), 1, OwnableReference.BasicAdditionSpell);
            // The stun spell's hit adds exactly one status effect.
            Assert.Single(battle.HitWithSpell(2, SystemTime.Now, stun).AddedStatusEffects);

            // The change action keeps two spells shown; a second later "+ 3", the third rigged
            // spell, is among them.
            take.Dispatch(new Model.SpellChangeBehaviour(2).GetAction(State()));
            Assert.Equal(2, Spells(game.Run("show")).Length);
            var spells = Spells(game.Run("wait 1"));
            Assert.Contains("+ 3", spells);
            Assert.Equal(2, spells.Length);

            // The eat action leaves one spell a second later.
            take.Dispatch(new Model.SpellEatBehaviour(2).GetAction(State()));
            Assert.Single(Spells(game.Run("wait 1")));

            // Right after the protect action a hit returns a shield update, and a second later a
            // hit returns none. Health unchanged after 8 more seconds shows that the stunned enemy
            // did not attack.
            take.Dispatch(new Model.ProtectBehaviour(2, 1).GetAction(State()));
            Assert.NotNull(battle.HitWithSpell(2, SystemTime.Now, stun).ShieldUpdate);
            game.Run("wait 1");
            Assert.Null(battle.HitWithSpell(2, SystemTime.Now, stun).ShieldUpdate);
            Assert.Equal(health, Health(game.Run("wait 8")));
        }

        /// <summary>
        /// The timer always draws 10 seconds. The Pause before Start keeps nothing. Pausing 4
        /// seconds in leaves 6, so the Start at 100 seconds ends the timer at 100 + 6 = 106, and
        /// not at 105.9.
        /// </summary>
        [Fact]
        public void AnEnemysTimerResumesAfterAStunWithTheTimeItHadLeft()
        {
            var timer = new RandomTimer(new FixedRandomValueGetter(10));
            var start = new System.DateTime(2026, 1, 1);
            // A stun that comes before the timer has started keeps no time back.
            timer.Pause(start);
            timer.Start(start);
            timer.Pause(start.AddSeconds(4));
            timer.Start(start.AddSeconds(100));
            Assert.False(timer.IsEnded(start.AddSeconds(105.9)));
            Assert.True(timer.IsEnded(start.AddSeconds(106)));
        }

        [Fact]
        public void ShieldValuesAndEquationsKeepToTheirConfiguredRanges()
        {
            // Each range check draws many values so that an out-of-range draw would very likely
            // show up.
            var random = new SystemRandom();
            // Hit points of 1 to 15 in steps of 2 are even and within the range.
            var shield = new Arithmagic.Data.Models.StackingShield(1, 15, 2, true);
            Assert.All(Enumerable.Range(0, 200).Select(_ => shield.ShieldHP.Getter(random).GetInt()), hp => Assert.True(hp >= 1 && hp <= 15 && hp % 2 == 0, hp.ToString()));

            // 5 from subtraction of terms 1 to 10: 6 - 1 up to 10 - 5.
            var minus = new SpellChance(string.Empty, "-", 1, new RandomValue(Weighting.DynamicRandom, 1, 10, new DefaultRandomStrategy()), 0);
            // Paths to 5 from 5 with only the subtraction chance are read as literal, operator,
            // literal, so p[0] and p[2] are the two terms.
            var paths = new EquationPathFinder(new[] { minus }, random, false).GeneratePathsFor(5, 5).Select(p => p.ToList()).ToList();
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }, paths.Select(p => ((LiteralEquationElement)p[0]).Value).OrderBy(x => x));
            Assert.All(paths, p => Assert.Equal(5, ((LiteralEquationElement)p[0]).Value - ((LiteralEquationElement)p[2]).Value));

            // A division's divisor drawn from terms that hold zero is never zero.
            var division = new BRATETEC.ExpressionGenerator(new BRATETEC.LiteralValueGenerator(0, 3, true), new BRATETEC.OperatorPicker(new[] { BRATETEC.Operator.Division }));
            // A hundred generated divisions all evaluate within 0 to 2.
            Assert.All(Enumerable.Range(0, 100).Select(_ => division.Get()), e => Assert.InRange(e.Value(), 0, 2));
        }

        /// <summary>
        /// The first hit is polled every 0.2 seconds, at most 20 times, after a 6 second wait.
        /// Health reads 98 or 99, and a "+9" heal on the player then shows 100, so the heal does
        /// not take health above 100.
        /// </summary>
        [Fact]
        public void EnemiesAttackWhenTheirActionAnimationEndsAndAHealRaisesTheHealth()
        {
            var game = Battle(2, "+9 Heal");
            var shown = game.Run("wait 6");
            for (int i = 0; i < 20 && Health(shown) == 100; i++) shown = game.Run("wait 0.2");
            Assert.InRange(Health(shown), 98, 99);

            Assert.Equal(100, Health(game.Run("drag " + Spell(shown, 0) + " " + Target(shown, "Player1"))));
        }

        /// <summary>
        /// While paused, 20 seconds of waiting change nothing in the shown text. After resume the
        /// menu is gone and health falls within 10 seconds. The pause menu's main menu button leads
        /// to the world map.
        /// </summary>
        [Fact]
        public void PauseStopsTheBattleUntilResumedAndItsMainMenuLeavesForTheWorldMap()
        {
            var game = Battle(2);
            game.Run("wait 5");
            var shown = game.Run("click Root/PauseButtonView");
            Assert.Contains("Root/PauseMenuView/menu/resumeButton [button]", shown);
            Assert.Equal(shown, game.Run("wait 20"));

            Assert.DoesNotContain("resumeButton", game.Run("click Root/PauseMenuView/menu/resumeButton"));
            Assert.True(Health(game.Run("wait 10")) < Health(shown));

            game.Run("click Root/PauseButtonView");
            Assert.Contains("== WorldMap ==", game.Run("click Root/PauseMenuView/menu/mainMenuButton"));
        }

        /// <summary>
        /// Escape both opens the pause menu, which freezes the shown text, and closes it again.
        /// </summary>
        [Fact]
        public void TheBackKeyOpensThePauseMenuWhichPausesTheBattleAndShutsIt()
        {
            var game = Battle(2);
            game.Run("wait 5");
            var shown = game.Run("key Escape");
            Assert.Contains("Root/PauseMenuView/menu/resumeButton [button]", shown);
            Assert.Equal(shown, game.Run("wait 20"));
            Assert.DoesNotContain("resumeButton", game.Run("key Escape"));
        }
    }
}
