/*
 * Gathers every data store and the analytics service behind get-only properties, so code holding
 * one IDataStoreOwner can reach the content stores (ownables, spells, mana pools, encounters,
 * enemies, levels, drops, view mappings, achievements, purchases, references) and the player's own
 * stores (achievements, owned items, spells, settings).
 */
using Arithmagic.Data;

public interface IDataStoreOwner
{
   	Arithmagic.Data.IOwnableDataStore OwnableDataStore { get; }
   	Arithmagic.Data.ISpellDataStore SpellDataStore { get; }
   	Arithmagic.Data.IManaPoolDataStore ManaPoolDataStore { get; }
   	Arithmagic.Data.IEncounterDataStore EncounterDataStore { get; }
   	Arithmagic.Data.IEnemyDataStore EnemyDataStore { get; }
	Arithmagic.Data.IGameLevelDataStore GameLevelDataStore { get; }
	Arithmagic.Data.IEnemyDropDataStore EnemyDropDataStore { get; }
    Arithmagic.Data.IViewMappingDataStore ViewMappingDataStore { get; }
    Arithmagic.Data.IAchievementDataStore AchievementDataStore { get; }
    Arithmagic.Data.IPurchaseDataStore PurchaseDataStore { get; }
    Arithmagic.Data.IReferenceDataStore ReferenceDataStore { get; }
	Arithmagic.Data.IPlayerAchievementDataStore PlayerAchievementDataStore { get; }
	Arithmagic.Data.IPlayerOwnedDataStore PlayerOwnedDataStore { get; }
	Arithmagic.Data.IPlayerSpellDataStore PlayerSpellDataStore { get; }
	Arithmagic.Data.IPlayerSettingDataStore PlayerSettingDataStore { get; }
	Arithmagic.IAnalyticsService AnalyticsService { get; }
}
