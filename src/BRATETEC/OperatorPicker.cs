/*
 * Picks operators uniformly at random from a fixed list, and can also pick while leaving one
 * operator out.
 */
using System;
using System.Collections.Generic;

namespace BRATETEC
{
    public class OperatorPicker
    {
        private readonly List<Operator> available;
        private readonly Random rand;

        public OperatorPicker(IEnumerable<Operator> operators)
        {
            this.available = new List<Operator>(operators);
            // A one-operator list needs no Random, since both pickers return that operator
            // directly.
            if(this.available.Count > 1) {
                this.rand = new System.Random();
            }
        }

        public Operator Get()
        {
            if(this.available.Count == 1)
                return this.available[0];

            return this.available[this.rand.Next(0, this.available.Count)];
        }

        public Operator GetWithout(Operator op)
        {
            if(this.available.Count == 1)
                return this.available[0];

            // The exclusion works on a copy, so the stored list stays intact. Remove drops only
            // the first match, so a listed duplicate of the excluded operator can still be
            // returned.
            List<Operator> ops = new List<Operator>(this.available);
            ops.Remove(op);

            return ops[this.rand.Next(0, ops.Count)];
        }
    }
}
