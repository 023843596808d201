/*
 * Sets up a battle. It adds a GameLoop to the context view, binds it as IGameTimer with its update
 * signal, and maps that signal to GameUpdateCommand so each frame runs a game tick. It then builds
 * the mana pool from inventory and binds the pool and a shared random generator as singletons.
 */
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Game.Model;
using Arithmagic.Game.View;
using Opencoding.CommandHandlers;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using BRATETEC;
using UnityEngine;

namespace Arithmagic.Game
{
    public class InitializeGameCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        
        [Inject]
        public IManaPoolDataStore manaPoolDataStore { get; set; }
        
        [Inject]
        public IPlayerOwnedDataStore playerOwnedDataStore { get; set; }
        
        [Inject]
        public IAnalyticsService analytics { get; set; }

        [Inject] public IManaPoolFactory manaPoolFactory { get; set; }

        public override void Execute()
        {
            PrepareGameLoop();
            LoadReferenceData();
        }

        private void PrepareGameLoop()
        {
            var gameLoop = contextView.AddComponent<GameLoop>();
            // The signal is assigned before Start, so the first Update already has a signal to
            // dispatch.
            gameLoop.gameUpdateSignal = new GameUpdateSignal();
            gameLoop.Start();
            
            // Binding this same instance as IGameTimer lets PauseOrResumeGameCommand stop and
            // restart the per-frame updates.
            injectionBinder.Bind<IGameTimer>().ToValue(gameLoop);
            injectionBinder.Bind<GameUpdateSignal>().ToValue(gameLoop.gameUpdateSignal);

            commandBinder.Bind<GameUpdateSignal>().To<GameUpdateCommand>();
        }

        private void LoadReferenceData()
        {
            // One generator builds the pool and is then bound for later consumers such as the drop
            // rolls.
            var random = new SystemRandom();
            var now = SystemTime.Now;

            var manaPool = manaPoolFactory.GetFromInventory(random, now);

            injectionBinder.Bind<IManaPool>().ToValue(manaPool).ToSingleton();
            injectionBinder.Bind<IRandomValueGenerator>().ToValue(random).ToSingleton();
        }
    }
}
