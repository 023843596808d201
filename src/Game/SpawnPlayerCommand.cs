/*
 * Builds the player from the factory's schema and registers it with the battle. It announces the
 * player's view with wave number 0, while enemies use their current wave number.
 */
using Arithmagic.Game.Common;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;
using UnityEngine;

namespace Arithmagic.Game
{
    public class SpawnPlayerCommand : Command
    {
        [Inject]
        public IBattle battle { get; set; }

        [Inject]
        public IEntityFactory entityFactory { get; set; }

        [Inject]
        public EntitySpawnedSignal entitySpawnedSignal { get; set; }

        public override void Execute()
        {
            var schema = entityFactory.GeneratePlayer();
            var player = schema.BuildEntity();
            battle.RegisterEntity(player);
            var playerView = schema.GetViewSchema();
            
            // A player without a view schema stays registered, and no signal is sent.
            if (playerView != null)
            {
                entitySpawnedSignal.Dispatch(0, playerView);
            }
        }
    }
}
