/*
 * Counts perfect results across a level and reports them as achievement progress. Add builds a
 * running total. CheckAchievements sends that total, with the level's potential maximum computed
 * from the encounter data, to the achievement completer.
 */
using Arithmagic.Data;
using Arithmagic.Game.Level.Model;

namespace Arithmagic.Game.Model
{
    public class PerfectCounter : IPerfectCounter
    {
        private readonly IEncounterDataStore encounters;
        private readonly IGameLevel gameLevel;

        private readonly IAchievementCompleter achievementCompleter;

        /// <summary>
        /// Starts at 0 and only changes through Add, which sums whatever it is given.
        /// </summary>
        private int numPerfects;

        [Construct]
        public PerfectCounter(IAchievementCompleter achievementCompleter, IEncounterDataStore encounters, IGameLevel gameLevel)
        {
            this.achievementCompleter = achievementCompleter;
            this.encounters = encounters;
            this.gameLevel = gameLevel;
        }

        public void Add(int n)
        {
            numPerfects += n;
        }

        public void CheckAchievements()
        {
            var maxPerfects = gameLevel.NumberOfPotentialPerfects(encounters);
            achievementCompleter.SetProgress("GameLevel", gameLevel.Reference, "LevelMastery", "PerfectGame", numPerfects, maxPerfects);
        }
    }
}
