/*
 * Advances to the level after the one stored in StaticSceneTransitionData. It writes the next
 * level reference and its battle zone back into those static fields before loading the Level
 * scene, so the freshly loaded scene reads the new level from them.
 */
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// Command which perpetuates the player to the next level
    /// </summary>
    public class NextLevelCommand : Command
    {
        #region Injected Properties

        [Inject]
        public IGameLevelInfo levelInfo { get; set; }

        [Inject]
        public IViewMappingDataStore viewMappingStore { get; set; }

        #endregion Injected Properties 

        #region Methods

        public override void Execute()
        {
            string currentLevelReference = StaticSceneTransitionData.GameLevelReference;
            // Whatever GetNext returns, including null, is stored and passed on unchanged.
            string nextLevelReference = levelInfo.GetNext(currentLevelReference);
            StaticSceneTransitionData.GameLevelReference = nextLevelReference;
            StaticSceneTransitionData.BattleZone = viewMappingStore.GetBattleZone(nextLevelReference);
            Log.Controller("Loading level " + StaticSceneTransitionData.GameLevelReference);

            LevelManager.Instance.LoadNextScene(SceneName.Level);
        }

        #endregion Methods
    }
}
