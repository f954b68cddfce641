/*
 * Schedules or cancels Android local notifications by turning an absolute fire time into a delay
 * in seconds; times not in the future are ignored.
 */
using SA.Common.Pattern;
using System;

namespace Com.Services.PushNotifications.Custom
{
    public sealed class AndroidPushService : IPushService
    {
        public void CreateLocalPush(string title, string body, DateTime fireTime)
        {
            if (fireTime.CompareTo(DateTime.Now) <= 0) return;
            
            // Fractional seconds are dropped: a time 90.7 seconds ahead gives a delay of 90.
            var delay = (int) (fireTime - DateTime.Now).TotalSeconds;
            Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(title, body, delay);
        }

        public void CancelAllLocalNotifications()
        {
            Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
        }
    }
}
