/*
 * Holds an in-memory array of achievements handed in through Load and answers queries by scanning
 * it in full on every call. Load must run before any query, because the array field stays null
 * until then. Each filter builds a fresh list of matches in array order, while All hands back the
 * stored array itself.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Data
{
    public class AchievementDataStore : IAchievementDataStore
    {
        private Achievement[] achievements;

        public AchievementDataStore()
        {
        }

        /// <summary>
        /// Keeps the caller's array by reference, and a later Load replaces it wholesale rather
        /// than merging.
        /// </summary>
        public void Load(Achievement[] achievements)
        {
            this.achievements = achievements;
        }

        public IEnumerable<Achievement> GetByType(string type)
        {
            var list = new List<Achievement>();
            foreach (var achievement in this.achievements)
            {
                // This is plain string equality, so a null type matches only achievements whose
                // Type is also null.
                if (achievement.Type == type)
                {
                    list.Add(achievement);
                }
            }

            return list;
        }

        public IEnumerable<Achievement> Get(string associatedModel, string associatedModelReference, string type)
        {
            var list = new List<Achievement>();
            foreach (var achievement in this.achievements)
            {
                // All three fields must match exactly, and an achievement that differs in any one
                // of them, such as its type, is left out.
                if (achievement.AssociationModel == associatedModel
                    && achievement.AssociationReference == associatedModelReference
                    && achievement.Type == type)
                {
                    list.Add(achievement);
                }
            }

            return list;
        }

        public IEnumerable<Achievement> Get(string associatedModel, string associatedModelReference, string type, string requirementType)
        {
            var list = new List<Achievement>();
            foreach (var achievement in this.achievements)
            {
                if (achievement.AssociationModel == associatedModel
                    && achievement.AssociationReference == associatedModelReference
                    && achievement.Type == type
                    && achievement.RequirementType == requirementType)
                {
                    list.Add(achievement);
                }
            }

            return list;
        }

        public IEnumerable<Achievement> All()
        {
            return this.achievements;
        }
    }
}
