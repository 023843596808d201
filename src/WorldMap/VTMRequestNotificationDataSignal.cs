/*
 * Carries the notification type that a bubble requests text for.
 */
using Arithmagic.Data.Models;
using strange.extensions.signal.impl;

namespace Arithmagic.WorldMap
{
    public class VTMRequestNotificationDataSignal : Signal<NotificationType>
    {
    }
}
