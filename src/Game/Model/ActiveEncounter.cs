/*
 * Walks a fixed list of encounters wave by wave, giving out the enemy list of the current wave
 * until every encounter has been played. The encounter index and CurrentWaveNumber together form
 * the cursor, and only NextWave moves it.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Model
{
    public class ActiveEncounter : IActiveEncounter
    {
        private readonly IList<Encounter> encounters;
        private int encounter;

        public ActiveEncounter(IList<Encounter> encounters)
        {
            this.encounters = encounters;
            encounter = 0;
            // CurrentWaveNumber counts waves within the current encounter, not across TotalWaves.
            // With encounters of 2 and 3 waves, two NextWave calls leave encounter 1 at wave 0.
            CurrentWaveNumber = 0;
        }

        public int TotalWaves
        {
            get
            {
                int numWaves = 0;
                foreach (var encounter in encounters)
                {
                    numWaves += encounter.Waves.Length;
                }

                return numWaves;
            }
        }

        public int CurrentWaveNumber { get; private set; }

        public string[] GetCurrentWave()
        {
            // Once the cursor has passed the last encounter, null signals that no waves remain.
            if (AllEncountersComplete())
            {
                return null;
            }
            return GetWave(CurrentWaveNumber);
        }

        public string[] GetWave(int wave)
        {
            return encounters[encounter].Waves[wave].Enemies;
        }

        public void NextWave()
        {
            CurrentWaveNumber++;
            if (CurrentWaveNumber >= encounters[encounter].Waves.Length)
            {
                CurrentWaveNumber = 0;
                encounter++;
            }
        }

        public bool AllEncountersComplete()
        {
            return encounter >= encounters.Count;
        }
    }
}
