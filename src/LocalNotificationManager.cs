/*
 * Static helpers that schedule Android local notifications with optional icons, sound, picture and
 * vibration, and that cancel them by message text or all at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalNotificationManager : MonoBehaviour
{

    public static void ScheduleLocalNotification(string title, string message, int timeInSeconds, string smallIconName, string largeIconName, string soundName, Texture2D bigPicture, bool vibrate)
    {
        AndroidNotificationBuilder builder = new AndroidNotificationBuilder(SA_IdFactory.NextId, title, message, timeInSeconds);
        builder.SetVibration(vibrate);

        // Only an empty string skips a setter; null is not equal to string.Empty and is passed on.
        if (smallIconName != string.Empty)
            builder.SetIconName(smallIconName);

        if (largeIconName != string.Empty)
            builder.SetLargeIcon(largeIconName);

        // Unity's object truth test skips a null or destroyed texture.
        if (bigPicture)
            builder.SetBigPicture(bigPicture);

        if (soundName != string.Empty)
            builder.SetSoundName(soundName);

        SA_Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(builder);
    }

    public static void CancelLocalNotification(string message)
    {
        List<LocalNotificationTemplate> notifications = SA_Singleton<AndroidNotificationManager>.Instance.LoadPendingNotifications(true);

        foreach (LocalNotificationTemplate notification in notifications)
        {
            // Exact text match: every pending notification with this message is cancelled, and
            // none if nothing matches.
            if (notification.message == message)
                SA_Singleton<AndroidNotificationManager>.Instance.CancelLocalNotification(notification.id, true);
        }
    }

    public static void CancelAllLocalNotifications()
    {
        SA_Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
    }

}
