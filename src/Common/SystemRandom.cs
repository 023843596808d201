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
            // The upper bound is inclusive here: min 2, max 5 covers 2..5, and min -2, max 1 covers
            // -2..1, each value equally often.
            return (int)Math.Floor(random.NextDouble() * (max - min + 1) + min);
        }

        public double NextDouble(double min = 0.0, double max = 1.0)
        {
            // Returns a value in [min, max).
            return (random.NextDouble() * (max - min)) + min;
        }
    }
}
