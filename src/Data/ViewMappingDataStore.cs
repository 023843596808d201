/*
 * Maps a model type and a reference string to a view reference through a two-level dictionary. It
 * also holds a separate reference-to-battle-zone table that is handed in from outside.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;
using static Arithmagic.Data.Models.ViewMapping;

namespace Arithmagic.Data
{
    public class ViewMappingDataStore : IViewMappingDataStore
    {
        private Dictionary<ModelType, Dictionary<string, ViewMapping>> viewMappingsByModelAndReference;
        private Dictionary<string, BattleZoneName> battleZones;

        public ViewMappingDataStore()
        {
        }

        /// <summary>
        /// Rebuilds only the view mappings; battle zones come solely from SaveBattleZones. A
        /// repeated pair of model and reference keeps the last mapping.
        /// </summary>
        public void Load(ViewMapping[] viewMappings)
        {
            viewMappingsByModelAndReference = new Dictionary<ModelType,Dictionary<string,ViewMapping>>();
            foreach (ViewMapping viewMapping in viewMappings) {
                if (!viewMappingsByModelAndReference.ContainsKey(viewMapping.ModelEnum)) {
                    viewMappingsByModelAndReference[viewMapping.ModelEnum] = new Dictionary<string, ViewMapping>();
                }
                viewMappingsByModelAndReference[viewMapping.ModelEnum][viewMapping.Reference] = viewMapping;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when either the model or the reference is unknown,
        /// checking both levels through HasViewReference.
        /// </summary>
        public string GetViewReference(ModelType model, string reference)
        {
            if (!HasViewReference(model, reference)) {
                return null;
            } else {
                return viewMappingsByModelAndReference[model][reference].ViewReference;
            }
        }

        private bool HasViewReference(ModelType model, string reference)
        {
            return viewMappingsByModelAndReference.ContainsKey(model) && viewMappingsByModelAndReference[model].ContainsKey(reference);
        }

        public void SaveBattleZones(Dictionary<string, BattleZoneName> mapping)
        {
            // Stores the caller's dictionary itself, so later changes the caller makes to it show
            // up here.
            battleZones = mapping;
        }

        /// <summary>
        /// Before SaveBattleZones is called, this returns Forest1. After that, an unknown reference
        /// gets default(BattleZoneName), the enum's zero value, left by TryGetValue.
        /// </summary>
        public BattleZoneName GetBattleZone(string reference)
        {
            if (battleZones == null) {
                return BattleZoneName.Forest1;
            }

            BattleZoneName result;
            battleZones.TryGetValue(reference, out result);
            return result;
        }
    }
}
