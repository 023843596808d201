/*
 * Grants the loot of a dead entity. It looks up the entity's drop table, skips invalid entries,
 * rolls a quantity for each remaining entry and grants it. It sums the rolled amounts per item for
 * one view signal carrying the entity id.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Game.Model;
using Arithmagic.View;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class GrantEnemyDropsCommand : Command
    {
        [Inject]
        public HealthUpdate update { get; set; }

        [Inject] 
        public MTVEntitySpawnDropsSignal entitySpawnDropsSignal { get; set; }
        
        [Inject]
        public IOwnableGranter ownableGranter { get; set; } 
        
        [Inject]
        public IEnemyDropDataStore dropData { get; set; }
        
        [Inject]
        public IRandomValueGenerator random { get; set; }
        
        public override void Execute()
        {
            // Only deaths yield drops; other health updates are ignored.
            if (!update.Dead)
            {
                return;
            }
            
            var enemyDrops = dropData.Get(update.Reference);
            var totalDrops = new Dictionary<OwnableReference, Drop>();

            foreach (var drop in enemyDrops)
            {
                // Entries with an invalid item or no quantity are neither granted nor shown.
                if (!drop.DroppedItem.IsValid() || drop.Quantity == null)
                {
                    continue;    
                }

                // The first entry for an item creates a zero total, so repeated entries add up.
                // For example, rolls of 3 and 2 for one item are granted separately and shown as
                // 5.
                if (!totalDrops.ContainsKey(drop.DroppedItem.ReferenceEnum))
                {
                    totalDrops[drop.DroppedItem.ReferenceEnum] = new Drop(drop.DroppedItem.ReferenceEnum, 0);
                }

                // Each entry is rolled independently with the injected random generator.
                var quantity = CalculateQuantity(drop);
                ownableGranter.Grant(new Ownable(drop.DroppedItem.ReferenceEnum, drop.DroppedItem.TypeEnum, quantity));
                totalDrops[drop.DroppedItem.ReferenceEnum].quantity += quantity;
            }
            
            // No signal is sent when no valid entry existed.
            if (totalDrops.Count > 0)
            {
                entitySpawnDropsSignal.Dispatch(new DropViewData(update.Id, totalDrops.Values));
            }
        } 
        
        private int CalculateQuantity(EnemyDrop drop)
        {
            return drop.Quantity.Getter(random).GetInt();
        }
    }
}
