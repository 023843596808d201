/*
 * Serializable description of a game level: its reference, its order, its encounters, the allowed
 * spell cast modes, its difficulty and an optional script of signal-triggered lines. The shorter
 * constructor funnels into the full one.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class GameLevel
	{
		public string Reference;
		public int Order;
		public string[] Encounters;
		public string[] SpellCastModes;
		public bool AutoSpawnEncounters;
		public GameDifficulty Difficulty;
		public GameLevelScriptLine[] Script;
		public bool Disabled;

		public GameLevel() { }
		/// <summary>
		/// Shortcut for a level with a single encounter. It allows the Cast, Flip and Combine
		/// modes, auto-spawns encounters and has no script.
		/// </summary>
		public GameLevel(string reference, int order, string encounter, GameDifficulty difficulty)
			: this(reference, order, new string[] { encounter }, new string[] { "Cast", "Flip", "Combine" }, true, difficulty) { }
		public GameLevel(string reference, int order, string[] encounters, string[] spellCastModes, bool autoSpawn, GameDifficulty difficulty, GameLevelScriptLine[] script=null)
		{
			this.Reference = reference;
			this.Order = order;
			this.Encounters = encounters;
			this.SpellCastModes = spellCastModes;
			this.AutoSpawnEncounters = autoSpawn;
			this.Difficulty = difficulty;
			// A null script becomes an empty array, so a level built through this constructor can
			// have Script iterated without a null check.
			this.Script = script != null ? script : new GameLevelScriptLine[0];
		}
	}
}
