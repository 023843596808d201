using System;
using System.Collections.Generic;

namespace Arithmagic.Common
{
    /// <summary>
    /// Rounding, divisors and weighted picks used by the random values and the equation shields.
    /// </summary>
    public static class NumberExtensions
    {
        /// <summary>
        /// Halves round away from zero, so 2.5 gives 3 and -2.5 gives -3.
        /// </summary>
        public static int RoundToNearestInt(this float value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds to the nearest multiple of factor: 17 with factor 5 gives 15.
        /// </summary>
        public static double RoundToNearest(this double value, int factor)
        {
            return Math.Round(value / factor, MidpointRounding.AwayFromZero) * factor;
        }

        /// <summary>
        /// The positive divisors in ascending order, 1 and the number itself included; none for a
        /// number below 1.
        /// </summary>
        public static IEnumerable<int> Divisors(this int value)
        {
            for (var i = 1; i <= value; i++)
            {
                if (value % i == 0)
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Draws a key with probability in proportion to its weight; the weights must add up to
        /// more than zero.
        /// </summary>
        public static TKey RandomByWeight<TKey>(this IDictionary<TKey, int> weights, IRandomValueGenerator random)
        {
            var total = 0;
            foreach (var weight in weights.Values)
            {
                total += weight;
            }

            var pick = random.Next(total);
            foreach (var entry in weights)
            {
                if (pick < entry.Value)
                {
                    return entry.Key;
                }
                pick -= entry.Value;
            }
            throw new InvalidOperationException("No weight to draw from.");
        }
    }
}
