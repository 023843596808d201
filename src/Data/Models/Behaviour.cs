/*
 * Serializable base behaviour that holds only an integer weight.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class Behaviour
    {
        public int Weight;

        public Behaviour(int weight)
        {
            this.Weight = weight;
        }
    }
}
