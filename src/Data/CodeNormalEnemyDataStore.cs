/*
 * Builds the whole catalogue of normal enemies once, in the constructor, with each enemy also
 * exposed through its own readonly field. Every enemy goes through AddEnemy, which records it and
 * records a soft-currency drop for it in two lists that grow side by side. The private helpers
 * turn short argument lists into shield, behaviour and random-range objects, so most entries read
 * as attack timing, attack damage, shield settings and drop range. All and AllDrops hand out array
 * copies of the two lists in constructor order.
 */
using Arithmagic.Data.Models;
using System.Collections.Generic;

namespace Arithmagic.Data
{
    public class CodeNormalEnemyDataStore
    {
        /// <summary>
        /// Each of these fields is assigned once in the constructor, and every one of them also
        /// appears in All.
        /// </summary>
        public readonly Enemy goblin;
        public readonly Enemy combineTutorialGoblin;
        public readonly Enemy perfectTutorialGoblin;
        public readonly Enemy goblinBoss;
        public readonly Enemy toughGoblin;
        public readonly Enemy tutorialSlime;
        public readonly Enemy slime;
        public readonly Enemy sturdySlime;
        public readonly Enemy oneHealthSlime;
        public readonly Enemy pacifistFiveHealthSlime;
        public readonly Enemy fiveHealthSlime;
        public readonly Enemy fastAttackSlime;
        public readonly Enemy negativeFiveHealthSlime;
        public readonly Enemy spellEaterDiv2;
        public readonly Enemy weakRedSlimeDiv2;
        public readonly Enemy strongRedSlimeDiv3;
        public readonly Enemy ghostGoblinStkDiv2;
        public readonly Enemy ghostGoblinStkDiv3;
        public readonly Enemy swampStackSlime;
        public readonly Enemy swampStkEqnSlimeEasy;
        public readonly Enemy swampStkEqnSlimeHard;
        public readonly Enemy swampEqnSlime;
        public readonly Enemy swampStkEqnGoblinEasy;
        public readonly Enemy swampStkEqnGoblinHard;
        public readonly Enemy swampStackGoblin;
        public readonly Enemy knightDungeonBossDiv2;
        public readonly Enemy frogShamanStack;
        public readonly Enemy frogShamanStackEqn;
        public readonly Enemy witch;
        public readonly Enemy forestTownSlimeEqn;
        public readonly Enemy forestTownSlimeStkEqn;
        public readonly Enemy forestTownGoblinStkEqn;
        public readonly Enemy forestTownGoblinStack;
        public readonly Enemy townEqnSlime;
        public readonly Enemy townEqnSlimeHard;
        public readonly Enemy townStackSlime;
        public readonly Enemy townStackGoblin;
        public readonly Enemy townStackGoblinHard;
        public readonly Enemy townEqnGoblin;
        public readonly Enemy townWizardStack;
        public readonly Enemy townWizardStackEqn;
        public readonly Enemy townWizardEqn;
        public readonly Enemy townWizardEqnBoss;
        public readonly Enemy knightCastleBoss;

        /// <summary>
        /// Index i in enemyDrops holds the drop for the enemy at index i in enemies, because
        /// AddEnemy appends to both lists in the same call.
        /// </summary>
        private readonly List<Enemy> enemies = new List<Enemy>();
        private readonly List<EnemyDrop> enemyDrops = new List<EnemyDrop>();

