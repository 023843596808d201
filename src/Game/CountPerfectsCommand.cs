/*
 * Adds one to the perfect counter for each health update that reports an enemy killed by a
 * critical hit.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class CountPerfectsCommand : Command
    {
        [Inject]
        public HealthUpdate update { get; set; }

        [Inject]
        public IPerfectCounter counter { get; set; }

        public override void Execute()
        {
            // All three conditions must hold; a critical hit that does not kill, or a player
            // death, counts nothing.
            if (!update.Dead || !update.CriticalHitInflicted || update.Faction != EntityFaction.Enemy)
            {
                return;
            }
            
            counter.Add(1);
        }
    }
}
