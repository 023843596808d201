/*
 * Draws an AttackPower from two random getters. The base damage is a drawn int, and the critical
 * bonus is that base times a drawn fraction, rounded to the nearest int.
 */
using Arithmagic.Common;
using Arithmagic.Data;

namespace Arithmagic.Game.Model
{
    public class RandomAttackGenerator : IAttackGenerator
    {
        private readonly IRandomValueGetter random;
        private readonly IRandomValueGetter critPercentage;

        public RandomAttackGenerator(IRandomValueGetter random, IRandomValueGetter critPercentage)
        {
            this.random = random;
            this.critPercentage = critPercentage;
        }

        public AttackPower Next()
        {
            var baseDamage = random.GetInt();
            // A base of 10 with a fraction of 0.3 gives a critical bonus of 3.
            var critDamage = (baseDamage*critPercentage.Get()).RoundToNearestInt();
            return new AttackPower(baseDamage, critDamage);
        }
    }
}
