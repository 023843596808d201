/*
 * Derives spell effect numbers from player attributes. The stun magnitude comes from the stun
 * duration attribute, and the heal multiplier comes from the heal multiplier attribute. Both are
 * read through GetOrCreate.
 */
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
	public class SpellEffectGenerator : ISpellEffectGenerator {
		private readonly IPlayerOwnedDataStore playerData;

		public SpellEffectGenerator(IPlayerOwnedDataStore playerData) {
			this.playerData = playerData;
		}

		public int RandomMagnitude(SpellType type) {
			switch (type) {
			case SpellType.Stun:
				return playerData.GetOrCreate(OwnableType.PlayerAttribute,
					OwnableReference.StunDurationMilliseconds).Quantity;
			}

			// Every type other than Stun has magnitude 0.
			return 0;
		}

		public int ValueMultiplier(SpellType type) {
			switch (type) {
			case SpellType.Heal:
				return playerData.GetOrCreate(OwnableType.PlayerAttribute,
					OwnableReference.HealValueMultiplier).Quantity;
			}

			// Every type except Heal gets the neutral multiplier 1.
			return 1;
		}
	}
}
