/*
 * Serializable achievement definition. It links a reference to an associated model and describes a
 * requirement as a type string plus an integer value, along with reward items. The string
 * constants supply values for AssociationModel, Type and RequirementType. PlayerAchievement
 * compares RequirementType against these constants to decide completion. The copy constructor is
 * how PlayerAchievement takes over a definition.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class Achievement
    {
        public const string MODEL_GAME_LEVEL = "GameLevel";

        public const string TYPE_LEVEL_MASTERY = "LevelMastery";
        public const string TYPE_LEVEL_COMPLETE = "LevelComplete";

        public const string REQUIREMENT_TYPE_PERFECT_GAME = "PerfectGame";
        /// <summary>
        /// PlayerAchievement treats this requirement as an upper limit; every other requirement
        /// type is treated as a minimum to reach.
        /// </summary>
        public const string REQUIREMENT_TYPE_TIME_TAKEN_SECONDS = "TimeTakenSeconds";

        public string Reference;

        public string AssociationReference;
        public string AssociationModel;

        public string Type;

        public string RequirementType; 
        /// <summary>
        /// Read as maximum seconds for a time requirement, otherwise as the progress to reach.
        /// </summary>
        public int RequirementValue;

        public Ownable[] Rewards;

        /// <summary>
        /// Leaves every field at its default: null strings and Rewards, zero RequirementValue.
        /// </summary>
        public Achievement()
        { }

        public Achievement(Achievement achievement)
        {
            this.Reference = achievement.Reference;
            this.AssociationReference = achievement.AssociationReference;
            this.AssociationModel = achievement.AssociationModel;
            this.Type = achievement.Type;
            this.RequirementType = achievement.RequirementType;
            this.RequirementValue = achievement.RequirementValue;
            // Arrays are reference types, so the copy shares the same Rewards array with its
            // source.
            this.Rewards = achievement.Rewards;
        }

        public Achievement(string reference, string associationReference, string associationModel, string type, string requirementType, int requirementValue, Ownable[] rewards)
        {
            this.Reference = reference;
            this.AssociationReference = associationReference;
            this.AssociationModel = associationModel;
            this.Type = type;
            this.RequirementType = requirementType;
            this.RequirementValue = requirementValue;
            this.Rewards = rewards;
        }

        public override string ToString()
        {
            // Null for an instance built with the parameterless constructor and never filled.
            return this.Reference;
        }
    }
}
