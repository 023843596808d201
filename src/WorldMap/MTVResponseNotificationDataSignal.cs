/*
 * Carries a notification type and its display text back to notification bubble mediators.
 */
using Arithmagic.Data.Models;
using strange.extensions.signal.impl;

namespace Arithmagic.WorldMap
{
    public class MTVResponseNotificationDataSignal : Signal<NotificationType, string>
    {
    }
}
