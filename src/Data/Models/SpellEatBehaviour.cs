/*
 * Behaviour variant whose only data is the weight it passes to the base class.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class SpellEatBehaviour : Behaviour
    {
        public SpellEatBehaviour(int weight) : base(weight)
        {
        }
    }
}
