using System;

namespace Arithmagic.Game.Model
{
    /// <summary>
    /// A fixed number element, which is always full and cannot be filled by a spell.
    /// </summary>
    public class LiteralEquationElement : IEquationElement
    {
        public LiteralEquationElement(int value)
        {
            Value = value;
        }

        public bool Full => true;

        public int Value { get; private set; }

        public void Fill(ISpell spell)
        {
            // Filling is never valid for a fixed number, so any call throws.
            throw new InvalidOperationException();
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
