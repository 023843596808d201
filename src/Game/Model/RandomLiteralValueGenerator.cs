/*
 * Produces literal values from a random integer source, optionally flipping the sign with even
 * odds. The getter supplies the magnitude and the generator decides the sign, so when
 * positiveAndNegative is false the getter's value passes through unchanged.
 */
using Arithmagic.Common;
using Arithmagic.Data;
using BRATETEC;

namespace Arithmagic.Game.Model
{
    public class RandomLiteralValueGenerator : ILiteralValueGenerator
    {
        private readonly IRandomValueGetter getter;
        private readonly IRandomValueGenerator generator;
        private readonly bool positiveAndNegative;

        public RandomLiteralValueGenerator(IRandomValueGetter getter, IRandomValueGenerator generator, bool positiveAndNegative)
        {
            this.getter = getter;
            this.generator = generator;
            this.positiveAndNegative = positiveAndNegative;
        }

        public LiteralValue Get()
        {
            var value = getter.GetInt();
            // The generator is drawn only when signs may vary. A draw below 0.5 negates the value.
            if (positiveAndNegative && generator.NextDouble(0, 1) < .5)
                value = -value;

            return new LiteralValue(value);
        }
    }
}
