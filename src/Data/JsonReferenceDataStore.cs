/*
 * Serves reference data parsed from JSON through Unity's JsonUtility into a ReferenceData object.
 * Load must run first, and each property then returns the matching array from that object. Spells
 * is the one property not read from JSON, and it returns an empty array.
 */
using Arithmagic.Data.Models;
using UnityEngine;

namespace Arithmagic.Data {
	public class JsonReferenceDataStore : IReferenceDataStore {
		private ReferenceData data;

		public Ownable[] Ownables {
			get {
				return data.Ownables;
			}
		}

		public ManaPool[] ManaPools {
			get {
				return data.ManaPools;
			}
		}

		public GameLevel[] GameLevels {
			get {
				return data.GameLevels;
			}
		}

		public Enemy[] Enemies { 
			get {
				return data.Enemies;
			}
		}

		public Encounter[] Encounters {
			get {
				return data.Encounters;
			}
		}

		public string[] SurvivalModeEncounters {
			get {
				return data.SurvivalModeEncounters;
			}
		}

		public EnemyDrop[] EnemyDrops {
			get {
				return data.EnemyDrops;
			}
		}

		public ViewMapping[] ViewMappings {
			get {
				return data.ViewMappings;
			}
		}

		public Purchase[] Purchases {
			get {
				return data.Purchases;
			}
		}

		public Achievement[] Achievements {
			get {
				return data.Achievements;
			}
		}

		public Spell[] Spells {
			get {
				// Spells are not read from the JSON, so this store always returns no spells.
				return new Spell[] { };
			}
		}

		/// <summary>
		/// Load the specified json.
		/// </summary>
		/// <param name="json">The JSON string to parse the JSON from.</param>
		public void Load(string json) {
			// Replaces all previously loaded data; until this runs, data is null and every
			// property except Spells throws.
			data = JsonUtility.FromJson<ReferenceData>(json);
		}
	}
}
