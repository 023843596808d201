/*
 * Serializable shield setup with one slot per shield kind. Each typed constructor fills only its
 * matching slot and sets NumShields to 1, leaving the other slots null. The parameterless
 * constructor leaves everything unset.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
	public class ShieldConfiguration
	{
		public int NumShields;
		public StackingShield StackingShield;
		public EquationShield EquationShield;
		public ImprovedEquationShield ImprovedEquationShield;
		public StackingEquationShield StackingEquationShield;

		public ShieldConfiguration() { }
		public ShieldConfiguration(StackingShield stackingShield)
		{
			this.StackingShield = stackingShield;
			NumShields = 1;
		}
		public ShieldConfiguration(StackingEquationShield stackingEquationShield)
		{
			this.StackingEquationShield = stackingEquationShield;
			NumShields = 1;
		}
		public ShieldConfiguration(EquationShield equationShield)
		{
			this.EquationShield = equationShield;
			NumShields = 1;
		}
		public ShieldConfiguration(ImprovedEquationShield equationShield)
		{
			this.ImprovedEquationShield = equationShield;
			NumShields = 1;
		}
	}
}
