/*
 * Stores player settings as strings keyed by SettingKey, converting to and from int, bool, enum,
 * date-time and float on each read or write. It persists them through a serializer built from the
 * class name and version 1. Every getter and setter goes through GetOrCreate, so reading a missing
 * key inserts it with a default, and that entry is then reported by HasValue and written out by
 * Save. Load must run first, because it creates the dictionary.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using Arithmagic.Data.Models;
using Arithmagic.Data.Serialization;

namespace Arithmagic.Data
{
    public class PlayerSettingDataStore : ISerializableStore, IPlayerSettingDataStore
    {
        [System.Serializable]
        private class PlayerSettingData
        {
            public PlayerSetting[] Settings;
        }

        private const int VERSION = 1;
        private readonly ISerializer serializer;
        private Dictionary<SettingKey, PlayerSetting> settingsByKey;

        private static readonly CultureInfo CULTURE_INFO = CultureInfo.InvariantCulture;

        /// <summary>
        /// Has no fractional seconds, so a date-time round trip through Set and GetDateTime drops
        /// anything below one second.
        /// </summary>
        private const string DATETIME_FORMAT = "ddd, d MMM yyyy HH:mm:ss UTC"; // Sun, 1 Jun 2008 12:11:00 UTC
        private const DateTimeStyles DATETIME_STYLE = DateTimeStyles.AssumeUniversal;

        public PlayerSettingDataStore(ISerializerFactory serializerFactory)
        {
            this.serializer = serializerFactory.Create(this.GetType().Name, VERSION);
        }

        public string Get(SettingKey key)
        {
            return GetOrCreate(key).Value;
        }

        public bool GetBool(SettingKey key)
        {
            // A missing key reads as 0 and so gives false. Any value that does not parse as an int
            // also gives false, because the default 0 is passed.
            return GetInt(key, 0) != 0;
        }

        public T GetEnum<T>(SettingKey key)
        {
            T defaultEnum = default(T);
            var playerSetting = GetOrCreate(key, defaultValue: defaultEnum.ToString());
            return playerSetting.Value.TryParseEnum<T>();
        }

        public int GetInt(SettingKey key, int? defaultValue = null)
        {
            // The default only seeds a new key. An existing unparseable value such as 'abc'
            // returns the passed default, or throws below when no default was given.
            string stringValue = GetOrCreate(key, defaultValue: (defaultValue ?? 0).ToString()).Value;
            int value;
            if (Int32.TryParse(stringValue, out value))
            {
                return value;
            }

            if (defaultValue != null)
            {
                return defaultValue.GetValueOrDefault();
            }

            throw new ArgumentException($"Key {key} with string value: '{stringValue}' was not parseable as an int.");
        }

        public DateTime GetDateTime(SettingKey key)
        {
            var playerSetting = GetOrCreate(key);
            DateTime dateTime;
            // Empty or malformed values, including the empty default given to a new key, return
            // DateTime.MinValue.
            if (!DateTime.TryParseExact(playerSetting.Value, DATETIME_FORMAT, CULTURE_INFO, DATETIME_STYLE, out dateTime))
            {
                return DateTime.MinValue;
            }
            // AssumeUniversal on its own yields a local-kind time, so this converts it back to
            // UTC.
            return dateTime.ToUniversalTime();
        }

        public void Set(SettingKey key, string value)
        {
            GetOrCreate(key).Set(value);
        }

        public void Set(SettingKey key, int value)
        {
            GetOrCreate(key).Set(value.ToString());
        }

        public void Set(SettingKey key, bool value)
        {
            GetOrCreate(key).Set(value ? "1" : "0");
        }

        public void Set(SettingKey key, Enum value)
        {
            GetOrCreate(key).Set(value.ToString());
        }

        public void Set(SettingKey key, DateTime value)
        {
            // A local or unspecified kind is treated as local time and shifted to UTC before
            // formatting, because the format writes a literal UTC suffix.
            string stringValue = value.ToUniversalTime().ToString(DATETIME_FORMAT, CULTURE_INFO);
            GetOrCreate(key).Set(stringValue);
        }

        public bool HasValue(SettingKey key)
        {
            return settingsByKey.ContainsKey(key);
        }

        public void Load()
        {
            var model = this.serializer.Deserialize<PlayerSettingData>() ?? new PlayerSettingData();
            settingsByKey = new Dictionary<SettingKey, PlayerSetting>();
            if (model.Settings == null)
            {
                return;
            }

            foreach (var ps in model.Settings)
            {
                settingsByKey[ps.KeyEnum] = ps;
            }
        }

        public void Save()
        {
            var model = new PlayerSettingData();
            model.Settings = new List<PlayerSetting>(settingsByKey.Values).ToArray();
            this.serializer.Serialize(model);
        }

        public Dictionary<SettingKey, float> GetSoundOptions()
        {
            var options = new Dictionary<SettingKey, float>();
            // Each volume defaults to the string "1" when absent, and that entry is created as a
            // side effect.
            options.Add(SettingKey.MasterVolume, GetOrCreate(SettingKey.MasterVolume, "1").FloatValue);
            options.Add(SettingKey.SoundEffectsVolume, GetOrCreate(SettingKey.SoundEffectsVolume, "1").FloatValue);
            options.Add(SettingKey.MusicVolume, GetOrCreate(SettingKey.MusicVolume, "1").FloatValue);
            return options;
        }

        private PlayerSetting GetOrCreate(SettingKey key, string defaultValue = null)
        {
            if (!settingsByKey.ContainsKey(key))
            {
                settingsByKey[key] = new PlayerSetting(key, defaultValue ?? String.Empty);
            }

            return settingsByKey[key];
        }
    }
}
