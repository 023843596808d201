/*
 * Draws spells from the player's owned spells like a deck without replacement: each spell's weight
 * is its QuantityInUse minus the copies already drawn. When the total weight drops to zero or
 * below, the draw counts are cleared and the deck refills. A drawn reference becomes a game spell
 * through the spell data and the effect generator.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data.Models;
using Arithmagic.Game.Model;

namespace Arithmagic.Data
{
    public class PlayerSpellGenerator : ISpellGenerator
    {
        private readonly IRandomValueGenerator random;
        private readonly List<PlayerSpell> chances;
        private readonly ISpellEffectGenerator effectGenerator;
        private readonly ISpellDataStore spellData;

        /// <summary>
        /// Copies drawn so far for each spell reference. Cleared whenever the deck runs out.
        /// </summary>
        private readonly Dictionary<OwnableReference, int> used = new Dictionary<OwnableReference, int>();

        public PlayerSpellGenerator(List<PlayerSpell> chances, IRandomValueGenerator random, ISpellEffectGenerator effectGenerator, ISpellDataStore spellData)
        {
            this.chances = chances;
            this.random = random;
            this.effectGenerator = effectGenerator;
            this.spellData = spellData;
        }

		/// <summary>
		/// Never reports exhausted, because the deck refills itself.
		/// </summary>
		public bool Exhausted { get { return false; } }

        public ISpell Get(int id, IEnumerable<ISpell> currentSpells)
        {
            var availableChances = SpellChancesWithoutReplacement();
            var totalWeight = CalculateTotalWeight(availableChances);
            // Example: two spells with QuantityInUse 1 each, both drawn once, give weights 0 and
            // 0. The total is 0, so used is cleared and the weights return to 1 and 1.
            if (totalWeight <= 0)
            {
                Log.Logic("Resetting spells used; went through entire deck!");
                used.Clear();
                availableChances = SpellChancesWithoutReplacement();
                totalWeight = CalculateTotalWeight(availableChances);
            }
            // Walks the weights in order, subtracting each until the roll falls inside one. With
            // weights A=2 and B=1 and a roll of 2, A is skipped because 2 is not below 2, the roll
            // becomes 0, and B is chosen.
            var random = this.random.Next(totalWeight);
            foreach (var kv in availableChances)
            {
                if (random < kv.Value)
                {
                    return GenerateSpell(id, kv.Key);
                }
                random -= kv.Value;
            }
            // Reached when no weight covers the roll.
            throw new System.IndexOutOfRangeException("Could not find an operator for random number: " + random + "; total weight was: " + totalWeight);
        }

        private int CalculateTotalWeight(Dictionary<OwnableReference, int> chances)
        {
            int totalWeight = 0;
            foreach (var chance in chances)
            {
                totalWeight += chance.Value;
            }
            return totalWeight;
        }

        /// <summary>
        /// Builds the current weights. Several PlayerSpell entries with the same reference
        /// overwrite each other, and the last one is kept.
        /// </summary>
        private Dictionary<OwnableReference, int> SpellChancesWithoutReplacement()
        {
            var availableChances = new Dictionary<OwnableReference, int>();
            for (var i = 0; i < chances.Count; ++i)
            {
                var spell = chances[i];
                var used = 0;
                // For a reference not yet drawn, TryGetValue leaves used at 0, so the full
                // quantity is available.
                this.used.TryGetValue(spell.ReferenceEnum, out used);
                availableChances[spell.ReferenceEnum] = spell.QuantityInUse - used;
            }
            return availableChances;
        }

        private ISpell GenerateSpell(int id, OwnableReference reference) 
        {
            var spell = spellData.Get(reference);
            var op = spell.OperatorEnum;
            var spellType = spell.SpellTypeEnum;
            // The rolled value is scaled by the effect multiplier: a Heal roll of 3 with
            // multiplier 2 gives 6. SpellEffectGenerator returns 1 for other types.
            var value = spell.Getter(random).GetInt() * effectGenerator.ValueMultiplier(spellType);
            var magnitude = effectGenerator.RandomMagnitude(spellType);
            int amountUsed = 0;
            used.TryGetValue(reference, out amountUsed);
            // Counting the draw here is what removes one copy from the deck for later calls.
            used[reference] = amountUsed + 1;
			return new Arithmagic.Game.Model.Spell(id, op, new SpellEffect(spellType, magnitude), value, reference);
		}
	}
}
