/*
 * A combat participant that combines hit points, a shield and an AI with timed status effects.
 * Spell hits go to its EntityShield unless it is Protected, and FlushSpells later turns the
 * shield's queued result into health loss or an AI reaction. Status effects live in two
 * collections kept in step: the statuses set and one timer per status. They are added together in
 * ApplyStatusEffect and removed together in GetRemovedStatuses. A stun pauses the AI until the
 * stun expires.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data;

namespace Arithmagic.Game.Model
{
    public class Entity : IEntity
    {
        private readonly string reference;
        private readonly HitPoints hp;
        private readonly IEntityAI ai;
        private readonly EntityShield entityShield;

        /// <summary>
        /// Any status here blocks AI reactions in FlushSpells, and Protected also blocks incoming
        /// spells.
        /// </summary>
        private readonly HashSet<EntityStatus> statuses = new HashSet<EntityStatus>();
        private readonly Dictionary<EntityStatus, ITimer> statusTimers = new Dictionary<EntityStatus, ITimer>();
        
        public Entity(string reference, int id, Common.EntityFaction faction, HitPoints hp, EntityShield entityShield, IEntityAI ai) {
            this.reference = reference;
            Id = id;
            Faction = faction;
            this.hp = hp;
            this.ai = ai;
            this.entityShield = entityShield;
        }

        public int Id { get; private set; }
        public Common.EntityFaction Faction { get; private set; }

        public int CurrentHP { get { return hp.Current; } }
        public int MaxHP { get { return hp.Max; } }
        public IShieldVisualizer ShieldVisualizer { get { return entityShield.ShieldVisualizer; } }

        /// <summary>
        /// Returns an empty list every time; a newly added status is reported through
        /// ApplyStatusEffect's return value instead.
        /// </summary>
        public IEnumerable<StatusUpdate> GetAddedStatuses(DateTime time) {
            return new List<StatusUpdate>();
        }

        public IEnumerable<StatusUpdate> GetRemovedStatuses(DateTime time) {
            var updates = new List<StatusUpdate>();
            // Expired statuses are only collected in this loop, because removing entries from
            // statusTimers while enumerating it would throw.
            foreach (KeyValuePair<EntityStatus, ITimer> kvp in statusTimers) {
                if (kvp.Value.IsEnded(time)) {
                    Log.Logic("Enemy is no longer under effect: " + kvp.Key);
                    if (kvp.Key == EntityStatus.Stunned) {
                        // When a stun ends, this restarts the AI timer that Pause stopped when the
                        // stun began.
                        ai.PrepareForAction(time);
                    }
                    updates.Add(new StatusUpdate(Id, kvp.Key));
                }
            }

            foreach(var update in updates) {
                statusTimers.Remove(update.Status);
                statuses.Remove(update.Status);
            }
            return updates;
        }

        public bool Dead { get { return hp.Depleted; } }
        public bool Alive { get { return !Dead; } }

        public ShieldUpdate HitWithSpell(DateTime now, ISpell spell)
        {
            // A Protected entity ignores the hit entirely, and the null return also makes Battle
            // skip status effects.
            if (statuses.Contains(EntityStatus.Protected))
            {
                return null;
            }

            return entityShield.Hit(spell);
        }
        
        public StatusUpdate ApplyStatusEffect(DateTime now, EntityStatus effect, float duration) {
            // A duration of zero or less is rejected before any state changes.
            if (duration <= 0) {
                Log.Logic("Duration less than 0! Status " + effect + " not applied.");
                return null;
            }

            // HashSet.Add returns false for a status that is already active, so applying it again
            // neither restarts nor extends its timer.
            if (statuses.Add(effect)) {
                var timer = new RandomTimer(new FixedRandomValueGetter(duration));
                statusTimers[effect] = timer;
                timer.Start(now);
                if (effect == EntityStatus.Stunned) {
                    ai.Pause(now);
                }

                Log.Logic("Applying status effect to entity: " + effect);
                return new StatusUpdate(Id, effect);
            }
            return null;
        }

        public FlushSpellResult FlushSpells(GameState state) {
            var shieldUpdate = entityShield.FlushSpells();
            // With no queued shield result there is nothing to apply, so an empty FlushSpellResult
            // is returned.
            if (shieldUpdate == null) {
                return new FlushSpellResult();
            }

            var preventNewShield = false;
            var healthDecrement = 0;
            IEntityAction entityAction = null;
            switch (shieldUpdate.CurrentShield.status) {
                case ShieldStatus.ImperfectlyBroken :
                    // Breaking the last shield costs all remaining HP. At CurrentHP 7 the
                    // decrement is 7, so the entity loses everything it has left.
                    if (shieldUpdate.NoNewShields) {
                        healthDecrement = CurrentHP;
                    }
                    break;
                case ShieldStatus.PerfectlyBroken :
                    if (shieldUpdate.NoNewShields) {
                        healthDecrement = CurrentHP;
                        // A perfect break of the last shield also sets preventNewShield, which is
                        // passed out in the HealthUpdate.
                        preventNewShield = true;
                    }
                    break;
                case ShieldStatus.NotBroken:
                    // An intact shield lets the AI react only while no status, such as a stun or
                    // protection, is active.
                    if (statuses.Count == 0) {
                        entityAction = ai.GetReaction(state);
                    }
                    break;
            }
            
            if (healthDecrement > 0) {
                hp.Subtract(healthDecrement);
            }
            // A HealthUpdate is built even when the decrement is 0, so callers get the current HP
            // after every flush that changed the shield.
            var healthUpdate = new HealthUpdate(reference, Id, CurrentHP, MaxHP, healthDecrement, Dead, preventNewShield, Faction);

            return new FlushSpellResult(healthUpdate, shieldUpdate, entityAction);
        }

        public IEntityAction TakeAction(GameState state) {
            return ai.GetAction(state);
        }

        public void PrepareForAction(DateTime time) {
            ai.PrepareForAction(time);
        }

        public HealthUpdate Damage(int damage, bool criticalHit)
        {
            hp.Subtract(damage);
            return new HealthUpdate(reference, Id, CurrentHP, MaxHP, damage, Dead, criticalHit, Faction);
        }

        public HealthUpdate Heal(int amount)
        {
            hp.Add(amount);
            // Healing is reported as a negative decrement, so Heal(5) records -5.
            return new HealthUpdate(reference, Id, CurrentHP, MaxHP, -amount, Dead, false, Faction);
        }
    }
}
