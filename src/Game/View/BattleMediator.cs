/*
 * Binds BattleView to model signals. On registration it subscribes to entity spawns, game over and
 * new waves, then announces that the battle view is ready. On removal it unsubscribes the same
 * three handlers. Spawns are forwarded to the view with their wave number. Game over, and any wave
 * flagged as a boss fight, stop the music.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using UnityEngine.UI;

namespace Arithmagic.Game.View {
    public class BattleMediator : EventMediator
    {
        [Inject]
        public BattleView view { get; set; }
        [Inject]
        public GameOverSignal gameOverSignal { get; set; }
        [Inject]
        public EntitySpawnedSignal entitySpawnedSignal {get; set;}
        [Inject]
        public NewWaveSignal newWaveSignal { get; set; }
        [Inject]
        public BattleViewReadySignal battleViewReadySignal { get; set; }

        public override void OnRegister() {
            entitySpawnedSignal.AddListener(SpawnEntity);
            gameOverSignal.AddListener(OnGameOver);
            newWaveSignal.AddListener(OnNewWave);
            // This is dispatched after the listeners are added, so any entity spawned in response
            // is already heard by SpawnEntity.
            this.battleViewReadySignal.Dispatch();
        }

        public override void OnRemove() {
            newWaveSignal.RemoveListener(OnNewWave);
            entitySpawnedSignal.RemoveListener(SpawnEntity);
            gameOverSignal.RemoveListener(OnGameOver);     
        }

        private void SpawnEntity(int wave, EntityViewSchema schema) {
            view.AddEntity(wave, schema);
        }

        /// <summary>
        /// The won flag is ignored; music stops whether the game was won or lost.
        /// </summary>
        private void OnGameOver(bool won) {
            view.StopMusic();
        }

        private void OnNewWave(LevelViewInfo.WaveData waveData) {
            // Stop Music for now
            if (waveData.BossFight) {
                view.StopMusic();
            }
        }
    }
}
