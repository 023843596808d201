/*
 * Encounter lookup: every encounter as a list, or one by reference.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public interface IEncounterDataStore
    {
        List<Encounter> All();
        Encounter Get(string reference);
    }
}
