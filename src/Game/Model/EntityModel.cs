/*
 * Contracts for battle entities, their AI, the actions they produce, selectable behaviours, and a
 * factory for enemy and player schemas. An entity takes spells, statuses, damage and healing, and
 * returns update records. TakeAction and the AI's GetAction both turn a GameState into an
 * IEntityAction. Time-dependent calls take an explicit DateTime rather than reading a clock.
 */
using System;
using Arithmagic.Data.Models;
using Arithmagic.Game.Common;
using System.Collections.Generic;

namespace Arithmagic.Game.Model
{
    public interface IEntity
    {
        /// <summary>
        /// Hits and status effects take the current time, while Damage and Heal do not.
        /// </summary>
        ShieldUpdate HitWithSpell(DateTime now, ISpell spell);
        StatusUpdate ApplyStatusEffect(DateTime now, EntityStatus effect, float duration);
        FlushSpellResult FlushSpells(GameState state);
        HealthUpdate Damage(int damage, bool critical);
        HealthUpdate Heal(int amount);
        IEntityAction TakeAction(GameState state);

        void PrepareForAction(DateTime time);

        bool Dead { get; }
        bool Alive { get; }
        int Id { get; }
        EntityFaction Faction { get; }
        int CurrentHP { get; }
        IShieldVisualizer ShieldVisualizer { get; }
        
        /// <summary>
        /// Status changes are read as added and removed sets for a given time.
        /// </summary>
        IEnumerable<StatusUpdate> GetAddedStatuses(DateTime time);
        IEnumerable<StatusUpdate> GetRemovedStatuses(DateTime time);
    }

    public interface IEntityAI
    {
        void PrepareForAction(DateTime now);
        IEntityAction GetAction(GameState state);
        IEntityAction GetReaction(GameState state);
        void Pause(DateTime time);
    }

    public interface IEntityAction
    {
        int EntityId { get; }
        EntityActionType ActionType { get; }
        List<int> TargetIds { get; }
        int Magnitude { get; }
        bool Critical { get; }
    }

    public interface IEntityBehaviour
    {
        IEntityAction GetAction(GameState state);
        bool IsEligibleIn(GameState state);
    }

    public interface IEntityFactory
    {
        /// <summary>
        /// reference defaults to null, so an enemy can be requested without naming one.
        /// </summary>
        EntitySchema GenerateEnemy(string reference = null);
        EntitySchema GeneratePlayer();
    }
}
