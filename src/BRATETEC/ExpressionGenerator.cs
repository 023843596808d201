using System;

namespace BRATETEC
{
    /// <summary>
    /// Builds random expression trees with a random operand count between minOperands and
    /// maxOperands, both inclusive.
    /// </summary>
    public class ExpressionGenerator
    {
        private readonly ILiteralValueGenerator litValGen;
        private readonly OperatorPicker opPicker;
        private readonly int minOperands;
        private readonly int maxOperands;
        private readonly Random rand;

        public ExpressionGenerator(ILiteralValueGenerator litValGen, OperatorPicker opPicker, int minOperands = 2, int maxOperands = 2)
        {
            this.litValGen = litValGen;
            this.opPicker = opPicker;
            this.minOperands = minOperands;
            this.maxOperands = maxOperands;
            this.rand = new Random();
        }

        public Expression Get()
        {
            // Note: Max is exclusive.
            int operands = rand.Next(this.minOperands, this.maxOperands+1);

            // The cast fails when the count drawn is below 2, because MakeOperand then returns a
            // literal.
            return (Expression)this.MakeOperand(operands);
        }

    	/// <summary>
    	/// The operand count is split between the subtrees, the left side taking the extra one. For
    	/// example, 5 splits into 3 and 2.
    	/// </summary>
    	public IOperand MakeOperand(int numOperands = 0)
    	{
            if(numOperands < 2) {
                return litValGen.Get();
            }

            Operator op = this.opPicker.Get();

            // if we chose div, it'd be very hard to generate
            // a situation where we have: op, litValGen, div-subtree
            if(op == Operator.Division && numOperands > 2)
                op = this.opPicker.GetWithout(Operator.Division);

            if(op == Operator.Division)
            {
                IOperand child = MakeOperand(1);
                // A zero divisor is drawn again, so that the expression has a value.
                while (child.Value() == 0)
                    child = MakeOperand(1);
                // force litValGen value to be multiple of child for div

                int n = this.litValGen.Get().Value() * child.Value();

                LiteralValue r = new LiteralValue(n);
                return new Expression(r, op, child);
            }

        	return new Expression(
        		MakeOperand((int)Math.Max(0, Math.Ceiling((float)numOperands/2))),
        		op,
        		MakeOperand((int)Math.Max(0, Math.Floor((float)numOperands/2))));
        }
    }
}
