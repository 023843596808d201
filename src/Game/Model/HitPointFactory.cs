/*
 * Creates and tracks hit points. The factory either takes explicit values or rolls one random
 * value and uses it for both current and maximum, so a rolled pool starts full.
 */
using Arithmagic.Common;
using Arithmagic.Data;

namespace Arithmagic.Game.Model
{
    public static class HitPointFactory
    {
        public static HitPoints Create(int current, int maximum)
        {
            return new HitPoints(current, maximum);
        }

        public static HitPoints Create(IRandomValueGetter random)
        {
            var hp = random.GetInt();
            return new HitPoints(hp, hp);
        }
    }

    public class HitPoints
    {
        public HitPoints(int initial, int max)
        {
            Current = initial;
            Max = max;
        }

        public int Current { get; private set; }

        public int Max { get; private set; }

        /// <summary>
        /// Uses &lt;= 0 rather than == 0 because the constructor does not clamp, so a negative
        /// starting value also counts as depleted.
        /// </summary>
        public bool Depleted
        {
            get { return Current <= 0; }
        }

        public void Subtract(int amount)
        {
            SetHp(Current - amount);
        }

        public void Add(int amount)
        {
            SetHp(Current + amount);
        }

        /// <summary>
        /// Clamps to the range 0 to Max. For example, with Max 5 and Current 3, Add(4) gives 5 and
        /// Subtract(10) gives 0.
        /// </summary>
        private void SetHp(int newAmount)
        {
            Current = newAmount;
            if (newAmount < 0)
                Current = 0;
            else if (newAmount > Max)
                Current = Max;
        }
    }
}
