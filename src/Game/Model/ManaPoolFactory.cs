/*
 * Builds mana pools in two ways: from a stored pool definition named by reference, or from the
 * spells the player has put in use. Both read the spawn gap in milliseconds from the player's
 * owned attribute, creating it if absent. Both give the spell generator an effect generator backed
 * by the owned-item store.
 */
using System;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Model
{
    public class ManaPoolFactory : IManaPoolFactory
    {
        /// <summary>
        /// Capacity ceiling for pools built from the player's inventory.
        /// </summary>
        private const int MAX_SPELLS = 8;
        private readonly IManaPoolDataStore manaPoolDataStore;
        private readonly IPlayerOwnedDataStore playerOwnedDataStore;
        private readonly IPlayerSpellDataStore playerSpellDataStore;
        private readonly ISpellDataStore spellDataStore;

        [Construct]
        public ManaPoolFactory(IManaPoolDataStore manaPoolDataStore, IPlayerOwnedDataStore playerOwnedDataStore,
            IPlayerSpellDataStore playerSpellDataStore, ISpellDataStore spellDataStore)
        {
            this.manaPoolDataStore = manaPoolDataStore;
            this.playerOwnedDataStore = playerOwnedDataStore;
            this.playerSpellDataStore = playerSpellDataStore;
            this.spellDataStore = spellDataStore;
        }

        public IManaPool Get(string reference, IRandomValueGenerator random, DateTime? pausedTime)
        {
            // In this path the capacity comes from the stored definition, not from MAX_SPELLS.
            var dbManaPool = manaPoolDataStore.Get(reference);
            var spellGenerationTimeMillis =
                playerOwnedDataStore.GetOrCreate(OwnableType.PlayerAttribute, OwnableReference.SpellGenerationTimeMilliseconds).Quantity;

            ISpellEffectGenerator effectGenerator = new SpellEffectGenerator(playerOwnedDataStore);
            var spellGenerator = dbManaPool.SpellGenerator(random, effectGenerator);

            return new ManaPool(spellGenerator, spellGenerationTimeMillis, dbManaPool.MaximumSpells, pausedTime);
        }

        public IManaPool GetFromInventory(IRandomValueGenerator random, DateTime? pausedTime)
        {
            var spellGenerationTimeMillis =
                playerOwnedDataStore.GetOrCreate(OwnableType.PlayerAttribute, OwnableReference.SpellGenerationTimeMilliseconds).Quantity;


            ISpellEffectGenerator effectGenerator = new SpellEffectGenerator(playerOwnedDataStore);

            var playerSpells = playerSpellDataStore.AllInUse();
            // Capacity is the total quantity in use across all spells, capped at MAX_SPELLS. For
            // example, 3 + 4 + 5 = 12 becomes 8.
            var count = 0;
            foreach (var spell in playerSpells)
            {
                count += spell.QuantityInUse;
            }

            count = Math.Min(count, MAX_SPELLS);
            ISpellGenerator spellGenerator = new PlayerSpellGenerator(playerSpells, random, effectGenerator, spellDataStore);

            return new ManaPool(spellGenerator, spellGenerationTimeMillis, count, pausedTime);
        }
    }
}
