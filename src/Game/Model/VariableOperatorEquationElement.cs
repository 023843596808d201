/*
 * Two empty slots filled by a spell: the operator slot takes the spell's operator and the literal
 * slot its value. Each slot can be filled once, and a second fill throws. Until filled, each
 * exposes null and shows "?" or "_".
 */
using System;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class VariableOperatorEquationElement : IEquationElement
    {
        private OperatorEquationElement op;

        public bool Full => op != null;

        public Operator? Operator => op?.Operator;

        public void Fill(ISpell spell)
        {
            if (Full)
            {
                throw new InvalidOperationException();
            }

            op = new OperatorEquationElement(spell.Operator);
        }

        public override string ToString()
        {
            return "?";
        }
    }

    public class VariableLiteralEquationElement : IEquationElement
    {
        private LiteralEquationElement value;

        public int? Value => value?.Value;

        public bool Full => value != null;

        public void Fill(ISpell spell)
        {
            if (Full)
            {
                throw new InvalidOperationException();
            }

            value = new LiteralEquationElement(spell.Value);
        }

        public override string ToString()
        {
            return "_";
        }
    }
}
