/*
 * Serializable shield whose hit points come from a fixed-weighted RandomValue over min to max. A
 * factor above 1 selects a DivisibleRandomStrategy. Otherwise the default strategy is used.
 */
using System;
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class StackingShield
	{
		public bool PositiveAndNegativeShield;
		public RandomValue ShieldHP;

		public StackingShield() { }

        public StackingShield(int min, int max, int factor=1, bool positiveAndNegative=true)
		{
            IRandomStrategy strategy = new DefaultRandomStrategy();
            if (factor > 1)
            {
                strategy = new DivisibleRandomStrategy(factor);
            }
            this.ShieldHP = new RandomValue(Weighting.FixedRandom, min, max, strategy);
			this.PositiveAndNegativeShield = positiveAndNegative;
		}
	}
}
