/*
 * Indexes loaded spells by reference for lookup and enumeration.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public class SpellDataStore : ISpellDataStore
    {
        private Dictionary<OwnableReference, Spell> spellsByReference;

        public SpellDataStore()
        {
        }

        /// <summary>
        /// Must run before Get or All; a repeated reference keeps the last spell loaded.
        /// </summary>
        public void Load(Spell[] spells)
        {
            spellsByReference = new Dictionary<OwnableReference, Spell>();
            foreach (Spell spell in spells) {
                spellsByReference[spell.ReferenceEnum] = spell;
            }
        }

        /// <summary>
        /// An unknown reference throws KeyNotFoundException.
        /// </summary>
        public Spell Get(OwnableReference reference)
        {
            return spellsByReference[reference];
        }

        public IEnumerable<Spell> All()
        {
            return spellsByReference.Values;
        }
    }
}
