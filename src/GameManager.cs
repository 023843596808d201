using Arithmagic;
using Arithmagic.Data;
using Arithmagic.Data.Models;
using Arithmagic.Data.Serialization;
using UnityEngine;

/// <summary>
/// Owns every data store for the whole run: it is created once, kept across scene loads, and
/// also serves as the scheduler for delayed work that must outlive a scene's views.
/// </summary>
public class GameManager : MonoBehaviour, IDataStoreOwner
{
	public static GameManager Instance { get; private set; }

	public IOwnableDataStore OwnableDataStore { get; private set; }
	public ISpellDataStore SpellDataStore { get; private set; }
	public IManaPoolDataStore ManaPoolDataStore { get; private set; }
	public IEncounterDataStore EncounterDataStore { get; private set; }
	public IEnemyDataStore EnemyDataStore { get; private set; }
	public IGameLevelDataStore GameLevelDataStore { get; private set; }
	public IEnemyDropDataStore EnemyDropDataStore { get; private set; }
	public IViewMappingDataStore ViewMappingDataStore { get; private set; }
	public IAchievementDataStore AchievementDataStore { get; private set; }
	public IPurchaseDataStore PurchaseDataStore { get; private set; }
	public IReferenceDataStore ReferenceDataStore { get; private set; }
	public IPlayerAchievementDataStore PlayerAchievementDataStore { get; private set; }
	public IPlayerOwnedDataStore PlayerOwnedDataStore { get; private set; }
	public IPlayerSpellDataStore PlayerSpellDataStore { get; private set; }
	public IPlayerSettingDataStore PlayerSettingDataStore { get; private set; }
	public IAnalyticsService AnalyticsService { get; private set; }

	private ISerializableStore[] playerStores;

	/// <summary>
	/// Builds the manager and loads its stores the first time; later calls keep the existing
	/// stores unless reload is true.
	/// </summary>
	public static void Initialize(bool reload)
	{
		if (Instance != null && !reload)
		{
			return;
		}

		if (Instance == null)
		{
			var owner = new GameObject("GameManager");
			DontDestroyOnLoad(owner);
			Instance = owner.AddComponent<GameManager>();
		}
		Instance.LoadStores();
	}

	/// <summary>
	/// Writes every player store to PlayerPrefs and saves them to disk.
	/// </summary>
	public static void SaveAllData()
	{
		foreach (var store in Instance.playerStores)
		{
			store.Save();
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Forgets all saved progress and settings and starts again as on a first run.
	/// </summary>
	public static void ClearData()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Initialize(true);
	}

	/// <summary>
	/// Progress is kept when the player leaves the game.
	/// </summary>
	private void OnApplicationQuit()
	{
		SaveAllData();
	}

	private void LoadStores()
	{
		var reference = new CodeReferenceDataStore();
		reference.Load();
		ReferenceDataStore = reference;

		var ownables = new OwnableDataStore();
		ownables.Load(reference.Ownables);
		OwnableDataStore = ownables;
		var spells = new SpellDataStore();
		spells.Load(reference.Spells);
		SpellDataStore = spells;
		var manaPools = new ManaPoolDataStore();
		manaPools.Load(reference.ManaPools);
		ManaPoolDataStore = manaPools;
		var encounters = new EncounterDataStore();
		encounters.Load(reference.Encounters);
		EncounterDataStore = encounters;
		var enemies = new EnemyDataStore();
		enemies.Load(reference.Enemies);
		EnemyDataStore = enemies;
		var levels = new GameLevelDataStore();
		levels.Load(reference.GameLevels);
		GameLevelDataStore = levels;
		var drops = new EnemyDropDataStore();
		drops.Load(reference.EnemyDrops);
		EnemyDropDataStore = drops;
		var viewMappings = new ViewMappingDataStore();
		viewMappings.Load(reference.ViewMappings);
		ViewMappingDataStore = viewMappings;
		var achievements = new AchievementDataStore();
		achievements.Load(reference.Achievements);
		AchievementDataStore = achievements;
		var purchases = new PurchaseDataStore();
		purchases.Load(reference.Purchases);
		PurchaseDataStore = purchases;

		var serializers = new PlayerPrefSerializerFactory();
		var playerAchievements = new PlayerAchievementDataStore(serializers);
		var playerOwned = new PlayerOwnedDataStore(serializers);
		var playerSpells = new PlayerSpellDataStore(serializers);
		var playerSettings = new PlayerSettingDataStore(serializers);
		playerStores = new ISerializableStore[] { playerAchievements, playerOwned, playerSpells, playerSettings };
		playerAchievements.Load();
		playerOwned.Load();
		playerSpells.Load();
		playerSettings.Load();
		PlayerAchievementDataStore = playerAchievements;
		PlayerOwnedDataStore = playerOwned;
		PlayerSpellDataStore = playerSpells;
		PlayerSettingDataStore = playerSettings;

		AnalyticsService = new UnityAnalyticsService();

		GrantInitialOwnables();
	}

	/// <summary>
	/// On the first run the player gets the starting amount of every ownable; the starting spells
	/// go straight into the deck.
	/// </summary>
	private void GrantInitialOwnables()
	{
		if (PlayerOwnedDataStore.Has(OwnableType.Special, OwnableReference.InitialOwnablesGranted))
		{
			return;
		}

		foreach (var ownable in OwnableDataStore.All())
		{
			if (ownable.TypeEnum == OwnableType.Spell)
			{
				PlayerSpellDataStore.GrantSpell(ownable);
			}
			else
			{
				PlayerOwnedDataStore.Grant(ownable);
			}
		}
		PlayerSettingDataStore.Set(SettingKey.StartedPlayingGameDateTime, SystemTime.Now);
		AnalyticsService.UserSignup();
		SaveAllData();
	}
}
