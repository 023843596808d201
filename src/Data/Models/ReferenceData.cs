/*
 * Root container for loaded reference data. It groups an array of each model kind together with
 * the encounter references used by survival mode.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class ReferenceData
    {
		public string[] SurvivalModeEncounters;
        public Ownable[] Ownables;
        public ManaPool[] ManaPools;
        public GameLevel[] GameLevels;
        public Enemy[] Enemies;
        public Encounter[] Encounters;
        public EnemyDrop[] EnemyDrops;
        public ViewMapping[] ViewMappings;
		public Purchase[] Purchases;
        public Achievement[] Achievements;
    }
}
