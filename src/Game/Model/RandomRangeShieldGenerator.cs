/*
 * Makes stacking shields whose starting hit points come from System.Random between min and max,
 * with max excluded, and whose ids count up from 0. Each shield is perfectly breakable and uses a
 * plain stacking visualizer.
 */
using System;

namespace Arithmagic.Game.Model
{
    public partial class RandomRangeShieldGenerator : IShieldGenerator
    {
        private readonly int min;
        private readonly int max;

        private readonly int maxSpells;

        private readonly Random random;
        private int lastId;

        public RandomRangeShieldGenerator(int min, int max, int maxSpells)
        {
            this.min = min;
            this.max = max;
            this.maxSpells = maxSpells;
            random = new Random();
        }

        public IShield Create()
        {
            return new StackingShield(lastId++, random.Next(min, max), maxSpells, true,
                new StackingShieldVisualizerFactory());
        }

        public bool HasMoreShields()
        {
            return false;
        }
    }
}
