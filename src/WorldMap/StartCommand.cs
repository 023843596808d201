/*
 * Sets up the world map when it loads and chooses at most one startup event. It configures the
 * coin counter for the current difficulty, feeds generated level, difficulty, feature and sound
 * data into the map view, and hides the tutorial view. An if-else chain then runs the first case
 * that applies, in priority order: controls notice, boss-unlock animation, completion modals,
 * newly unlocked feature tutorials, review prompt, or simply selecting a level. Flags written to
 * player settings keep the one-time events from repeating.
 */
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Model;
using Arithmagic.View;
using strange.extensions.command.impl;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Arithmagic.WorldMap
{
	public class StartCommand : Command
    {
		[Inject] public IPlayerOwnedDataStore playerData { get; set; }
        [Inject] public IPlayerAchievementDataStore playerAchievements { get; set; }
        [Inject] public IGameLevelInfo levelInfo { get; set; }
        [Inject] public IAchievementDataStore achievements { get; set; }
        [Inject] public IViewDataGenerator viewDataGenerator { get; set; }
        [Inject] public IPlayerSettingDataStore playerSettings { get; set; }
        [Inject] public IFeatureUnlocker featureUnlocker { get; set; }
        [Inject] public IReviewPromptLogic reviewPrompt { get; set; }
        [Inject] public IAnalyticsService analytics { get; set; }
        [Inject] public LevelPlaySignal playSignal { get; set; }

        public override void Execute()
		{
			var gameDifficulty = playerSettings.GetEnum<GameDifficulty>(SettingKey.GameDifficulty);

			//Coins
			var coinCounter = UnityEngine.Object.FindObjectOfType<CoinCountView>();
			// In Relax mode the counter is disabled and the currency balance is never read.
			if (gameDifficulty == GameDifficulty.Relax)
			{
				coinCounter.Disable();
			}
			else
			{
				var softCurrency = playerData.GetOrCreate(OwnableType.Currency, OwnableReference.SoftCurrency);
				coinCounter.Initialize(softCurrency.Quantity);
			}

			//Load necessary data
			WorldMapView view = GameObject.FindObjectOfType<WorldMapView>();

			var soundOptions = playerSettings.GetSoundOptions();
			var levelViewData = new List<LevelViewData>(viewDataGenerator.GenerateLevelViewData());
			view.Init(featureUnlocker.AllStatuses, soundOptions, levelViewData, viewDataGenerator.GenerateDifficultyViewData());

			//FTUE
			WorldMapFTUEView ftueView = GameObject.FindObjectsOfType<WorldMapFTUEView>()[0];
			ftueView.gameObject.SetActive(false);

			//Check for easy mode completion
			bool completedGame = playerAchievements.IsLevelComplete(levelInfo.LastLevel);

			//Check for FTUE or animation
			string highestBeatLevelReference = FindHighestLevelBeat();
			// FindIndex gives -1 when nothing is beaten; defeatedBoss is then false as well, so
			// the unlock branch is skipped.
			var indexOfLastBeatLevel = levelViewData.FindIndex(lvl => lvl.Reference == highestBeatLevelReference);

			var defeatedBoss = !String.IsNullOrEmpty(highestBeatLevelReference) && levelInfo.IsBossLevel(highestBeatLevelReference)
				&& playerAchievements.IsLevelComplete(highestBeatLevelReference);

			var levelToSelect = levelViewData.Find(lvl => lvl.Selected)?.Reference;

			var controlsUpdate = playerAchievements.IsLevelComplete(levelInfo.FirstLevel) &&
				!playerSettings.GetBool(SettingKey.HasSeenUpdatedControlsMessage);

			// Each difficulty has its own key, so the index animated in one mode does not suppress
			// the animation in the other.
			var defeatedSettingKey = gameDifficulty == GameDifficulty.Relax ? SettingKey.LastBossLevelDefeatedRelaxMode : SettingKey.LastBossLevelDefeatedChallengeMode;
			int lastAnimatedIndex = playerSettings.GetInt(defeatedSettingKey);

			if (controlsUpdate)
			{
				view.SetSelectedLevel(levelToSelect);
				ShowNewControlsMessage(view);
			}
			else if (lastAnimatedIndex < indexOfLastBeatLevel && defeatedBoss && indexOfLastBeatLevel < levelViewData.Count-1)
			{
				// Runs only for a newly beaten boss that is not the last level. For example, a
				// stored 4 with the last beaten boss at index 9 of 30 gives 4 < 9 and 9 < 29, so
				// the levels after 9 animate. The setting then becomes 9, so the animation plays
				// once.
				AnimateNewLevelUnlocks(indexOfLastBeatLevel, defeatedSettingKey, view, highestBeatLevelReference, levelToSelect, levelViewData);
			}
			else if (gameDifficulty == GameDifficulty.Relax && !playerSettings.GetBool(SettingKey.ShowedRelaxModeCompleteModal) && completedGame)
			{
				view.ShowEasyModeComplete();
				// The modal is flagged right after it is shown, so it appears only once.
				playerSettings.Set(SettingKey.ShowedRelaxModeCompleteModal, true);
				view.SetSelectedLevel(levelToSelect);
			}
			else if (gameDifficulty != GameDifficulty.Relax && !playerSettings.GetBool(SettingKey.ShowedGameCompleteModal) && completedGame)
			{
				view.ShowGameComplete();
				playerSettings.Set(SettingKey.ShowedGameCompleteModal, true);
				view.SetSelectedLevel(levelToSelect);
			}
			else if (featureUnlocker.GetStatus(Feature.SkillUpgrades) == FeatureLockStatus.JustUnlocked)
			{
				// A JustUnlocked feature gets a tutorial highlight; skill upgrades take priority
				// over the spell book if both are new.
				ftueView.Show();
				ftueView.HighlightSkillUpgradeButton();
			}
			else if (featureUnlocker.GetStatus(Feature.SpellBook) == FeatureLockStatus.JustUnlocked)
			{
				ftueView.Show();
				ftueView.HighlightSpellBookButton();
			}
			else if (reviewPrompt.EligibleForPrompt)
			{
				view.SetSelectedLevel(levelToSelect);
				analytics.ReviewPromptModalShown();
				view.ShowReviewPrompt(analytics);
				reviewPrompt.MarkPromptSeen();
			}
			else
			{
				view.SetSelectedLevel(levelToSelect);
			}
		}

		private void ShowNewControlsMessage(WorldMapView view)
		{
			// The seen flag is set before the message opens, so the notice does not return even if
			// the player dismisses it.
			playerSettings.Set(SettingKey.HasSeenUpdatedControlsMessage, true);
            UnityAction playFirstLevelAction = delegate
            {
                playSignal.Dispatch(levelInfo.FirstLevel);
            };
            view.ShowPlayerMessage("Controls Update", "Hi there! After a lot of user feedback, I've updated the controls on Arithmagic. " +
				"I think that the new controls feel really good, and I hope you do too!" +
				"\n\n<b>Summary:</b>\nDrag and drop to cast\nTap to flip\nDrag and drop to combine" +
				"\n\nPlease play levels 1-5 by clicking the button below in order to get familiar with them.",
            "Play Now", "I'll Figure it Out Myself", playFirstLevelAction);
		}

		private void AnimateNewLevelUnlocks(int indexOfLastBeatLevel, SettingKey defeatedSettingKey, WorldMapView view,
			string highestBeatLevelReference, string levelToSelect, List<LevelViewData> levelViewData)
		{
			// Saved before animating, so the same unlock is not replayed on the next load.
			playerSettings.Set(defeatedSettingKey, indexOfLastBeatLevel);
			// Map input stays off until the view's callback, passed to AnimateLevelUnlocks, turns
			// it back on.
			Pan.Instance.ToggleInteraction(false);
			view.SetSelectedLevel(levelToSelect ?? highestBeatLevelReference, 0.6f);

			var lastDefeatedLevel = levelInfo.Get(highestBeatLevelReference);
			var levelsToAnimate = new List<LevelViewData>();
			// Collects the levels after the beaten one, up to and including the next boss. For
			// orders 11, 12 and 13 where 13 is a boss, the loop adds all three and then stops.
			foreach(var lvl in levelViewData)
			{
				if(lvl.Order > lastDefeatedLevel.Order)
				{
					levelsToAnimate.Add(lvl);
					if (levelInfo.IsBossLevel(lvl.Reference)) break;
				}
			}

			view.AnimateLevelUnlocks(levelsToAnimate, ()=>Pan.Instance.ToggleInteraction(true));
		}

		/// <summary>
		/// Walks levels in order and stops at the first incomplete one, so a gap hides any later
		/// completions. For example, 1 and 2 done, 3 not done, 4 done gives level 2. If the first
		/// level is incomplete, the result is null.
		/// </summary>
		private string FindHighestLevelBeat()
		{
			var orderedLevels = levelInfo.AllInOrder();
			string highest = null;
            foreach (var lvl in orderedLevels)
            {
				if (!playerAchievements.IsLevelComplete(lvl.Reference)) break;
                highest = lvl.Reference;
			}
            return highest;
        }
    }
}
