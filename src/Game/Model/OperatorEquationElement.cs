/*
 * A fixed operator slot. It is always full, so Equation.Fill passes over it, filling it throws,
 * and its text is the operator's fancy representation.
 */
using System;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class OperatorEquationElement : IEquationElement
    {
        public OperatorEquationElement(Operator op)
        {
            Operator = op;
        }

        public bool Full => true;

        public Operator Operator { get; private set; }

        public void Fill(ISpell spell)
        {
            throw new InvalidOperationException();
        }

        public override string ToString()
        {
            return Operator.FancyRepresentation();
        }
    }
}
