/*
 * Analytics event sink with one method per tracked event: signup, screen visits, achievements,
 * store opening, spending and acquiring items, each level's start, completion, quit or failure
 * with enemies left, the review prompt and its button, and finished feature tutorials.
 */
namespace Arithmagic
{
	public interface IAnalyticsService
	{
		void UserSignup();
		void ScreenVisit();
		void AchievementComplete(string achievementName);
		void StoreOpened(StoreName storeName);
		void ItemSpent(StoreName storeName, string itemName, int quantity);
		void ItemAcquired(StoreName storeName, string itemName, int quantity);
		void LevelStart(string levelName);
		void LevelComplete(string levelName);
		void LevelQuit(string levelName);
		void LevelFail(string levelName, int remainingEnemies);
		void ReviewPromptModalShown();
		void ReviewButtonClicked();
		void TutorialComplete(Feature feature);
	}
}
