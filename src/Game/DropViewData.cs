/*
 * Carries what drop visuals need: the id of the dropping entity and one total per dropped item.
 * Drop.quantity is mutable so GrantEnemyDropsCommand can add several rolled amounts into one
 * entry.
 */
using System.Collections.Generic;

namespace Arithmagic.Game
{
    public class DropViewData
    {
        public readonly int entityId;
        public readonly IEnumerable<Drop> drops;
        
        public DropViewData(int entityId, IEnumerable<Drop> drops)
        {
            this.entityId = entityId;
            this.drops = drops;
        }
    }

    public class Drop
    {
        public readonly OwnableReference reference;
        public int quantity;

        public Drop(OwnableReference reference, int quantity)
        {
            this.reference = reference;
            this.quantity = quantity;
        }
    }
}
