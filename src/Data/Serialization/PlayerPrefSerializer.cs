/*
 * Stores one object as JSON in Unity PlayerPrefs under a key built from a name and a version, and
 * reads it back with JsonUtility.
 */
using UnityEngine;

namespace Arithmagic.Data.Serialization
{
    public class PlayerPrefSerializer : ISerializer
    {
        private readonly string name;
        private readonly int version;

        public PlayerPrefSerializer(string name, int version)
        {
            this.name = name;
            this.version = version;
        }

        /// <summary>
        /// Example: name PlayerAchievementDataStore with version 1 gives
        /// PlayerData:PlayerAchievementDataStore:Version:1.
        /// </summary>
        private string Key { get { return "PlayerData:" + name + ":Version:" + version; } }

        public string GetRawContent()
        {
            if(!PlayerPrefs.HasKey(Key)){
                // Returns placeholder text rather than null when nothing is stored.
                return "(empty)";
            }
            return PlayerPrefs.GetString(Key);
        }

        public void Serialize(object obj)
        {
            PlayerPrefs.SetString(Key, JsonUtility.ToJson(obj));
        }

        public T Deserialize<T>()
        {
            if(!PlayerPrefs.HasKey(Key)){
                // With no stored key this returns default(T), which is null for classes.
                // PlayerAchievementDataStore.Load treats that as no data.
                return default(T);
            }
            return JsonUtility.FromJson<T>(PlayerPrefs.GetString(Key));
        }
    }
}
