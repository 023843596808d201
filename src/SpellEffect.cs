/*
 * Immutable pairing of a spell type with an integer magnitude.
 */
namespace Arithmagic
{
    public class SpellEffect
    {
        public readonly SpellType Type;
        public readonly int Magnitude;

        public SpellEffect(SpellType type, int magnitude)
        {
            Type = type;
            Magnitude = magnitude;
        }
    }
}
