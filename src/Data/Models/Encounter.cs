/*
 * Serializable encounter made of a reference string and an array of waves, each wave listing
 * enemies.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class Encounter
    {
        public string Reference;
        public EncounterWave[] Waves;

        public Encounter()
        { }

        public Encounter(string reference, EncounterWave[] waves)
        {
            Reference = reference;
            Waves = waves;
        }
    }
}
