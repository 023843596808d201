/*
 * Creates an enemy, either chosen by the factory or named by the injected reference. It builds the
 * enemy, registers it with the battle, and announces its view together with the current wave
 * number.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;
using UnityEngine;

namespace Arithmagic.Game
{
    public class SpawnEnemyCommand : Command
    {
        [Inject]
        public IBattle battle { get; set; }

        [Inject]
        public IEntityFactory entityFactory { get; set; }

        [Inject]
        public EntitySpawnedSignal entitySpawnedSignal { get; set; }
        
        [Inject]
        public IActiveEncounter activeEncounter { get; set; }
        
        [Inject]
        public string reference { get; set; }

        public override void Execute()
        {
            EntitySchema schema;
            // A null reference lets the factory choose the enemy itself.
            if (reference == null)
            {
                schema = entityFactory.GenerateEnemy();
            }
            else
            {
                schema = entityFactory.GenerateEnemy(reference);
            }
            
            var enemy = schema.BuildEntity();
            // Registration happens even when no view schema exists, so the enemy still takes part
            // in the battle.
            battle.RegisterEntity(enemy);
            var enemyView = schema.GetViewSchema();
            
            // With no view schema, no spawn signal is sent.
            if (enemyView != null)
            {
                entitySpawnedSignal.Dispatch(activeEncounter.CurrentWaveNumber, enemyView);
            }
        }
    }
}
