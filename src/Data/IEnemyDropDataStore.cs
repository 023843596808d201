/*
 * Returns the list of enemy drops stored under a reference string.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public interface IEnemyDropDataStore
    {
        IList<EnemyDrop> Get(string reference);
    }
}
