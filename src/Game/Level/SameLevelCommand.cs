using Arithmagic.Common;
using strange.extensions.command.impl;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// Command which reloads the current level for the player
    /// </summary>
    public class SameLevelCommand : Command
    {
        #region Methods

        /// <summary>
        /// Leaves the transition data untouched, so reloading the Level scene replays the same
        /// level.
        /// </summary>
        public override void Execute()
        {
            LevelManager.Instance.LoadNextScene(SceneName.Level);
        }

        #endregion Methods
    }
}
