/*
 * Persists the player's owned item quantities through a serializer created from the class name and
 * version 1. State is held twice: a flat list that is written out on Save, and a dictionary keyed
 * by type and then reference that is used for lookups. GetOrCreate keeps both in step when it adds
 * an entry. Load must run before any other call, because it is what creates both collections.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;
using Arithmagic.Data.Serialization;

namespace Arithmagic.Data
{
    public class PlayerOwnedDataStore : ISerializableStore, IPlayerOwnedDataStore
    {
        [System.Serializable]
        private class PlayerOwnedData
        {
            public PlayerOwned[] Owned;
        }

        private const int VERSION = 1;
        private readonly ISerializer serializer;
        private List<PlayerOwned> allOwned;
        /// <summary>
        /// Indexes the same PlayerOwned objects held in allOwned, so a quantity change made through
        /// either one is saved.
        /// </summary>
        private Dictionary<OwnableType, Dictionary<OwnableReference, PlayerOwned>> ownedByTypeAndReference;

        public PlayerOwnedDataStore(ISerializerFactory serializerFactory)
        {
            this.serializer = serializerFactory.Create(this.GetType().Name, VERSION);
        }

        public void Consume(Ownable cost)
        {
            // Invalid costs are ignored without an error, and no entry is created for them.
            if (!cost.IsValid())
            {
                return;
            }

            var owned = GetOrCreate(cost.TypeEnum, cost.ReferenceEnum);
            owned.Consume(cost.Quantity);
        }

        public void Grant(Ownable reward)
        {
            if (!reward.IsValid())
            {
                return;
            }

            var owned = GetOrCreate(reward.TypeEnum, reward.ReferenceEnum);
            owned.Grant(reward.Quantity);
        }

        /// <summary>
        /// Overwrites the quantity rather than adding to it, and creates the entry if it is
        /// missing.
        /// </summary>
        public void SetQuantity(OwnableType type, OwnableReference reference, int quantity)
        {
            var owned = GetOrCreate(type, reference);
            owned.Quantity = quantity;
        }

        public bool Has(OwnableType type, OwnableReference reference)
        {
            // Returns true once an entry exists, even with a quantity of zero, so any earlier
            // valid Consume, Grant or SetQuantity for that pair makes this true.
            return ownedByTypeAndReference.ContainsKey(type) && ownedByTypeAndReference[type].ContainsKey(reference);
        }

        public PlayerOwned GetOrCreate(OwnableType type, OwnableReference reference)
        {
            ownedByTypeAndReference.TryGetValue(type, out var typeMap);
            if (typeMap == null)
            {
                typeMap = new Dictionary<OwnableReference, PlayerOwned>();
                ownedByTypeAndReference[type] = typeMap;
            }

            ownedByTypeAndReference[type].TryGetValue(reference, out var owned);
            if (owned == null)
            {
                ownedByTypeAndReference[type][reference] = new PlayerOwned(type, reference);
                allOwned.Add(ownedByTypeAndReference[type][reference]);
            }

            return ownedByTypeAndReference[type][reference];
        }

        public void Load()
        {
            var model = this.serializer.Deserialize<PlayerOwnedData>() ?? new PlayerOwnedData();
            allOwned = new List<PlayerOwned>();
            ownedByTypeAndReference = new Dictionary<OwnableType, Dictionary<OwnableReference, PlayerOwned>>();
            if (model.Owned == null)
            {
                return;
            }

            // If the saved data holds duplicate type and reference pairs, the index keeps the
            // later entry while the list keeps both, and both are written back on Save.
            foreach (var owned in model.Owned)
            {
                if (!ownedByTypeAndReference.ContainsKey(owned.TypeEnum))
                {
                    ownedByTypeAndReference[owned.TypeEnum] = new Dictionary<OwnableReference, PlayerOwned>();
                }

                ownedByTypeAndReference[owned.TypeEnum][owned.ReferenceEnum] = owned;
                allOwned.Add(owned);
            }
        }

        public void Save()
        {
            var model = new PlayerOwnedData();
            model.Owned = this.allOwned.ToArray();
            this.serializer.Serialize(model);
        }
    }
}
