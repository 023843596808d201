/*
 * Answers display questions about the current level by reading the level, encounter and enemy
 * stores again on every access. Waves walks each encounter's waves and marks the boss fights, and
 * GetWave indexes into that result. LevelLabel counts through the play order until it reaches the
 * current level. Nothing is cached, so repeated reads repeat every lookup.
 */
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Model;

namespace Arithmagic.Game.Level.Model
{
    /// <summary>
    /// Display data of the level in StaticSceneTransitionData.GameLevelReference: its label and
    /// its waves across all of its encounters, in order.
    /// </summary>
    public class LevelViewInfo : ILevelViewInfo
    {
        /// <summary>
        /// A wave is a boss fight when any of its enemies is a boss.
        /// </summary>
        public class WaveData
        {
            public readonly bool BossFight;

            public WaveData(bool bossFight)
            {
                BossFight = bossFight;
            }
        }

        [Inject]
        public IGameLevelInfo levelInfo { get; set; }

        [Inject]
        public IEncounterDataStore encounterData { get; set; }

        [Inject]
        public IEnemyDataStore enemyData { get; set; }

        public IEnumerable<WaveData> Waves
        {
            get
            {
                var waves = new List<WaveData>();
                foreach (var encounterReference in levelInfo.Get(StaticSceneTransitionData.GameLevelReference).Encounters)
                {
                    foreach (var wave in encounterData.Get(encounterReference).Waves)
                    {
                        var boss = false;
                        foreach (var enemy in wave.Enemies)
                        {
                            // Each enemy is read with 1 as the second argument. The OR keeps the
                            // flag true once any enemy is a boss: slime, boss, slime gives true.
                            boss |= enemyData.Get(enemy, 1).Boss;
                        }
                        waves.Add(new WaveData(boss));
                    }
                }
                return waves;
            }
        }

        /// <summary>
        /// The level's number in play order.
        /// </summary>
        public string LevelLabel
        {
            get
            {
                var number = 0;
                // The counter is raised before the comparison, so it is one-based. If the current
                // level is third in order, the loop breaks at 3 and the label is "3". If no level
                // matches, the label is the total count, and with no levels at all it is "0".
                foreach (var level in levelInfo.AllInOrder())
                {
                    number++;
                    if (level.Reference == StaticSceneTransitionData.GameLevelReference)
                    {
                        break;
                    }
                }
                return number.ToString();
            }
        }

        public bool HasBoss
        {
            get { return levelInfo.IsBossLevel(StaticSceneTransitionData.GameLevelReference); }
        }

        public WaveData GetWave(int waveNumber)
        {
            // The whole list is rebuilt on each call. waveNumber is zero-based, and a number past
            // the end makes the List indexer throw ArgumentOutOfRangeException.
            return new List<WaveData>(Waves)[waveNumber];
        }
    }
}
