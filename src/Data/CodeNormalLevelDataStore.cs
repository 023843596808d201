/*
 * Builds the whole campaign for one difficulty as three tables (mana pools, encounters and levels)
 * and stores them in the inherited manaPools, encounters and levels members. The constructor keeps
 * the enemy catalog and then runs Initialize once. Initialize creates the pools first, then
 * encounters made of waves of enemy references, then levels that point at those encounters by
 * Reference. The first five levels also carry scripted reactions to named signals. Wave turns
 * enemy objects into references, and AtkSpell with DynamicRange shortens the weighted random spell
 * entries. Every pool and encounter, and some levels, are also kept in fields so later entries and
 * outside code can reach them directly.
 */
using Arithmagic.Data.Models;
using System.Linq;

namespace Arithmagic.Data
{
    /// <summary>
    /// Each pool, encounter and level is written as field = value inside an array initializer in
    /// Initialize. That one assignment sets the field and supplies the array element, so both refer
    /// to the same object.
    /// </summary>
    public class CodeNormalLevelDataStore : CodeLevelDataStore
    {

        /// <summary>
        /// Level 1's opening pool is a single -1 attack, set on MTVSetLevelSignal. The one
        /// ConsumeSpellSignal line that follows swaps in levelOneTwo.
        /// </summary>
        private ManaPool levelOneOne;
        /// <summary>
        /// Three rigged attacks: -1, -1 and -3. The level 1 script answers them with exactly three
        /// ConsumeSpellSignal lines, and the last one swaps in levelOneThree. Adding or removing a
        /// spell here means adding or removing a script line there to keep the two in step.
        /// </summary>
        private ManaPool levelOneTwo;
        /// <summary>
        /// Two rigged attacks, -3 and +2, matched by two ConsumeSpellSignal lines in level 1. The
        /// first shows the tutorial about adding to reach exactly 0, and the second swaps in
        /// levelOneFour.
        /// </summary>
        private ManaPool levelOneThree;
        /// <summary>
        /// Seven rigged attacks: -1, +2, -3, -1, -2, +4 and -4. This is the last pool of level 1,
        /// and only a single ConsumeSpellSignal line follows it, which cancels the tutorial.
        /// </summary>
        private ManaPool levelOneFour;
        /// <summary>
        /// Random pool with "-" and "+" attacks at equal weight 1 over the range 1 to 3, so neither
        /// operator is favored. Level 2 switches to it on its second ConsumeSpellSignal line.
        /// </summary>
        private ManaPool lowAddAndSubtractSpells;
        /// <summary>
        /// Same shape as lowAddAndSubtractSpells, but the range is widened to 1 to 5. Level 3 sets
        /// it on MTVSetLevelSignal.
        /// </summary>
        private ManaPool slightlyHigherAddAndSubtractSpells;
        /// <summary>
        /// Two rigged attacks, -3 and -2, for level 2. The two ConsumeSpellSignal lines in level
        /// 2's script line up with these two spells.
        /// </summary>
        private ManaPool level2SubtractSpells;
        /// <summary>
        /// Four rigged attacks (-3, -1, -2 and -1) for level 4, matched by four ConsumeSpellSignal
        /// lines. The fourth line swaps in level4PerfectSpells and disables SpellCast.
        /// </summary>
        private ManaPool level4LowSpells;
        /// <summary>
        /// Two rigged attacks, -6 and -4, that level 4 offers while SpellCast is disabled.
        /// SpellCombination is enabled on the second ManaPoolUpdateSignal after the swap, and
        /// SpellCast comes back on ManaPoolReplaceOtherSpellSignal.
        /// </summary>
        private ManaPool level4PerfectSpells;
        /// <summary>
        /// Random pool for level 5: "-" and "+" attacks, both at weight 4 over 1 to 5, so the two
        /// operators have equal shares. Its numeric second argument is 6, the largest of all the
        /// pools.
        /// </summary>
        private ManaPool level5ManaPool;

