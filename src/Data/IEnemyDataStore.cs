/*
 * Builds an enemy by reference at a level that defaults to 1, or picks a random reference.
 */
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public interface IEnemyDataStore
    {
    	Enemy Get(string reference, int level = 1);
    	string GetRandomReference();
    }
}
