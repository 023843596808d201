/*
 * Looks up game levels by reference, lists them in order, names landmark levels and finds the
 * level after a given one.
 */
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Model
{
    public interface IGameLevelInfo
    {
        IEnumerable<GameLevel> AllInOrder();
        string LastTutorialLevel { get; }
        string LastLevel { get; }
        string FirstLevel { get; }
        string ApproximatelyHalfwayLevel { get; }

        string GetNext(string currLevel);
        GameLevel Get(string gameLevelReference);
        bool IsBossLevel(string gameLevelReference);
    }
}
