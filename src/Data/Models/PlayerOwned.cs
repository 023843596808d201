/*
 * Owned item whose type and reference strings come from enum names; Quantity starts at zero, and
 * Grant adds to it while Consume subtracts from it directly.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class PlayerOwned : Ownable
    {
        public PlayerOwned()
        { }

        public PlayerOwned(OwnableType type, OwnableReference reference)
        {
            this.Type = type.ToString();
            this.Reference = reference.ToString();
            this.Quantity = 0;
        }

        public void Grant(int quantity)
        {
            this.Quantity += quantity;
        }

        public void Consume(int quantity)
        {
            this.Quantity -= quantity;
        }
    }
}
