/*
 * Declares the data-layer contracts: stores for player settings, owned spells, purchases and
 * reference data, plus serializer, random-value and spell-generation abstractions. Reference data
 * is exposed as read-only arrays of models, while the player and purchase stores look items up by
 * an OwnableType and OwnableReference. Serializers are created per name and version through
 * ISerializerFactory, and ISerializableStore marks a store that persists through Save.
 */
namespace Arithmagic.Data
{
    using Arithmagic.Data.Models;
    using Arithmagic.Data.Serialization;
    using Arithmagic.Game.Model;
    using ManaPool = Arithmagic.Data.Models.ManaPool;
    using Spell = Arithmagic.Data.Models.Spell;
    using System;
    using System.Collections.Generic;

    // Data Stores
    public interface IPlayerSettingDataStore
    {
        /// <summary>
        /// Get returns a setting as a string; the typed Set overloads and typed getters below take
        /// the same SettingKey.
        /// </summary>
        string Get(SettingKey key);
        void Set(SettingKey key, string value);
        void Set(SettingKey key, int value);
        void Set(SettingKey key, bool value);
        void Set(SettingKey key, Enum value);
        void Set(SettingKey key, DateTime value);

        /// <summary>
        /// defaultValue is optional and nullable, so a caller can omit it or pass null instead of a
        /// fallback number.
        /// </summary>
        int GetInt(SettingKey key, int? defaultValue = null);
        bool GetBool(SettingKey key);
        DateTime GetDateTime(SettingKey key);
        T GetEnum<T>(SettingKey key);

        /// <summary>
        /// HasValue lets a caller tell a stored setting from an absent one before reading it.
        /// </summary>
        bool HasValue(SettingKey key);

        /// <summary>
        /// Sound options come back as a map from SettingKey to float rather than through the string
        /// getters.
        /// </summary>
        Dictionary<SettingKey, float> GetSoundOptions();
    }

    public interface IPlayerSpellDataStore
    {
        /// <summary>
        /// There are two ways to grant: one takes a Spell model, the other an Ownable.
        /// </summary>
        void Grant(Spell reward);
        void GrantSpell(Ownable output);
        PlayerSpell Get(OwnableReference reference);
        List<PlayerSpell> AllOwned();
        List<PlayerSpell> AllInUse();
        List<PlayerSpell> AllFree();
    }

    public interface IPurchaseDataStore
    {
        /// <summary>
        /// Purchase queries identify the output by an OwnableType and OwnableReference pair, and
        /// AllByOutputAndInput identifies the input the same way.
        /// </summary>
        int CountByOutput(OwnableType outputType, OwnableReference outputReference);
        IEnumerable<Purchase> AllByOutputAndInput(OwnableType outputType, OwnableReference outputReference, OwnableType inputType, OwnableReference inputReference);
        /// <summary>
        /// Results are grouped per OwnableKey, each key with its own list of purchases.
        /// </summary>
        Dictionary<OwnableKey, List<Purchase>> AllByOutputType(OwnableType ownableType);
    }

    public interface IRandomValueGetter
    {
        float Average { get; }
        float Get();
        int GetInt();
    }

    public interface IReferenceDataStore
    {
        Ownable[] Ownables { get; }
        Spell[] Spells { get; }
        ManaPool[] ManaPools { get; }
        GameLevel[] GameLevels { get; }
        Enemy[] Enemies { get; }
        EnemyDrop[] EnemyDrops { get; }
        Encounter[] Encounters { get; }
        ViewMapping[] ViewMappings { get; }
        Purchase[] Purchases { get; }
        Achievement[] Achievements { get; }
        /// <summary>
        /// SurvivalModeEncounters holds plain strings, unlike the model arrays above.
        /// </summary>
        string[] SurvivalModeEncounters { get; }
    }

    public interface ISerializableStore
    {
        void Save();
    }

    public interface ISerializerFactory
    {
        /// <summary>
        /// A serializer is built for a given name and integer version.
        /// </summary>
        ISerializer Create(string name, int version);
    }

    public interface ISpellDataStore
    {
        Spell Get(OwnableReference reference);
        IEnumerable<Spell> All();
    }

    public interface ISpellEffectGenerator
    {
        int RandomMagnitude(SpellType type);
        int ValueMultiplier(SpellType type);
    }

    public interface ISpellGenerator
    {
        /// <summary>
        /// Exhausted is read separately from Get, which takes an int id and the spells currently
        /// present.
        /// </summary>
        bool Exhausted { get; }
        ISpell Get(int id, IEnumerable<ISpell> currentSpells);
    }

    public interface IViewMappingDataStore
    {
        /// <summary>
        /// View references are looked up by model type and a string reference; battle zones are
        /// saved as a whole string-keyed dictionary and read back one reference at a time.
        /// </summary>
        string GetViewReference(ViewMapping.ModelType model, string reference);
        void SaveBattleZones(Dictionary<string, BattleZoneName> mapping);
        BattleZoneName GetBattleZone(string reference);
    }
}
