/*
 * Keeps the player's spells in one list, which is loaded from and saved through a serializer built
 * from the class name and version 1. A spell is found by a linear scan for its reference. The
 * grant paths look the spell up, create and append it when it is absent, then raise the owned
 * quantity and, depending on the path, the in-use quantity. Load must run before other calls,
 * because it creates the list.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;
using Arithmagic.Data.Serialization;

namespace Arithmagic.Data
{
    public class PlayerSpellDataStore : ISerializableStore, IPlayerSpellDataStore
    {
        [System.Serializable]
        private class PlayerSpellData
        {
            public PlayerSpell[] Spells;
        }

        private const int VERSION = 1;
        private readonly ISerializer serializer;
        private List<PlayerSpell> allOwned;

        public PlayerSpellDataStore(ISerializerFactory serializerFactory)
        {
            this.serializer = serializerFactory.Create(this.GetType().Name, VERSION);
        }

        public List<PlayerSpell> AllOwned()
        {
            // Returns the stored list itself, so any change a caller makes to it reaches Save.
            return this.allOwned;
        }

        public List<PlayerSpell> AllInUse()
        {
            var allInUse = new List<PlayerSpell>();
            foreach (var spell in this.allOwned)
            {
                // A spell with both in-use and free quantities above zero appears in this list and
                // also in AllFree.
                if (spell.QuantityInUse > 0)
                {
                    allInUse.Add(spell);
                }
            }

            return allInUse;
        }

        public List<PlayerSpell> AllFree()
        {
            var allFree = new List<PlayerSpell>();
            foreach (var spell in this.allOwned)
            {
                if (spell.QuantityFree > 0)
                {
                    allFree.Add(spell);
                }
            }

            return allFree;
        }

        public void Grant(Spell reward)
        {
            if (!reward.IsValid())
            {
                return;
            }

            var spell = Get(reward.ReferenceEnum);
            if (spell == null)
            {
                spell = Create(reward.ReferenceEnum);
            }

            // Only auto-slotted rewards count as in use, and QuantityInUse is raised before Grant
            // is applied.
            if (reward.AutoSlot)
            {
                spell.QuantityInUse += reward.Quantity;
            }

            spell.Grant(reward.Quantity);
        }

        public void GrantSpell(Ownable reward)
        {
            if (!reward.IsValid())
            {
                return;
            }

            var spell = Get(reward.ReferenceEnum);
            if (spell == null)
            {
                spell = Create(reward.ReferenceEnum);
            }

            // Unlike Grant, this always marks the whole quantity as in use. For example, a
            // quantity of 3 raises QuantityInUse by 3 before 3 is passed to Grant.
            spell.QuantityInUse += reward.Quantity;
            spell.Grant(reward.Quantity);
        }

        public void Load()
        {
            var model = this.serializer.Deserialize<PlayerSpellData>() ?? new PlayerSpellData();
            this.allOwned = new List<PlayerSpell>();
            if (model.Spells == null)
            {
                return;
            }

            foreach (var spell in model.Spells)
            {
                this.allOwned.Add(spell);
            }
        }

        public void Save()
        {
            var model = new PlayerSpellData();
            model.Spells = this.allOwned.ToArray();
            this.serializer.Serialize(model);
        }

        public PlayerSpell Get(OwnableReference reference)
        {
            PlayerSpell playerSpell = null;
            foreach (var spell in this.allOwned)
            {
                // Returns the first match, so if the saved data holds duplicate references, the
                // later ones are never found. Returns null when nothing matches.
                if (spell.ReferenceEnum == reference)
                {
                    playerSpell = spell;
                    break;
                }
            }

            return playerSpell;
        }

        private PlayerSpell Create(OwnableReference reference)
        {
            var spell = new PlayerSpell(reference);
            this.allOwned.Add(spell);
            return spell;
        }
    }
}
