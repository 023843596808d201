/*
 * Keeps the player's achievement progress in memory, keyed by achievement reference. It persists
 * that progress through a serializer created from this class's name and version. Load must run
 * before Get, AllComplete or IsLevelComplete, because Load creates the dictionary they read. Save
 * writes the current values back as an array.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Data.Models;
using Arithmagic.Data.Serialization;

namespace Arithmagic.Data
{
    public class PlayerAchievementDataStore : ISerializableStore, IPlayerAchievementDataStore
    {
        /// <summary>
        /// With PlayerPrefSerializer this version is part of the storage key, so changing it leaves
        /// earlier saves unread.
        /// </summary>
        private const int VERSION = 1;

        [Serializable]
        private class PlayerAchievementData
        {
            public PlayerAchievement[] Achievements;
        }

        private readonly ISerializer serializer;

        private Dictionary<string, PlayerAchievement> achievements;

        public PlayerAchievementDataStore(ISerializerFactory serializerFactory)
        {
            this.serializer = serializerFactory.Create(GetType().Name, VERSION);
        }

        /// <summary>
        /// Returns the stored progress if there is one. For a reference seen for the first time, it
        /// creates a fresh PlayerAchievement and stores it, so repeated calls share one object.
        /// </summary>
        public PlayerAchievement Get(Achievement achievement)
        {
            if (achievement == null)
            {
                throw new NullReferenceException("Cannot retrieve player achievement for null achievement.");
            }
            PlayerAchievement result;
            if (achievements.TryGetValue(achievement.Reference, out result) == true)
            {
                return result;
            }
            result = new PlayerAchievement(achievement);
            achievements[achievement.Reference] = result;
            return result;
        }

        /// <summary>
        /// An achievement with no stored progress counts as incomplete. An empty sequence gives
        /// true.
        /// </summary>
        public bool AllComplete(IEnumerable<Achievement> achievements)
        {
            foreach (var achievement in achievements)
            {
                if (!this.achievements.ContainsKey(achievement.Reference))
                {
                    return false;
                }
                if (!this.achievements[achievement.Reference].Complete)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when any stored achievement of type LevelComplete tied to this level is complete.
        /// Achievements that were neither loaded nor fetched through Get are not seen.
        /// </summary>
        public bool IsLevelComplete(string levelReference)
        {
            foreach (var achievement in achievements)
            {
                if (achievement.Value.AssociationReference != levelReference || achievement.Value.Type != "LevelComplete")
                {
                    continue;
                }

                if (achievement.Value.Complete)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Missing saved data gives an empty dictionary. If loaded entries repeat a Reference, the
        /// last one wins.
        /// </summary>
        public void Load()
        {
            var data = serializer.Deserialize<PlayerAchievementData>();
            if (data == null)
            {
                data = new PlayerAchievementData();
            }
            achievements = new Dictionary<string, PlayerAchievement>();
            if (data.Achievements != null)
            {
                foreach (var achievement in data.Achievements)
                {
                    achievements[achievement.Reference] = achievement;
                }
            }
        }

        public void Save()
        {
            var data = new PlayerAchievementData();
            // Only the values are saved. Load rebuilds the keys from each achievement's Reference.
            data.Achievements = new List<PlayerAchievement>(achievements.Values).ToArray();
            serializer.Serialize(data);
        }
    }
}
