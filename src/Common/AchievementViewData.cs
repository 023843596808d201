/*
 * Immutable snapshot of one achievement's type, requirement and progress, handed to views for
 * display.
 */
using System;

namespace Arithmagic.Common
{
    public class AchievementViewData
    {
        public readonly string Type;
        public readonly string RequirementType;
        public readonly int Progress;
        public readonly int ProgressRequired;
        public readonly bool Complete;

        public AchievementViewData(string type, string requirementType, int progress, int progressRequired, bool complete)
        {
            this.Type = type;
            this.RequirementType = requirementType;
            this.Progress = progress;
            this.ProgressRequired = progressRequired;
            this.Complete = complete;
        }

        /// <summary>
        /// Compares the type string exactly, so a difference in case fails the match.
        /// </summary>
        public bool IsLevelMastery {
            get {
                return this.Type == "LevelMastery";
            }
        }

        /// <summary>
        /// Returns the raw type string unchanged, with no formatting applied.
        /// </summary>
        public string FancyName {
            get {
                return this.Type;
            }
        }
    }
}