        /// <summary>
        /// One field per encounter. Initialize assigns them in level order 1 to 45, whatever their
        /// order here, and each level reads its encounter back only through the Reference string.
        /// </summary>
        private Encounter level1Encounter;
        private Encounter level3Encounter;
        private Encounter level2Encounter;
        private Encounter level4Encounter;
        private Encounter level5Encounter;
        private Encounter level6Encounter;
        private Encounter level7Encounter;
        private Encounter level8Encounter;
        private Encounter level9Encounter;
        private Encounter level10Encounter;
        private Encounter level11Encounter;
        private Encounter level12Encounter;
        private Encounter level13Encounter;
        private Encounter level14Encounter;
        private Encounter level15Encounter;
        private Encounter level16Encounter;
        private Encounter level17Encounter;
        private Encounter level18Encounter;
        private Encounter level19Encounter;
        private Encounter level20Encounter;
        private Encounter level21Encounter;
        private Encounter level22Encounter;
        private Encounter level23Encounter;
        private Encounter level24Encounter;
        private Encounter level25Encounter;
        private Encounter level26Encounter;
        private Encounter level27Encounter;
        private Encounter level28Encounter;
        private Encounter level29Encounter;
        private Encounter level30Encounter;
        private Encounter level31Encounter;
        private Encounter level32Encounter;
        private Encounter level33Encounter;
        private Encounter level34Encounter;
        private Encounter level35Encounter;
        private Encounter level36Encounter;
        private Encounter level37Encounter;
        private Encounter level38Encounter;
        private Encounter level39Encounter;
        private Encounter level40Encounter;
        private Encounter level41Encounter;
        private Encounter level42Encounter;
        private Encounter level43Encounter;
        private Encounter level44Encounter;
        private Encounter level45Encounter;
        /// <summary>
        /// Public handles exist for levels 1 to 7, 10, 13, 18, 20, 23, 31, 32 and 35; every other
        /// level is created without a field and is reachable only through the inherited levels
        /// array. All of these are null until Initialize assigns them. level1 steps through
        /// levelOneOne to levelOneFour and calls SpawnNextWave three times against its four-wave
        /// encounter.
        /// </summary>
        public GameLevel level1;
        /// <summary>
        /// Level 2 allows Cast and Flip and starts with SpellCast and SpellCombination disabled.
        /// Two ManaPoolReplaceSpellSignal lines follow, and the second one enables SpellCast; then
        /// come two ConsumeSpellSignal lines. Its script has no SpawnNextWave, although its
        /// encounter has three waves.
        /// </summary>
        public GameLevel level2;
        /// <summary>
        /// Level 3's script is one line that disables SpellCombination, though its mode list names
        /// only Cast and Flip.
        /// </summary>
        public GameLevel level3;
        /// <summary>
        /// Level 4 lists Cast and Combine but disables SpellFlip and SpellCombination at the start.
        /// Combination is switched on later, after the pool swap to level4PerfectSpells. Its
        /// encounter is a single wave holding combineTutorialGoblin.
        /// </summary>
        public GameLevel level4;

        /// <summary>
        /// Level 5 allows Cast, Combine and Flip and sets level5ManaPool on MTVSetLevelSignal. It
        /// enables SpellCast on the first ManaPoolUpdateSignal, together with the tutorial for
        /// finishing in under four spells, then spends two ConsumeSpellSignal lines on its
        /// tutorials.
        /// </summary>
        public GameLevel level5;
        public GameLevel level6;
        public GameLevel level7;

        /// <summary>
        /// Initialize replaces this null initializer. Level 10's last wave brings goblinBoss with
        /// two goblins.
        /// </summary>
        public GameLevel level10 = null;
        public GameLevel level13;
        public GameLevel level18;
        /// <summary>
        /// Level 20's last wave includes knightDungeonBossDiv2, which ends the run of Div-named
        /// enemies.
        /// </summary>
        public GameLevel level20;
        public GameLevel level23;
        public GameLevel level31;
        /// <summary>
        /// Level 32's last wave puts witch with two frogShamanStackEqn, closing the swamp levels 22
        /// to 32.
        /// </summary>
        public GameLevel level32;
        public GameLevel level35;

        /// <summary>
        /// Enemy catalog whose fields Initialize reads to fill every wave. Because it is readonly,
        /// only the constructor can set it.
        /// </summary>
        private readonly CodeNormalEnemyDataStore enemies;

