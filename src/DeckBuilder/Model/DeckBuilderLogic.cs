using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.DeckBuilder.Model
{
    /// <summary>
    /// Keeps the number of copies of each owned spell in the working deck; Save writes them to the
    /// spells' QuantityInUse, which the mana pool deals from.
    /// </summary>
    public class DeckBuilderLogic : IDeckBuilderLogic
    {
        /// <summary>
        /// The mana pool holds up to eight spells at once (ManaPoolFactory), so a deck must fill it.
        /// </summary>
        private const int MINIMUM_IN_DECK = 8;

        private readonly IPlayerSpellDataStore spellData;
        private readonly Dictionary<OwnableReference, int> inDeck = new Dictionary<OwnableReference, int>();

        [Construct]
        public DeckBuilderLogic(IPlayerSpellDataStore spellData)
        {
            this.spellData = spellData;
            Reset();
        }

        public IEnumerable<PoolSpell> Pool
        {
            get
            {
                var pool = new List<PoolSpell>();
                foreach (PlayerSpell spell in spellData.AllOwned())
                {
                    if (spell.Quantity > 0)
                    {
                        pool.Add(new PoolSpell { Reference = spell.ReferenceEnum, New = spell.New, DeckQuantity = inDeck[spell.ReferenceEnum], TotalQuantity = spell.Quantity });
                    }
                }
                return pool;
            }
        }

        public IEnumerable<DeckSpell> Deck
        {
            get
            {
                var deck = new List<DeckSpell>();
                foreach (var entry in inDeck)
                {
                    if (entry.Value > 0)
                    {
                        deck.Add(new DeckSpell { Reference = entry.Key, Quantity = entry.Value });
                    }
                }
                return deck;
            }
        }

        public bool Saveable
        {
            get
            {
                int total = 0;
                foreach (int quantity in inDeck.Values)
                {
                    total += quantity;
                }
                return total >= MinimumInDeck;
            }
        }

        public int MinimumInDeck { get { return MINIMUM_IN_DECK; } }

        /// <summary>
        /// Refused when the deck would hold more copies than the player owns.
        /// </summary>
        public bool AddToDeck(OwnableReference spell, int quantityToAdd)
        {
            PlayerSpell owned = spellData.Get(spell);
            int current;
            inDeck.TryGetValue(spell, out current);
            if (owned == null || quantityToAdd <= 0 || current + quantityToAdd > owned.Quantity)
            {
                return false;
            }

            inDeck[spell] = current + quantityToAdd;
            return true;
        }

        /// <summary>
        /// Refused when the deck holds fewer copies than that.
        /// </summary>
        public bool RemoveFromDeck(OwnableReference spell, int quantityToRemove)
        {
            if (!inDeck.ContainsKey(spell) || quantityToRemove <= 0 || inDeck[spell] < quantityToRemove)
            {
                return false;
            }

            inDeck[spell] -= quantityToRemove;
            return true;
        }

        /// <summary>
        /// Does nothing while the deck is not saveable. Saved spells are no longer new.
        /// </summary>
        public void Save()
        {
            if (!Saveable)
            {
                return;
            }

            foreach (PlayerSpell spell in spellData.AllOwned())
            {
                spell.QuantityInUse = inDeck[spell.ReferenceEnum];
                spell.New = false;
            }
        }

        public void Reset()
        {
            inDeck.Clear();
            foreach (PlayerSpell spell in spellData.AllOwned())
            {
                inDeck[spell.ReferenceEnum] = spell.QuantityInUse;
            }
        }
    }
}
