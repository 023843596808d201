/*
 * Loads the battle zone prefab from a Resources path built from the zone in the scene transition
 * data, with the zone 'X' giving "Prefabs/BattleZones/X". It places the prefab under the context
 * view and initializes the first WaveView found with the level view info.
 */
using Arithmagic.Common;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using Arithmagic.Game.View;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace Arithmagic.Game
{
    public class StartCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        
        [Inject]
        public IActiveEncounter encounter { get; set; }
        
        [Inject]
        public ILevelViewInfo levelViewInfo { get; set; }

        public override void Execute()
        {
            var zone = StaticSceneTransitionData.BattleZone.ToString();
            zone = "Prefabs/BattleZones/" + zone;
            var loadedResource = Resources.Load<GameObject>(zone);
            // false keeps the prefab's local transform relative to the context view.
            Object.Instantiate(loadedResource, contextView.transform, false);
            
            // A WaveView must be active in the scene once the zone is placed, since the lookup
            // result is used directly.
            Object.FindObjectOfType<WaveView>().Initialize(levelViewInfo);
            Log.View("Instantiated battle zone prefab at path " + zone);
        }
    }
}
