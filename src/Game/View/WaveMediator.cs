/*
 * Advances the wave display. While the mediator is registered, each NewWaveSignal makes the view
 * increment its counter; the wave data it carries is not used here. The listener is removed in
 * OnRemove.
 */
using Arithmagic.Game.Level.Model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class WaveMediator: EventMediator
    {
        #region Properties

        [Inject]
        public WaveView view { get; set; }

        [Inject]
        public NewWaveSignal signal { get; set; }

        #endregion Properties

        #region Methods

        public override void OnRegister()
        {
            signal.AddListener(IncrementWave);
        }

        public override void OnRemove()
        {
            signal.RemoveListener(IncrementWave);
        }

        private void IncrementWave(LevelViewInfo.WaveData newWave)
        {
            view.Increment();
        }

        #endregion
    }
}
