/*
 * Spell ownership that also counts copies in use and carries a New flag; with 5 owned and 2 in
 * use, QuantityFree is 3.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class PlayerSpell : PlayerOwned
    {
        public int QuantityInUse;

        public bool New;

        public PlayerSpell()
        { }

        public PlayerSpell(OwnableReference reference)
            : base(OwnableType.Spell, reference)
        {
            this.QuantityInUse = 0;
            this.New = true;
        }

        public int QuantityFree
        {
            get
            {
                return this.Quantity - this.QuantityInUse;
            }
        }
    }
}
