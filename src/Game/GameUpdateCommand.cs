/*
 * Runs one game tick. It updates every entity with the pool's current spells, forwards each part
 * of every resulting update to its own signal, and then lets the mana pool generate at most one
 * new spell.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using Opencoding.CommandHandlers;
using strange.extensions.command.impl;
using System;

namespace Arithmagic.Game
{
    public class GameUpdateCommand : Command
    {
        [Inject]
        public IBattle battle { get; set; }

        [Inject]
        public IManaPool manaPool { get; set; }
        
        [Inject]
        public EntityHealthUpdateSignal entityHealthUpdateSignal { get; set; }
        
        [Inject]
        public EntityAddStatusSignal entityAddStatusSignal { get; set; }

        [Inject]
        public EntityRemoveStatusSignal entityRemoveStatusSignal { get; set; }

        [Inject]
        public EntityShieldUpdateSignal entityShieldUpdateSignal { get; set; }

        [Inject]
        public EntityTakeActionSignal entityTakeActionSignal { get; set; }

        [Inject]
        public ManaPoolUpdateSignal manaPoolUpdateSignal { get; set; }

        [Inject]
        public SpellFlipSignal spellFlipSignal { get; set; }
        
        [Inject]
        public DragSpellCombineSignal spellCombineSignal { get; set; }

        public override void Execute()
        {
            // One timestamp is shared so entity updates and spell generation see the same moment.
            var now = SystemTime.Now;

            UpdateEntities(now);
            GenerateSpells(now);
        }

        private void UpdateEntities(DateTime now)
        {
            var updates = battle.UpdateEntities(now, manaPool.AllSpells);

            foreach (var update in updates)
            {
                // Null entries mean no update for that entity and are skipped.
                if (update == null)
                {
                    continue;
                }

                // An update can carry any mix of parts. They are sent in the order health, shield,
                // action, status adds and status removes. The status lists are iterated without
                // null checks, so they are expected to be non-null, possibly empty.
                if (update.HealthUpdate != null)
                {
                    entityHealthUpdateSignal.Dispatch(update.HealthUpdate);
                }
                if (update.ShieldUpdate != null)
                {
                    entityShieldUpdateSignal.Dispatch(update.ShieldUpdate);
                }
                if (update.Action != null)
                {
                    entityTakeActionSignal.Dispatch(update.Action);
                }
                foreach (var statusAdd in update.StatusAdds)
                {
                    entityAddStatusSignal.Dispatch(statusAdd);
                }
                foreach (var statusRemove in update.StatusRemoves)
                {
                    entityRemoveStatusSignal.Dispatch(statusRemove);
                }
            }
        }

        private void GenerateSpells(DateTime now)
        {
            // A null result means no spell was generated this tick; a new spell is sent together
            // with the pool's capacity.
            var newSpell = manaPool.GenerateSpell(now);
            if (newSpell != null)
            {
                manaPoolUpdateSignal.Dispatch(newSpell, manaPool.MaxSpells);
            }
        }
    }
}
