/*
 * Serializable pool of spells that is turned into a spell generator on demand. When rigged spells
 * are present, they replace the weighted chances entirely.
 */
using System;
using Arithmagic.Common;
using System.Collections.Generic;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class ManaPool
    {
        public string Reference;
        public int MaximumSpells;
        public SpellChance[] SpellChances;
		public RiggedSpell[] RiggedSpells;

        public ManaPool() { }

        public ManaPool(string reference, int maximumSpells, SpellChance[] spellChances, params RiggedSpell[] riggedSpells)
        {
            Reference = reference;
            MaximumSpells = maximumSpells;
            SpellChances = spellChances;
			RiggedSpells = riggedSpells;
        }

		public ISpellGenerator SpellGenerator(IRandomValueGenerator random, ISpellEffectGenerator effectGenerator) {
			// Any rigged spell makes the pool deterministic, and SpellChances, random and
			// effectGenerator are then ignored.
			if (RiggedSpells != null && RiggedSpells.Length > 0) {
				return new RiggedSpellGenerator(RiggedSpells);
			}

			// Sorting a copy leaves the stored SpellChances array in its original order. The
			// generator then sees the chances in ascending OperatorWeight order, so weights 5, 1,
			// 3 become 1, 3, 5.
			var chances = new List<SpellChance>(SpellChances);
			chances.Sort(new SpellChanceWeightComparer());
			return new SpellGenerator(random, chances, effectGenerator);
		}

		private class SpellChanceWeightComparer : IComparer<SpellChance> {
			public int Compare(SpellChance x, SpellChance y) {
				return x.OperatorWeight.CompareTo(y.OperatorWeight);
			}
		}
    }
}
