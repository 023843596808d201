/*
 * Spawns entity views onto battle paths and plays the battle music. Wave 0 spawns immediately, and
 * later waves spawn after DELAY_UNTIL_SPAWN. Spawning instantiates the prefab, takes the first
 * path of the entity's faction whose spawn point is free, initializes the view with that path's x
 * scale and sends it travelling along the path. Music turns on in Start and off on destroy or
 * StopMusic.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Arithmagic.Game.Model;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Common;

namespace Arithmagic.Game.View {
    public class BattleView : EventView {
        private const float DELAY_UNTIL_SPAWN = 1f;

        [SerializeField]
        private EntityView entityPrefab;
        [SerializeField]
        private BattlePath[] enemyPaths;
        [SerializeField]
        private BattlePath[] playerPaths;
        [SerializeField]
        private AudioSourceWrapper music;

        public void AddEntity(int wave, EntityViewSchema schema) {
            if (wave > 0) {
                // Waves 1 and up wait one second before spawning; wave 0, and any negative wave,
                // spawns at once.
                this.Schedule(DELAY_UNTIL_SPAWN, () => { SpawnEntity(schema); });
            } else {
                SpawnEntity(schema);
            }
        }

        public void StopMusic() {
            music.Toggle(false);
        }

        protected override void Start() {
            base.Start();
            music.Toggle(true);
        }

        protected override void OnDestroy() {
            base.OnDestroy();

            music.Toggle(false);
        }

        private void SpawnEntity(EntityViewSchema schema) { 
            EntityView view = Instantiate(entityPrefab);
            BattlePath spawnPoint = GetSpawnPoint(schema.Faction);

            view.Initialize(schema, spawnPoint.XScaleMultiplier);
            view.Travel(spawnPoint, false);
        }

        private BattlePath GetSpawnPoint(EntityFaction faction) {
            // Every faction other than Player uses the enemy paths.
            BattlePath[] paths = faction == EntityFaction.Player ? playerPaths : enemyPaths;

            foreach (BattlePath path in paths) {
                if (path.SpawnPointAvailable) {
                    return path;
                }
            }

            // When no spawn point is free, the first path is reused and may then hold two
            // entities; an empty path array throws here.
            Log.Error("No free battle paths to spawn enemy. Spawning at first battle path for faction " + faction);
            return paths [0];
        }
    }
}
