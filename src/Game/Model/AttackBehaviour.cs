/*
 * An enemy behaviour that strikes one random living player. GetAction rolls for a critical hit,
 * asks the attack generator for an AttackPower, and wraps the resulting damage and a randomly
 * chosen target in a private single-target Attack action. IsEligibleIn lets the AI choose this
 * behaviour only while at least one player is alive.
 */
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class AttackBehaviour : IEntityBehaviour
    {
        private readonly int entityId;
        private readonly float criticalChance;
        private readonly Arithmagic.Common.IRandomValueGenerator random;
        private readonly IAttackGenerator attackGenerator;

        public AttackBehaviour(int entityId, float criticalChance, Arithmagic.Common.IRandomValueGenerator random, IAttackGenerator attackGenerator)
        {
            this.entityId = entityId;
            this.criticalChance = criticalChance;
            this.random = random;
            this.attackGenerator = attackGenerator;
        }

        public IEntityAction GetAction(GameState state)
        {
            return GenerateAttack(state.livingPlayerIds);
        }

        public bool IsEligibleIn(GameState state)
        {
            // The enumerable is copied into a list only so it can be counted.
            return new List<int>(state.livingPlayerIds).Count > 0;
        }

        private IEntityAction GenerateAttack(IEnumerable<int> targetIds)
        {
            // A roll below criticalChance counts as critical. With the factory's 0.2, a roll of
            // 0.15 is critical and a roll of 0.25 is not.
            var critical = random.NextDouble(0, 1) < criticalChance;

            var attackPower = attackGenerator.Next().TotalDamage(critical);
            // Damage of zero or less produces no action at all rather than a zero-damage hit.
            if (attackPower <= 0)
            {
                return null;
            }

            var enemies = new List<int>(targetIds);
            if (enemies.Count <= 0)
            {
                return null;
            }

            // The candidates come from GameState.livingPlayerIds, which Battle fills with player
            // ids that are not dead.
            var targetId = enemies[random.Next(enemies.Count)];
            return new Attack(entityId, targetId, attackPower, critical);
        }

        private class Attack : IEntityAction
        {
            public Attack(int entityId, int targetId, int magnitude, bool critical)
            {
                EntityId = entityId;
                var targetIds = new List<int>();
                targetIds.Add(targetId);
                TargetIds = targetIds;
                Magnitude = magnitude;
                Critical = critical;
            }

            public int EntityId { get; private set; }
            public EntityActionType ActionType { get { return EntityActionType.Attack; } }
            public List<int> TargetIds { get; private set; }

            public int Magnitude { get; private set; }
            public bool Critical { get; private set; }
        }
    }
}
