/*
 * An equation slot that is filled with spells, with Full reporting its state.
 */
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public interface IEquationElement
    {
        bool Full { get; }
        void Fill(ISpell spell);
    }
}
