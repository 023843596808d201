/*
 * Shows a stacking shield's value as an equation. The value is stored on its own. The tokens come
 * from an ImprovedEquationVisualizer over the same equation, rebuilt on each read. Display joins
 * the token texts with spaces, so empty variable slots appear as empty strings.
 */
using System.Collections.Generic;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class StackingEquationShieldVisualizer : IShieldVisualizer
    {
        private readonly int value;
        private readonly Equation equation;

        public StackingEquationShieldVisualizer(int value, Equation equation)
        {
            this.value = value;
            this.equation = equation;
        }

        public string Display
        {
            get
            {
                return string.Join(" ", Tokens.Map(token => token.Value).ToArray());
            }
        }

        public int Value
        {
            get { return value; }
        }

        public ShieldType ViewType
        {
            get { return ShieldType.StackingEquation; }
        }

        public List<ShieldVisualToken> Tokens
        {
            get { return new ImprovedEquationVisualizer(equation).Tokens; }
        }
    }
}