        public CodeNormalEnemyDataStore()
        {
            // Zero seconds and zero damage; this one configuration instance is shared by the two
            // enemies below rather than copied.
            var attack = Attack(Seconds(0, 0), Damage(0, 0));
            // Min and max are both 1 and positiveAndNegative is false, and the drop range of 0 to
            // 0 gives this enemy no spread in currency.
            oneHealthSlime = AddEnemy("OneHealthSlime", "Slime", attack, StackingShield(1, 1, false), DynamicRange(0, 0));
            pacifistFiveHealthSlime = AddEnemy("PacifistFiveHealthSlime", "Slime", attack, StackingShield(5, 5, false), DynamicRange(0, 0));
            fastAttackSlime = AddEnemy("FastAttackSlime", "Slime", Attack(Seconds(1, 1), Damage(1, 2)), StackingShield(5, 5, false), DynamicRange(0, 0));
            fiveHealthSlime = AddEnemy("FiveHealthSlime", "Slime", Attack(Seconds(3, 4), Damage(1, 2)), StackingShield(5, 5, false), DynamicRange(0, 0));
            // The shield range is negative on both ends, -5 to -5.
            negativeFiveHealthSlime = AddEnemy("NegativeFiveHealthSlime", "Slime", Attack(Seconds(3, 4), Damage(1, 2)), StackingShield(-5, -5, false), DynamicRange(0, 0));
            // Omitting the last two StackingShield arguments gives positiveAndNegative true and
            // factor 1.
            tutorialSlime = AddEnemy("TutorialSlime", "Slime", Attack(Seconds(3, 4), Damage(1, 2)), StackingShield(5, 10), DynamicRange(0, 0));
            combineTutorialGoblin = AddEnemy("CombineTutorialGoblin", "Goblin", Attack(Seconds(4, 5), Damage(3, 5)), StackingShield(17, 17, false), DynamicRange(0, 0));
            perfectTutorialGoblin = AddEnemy("PerfectTutorialGoblin", "Goblin", Attack(Seconds(4, 5), Damage(3, 5)), StackingShield(13, 13, false), DynamicRange(0, 0));
            slime = AddEnemy("Slime", "Slime", Attack(Seconds(3, 4), Damage(1, 2)), StackingShield(5, 10), DynamicRange(1, 5));
            sturdySlime = AddEnemy("SturdySlime", "Slime", Attack(Seconds(5, 6), Damage(1, 3)), StackingShield(10, 15), DynamicRange(2, 10));
            goblin = AddEnemy("Goblin", "Goblin", Attack(Seconds(4, 5), Damage(2, 4)), StackingShield(10, 20), DynamicRange(5, 15));
            // The only difference from toughGoblin below is the boss flag passed as true.
            goblinBoss = AddEnemy("GoblinBoss", "Goblin", Attack(Seconds(4, 5), Damage(3, 7)), StackingShield(25, 35), DynamicRange(20, 30), true);
            toughGoblin = AddEnemy("ToughGoblin", "Goblin", Attack(Seconds(4, 5), Damage(3, 7)), StackingShield(25, 35), DynamicRange(20, 30));
            // The factor of 2 is handed through to StackingShield; the Div3 variant below passes
            // 3.
            ghostGoblinStkDiv2 = AddEnemy("GhostGoblinStackingDiv2", "GhostGoblin", Attack(Seconds(4, 5), Damage(4, 8)), StackingShield(5, 20, true, 2), DynamicRange(10, 20));
            ghostGoblinStkDiv3 = AddEnemy("GhostGoblinStackingDiv3", "GhostGoblin", Attack(Seconds(4, 5), Damage(4, 8)), StackingShield(6, 27, true, 3), DynamicRange(15, 30));
            weakRedSlimeDiv2 = AddEnemy("WeakRedSlime", "RedSlime", Attack(Seconds(3f, 4f), Damage(1f, 4f)), StackingShield(1, 15, true, 2), DynamicRange(5f, 10f));
            strongRedSlimeDiv3 = AddEnemy("StrongRedSlime", "DeepRedSlime", Attack(Seconds(6, 7), Damage(3, 7)), StackingShield(10, 30, true, 3), DynamicRange(10, 20));
            // No Attack helper here: the behaviour is built directly with a fixed 4 to 6 frequency
            // and a SpellEatBehaviour in place of an attack.
            spellEaterDiv2 = AddEnemy("SpellEater", "SpellEater", new BehaviourConfiguration(FixedRange(4, 6), new SpellEatBehaviour(1)), StackingShield(20, 36, true, 2), DynamicRange(15, 30));
            // Combines ProtectBehaviour(1, 100) with an AttackBehaviour shaped like the one the
            // Attack helper builds, but under a custom 5 to 5 frequency; the trailing true marks
            // it as a boss.
            knightDungeonBossDiv2 = AddEnemy("KnightDungeonBoss", "Knight", new BehaviourConfiguration(FixedRange(5, 5),
                new ProtectBehaviour(1, 100),new AttackBehaviour(1, DynamicRange(20, 40), FixedRange(0, 0))), StackingShield(50, 60, true, 2), DynamicRange(50, 75), true);

            swampStackSlime = AddEnemy("SwampStackSlime", "SwampSlime", Attack(Seconds(4f, 5f), Damage(4, 5)), StackingShield(10, 20), DynamicRange(10, 20));
            // The "+" operand is given weight 100 and the "-" operand weight 1, both drawing
            // values from 1 to 10; positiveAndNegative is passed as false.
            swampStkEqnSlimeEasy = AddEnemy("SwampStkEqnSlimeEasy", "SwampSlime", Attack(Seconds(4f, 5f), Damage(4, 5)), StackingEqnShield(5, 10, new SpellChance[] { EqnShieldOperand("+", 100, DynamicRange(1, 10)), EqnShieldOperand("-", 1, DynamicRange(1, 10)) }, false), DynamicRange(5, 10));
            swampStkEqnSlimeHard = AddEnemy("SwampStkEqnSlimeHard", "SwampSlime", Attack(Seconds(4f, 5f), Damage(5, 6)), StackingEqnShield(10, 30, new SpellChance[] { EqnShieldOperand("+", 100, DynamicRange(2, 29)), EqnShieldOperand("-", 1, DynamicRange(2, 29)) }, false), DynamicRange(15, 30));
            // EqnShield takes the operand count first, so this is 3 operands with a 5 to 10 shield
            // range.
            swampEqnSlime = AddEnemy("SwampEqnSlime", "SwampSlime", Attack(Seconds(4f, 5f), Damage(5, 6)), EqnShield(3, 5, 10, new SpellChance[] { EqnShieldOperand("+", 100, DynamicRange(1, 10)), EqnShieldOperand("-", 1, DynamicRange(1, 10)) }), DynamicRange(10, 20));
            swampStkEqnGoblinEasy = AddEnemy("SwampStkEqnGoblinEasy", "SwampGoblin", Attack(Seconds(4f, 5f), Damage(5, 10)), StackingEqnShield(10, 20, new SpellChance[] { EqnShieldOperand("+", 100, DynamicRange(1, 15)), EqnShieldOperand("-", 1, DynamicRange(1, 15)) }, false), DynamicRange(10, 20));
            // Unlike the other swamp equation shields, this one passes a factor of 3 after
            // positiveAndNegative false.
            swampStkEqnGoblinHard = AddEnemy("SwampStkEqnGoblinHard", "SwampGoblin", Attack(Seconds(4f, 5f), Damage(6, 10)), StackingEqnShield(15, 45, new SpellChance[] { EqnShieldOperand("+", 100, DynamicRange(2,29)), EqnShieldOperand("-", 1, DynamicRange(2,29)) }, false, 3), DynamicRange(30, 40));
            swampStackGoblin = AddEnemy("SwampStackGoblin", "SwampGoblin", Attack(Seconds(4f, 5f), Damage(9, 12)), StackingShield(25, 40, true, 2), DynamicRange(20, 30));
            frogShamanStack = AddEnemy("FrogShamanStack", "FrogShaman", new BehaviourConfiguration(DynamicRange(4, 5), new AttackBehaviour(1, DynamicRange(4, 8), FixedRange(0, 0)), new SpellEatBehaviour(1)), StackingShield(30, 50, true, 2), DynamicRange(30, 50));
            // These SpellChance objects are built directly with the same empty string and trailing
            // 0 that EqnShieldOperand would supply.
            frogShamanStackEqn = AddEnemy("FrogShamanStackEqn", "FrogShaman", new BehaviourConfiguration(DynamicRange(4, 5), new AttackBehaviour(1, DynamicRange(4, 8), FixedRange(0, 0)), new SpellEatBehaviour(1)), StackingEqnShield(20, 30, 
                new SpellChance[] { new SpellChance(string.Empty, "+", 100, DynamicRange(5, 25), 0), new SpellChance(string.Empty, "-", 1, DynamicRange(5, 25), 0) }, false), DynamicRange(30, 40));
            // Boss entry that attacks and also uses SpellChangeBehaviour(2).
            witch = AddEnemy("Witch", "Witch", new BehaviourConfiguration(DynamicRange(4, 5), new AttackBehaviour(1, DynamicRange(8, 15), FixedRange(0, 0)), new SpellChangeBehaviour(2)), StackingEqnShield(40, 60,
                new SpellChance[] { new SpellChance(string.Empty, "+", 100, DynamicRange(10, 50), 0), new SpellChance(string.Empty, "-", 1, DynamicRange(10, 50), 0) }, false), DynamicRange(50, 75), true);
            // Four operators with weights 2, 2, 1 and 1; the "/" operand alone draws from 2 to 5.
            forestTownSlimeEqn = AddEnemy("ForestTownSlimeEqn", "Slime", Attack(Seconds(1, 2), Damage(1, 5)), EqnShield(3, 5, 10,
                new SpellChance[] { EqnShieldOperand("+", 2, DynamicRange(1, 10)), EqnShieldOperand("-", 2, DynamicRange(1, 10)), EqnShieldOperand("*", 1, DynamicRange(1, 10)), EqnShieldOperand("/", 1, DynamicRange(2, 5)) }), DynamicRange(10, 20));
            // No positiveAndNegative or factor argument here, so this stacking equation shield
            // falls back to true and 1, unlike the swamp ones that pass false.
            forestTownSlimeStkEqn = AddEnemy("ForestTownSlimeStkEqn", "Slime", Attack(Seconds(3, 4), Damage(1, 2)), StackingEqnShield(1, 20,
                new SpellChance[] { EqnShieldOperand("+", 2, DynamicRange(1, 10)), EqnShieldOperand("-", 2, DynamicRange(1, 10)), EqnShieldOperand("*", 1, DynamicRange(1, 5)), EqnShieldOperand("/", 1, DynamicRange(2, 5)) }), DynamicRange(10, 20));
            forestTownGoblinStkEqn = AddEnemy("ForestTownGoblinStkEqn", "Goblin", Attack(Seconds(4, 5), Damage(6, 7)), StackingEqnShield(10, 40,
                new SpellChance[] { EqnShieldOperand("+", 1, DynamicRange(5, 25)), EqnShieldOperand("-", 1, DynamicRange(5, 25)), EqnShieldOperand("*", 1, DynamicRange(1, 10)), EqnShieldOperand("/", 1, DynamicRange(2, 6)) }), DynamicRange(30, 50));
            forestTownGoblinStack = AddEnemy("ForestTownGoblinStack", "Goblin", Attack(Seconds(4, 5), Damage(7, 8)), StackingShield(25, 50, true, 2), DynamicRange(20, 30));
            // Shield range 1 to 20 with three operands over "+" and "-" only.
            townEqnSlime = AddEnemy("TownEqnSlime", "TownSlime", Attack(Seconds(4, 5), Damage(3, 4)), EqnShield(3, 1, 20,
                new SpellChance[] { EqnShieldOperand("+", 1, DynamicRange(1, 20)), EqnShieldOperand("-", 1, DynamicRange(1, 20)) }), DynamicRange(10, 20));
            townEqnSlimeHard = AddEnemy("TownEqnSlimeHard", "TownSlime", Attack(Seconds(4, 5), Damage(3, 4)), EqnShield(3, 20, 40,
                new SpellChance[] { EqnShieldOperand("+", 1, DynamicRange(7, 40)), EqnShieldOperand("-", 1, DynamicRange(7, 40)), EqnShieldOperand("*", 1, DynamicRange(1, 10)), EqnShieldOperand("/", 1, DynamicRange(2, 6)) }), DynamicRange(20, 30));
            townStackSlime = AddEnemy("TownStackSlime", "TownSlime", Attack(Seconds(4, 5), Damage(4, 8)), StackingShield(10, 20), DynamicRange(5, 15));
            // These town goblins protect with ProtectBehaviour(1, 2) and attack every 2 to 4
            // seconds on a fixed range.
            townStackGoblin = AddEnemy("TownStackGoblin", "TownGoblin", new BehaviourConfiguration(FixedRange(2, 4), new ProtectBehaviour(1, 2), new AttackBehaviour(1, DynamicRange(7, 12), FixedRange(0, 0))), StackingShield(30, 40), DynamicRange(20, 30));
            townStackGoblinHard = AddEnemy("TownStackGoblinHard", "TownGoblin", new BehaviourConfiguration(FixedRange(2, 4), new ProtectBehaviour(1, 2), new AttackBehaviour(1, DynamicRange(7, 12), FixedRange(0, 0))), StackingShield(35, 55), DynamicRange(30, 40));
            townEqnGoblin = AddEnemy("TownEqnGoblin", "TownGoblin", new BehaviourConfiguration(FixedRange(2, 4), new ProtectBehaviour(1, 2), new AttackBehaviour(1, DynamicRange(7, 12), FixedRange(0, 0))), EqnShield(3, 20, 60,
                new SpellChance[] { EqnShieldOperand("+", 1, DynamicRange(20, 40)), EqnShieldOperand("-", 1, DynamicRange(20, 40)), EqnShieldOperand("*", 1, DynamicRange(2, 10)), EqnShieldOperand("/", 1, DynamicRange(2, 6)) }), DynamicRange(30, 40));
            // The first AttackBehaviour argument is 2 here, where the other attacks pass 1.
            townWizardStack = AddEnemy("TownWizardStack", "TownWizard", new BehaviourConfiguration(DynamicRange(4, 8), new AttackBehaviour(2, DynamicRange(5, 10), FixedRange(0, 0)), new SpellEatBehaviour(1)), StackingShield(50, 60), DynamicRange(20, 50));
            townWizardStackEqn = AddEnemy("TownWizardStackEqn", "TownWizard", new BehaviourConfiguration(DynamicRange(4, 8), new AttackBehaviour(2, DynamicRange(5, 10), FixedRange(0, 0)), new SpellEatBehaviour(1)), StackingEqnShield(20, 40,
                new SpellChance[] { EqnShieldOperand("+", 1, DynamicRange(10, 25)), EqnShieldOperand("-", 1, DynamicRange(10, 25)), EqnShieldOperand("*", 1, DynamicRange(1, 4)), EqnShieldOperand("/", 1, DynamicRange(2, 4)) }), DynamicRange(20, 50));
            townWizardEqn = AddEnemy("TownWizardEqn", "TownWizard", new BehaviourConfiguration(DynamicRange(4, 8), new AttackBehaviour(2, DynamicRange(5, 10), FixedRange(0, 0)), new SpellChangeBehaviour(1)), EqnShield(3, 20, 40,
                new SpellChance[] { EqnShieldOperand("+", 1, DynamicRange(5, 40)), EqnShieldOperand("-", 1, DynamicRange(5, 40)), EqnShieldOperand("*", 1, DynamicRange(2, 10)), EqnShieldOperand("/", 1, DynamicRange(2, 6)) }), DynamicRange(20, 50));
            // Boss carrying both SpellChangeBehaviour and SpellEatBehaviour, with a 50 to 100 drop
            // range.
            townWizardEqnBoss = AddEnemy("TownWizardEqnBoss", "TownWizard", new BehaviourConfiguration(DynamicRange(4, 8), new AttackBehaviour(1, DynamicRange(5, 10), FixedRange(0, 0)), new SpellChangeBehaviour(1), new SpellEatBehaviour(1)), EqnShield(3, 20, 40,
                new SpellChance[] { EqnShieldOperand("+", 1, DynamicRange(5, 40)), EqnShieldOperand("-", 1, DynamicRange(5, 40)), EqnShieldOperand("*", 1, DynamicRange(2, 10)), EqnShieldOperand("/", 1, DynamicRange(2, 6)) }), DynamicRange(50, 100), true);
            // Largest ranges in the store: attack 35 to 60, shield 80 to 100, drop 100 to 150.
            knightCastleBoss = AddEnemy("KnightCastleBoss", "CastleKnight", new BehaviourConfiguration(DynamicRange(4, 5),
                new ProtectBehaviour(1, 100), new AttackBehaviour(1, DynamicRange(35, 60), FixedRange(0, 0))), EqnShield(3, 80, 100,
                new SpellChance[] { EqnShieldOperand("+", 1, DynamicRange(1, 80)), EqnShieldOperand("-", 1, DynamicRange(1, 80)) }), DynamicRange(100, 150), true);
        }

