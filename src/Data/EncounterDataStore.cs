/*
 * Indexes encounters by Reference so they can be looked up by that key. Load must run before All
 * or Get, and All returns a new list copied from the dictionary's values.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data {
	public class EncounterDataStore : IEncounterDataStore {
		private Dictionary<string, Encounter> encounters;

		public void Load(Encounter[] encounters) {
			this.encounters = new Dictionary<string, Encounter>();
			for (var i = 0; i < encounters.Length; i++) {
				// Dictionary.Add throws ArgumentException if two encounters share a Reference.
				this.encounters.Add(encounters[i].Reference, encounters[i]);
			}
		}

		public List<Encounter> All() {
			return new List<Encounter>(encounters.Values);
		}

		public Encounter Get(string reference) {
			if (!encounters.ContainsKey(reference)) {
				// Unknown references throw, and the message includes the missing reference.
				throw new KeyNotFoundException("Couldn't find encounter: " + reference);
			}
			return encounters[reference];
		}
	}
}
