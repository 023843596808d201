/*
 * Turns an incoming signal into script actions and exposes the current script line.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Level.Model
{
    public interface IFTUELogic
    {
        int CurrentScriptLine { get; }
        IEnumerable<GameLevelScriptAction> HandleSignal(string signal);
    }
}
