/*
 * Serializable shield description holding an operand count, a RandomValue range and the spell
 * chances usable as operands. Getter hands the random source straight to the range's own getter.
 */
using System;
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
	[Serializable]
	public class ImprovedEquationShield
	{
        public int NumOperands;
        public RandomValue Range;
		public SpellChance[] Operands;

		public ImprovedEquationShield() { }

		public ImprovedEquationShield(int numOperands, RandomValue range, SpellChance[] operands)
		{
			NumOperands = numOperands;
			Range = range;
			Operands = operands;
		}

		public IRandomValueGetter Getter(IRandomValueGenerator random)
		{
			return Range.Getter(random);
		}
	}
}
