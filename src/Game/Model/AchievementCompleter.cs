/*
 * Marks a player's achievements complete or advances their progress, and grants rewards as soon as
 * one becomes complete. Both public paths look up matching Achievement definitions in the
 * achievement store and fetch the player's record for each from the player store. Records that are
 * already complete are skipped, and each record that changes is kept in ProgressedAchievements
 * under its Reference. Completion through either path ends in GrantReward, which hands every
 * reward to the ownable granter and then reports the completion to analytics.
 */
using System.Collections.Generic;
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Model
{
    public class AchievementCompleter : IAchievementCompleter
    {
        private readonly IPlayerAchievementDataStore playerAchievements;
        private readonly IOwnableGranter ownableGranter;
        private readonly IAchievementDataStore achievements;
        private readonly IAnalyticsService analytics;

        /// <summary>
        /// Holds every player achievement this instance has changed, keyed by Reference. A later
        /// change to the same achievement overwrites its entry, and nothing in this class clears
        /// the dictionary.
        /// </summary>
        private readonly Dictionary<string, PlayerAchievement> progressedAchievements;

        [Construct]
        public AchievementCompleter(IPlayerAchievementDataStore playerAchievements, IOwnableGranter ownableGranter,
            IAchievementDataStore achievements, IAnalyticsService analytics)
        {
            this.playerAchievements = playerAchievements;
            this.ownableGranter = ownableGranter;
            this.achievements = achievements;
            this.analytics = analytics;

            progressedAchievements = new Dictionary<string, PlayerAchievement>();
        }

        public Dictionary<string, PlayerAchievement> ProgressedAchievements
        {
            get { return progressedAchievements; }
        }

        public void Complete(string model, string modelReference, string type)
        {
            // The local achievements hides the field of the same name, so the store is reached
            // through this.achievements.
            var achievements = this.achievements.Get(model, modelReference, type);
            Complete(achievements);
        }

        public void SetProgress(string model, string modelReference, string type, string requirementType, int progress)
        {
            // Null here means each achievement's own RequirementValue is used as the target.
            SetProgress(model, modelReference, type, requirementType, progress, null);
        }

        public void SetProgress(string model, string modelReference, string type, string requirementType, int progress, int progressRequired)
        {
            // Wrapping the int in int? selects the private overload; passing the plain int would
            // call this same method again.
            int? _progressRequired = progressRequired;
            SetProgress(model, modelReference, type, requirementType, progress, _progressRequired);
        }

        private void SetProgress(string model, string modelReference, string type, string requirementType, int progress, int? progressRequired)
        {
            var achievements = this.achievements.Get(model, modelReference, type, requirementType);
            foreach (var achievement in achievements)
            {
                var playerAchievement = playerAchievements.Get(achievement);
                // Skipping completed records keeps the reward for one achievement from being
                // granted twice.
                if (playerAchievement.Complete)
                {
                    Log.Logic("Skipping achievement " + achievement + "; already complete.");
                    continue;
                }

                // An explicit target wins over the definition's value. With RequirementValue 10,
                // SetProgress(..., 4) records 4/10, while SetProgress(..., 4, 5) records 4/5.
                var requiredProgress = progressRequired.HasValue ? progressRequired.Value : achievement.RequirementValue;
                playerAchievement.SetProgress(progress, requiredProgress);
                progressedAchievements[playerAchievement.Reference] = playerAchievement;

                Log.Logic("Setting progress for achievement " + achievement + " to " + progress + "/" + requiredProgress);

                // Complete is checked again after the update, so if SetProgress made the record
                // complete, the reward is granted in the same pass.
                if (playerAchievement.Complete)
                {
                    GrantReward(achievement);
                }
            }
        }

        private void Complete(IEnumerable<Achievement> achievements)
        {
            foreach (var achievement in achievements)
            {
                var playerAchievement = playerAchievements.Get(achievement);
                if (playerAchievement.Complete)
                {
                    Log.Logic("Skipping achievement " + achievement + "; already complete.");
                    continue;
                }

                Log.Logic("Marking achievement: " + achievement + " as complete.");

                playerAchievement.MarkComplete();
                progressedAchievements[playerAchievement.Reference] = playerAchievement;

                GrantReward(achievement);
            }
        }

        private void GrantReward(Achievement achievement)
        {
            Log.Logic("Granting rewards for achievement " + achievement);

            // A null Rewards array is treated as empty, so the analytics event below is still sent
            // for an achievement that has no rewards.
            var ownables = achievement.Rewards ?? new Ownable[0];
            foreach (var ownable in ownables)
            {
                ownableGranter.Grant(ownable);
            }

            analytics.AchievementComplete(achievement.Reference);
        }
    }
}
