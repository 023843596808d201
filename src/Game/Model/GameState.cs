/*
 * Snapshot of one moment in a fight: the time, the ids of living enemies and players, and the
 * player's spells. The fields are read-only, but each sequence is stored as passed and not copied,
 * so later changes to a backing collection show through.
 */
using System;
using System.Collections.Generic;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class GameState
    {
        public readonly DateTime now;
        public readonly IEnumerable<int> livingEnemyIds;
        public readonly IEnumerable<int> livingPlayerIds;
        public readonly IEnumerable<ISpell> playerSpells;

        public GameState(DateTime now, IEnumerable<int> livingEnemyIds, IEnumerable<int> livingPlayerIds,
            IEnumerable<ISpell> playerSpells)
        {
            this.now = now;
            this.livingEnemyIds = livingEnemyIds;
            this.livingPlayerIds = livingPlayerIds;
            this.playerSpells = playerSpells;
        }
    }
}
