/*
 * Shield whose range is a dynamically weighted RandomValue between min and max, with spell chances
 * as its operands. A factor above 1 swaps in a DivisibleRandomStrategy. A factor of 1 or less
 * keeps the default strategy.
 */
using System;
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class StackingEquationShield
	{
		public bool PositiveAndNegativeShield;
		public RandomValue Range;
		public SpellChance[] Operands;

		public StackingEquationShield(int min, int max, SpellChance[] operands, bool positiveAndNegative=true, int factor=1)
		{
            IRandomStrategy strategy = new DefaultRandomStrategy();
            if (factor > 1)
            {
                strategy = new DivisibleRandomStrategy(factor);
            }
            this.Range = new RandomValue(Weighting.DynamicRandom, min, max, strategy);
			this.Operands = operands;
			this.PositiveAndNegativeShield = positiveAndNegative;
		}

		public IRandomValueGetter Getter(IRandomValueGenerator random)
		{
			return Range.Getter(random);
		}
	}
}
