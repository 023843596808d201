/*
 * Looks up a mana pool by its reference string.
 */
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public interface IManaPoolDataStore
    {
    	ManaPool Get(string reference);
    }
}
