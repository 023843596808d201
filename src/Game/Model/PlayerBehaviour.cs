/*
 * A behaviour that never acts. IsEligibleIn always returns false, so EntityAI's weighted choice
 * skips it, and every other member does nothing.
 */
using System;

namespace Arithmagic.Game.Model
{
	public class PlayerBehaviour : IEntityBehaviour
	{
		public IEntityAction GetAction(GameState state) {
			return null;
		}

		public IEntityAction GetReaction(GameState state) {
			return null;
		}

		public bool IsEligibleIn(GameState state) {
			return false;
		}
		
		public void Pause(DateTime time) {
		}

		public void PrepareForAction(DateTime now) {
		}
	}
}
