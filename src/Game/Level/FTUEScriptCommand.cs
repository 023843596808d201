/*
 * Runs the level's scripted reactions to a game signal. The short type name of the signal that
 * triggered this command goes to the injected ftueLogic, and each action it returns is routed by
 * its Type string to a handler. The handlers can swap the bound mana pool, toggle game rules, show
 * or cancel tutorials, or spawn the next wave and resume the encounter. Actions are handled one
 * after another, in the order ftueLogic returns them.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Game.Common;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using strange.extensions.command.impl;

namespace Arithmagic.Game.Level
{
    public class FTUEScriptCommand : Command
    {
        #region Injected Properties

        [Inject] public IManaPoolDataStore manaPoolDataStore { get; set; }
        [Inject] public IManaPool manaPool { get; set; }
        [Inject] public IBattle battle { get; set; }
        [Inject] public IPlayerOwnedDataStore playerOwnedDataStore { get; set; }
        [Inject] public IRandomValueGenerator random { get; set; }
        [Inject] public MTVShowTutorialSignal showTutorialSignal { get; set; }
        [Inject] public MTVCancelTutorialSignal cancelTutorialSignal { get; set; }
        [Inject] public IManaPoolFactory manaPoolFactory { get; set; }
        [Inject] public EncounterResumeSignal encounterResumeSignal { get; set; }

        /// <summary>
        /// Injected because it will be different depending on the type of signal which calls this command
        /// </summary>
        [Inject] public Type signalType { get; set; }

        /// <summary>
        /// Injected because it will be different depending on what the game level is
        /// </summary>
        [Inject] public IFTUELogic ftueLogic { get; set; }        
        [Inject] public IGameRules gameRules { get; set; }
        [Inject] public IActiveEncounter activeEncounter { get; set; }
        [Inject] public IAnalyticsService analytics { get; set; }
        [Inject] public ILevelViewInfo levelViewInfo { get; set; }
        [Inject] public NewWaveSignal newWaveSignal { get; set; }

        #endregion Injected Properties

        #region Methods

        public override void Execute()
        {
            // Split the full signal type name on "." and get the last part of the string (which is the type name)
            string signal = signalType.ToString().Split('.').Last();
            // Only the last dot-separated segment reaches the logic; for example, a signalType of
            // Arithmagic.Game.Level.NewWaveSignal becomes the key NewWaveSignal.
            IEnumerable<GameLevelScriptAction> actions = ftueLogic.HandleSignal(signal);
            foreach (GameLevelScriptAction action in actions)
            {
                switch (action.Type)
                {
                    // Type strings are matched exactly and are case-sensitive. An unrecognised
                    // type falls to the default branch, which logs an error and carries on with
                    // the next action.
                    case "SetManaPool":
                        SetManaPool(action);
                        break;
                    case "Enable":
                    case "Disable":
                        ToggleRule(action);
                        break;
                    // ScheduleRecurringTutorial is not handled separately here; both types build
                    // the same TutorialData from the action's fields.
                    case "ShowTutorial":
                    case "ScheduleRecurringTutorial":
                        ShowTutorial(action);
                        break;
                    case "CancelTutorial":
                        CancelTutorial(action);
                        break;
                    case "SpawnNextWave":
                        SpawnNextWave();
                        break;
                    default:
                        Log.Error("Unexpected action type: " + action.Type);
                        break;
                }
            }
        }

        /// <summary>
        /// A null or empty Reference takes a pool from GetFromInventory; otherwise the named pool
        /// is built. Both calls use the injected random generator.
        /// </summary>
        private void SetManaPool(GameLevelScriptAction action)
        {
            IManaPool newPool = null;
            if (string.IsNullOrEmpty(action.Reference))
            {
                newPool = manaPoolFactory.GetFromInventory(random);
            }
            else
            {
                newPool = manaPoolFactory.Get(action.Reference, random);
            }
            // The old IManaPool binding is unbound before the new one is bound, so objects
            // injected after this point receive the new pool. Instances that were already
            // injected, including this command's manaPool property, keep the old pool.
            injectionBinder.Unbind<IManaPool>();
            injectionBinder.Bind<IManaPool>().ToValue(newPool);
        }

        private void ToggleRule(GameLevelScriptAction action)
        {
            string reference = action.Reference;
            // This method is only reached for Enable or Disable, so on is false exactly when the
            // type is Disable.
            bool on = action.Type == "Enable";
            this.gameRules.Toggle(reference, on);
        }

        private void ShowTutorial(GameLevelScriptAction action)
        {
            TutorialData data = new TutorialData(action.TutorialText, action.TutorialPosition, action.Highlights, action.DelaySeconds);
            this.showTutorialSignal.Dispatch(data);
        }

        private void CancelTutorial(GameLevelScriptAction action)
        {
            this.cancelTutorialSignal.Dispatch();
        }

        private void SpawnNextWave()
        {
            // Reads the wave at the encounter's current wave number without advancing it. The wave
            // is announced on newWaveSignal, and only then is the encounter resumed.
            LevelViewInfo.WaveData wave = this.levelViewInfo.GetWave(this.activeEncounter.CurrentWaveNumber);
            this.newWaveSignal.Dispatch(wave);
            encounterResumeSignal.Dispatch();
        }

        #endregion
    }
}
