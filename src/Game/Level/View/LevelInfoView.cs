/*
 * Drives the level intro and the wave banner. Initialize writes the level label and builds one
 * wave counter per wave, and each Show call waits, moves the display on by exactly one wave, then
 * fires an animator trigger. The counter list and currentWaveNumber are shared by every Show call,
 * so Initialize must run before the first of them. Boss music is switched on only by ShowBossWave
 * and off only through StopMusic.
 */
using Arithmagic.Game.Level.Model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace Arithmagic.Game.Level.View
{
    public class LevelInfoView : EventView
    {
        /// <summary>
        /// Trigger names are hashed once, so SetTrigger takes an int instead of looking up a string
        /// on each call.
        /// </summary>
        private static readonly int showLevelAndWave = Animator.StringToHash("ShowLevelAndWave");
        private static readonly int showNewWave = Animator.StringToHash("ShowNewWave");
        private static readonly int showBossWave = Animator.StringToHash("ShowBossWave");

        [SerializeField] private float secondsTilCounterFillOnNewLevel;
        [SerializeField] private float secondsTilCounterFillOnNewWave;
        [SerializeField] private float secondsTilShowingLevel;
        [SerializeField] private float secondsTilShowingNewWave;

        [SerializeField] private Text levelNumber = null;
        [SerializeField] private Text waveNumber = null;

        [SerializeField] private PrefabInstantiator waveCounterInstantiator = null;
        [SerializeField] private PrefabInstantiator bossWaveCounterInstantiator = null;

        [SerializeField] private Animator animator = null;
        [SerializeField] private AudioSourceWrapper bossMusic = null;

        private List<WaveCounter> waveCounters;

        /// <summary>
        /// Index of the next wave to show; it starts at 0 and only UpdateWaveDisplay advances it.
        /// </summary>
        private int currentWaveNumber;

        public void Initialize(ILevelViewInfo levelInfo)
        {
            levelNumber.text = levelInfo.LevelLabel;
            waveNumber.text = "1";

            var waveData = levelInfo.Waves;
            waveCounters = new List<WaveCounter>();
            foreach (var wave in waveData)
            {
                // The counter list stays in wave order, with boss waves taking their counter from
                // the separate boss prefab.
                var instantiator = wave.BossFight ? bossWaveCounterInstantiator : waveCounterInstantiator;
                waveCounters.Add(instantiator.InstantiateOneOfMany<WaveCounter>());
            }
        }

        public void StopMusic()
        {
            bossMusic.Toggle(false);
        }

        public void ShowLevelAndWave()
        {
            this.Schedule(secondsTilShowingLevel, () =>
            {
                UpdateWaveDisplay(secondsTilCounterFillOnNewLevel);

                animator.SetTrigger(showLevelAndWave);
            });
        }

        public void ShowNewWave()
        {
            this.Schedule(secondsTilShowingNewWave, () =>
            {
                UpdateWaveDisplay(secondsTilCounterFillOnNewWave);

                animator.SetTrigger(showNewWave);        
            });
        }

        public void ShowBossWave()
        {
            this.Schedule(secondsTilShowingNewWave, () =>
            {
                bossMusic.Toggle(true);

                UpdateWaveDisplay(secondsTilCounterFillOnNewWave);

                animator.SetTrigger(showBossWave);
            });
        }

        private void UpdateWaveDisplay(float delay)
        {
            // Post-increment: index is the wave now being shown, and currentWaveNumber already
            // points at the next one. Example: on the third call index is 2, the label reads 3,
            // counters 0 and 1 are set filled at once, and counter 2 animates its fill after the
            // delay.
            int index = currentWaveNumber++;

            waveNumber.text = (index + 1).ToString();
            for (int i = 0; i < index; i++)
            {
                waveCounters[i].SetFilled();
            }

            this.Schedule(delay, () =>
            {
                waveCounters[index].AnimateFill();
            });
        }
    }
}
