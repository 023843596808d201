/*
 * Groups enemies by Reference into lists sorted by Level, so one reference can have several level
 * variants. Get picks a variant by a 1-based level, and GetRandomReference picks a reference
 * uniformly. Load must run first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data {
	public class EnemyDataStore : IEnemyDataStore {
		private Dictionary<string, List<Enemy>> enemies;

		private Random random;

		private class EnemyComparer : IComparer<Enemy> {

			public int Compare(Enemy x, Enemy y) {
				return x.Level.CompareTo(y.Level);
			}

		}
			
		/// <summary>
		/// Load the specified enemies.
		/// </summary>
		/// <param name="enemies">The array of Enemy data objects to use.</param>
		public void Load(Enemy[] enemies) {
			this.enemies = new Dictionary<string, List<Enemy>>();
			this.random = new Random();

			foreach (var enemy in enemies) {
				if (!this.enemies.ContainsKey(enemy.Reference)) {
					this.enemies[enemy.Reference] = new List<Enemy>();
				}
				this.enemies[enemy.Reference].Add(enemy);
			}

			foreach (var keyValue in this.enemies) {
				// Sorting by Level ascending makes the list index follow the level order that Get
				// relies on.
				keyValue.Value.Sort(new EnemyComparer());
			}
		}

		public Enemy Get(string reference, int level = 1) {
			if (!enemies.ContainsKey(reference)) {
				// Unknown references return null instead of throwing.
				return null;
			}
			// The 1-based level is clamped into range: level 0 gives index 0, and level 5 with
			// three variants gives index 2.
			return enemies[reference][Math.Min(enemies[reference].Count - 1, Math.Max(0, level - 1))];
		}

		public string GetRandomReference() {
			// Picks uniformly among the distinct references; it throws if no enemies were loaded.
			return new List<string>(enemies.Keys)[random.Next(enemies.Count)];
		}
	}
}
