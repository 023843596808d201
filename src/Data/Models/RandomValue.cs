/*
 * Serializable description of a random number: a weighting kind with bounds, plus a mean and
 * deviation for the Gaussian kind. Getter first lets the stored strategy transform the random
 * source, then picks a getter class by Weighting. Equality and hashing use the weighting and the
 * four numeric fields, but not the strategy.
 */
using System;
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class RandomValue
    {
        public Weighting Weighting;
		public float Mean;
		public float StandardDeviation;
		public float Minimum;
		public float Maximum;
        /// <summary>
        /// Set only by the constructors. Getter calls it unconditionally, so a null strategy fails
        /// when a getter is requested.
        /// </summary>
        public readonly IRandomStrategy randomStrategy;

        public RandomValue(Weighting weighting, float minimum, float maximum, IRandomStrategy randomStrategy)
        {
            this.Weighting = weighting;
            this.Minimum = minimum;
            this.Maximum = maximum;
            this.randomStrategy = randomStrategy;
        }

        public RandomValue(Weighting weighting, float minimum, float maximum, float mean, float standardDeviation, IRandomStrategy randomStrategy)
        {
            this.Weighting = weighting;
            this.Minimum = minimum;
            this.Maximum = maximum;
            this.Mean = mean;
            this.StandardDeviation = standardDeviation;
            this.randomStrategy = randomStrategy;
        }

        /// <summary>
        /// Builds a fresh getter just to read its Average, so the strategy's transform applies here
        /// too.
        /// </summary>
        public float Average(IRandomValueGenerator random)
        {
            return Getter(random).Average;
        }

        public IRandomValueGetter Getter(IRandomValueGenerator random)
        {
            random = randomStrategy.Transform(random);
            switch (Weighting)
            {
                case Weighting.DynamicRandom:
                    return new DynamicRandomValueGetter(random, Minimum, Maximum);
                case Weighting.FixedRandom:
                    return new FixedRandomValueGetter(random, Minimum, Maximum);
                case Weighting.GaussianDynamicRandom:
                    return new GaussianDynamicRandomValueGetter(random, Minimum, Maximum, Mean, StandardDeviation);
            }
            // Reached for any Weighting value that the switch does not handle.
            throw new ArgumentException("Unrecognized random value type: " + Weighting);
        }

        /// <summary>
        /// Sums the hashes of the same five fields that Equals compares, so values that are equal
        /// under Equals share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Weighting.GetHashCode() + Minimum.GetHashCode() + Maximum.GetHashCode()
                + Mean.GetHashCode() + StandardDeviation.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as RandomValue;
            if(other == null) 
            {
                return false;
            }

            // Floats are compared exactly. randomStrategy is left out, so two values that differ
            // only in strategy count as equal.
            return other.Maximum == Maximum && other.Minimum == Minimum
                && other.Mean == Mean && other.StandardDeviation == StandardDeviation
                && other.Weighting == Weighting;
        }
    }
}
