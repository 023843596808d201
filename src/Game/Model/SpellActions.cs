/*
 * Holds pending spell requests: at most one combination and one flip. Each Queue call overwrites
 * the earlier request instead of adding to a list. Clear resets both to null. The request commands
 * fill this object, and it is shared through injection.
 */
using Arithmagic.Game.Common;

namespace Arithmagic.Game.Model
{
    public interface ISpellActions
    {
        SpellDrop RequestedCombination { get; }
        int? RequestedFlip { get; }
        void Clear();
        void QueueFlip(int spellId);
        void QueueCombine(SpellDrop spellDrop);
    }

    public class SpellActions : ISpellActions
    {
        public SpellDrop RequestedCombination { get; private set; }
        public int? RequestedFlip { get; private set; }

        public void Clear()
        {
            RequestedFlip = null;
            RequestedCombination = null;
        }

        public void QueueCombine(SpellDrop spellDrop)
        {
            RequestedCombination = spellDrop;
        }

        public void QueueFlip(int spellId)
        {
            RequestedFlip = spellId;
        }
    }
}
