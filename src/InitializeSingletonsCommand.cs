/*
 * Starts the GameManager and binds its data stores and analytics service by value, so injections
 * resolve to those existing objects instead of new ones. It then binds a few helper services that
 * the injector builds itself, and records a screen visit.
 */
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.Data;
using Arithmagic.Game.Level;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using Arithmagic.Model;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Arithmagic
{
    public class InitializeSingletonsCommand : Command 
    {
        public override void Execute()
        {
            // Must come before Instance is read, since every value binding below takes its object
            // from that instance.
            GameManager.Initialize(false);
            IDataStoreOwner storeOwner = GameManager.Instance;
            injectionBinder.Bind<IReferenceDataStore>().ToValue(storeOwner.ReferenceDataStore).ToSingleton();
            injectionBinder.Bind<IOwnableDataStore>().ToValue(storeOwner.OwnableDataStore).ToSingleton();
            injectionBinder.Bind<IEnemyDataStore>().ToValue(storeOwner.EnemyDataStore).ToSingleton();
            injectionBinder.Bind<IEncounterDataStore>().ToValue(storeOwner.EncounterDataStore).ToSingleton();
            injectionBinder.Bind<IManaPoolDataStore>().ToValue(storeOwner.ManaPoolDataStore).ToSingleton();
            injectionBinder.Bind<IEnemyDropDataStore>().ToValue(storeOwner.EnemyDropDataStore).ToSingleton();
            injectionBinder.Bind<IGameLevelDataStore>().ToValue(storeOwner.GameLevelDataStore).ToSingleton();
            injectionBinder.Bind<IViewMappingDataStore>().ToValue(storeOwner.ViewMappingDataStore).ToSingleton();
            injectionBinder.Bind<IAchievementDataStore>().ToValue(storeOwner.AchievementDataStore).ToSingleton();
            injectionBinder.Bind<IPurchaseDataStore>().ToValue(storeOwner.PurchaseDataStore).ToSingleton();
            injectionBinder.Bind<ISpellDataStore>().ToValue(storeOwner.SpellDataStore).ToSingleton();
            
            injectionBinder.Bind<IPlayerAchievementDataStore>().ToValue(storeOwner.PlayerAchievementDataStore).ToSingleton();
            injectionBinder.Bind<IPlayerOwnedDataStore>().ToValue(storeOwner.PlayerOwnedDataStore).ToSingleton();
            injectionBinder.Bind<IPlayerSpellDataStore>().ToValue(storeOwner.PlayerSpellDataStore).ToSingleton();
            injectionBinder.Bind<IPlayerSettingDataStore>().ToValue(storeOwner.PlayerSettingDataStore).ToSingleton();
            
            injectionBinder.Bind<IAnalyticsService>().ToValue(storeOwner.AnalyticsService).ToSingleton();
            
            // These are built by the injector when first requested, so they can receive the store
            // objects bound above.
            injectionBinder.Bind<IOwnableGranter>().To<OwnableGranter>().ToSingleton();
            injectionBinder.Bind<IGameLevelInfo>().To<GameLevelInfo>().ToSingleton();

            injectionBinder.Bind<ILevelViewInfo>().To<LevelViewInfo>().ToSingleton();
            // Recorded only after all bindings are in place, once each time this command runs.
            storeOwner.AnalyticsService.ScreenVisit();
        }
	}
}
