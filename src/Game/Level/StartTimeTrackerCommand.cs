using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// Command executed when the computer should start tracking game timer boosts
    /// </summary>
    public class StartTimeTrackerCommand : Command
    {
        #region Injected Properties

        [Inject]
        public IGameLevel gameLevel { get; set; }
        [Inject]
        public ITimeTracker timeTracker { get; set; }

        #endregion Injected Properties

        #region Methods

        public override void Execute()
        {
            // The start time is taken now. Tracking covers the time from this command, not from
            // the level load.
            timeTracker.Start(gameLevel, SystemTime.Now);
        }

        #endregion Methods
    }
}