        /// <summary>
        /// ToArray builds a new array on each access, so callers can reorder or replace entries
        /// without touching the store, though the Enemy objects themselves are shared.
        /// </summary>
        public Enemy[] All => enemies.ToArray();
        public EnemyDrop[] AllDrops => enemyDrops.ToArray();

        /// <summary>
        /// Keeps the enemy list and the drop list aligned; every drop is keyed by the enemy's
        /// Reference, uses the soft-currency ownable built with a third argument of 0, and carries
        /// the softCurrencyDrop range.
        /// </summary>
        private Enemy AddEnemy(string reference, string viewReference, BehaviourConfiguration behaviour, ShieldConfiguration shield, RandomValue softCurrencyDrop, bool boss = false)
        {
            var enemy = new Enemy(reference, viewReference, behaviour, shield, boss);

            enemies.Add(enemy);
            enemyDrops.Add(new EnemyDrop(enemy.Reference, new Ownable(OwnableReference.SoftCurrency, OwnableType.Currency, 0), softCurrencyDrop));

            return enemy;
        }

        /// <summary>
        /// The helper takes positiveAndNegative before factor, but the StackingShield constructor
        /// receives factor before positiveAndNegative, so keep this swap if either signature
        /// changes.
        /// </summary>
        private ShieldConfiguration StackingShield(int min, int max, bool positiveAndNegative = true, int factor = 1)
        {
            return new ShieldConfiguration(new StackingShield(min, max, factor, positiveAndNegative));
        }

