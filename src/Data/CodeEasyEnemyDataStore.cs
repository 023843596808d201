/*
 * Builds a fixed roster of enemies once, in the constructor, and keeps each one both in a named
 * read-only field and in an ordered list. Every enemy goes through AddEnemy, which gives it the
 * same attack behaviour of zero frequency and zero damage. Enemies therefore differ only by
 * reference, view reference, shield settings and the boss flag. The shield helper wraps a
 * StackingShield in a ShieldConfiguration, and the random-value helpers pick a fixed or dynamic
 * weighting for each range.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public class CodeEasyEnemyDataStore
    {
        public readonly Enemy goblin;
        public readonly Enemy combineTutorialGoblin;
        public readonly Enemy perfectTutorialGoblin;
        public readonly Enemy goblinBoss;
        public readonly Enemy toughGoblin;
        public readonly Enemy slime;
        public readonly Enemy sturdySlime;
        public readonly Enemy oneHealthSlime;
        public readonly Enemy pacifistFiveHealthSlime;
        public readonly Enemy fiveHealthSlime;
        public readonly Enemy fastAttackSlime;
        public readonly Enemy negativeFiveHealthSlime;
        public readonly Enemy spellEaterDiv2;
        public readonly Enemy weakRedSlimeDiv2;
        public readonly Enemy ghostGoblinStkDiv2;
        public readonly Enemy swampStackSlime;
        public readonly Enemy swampStackGoblin;
        public readonly Enemy knightDungeonBossDiv2;
        public readonly Enemy frogShamanStack;

        /// <summary>
        /// Filled in constructor order. All copies it, so callers cannot add to or reorder the
        /// roster.
        /// </summary>
        private readonly List<Enemy> enemies = new List<Enemy>();

        public CodeEasyEnemyDataStore()
        {
            // These tutorial enemies pass min equal to max with positiveAndNegative off, so each
            // shield range is a single value, for example 1 to 1 for the one-health slime and -5
            // to -5 for the negative one.
            oneHealthSlime = AddEnemy("EZ_OneHealthSlime", "Slime", StackingShield(1, 1, false));
            pacifistFiveHealthSlime = AddEnemy("EZ_PacifistFiveHealthSlime", "Slime", StackingShield(5, 5, false));
            fastAttackSlime = AddEnemy("EZ_FastAttackSlime", "Slime", StackingShield(2, 2, false));
            fiveHealthSlime = AddEnemy("EZ_FiveHealthSlime", "Slime", StackingShield(5, 5, false));
            negativeFiveHealthSlime = AddEnemy("EZ_NegativeFiveHealthSlime", "Slime", StackingShield(-5, -5, false));

            combineTutorialGoblin = AddEnemy("EZ_CombineTutorialGoblin", "Goblin", StackingShield(17, 17, false));
            perfectTutorialGoblin = AddEnemy("EZ_PerfectTutorialGoblin", "Goblin", StackingShield(13, 13, false));

            // These pass only a range, so positiveAndNegative defaults to true and factor defaults
            // to 1.
            slime = AddEnemy("EZ_Slime", "Slime", StackingShield(1, 8));
            sturdySlime = AddEnemy("EZ_SturdySlime", "Slime", StackingShield(5, 10));
            goblin = AddEnemy("EZ_Goblin", "Goblin", StackingShield(10, 15));
            goblinBoss = AddEnemy("EZ_GoblinBoss", "Goblin", StackingShield(15, 20), boss: true);
            toughGoblin = AddEnemy("EZ_ToughGoblin", "Goblin", StackingShield(15, 20));

            // These set factor explicitly, mostly to 2. The swamp slime passes 1, which is the
            // same as the default.
            ghostGoblinStkDiv2 = AddEnemy("EZ_GhostGoblinStackingDiv2", "GhostGoblin", StackingShield(5, 20, true, 2));
            weakRedSlimeDiv2 = AddEnemy("EZ_WeakRedSlime", "RedSlime", StackingShield(3, 10, true, 2));
            spellEaterDiv2 = AddEnemy("EZ_SpellEater", "SpellEater", StackingShield(10, 26, true, 2));
            knightDungeonBossDiv2 = AddEnemy("EZ_KnightDungeonBoss", "Knight", StackingShield(30, 40, true, 2), boss: true);
            swampStackSlime = AddEnemy("EZ_SwampStackSlime", "SwampSlime", StackingShield(5, 15, true, 1));
            swampStackGoblin = AddEnemy("EZ_SwampStackGoblin", "SwampGoblin", StackingShield(15, 25, true, 2));
            frogShamanStack = AddEnemy("EZ_FrogShamanStack", "FrogShaman", StackingShield(20, 30, true, 2));
        }

        public Enemy[] All => this.enemies.ToArray();

        /// <summary>
        /// Appends to the list before returning, which is how each named field also appears in All.
        /// boss defaults to false unless it is passed by name.
        /// </summary>
        private Enemy AddEnemy(string reference, string viewReference, ShieldConfiguration shield, bool boss = false)
        {
            // Seconds uses a fixed weighting and Damage a dynamic one, but both ranges here are 0
            // to 0.
            var behaviour = Attack(Seconds(0, 0), Damage(0, 0));
            var enemy = new Enemy(reference, viewReference, behaviour, shield, boss);
            enemies.Add(enemy);

            return enemy;
        }

        private ShieldConfiguration StackingShield(int min, int max, bool positiveAndNegative = true, int factor = 1)
        {
            return new ShieldConfiguration(new StackingShield(min, max, factor, positiveAndNegative));
        }

        private BehaviourConfiguration Attack(RandomValue frequency, RandomValue strength)
        {
            // The attack weight is fixed at 1, and the critical hit bonus is a fixed zero range.
            return new BehaviourConfiguration(frequency, new AttackBehaviour(weight: 1, attackPower: strength, criticalHitDamageBonus: FixedRange(0, 0)));
        }

        private RandomValue Seconds(float min, float max)
        {
            return FixedRange(min, max);
        }

        private RandomValue Damage(float min, float max)
        {
            return DynamicRange(min, max);
        }

        private RandomValue DynamicRange(float min, float max)
        {
            return new RandomValue(Weighting.DynamicRandom, min, max, new DefaultRandomStrategy());
        }

        private RandomValue FixedRange(float min, float max)
        {
            return new RandomValue(Weighting.FixedRandom, min, max, new DefaultRandomStrategy());
        }
    }
}
