/*
 * Wraps a single integer as the leaf operand of an expression tree and reports itself as a literal
 * with no operator.
 */
using System;
using BRATETEC;

namespace BRATETEC
{
    public class LiteralValue : IOperand
    {
        private int val;

        public LiteralValue(int val) {
            this.val = val;
        }

        public int Value() {
            return this.val;
        }

        public bool IsLiteral() {
            return true;
        }

        public bool HasOperator() {
            return false;
        }

        /// <summary>
        /// Callers check HasOperator or IsLiteral before calling this; Expression.FormatOperand
        /// does so.
        /// </summary>
        public Operator GetOperator() {
            throw new InvalidOperationException("Literal value does not have an operator.");
        }

        public override string ToString() {
            return val + "";
        }
    }
}
