/*
 * Keeps the loaded drop array and answers lookups by scanning all of it for drops whose
 * EnemyReference matches.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data {
	public class EnemyDropDataStore : IEnemyDropDataStore {
		private EnemyDrop[] enemyDrops;

		public void Load(EnemyDrop[] enemyDrops) {
			this.enemyDrops = enemyDrops;
		}

		public IList<EnemyDrop> Get(string reference) {
			var dropsForEnemy = new List<EnemyDrop>();

			foreach (var enemyDrop in enemyDrops) {
				if (enemyDrop.EnemyReference == reference) {
					dropsForEnemy.Add(enemyDrop);
				}
			}

			// Returns an empty list when no drop matches.
			return dropsForEnemy;
		}
	}
}
