/*
 * Decides from three saved settings whether a review prompt may be shown, and records that it was
 * shown.
 */
using System;
using Arithmagic.Data;

namespace Arithmagic.Model
{
    public class ReviewPromptLogic : IReviewPromptLogic
    {
        private static readonly TimeSpan MINIMUM_PLAY_TIME = new TimeSpan(0, 30, 0);

        private readonly IPlayerSettingDataStore playerSettings;

        [Construct]
        public ReviewPromptLogic(IPlayerSettingDataStore playerSettings)
        {
            this.playerSettings = playerSettings;
        }

        public bool EligibleForPrompt
        {
            get
            {
                // All three conditions must hold: more than 30 minutes since the stored start
                // time, the last level won, and no prompt shown yet. For example, a start of 10:00
                // passes at 10:31 but not at 10:30.
                return
                    SystemTime.Now - playerSettings.GetDateTime(SettingKey.StartedPlayingGameDateTime) >
                    MINIMUM_PLAY_TIME && playerSettings.GetBool(SettingKey.LastLevelPlayedWasWon) &&
                    !playerSettings.GetBool(SettingKey.ShowedReviewPromptModal);
            }
        }

        public void MarkPromptSeen()
        {
            playerSettings.Set(SettingKey.ShowedReviewPromptModal, true);
        }
    }
}
