/*
 * Contracts for a pool of spells and for the factory that builds pools from the inventory or from
 * a reference. The pool generates, consumes, flips, switches and combines spells by id, and can be
 * paused and unpaused at given times.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Game.Common;
using Arithmagic.Common;

namespace Arithmagic.Game.Model
{
    public interface IManaPool
    {
        int MaxSpells { get; }
        bool Exhausted { get; }
        bool Full { get; }
        bool LessThanHalfFull { get; }
        IEnumerable<ISpell> AllSpells { get; }

        /// <summary>
        /// time is optional, so a spell can be generated without a timestamp.
        /// </summary>
        ISpell GenerateSpell(DateTime? time = null);
        ISpell ConsumeSpell(DateTime time, int id);
        ISpell RandomlySwitchSpell(int id);
        bool HasSpell(int id);
        ISpell Get(int id);
        void Clear();
        ISpell Flip(int spellId);
        SpellCombination Combine(DateTime time, IEnumerable<int> spellIds);
        /// <summary>
        /// Takes the same kind of id set that Combine takes.
        /// </summary>
        bool CombinationCompatible(IEnumerable<int> spellIds);

        void Pause(DateTime time);
        void Unpause(DateTime time);
    }

    public interface IManaPoolFactory
    {
        /// <summary>
        /// Passing a paused time creates the pool already paused at that moment; without one it runs.
        /// </summary>
        IManaPool GetFromInventory(IRandomValueGenerator random, DateTime? pausedTime = null);
        IManaPool Get(string reference, IRandomValueGenerator random, DateTime? pausedTime = null);
    }

}
