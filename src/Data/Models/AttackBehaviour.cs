/*
 * Weighted behaviour that adds attack power and a critical-hit bonus; Enemy.DamagePerSecond reads
 * only the average of AttackPower.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class AttackBehaviour : Behaviour
    {
        public RandomValue AttackPower;
        public RandomValue CriticalHitDamageBonus;

        public AttackBehaviour(int weight, RandomValue attackPower, RandomValue criticalHitDamageBonus)
            : base(weight)
        {
            this.AttackPower = attackPower;
            this.CriticalHitDamageBonus = criticalHitDamageBonus;
        }
    }
}