        /// <summary>
        /// The StackingEquationShield constructor takes positiveAndNegative then factor, the same
        /// order as this helper, unlike StackingShield above.
        /// </summary>
        private ShieldConfiguration StackingEqnShield(int min, int max, SpellChance[] operands, bool positiveAndNegative = true, int factor = 1)
        {
            return new ShieldConfiguration(new StackingEquationShield(min, max, operands, positiveAndNegative, factor));
        }

        private ShieldConfiguration EqnShield(int numOperands, int min, int max, SpellChance[] operands)
        {
            // The min and max integers are wrapped in a DynamicRange, so the shield range uses
            // dynamic weighting.
            return new ShieldConfiguration(new ImprovedEquationShield(numOperands, DynamicRange(min, max), operands));
        }

        private SpellChance EqnShieldOperand(string op, int weight, RandomValue values)
        {
            // Every operand made this way has an empty first string and 0 as its last argument;
            // only the operator, weight and value range vary.
            return new SpellChance(string.Empty, op, weight, values, 0);
        }

        private BehaviourConfiguration Attack(RandomValue frequency, RandomValue strength)
        {
            // Always one AttackBehaviour with 1 as its first argument and a fixed 0 to 0 last
            // range, run at the given frequency.
            return new BehaviourConfiguration(frequency, new AttackBehaviour(1, strength, FixedRange(0, 0)));
        }

        private RandomValue Seconds(float min, float max)
        {
            // Timing uses fixed weighting while Damage below uses dynamic weighting; that
            // weighting is the only difference between the two helpers.
            return FixedRange(min, max);
        }

        private RandomValue Damage(float min, float max)
        {
            return DynamicRange(min, max);
        }

        private RandomValue DynamicRange(float min, float max)
        {
            // Each call creates its own DefaultRandomStrategy, so no two RandomValue objects share
            // a strategy instance.
            return new RandomValue(Weighting.DynamicRandom, min, max, new DefaultRandomStrategy());
        }

        private RandomValue FixedRange(float min, float max)
        {
            return new RandomValue(Weighting.FixedRandom, min, max, new DefaultRandomStrategy());
        }
    }
}
