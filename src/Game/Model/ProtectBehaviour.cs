/*
 * Lets an enemy protect itself and its allies. GetAction pools the entity's own id with the other
 * living enemy ids and asks PickRandom for maxTargets of them. Battle.Protect then applies
 * Protected to each target for Magnitude, which is fixed at 3.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class ProtectBehaviour : IEntityBehaviour
    {
        private readonly int entityId;
        private readonly int maxTargets;

        public ProtectBehaviour(int entityId, int maxTargets)
        {
            this.entityId = entityId;
            this.maxTargets = maxTargets;
        }

        public IEntityAction GetAction(GameState state)
        {
            // livingEnemyIds leaves out the acting entity, so its own id is added here. With
            // allies 4 and 5 and own id 2, the pool is 4, 5, 2.
            List<int> allIds = new List<int>(state.livingEnemyIds);
            allIds.Add(entityId);
            return new Protection(entityId, allIds.PickRandom(maxTargets));
        }

        public bool IsEligibleIn(GameState state)
        {
            // This behaviour is eligible only when at least one other enemy is alive.
            return new List<int>(state.livingEnemyIds).Count > 0;
        }

        private class Protection : IEntityAction
        {
            const int PROTECT_DURATION = 3;

            public Protection(int entityId, IEnumerable<int> targetIds)
            {
                EntityId = entityId;
                TargetIds = new List<int>(targetIds);
            }

            public int EntityId { get; private set; }
            public EntityActionType ActionType { get { return EntityActionType.Protect; } }

            public List<int> TargetIds { get; private set; }

            public int Magnitude { get { return PROTECT_DURATION; } }
            public bool Critical { get { return false; } }
        }
    }


}
