/*
 * Maps the game's analytics calls onto Unity Analytics standard events and adds custom parameters
 * where needed. Level events pass the level name. Store events report a soft-currency store with
 * the store name as a string. Review-prompt events use custom event names.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

namespace Arithmagic
{
    public class UnityAnalyticsService : IAnalyticsService
    {
        /* Keys */
        private const string STORE_NAME_FIELD = "store_name";
        private const string QUANTITY_FIELD = "quantity";
        private const string REMAINING_ENEMIES_FIELD = "remaining_enemies";
        private const string STEP_INDEX_FIELD = "step_index";

        public UnityAnalyticsService()
        {
            // Turns off Analytics debug mode for every event sent afterwards.
            AnalyticsEvent.debugMode = false;
        }

        public void UserSignup() {
            // The platform is passed as a fixed string rather than detected at runtime.
            AnalyticsEvent.UserSignup("Android");
        }

        public void LevelStart(string levelName)
        {
            AnalyticsEvent.LevelStart(levelName);
        }

        public void LevelComplete(string levelName)
        {
            AnalyticsEvent.LevelComplete(levelName);
        }

        public void LevelFail(string levelName, int remainingEnemies)
        {
            // Adds the number of enemies left under the remaining_enemies parameter.
            AnalyticsEvent.LevelFail(levelName, new Dictionary<string, object>
            {
                { REMAINING_ENEMIES_FIELD, remainingEnemies }
            });
        }

        public void LevelQuit(string levelName)
        {
            AnalyticsEvent.LevelQuit(levelName);
        }

        public void ScreenVisit()
        {
            // Uses the active scene's name as the screen name, so it reports whichever scene is
            // loaded when this is called.
            AnalyticsEvent.ScreenVisit(SceneManager.GetActiveScene().name);
        }

        public void AchievementComplete(string achievementName)
        {
            AnalyticsEvent.AchievementUnlocked(achievementName);
        }

        public void StoreOpened(StoreName storeName)
        {
            AnalyticsEvent.StoreOpened(StoreType.Soft, new Dictionary<string, object>
            {
                { STORE_NAME_FIELD, storeName.ToString() }
            });
        }

        public void ItemSpent(StoreName storeName, string itemName, int quantity)
        {
            // Zero-quantity transactions send no event; the store name goes in as the context
            // string and the item name as the item ID.
            if (quantity == 0) { return; }
            AnalyticsEvent.ItemSpent(AcquisitionType.Soft, storeName.ToString(), quantity, itemName);
        }

        public void ItemAcquired(StoreName storeName, string itemName, int quantity)
        {
            if (quantity == 0) { return; }
            AnalyticsEvent.ItemAcquired(AcquisitionType.Soft, storeName.ToString(), quantity, itemName);
        }
        
        public void ReviewPromptModalShown()
        {
            AnalyticsEvent.Custom("review_prompt_shown");
        }
        
        public void ReviewButtonClicked()
        {
            AnalyticsEvent.Custom("review_prompt_clicked");
        }
        
        public void TutorialComplete(Feature feature)
        {
            // The feature enum's name serves as the tutorial ID; FeatureUnlocker calls this when a
            // feature becomes Unlocked.
            AnalyticsEvent.TutorialComplete(feature.ToString());
        }
    }
}