        /// <summary>
        /// Chains to the base with GameDifficulty.Challenge, then builds every table, so the object
        /// is fully populated once construction returns.
        /// </summary>
        public CodeNormalLevelDataStore(CodeNormalEnemyDataStore enemies) : base(GameDifficulty.Challenge)
        {
            // This assignment must come before Initialize. Initialize reads enemies.* for every
            // wave, so with the field still null the first wave would throw a
            // NullReferenceException.
            this.enemies = enemies;
            Initialize();
        }

        /// <summary>
        /// Builds the tables in an order that must be kept. Levels 1 to 5 pass pool fields to
        /// SetManaPool, and those fields are null until the pool array exists. Every level also
        /// reads levelNEncounter.Reference, which throws a NullReferenceException if the encounters
        /// have not been built yet. Nothing guards against a second call: running it again would
        /// build and assign new objects in place of the current ones.
        /// </summary>
        private void Initialize()
        {
            // Ten pools. Those given a SpellChance array and null rigged spells draw from weighted
            // AtkSpell entries; the others pass null for the array and list RiggedSpell values in
            // a fixed order. Script lines hand pools to SetManaPool as objects, not by position,
            // so reordering this array does not change which pool a level uses.
            manaPools = new ManaPool[]{
                levelOneOne = new ManaPool("LevelOne_One", 1, null, new RiggedSpell("-", "Attack", 1)),
                levelOneTwo = new ManaPool("LevelOne_Two", 3, null, new RiggedSpell("-", "Attack", 1),
                                               new RiggedSpell("-", "Attack", 1),
                                               new RiggedSpell("-", "Attack", 3)),
                levelOneThree = new ManaPool("LevelOne_Three", 1, null, new RiggedSpell("-", "Attack", 3),
                                                 new RiggedSpell("+", "Attack", 2)),

                levelOneFour = new ManaPool("LevelOne_Four", 4, null, new RiggedSpell("-", "Attack", 1),
                                                new RiggedSpell("+", "Attack", 2),
                                                new RiggedSpell("-", "Attack", 3),
                                                new RiggedSpell("-", "Attack", 1),
                                                new RiggedSpell("-", "Attack", 2),
                                                new RiggedSpell("+", "Attack", 4),
                                                new RiggedSpell("-", "Attack", 4)),

                lowAddAndSubtractSpells = new ManaPool("LowAdditionAndSubtractionSpells", 4,
                                               new SpellChance[]{
                                               AtkSpell("-", 1, 1, 3),
                                               AtkSpell("+", 1, 1, 3)}, null),

                slightlyHigherAddAndSubtractSpells = new ManaPool("SlightlyHigherAddAndSubtractSpells", 4,
                                                         new SpellChance[]{
                                                         AtkSpell("-", 1, 1, 5),
                                                         AtkSpell("+", 1, 1, 5)}, null),

                level2SubtractSpells = new ManaPool("LevelThreeSpells", 2, null,
                                            new RiggedSpell("-", "Attack", 3),
                                            new RiggedSpell("-", "Attack", 2)),

                level4LowSpells = new ManaPool("Level4LowSpells", 4, null, new RiggedSpell("-", "Attack", 3),
                                                  new RiggedSpell("-", "Attack", 1),
                                                  new RiggedSpell("-", "Attack", 2),
                                                  new RiggedSpell("-", "Attack", 1)),

                level4PerfectSpells = new ManaPool("Level4PerfectSpells", 4, null, new RiggedSpell("-", "Attack", 6),
                                                    new RiggedSpell("-", "Attack", 4)),

                level5ManaPool = new ManaPool("LevelFiveSpells", 6,
                                               new SpellChance[]{
                                               AtkSpell("-", 4, 1, 5),
                                               AtkSpell("+", 4, 1, 5)}, null)
            };


            // Forty-five encounters in level order, so level N's encounter sits at index N - 1.
            // Each CreateEncounter argument is one wave; most encounters have three, but level 1
            // has four, level 4 one and level 5 two. Enemies run by family: basic slimes and
            // goblins up to level 10, Div-named enemies in 11 to 20, basic ones again in 21, swamp
            // and frogShaman enemies in 22 to 32, forestTown enemies in 33 to 36 and town enemies
            // in 37 to 45, ending with knightCastleBoss.
            encounters = new Encounter[]{
                level1Encounter = CreateEncounter(
                    Wave(enemies.oneHealthSlime),
                    Wave(enemies.pacifistFiveHealthSlime),
                    Wave(enemies.oneHealthSlime),
                    Wave(enemies.pacifistFiveHealthSlime)),

                level2Encounter = CreateEncounter(
                    Wave(enemies.negativeFiveHealthSlime),
                    Wave(enemies.negativeFiveHealthSlime, enemies.negativeFiveHealthSlime),
                    Wave(enemies.negativeFiveHealthSlime, enemies.negativeFiveHealthSlime, enemies.fiveHealthSlime)),

                level3Encounter = CreateEncounter(
                    Wave(enemies.tutorialSlime, enemies.tutorialSlime),
                    Wave(enemies.tutorialSlime, enemies.tutorialSlime, enemies.tutorialSlime),
                    Wave(enemies.tutorialSlime, enemies.tutorialSlime)
                ),

                level4Encounter = CreateEncounter(
                    Wave(enemies.combineTutorialGoblin)
                ),

                level5Encounter = CreateEncounter(
                    Wave(enemies.tutorialSlime, enemies.tutorialSlime),
                    Wave(enemies.tutorialSlime, enemies.tutorialSlime)
                ),

                level6Encounter = CreateEncounter(
                    Wave(enemies.slime, enemies.slime),
                    Wave(enemies.slime, enemies.slime, enemies.slime),

                    Wave(enemies.slime, enemies.goblin, enemies.slime)
                ),

                level7Encounter = CreateEncounter(
                     Wave(enemies.slime, enemies.slime),
                    Wave(enemies.slime, enemies.sturdySlime, enemies.slime),

                    Wave(enemies.slime, enemies.goblin)
                ),

                level8Encounter = CreateEncounter(
                     Wave(enemies.slime, enemies.sturdySlime),
                    Wave(enemies.slime, enemies.slime, enemies.goblin),

                    Wave(enemies.goblin, enemies.sturdySlime)
                ),

                level9Encounter = CreateEncounter(
                     Wave(enemies.slime, enemies.sturdySlime),
                    Wave(enemies.sturdySlime, enemies.goblin, enemies.sturdySlime),

                    Wave(enemies.slime, enemies.sturdySlime, enemies.slime)
                ),

                level10Encounter = CreateEncounter(
                     Wave(enemies.sturdySlime, enemies.slime, enemies.goblin),
                    Wave(enemies.slime, enemies.goblin, enemies.sturdySlime),

                    Wave(enemies.goblinBoss, enemies.goblin, enemies.goblin)
                ),

                level11Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.ghostGoblinStkDiv2)
                ),

