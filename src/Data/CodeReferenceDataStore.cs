/*
 * Builds the game's reference data in code: ownables, mana pools, levels, enemies, drops,
 * encounters, purchases, achievements and spells, all exposed through IReferenceDataStore. Load
 * must run first, because it creates the enemy and level stores that every other property reads
 * from. Most getters build fresh arrays on each access, and several concatenate data from the easy
 * and normal level stores. Purchases calls Achievements to total the skill points it logs, and
 * both use fixed levels from normalLevels as unlock references.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Data.Models;
using Ownable = Arithmagic.Data.Models.Ownable;

namespace Arithmagic.Data {
	public class CodeReferenceDataStore : IReferenceDataStore {

		/// <summary>
		/// These stores stay null until Load runs, so reading a property that uses them before then
		/// throws a NullReferenceException.
		/// </summary>
		private CodeNormalEnemyDataStore normalEnemies;
		private CodeEasyEnemyDataStore easyEnemies;
		private CodeNormalLevelDataStore normalLevels;
		private CodeEasyLevelDataStore easyLevels;

		/// <summary>
		/// Holds the easy store first, then the normal one, and that order decides the order of the
		/// combined ManaPools, GameLevels and Encounters arrays.
		/// </summary>
		private CodeLevelDataStore[] levelDataStores;

		public Ownable[] Ownables {
			get {
				// Starting ownables with their initial quantities; the two basic attack spells
				// start at 15, which matches the quantity given to them in Spells.
				return new Ownable[] {
					new Ownable(OwnableReference.InitialOwnablesGranted, OwnableType.Special, 1),
					new Ownable(OwnableReference.SkillPoint, OwnableType.SkillPoint, 0),
					new Ownable(OwnableReference.Health, OwnableType.PlayerAttribute, 100),
					new Ownable(OwnableReference.SpellGenerationTimeMilliseconds, OwnableType.PlayerAttribute, 2000),
					new Ownable(OwnableReference.HealValueMultiplier, OwnableType.PlayerAttribute, 1),
					new Ownable(OwnableReference.StunDurationMilliseconds, OwnableType.PlayerAttribute, 1000),
					new Ownable(OwnableReference.BasicAdditionSpell, OwnableType.Spell, 15),
					new Ownable(OwnableReference.BasicSubtractionSpell, OwnableType.Spell, 15),
					new Ownable(OwnableReference.BasicHealSpell, OwnableType.Spell, 0),
					new Ownable(OwnableReference.StunningAdditionSpell, OwnableType.Spell, 0),
					new Ownable(OwnableReference.StunningSubtractionSpell, OwnableType.Spell, 0),
					new Ownable(OwnableReference.DoubleAdditionSpell, OwnableType.Spell, 0),
					new Ownable(OwnableReference.DoubleSubtractionSpell, OwnableType.Spell, 0),
					new Ownable(OwnableReference.UniformMultiplicationSpell, OwnableType.Spell, 0),
					new Ownable(OwnableReference.UniformDivisionSpell, OwnableType.Spell, 0)
				};
			}
		}

		public ManaPool[] ManaPools {
			get {
				var manaPools = new List<ManaPool>();

				// Combines the mana pools of every level store, easy before normal, into one
				// array.
				foreach (var levelDataStore in levelDataStores) {
					manaPools.AddRange(levelDataStore.manaPools);
				}

				return manaPools.ToArray();
			}
		}

		public GameLevel[] GameLevels {
			get {
				var levels = new List<GameLevel>();

				foreach (var levelDataStore in levelDataStores) {
					levels.AddRange(levelDataStore.levels);
				}

				return levels.ToArray();
			}
		}

		public Enemy[] Enemies {
			get {
				// Normal enemies come first, then easy ones.
				var enemies = new List<Enemy>(this.normalEnemies.All);

				enemies.AddRange(easyEnemies.All);

				return enemies.ToArray();
			}
		}

		public EnemyDrop[] EnemyDrops {
			get {
				// Only drops from the normal enemy store are exposed; the easy store contributes
				// none here.
				return normalEnemies.AllDrops;
			}
		}

		public Encounter[] Encounters {
			get {
				var encounters = new List<Encounter>();

				foreach (var levelDataStore in levelDataStores) {
					encounters.AddRange(levelDataStore.encounters);
				}

				return encounters.ToArray();
			}
		}

		public ViewMapping[] ViewMappings {
			get {
				// An empty array, so code that uses these mappings gets no entries.
				return new ViewMapping[] {

				};
			}
		}

		public Purchase[] Purchases {
			get {
				// determine the total amount of skill points available for purchase
				var skillPointRewards = Achievements.Map(ach => {
					if (ach.Rewards == null) { return 0; }
					var spRewards = 0;
					foreach (var reward in ach.Rewards) {
						if (reward != null && reward.ReferenceEnum == OwnableReference.SkillPoint) {
							spRewards += reward.Quantity;
						}
					}
					return spRewards;				
				});
				// Adds up every achievement's skill points; with one point per non-tutorial
				// perfect-game achievement, this equals the number of normal levels that are not
				// tutorials. The total is only logged.
				var totalSkillPoints = 0;
				foreach (var reward in skillPointRewards) {
					totalSkillPoints += reward;
				}

				var purchases = new List<Purchase>();

				// max health
				purchases.Add(new Purchase(1, SkillPoint(1), Health(50), null));
				// Each skill purchase costs one skill point; the first argument counts up within
				// each group, and the last is a level reference, null for the health and
				// spell-time groups.
				purchases.Add(new Purchase(2, SkillPoint(1), Health(50), null));
				purchases.Add(new Purchase(3, SkillPoint(1), Health(30), null));
				purchases.Add(new Purchase(4, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(5, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(6, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(7, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(8, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(9, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(10, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(11, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(12, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(13, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(14, SkillPoint(1), Health(20), null));
				purchases.Add(new Purchase(15, SkillPoint(1), Health(20), null));
				// Logs the summed Health outputs: 50 + 50 + 30 + 12 × 20 = 370.
				Log.Debug("Max health increase: " + purchases.FindAll(p => p.Output.ReferenceEnum == OwnableReference.Health).Map(p => p.Output.Quantity).Sum(), null);

				// spell generation time
				purchases.Add(new Purchase(1, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(2, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(3, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(4, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(5, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(6, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(7, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(8, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(9, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(10, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(11, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(12, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(13, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(14, SkillPoint(1), SpellGenTime(-100), null));
				purchases.Add(new Purchase(15, SkillPoint(1), SpellGenTime(-100), null));
				// Logs the summed spell-time outputs, 15 × -100 = -1500; the logged value is
				// negative.
				Log.Debug("Max spell spawn time decrease: " + purchases.FindAll(p => p.Output.ReferenceEnum == OwnableReference.SpellGenerationTimeMilliseconds).Map(p => p.Output.Quantity).Sum(), null);

				// stun duration
				purchases.Add(new Purchase(1, SkillPoint(1), Attribute(OwnableReference.StunDurationMilliseconds, 500), normalLevels.level20.Reference));
				// Stun purchases reference level 20 and add 500, 500 and then 250 four times, 2000
				// milliseconds in all.
				purchases.Add(new Purchase(2, SkillPoint(1), Attribute(OwnableReference.StunDurationMilliseconds, 500), normalLevels.level20.Reference));
				purchases.Add(new Purchase(3, SkillPoint(1), Attribute(OwnableReference.StunDurationMilliseconds, 250), normalLevels.level20.Reference));
				purchases.Add(new Purchase(4, SkillPoint(1), Attribute(OwnableReference.StunDurationMilliseconds, 250), normalLevels.level20.Reference));
				purchases.Add(new Purchase(5, SkillPoint(1), Attribute(OwnableReference.StunDurationMilliseconds, 250), normalLevels.level20.Reference));
				purchases.Add(new Purchase(6, SkillPoint(1), Attribute(OwnableReference.StunDurationMilliseconds, 250), normalLevels.level20.Reference));

				// heal value multiplier
				purchases.Add(new Purchase(1, SkillPoint(1), Attribute(OwnableReference.HealValueMultiplier, 1), normalLevels.level10.Reference));
				// Four heal multiplier purchases of 1 each reference level 10, the level whose
				// reward map entry grants BasicHealSpell.
				purchases.Add(new Purchase(2, SkillPoint(1), Attribute(OwnableReference.HealValueMultiplier, 1), normalLevels.level10.Reference));
				purchases.Add(new Purchase(3, SkillPoint(1), Attribute(OwnableReference.HealValueMultiplier, 1), normalLevels.level10.Reference));
				purchases.Add(new Purchase(4, SkillPoint(1), Attribute(OwnableReference.HealValueMultiplier, 1), normalLevels.level10.Reference));

				// purchases (these should be tweaked to get the desired effect)
				Log.Debug("Total skill purchases: " + purchases.Count, null);
				// At this point the list holds only the skill point purchases, 15 + 15 + 6 + 4 =
				// 40, so the two logs compare skill purchases with skill points earned.
				Log.Debug("Total skill points available: " + totalSkillPoints, null);

				// Spells
				for (var i = 1; i <= 3; i++) {
					// Heal spell purchases cost soft currency that grows with i: 500, 1000 and
					// 1500.
					purchases.Add(new Purchase(i, SoftCurrency(i * 500), new Ownable(OwnableReference.BasicHealSpell, OwnableType.Spell, 1), normalLevels.level10.Reference));
				}
				for (var i = 1; i <= 2; i++) {
					// Each loop adds a pair of purchases per step, so this adds 2 stun addition
					// and 2 stun subtraction purchases at 500 each.
					purchases.Add(new Purchase(i, SoftCurrency(500), new Ownable(OwnableReference.StunningAdditionSpell, OwnableType.Spell, 1), normalLevels.level20.Reference));
					purchases.Add(new Purchase(i, SoftCurrency(500), new Ownable(OwnableReference.StunningSubtractionSpell, OwnableType.Spell, 1), normalLevels.level20.Reference));
				}
				for (var i = 1; i <= 10; i++) {
					// Ten each of the double addition and subtraction spells at 150, tied to level
					// 32.
					purchases.Add(new Purchase(i, SoftCurrency(150), new Ownable(OwnableReference.DoubleAdditionSpell, OwnableType.Spell, 1), normalLevels.level32.Reference));
					purchases.Add(new Purchase(i, SoftCurrency(150), new Ownable(OwnableReference.DoubleSubtractionSpell, OwnableType.Spell, 1), normalLevels.level32.Reference));
				}
				for (var i = 1; i <= 3; i++) {
					// Three each of the uniform division and multiplication spells at 400, tied to
					// level 35, the level whose reward grants them.
					purchases.Add(new Purchase(i, SoftCurrency(400), new Ownable(OwnableReference.UniformDivisionSpell, OwnableType.Spell, 1), normalLevels.level35.Reference));
					purchases.Add(new Purchase(i, SoftCurrency(400), new Ownable(OwnableReference.UniformMultiplicationSpell, OwnableType.Spell, 1), normalLevels.level35.Reference));
				}

				return purchases.ToArray();
			}
		}

		public Achievement[] Achievements {
			get {
				// Ownables granted by level completion are listed here.
				var rewardMap = new Dictionary<string, Ownable[]>() {
					{
						normalLevels.level7.Reference,
						new Ownable[] {
							new Models.Spell(OwnableReference.BasicMultiplicationSpell, "Attack", "*", GaussianRange(2, 5, mean: 2.3f, std: .5f), 5, true),
							new Models.Spell(OwnableReference.BasicDivisionSpell, "Attack", "/", GaussianRange(2, 5, mean: 2.3f, std:.5f), 5, true)
						}
					},
					{
						normalLevels.level10.Reference,
						new Ownable[] {
							new Models.Spell(OwnableReference.BasicHealSpell, "Heal", "+", DynamicRange(1, 1), 1, true)
						}
					},
					{
						normalLevels.level20.Reference,
						new Ownable[] {
							new Models.Spell(OwnableReference.StunningAdditionSpell, "Stun", "+", DynamicRange(1, 5), 1, true),
							new Models.Spell(OwnableReference.StunningSubtractionSpell, "Stun", "-", DynamicRange(1, 5), 1, true),
						}
					},
					{
						normalLevels.level32.Reference,
						new Ownable[] {
							new Models.Spell(OwnableReference.DoubleAdditionSpell, "Attack", "+", DynamicRange(1, 10), 5, true),
							new Models.Spell(OwnableReference.DoubleSubtractionSpell, "Attack", "-", DynamicRange(1, 10), 5, true)
						}
					},
					{
						normalLevels.level35.Reference,
						new Ownable[] {
							new Models.Spell(OwnableReference.UniformMultiplicationSpell, "Attack", "*", DynamicRange(2, 5), 2, true),
							new Models.Spell(OwnableReference.UniformDivisionSpell, "Attack", "/", DynamicRange(2, 5), 2, true)
						}
					}
				};

				// Builds one completion achievement per easy and normal level, plus a perfect-game
				// achievement for each normal level that is not a tutorial.
				var achievements = new List<Achievement>();

				// easy level completion achievements
				foreach (var easyLevel in easyLevels.levels) {
					// Easy levels earn no rewards for completion and never get a perfect-game
					// achievement.
					achievements.Add(LevelCompleteAchievement(easyLevel, new Ownable[0]));
				}

				// normal level completion achievements, and mastery bonuses
				foreach (var level in normalLevels.levels) {
					Ownable[] rewards = new Ownable[0];
					// TryGetValue assigns null to rewards when the level has no entry in
					// rewardMap, which is why Purchases treats a null Rewards as zero skill
					// points.
					rewardMap.TryGetValue(level.Reference, out rewards);
					achievements.Add(LevelCompleteAchievement(level, rewards));
					// don't give skill points or perfect game achievements for the tutorial levels
					if (!TutorialLevels.Contains(level)) {
						// Each perfect-game achievement grants one skill point, which is where the
						// skill points counted in Purchases come from.
						achievements.Add(PerfectGameAchievement(level));
					}
				}

				return achievements.ToArray();
			}
		}

		private List<GameLevel> TutorialLevels {
			get {
				// Rebuilt on each access, and accessed once per normal level inside the
				// Achievements loop; it lists the first five levels of both difficulties.
				var tutorialLevels = new List<GameLevel>();

				tutorialLevels.Add(normalLevels.level1);
				tutorialLevels.Add(normalLevels.level2);
				tutorialLevels.Add(normalLevels.level3);
				tutorialLevels.Add(normalLevels.level4);
				tutorialLevels.Add(normalLevels.level5);
				tutorialLevels.Add(easyLevels.level1);
				tutorialLevels.Add(easyLevels.level2);
				tutorialLevels.Add(easyLevels.level3);
				tutorialLevels.Add(easyLevels.level4);
				tutorialLevels.Add(easyLevels.level5);

				return tutorialLevels;
			}
		}


		public string[] SurvivalModeEncounters {
			get {
				// Survival mode uses a single entry, the reference of normal level 5.
				return new string[] {
					normalLevels.level5.Reference
				};
			}
		}

		public Spell[] Spells {
			get {
				// Full spell definitions; quantities are 15 for the two basic attack spells and 0
				// for the rest, which are granted through achievement rewards or purchases.
				return new Spell[] {
					new Models.Spell(OwnableReference.BasicAdditionSpell, "Attack", "+", DynamicRange(1, 5), 15, true),
					new Models.Spell(OwnableReference.BasicSubtractionSpell, "Attack", "-", DynamicRange(1, 5), 15, true),
					new Models.Spell(OwnableReference.DoubleAdditionSpell, "Attack", "+", DynamicRange(1, 10), 0, true),
					new Models.Spell(OwnableReference.DoubleSubtractionSpell, "Attack", "-", DynamicRange(1, 10), 0, true),
					new Models.Spell(OwnableReference.BasicDivisionSpell, "Attack", "/", GaussianRange(2, 5, mean: 2.3f, std: .5f), 0, true),
					new Models.Spell(OwnableReference.BasicMultiplicationSpell, "Attack", "*", GaussianRange(2, 5, mean: 2.3f, std: .5f), 0, true),
					new Models.Spell(OwnableReference.BasicHealSpell, "Heal", "+", DynamicRange(1, 1), 0, true),
					new Models.Spell(OwnableReference.StunningAdditionSpell, "Stun", "+", DynamicRange(1, 5), 0, true),
					new Models.Spell(OwnableReference.StunningSubtractionSpell, "Stun", "-", DynamicRange(1, 5), 0, true),
					new Models.Spell(OwnableReference.UniformMultiplicationSpell, "Attack", "*", DynamicRange(2, 5), 0, true),
					new Models.Spell(OwnableReference.UniformDivisionSpell, "Attack", "/", DynamicRange(2, 5), 0, true),
				};
			}
		}

		public void Load() {
			// The enemy stores are created first because each level store takes its matching enemy
			// store in its constructor.
			normalEnemies = new CodeNormalEnemyDataStore();
			easyEnemies = new CodeEasyEnemyDataStore();
			normalLevels = new CodeNormalLevelDataStore(normalEnemies);
			easyLevels = new CodeEasyLevelDataStore(easyEnemies);

			levelDataStores = new CodeLevelDataStore[] {
				easyLevels,
				normalLevels
			};
		}

		private RandomValue GaussianRange(int min, int max, float mean, float std) {
			// Gaussian-weighted value between min and max with the given mean and standard
			// deviation, such as 2 to 5 around 2.3 for the basic multiply and divide spells; each
			// call makes a new DefaultRandomStrategy.
			return new RandomValue(Weighting.GaussianDynamicRandom, min, max, mean, std, new DefaultRandomStrategy());
		}

		private RandomValue DynamicRange(float min, float max) {
			// Dynamic random value between min and max without a mean or deviation, each with its
			// own DefaultRandomStrategy.
			return new RandomValue(Weighting.DynamicRandom, min, max, new DefaultRandomStrategy());
		}

		private Ownable SoftCurrency(int quantity) { return new Ownable(OwnableReference.SoftCurrency, OwnableType.Currency, quantity); }
		private Ownable SkillPoint(int quantity) { return new Ownable(OwnableReference.SkillPoint, OwnableType.SkillPoint, quantity); }
		private Ownable Attribute(OwnableReference attribute, int quantity) { return new Ownable(attribute, OwnableType.PlayerAttribute, quantity); }
		private Ownable Health(int quantity) { return Attribute(OwnableReference.Health, quantity); }
		/// <summary>
		/// Shorthand builders; Health and SpellGenTime are PlayerAttribute ownables through
		/// Attribute, so a negative quantity such as -100 keeps its sign.
		/// </summary>
		private Ownable SpellGenTime(int quantity) { return Attribute(OwnableReference.SpellGenerationTimeMilliseconds, quantity); }

		private Achievement LevelCompleteAchievement(GameLevel level, Ownable[] rewards) {
			// The achievement id embeds the level reference, so a reference "abc" gives
			// "GameLevel_abc_LevelComplete"; the required count is 1.
			return new Achievement("GameLevel_" + level.Reference + "_LevelComplete", level.Reference, typeof(GameLevel).Name, "LevelComplete", null, 1, rewards);
		}

		private Achievement PerfectGameAchievement(GameLevel level) {
			// Same id scheme with the "_LevelMastery_PerfectGame" suffix, category "LevelMastery",
			// condition "PerfectGame", and a single skill point reward.
			return new Achievement("GameLevel_" + level.Reference + "_LevelMastery_PerfectGame", level.Reference, typeof(GameLevel).Name, "LevelMastery", "PerfectGame", 1, new Ownable[] { SkillPoint(1) });
		}
	}
}
