/*
 * Game levels for one difficulty, a single level by reference, and a level's index within the
 * store's ordering.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public interface IGameLevelDataStore
    {
        IEnumerable<GameLevel> All(GameDifficulty difficulty);

        GameLevel Get(string reference);

        int GetIndex(GameLevel level);
    }
}
