/*
 * Serializable shop entry pairing an input ownable with an output ownable, with a sort order and
 * an optional level reference that defaults to null.
 */
using System;

namespace Arithmagic.Data.Models
{
	[Serializable]
	public class Purchase
	{
		public int Order;
		public string UnlockLevelReference;
		public Ownable Input;
		public Ownable Output;

		public Purchase() { }

        public Purchase(int order, Ownable input, Ownable output, string unlockLevelReference=null)
        {
            Order = order;
            Input = input;
            Output = output;
            UnlockLevelReference = unlockLevelReference;
        }
	}
}
