/*
 * One wave of an encounter, holding its enemies as an array of strings.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class EncounterWave
    {
        public string[] Enemies;

        public EncounterWave()
        { }

        public EncounterWave(string[] enemies)
        {
            Enemies = enemies;
        }
    }
}
