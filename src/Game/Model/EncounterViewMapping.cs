/*
 * Turns an encounter reference into the resource path of its battle-zone prefab. It reads the view
 * mapping store and falls back to a default prefab when the encounter has no mapping.
 */
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Model
{
    public class EncounterViewMapping: IEncounterViewMapping
    {
        private const string DEFAULT_ENCOUNTER_PREFAB = "Forest1";
        private readonly IViewMappingDataStore viewMappingDataStore;

        public EncounterViewMapping(IViewMappingDataStore viewMappingDataStore)
        {
            this.viewMappingDataStore = viewMappingDataStore;
        }

        public string GetPrefabPath(string encounterReference)
        {
            var viewReference =
                viewMappingDataStore.GetViewReference(ViewMapping.ModelType.Encounter, encounterReference);
            if (viewReference == null)
            {
                viewReference = DEFAULT_ENCOUNTER_PREFAB;
            }

            // An encounter mapped to view X yields Prefabs/BattleZones/X, and an unmapped
            // encounter yields Prefabs/BattleZones/Forest1.
            return "Prefabs/BattleZones/" + viewReference;
        }
    }
}
