/*
 * Tracks a player's progress against a copied achievement definition. Complete interprets
 * CurrentProgress according to RequirementType, and the other methods rewrite that progress.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class PlayerAchievement : Achievement
    {

        public int CurrentProgress;

        public PlayerAchievement()
        { }

        public PlayerAchievement(Achievement achievement)
            :base(achievement)
        {
            CurrentProgress = 0;
        }

        public bool Complete
        {
            get
            {
                if(RequirementType == REQUIREMENT_TYPE_TIME_TAKEN_SECONDS)
                {
                    // Progress 0 means not yet done; for a requirement of 60, a progress of 45
                    // completes it, while 0 or 75 do not.
                    return CurrentProgress > 0 && CurrentProgress <= RequirementValue;
                }
                else
                {
                    return CurrentProgress >= RequirementValue;
                }
            }
        }

        internal void Reset()
        {
            CurrentProgress = 0;
        }

        public void MarkComplete()
        {
            // For a time requirement, this counts as complete only if RequirementValue is
            // positive.
            CurrentProgress = RequirementValue;
        }

        public void SetProgress(int progress, int progressRequired)
        {
            CurrentProgress = progress;
            // Overwrites the requirement copied from the achievement.
            RequirementValue = progressRequired;
        }
    }
}
