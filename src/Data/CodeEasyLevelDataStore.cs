/*
 * Builds all the level data for the Relax difficulty in one pass at construction: first the mana
 * pools, then the enemy encounters, then the 25 levels that pair each encounter with a pool and a
 * script of signal-triggered actions. The constructor stores the enemy store and calls Initialize,
 * whose three stages must run in that order: encounters read the enemy store's fields, and levels
 * read both the encounter references and the named pool fields. Each pool and encounter, and the
 * first five levels, are kept in named fields as well as in the inherited manaPools, encounters
 * and levels arrays. Levels one to five carry hand-written tutorial scripts, while levels six to
 * twenty-five share one default setup built by a private CreateLevel overload.
 */
using UnityEngine;
using Arithmagic.Data.Models;

namespace Arithmagic.Data {
    /// <summary>
    /// Easy-mode level store. It fixes its difficulty to Relax through the base constructor and
    /// fills the inherited pool, encounter and level arrays from Initialize.
    /// </summary>
    public class CodeEasyLevelDataStore : CodeLevelDataStore {
        /// <summary>
        /// Named handles to the twelve pools built in Initialize. All twelve also go into the
        /// manaPools array, and the level scripts pass these fields to SetManaPool. They therefore
        /// have to be assigned before the levels array is built.
        /// </summary>
        private Models.ManaPool
            levelOneOne,
            levelOneTwo,
            levelOneThree,
            levelOneFour,
            lowAddAndSubtractSpells,
            slightlyHigherAddAndSubtractSpells,
            level2SubtractionSpells,
            level4LowSpells,
            level4PerfectSpells,
            level5ManaPool,
            eightRainbowSpells,
            eightAddAndSubtractSpells;

        /// <summary>
        /// One field per encounter, levels one to twenty-five. Each is read only for its Reference
        /// when the matching level is created. Keeping the objects here lets the levels array refer
        /// to them by name rather than by array position.
        /// </summary>
        private Encounter
            level1Encounter,
            level2Encounter,
            level3Encounter,
            level4Encounter,
            level5Encounter,
            level6Encounter,
            level7Encounter,
            level8Encounter,
            level9Encounter,
            level10Encounter,
            level11Encounter,
            level12Encounter,
            level13Encounter,
            level14Encounter,
            level15Encounter,
            level16Encounter,
            level17Encounter,
            level18Encounter,
            level19Encounter,
            level20Encounter,
            level21Encounter,
            level22Encounter,
            level23Encounter,
            level24Encounter,
            level25Encounter;

        /// <summary>
        /// Only the five scripted levels get public names. Levels six to twenty-five exist only as
        /// entries in the inherited levels array, at positions five to twenty-four.
        /// </summary>
        public GameLevel
            level1,
            level2,
            level3,
            level4,
            level5;

        /// <summary>
        /// Source of every Enemy used to build the waves. It is set once in the constructor and
        /// must be non-null before Initialize runs, because each wave reads an enemy field from it.
        /// </summary>
        private readonly CodeEasyEnemyDataStore enemies;

        /// <summary>
        /// The base constructor runs with GameDifficulty.Relax before the body. All data is built
        /// eagerly here, so a new instance is complete as soon as it is constructed.
        /// </summary>
        public CodeEasyLevelDataStore(
            CodeEasyEnemyDataStore enemies
        ) : base(GameDifficulty.Relax) {
            // Must come before Initialize. Otherwise the first enemies.oneHealthSlime access
            // inside the encounter stage would throw a NullReferenceException.
            this.enemies = enemies;
            // Builds all three inherited arrays in one go. No other code in this class calls
            // Initialize.
            Initialize();
        }

