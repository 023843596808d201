/*
 * Wraps a level data model together with its position number, exposes its settings read-only, and
 * answers two queries: how many enemies its encounters hold and which script actions belong to a
 * given script line.
 */
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Level.Model
{
    public class GameLevel : IGameLevel
    {
        private readonly Data.Models.GameLevel level;

        public GameLevel(Data.Models.GameLevel level, int number)
        {
            this.level = level;
            Number = number;
        }

        public int Number { get; private set; }
        public bool AutoSpawnEncounters { get { return level.AutoSpawnEncounters; } }
        public bool HasScript { get { return level.Script.Length > 0; } }
        public IEnumerable<string> Encounters { get { return level.Encounters; } }
        public string Reference { get { return level.Reference; } }

        /// <summary>
        /// Counts one potential perfect per enemy across every wave of every encounter; for
        /// example, encounters with a wave of 3 and with waves of 2 and 4 enemies give 9.
        /// </summary>
        public int NumberOfPotentialPerfects(IEncounterDataStore encounters)
        {
            int potentialPerfects = 0;
            foreach (string encounterKey in Encounters)
            {
                Encounter encounter = encounters.Get(encounterKey);
                foreach (EncounterWave wave in encounter.Waves)
                {
                    potentialPerfects += wave.Enemies.Length;
                }
            }
            return potentialPerfects;
        }

        public IEnumerable<GameLevelScriptAction> GetScriptActions(int line, string signal)
        {
            // Actions come back only when the line exists and its signal matches exactly; a
            // past-the-end line or a different signal gives null.
            if (line >= this.level.Script.Length) { return null; }
            if (this.level.Script[line].Signal == signal)
            {
                return this.level.Script[line].Actions;
            }
            return null;
        }
    }
}
