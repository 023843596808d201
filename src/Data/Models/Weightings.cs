/*
 * Defines the weighting kinds and a strategy that wraps one IRandomValueGenerator into another.
 */
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
    public enum Weighting
    {
        DynamicRandom,
        FixedRandom,
        GaussianDynamicRandom
    }

    public interface IRandomStrategy
    {
        IRandomValueGenerator Transform(IRandomValueGenerator baseGenerator);
    }
}
