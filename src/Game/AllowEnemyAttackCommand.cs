/*
 * Lets the entity with the injected id act, by asking the battle to prepare it for an action at
 * the current time.
 */
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class AllowEnemyAttackCommand : Command
    {
        [Inject]
        public IBattle battle { get; set; }

        [Inject]
        public int entityId { get; set; }

        public override void Execute()
        {
            battle.PrepareEntityForAction(SystemTime.Now, entityId);
        }
    }
}
