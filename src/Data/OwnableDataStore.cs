/*
 * Indexes a loaded array of ownables two ways, by reference and by type, for lookup and
 * enumeration.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public class OwnableDataStore : IOwnableDataStore
    {
        private Dictionary<OwnableReference, Ownable> ownablesByReference;
        private Dictionary<OwnableType, List<Ownable>> ownablesByType;

        public OwnableDataStore()
        {
        }

        /// <summary>
        /// Must run before any query. It replaces both indexes, so a reload discards earlier data.
        /// A repeated reference keeps only the last ownable in the reference index, while every
        /// copy stays in its type list.
        /// </summary>
        public void Load(Ownable[] ownables)
        {
            ownablesByReference = new Dictionary<OwnableReference, Ownable>();
            ownablesByType = new Dictionary<OwnableType, List<Ownable>>();
            foreach (Ownable ownable in ownables) {
                ownablesByReference[ownable.ReferenceEnum] = ownable;
                if (!ownablesByType.ContainsKey(ownable.TypeEnum)) {
                    ownablesByType[ownable.TypeEnum] = new List<Ownable>();
                }

                ownablesByType[ownable.TypeEnum].Add(ownable);
            }
        }

        /// <summary>
        /// Returns the dictionary's live value collection, not a copy.
        /// </summary>
        public IEnumerable<Ownable> All()
        {
            return ownablesByReference.Values;
        }

        public IEnumerable<Ownable> AllByType(OwnableType type)
        {
            // A type with no loaded ownables throws KeyNotFoundException instead of returning an
            // empty list; Get does the same for an unknown reference.
            return ownablesByType[type];
        }

        public Ownable Get(OwnableReference reference)
        {
            return ownablesByReference[reference];
        }
    }
}
