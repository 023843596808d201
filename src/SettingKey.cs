/*
 * Setting keys with explicit numbers in ranges: general settings below 300, volumes in the 300s
 * and feature unlocks in the 600s, so adding a key to one group leaves other keys' numbers
 * unchanged.
 */
namespace Arithmagic
{
	public enum SettingKey
	{
		LastPlayedLevelReference = 0,
		MaxSpellsInStackingShield = 10,
		ShowedGameCompleteModal = 20,
		ShowedRelaxModeCompleteModal = 21,
		GameDifficulty = 30,
		GameDifficultyInitiallySelected = 31,
		LastBossLevelDefeatedRelaxMode = 32,
		LastBossLevelDefeatedChallengeMode = 33,
		StartedPlayingGameDateTime = 34,
		ShowedReviewPromptModal = 35,
		LastLevelPlayedWasWon = 36,
		WinLossStreak = 37,
		HasSeenUpdatedControlsMessage = 38,
		
		// Volume 300s
		MasterVolume = 300,
		SoundEffectsVolume = 301,
		MusicVolume = 302,
		
		// Feature 600s
		SpellBookFeatureUnlocked = 600,
		SkillUpgradesFeatureUnlocked = 601
	}
}
