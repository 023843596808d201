/*
 * Random number source with caller-given ranges; doubles default to 0 to 1.
 */
namespace Arithmagic.Common
{
    public interface IRandomValueGenerator
    {
        double NextDouble(double min = 0, double max = 1);
        int Next(int min, int max);
        int Next(int max);
    }
}
