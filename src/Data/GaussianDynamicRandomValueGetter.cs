/*
 * Produces normally distributed values with the Box-Muller transform. Two uniform draws become a
 * standard normal, which is scaled by the standard deviation and shifted by the mean. The result
 * is clamped to the minimum and maximum bounds. Average reports the configured mean rather than a
 * midpoint, and GetInt rounds a single Get result.
 */
using Arithmagic.Common;
using System;

namespace Arithmagic.Data
{
    public class GaussianDynamicRandomValueGetter : IRandomValueGetter
    {
        private readonly IRandomValueGenerator random;
        private readonly float minimum;
        private readonly float maximum;
        private readonly float mean;
        private readonly float standardDeviation;

        public GaussianDynamicRandomValueGetter(IRandomValueGenerator random, float minimum, float maximum, float mean, float standardDeviation)
        {
            this.random = random;
            this.minimum = minimum;
            this.maximum = maximum;
            this.mean = mean;
            this.standardDeviation = standardDeviation;
        }

        public float Average
        {
            get
            {
                return this.mean;
            }
        }

        public float Get()
        {
            var u = 1.0 - this.random.NextDouble(); //uniform(0,1] random doubles
            var v = 1.0 - this.random.NextDouble();
            // Radius sqrt(-2 ln u) times sin(2πv) gives a standard normal z; for example, u = 1
            // makes the radius 0, so x equals the mean.
            var z = Math.Sqrt(-2.0 * Math.Log(u)) * Math.Sin(2.0 * Math.PI * v);
            float x = (float)(this.mean + this.standardDeviation * z);

            // Out-of-range draws are clamped to the nearest bound rather than redrawn, so some
            // values land exactly on minimum or maximum.
            return Math.Min(this.maximum, Math.Max(this.minimum, x));
        }

        public int GetInt()
        {
            return this.Get().RoundToNearestInt();
        }
    }
}
