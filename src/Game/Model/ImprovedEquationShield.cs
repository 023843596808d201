/*
 * A shield wrapping an Equation whose empty slots spells fill. Each hit passes the spell to
 * Equation.Fill, and the shield breaks once every element is full. It counts as correctly broken
 * only if both sides then evaluate equal, and only a shield created first can be perfectly broken
 * on the first try.
 */
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class ImprovedEquationShield : IShield
    {
        private readonly int id;
        private readonly bool first;
        private readonly Equation equation;

        public ImprovedEquationShield(int id, Equation equation, bool first)
        {
            this.id = id;
            this.equation = equation;
            this.first = first;
        }

        public IShieldVisualizer Visualizer => new ImprovedEquationVisualizer(equation);
        public bool Full => equation.Full;
        public int Id => id;

        public void FlushHits()
        {
        }

        public ShieldHitResult Hit(ISpell spell)
        {
            equation.Fill(spell);
            // No remainder is ever reported, so no stacking shield is created.
            return new ShieldHitResult(0);
        }

        public bool IsBroken()
        {
            return equation.Full;
        }

        public bool PerfectlyBrokenOnFirstTry()
        {
            return IsCorrectlyBroken() && first;
        }

        public bool IsCorrectlyBroken()
        {
            if (!Full)
            {
                return false;
            }

            return equation.LeftEqualsRight();
        }

        public bool WouldBreakOnFlush()
        {
            return equation.Full;
        }
    }
}
