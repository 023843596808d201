using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Level.Model
{
    /// <summary>
    /// Walks the level's script: a signal that matches the current line gets that line's actions
    /// and moves on to the next line; any other signal gets none.
    /// </summary>
    public class FTUELogic : IFTUELogic
    {
        private readonly IGameLevel gameLevel;

        [Construct]
        public FTUELogic(IGameLevel gameLevel)
        {
            this.gameLevel = gameLevel;
        }

        public int CurrentScriptLine { get; private set; }

        public IEnumerable<GameLevelScriptAction> HandleSignal(string signal)
        {
            var actions = gameLevel.GetScriptActions(CurrentScriptLine, signal);
            if (actions == null)
            {
                return new GameLevelScriptAction[0];
            }
            CurrentScriptLine++;
            return actions;
        }
    }
}
