/*
 * An equation operand that starts empty and is filled later. It keeps the value it was made from
 * so a fill can be checked. Reading the value of an empty variable throws, and a variable never
 * reports itself as literal or as holding an operator.
 */
using System;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class Variable : IOperand
    {
        public const string EMPTY_INDICATOR = "_";

        /// <summary>
        /// Null until Fill is called. This is the only state that changes after construction.
        /// </summary>
        private int? filledValue;
        private readonly LiteralValue original;

        public Variable(LiteralValue literal)
        {
            original = literal;
        }

        public bool Full
        {
            get { return filledValue != null; }
        }

        /// <summary>
        /// Compares the filled value with the original. It throws while the variable is empty, so
        /// check Full first.
        /// </summary>
        public bool Correct
        {
            get { return Value() == original.Value(); }
        }

        public int OriginalValue()
        {
            return original.Value();
        }

        public int Value()
        {
            if (filledValue == null)
                throw new InvalidOperationException("Empty variable does not have value");
            return filledValue.Value;
        }

        public bool IsLiteral()
        {
            return false;
        }

        public bool HasOperator()
        {
            return false;
        }

        public Operator GetOperator()
        {
            throw new InvalidOperationException("Variable value does not have an operator.");
        }

        /// <summary>
        /// An empty variable prints the placeholder "_" instead of a number.
        /// </summary>
        public override string ToString()
        {
            return Full ? filledValue.ToString() : EMPTY_INDICATOR;
        }

        public void Fill(int value)
        {
            // There is no guard, so a later fill overwrites an earlier one.
            filledValue = value;
        }
    }
}
