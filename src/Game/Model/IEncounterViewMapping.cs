/*
 * Maps an encounter reference string to a prefab path.
 */
using Arithmagic.Game.Model;
using Arithmagic.Game.View;

namespace Arithmagic.Game.Model
{
    public interface IEncounterViewMapping
    {
        string GetPrefabPath(string encounterReference);
    }
}
