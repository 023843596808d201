/*
 * Serializable enemy definition with a reference, a view reference, a level, a random maximum
 * health, and its behaviour and shield configurations. The full constructor sets Level to 1 and
 * MaxHealth to a fixed 1.0. DamagePerSecond estimates damage from averages only: for each attack
 * behaviour it divides the average attack power by the average interval between actions, then sums
 * the results.
 */
using Arithmagic.Common;
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class Enemy
    {
        public bool Boss;
        public string Reference;
        public string ViewReference;

        public int Level;
        public RandomValue MaxHealth;
        public BehaviourConfiguration BehaviourConfiguration;
        public ShieldConfiguration ShieldConfiguration;

        public Enemy()
        { }

        public Enemy(string reference, string viewReference, BehaviourConfiguration behaviour, ShieldConfiguration shield, bool boss = false)
        {
            Reference = reference;
            ViewReference = viewReference;

            Level = 1;

            this.BehaviourConfiguration = behaviour;
            this.ShieldConfiguration = shield;
            this.Boss = boss;

            // A FixedRandom value with both bounds 1.0 and the default strategy.
            MaxHealth = new RandomValue(Weighting.FixedRandom, 1.0f, 1.0f, new DefaultRandomStrategy());
        }

        public float DamagePerSecond(IRandomValueGenerator random)
        {
            float damage = 0.0f;

            // BehaviourConfiguration and its Behaviours array must be non-null; non-attack
            // behaviours contribute nothing.
            for (int i = 0; i < this.BehaviourConfiguration.Behaviours.Length; ++i)
            {
                if (this.BehaviourConfiguration.Behaviours[i] is AttackBehaviour)
                {
                    AttackBehaviour attack = this.BehaviourConfiguration.Behaviours[i] as AttackBehaviour;

                    // Every attack shares the same interval; two attacks averaging 10 and 20 with
                    // an interval averaging 2 give 5 + 10 = 15.
                    float secondsBetweenAttacks = this.BehaviourConfiguration.SecondsBetweenActions.Average(random);

                    // A zero or negative interval skips the attack instead of dividing, so the
                    // method returns 0 when no interval is positive.
                    if (secondsBetweenAttacks > 0.0f)
                    {
                        damage = damage + (attack.AttackPower.Average(random) / secondsBetweenAttacks);
                    }
                }
            }

            return damage;
        }
    }
}
