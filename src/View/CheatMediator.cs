/*
 * Exposes debug console commands that edit player data, complete levels and achievements, change
 * settings and load scenes. Command registration follows the mediator's lifetime: OnRegister
 * registers the handlers and stores the instance in a static field, which the static level
 * autocomplete source reads. OnRemove, OnDestroy and ClearData unregister the handlers and clear
 * that field. Commands that change level progress mark achievements complete and grant their
 * rewards, refresh an open world map, then dispatch the persist signal.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Game.Model;
using Arithmagic.Model;
using Arithmagic.WorldMap;
using Opencoding.CommandHandlerSystem;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Arithmagic.View
{
    public class CheatMediator : EventMediator
    {
        /// <summary>
        /// Static so the static AllLevels autocomplete source can reach the injected level info; it
        /// is null while no mediator is registered, and AllLevels would then throw.
        /// </summary>
        private static CheatMediator instance;
        [Inject]
        public CheatView view { get; set; }
        [Inject]
        public IAchievementDataStore achievementData { get; set; }
        [Inject]
        public IPlayerAchievementDataStore playerAchievementData { get; set; }
        [Inject]
        public IPlayerSettingDataStore playerSettingsData { get; set; }
        [Inject]
        public IPlayerOwnedDataStore playerOwnedData { get; set; }
        [Inject]
        public IOwnableGranter ownableGranter { get; set; }
        [Inject]
        public IViewDataGenerator viewDataGenerator { get; set; }
        [Inject]
        public IGameLevelInfo levelInfo { get; set; }
        [Inject]
        public PersistDataSignal persistDataSignal { get; set; }
        [Inject]
        public IFeatureUnlocker featureUnlocker { get; set; }
        public override void OnRegister()
        {
            CommandHandlers.RegisterCommandHandlers(this);
            instance = this;
        }
        public override void OnRemove()
        {
            CommandHandlers.UnregisterCommandHandlers(this);
            instance = null;
        }
        private static IEnumerable<string> AllLevels()
        {
            // Supplies the level references offered as autocomplete for the level commands, in
            // level order.
            return instance.levelInfo.AllInOrder().Map((GameLevel level) => level.Reference);
        }
        [CommandHandler]
        private void GrantSkillPoints(int quantity = 1)
        {
            ownableGranter.Grant(new Ownable(OwnableReference.SkillPoint, OwnableType.SkillPoint, quantity));
        }
        [CommandHandler]
        private void GrantSoftCurrency(int quantity = 1000)
        {
            ownableGranter.Grant(new Ownable(OwnableReference.SoftCurrency, OwnableType.Currency, quantity));
        }
        [CommandHandler]
        public void OwnableSetValue(OwnableType type, OwnableReference reference, int value)
        {
            // Writes the quantity directly through the owned-data store instead of going through
            // ownableGranter.
            playerOwnedData.SetQuantity(type, reference, value);
        }
        [CommandHandler]
        public void SettingSetValue(SettingKey key, string value)
        {
            playerSettingsData.Set(key, value);
        }
        [CommandHandler]
        public void SettingGetValue(SettingKey key)
        {
            Log.Debug(playerSettingsData.Get(key), null);
        }
        [CommandHandler]
        private void LevelComplete([Autocomplete(typeof(CheatMediator), "AllLevels")] string reference)
        {
            // Every LevelComplete achievement tied to this level is completed and its rewards
            // granted; a null reward list counts as empty.
            IEnumerable<Achievement> levelComplete = achievementData.Get("GameLevel", reference, "LevelComplete");
            foreach (Achievement achievement in levelComplete)
            {
                playerAchievementData.Get(achievement).MarkComplete();
                Ownable[] rewards = achievement.Rewards ?? new Ownable[0];
                foreach (Ownable ownable in rewards)
                {
                    ownableGranter.Grant(ownable);
                }
            }
            playerSettingsData.Set(SettingKey.LastPlayedLevelReference, reference);
            // The world map's level list is rebuilt only when a WorldMapView is loaded; the
            // persist signal is dispatched either way.
            WorldMapView worldMapView = UnityEngine.Object.FindObjectOfType<WorldMapView>();
            if (worldMapView)
            {
                worldMapView.ResetLevels(viewDataGenerator.GenerateLevelViewData());
            }
            persistDataSignal.Dispatch();
        }
        [CommandHandler]
        private void LevelCompleteUpToInclusive([Autocomplete(typeof(CheatMediator), "AllLevels")] string reference)
        {
            // Starts as the given reference, so it stays there when no level comes after the
            // target.
            string lastUnlocked = reference;
            GameLevel lastLevelToBeUnlocked = levelInfo.Get(reference);
            IEnumerable<GameLevel> sorted = levelInfo.AllInOrder();
            // Completes every level whose Order is at or below the target's, and the first level
            // past it becomes the last played level. The loop stops at the first higher Order, so
            // levels must arrive in ascending Order. Example: target Order 3 completes levels 1 to
            // 3 and records level 4.
            foreach (GameLevel item in sorted)
            {
                if (item.Order <= lastLevelToBeUnlocked.Order)
                {
                    IEnumerable<Achievement> all = achievementData.Get("GameLevel", item.Reference, "LevelComplete");
                    foreach (Achievement achievement in all)
                    {
                        playerAchievementData.Get(achievement).MarkComplete();
                        Ownable[] rewards = achievement.Rewards ?? new Ownable[0];
                        foreach (Ownable ownable in rewards)
                        {
                            ownableGranter.Grant(ownable);
                        }
                    }
                    continue;
                }
                lastUnlocked = item.Reference;
                break;
            }
            playerSettingsData.Set(SettingKey.LastPlayedLevelReference, lastUnlocked);
            WorldMapView worldMapView = UnityEngine.Object.FindObjectOfType<WorldMapView>();
            if (worldMapView)
            {
                worldMapView.ResetLevels(viewDataGenerator.GenerateLevelViewData());
            }
            persistDataSignal.Dispatch();
        }
        [CommandHandler]
        private void AchievementCompleteAll()
        {
            // Completes and rewards every achievement, then loads the world map scene rather than
            // refreshing a view in place.
            IEnumerable<Achievement> all = achievementData.All();
            foreach (Achievement item in all)
            {
                playerAchievementData.Get(item).MarkComplete();
                Ownable[] rewards = item.Rewards ?? new Ownable[0];
                foreach (Ownable ownable in rewards)
                {
                    ownableGranter.Grant(ownable);
                }
            }
            LevelManager.Instance.LoadNextScene(SceneName.WorldMap);
        }
        [CommandHandler]
        private void AchievementResetAll()
        {
            IEnumerable<Achievement> all = achievementData.All();
            foreach (Achievement item in all)
            {
                playerAchievementData.Get(item).Reset();
            }
        }
        [CommandHandler]
        private void MapSetPanSpeed(float panSpeed)
        {
            Pan.Instance.panSpeed = panSpeed;
        }
        [CommandHandler]
        private void ClearData()
        {
            // Unregisters here as well as in OnDestroy because Destroy only takes effect at the
            // end of the frame, while GameManager.ClearData runs right away.
            UnityEngine.Object.Destroy(base.gameObject);
            CommandHandlers.UnregisterCommandHandlers(this);
            instance = null;
            GameManager.ClearData();
            LevelManager.Instance.LoadNextScene(SceneName.WorldMap);
        }
        [CommandHandler]
        public void ReloadScene()
        {
            // Parses the active scene's name back into SceneName, so it throws ArgumentException
            // for a scene with no matching enum member.
            LevelManager.Instance.LoadNextScene((SceneName)Enum.Parse(typeof(SceneName), SceneManager.GetActiveScene().name));
        }
        [CommandHandler(Description = "Directly load a scene e.g SpellTest")]
        public void LoadScene(string name)
        {
            // Loads by name directly through SceneManager, bypassing LevelManager.
            SceneManager.LoadScene(name);
        }
        [CommandHandler]
        public void FeatureSetLockStatus(Feature feature, FeatureLockStatus status)
        {
            featureUnlocker.SetStatus(feature, status);
        }
        [CommandHandler]
        public void DebugThrowException(string message = "test")
        {
            throw new Exception(message);
        }
        [CommandHandler]
        public void SetTapThresholds(float distance, float time)
        {
            // Writes the static thresholds, so the change applies to every SpellControls at once
            // and lasts until set again.
            Game.View.SpellControls.PointerDownDistanceThreshold = distance;
            Game.View.SpellControls.PointerDownTimeThreshold = time;
        }
        private void OnDestroy()
        {
            // Repeats OnRemove's cleanup for when the GameObject is destroyed, as ClearData does.
            CommandHandlers.UnregisterCommandHandlers(this);
            instance = null;
        }
    }
}
