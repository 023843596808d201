/*
 * Catalogue of ownable items: all of them, those of one OwnableType, or one by OwnableReference.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public interface IOwnableDataStore
    {
		IEnumerable<Ownable> All();
		IEnumerable<Ownable> AllByType(OwnableType type);
        Ownable Get(OwnableReference reference);
    }
}
