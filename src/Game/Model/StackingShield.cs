/*
 * A shield whose hit points change only when its queued spells are flushed. Hit queues a spell
 * and, for division, previews the remainder. WouldBreakOnFlush runs the queue against a copy of
 * the hit points. FlushHits applies the queue for real, clears it and rebuilds the visualizer for
 * the new value. The shield counts as broken only at exactly 0.
 */
using System.Collections.Generic;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class StackingShield : IShield
    {
        private readonly int maxSpells;
        private readonly bool perfectlyBreakable;
        private readonly IShieldVisualizerFactory visualizerFactory;

        private IShieldVisualizer currentVisualizer;
        /// <summary>
        /// Counts calls to FlushHits, used to tell whether the shield broke on the first try.
        /// </summary>
        private int numFlushes;

        private int remainingHitPoints;

        /// <summary>
        /// Spells hit but not yet applied, kept in the order they arrived.
        /// </summary>
        private List<ISpell> spells;

        public StackingShield(int id, int initialHitPoints, int maxSpells, bool perfectlyBreakable,
            IShieldVisualizerFactory visualizerFactory)
        {
            Id = id;
            this.maxSpells = maxSpells;
            remainingHitPoints = initialHitPoints;
            currentVisualizer = visualizerFactory.Create(initialHitPoints);
            this.perfectlyBreakable = perfectlyBreakable;
            this.visualizerFactory = visualizerFactory;

            spells = new List<ISpell>();
        }

        public IShieldVisualizer Visualizer
        {
            get { return currentVisualizer; }
        }

        public bool Full
        {
            // Full is measured by queued spells, not by hit points.
            get { return spells.Count >= maxSpells; }
        }

        public int Id { get; private set; }

        public bool IsBroken()
        {
            return remainingHitPoints == 0;
        }

        public bool WouldBreakOnFlush()
        {
            var hits = remainingHitPoints;
            foreach (var spell in spells)
            {
                // Applies the spells in the order they were hit. Each operator takes the running
                // total and that spell's value, and the stored hit points stay untouched.
                hits = spell.Operator.Evaluate(hits, spell.Value);
            }

            return hits == 0;
        }

        public void FlushHits()
        {
            numFlushes++;
            foreach (var spell in spells)
            {
                remainingHitPoints = spell.Operator.Evaluate(remainingHitPoints, spell.Value);
            }

            // The queue is cleared after use, so each spell is applied once. The new visualizer
            // reflects the post-flush value.
            currentVisualizer = visualizerFactory.Create(remainingHitPoints);
            spells.Clear();
        }

        public bool PerfectlyBrokenOnFirstTry()
        {
            // The <= 1 test also admits zero flushes, but then IsBroken needs a starting value of
            // 0.
            return perfectlyBreakable && numFlushes <= 1 && IsBroken();
        }

        public ShieldHitResult Hit(ISpell spell)
        {
            // The spell is queued before the check, so the division just cast is part of the
            // replay.
            spells.Add(spell);
            if (spell.Operator == Operator.Division)
            {
                int remainder = 0;
                var hits = remainingHitPoints;
                // Replays the whole queue from the current hit points. Only the last remainder is
                // kept, and the last spell is this division.
                foreach (var queuedSpell in spells)
                {
                    var resultAndRemainder = queuedSpell.Operator.EvaluateWithRemainder(hits, queuedSpell.Value);
                    hits = resultAndRemainder[0];
                    remainder = resultAndRemainder[1];
                }

                return new ShieldHitResult(remainder);
            }

            return new ShieldHitResult();
        }
    }
}
