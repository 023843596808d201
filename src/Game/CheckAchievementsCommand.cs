/*
 * Runs the end-of-game achievement checks. The perfect counter and the time tracker, given the
 * current time, are always checked. The level's "LevelComplete" achievement under "GameLevel" is
 * completed only when the game was won.
 */
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using Arithmagic.Game.View;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class CheckAchievementsCommand : Command
    {
        [Inject]
        public bool won { get; set; }
        
        [Inject]
        public IPerfectCounter counter { get; set; }
        
        [Inject]
        public ITimeTracker timeTracker { get; set; }
        
        [Inject]
        public IAchievementCompleter achievementCompleter { get; set; }
        
        [Inject]
        public IGameLevel gameLevel { get; set; }

        public override void Execute()
        {
            Log.Controller("Checking whether any achievements were completed at the end of the game.");
            
            counter.CheckAchievements();
            timeTracker.CheckAchievements(SystemTime.Now);
            CheckForLevelCompletion();
        }

        /// <summary>
        /// A loss returns early, so only level completion depends on the won flag.
        /// </summary>
        private void CheckForLevelCompletion()
        {
            if (!won)
            {
                return;
            }
            
            achievementCompleter.Complete("GameLevel", gameLevel.Reference, "LevelComplete");
        }
    }
}
