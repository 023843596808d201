/*
 * Holds an ordered list of equation elements, split by the first Equation operator into a left and
 * a right side. Fill gives one spell to the first two unfilled elements. Evaluate computes a side
 * that is either one literal, or literal, operator, literal, where the operator and second literal
 * may be variable slots once filled. LeftEqualsRight compares the two sides' values. It throws
 * through Validate when a side still has an empty slot or has an unsupported length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class Equation
    {
        private readonly List<IEquationElement> elements;
        private readonly int equalSignIndex;

        public Equation(List<IEquationElement> elements)
        {
            this.elements = elements;
            // Found once at construction; the side ranges below rely on an Equation operator being
            // present.
            this.equalSignIndex = this.elements.FindIndex(element => element is OperatorEquationElement opElement && opElement.Operator == Operator.Equation);
        }

        public bool Full => elements.TrueForAll(element => element.Full);

        public int RightSideValue
        {
            get
            {
                var rightSide = elements.GetRange(equalSignIndex + 1, elements.Count - equalSignIndex - 1);
                return Evaluate(rightSide);
            }
        }

        public IEnumerable<IEquationElement> Elements => elements;

        public bool LeftSideFull => LeftSide.TrueForAll(element => element.Full);

        public int LeftSideValue => Evaluate(LeftSide);
        public bool RightSideFull => RightSide.TrueForAll(element => element.Full);

        private List<IEquationElement> LeftSide => elements.GetRange(0, equalSignIndex);
        private List<IEquationElement> RightSide => elements.GetRange(equalSignIndex + 1, elements.Count - equalSignIndex - 1);

        public void Fill(ISpell spell)
        {
            // Despite its name, this is the first unfilled element of any kind, and the next line
            // takes the next unfilled one after it. With fewer than two empty slots nothing is
            // filled.
            var emptyOperator = elements.Find(element => !element.Full);
            var emptyValue = elements.Find(element => !element.Full && element != emptyOperator);
            if (emptyOperator == null || emptyValue == null)
            {
                return;
            }

            // The same spell fills both slots: a variable operator takes its operator, a variable
            // literal its value.
            emptyOperator.Fill(spell);
            emptyValue.Fill(spell);
        }

        public bool LeftEqualsRight()
        {
            return LeftSideValue == RightSideValue;
        }

        private int Evaluate(List<IEquationElement> elements)
        {
            Validate(elements);

            // The first element of a side is cast directly, so it must be a fixed literal, never a
            // variable slot.
            var firstValue = ((LiteralEquationElement) elements[0]).Value;

            if (elements.Count == 1)
            {
                return firstValue;
            }

            // Validate has already ensured every element is full, so the nullable Value reads are
            // set. For example, [6, ×, 2] evaluates to 12.
            var op = elements[1] is VariableOperatorEquationElement variableOp ? variableOp.Operator.Value : ((OperatorEquationElement) elements[1]).Operator;
            var secondValue = elements[2] is VariableLiteralEquationElement variableValue ? variableValue.Value.Value : ((LiteralEquationElement) elements[2]).Value;

            return op.Evaluate(firstValue, secondValue);
        }

        private void Validate(List<IEquationElement> elements)
        {
            // The length check comes first, so a two-element side is rejected before fullness or
            // the operator position are checked.
            if (elements.Count != 3 && elements.Count != 1)
            {
                throw new NotImplementedException("Unable to evaluate other than 3 equation elements.");
            }

            var hasEmpty = false;
            foreach (var element in elements)
            {
                if (!element.Full)
                {
                    hasEmpty = true;
                }
            }

            if (hasEmpty)
            {
                throw new InvalidOperationException("Unable to evaluate with variables");
            }

            // A single-literal side has no operator to check.
            if (elements.Count < 2)
            {
                return;
            }

            if (!(elements[1] is OperatorEquationElement) && !(elements[1] is VariableOperatorEquationElement))
            {
                throw new ArgumentException("The second equation element must be an operator.");
            }
        }
    }
}