                level12Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2)
                ),

                level13Encounter = CreateEncounter(
                    Wave(enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.spellEaterDiv2, enemies.weakRedSlimeDiv2)
                ),

                level14Encounter = CreateEncounter(
                    Wave(enemies.ghostGoblinStkDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.spellEaterDiv2, enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2)
                ),

                level15Encounter = CreateEncounter(
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.strongRedSlimeDiv3, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.spellEaterDiv2, enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2)
                ),

                level16Encounter = CreateEncounter(
                    Wave(enemies.ghostGoblinStkDiv3, enemies.spellEaterDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2)
                ),

                level17Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.strongRedSlimeDiv3, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2)
                ),

                level18Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.strongRedSlimeDiv3, enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2, enemies.spellEaterDiv2)
                ),

                level19Encounter = CreateEncounter(
                    Wave(enemies.strongRedSlimeDiv3, enemies.weakRedSlimeDiv2, enemies.strongRedSlimeDiv3),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2)
                ),

                level20Encounter = CreateEncounter(
                    Wave(enemies.strongRedSlimeDiv3, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.strongRedSlimeDiv3, enemies.spellEaterDiv2, enemies.knightDungeonBossDiv2)
                ),

                level21Encounter = CreateEncounter(
                    Wave(enemies.goblin, enemies.sturdySlime, enemies.goblin),

                    Wave(enemies.sturdySlime, enemies.sturdySlime, enemies.sturdySlime),

                    Wave(enemies.toughGoblin, enemies.toughGoblin, enemies.toughGoblin)
                ),

                level22Encounter = CreateEncounter(
                    Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStackSlime),

                    Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStackGoblin),

                    Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStkEqnGoblinEasy, enemies.swampStkEqnSlimeEasy)
                ),

                level23Encounter = CreateEncounter(
                        Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStkEqnSlimeEasy),

                        Wave(enemies.swampStackSlime, enemies.swampStkEqnGoblinEasy),

                        Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStkEqnGoblinEasy, enemies.swampStackSlime)
                ),

                level24Encounter = CreateEncounter(
                    Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStkEqnSlimeEasy),

                    Wave(enemies.swampStackSlime, enemies.swampStkEqnGoblinEasy, enemies.swampStackGoblin),

                    Wave(enemies.swampStackGoblin, enemies.swampStkEqnSlimeEasy, enemies.swampStackSlime)
                ),

                level25Encounter = CreateEncounter(
                    Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStkEqnSlimeHard),

                    Wave(enemies.swampStackSlime, enemies.swampStkEqnGoblinEasy, enemies.frogShamanStack),

                    Wave(enemies.swampStackSlime, enemies.swampStkEqnGoblinEasy, enemies.swampStackSlime)
                ),

                level26Encounter = CreateEncounter(
                    Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStkEqnSlimeEasy),

                    Wave(enemies.swampStackSlime, enemies.swampStkEqnSlimeHard),

                    Wave(enemies.frogShamanStack, enemies.swampStkEqnGoblinHard, enemies.swampStackSlime)
                ),

                level27Encounter = CreateEncounter(
                    Wave(enemies.swampStackSlime, enemies.swampStkEqnSlimeEasy, enemies.swampStackSlime),

                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin),

                    Wave(enemies.frogShamanStack, enemies.swampStkEqnGoblinHard, enemies.swampStackSlime)
                ),

                level28Encounter = CreateEncounter(
                    Wave(enemies.swampStkEqnGoblinHard, enemies.frogShamanStackEqn, enemies.swampStackSlime),

                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin),

                    Wave(enemies.frogShamanStack, enemies.swampStackGoblin, enemies.swampStackSlime)
                ),

                level29Encounter = CreateEncounter(
                    Wave(enemies.swampStackSlime, enemies.swampStkEqnSlimeEasy, enemies.swampStackSlime),

                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin),

                    Wave(enemies.frogShamanStackEqn, enemies.swampStkEqnGoblinEasy, enemies.swampEqnSlime)
                ),

                level30Encounter = CreateEncounter(
                    Wave(enemies.swampStkEqnSlimeEasy, enemies.swampStkEqnSlimeHard, enemies.swampStackSlime),

                    Wave(enemies.swampStackSlime, enemies.frogShamanStackEqn),

                    Wave(enemies.frogShamanStack, enemies.swampStkEqnGoblinEasy, enemies.swampStackSlime)
                ),

                level31Encounter = CreateEncounter(
                    Wave(enemies.swampStackGoblin, enemies.swampStackSlime, enemies.swampStackGoblin),

                    Wave(enemies.swampStackSlime, enemies.swampStackSlime, enemies.swampStackGoblin),

                    Wave(enemies.swampStackGoblin, enemies.swampStackSlime, enemies.swampStackGoblin)
                ),

                level32Encounter = CreateEncounter(
                    Wave(enemies.swampEqnSlime, enemies.swampStkEqnSlimeEasy, enemies.swampStackSlime),

                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin, enemies.swampStkEqnSlimeHard),

                    Wave(enemies.witch, enemies.frogShamanStackEqn, enemies.frogShamanStackEqn)
                ),

                level33Encounter = CreateEncounter(
                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownSlimeEqn, enemies.forestTownGoblinStkEqn),

                    Wave(enemies.forestTownGoblinStkEqn, enemies.forestTownGoblinStkEqn),

                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownGoblinStkEqn, enemies.forestTownSlimeStkEqn)
                ),

                level34Encounter = CreateEncounter(
                     Wave(enemies.forestTownSlimeEqn, enemies.forestTownSlimeEqn),

                    Wave(enemies.forestTownGoblinStkEqn, enemies.forestTownSlimeStkEqn),

                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownGoblinStkEqn, enemies.forestTownSlimeStkEqn)
                ),

                level35Encounter = CreateEncounter(
                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownSlimeEqn),

                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownSlimeEqn),

                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownGoblinStkEqn, enemies.forestTownSlimeStkEqn)
                ),

                level36Encounter = CreateEncounter(
                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownSlimeEqn),

                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownSlimeEqn),

                    Wave(enemies.forestTownSlimeEqn, enemies.forestTownGoblinStkEqn, enemies.forestTownSlimeStkEqn)
                ),

                level37Encounter = CreateEncounter(
                    Wave(enemies.townStackSlime, enemies.townStackSlime, enemies.townStackSlime),

                    Wave(enemies.townStackSlime, enemies.townStackSlime, enemies.townEqnSlime),

                    Wave(enemies.townStackSlime, enemies.townStackSlime, enemies.townStackSlime)
                ),

                level38Encounter = CreateEncounter(
                    Wave(enemies.townEqnSlime, enemies.townStackSlime, enemies.townEqnSlime),

                    Wave(enemies.townStackSlime, enemies.townEqnSlime, enemies.townEqnSlime),

                    Wave(enemies.townEqnSlime, enemies.townStackSlime, enemies.townEqnSlimeHard)
                ),

                level39Encounter = CreateEncounter(
                    Wave(enemies.townEqnGoblin, enemies.townWizardStack, enemies.townEqnSlime),

                    Wave(enemies.townStackSlime, enemies.townEqnSlime),

                    Wave(enemies.townStackSlime, enemies.townStackSlime, enemies.townEqnSlimeHard)
                ),

                level40Encounter = CreateEncounter(
                    Wave(enemies.townWizardEqn, enemies.townStackGoblin, enemies.townEqnSlime),

                    Wave(enemies.townWizardStackEqn, enemies.townEqnSlime),

                    Wave(enemies.townEqnGoblin, enemies.townWizardStackEqn, enemies.townEqnSlimeHard)
                ),

                level41Encounter = CreateEncounter(
                    Wave(enemies.townWizardEqn, enemies.townWizardStack, enemies.townStackGoblinHard),

                    Wave(enemies.townWizardStackEqn, enemies.townEqnSlimeHard, enemies.townEqnGoblin),

                    Wave(enemies.townEqnGoblin, enemies.townWizardStackEqn, enemies.townEqnSlimeHard)
                ),

                level42Encounter = CreateEncounter(
                    Wave(enemies.townWizardEqn, enemies.townWizardStack, enemies.townEqnSlime),

                    Wave(enemies.townWizardStackEqn, enemies.townEqnSlime, enemies.townStackGoblin),

                    Wave(enemies.townStackGoblin, enemies.townWizardStackEqn, enemies.townEqnSlimeHard)
                ),

                level43Encounter = CreateEncounter(
                    Wave(enemies.townWizardEqn, enemies.townWizardStack, enemies.townEqnSlime),

                    Wave(enemies.townWizardStackEqn, enemies.townEqnSlime, enemies.townStackGoblinHard),

                    Wave(enemies.townEqnGoblin, enemies.townWizardStackEqn, enemies.townEqnSlimeHard)
                ),

                level44Encounter = CreateEncounter(
                    Wave(enemies.townWizardEqn, enemies.townWizardStack, enemies.townEqnSlime),

                    Wave(enemies.townWizardStackEqn, enemies.townEqnSlime, enemies.townEqnSlimeHard),

                    Wave(enemies.townStackSlime, enemies.townWizardStackEqn, enemies.townEqnSlimeHard)
                ),

                level45Encounter = CreateEncounter(
                    Wave(enemies.townWizardEqn, enemies.townWizardStack, enemies.townWizardStack),

                    Wave(enemies.townWizardStackEqn, enemies.townEqnSlime, enemies.townStackGoblin),

                    Wave(enemies.knightCastleBoss, enemies.townWizardEqnBoss, enemies.townWizardEqnBoss)
                )

            };

            // Forty-five levels in the same order as the encounters, each bound to its encounter
            // by the Reference string. Levels 1 to 5 use the long CreateLevel form: encounter
            // references, mode names, a flag, then GameLevelScriptLine entries that pair a signal
            // name with actions. From level 6 on, the one-argument form takes only the reference.
            // Signal names, feature names such as SpellCast and tutorial target names are plain
            // strings, so the compiler cannot catch a misspelled one.
            levels = new GameLevel[]
            {
                level1 = CreateLevel(new string[]{level1Encounter.Reference}, new string[]{"Cast"}, false,
                    new GameLevelScriptLine("MTVSetLevelSignal",
                        SetManaPool(levelOneOne),
                        Disable("SpellFlip"),
                        Disable("SpellCombination"),
                        ShowTutorial(3,
                            TutText("Drop the {0} on the enemy.", "-1 spell"),
                            new string[]{ "SpellCastModeCast0_Slime2" })),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        CancelTutorial(),
                        SetManaPool(levelOneTwo)),

                    new GameLevelScriptLine("ManaPoolUpdateSignal",
                        SpawnNextWave(),
                        ShowTutorial(4.25f, "Use all the spells to defeat the enemy.")),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        CancelTutorial(),
                        ShowTutorial(5, "Use all the spells to defeat the enemy.")),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        CancelTutorial(),
                        ShowTutorial(5, "Use all the spells to defeat the enemy.")),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        CancelTutorial(),
                        SetManaPool(levelOneThree)),

                    new GameLevelScriptLine("ManaPoolUpdateSignal",
                        SpawnNextWave()),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        ShowTutorial(2, TutText("{0} to get the monster's health to {1}!", "Add", "exactly 0"))),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        CancelTutorial(),
                        SetManaPool(levelOneFour)),

                    new GameLevelScriptLine("ManaPoolUpdateSignal",
                        SpawnNextWave(),
                        ShowTutorial(3, "Try this one yourself!")),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        CancelTutorial())
                   ),

                level2 = CreateLevel(new string[]{level2Encounter.Reference}, new string[]{"Cast" , "Flip"}, true,
                    new GameLevelScriptLine("MTVSetLevelSignal",
                        SetManaPool(level2SubtractSpells),
                        Disable("SpellCast"),
                        Disable("SpellCombination"),
                        ShowTutorial(2.5f,
                            TutText("This enemy has {0} health. {1} to {2} these spells into addition.", "negative", "tap", "flip"),
                            new string[]{ "SpellCastModeFlip0",
                                                 "SpellCastModeFlip1"}, "AboveManaPool")),

                    new GameLevelScriptLine("ManaPoolReplaceSpellSignal",
                        CancelTutorial()),

                    new GameLevelScriptLine("ManaPoolReplaceSpellSignal",
                        Enable("SpellCast")),

                    new GameLevelScriptLine("ConsumeSpellSignal", CancelTutorial()),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        SetManaPool(lowAddAndSubtractSpells))
                    ),

                level3 = CreateLevel(new string[]{level3Encounter.Reference}, new string[]{"Cast" , "Flip"}, true,
                    new GameLevelScriptLine("MTVSetLevelSignal",
                        SetManaPool(slightlyHigherAddAndSubtractSpells),
                        Disable("SpellCombination"))
                     ),

                level4 = CreateLevel(new string[]{level4Encounter.Reference}, new string[]{"Cast", "Combine"}, false,
                    new GameLevelScriptLine("MTVSetLevelSignal",
                        SetManaPool(level4LowSpells),
                        Disable("SpellFlip"),
                        Disable("SpellCombination")),

                    new GameLevelScriptLine("ConsumeSpellSignal", CancelTutorial()),

                    new GameLevelScriptLine("ConsumeSpellSignal"),

                    new GameLevelScriptLine("ConsumeSpellSignal"),

                    new GameLevelScriptLine("ConsumeSpellSignal",
                        SetManaPool(level4PerfectSpells),
                        Disable("SpellCast")),

                    new GameLevelScriptLine("ManaPoolUpdateSignal"),

                    new GameLevelScriptLine("ManaPoolUpdateSignal",
                        CancelTutorial(),
                        ShowTutorial(0.2f,
                        TutText("{0} to combine spells!", "Drag and drop"), new string[]{
                            "SpellCastModeCombine0_1"
                        }, "AboveManaPool"),
                        Enable("SpellCombination")),

                    new GameLevelScriptLine("ManaPoolReplaceOtherSpellSignal",
                        CancelTutorial(),
                        Enable("SpellCast"))

                    ),

                level5 = CreateLevel(
                    new string[]{level5Encounter.Reference}, new string[]{"Cast", "Combine", "Flip"}, true,
                    new GameLevelScriptLine("MTVSetLevelSignal",
                        SetManaPool(level5ManaPool)),

                   new GameLevelScriptLine("ManaPoolUpdateSignal",
                        ShowTutorial(2, TutText("Defeat the enemy {0} to earn a {1}!", "in less than 4 spells", "star"),
                            new string[]{ "ShieldSlime2"}),
                        Enable("SpellCast")
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial(),
                        ShowTutorial(2, "Try to get perfect on all the monsters!")
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial()
                    )
                ),

                level6 = CreateLevel(level6Encounter.Reference),

                level7 = CreateLevel(level7Encounter.Reference),

                CreateLevel(level8Encounter.Reference),

                CreateLevel(level9Encounter.Reference),

                level10 = CreateLevel(level10Encounter.Reference),

                CreateLevel(level11Encounter.Reference),

                CreateLevel(level12Encounter.Reference),

                level13 = CreateLevel(level13Encounter.Reference),

                CreateLevel(level14Encounter.Reference),

                CreateLevel(level15Encounter.Reference),

                CreateLevel(level16Encounter.Reference),

                CreateLevel(level17Encounter.Reference),

                level18 = CreateLevel(level18Encounter.Reference),

                CreateLevel(level19Encounter.Reference),

                level20 = CreateLevel(level20Encounter.Reference),

                CreateLevel(level21Encounter.Reference),

                CreateLevel(level22Encounter.Reference),

                level23 = CreateLevel(level23Encounter.Reference),

                CreateLevel(level24Encounter.Reference),

                CreateLevel(level25Encounter.Reference),

                CreateLevel(level26Encounter.Reference),

                CreateLevel(level27Encounter.Reference),

                CreateLevel(level28Encounter.Reference),

                CreateLevel(level29Encounter.Reference),

                CreateLevel(level30Encounter.Reference),

                level31 = CreateLevel(level31Encounter.Reference),
                level32 = CreateLevel(level32Encounter.Reference),
                CreateLevel(level33Encounter.Reference),
                CreateLevel(level34Encounter.Reference),
                level35 = CreateLevel(level35Encounter.Reference),
                CreateLevel(level36Encounter.Reference),
                CreateLevel(level37Encounter.Reference),
                CreateLevel(level38Encounter.Reference),
                CreateLevel(level39Encounter.Reference),
                CreateLevel(level40Encounter.Reference),
                CreateLevel(level41Encounter.Reference),
                CreateLevel(level42Encounter.Reference),
                CreateLevel(level43Encounter.Reference),
                CreateLevel(level44Encounter.Reference),
                CreateLevel(level45Encounter.Reference)
            };
        }

        /// <summary>
        /// Builds one wave by keeping only each enemy's Reference value. The params parameter
        /// shadows the enemies field, so inside this method enemies means the argument list. An
        /// enemy passed twice, as in Wave(enemies.slime, enemies.slime), yields its reference
        /// twice, one entry per occurrence.
        /// </summary>
        private EncounterWave Wave(params Enemy[] enemies){
            return new EncounterWave(enemies.Map(e => e.Reference).ToArray());
        }

        /// <summary>
        /// Shorthand for a weighted attack spell. weight is the relative weight, and min and max give
        /// the value range. For example, AtkSpell("-", 4, 1, 5) adds a subtraction spell at weight
        /// 4 with a value between 1 and 5. limit defaults to 0 and is passed straight to
        /// SpellChance.
        /// </summary>
        private SpellChance AtkSpell(string op, int weight, int min, int max, int limit = 0)
        {
            // Every entry built here is an "Attack" spell. The int bounds widen to float for
            // DynamicRange, so AtkSpell("+", 1, 1, 5) becomes SpellChance("Attack", "+", 1,
            // DynamicRange(1f, 5f), 0).
            return new SpellChance("Attack", op, weight, DynamicRange(min, max), limit);
        }

        /// <summary>
        /// Wraps min and max in a RandomValue with Weighting.DynamicRandom and a new
        /// DefaultRandomStrategy on every call, so no two spell entries share a strategy object.
        /// The bounds are passed on as given; a min above max is not rejected here.
        /// </summary>
        private RandomValue DynamicRange(float min, float max)
        {
            return new RandomValue(Weighting.DynamicRandom, min, max, new DefaultRandomStrategy());
        }
    }
}
