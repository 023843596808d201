/*
 * Read-only achievement lookup: all achievements, those of one type, or those matching an
 * associated model, its reference and a type, with an optional requirement type as a further
 * filter.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public interface IAchievementDataStore
    {
    	IEnumerable<Achievement> GetByType(string type);
        IEnumerable<Achievement> Get(string associatedModel, string associatedModelReference, string type);
        IEnumerable<Achievement> Get(string associatedModel, string associatedModelReference, string type, string requirementType);
        IEnumerable<Achievement> All();
    }
}
