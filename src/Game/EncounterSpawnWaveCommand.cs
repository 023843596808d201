/*
 * Advances the encounter. It stops once all encounters are complete, spawns the player if the
 * battle has none yet, and spawns every enemy of the current wave only when no enemy is alive.
 */
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game
{
    public class EncounterSpawnWaveCommand : Command
    {
        [Inject]
        public SpawnEnemySignal spawnEnemySignal { get; set; }
        
        [Inject]
        public SpawnPlayerSignal spawnPlayerSignal { get; set; }
        
        [Inject]
        public IActiveEncounter encounter { get; set; }
        
        [Inject]
        public IBattle battle { get; set; }

        public override void Execute()
        {
            if (encounter.AllEncountersComplete())
            {
                Log.Logic("All encounters complete; no more waves to spawn.");
                return;
            }

            // The player spawn comes before the alive check, so one call can spawn both the player
            // and a wave.
            if (!battle.PlayerSpawned)
            {
                spawnPlayerSignal.Dispatch();
            }

            var enemyIsAlive = battle.IsFactionAlive(Common.EntityFaction.Enemy);

            if (enemyIsAlive)
            {
                Log.Logic("Enemy is still alive; cannot spawn wave.");
                return;
            }

            var wave = encounter.GetCurrentWave();
            // string.Join writes each wave entry's text, separated by commas, for the log.
            Log.Logic("Spawning next wave: " + string.Join(", ", wave));

            foreach (var enemy in wave)
            {
                spawnEnemySignal.Dispatch(enemy);
            }
        }
    }
}
