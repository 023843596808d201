/*
 * Starts timing a level at a given time, then checks achievements at a later time.
 */
using Arithmagic.Game.Level.Model;
using System;

namespace Arithmagic.Game.Model
{
    public interface ITimeTracker
    {
        void Start(IGameLevel level, DateTime now);
        void CheckAchievements(DateTime now);
    }
}
