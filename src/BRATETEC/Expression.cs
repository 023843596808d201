/*
 * Holds one binary arithmetic node: two IOperand children and an operator. It evaluates and prints
 * itself recursively through the IOperand interface, so expressions nest as trees whose leaves are
 * LiteralValue objects.
 */
using BRATETEC;

namespace BRATETEC
{
    public class Expression : IOperand
    {
        private readonly IOperand x;
        private readonly IOperand y;
        private readonly Operator op;

        public Expression(int x, Operator op, int y)
        {
            this.x = new LiteralValue(x);
            this.y = new LiteralValue(y);
            this.op = op;
        }

        public Expression(IOperand x, Operator op, IOperand y)
        {
            this.x = x;
            this.y = y;
            this.op = op;
        }

        public IOperand X {
            get {
                return this.x;
            }
        }

        public IOperand Y {
            get {
                return this.y;
            }
        }

        /// <summary>
        /// Recomputed on every read by asking both children for their values, so a deep tree is
        /// walked again each time and nothing is cached.
        /// </summary>
        public int Answer {
            get {
                return this.op.Evaluate(x.Value(), y.Value());
            }
        }

        public int Value() {
            return this.Answer;
        }

        public bool IsLiteral() {
            return false;
        }

        public bool HasOperator() {
            return true;
        }

        public Operator GetOperator()
        {
            return op;
        }

        public override string ToString()
        {
            string x = this.FormatOperand(this.x);
            string y = this.FormatOperand(this.y);

            return x + ' ' + this.op.Representation() + ' ' + y;
        }

        private string FormatOperand(IOperand operand)
        {
            // Parentheses are left off literals, operands with no operator, and a child that uses
            // this same commutative operator. Every other nested expression is wrapped, so the
            // output reads 2 - (3 - 1) and (2 + 3) x 4, while 1 + 2 + 3 stays bare.
            if (operand.IsLiteral() || !operand.HasOperator() || (operand.GetOperator() == op && op.IsCommutative())) {
                return operand.ToString();
            }

            return '(' + operand.ToString() + ')';
        }
    }
}
