/*
 * Answers a request for one notification type: non-empty text is sent back with its type, and an
 * empty or null text instead records the current state through Update.
 */
using strange.extensions.command.impl;

namespace Arithmagic.WorldMap {

    public class CalculateNotificationDataCommand : Command
    {
        [Inject]
        public NotificationType notificationType { get; set; }

        [Inject]
        public MTVResponseNotificationDataSignal responseSignal { get; set; }

        [Inject]
        public INotificationData notificationData { get; set; }

        public override void Execute()
        {
            var text = notificationData.GetNotificationText(notificationType);

            // Null and "" both count as no notification, so no response is dispatched for them.
            if (!string.IsNullOrEmpty(text))
            {
                responseSignal.Dispatch(notificationType, text);
            }
            else
            {
                // A count that fell (points spent) is seen, so the next rise shows the badge.
                notificationData.Update(notificationType);
            }
        }
    }
}
