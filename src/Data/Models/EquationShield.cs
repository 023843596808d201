/*
 * Serializable data holder for an equation shield: counts of variables and operands, the operator
 * strings and one operand description. The parameterless constructor lets a deserializer build it
 * empty.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class EquationShield
	{
		public int NumVariables;
		public int NumOperands;
		public string[] Operators;
		public EquationShieldOperand Operands;

		public EquationShield() { }

		public EquationShield(int numVariables, int numOperands, string[] operators, EquationShieldOperand operands)
		{
			this.NumVariables = numVariables;
			this.NumOperands = numOperands;
			this.Operators = operators;
			this.Operands = operands;
		}
	}
}
