using System;

namespace Arithmagic.Common
{
    public class SystemRandom : IRandomValueGenerator
    {
        private readonly Random random;
        public SystemRandom()
        {
            random = new Random();
        }

        public int Next(int max)
        {
            return random.Next(max);
        }

        public int Next(int min, int max)
        {
            // The upper bound is inclusive here: min 2, max 5 covers 2..5. For a negative max, the
            // span shrinks by one and the truncation runs toward zero.
            int fix = max < 0 ? -1 : 1;
            return (int)(random.NextDouble() * (max - min + fix) + min);
        }

        public double NextDouble(double min = 0.0, double max = 1.0)
        {
            // Returns a value in [min, max).
            return (random.NextDouble() * (max - min)) + min;
        }
    }
}
