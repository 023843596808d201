/*
 * Draws a fresh random value from the injected generator on every call, within fixed bounds, and
 * reports the midpoint of those bounds as its average.
 */
using Arithmagic.Common;

namespace Arithmagic.Data
{
    public class DynamicRandomValueGetter : IRandomValueGetter
    {
        private readonly IRandomValueGenerator random;
        private readonly float min;
        private readonly float max;

        public DynamicRandomValueGetter(IRandomValueGenerator random, float min, float max)
        {
            this.random = random;
            this.min = min;
            this.max = max;
        }

        public float Average
        {
            get
            {
                // Midpoint of the bounds, not of any actual draws: min 2 and max 6 give 4.
                return (this.max + this.min) / 2.0f;
            }
        }

        public float Get()
        {
            return (float)this.random.NextDouble(this.min, this.max);
        }

        public int GetInt()
        {
            // Both float bounds are converted with RoundToNearestInt before the integer draw.
            return this.random.Next(this.min.RoundToNearestInt(), this.max.RoundToNearestInt());
        }
    }
}
