/*
 * Serializable key/value setting. The key is stored as a string and parsed lazily into a cached
 * SettingKey, and FloatValue parses Value on each read.
 */
using System;

namespace Arithmagic.Data.Models
{
    [Serializable]
    public class PlayerSetting
    {
        public string Key;
        public string Value;

        /// <summary>
        /// Filled from Key on the first KeyEnum read, and not refreshed if Key changes later.
        /// </summary>
        private SettingKey? key;

        public PlayerSetting()
        { }

        public PlayerSetting(SettingKey key, string value)
        {
            this.Key = key.ToString();
            this.Value = value;
        }
        
        public SettingKey KeyEnum
        {
            get
            {
                if (!this.key.HasValue)
                {
                    // Enum.Parse throws when Key is null or names no SettingKey member.
                    this.key = (SettingKey)Enum.Parse(typeof(SettingKey), this.Key);
                }

                return this.key.Value;
            }
            private set
            {
                this.key = value;
                this.Key = this.key.ToString();
            }
        }

        public float FloatValue
        {
            get
            {
                float value;
                // A failed TryParse leaves the value at 0, so an empty or non-numeric Value reads
                // as 0.
                float.TryParse(this.Value, out value);
                return value;
            }
        }

        public void Set(string value)
        {
            // Changes only Value; Key and the cached enum are left unchanged.
            this.Value = value;
        }
    }
}