        /// <summary>
        /// Runs three stages whose order matters. Pools come first because the level scripts read
        /// the pool fields. Encounters come second because CreateLevel reads each encounter's
        /// Reference, which would be a null dereference if the encounter field were still unset.
        /// </summary>
        private void Initialize() {
            // Each element is an assignment expression, so the new pool is stored in its named
            // field and in the array at the same time. Rigged pools pass null for the chance list
            // and give a fixed list of RiggedSpell values in operator, type, value order. Random
            // pools pass SpellChance entries and no rigged list. In eightRainbowSpells, add and
            // subtract carry weight 4 with values 1 to 5, while multiply and divide carry weight 1
            // and limit 1, with Gaussian values from 2 to 5 around 2.3.
            manaPools = new ManaPool[] {
                // Level One

                //Attack for Level One
                levelOneOne = new ManaPool("EZ_LevelOne_One",
                 1, null, new RiggedSpell[] {
                    new RiggedSpell("-", "Attack", 1)
                }),

                //Attack for Level Two
                levelOneTwo = new ManaPool("EZ_LevelOne_Two",
                 3, null, new RiggedSpell[] {
                    new RiggedSpell("-", "Attack", 1),
                    new RiggedSpell("-", "Attack", 1),
                    new RiggedSpell("-", "Attack", 3)
                }),

                //Attack for Level Three
                levelOneThree = new ManaPool("EZ_LevelOne_Three",
                 1, null, new RiggedSpell[] {
                    new RiggedSpell("-", "Attack", 3),
                    new RiggedSpell("+", "Attack", 2)
                }),

                //Attack for Level Four
                levelOneFour = new ManaPool("EZ_LevelOne_Four",
                 4, null, new RiggedSpell[] {
                    new RiggedSpell("-", "Attack", 1),
                    new RiggedSpell("+", "Attack", 2),
                    new RiggedSpell("-", "Attack", 3),

                    new RiggedSpell("-", "Attack", 1),
                    new RiggedSpell("-", "Attack", 2),
                    new RiggedSpell("+", "Attack", 4),
                    new RiggedSpell("-", "Attack", 4)
                }),

                lowAddAndSubtractSpells = new ManaPool("EZ_LowAdditionAndSubtractionSpells",
                 4, new SpellChance[] {
                    AtkSpell("-", 1, 1, 3),
                    AtkSpell("+", 1, 1, 3)
                }),

                slightlyHigherAddAndSubtractSpells = new ManaPool("EZ_SlightlyHigherAddAndSubtractSpells",
                 4, new SpellChance[] {
                    AtkSpell("-", 1, 1, 5),
                    AtkSpell("+", 1, 1, 5)
                }),

                level2SubtractionSpells = new ManaPool("EZ_LevelThreeSpells",
                2,
                null,
                new RiggedSpell[] {
                    new RiggedSpell("-", "Attack", 3),
                    new RiggedSpell("-", "Attack", 2)
                }),

                level4LowSpells = new ManaPool("EZ_Level4LowSpells",
                4,
                null,
                new RiggedSpell[] {
                    new RiggedSpell("-", "Attack", 3),
                    new RiggedSpell("-", "Attack", 1),
                    new RiggedSpell("-", "Attack", 2),
                    new RiggedSpell("-", "Attack", 1)
                }),

                level4PerfectSpells = new ManaPool("EZ_Level4PerfectSpells",
                4,
                null,
                new RiggedSpell[] {
                    new RiggedSpell("-", "Attack", 6), 
                    new RiggedSpell("-", "Attack", 4)
                }),

                // Level Five

                level5ManaPool = new ManaPool("EZ_LevelFiveSpells", 6, new SpellChance[] {
                    AtkSpell("-", 4, 1, 5),
                    AtkSpell("+", 4, 1, 5)
                }),

                eightRainbowSpells = new ManaPool("EZ_EightRainbowSpells", 
                    8, new SpellChance[] {
                        AtkSpell("-", 4, 1, 5),
                        AtkSpell("+", 4, 1, 5),
                        new SpellChance("Attack", "*", 1, GaussianRange(2, 5, 2.3f, 0.5f), 1),
                        new SpellChance("Attack", "/", 1, GaussianRange(2, 5, 2.3f, 0.5f), 1)
                    }
                ),

                eightAddAndSubtractSpells = new ManaPool("EZ_EightAddSubtractSpells", 
                    8, new SpellChance[] {
                        AtkSpell("-", 4, 1, 5),
                        AtkSpell("+", 4, 1, 5)
                    }
                )
            };

            // Each encounter is a list of waves, and each wave lists the enemies it holds. The
            // same enemy field may repeat, as in Wave(enemies.slime, enemies.slime); that adds its
            // reference twice. Level one's encounter has four waves, and its script calls
            // SpawnNextWave three times, once for each wave after the first.
            encounters = new Encounter[] {
                // Level One Encounters

                level1Encounter = CreateEncounter(
                    Wave(enemies.oneHealthSlime),
                    Wave(enemies.pacifistFiveHealthSlime),
                    Wave(enemies.oneHealthSlime),
                    Wave(enemies.pacifistFiveHealthSlime)
                ), // Data for level encounter one is here

                // Level Two Encounter
                level2Encounter = CreateEncounter(
                    Wave(enemies.negativeFiveHealthSlime),
                    Wave(enemies.negativeFiveHealthSlime, enemies.negativeFiveHealthSlime),
                    Wave(enemies.negativeFiveHealthSlime, enemies.negativeFiveHealthSlime, enemies.fiveHealthSlime)
                ),

                // Level Three Encounter
                level3Encounter = CreateEncounter(
                    Wave(enemies.slime, enemies.slime),
                    Wave(enemies.slime, enemies.slime, enemies.slime),
                    Wave(enemies.slime, enemies.slime)
                ),

                // Level Four Encounter
                level4Encounter = CreateEncounter(
                    Wave(enemies.combineTutorialGoblin)
                ),

                // Level Five Encounter
                level5Encounter = CreateEncounter(
                    Wave(enemies.slime, enemies.slime),
                    Wave(enemies.slime, enemies.slime)
                ),

                // Level Six Encounter
                level6Encounter = CreateEncounter(
                    Wave(enemies.slime, enemies.slime),
                    Wave(enemies.slime, enemies.slime, enemies.slime),
                    Wave(enemies.slime, enemies.goblin, enemies.slime)
                ),

                // Level Seven Encounter
                level7Encounter = CreateEncounter(
                    Wave(enemies.slime, enemies.slime),
                    Wave(enemies.slime, enemies.sturdySlime, enemies.slime),
                    Wave(enemies.slime, enemies.goblin)
                ),

                // Level Eight Encounter
                level8Encounter = CreateEncounter(
                    Wave(enemies.slime, enemies.sturdySlime),
                    Wave(enemies.slime, enemies.slime, enemies.goblin),
                    Wave(enemies.goblin, enemies.sturdySlime)
                ),

                // Level Nine Encounter
                level9Encounter = CreateEncounter(
                    Wave(enemies.slime, enemies.sturdySlime),
                    Wave(enemies.sturdySlime, enemies.goblin, enemies.sturdySlime),
                    Wave(enemies.slime, enemies.sturdySlime, enemies.slime)
                ),

                // Level Ten Encounter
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
                // Level 12 Encounter
                level12Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2)
                ), 

