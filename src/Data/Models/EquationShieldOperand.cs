/*
 * Describes an equation shield operand. The constructor wraps min and max in a dynamically
 * weighted RandomValue that uses the default strategy, and also sets a sign flag.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class EquationShieldOperand
	{
		public bool PositiveAndNegative;
		public RandomValue Value;

		public EquationShieldOperand() { }

		public EquationShieldOperand(int min, int max, bool positiveAndNegative=false)
		{
			this.Value = new RandomValue(Weighting.DynamicRandom, min, max, new DefaultRandomStrategy());
			this.PositiveAndNegative = positiveAndNegative;
		}
	}
}
