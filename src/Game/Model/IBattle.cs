/*
 * Contract for a battle that holds registered entities by id and faction. Attacks, protection,
 * healing and spell hits return update records, and UpdateEntities advances the entities for a
 * given time using the player's spells.
 */
using Arithmagic.Game.Common;
using Arithmagic.Data.Models;
using System;
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public interface IBattle
    {
        bool GameOver { get; set; }
        bool IsPlayer(int id);
        void RegisterEntity(IEntity entity);

        void PrepareEntityForAction(DateTime now, int id);
        bool IsFactionAlive(EntityFaction faction);
        /// <summary>
        /// Returns a nullable id, so the absence of a living entity in that faction can be reported
        /// as null.
        /// </summary>
        int? GetLivingEntity(EntityFaction faction);
        HealthUpdate Attack(IEntityAction action);
        IEnumerable<StatusUpdate> Protect(DateTime now, IEntityAction action);
        HealthUpdate HealPlayer(int amount);
        SpellCastResult HitWithSpell(int id, DateTime time, ISpell spell);
        List<EntityUpdate> UpdateEntities(DateTime time, IEnumerable<ISpell> playerSpells);
        bool PlayerSpawned { get; }
        int GetNumberOfRemainingEntities(EntityFaction faction);
        bool HasEntity(int id);
    }
}
