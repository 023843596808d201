/*
 * Identity strategy: Transform returns the given generator unchanged, so draws are not altered.
 */
using Arithmagic.Common;

namespace Arithmagic.Data.Models
{
    public class DefaultRandomStrategy : IRandomStrategy
    {
        public IRandomValueGenerator Transform(IRandomValueGenerator baseGenerator)
        {
            return baseGenerator;
        }
    }
}
