/*
 * Picks spells by weight from a list of spell chances. Any chance whose limit is already reached
 * by the spells currently held is skipped. A weighted roll chooses a chance, and that chance's
 * value range and the effect generator fill in the new spell. It never reports exhausted.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data.Models;
using Arithmagic.Game.Model;

namespace Arithmagic.Data
{
	public class SpellGenerator : ISpellGenerator
	{
		private readonly IRandomValueGenerator random;
		private readonly List<SpellChance> chances;
		private readonly ISpellEffectGenerator effectGenerator;

		public SpellGenerator(IRandomValueGenerator random, List<SpellChance> chances, ISpellEffectGenerator effectGenerator)
		{
			this.random = random;
			this.chances = chances;
			this.effectGenerator = effectGenerator;
		}

		public bool Exhausted { get { return false; } }

		public ISpell Get(int id, IEnumerable<ISpell> currentSpells)
		{
			var availableChances = SpellChancesWithLimitations(currentSpells);
			var weight = CalculateWeight(availableChances);
			// Example: chances weighted 1, 3 and 5 give a total of 9. A roll of 2 skips the first
			// chance because 2 is not below 1, becomes 1, and selects the second.
			var random = this.random.Next(weight);

			foreach (var chance in availableChances)
			{
				if (random < chance.OperatorWeight)
				{
					var op = OperatorExtensions.Parse(chance.Operator);
					var value = chance.Getter(this.random).GetInt();
					// Every spell here is tagged BasicAdditionSpell regardless of operator, and no
					// value multiplier is applied.
					return new Arithmagic.Game.Model.Spell(id, op, new SpellEffect(chance.SpellTypeEnum, effectGenerator.RandomMagnitude(chance.SpellTypeEnum)), value, OwnableReference.BasicAdditionSpell);
				}
				random -= chance.OperatorWeight;
			}
			// Reached when no chance covers the roll, for example when every chance has been
			// filtered out.
			throw new IndexOutOfRangeException("Could not find an operator for random number: " + random + "; total weight was: " + weight);
		}

		private int CalculateWeight(List<SpellChance> chances)
		{
			var weight = 0;
			foreach (var chance in chances)
			{
				weight += chance.OperatorWeight;
			}
			return weight;
		}

		private List<SpellChance> SpellChancesWithLimitations(IEnumerable<ISpell> currentSpells)
		{
			// Counts how many held spells belong to each chance. The keys rely on SpellChance
			// equality and hashing.
			var limitsHit = new Dictionary<SpellChance, int>();
			foreach (var spell in currentSpells)
			{
				// Each held spell is matched to the first chance with the same operator and type.
				// Held spells with no matching chance are ignored.
				var chance = chances.Find(chan => OperatorExtensions.Parse(chan.Operator) == spell.Operator && chan.SpellTypeEnum == spell.Type);
				if (chance == null)
				{
					continue;
				}
				if (!limitsHit.ContainsKey(chance))
				{
					limitsHit[chance] = 0;
				}
				++limitsHit[chance];
			}
			return chances.FindAll((chance) =>
			{
				var limitHit = limitsHit.ContainsKey(chance) ? limitsHit[chance] : 0;
				// Example: with Limit 2 and two matching spells held, the chance is excluded. With
				// only one held, it stays.
				return chance.NoLimit || limitHit < chance.Limit;
			});
		}
	}
}
