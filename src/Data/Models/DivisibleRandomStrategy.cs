/*
 * Wraps a base generator so that its draws become multiples of factor. Each method divides the
 * requested bounds by factor, draws from the base generator in that smaller range, and multiplies
 * the result back by factor. Transform creates a new wrapper around the supplied generator on
 * every call, and that wrapper shares the strategy's factor.
 */
using System;
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
    public class DivisibleRandomStrategy : IRandomStrategy
    {
        /// <summary>
        /// Fixed at construction and copied into every generator that Transform creates.
        /// </summary>
        public readonly int factor;

        public DivisibleRandomStrategy(int factor)
        {
            this.factor = factor;
        }

        public IRandomValueGenerator Transform(IRandomValueGenerator baseGenerator)
        {
            return new DivisibleRandomNumberGenerator(this.factor, baseGenerator);
        }

        private class DivisibleRandomNumberGenerator : IRandomValueGenerator
        {
            private readonly IRandomValueGenerator baseGenerator;
            private readonly int factor;

            public DivisibleRandomNumberGenerator(int factor, IRandomValueGenerator baseGenerator)
            {
                this.factor = factor;

                this.baseGenerator = baseGenerator;
            }

            public double NextDouble(double min = 0, double max = 1)
            {
                double minF = min / this.factor;
                double maxF = max / this.factor;
                // Bounds 0 to 10 with factor 5 draw in 0 to 2; the draw is scaled by 5 and then
                // snapped with RoundToNearest(factor).
                return (this.baseGenerator.NextDouble(minF, maxF) * this.factor).RoundToNearest(this.factor);
            }

            public int Next(int max)
            {
                // Integer division truncates: max 17 with factor 5 calls Next(3), and the result
                // is multiplied back by 5.
                return this.baseGenerator.Next(max / factor) * factor;
            }

            public int Next(int min, int max)
            {
                // Draws among the multiples of factor between min and max, both inclusive: 1 to 15
                // with factor 2 gives 2, 4 ... 14.
                return this.baseGenerator.Next((int)Math.Ceiling((double)min / factor), (int)Math.Floor((double)max / factor)) * factor;
            }
        }
    }
}
