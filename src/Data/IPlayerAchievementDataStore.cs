/*
 * Player achievement progress: the record for one achievement, whether a level reference is
 * complete, and whether every given achievement is complete.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public interface IPlayerAchievementDataStore
    {
        PlayerAchievement Get(Achievement achievement);
        bool IsLevelComplete(string unlockLevelReference);
        bool AllComplete(IEnumerable<Achievement> achievements);
    }
}
