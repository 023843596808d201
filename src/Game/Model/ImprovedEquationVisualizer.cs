/*
 * Presents an equation shield to the view in three forms: as a plain string, as a number taken
 * from whichever side of the equation is complete, and as a list of typed tokens. The token list
 * walks the equation's elements in order. Variable slots show their text only when filled, and
 * each variable token carries the most recent filled variable operator as its color key.
 */
using System.Collections.Generic;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class ImprovedEquationVisualizer : IShieldVisualizer
    {
        private readonly Equation equation;

        public ImprovedEquationVisualizer(Equation equation)
        {
            this.equation = equation;
        }

        public string Display
        {
            // Joins each element's own string with single spaces, so an equation of three elements
            // gives text like "a b c".
            get { return string.Join(" ", equation.Elements.Map(e => e.ToString()).ToArray()); }
        }

        public int Value
        {
            get
            {
                // The left side is checked first. If neither side is full the value is 0.
                if (equation.LeftSideFull)
                    return equation.LeftSideValue;

                if (equation.RightSideFull)
                    return equation.RightSideValue;

                return 0;
            }
        }

        public ShieldType ViewType
        {
            get { return ShieldType.Equation; }
        }

        public List<ShieldVisualToken> Tokens
        {
            get
            {
                var tokens = new List<ShieldVisualToken>();
                // Carries forward across elements, so a variable number is colored by the variable
                // operator before it.
                Operator? lastSeenOp = null;
                foreach (var element in equation.Elements)
                {
                    if (element is VariableLiteralEquationElement)
                    {
                        var literal = element as VariableLiteralEquationElement;

                        tokens.Add(new ShieldVisualToken(
                            ShieldVisualTokenType.VariableNumeric,
                            literal.Full ? literal.Value.ToString() : string.Empty,
                            lastSeenOp));
                    }

                    if (element is VariableOperatorEquationElement)
                    {
                        var varOp = element as VariableOperatorEquationElement;
                        // An empty operator slot resets the key to null. Without this, numbers
                        // after an empty slot would take the color of an earlier operator.
                        lastSeenOp = varOp.Full ? varOp.Operator : null;
                        tokens.Add(new ShieldVisualToken(
                            ShieldVisualTokenType.VariableOperator,
                            varOp.Full ? varOp.Operator.Value.FancyRepresentation() : string.Empty,
                            lastSeenOp));
                    }

                    // These checks are separate ifs, not else-ifs, so an element matching none of
                    // the four types adds no token.
                    if (element is LiteralEquationElement)
                    {
                        var literal = element as LiteralEquationElement;
                        // Fixed numbers and operators get no color key. Only variable tokens are
                        // colored.
                        tokens.Add(new ShieldVisualToken(ShieldVisualTokenType.Numeric, literal.Value.ToString()));
                    }

                    if (element is OperatorEquationElement)
                    {
                        var op = element as OperatorEquationElement;
                        tokens.Add(new ShieldVisualToken(
                            ShieldVisualTokenType.Operator,
                            op.Operator.FancyRepresentation()));
                    }
                }

                return tokens;
            }
        }
    }
}
