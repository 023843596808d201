/*
 * A spell carries an operator, an effect, a reference, a type, an int value and an id, and can be
 * flipped.
 */
namespace Arithmagic.Game.Model
{
    public interface ISpell
    {
        BRATETEC.Operator Operator { get; }
        SpellEffect Effect { get; }
        OwnableReference Reference { get; }
        SpellType Type { get; }
        int Value { get; }
        int Id { get; }
        void Flip();
    }
}
