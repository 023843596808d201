/*
 * Produces stacking shields up to a limit, with ids counting up from 0. Create rolls the starting
 * value, optionally flipping its sign with even odds, and makes a perfectly breakable shield.
 * CreateFixed takes the value from the caller and makes a shield that is not. Both count toward
 * the limit.
 */
using Arithmagic.Common;
using Arithmagic.Data;

namespace Arithmagic.Game.Model
{
    public class StackingShieldGenerator : IShieldGenerator
    {
        private readonly IRandomValueGetter random;
        private readonly int maxShields;
        private readonly int maxSpells;
        private readonly bool positiveAndNegative;
        private readonly IRandomValueGenerator randomValueGenerator;
        private readonly IShieldVisualizerFactory visualizerFactory;

        private int lastId;
        private int shieldsGenerated;

        public StackingShieldGenerator(IRandomValueGetter random, int maxShields, int maxSpells, bool positiveAndNegative, IRandomValueGenerator randomValueGenerator, IShieldVisualizerFactory visualizerFactory)
        {
            this.random = random;
            this.maxShields = maxShields;
            this.maxSpells = maxSpells;
            shieldsGenerated = 0;
            this.positiveAndNegative = positiveAndNegative;
            this.randomValueGenerator = randomValueGenerator;
            this.visualizerFactory = visualizerFactory;
        }

        public IShield Create()
        {
            var newStackingShieldValue = random.GetInt();
            // The sign is drawn only when both signs are allowed. A draw below 0.5 negates the
            // rolled value.
            if (positiveAndNegative && randomValueGenerator.NextDouble(0, 1) < .5)
                newStackingShieldValue = -newStackingShieldValue;

            return CreateFixed(newStackingShieldValue, true);
        }

        public IShield CreateFixed(int shieldValue)
        {
            return CreateFixed(shieldValue, false);
        }

        public bool HasMoreShields()
        {
            // A limit of 0 or less means no limit. With a limit of 3, this returns false once
            // three shields exist. Create does not check this itself.
            return maxShields <= 0 || shieldsGenerated < maxShields;
        }

        /// <summary>
        /// The shared path for both public creators. It raises the count and takes the next id
        /// before building the shield.
        /// </summary>
        private IShield CreateFixed(int shieldValue, bool perfectlyBreakable)
        {
            shieldsGenerated++;
            return new StackingShield(lastId++, shieldValue, maxSpells, perfectlyBreakable, visualizerFactory);
        }
    }
}
