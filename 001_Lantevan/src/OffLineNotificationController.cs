/*
 * Queues local notifications in memory and, once the player has opted in, hands them all to the
 * Android scheduler in one pass. Callers Add entries and then Flush; Clear empties the queue and
 * calls AndroidPushNotification.Cancel. The opt-in lives in PlayerPrefs under
 * "OffLinePushNotification", where -1 means no choice yet, and the IsPushAd setter also passes the
 * choice to the ad and push receivers.
 */
using System;
using System.Collections.Generic;
using Lantevan.BannerAd;
using UnityEngine;

public class OffLineNotificationController
{
    public class Notification
    {
        public string ID;
        public string ContentText;
        public string TickerText;
        public DateTime DateTime;
    }

    /// <summary>
    /// Flush schedules entries but removes none, so only Clear empties this list.
    /// </summary>
    private static List<Notification> _notifications = new List<Notification>();

    public static void Add(Notification notification)
    {
        _notifications.Add(notification);
    }

    public static bool IsPushAd
    {
        get
        {
            return PlayerPrefs.GetInt("OffLinePushNotification", -1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("OffLinePushNotification", value ? 1 : 0);
            FTPushAd.UserEnable = value;
            GCMReceiver.EnablePush = value;
        }
    }

    public static bool hasSelection
    {
        get
        {
            return PlayerPrefs.GetInt("OffLinePushNotification", -1) != -1 ;
        }
    }

    public static void Clear()
    {
        _notifications.Clear();
        AndroidPushNotification.Cancel();
    }

    public static void Flush()
    {
        if (!IsPushAd)
        {
            return;
        }
        for (int i = 0; i < _notifications.Count; i++)
        {
            var noti = _notifications[i];
            var realtime = FixTargetTime(noti.DateTime);

            // The delay is the shifted time minus now, in milliseconds; e.g. a 10:30 target
            // flushed at 09:00 gives 5,400,000.
            AndroidPushNotification.StartNotification(noti.ID, noti.ContentText, noti.TickerText, "app_icon",
                (int) (realtime - System.DateTime.Now).TotalMilliseconds,
                "com.lantevan.unityandroidsystem.UnityAndroidSystem");
        }
    }

    /// <summary>
    /// Fixs the target time
    /// </summary>
    /// <returns>The target time.</returns>
    /// <param name="target">Target.</param>
    private static DateTime FixTargetTime(DateTime target)
    {
        // Targets before 10:00 move forward by whole hours and keep their minutes: 07:30 becomes
        // 10:30, 09:59 becomes 10:59; later times are unchanged.
        if (target.Hour < 10)
        {
            return target + TimeSpan.FromHours(10 - target.Hour);
        }
        return target;
    }
}
