/*
 * Shows a row of wave counters, one for each wave of the level, using the boss counter prefab for
 * boss waves. Initialize builds the list and then fills the first counter. After the serialized
 * delay, each Increment marks all earlier counters filled and animates the current one.
 */
using System.Collections.Generic;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Level.View;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Arithmagic.Game.View
{
    public class WaveView : EventView
    {
        #region Serialized Fields

        [SerializeField]
        private float delay;

        [SerializeField]
        private PrefabInstantiator waveCounterInstantiator;

        [SerializeField]
        private PrefabInstantiator bossWaveCounterInstantiator;

        #endregion Serialized Fields 

        #region Fields

        private List<WaveCounter> waveCounters;

        private int currentWaveNumber;

        #endregion Fields

        #region Methods

        public void Initialize(ILevelViewInfo levelInfo)
        {
            waveCounters = new List<WaveCounter>();
            foreach (LevelViewInfo.WaveData wave in levelInfo.Waves)
            {
                PrefabInstantiator instantiator =
                    wave.BossFight ? bossWaveCounterInstantiator : waveCounterInstantiator;
                waveCounters.Add(instantiator.InstantiateOneOfMany<WaveCounter>());
            }
            Increment();
        }

        public void Increment()
        {
            this.Schedule(delay, () =>
            {
                // The post-increment means the scheduled call animates counter currentWave and
                // then advances the count. Example: Initialize animates counter 0; the next
                // Increment sets counter 0 filled and animates counter 1.
                int currentWave = this.currentWaveNumber++;
                for (int i = 0; i < currentWave; i++)
                {
                    waveCounters[i].SetFilled();
                }
                waveCounters[currentWave].AnimateFill();
            });
        }

        #endregion Methods
    }
}
