/*
 * Answers level-order questions for the difficulty stored in player settings. AllInOrder fetches
 * that difficulty's levels and sorts them by Order ascending. The navigation helpers (first, last,
 * next, halfway, last tutorial) all walk that sorted list, which is rebuilt on every call.
 * IsBossLevel instead follows a level's encounters, waves and enemies through three data stores.
 */
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Model
{
    public class GameLevelInfo : IGameLevelInfo
    {
        public IEnumerable<GameLevel> AllInOrder()
        {
            // The levels go into a new list, so sorting reorders that list and not the store's
            // sequence.
            List<GameLevel> levels = new List<GameLevel>(gameLevelData.All(CurrentDifficulty));
            levels.Sort((GameLevel level1, GameLevel level2) =>
            {
                return level1.Order.CompareTo(level2.Order);
            });
            return levels;
        }

        public GameLevel Get(string gameLevelReference)
        {
            return gameLevelData.Get(gameLevelReference);
        }

        /// <summary>
        /// Returns the level right after the one whose reference matches; if the match is last or
        /// absent, the loop ends and null comes back.
        /// </summary>
        public string GetNext(string currLevel)
        {
            IEnumerable<GameLevel> levels = AllInOrder();
            bool foundCurrLevel = false;
            foreach (GameLevel level in levels)
            {
                if (level.Reference == currLevel)
                {
                    foundCurrLevel = true;
                }
                else if (foundCurrLevel)
                {
                    return level.Reference;
                }
            }
            return null;
        }
        
        public bool IsBossLevel(string gameLevelReference)
        {
            GameLevel level = gameLevelData.Get(gameLevelReference);
            // An unknown reference counts as not a boss level.
            if (level == null) { return false; }

            foreach (string encounterReference in level.Encounters) {
                Encounter encounter = encounterData.Get(encounterReference);
                foreach (EncounterWave wave in encounter.Waves)
                {
                    foreach (string enemyKey in wave.Enemies)
                    {
                        // Stops at the first enemy flagged Boss in any wave of any encounter.
                        if (enemyData.Get(enemyKey, 1).Boss) { return true; } 
                    }
                }
            }
            return false;
        }

        public string FirstLevel { get { return AllInOrder().First().Reference; } }

        public string LastLevel
        {
            get
            {
                List<GameLevel> levels = new List<GameLevel>(AllInOrder());
                return levels.Last().Reference;
            }
        }

        public string ApproximatelyHalfwayLevel
        {
            get
            {
                List<GameLevel> levels = new List<GameLevel>(AllInOrder());
                // Integer division picks the middle index: 7 levels give index 3, and 6 levels
                // also give index 3.
                return levels[levels.Count / 2].Reference;
            }
        }

        public string LastTutorialLevel
        {
            get
            {
                IEnumerable<GameLevel> levels = AllInOrder();
                int i = 0;
                foreach (GameLevel level in levels)
                {
                    // Returns the fifth level in order (index 4); with fewer than five levels the
                    // result is null.
                    if (i == 4)
                    {
                        return level.Reference;
                    }
                    i++;
                }
                return null;
            }
        }
        
        private readonly IGameLevelDataStore gameLevelData;
        private readonly IPlayerSettingDataStore playerSettings;
        private readonly IEncounterDataStore encounterData;
        private readonly IEnemyDataStore enemyData;
        
        private GameDifficulty CurrentDifficulty
        {
            // Read on every access, so a difficulty change in settings takes effect on the next
            // query.
            get { return playerSettings.GetEnum<GameDifficulty>(SettingKey.GameDifficulty); }
        }
        
        [Construct]
        public GameLevelInfo(IGameLevelDataStore gameLevelData,
            IPlayerSettingDataStore playerSettings, IEncounterDataStore encounterData, IEnemyDataStore enemyData)
        {
            this.gameLevelData = gameLevelData;
            this.playerSettings = playerSettings;
            this.encounterData = encounterData;
            this.enemyData = enemyData;
        }
    }
}
