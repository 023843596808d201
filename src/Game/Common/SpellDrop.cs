/*
 * Ids from a drag-combine: the top spell is reset when combining fails, and the bottom spell's
 * slot receives the result.
 */
namespace Arithmagic.Game.Common
{
    public class SpellDrop
    {
        public readonly int TopSpellId;
        public readonly int BottomSpellId;

        public SpellDrop(int topSpellId, int bottomSpellId)
        {
            TopSpellId = topSpellId;
            BottomSpellId = bottomSpellId;
        }
    }
}
