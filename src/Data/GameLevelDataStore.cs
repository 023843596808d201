using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data {
	public class GameLevelDataStore : IGameLevelDataStore {
		private GameLevel[] levels;

		/// <summary>
		/// Load the specified levels. This method will ignore all levels marked as disabled.
		/// </summary>
		/// <param name="levels">The array of Levels to use.</param>
		public void Load(GameLevel[] levels) {
			var enabledLevels = new List<GameLevel>();
			foreach (var level in levels) {
				if (!level.Disabled) {
					enabledLevels.Add(level);
				}
			}
			
			// List.Sort is not stable, so levels with equal Order may come back in any order.
			enabledLevels.Sort((level1, level2) => level1.Order.CompareTo(level2.Order));

			this.levels = enabledLevels.ToArray();
		}

		/// <summary>
		/// Returns all enabled levels of the given difficulty.
		/// </summary>
		/// <param name="difficulty">The game difficulty to filter on.</param>
		public IEnumerable<GameLevel> All(GameDifficulty difficulty) {
			// Where is the project's own (ListExtensions), which builds the list right away.
			return levels.Where(level => level.Difficulty == difficulty);
		}

		/// <summary>
		/// Get the specified level by reference.
		/// </summary>
		/// <param name="reference">The level's reference code.</param>
		public GameLevel Get(string reference) {
			for (var i = 0; i < levels.Length; i++) {
				if (levels[i].Reference == reference) {
					return levels[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the level's zero-based position within its difficulty by Order, or -1 when it is
		/// disabled or missing.
		/// </summary>
		public int GetIndex(GameLevel level) {
			var i = 0;
			foreach (var otherLevel in All(level.Difficulty)) {
				if (otherLevel.Reference == level.Reference) {
					return i;
				}
				i++;
			}
			return -1;
		}
	}
}
