/*
 * Holds the player's current spells, keyed by id, and decides when new ones appear. GenerateSpell
 * adds at most one spell per call, limited by capacity, pause state and a minimum gap since the
 * last spawn. Pausing freezes that gap, and unpausing shifts the last spawn time so the part
 * already waited is kept. Spells leave through ConsumeSpell, which Combine also calls after adding
 * the merged spell. One counter issues ids for generated and combined spells alike.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Game.Common;
using BRATETEC;
using SpellCombination = Arithmagic.Game.Common.SpellCombination;

namespace Arithmagic.Game.Model
{
    public class ManaPool : IManaPool
    {
        private readonly int maxSpells;
        private readonly int millisecondsBetweenSpells;
        private readonly ISpellGenerator spellGenerator;

        private Dictionary<int, ISpell> spells;
        /// <summary>
        /// Starts at 0 and only grows. An id is taken even when no spell results from it.
        /// </summary>
        private int lastSpellId;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first timed request spawns straight away unless the
        /// pool is full or paused.
        /// </summary>
        private DateTime lastSpawnTime;
        /// <summary>
        /// A non-null value means paused. The pool can start paused when the constructor receives a
        /// time.
        /// </summary>
        private DateTime? pausedTime;

        public ManaPool(ISpellGenerator spellGenerator, int millisecondsBetweenSpells, int maxSpells,
            DateTime? pausedTime)
        {
            spells = new Dictionary<int, ISpell>();
            this.spellGenerator = spellGenerator;
            this.millisecondsBetweenSpells = millisecondsBetweenSpells;
            this.maxSpells = maxSpells;
            this.pausedTime = pausedTime;
        }

        public int MaxSpells
        {
            get { return maxSpells; }
        }

        public bool Full
        {
            get { return spells.Count >= maxSpells; }
        }

        public bool Exhausted
        {
            get { return spells.Count == 0 && spellGenerator.Exhausted; }
        }

        /// <summary>
        /// Uses integer division. With maxSpells 5 the threshold is 2, so the pool is less than
        /// half full with 0 or 1 spells.
        /// </summary>
        public bool LessThanHalfFull
        {
            get { return spells.Count < maxSpells / 2; }
        }

        public bool Paused
        {
            get { return pausedTime != null; }
        }

        public IEnumerable<ISpell> AllSpells
        {
            get { return spells.Values; }
        }

        public void Pause(DateTime time)
        {
            if (Paused)
                return;

            pausedTime = time;
        }

        public void Unpause(DateTime time)
        {
            if (!Paused)
                return;

            // Keeps the time already waited before the pause. For example: last spawn at 10:00:00,
            // paused at 10:00:03, unpaused at 10:00:20 gives 10:00:17, so 3 seconds of the gap
            // still count. A pause at or before the last spawn restarts the wait at unpause time.
            if (pausedTime != null && pausedTime.Value > lastSpawnTime)
                lastSpawnTime = time.AddSeconds(-(pausedTime.Value - lastSpawnTime).TotalSeconds);
            else
                lastSpawnTime = time;

            pausedTime = null;
        }

        public ISpell GenerateSpell(DateTime? now = null)
        {
            if (Full || Paused)
                return null;

            // With no time given, the gap check is skipped and a spell is requested at once.
            if (now == null || now != null && lastSpawnTime.AddMilliseconds(millisecondsBetweenSpells) <= now.Value)
            {
                // The id is taken before the generator is asked, so a null result still uses up
                // that id.
                var id = lastSpellId++;
                var spell = spellGenerator.Get(id, spells.Values);
                if (spell == null)
                    return null;

                spells.Add(id, spell);
                // When now is null this stores DateTime's default value, so the next timed call is
                // not held back by the gap.
                lastSpawnTime = now.GetValueOrDefault();

                return spell;
            }

            return null;
        }

        public ISpell Flip(int spellId)
        {
            if (!spells.ContainsKey(spellId))
                throw new InvalidOperationException("Invalid spell Id for flipping.");

            var spell = spells[spellId];
            spell.Flip();
            return spell;
        }

        public ISpell RandomlySwitchSpell(int spellId)
        {
            if (!spells.ContainsKey(spellId))
                throw new InvalidOperationException("Invalid spell Id for randomly switching.");

            // The replacement keeps the same id. The generator sees the current spells, including
            // the one being replaced.
            var newSpell = spellGenerator.Get(spellId, spells.Values);

            spells[spellId] = newSpell;
            return newSpell;
        }

        public bool CombinationCompatible(IEnumerable<int> spellIds)
        {
            var ids = new List<int>(spellIds);
            if (ids.Count > 2)
                throw new InvalidOperationException("Cannot infer validity of combining more than two spells");

            return true;
        }

        public SpellCombination Combine(DateTime time, IEnumerable<int> spellIds)
        {
            var selectedSpells = new List<ISpell>();
            // Ids not in the pool are skipped without error. At least two ids must match spells
            // that are present.
            foreach (var id in spellIds)
            {
                if (spells.ContainsKey(id))
                    selectedSpells.Add(spells[id]);
            }

            if (selectedSpells.Count < 2)
                throw new InvalidOperationException("Cannot Combine spells; not enough spells selected.");

            // The id is taken even if Spell.Combine returns null, in which case nothing is added
            // but the originals are still consumed.
            var spellId = lastSpellId++;
            var combined = Spell.Combine(spellId, selectedSpells);
            if (combined != null)
            {
                spells.Add(spellId, combined);
            }

            // The originals are removed after the combined spell is added. Each removal goes
            // through ConsumeSpell, so the spawn timer rule there applies.
            foreach (var spell in selectedSpells)
            {
                ConsumeSpell(time, spell.Id);
            }

            return new SpellCombination(combined, selectedSpells);
        }

        public ISpell ConsumeSpell(DateTime consumeTime, int id)
        {
            // Checked before removal: if the pool was full, the gap restarts now, so the next
            // spell waits a full interval after space opens.
            if (Full)
                lastSpawnTime = consumeTime;

            ISpell spell;
            // For an unknown id, TryGetValue leaves the spell null and Remove does nothing, so the
            // method returns null.
            spells.TryGetValue(id, out spell);
            spells.Remove(id);
            return spell;
        }

        public void Clear()
        {
            spells.Clear();
        }

        public bool HasSpell(int id)
        {
            return spells.ContainsKey(id);
        }

        public ISpell Get(int id)
        {
            if (spells.ContainsKey(id))
                return spells[id];

            return null;
        }
    }
}
