// Stand-in for Unity's PlayerPrefs and JsonUtility (written from the game's callers):
// PlayerPrefs keeps its values in a JSON file whose path is a setting, and JsonUtility hands on
// to Newtonsoft.Json with Unity's rule of public and [SerializeField] fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>Stand-in: saved key/value settings, written to a file by Save.</summary>
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        private static Store store;
        private static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";

        /// <summary>Stand-in only: the file the values are read from and saved to; setting it reloads.</summary>
        public static string FilePath
        {
            get => filePath;
            set { filePath = value; store = null; }
        }

        private static Store Values
        {
            get
            {
                if (store == null)
                    store = File.Exists(filePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(filePath)) ?? new Store() : new Store();
                return store;
            }
        }

        public static bool HasKey(string key) => Values.ints.ContainsKey(key) || Values.floats.ContainsKey(key) || Values.strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            Values.ints.Remove(key);
            Values.floats.Remove(key);
            Values.strings.Remove(key);
        }

        public static void DeleteAll() => store = new Store();

        public static int GetInt(string key, int defaultValue = 0) => Values.ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => Values.floats.TryGetValue(key, out var v) ? v : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Values.strings.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value) { DeleteKey(key); Values.ints[key] = value; }

        public static void SetFloat(string key, float value) { DeleteKey(key); Values.floats[key] = value; }

        public static void SetString(string key, string value) { DeleteKey(key); Values.strings[key] = value; }

        /// <summary>
        /// Only this call writes to disk, and unsaved changes are lost when the process ends,
        /// whereas Unity also saves PlayerPrefs on application quit.
        /// </summary>
        public static void Save()
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(filePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }

    /// <summary>Stand-in: JSON of an object's public and [SerializeField] fields.</summary>
    public static class JsonUtility
    {
        private class UnityFieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
                => Engine.SerializedFields(objectType).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldsResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
            => obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);

        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);

        public static object FromJson(string json, Type type) => JsonConvert.DeserializeObject(json, type, settings);

        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);
    }
}
