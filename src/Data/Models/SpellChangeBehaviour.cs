/*
 * Behaviour variant with no data beyond the weight it passes to the base class.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class SpellChangeBehaviour : Behaviour
	{
		public SpellChangeBehaviour(int weight)
			: base(weight)
		{
		}
	}
}
