/*
 * Contract for moving spell quantities between a pool and a deck by OwnableReference, with bool
 * results for add and remove, plus Save and Reset.
 */
using System.Collections.Generic;

namespace Arithmagic.DeckBuilder.Model
{
    public interface IDeckBuilderLogic
    {
        IEnumerable<PoolSpell> Pool { get; }
        IEnumerable<DeckSpell> Deck { get; }
        bool Saveable { get; }
        int MinimumInDeck { get; }
        bool AddToDeck(OwnableReference spell, int quantityToAdd);
        bool RemoveFromDeck(OwnableReference spell, int quantityToRemove);
        void Save();
        void Reset();
    }
}
