/*
 * Holds every entity in a fight, keyed by id, and works out what happens to them. A spell hit goes
 * to the target's shield and, if it lands, may stun enemies. UpdateEntities ticks every entity
 * once and collects its status changes, the result of flushing its queued spells, and any action
 * it takes. Attack, Protect and HealPlayer apply damage, protection and healing to the entities
 * held here, and an entity found dead during a tick is dropped from the dictionary in that same
 * tick.
 */
using System;
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public class Battle : IBattle
    {
        /// <summary>
        /// Keyed by IEntity.Id. RegisterEntity uses Dictionary.Add, which throws on a duplicate id.
        /// </summary>
        private Dictionary<int, IEntity> entities = new Dictionary<int, IEntity>();

        public bool GameOver { get; set; }

        public bool IsPlayer(int id)
        {
            // The indexer throws KeyNotFoundException for an id that was never registered or has
            // already been removed.
            return entities[id].Faction == Common.EntityFaction.Player;
        }

        public SpellCastResult HitWithSpell(int id, DateTime time, ISpell spell)
        {
            IEntity entity = GetEntity(id);
            ShieldUpdate shieldUpdate = entity.HitWithSpell(time, spell);
            // A null shield update means the hit did not land (a Protected target returns null),
            // and in that case no status effects are applied.
            IEnumerable<StatusUpdate> statusUpdates = shieldUpdate == null
                ? new List<StatusUpdate>()
                : ApplyStatusEffects(id, time, spell);
            return new SpellCastResult(entity.ShieldVisualizer, shieldUpdate, statusUpdates);
        }
        
        public void RegisterEntity(IEntity entity)
        {
            entities.Add(entity.Id, entity);
            if (entity.Faction == Common.EntityFaction.Player)
            {
                // Stays true once any player has registered; nothing here resets it.
                PlayerSpawned = true;
            }
        }

        public bool HasEntity(int id)
        {
            return entities.ContainsKey(id);
        }

        public List<EntityUpdate> UpdateEntities(DateTime time, IEnumerable<ISpell> playerSpells)
        {
            var entityUpdates = new List<EntityUpdate>();

            // Iterating over a snapshot lets dead entities be removed from the dictionary inside
            // the loop without breaking the enumeration.
            var entityCopies = new List<IEntity>(entities.Values);
            foreach (var entity in entityCopies)
            {
                var addedStatuses = entity.GetAddedStatuses(time);
                var removedStatuses = entity.GetRemovedStatuses(time);
                // Both id lists come from the snapshot, exclude the entity itself, and skip dead
                // entities, so anything that died earlier in this pass is left out.
                var enemyIds = FindEnemies(entity, entityCopies);
                var playerIds = FindPlayers(entity, entityCopies);
                GameState gameState = new GameState(time, enemyIds, playerIds, playerSpells);
                FlushSpellResult flushed = entity.FlushSpells(gameState);
                IEntityAction action = flushed.entityAction;
                // A reaction from flushing spells takes precedence. The AI's own action is
                // requested only when there is no reaction and at least one other living entity
                // exists.
                if (enemyIds.Count + playerIds.Count > 0 && action == null)
                {
                    action = entity.TakeAction(gameState);
                }

                entityUpdates.Add(new EntityUpdate(flushed.shieldUpdate, flushed.healthUpdate, addedStatuses, removedStatuses,
                    action));

                // The dead entity's final update is already in the list, so it is reported once
                // before the entity is removed.
                if (entity.Dead)
                {
                    entities.Remove(entity.Id);
                }
            }

            return entityUpdates;
        }

        public bool PlayerSpawned { get; private set; }
        
        public HealthUpdate Attack(IEntityAction action)
        {
            // Only single-target actions are handled; any other target count throws.
            if (action.TargetIds.Count != 1)
            {
                throw new NotImplementedException("Unexpected target count for action: " + action.ActionType + ": " + action.TargetIds.Count);
            }
            
            IEntity entity;
            if (!entities.TryGetValue(action.TargetIds.First(), out entity))
            {
                // The target may already have been removed as dead, so a missing id returns null
                // instead of throwing.
                return null;
            }

            return entity.Damage(action.Magnitude, action.Critical);
        }

        public IEnumerable<StatusUpdate> Protect(DateTime now, IEntityAction action)
        {
            var statuses = new List<StatusUpdate>();
            foreach (var entity in entities)
            {
                if (action.TargetIds.Contains(entity.Key) && entity.Value.Alive)
                {
                    // Magnitude is used as the status duration; ProtectBehaviour supplies 3.
                    statuses.Add(entity.Value.ApplyStatusEffect(now, EntityStatus.Protected, action.Magnitude));
                }
            }
            // ApplyStatusEffect returns null for a status that is already active or for a
            // non-positive duration, and those entries are dropped here.
            statuses.RemoveAll(s => s == null);

            return statuses;
        }
        
        public HealthUpdate HealPlayer(int amount)
        {
            foreach (var entityKvp in entities)
            {
                // Only the first living player found in dictionary order is healed.
                if (entityKvp.Value.Faction == Common.EntityFaction.Player && entityKvp.Value.Alive)
                {
                    return entityKvp.Value.Heal(amount);
                }
            }

            return null;
        }

        public bool IsFactionAlive(Common.EntityFaction faction)
        {
            return GetNumberOfRemainingEntities(faction) > 0;
        }

        public int GetNumberOfRemainingEntities(Common.EntityFaction faction)
        {
            int numEntities = 0;
            foreach (KeyValuePair<int, IEntity> entityKvp in entities)
            {
                if (entityKvp.Value.Faction == faction && entityKvp.Value.Alive)
                {
                    numEntities++;
                }
            }

            return numEntities;
        }

        public int? GetLivingEntity(Common.EntityFaction faction)
        {
            foreach (KeyValuePair<int, IEntity> entityKvp in entities)
            {
                // Returns the first matching id in dictionary order, or null when that faction has
                // no living member.
                if (entityKvp.Value.Faction == faction && entityKvp.Value.Alive)
                {
                    return entityKvp.Key;
                }
            }

            return null;
        }

        public void PrepareEntityForAction(DateTime now, int id)
        {
            IEntity entity = GetEntity(id);
            // An unknown or already removed id is ignored here.
            if (entity != null)
            {
                entity.PrepareForAction(now);
            }
        }

        private IEntity GetEntity(int id)
        {
            IEntity entity;
            entities.TryGetValue(id, out entity);
            return entity;
        }

        private IList<int> FindEnemies(IEntity attacker, List<IEntity> allEntities)
        {
            return allEntities.FindAll(entity =>
                    !entity.Dead && entity.Id != attacker.Id && entity.Faction == Common.EntityFaction.Enemy)
                .Map(e => e.Id);
        }

        private IList<int> FindPlayers(IEntity attacker, List<IEntity> allEntities)
        {
            return allEntities.FindAll(entity =>
                    !entity.Dead && entity.Id != attacker.Id && entity.Faction == Common.EntityFaction.Player)
                .Map(e => e.Id);
        }

        private IEnumerable<StatusUpdate> ApplyStatusEffects(int id, DateTime time, ISpell spell)
        {
            var statusUpdates = new List<StatusUpdate>();
            if (spell.Effect.Type == SpellType.Stun)
            {
                // A stun spell stuns every living enemy, not just the entity that was hit; the id
                // parameter is not used here.
                foreach (var entity in entities.Values)
                {
                    if (entity.Faction == Common.EntityFaction.Enemy && entity.Alive &&
                        spell.Type == SpellType.Stun)
                    {
                        // Magnitude is divided by 1000, so 1500 gives a duration of 1.5. A
                        // magnitude of 0 gives 0, which ApplyStatusEffect rejects.
                        var duration = spell.Effect.Magnitude / 1000f;
                        statusUpdates.Add(entity.ApplyStatusEffect(time, EntityStatus.Stunned, duration));
                    }
                }
            }

            statusUpdates.RemoveAll(u => u == null);
            return statusUpdates;
        }
    }
}
