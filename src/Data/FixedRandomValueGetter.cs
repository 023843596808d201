/*
 * Draws one value lazily, caches it, and then returns that same value on every later call. Get and
 * GetInt share one cache, so whichever is called first decides how the value is drawn. The
 * single-amount constructor has no generator, so it yields the amount itself.
 */
using Arithmagic.Common;

namespace Arithmagic.Data
{
    public class FixedRandomValueGetter : IRandomValueGetter
    {
        private IRandomValueGenerator random;
        private float min;
        private float max;
        /// <summary>
        /// Null until the first Get or GetInt call, and never cleared afterwards.
        /// </summary>
        private float? value;

        /// <summary>
        /// Both bounds equal amount, so Average also returns amount.
        /// </summary>
        public FixedRandomValueGetter(float amount)
        {
            this.random = null;
            this.min = amount;
            this.max = amount;
        }

        public FixedRandomValueGetter(IRandomValueGenerator random, float min, float max)
        {
            this.random = random;
            this.min = min;
            this.max = max;
        }

        public float Average
        {
            get
            {
                return (this.max + this.min) / 2.0f;
            }
        }

        public float Get()
        {
            if (!this.value.HasValue)
            {
                if (this.random == null)
                {
                    this.value = this.min;
                }
                else
                {
                    this.value = (float)this.random.NextDouble(this.min, this.max);
                }
            }

            return this.value.Value;
        }

        public int GetInt()
        {
            if (!this.value.HasValue)
            {
                if (this.random == null)
                {
                    // The integer is stored in the float cache, so a later Get returns this whole
                    // number rather than min.
                    this.value = this.min.RoundToNearestInt();
                }
                else
                {
                    this.value = this.random.Next(this.min.RoundToNearestInt(), this.max.RoundToNearestInt());
                }
            }

            // If Get ran first, the cached float is converted here, so both methods describe the
            // same single draw.
            return this.value.Value.RoundToNearestInt();
        }
    }
}
