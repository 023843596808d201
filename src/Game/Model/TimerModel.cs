/*
 * Tracks an encounter's waves by number, and a timer that is started, paused and checked against
 * given times.
 */
using System;

namespace Arithmagic.Game.Model
{
    public interface IActiveEncounter
    {
        int TotalWaves { get; }
        int CurrentWaveNumber { get; }
        string[] GetCurrentWave();
        string[] GetWave(int wave);
        void NextWave();
        bool AllEncountersComplete();
    }

    public interface ITimer
    {
        bool IsEnded(DateTime time);
        bool IsRunning();
        void Start(DateTime time);
        void Pause(DateTime time);
    }
}
