/*
 * Contracts for a game level's data and script, and for per-wave view info with a label and a boss
 * flag.
 */
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Level.Model
{
    public interface IGameLevel
    {
        bool AutoSpawnEncounters { get; }
        bool HasScript { get; }

        IEnumerable<string> Encounters { get; }
        string Reference { get; }
        int Number { get; }

        /// <summary>
        /// Script actions are looked up by line number and a signal string.
        /// </summary>
        IEnumerable<GameLevelScriptAction> GetScriptActions(int line, string signal);
        /// <summary>
        /// The encounter data store is passed in as a parameter for this count.
        /// </summary>
        int NumberOfPotentialPerfects(IEncounterDataStore encounters);
    }

    public interface ILevelViewInfo
    {
        IEnumerable<LevelViewInfo.WaveData> Waves { get; }
        string LevelLabel { get; }
        bool HasBoss { get; }

        LevelViewInfo.WaveData GetWave(int waveNumber);
    }
}
