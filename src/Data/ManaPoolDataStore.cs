using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data {
	/// <summary>
	/// Mana pools indexed by unique reference.
	/// </summary>
	public class ManaPoolDataStore : IManaPoolDataStore {
		private Dictionary<string, ManaPool> manaPools;

		/// <summary>
		/// Load the array of ManaPools into the store.
		/// </summary>
		/// <param name="manaPools">The array of ManaPool data objects to use.</param>
		public void Load(ManaPool[] manaPools) {
			this.manaPools = new Dictionary<string, ManaPool>();
			foreach (var manaPool in manaPools) {
				// A duplicate reference throws ArgumentException from Add.
				this.manaPools.Add(manaPool.Reference, manaPool);
			}
		}

		/// <summary>
		/// Given a mana pool reference, returns that mana pool.
		/// </summary>
		/// <param name="reference">The mana pool reference to get.</param>
		public ManaPool Get(string reference) {
			// An unknown reference throws KeyNotFoundException.
			return manaPools[reference];
		}

	}
}
