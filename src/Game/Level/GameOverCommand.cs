/*
 * Finishes a level. It builds and shows the final results, stops the game timer, then records
 * analytics and the level to play next. The results step reads the achievements progressed during
 * the level and the ownables granted. It also writes player settings: the last result, and a
 * win/loss streak whose sign tells wins from losses. Flags derived from these decide which results
 * panels appear and whether a hint is offered. Each execution moves the stored streak by exactly
 * one result.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Game.Common;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using Arithmagic.Model;
using strange.extensions.command.impl;
using UnityEngine;

namespace Arithmagic.Game.Level
{
    /// <summary>
    /// Command executed when the game ends for the player, either in a win or a loss
    /// </summary>
    public class GameOverCommand : Command
    {
        #region Injected Properties

        /// <summary>
        /// Injected for each game over: true for a win, false for a loss.
        /// </summary>
        [Inject]
        public bool won { get; set; }
        [Inject]
        public IOwnableGranter ownableGranter { get; set; }
        [Inject]
        public IFeatureUnlocker featureUnlocker { get; set; }
        [Inject]
        public IGameLevel gameLevel { get; set; }
        [Inject]
        public IGameTimer gameTimer { get; set; }
        [Inject]
        public IPlayerAchievementDataStore playerAchievements { get; set; }
        [Inject]
        public IAchievementCompleter achievementCompleter { get; set; }
        [Inject]
        public IGameLevelInfo levelInfo { get; set; }
        [Inject]
        public IViewDataGenerator viewDataGenerator { get; set; }
        [Inject]
        public IPlayerSettingDataStore playerSettings { get; set; }
        [Inject]
        public IAnalyticsService analytics { get; set; }
        [Inject]
        public IBattle battle { get; set; }        
        [Inject]
        public ILevelViewInfo levelViewInfo { get; set; }

        [Inject]
        public MTVShowFinalResultsSignal showFinalResultsSignal { get; set; }
        #endregion Injected Properties

        #region Constants

        /// <summary>
        /// A streak of -2 or lower, meaning at least two losses in a row, makes the hint eligible.
        /// </summary>
        private const int MAX_LOSS_STREAK_BEFORE_HINT_SHOWN = 2;
        #endregion Constants

        #region Methods

        public override void Execute()
        {
            FinalResultsViewData viewData = CreateFinalResultsViewData();
            showFinalResultsSignal.Dispatch(viewData);
            gameTimer.Stop();

            // On a win, the next level is saved as the last played, so continuing moves past this
            // level. On a loss, this level is saved again.
            if (won)
            {
                analytics.LevelComplete(this.gameLevel.Reference);
                playerSettings.Set(SettingKey.LastPlayedLevelReference, this.levelInfo.GetNext(this.gameLevel.Reference));
            }
            else
            {
                playerSettings.Set(SettingKey.LastPlayedLevelReference, this.gameLevel.Reference);
                // The fail event also reports how many enemies were still alive.
                analytics.LevelFail(this.gameLevel.Reference, this.battle.GetNumberOfRemainingEntities(EntityFaction.Enemy));
            }
        }

        private FinalResultsViewData CreateFinalResultsViewData()
        {
            List<Achievement> achievements = new List<Achievement>();
            int perfectsRequired = 0;
            bool levelCompleteAchievementComplete = false;
            // Makes one pass over the progressed achievements. LevelMastery ones are collected for
            // display. The requirement value of the last PerfectGame requirement seen becomes the
            // hint's perfect count. Any LevelComplete achievement marks the level as newly
            // completed.
            foreach (var pair in this.achievementCompleter.ProgressedAchievements)
            {
                if (pair.Value.Type == "LevelMastery")
                {
                    achievements.Add(pair.Value);
                }

                if (pair.Value.RequirementType == "PerfectGame")
                {
                    perfectsRequired = pair.Value.RequirementValue;
                }

                if (pair.Value.Type == "LevelComplete")
                {
                    levelCompleteAchievementComplete = true;
                }
            }

            playerSettings.Set(SettingKey.LastLevelPlayedWasWon, won);

            // The streak is saved inside this call, so the value returned already includes this
            // result.
            int winLossStreak = UpdateAndGetWinLossStreak();
            bool fullGameCompleteFirstTime = CheckIfFullGameCompleteFirstTime();
            bool easyModeCompleteFirstTime = CheckIfEasyModeCompleteFirstTime();
            // Any granted ownable that is not money counts as a character upgrade.
            bool grantedCharacterUpgrade = ownableGranter.GrantedOwnables.Any(ownable => !ownable.IsMoney);
            // Tests whether the last tutorial level has been completed.
            bool hasBeatenFirstLevel = playerAchievements.IsLevelComplete(this.levelInfo.LastTutorialLevel);
            // A boss level only counts here when it was won and a LevelComplete achievement
            // progressed this time.
            bool bossLevelCompleted = this.levelViewInfo.HasBoss && won && levelCompleteAchievementComplete;
            bool justFinishedGame = featureUnlocker.JustUnlockedFeature || fullGameCompleteFirstTime || easyModeCompleteFirstTime || bossLevelCompleted;
            bool isLastLevel = gameLevel.Reference == this.levelInfo.LastLevel;

            // When the game has just been finished, achievements and progress are shown and
            // rankings and the profile are hidden. Otherwise rankings need a win on any level
            // except the last one.
            bool showAchievements = hasBeatenFirstLevel || justFinishedGame;
            bool showRankings = !justFinishedGame && won && !isLastLevel;
            bool showProfile = !justFinishedGame;
            bool showProgress = justFinishedGame || grantedCharacterUpgrade;

            // Show a hint if they have lost quite a few levels in a row but they have won the level
            // we are showing a hint for
            bool showHint = winLossStreak <= -MAX_LOSS_STREAK_BEFORE_HINT_SHOWN && hasBeatenFirstLevel
                && !playerAchievements.IsLevelComplete(gameLevel.Reference) && !playerAchievements.IsLevelComplete(levelInfo.ApproximatelyHalfwayLevel);
            // Example: a streak of -3, the last tutorial level complete, and neither this level
            // nor the halfway level complete gives showHint true. A win always makes the streak
            // positive, so a hint never shows after a win.
            FinalResultsViewData.HintInfo hintInfo = new FinalResultsViewData.HintInfo(showHint, perfectsRequired);
              return new FinalResultsViewData(won, viewDataGenerator.Generate(achievements),
                viewDataGenerator.Generate(ownableGranter.GrantedOwnables), hintInfo, showAchievements, showProgress,
                showRankings, showProfile);
        }

        /// <summary>
        /// A positive streak counts consecutive wins and a negative one counts consecutive losses.
        /// A result against the current sign resets the streak to 1 or -1; otherwise it moves one
        /// step further, and from 0 a win gives 1 and a loss gives -1. Example: -2 followed by a
        /// loss gives -3, and -3 followed by a win gives 1.
        /// </summary>
        private int UpdateAndGetWinLossStreak()
        {
            int currentWinLossStreak = playerSettings.GetInt(SettingKey.WinLossStreak);
            int newWinLossStreak = currentWinLossStreak;
            if (currentWinLossStreak < 0 && won)
            {
                newWinLossStreak = 1;
            }
            else if (currentWinLossStreak > 0 && !won)
            {
                newWinLossStreak = -1;
            }
            else if (won)
            {
                newWinLossStreak++;
            }
            else
            {
                newWinLossStreak--;
            }
            Log.Logic("New Win/Loss streak: " + newWinLossStreak);

            playerSettings.Set(SettingKey.WinLossStreak, newWinLossStreak);
            return newWinLossStreak;
        }
        /// <summary>
        /// True only for a Relax-difficulty win of the final level while the Relax completion modal
        /// flag is still unset. A null next level, or a next level equal to the current reference,
        /// is treated as the end.
        /// </summary>
        private bool CheckIfEasyModeCompleteFirstTime()
        {
            if (playerSettings.GetEnum<GameDifficulty>(SettingKey.GameDifficulty) != GameDifficulty.Relax)
            {
                return false;
            }

            if (playerSettings.GetBool(SettingKey.ShowedRelaxModeCompleteModal))
            {
                return false;
            }

            string nextLevel = this.levelInfo.GetNext(gameLevel.Reference);
            return won && (nextLevel == null || nextLevel == this.gameLevel.Reference);
        }

        /// <summary>
        /// Same end-of-game test as the Relax check, but for every difficulty except Relax, and
        /// gated by the game-complete modal flag.
        /// </summary>
        private bool CheckIfFullGameCompleteFirstTime()
        {
            if (playerSettings.GetEnum<GameDifficulty>(SettingKey.GameDifficulty) == GameDifficulty.Relax)
            {
                return false;
            }

            if (playerSettings.GetBool(SettingKey.ShowedGameCompleteModal))
            {
                return false;
            }

            string nextLevel = this.levelInfo.GetNext(gameLevel.Reference);
            return won && (nextLevel == null || nextLevel == this.gameLevel.Reference);
        }

        #endregion Methods
    }
}
