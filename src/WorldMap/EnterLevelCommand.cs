/*
 * Opens a level: the injected reference names the level and also selects its battle zone, both
 * stored statically before the Level scene loads.
 */
using Arithmagic.Common;
using Arithmagic.Data;
using strange.extensions.command.impl;

namespace Arithmagic.WorldMap {

    public class EnterLevelCommand : Command
    {
        [Inject]
        public string reference { get; set; }

        [Inject]
        public IViewMappingDataStore viewMappings { get; set; }

        public override void Execute()
        {
            StaticSceneTransitionData.GameLevelReference = reference;
            StaticSceneTransitionData.BattleZone = viewMappings.GetBattleZone(reference);
            LevelManager.Instance.LoadNextScene(SceneName.Level);
        }
    }
}