                // Level 13 Encounter
                level13Encounter = CreateEncounter(
                    Wave(enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.spellEaterDiv2, enemies.weakRedSlimeDiv2)
                ), 

                // Level 14 Encounter
                level14Encounter = CreateEncounter(
                    Wave(enemies.ghostGoblinStkDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.spellEaterDiv2, enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2)
                ), 

                // Level 15 Encounter
                level15Encounter = CreateEncounter(
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.spellEaterDiv2, enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2)
                ), 

                // Level 16 Encounter
                level16Encounter = CreateEncounter(
                    Wave(enemies.ghostGoblinStkDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2)
                ), 

                // Level 17 Encounter
                level17Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2)
                ), 
                // Level 18 Encounter
                level18Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.weakRedSlimeDiv2, enemies.spellEaterDiv2)
                ),

                level19Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2, enemies.weakRedSlimeDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.ghostGoblinStkDiv2, enemies.ghostGoblinStkDiv2)
                ),

                level20Encounter = CreateEncounter(
                    Wave(enemies.weakRedSlimeDiv2, enemies.ghostGoblinStkDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.spellEaterDiv2),
                    Wave(enemies.weakRedSlimeDiv2, enemies.spellEaterDiv2, enemies.knightDungeonBossDiv2)
                ),

                level21Encounter = CreateEncounter(
                    Wave(enemies.goblin, enemies.sturdySlime, enemies.goblin),
                    Wave(enemies.sturdySlime, enemies.sturdySlime, enemies.sturdySlime),
                    Wave(enemies.toughGoblin, enemies.toughGoblin, enemies.toughGoblin)
                ),

                level22Encounter = CreateEncounter(
                    Wave(enemies.swampStackSlime, enemies.swampStackSlime),
                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin),
                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin, enemies.swampStackSlime)
                ),

                level23Encounter = CreateEncounter(
                    Wave(enemies.swampStackSlime, enemies.swampStackSlime),
                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin),
                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin, enemies.swampStackSlime)
                ),

                level24Encounter = CreateEncounter(
                    Wave(enemies.swampStackSlime, enemies.swampStackSlime),
                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin, enemies.swampStackGoblin),
                    Wave(enemies.swampStackGoblin, enemies.swampStackSlime, enemies.swampStackSlime)
                ),

                level25Encounter = CreateEncounter(
                    Wave(enemies.swampStackSlime, enemies.swampStackSlime),
                    Wave(enemies.swampStackSlime, enemies.swampStackGoblin),
                    Wave(enemies.frogShamanStack, enemies.swampStackGoblin, enemies.swampStackSlime)
                )
            };

            // Array order sets the level positions: level one sits at index 0 and level
            // twenty-five at index 24. Each scripted level gives an encounter reference list, a
            // list of mode names, a flag, and then GameLevelScriptLine entries. Each entry pairs a
            // signal name with the actions to run. In level one, the number of ConsumeSpellSignal
            // lines between pool changes follows the pool sizes. There is one after the
            // single-spell levelOneOne pool, three after levelOneTwo's three spells, and two after
            // levelOneThree's two. In level four, four ConsumeSpellSignal lines match
            // level4LowSpells' four spells before the switch to level4PerfectSpells. At that
            // switch SpellCast is disabled, and it is enabled again only on
            // ManaPoolReplaceOtherSpellSignal, after combination has been turned on. In level two,
            // SpellCast stays disabled until the second ManaPoolReplaceSpellSignal, matching the
            // two flip targets highlighted in its tutorial.
            levels = new GameLevel[] {
                // Level 1
                level1 = CreateLevel(
                        new[] { level1Encounter.Reference }, 
                    new[] { 
                        "Cast" 
                    },
                    false,
                    new GameLevelScriptLine(
                        "MTVSetLevelSignal",
                        SetManaPool(levelOneOne),
                        // disable mixing and flipping on first level
                        Disable("SpellFlip"),
                        Disable("SpellCombination"),
                        ShowTutorial(3f, 
                            // this is dumb but I want to make sure we have a sub-capture for the 
                            // highlighting of how to do this, similarly to the other level dialogues
                            TutText("Drop the {0} on the enemy.", "-1 spell"),
                            new[] { "SpellCastModeCast0_Slime2" }
                        )
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial(),
                        SetManaPool(levelOneTwo)
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolUpdateSignal",
                        SpawnNextWave(),
                        ShowTutorial(4.25f,
                            "Use all the spells to defeat the enemy."
                        )
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial(),
                        ShowTutorial(5f,
                            "Use all the spells to defeat the enemy."
                        )
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial(),
                        ShowTutorial(5f,
                            "Use all the spells to defeat the enemy."
                        )
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial(),
                        SetManaPool(levelOneThree)
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolUpdateSignal", SpawnNextWave()
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        ShowTutorial(2f, 
                            TutText("{0} to get the monster's health to {1}!", "Add", "exactly 0")
                        )
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial(),
                        SetManaPool(levelOneFour)
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolUpdateSignal",
                        SpawnNextWave(),
                        ShowTutorial(3f, "Try this one yourself!")
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial()
                    )
                ),
                // Level 2
                level2 = CreateLevel(
                    new[] { level2Encounter.Reference }, 
                    new[] { 
                        "Cast",
                        "Flip"
                    },
                    true,
                    new GameLevelScriptLine(
                        "MTVSetLevelSignal",
                        SetManaPool(level2SubtractionSpells),
                        Disable("SpellCast"),
                        Disable("SpellCombination"),
                        ShowTutorial(2.5f, 
                            TutText("This enemy has {0} health. {1} to {2} these spells into addition.", "negative", "tap", "flip"),
                            new [] { "SpellCastModeFlip0", "SpellCastModeFlip1" },
                            "AboveManaPool"
                        )
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolReplaceSpellSignal",
                        CancelTutorial()
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolReplaceSpellSignal",
                        Enable("SpellCast")
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial()
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        SetManaPool(lowAddAndSubtractSpells)
                    )
                ),

                // Level 3
                level3 = CreateLevel(
                    new[] { level3Encounter.Reference },
                    new[] { 
                        "Cast",
                        "Flip"
                    },
                    true,
                    new GameLevelScriptLine(
                        "MTVSetLevelSignal",
                        SetManaPool(slightlyHigherAddAndSubtractSpells),
                        // disable combining still until next level
                        Disable("SpellCombination")
                    )
                ),

                // Level 4
                level4 = CreateLevel(
                    new[] { level4Encounter.Reference }, 
                    new[] { 
                        "Cast",
                        "Combine"
                    },
                    false,
                    new GameLevelScriptLine(
                        "MTVSetLevelSignal",
                        SetManaPool(level4LowSpells),
                        Disable("SpellFlip"),
                        Disable("SpellCombination")
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial()
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal"
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal"
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        SetManaPool(level4PerfectSpells),
                        Disable("SpellCast")
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolUpdateSignal"
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolUpdateSignal",
                        CancelTutorial(),
                        ShowTutorial(.2f, 
                            TutText("{0} to combine spells!", "Drag and drop"),
                            new[] { "SpellCastModeCombine0_1" },
                            "AboveManaPool"
                        ),
                        Enable("SpellCombination")
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolReplaceOtherSpellSignal",
                        CancelTutorial(),
                        Enable("SpellCast")
                    )
                ),

                // Level 5
                level5 = CreateLevel(
                    new[] { level5Encounter.Reference }, 
                    new[] { 
                        "Cast",
                        "Combine",
                        "Flip"
                    },
                    true,
                    new GameLevelScriptLine(
                        "MTVSetLevelSignal",
                        SetManaPool(level5ManaPool)
                    ),
                    new GameLevelScriptLine(
                        "ManaPoolUpdateSignal",
                        ShowTutorial(2f,
                            TutText("Defeat the enemy {0} to earn a {1}!", "in less than 4 spells", "star"),
                            new[] { "ShieldSlime2" }
                        ),
                        Enable("SpellCast")
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial(),
                        ShowTutorial(2f, 
                            "Try to get perfect on all the monsters!"
                        )
                    ),
                    new GameLevelScriptLine(
                        "ConsumeSpellSignal",
                        CancelTutorial()
                    )
                ),

                // Level 6
                CreateLevel(level6Encounter.Reference, eightAddAndSubtractSpells),


                // Level 7
                CreateLevel(level7Encounter.Reference, eightAddAndSubtractSpells),


                // Level 8
                CreateLevel(level8Encounter.Reference, eightAddAndSubtractSpells),

                // Level 9
                CreateLevel(level9Encounter.Reference, eightAddAndSubtractSpells),


                // Level 10
                CreateLevel(level10Encounter.Reference, eightAddAndSubtractSpells),


                // Level 11
                CreateLevel(level11Encounter.Reference, eightAddAndSubtractSpells),

                // Level 12
                CreateLevel(level12Encounter.Reference, eightAddAndSubtractSpells),

                // Level 13
                CreateLevel(level13Encounter.Reference, eightAddAndSubtractSpells),


                // Level 14
                CreateLevel(level14Encounter.Reference, eightRainbowSpells),


                // Level 15
                CreateLevel(level15Encounter.Reference, eightRainbowSpells),


                // Level 16
                CreateLevel(level16Encounter.Reference, eightRainbowSpells),

                // Level 17
                CreateLevel(level17Encounter.Reference, eightRainbowSpells),

                // Level 18
                CreateLevel(level18Encounter.Reference, eightRainbowSpells),


                // Level 19
                CreateLevel(level19Encounter.Reference, eightRainbowSpells),

                // Level 20
                CreateLevel(level20Encounter.Reference, eightRainbowSpells),

                // Level 21
                CreateLevel(level21Encounter.Reference, eightRainbowSpells),

                // Level 22
                CreateLevel(level22Encounter.Reference, eightRainbowSpells),

                // Level 23
                CreateLevel(level23Encounter.Reference, eightRainbowSpells),

                // Level 24
                CreateLevel(level24Encounter.Reference, eightRainbowSpells),

                // Level 25
                CreateLevel(level25Encounter.Reference, eightRainbowSpells)
            };
        }
        

        /// <summary>
        /// Default setup used for levels six to twenty-five. It gives a single encounter, all three
        /// modes Cast, Combine and Flip, the flag set to true, and a one-line script that installs
        /// the given pool on MTVSetLevelSignal. It has no tutorial lines and no Enable or Disable
        /// actions. Levels six to thirteen pass eightAddAndSubtractSpells here, and fourteen to
        /// twenty-five pass eightRainbowSpells.
        /// </summary>
        private GameLevel CreateLevel(string encounter, ManaPool manaPool) {
            // Wrapping encounter in new[] produces a string array, so overload resolution picks
            // the array-taking CreateLevel and not this method. Without the array this call would
            // resolve back to itself and recurse.
            return CreateLevel(new[] { encounter }, 
                new[] {
                    "Cast",
                    "Combine",
                    "Flip"
                },
                true,
                new GameLevelScriptLine(
                    "MTVSetLevelSignal",
                    SetManaPool(manaPool)
                )
            );
        }

        /// <summary>
        /// Inside this method, the enemies parameter hides the enemies field, so only the passed
        /// Enemy objects are read. A call with no arguments would produce a wave with no
        /// references.
        /// </summary>
        private EncounterWave Wave(params Enemy[] enemies) {
            // Stores references rather than Enemy objects, one per argument in order.
            // Wave(enemies.slime, enemies.goblin) gives a two-element array holding the slime's
            // Reference followed by the goblin's.
            return new EncounterWave(enemies.Map(e => e.Reference).ToArray());
        }

        /// <summary>
        /// Builds an attack spell chance. Here weight is passed to SpellChance, min and max
        /// bound the rolled value, and limit defaults to 0. For example, AtkSpell("-", 4, 1, 5)
        /// gives a weight-4 subtraction spell with a value from 1 to 5.
        /// </summary>
        private SpellChance AtkSpell(string op, int weight, int min, int max, int limit = 0) {
            // The spell type is fixed to Attack, and the int bounds widen to float for
            // DynamicRange. Tracing AtkSpell("+", 1, 1, 3) gives SpellChance("Attack", "+", 1,
            // DynamicRange(1, 3), 0). Multiply and divide in eightRainbowSpells skip this helper
            // because they need a Gaussian range and a limit of 1.
            return new SpellChance("Attack", op, weight, DynamicRange(min, max), limit);
        }

        /// <summary>
        /// Arguments pass through to RandomValue unchanged, in the order min, max, mean, std. The
        /// only call here uses GaussianRange(2, 5, 2.3f, 0.5f), which sets bounds of 2 and 5 with a
        /// mean of 2.3 and a spread of 0.5.
        /// </summary>
        private RandomValue GaussianRange(int min, int max, float mean, float std) {
            // Each RandomValue gets its own new DefaultRandomStrategy instance, so no strategy
            // object is shared between spell chances.
            return new RandomValue(Weighting.GaussianDynamicRandom, min, max, mean, std, new DefaultRandomStrategy());
        }

        /// <summary>
        /// Takes float bounds, unlike GaussianRange, so the int values from AtkSpell convert
        /// implicitly at the call.
        /// </summary>
        private RandomValue DynamicRange(float min, float max) {
            // Uses DynamicRandom weighting with only min and max; unlike the Gaussian variant, no
            // mean or spread is passed. It also builds a fresh DefaultRandomStrategy on each call.
            return new RandomValue(Weighting.DynamicRandom, min, max, new DefaultRandomStrategy());
        }
    }
}
