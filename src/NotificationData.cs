/*
 * Produces badge text by comparing a live count with the count last acknowledged, which is stored
 * in player prefs for each notification type. GetNotificationText shows the badge while the live
 * count exceeds the stored one, and Update stores the live count to clear it.
 */
using Arithmagic.Data;
using Arithmagic.Data.Models;

namespace Arithmagic
{
    public class NotificationData : INotificationData
    {
        private const string GENERIC_NOTIFICATION = "!";

        private readonly IPlayerPrefsService playerPrefs;
        private readonly IPlayerOwnedDataStore playerOwnedData;
        private readonly IPlayerSpellDataStore playerSpellData;

        [Construct]
        public NotificationData(IPlayerPrefsService playerPrefs, IPlayerOwnedDataStore playerOwnedData, IPlayerSpellDataStore playerSpellData)
        {
            this.playerPrefs = playerPrefs;
            this.playerOwnedData = playerOwnedData;
            this.playerSpellData = playerSpellData;
        }

        public string GetNotificationText(NotificationType type)
        {
            // With PlayerPrefsService, a key never written reads as 0, so at first any positive
            // count shows the badge.
            int lastCount = playerPrefs.GetInt(GetNotificationKey(type));
            int count = GetCount(type);
            // Only an increase counts: with 2 skill points stored and 3 now, the badge shows,
            // while a drop to 1 shows none.
            if (count > lastCount)
            {
                return GENERIC_NOTIFICATION;
            }
            return null;
        }

        public void Update(NotificationType type)
        {
            string key = GetNotificationKey(type);
            int count = GetCount(type);
            playerPrefs.SetInt(key, count);
        }

        private string GetNotificationKey(NotificationType type)
        {
            return "NotificationKey_" + type;
        }

        private int GetCount(NotificationType type)
        {
            switch (type)
            {
                case NotificationType.SkillPointCountIncrease:
                    return playerOwnedData.GetOrCreate(OwnableType.SkillPoint, OwnableReference.SkillPoint).Quantity;
                case NotificationType.NewSpellAvailable:
                    return playerSpellData.AllOwned().Map((spell) => spell.Quantity).Sum();
                // Any other type counts as 0.
                default:
                    return 0;
            }
        }
    }
}
