// Stand-in for Unity's UnityEngine.Analytics, written from the game's callers: each event is
// logged through Debug.Log and reported as sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok,
    }

    public enum StoreType
    {
        Soft,
        Premium,
    }

    public enum AcquisitionType
    {
        Soft,
        Premium,
    }

    /// <summary>Stand-in: the standard analytics events; each one logs a line.</summary>
    public static class AnalyticsEvent
    {
        /// <summary>
        /// Only stored here, so it adds no logging.
        /// </summary>
        public static bool debugMode { get; set; }

        public static AnalyticsResult UserSignup(string authorizationNetwork, IDictionary<string, object> eventData = null)
            => Send("user_signup", eventData, authorizationNetwork);

        public static AnalyticsResult LevelStart(string levelName, IDictionary<string, object> eventData = null)
            => Send("level_start", eventData, levelName);

        public static AnalyticsResult LevelComplete(string levelName, IDictionary<string, object> eventData = null)
            => Send("level_complete", eventData, levelName);

        public static AnalyticsResult LevelFail(string levelName, IDictionary<string, object> eventData = null)
            => Send("level_fail", eventData, levelName);

        public static AnalyticsResult LevelQuit(string levelName, IDictionary<string, object> eventData = null)
            => Send("level_quit", eventData, levelName);

        public static AnalyticsResult ScreenVisit(string screenName, IDictionary<string, object> eventData = null)
            => Send("screen_visit", eventData, screenName);

        public static AnalyticsResult AchievementUnlocked(string achievementId, IDictionary<string, object> eventData = null)
            => Send("achievement_unlocked", eventData, achievementId);

        public static AnalyticsResult StoreOpened(StoreType storeType, IDictionary<string, object> eventData = null)
            => Send("store_opened", eventData, storeType);

        public static AnalyticsResult ItemSpent(AcquisitionType currencyType, string transactionContext, float amount, string itemId,
            IDictionary<string, object> eventData = null)
            => Send("item_spent", eventData, currencyType, transactionContext, amount, itemId);

        public static AnalyticsResult ItemAcquired(AcquisitionType currencyType, string transactionContext, float amount, string itemId,
            IDictionary<string, object> eventData = null)
            => Send("item_acquired", eventData, currencyType, transactionContext, amount, itemId);

        public static AnalyticsResult TutorialComplete(string tutorialId, IDictionary<string, object> eventData = null)
            => Send("tutorial_complete", eventData, tutorialId);

        public static AnalyticsResult Custom(string eventName, IDictionary<string, object> eventData = null)
            => Send(eventName, eventData);

        /// <summary>
        /// Nothing is sent anywhere: each event becomes a Debug.Log line and gives Ok, where Unity
        /// can also return results such as AnalyticsDisabled or TooManyItems.
        /// </summary>
        private static AnalyticsResult Send(string eventName, IDictionary<string, object> eventData, params object[] values)
        {
            string line = "Analytics " + eventName;
            if (values.Length > 0) line += " " + string.Join(" ", values);
            if (eventData != null && eventData.Count > 0)
                line += " {" + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value)) + "}";
            Debug.Log(line);
            return AnalyticsResult.Ok;
        }
    }
}
