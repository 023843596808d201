/*
 * Behaviour variant that passes its weight to the base class and adds a read-only maximum target
 * count.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class ProtectBehaviour : Behaviour
	{
		public readonly int maxTargets;

		public ProtectBehaviour(int weight, int maxTargets)
			: base(weight)
		{
			this.maxTargets = maxTargets;
		}
	}
}
