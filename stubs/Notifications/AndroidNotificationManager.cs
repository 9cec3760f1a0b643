// Stand-in for the phone's local notifications: scheduled notifications are kept with id, title,
// message and fire time until cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SA_IdFactory
{
    static int last;
    public static int NextId => ++last;
}

public class LocalNotificationTemplate
{
    public int id;
    public string title, message;
    public DateTime fireDate;
}

public class AndroidNotificationBuilder
{
    internal readonly LocalNotificationTemplate notification;
    internal bool vibration;
    internal string iconName, largeIcon, soundName;
    internal Texture2D bigPicture;

    public AndroidNotificationBuilder(int id, string title, string message, int time) =>
        notification = new LocalNotificationTemplate { id = id, title = title, message = message, fireDate = DateTime.Now.AddSeconds(time) };

    public void SetVibration(bool vibrate) => vibration = vibrate;
    public void SetIconName(string name) => iconName = name;
    public void SetLargeIcon(string name) => largeIcon = name;
    public void SetBigPicture(Texture2D picture) => bigPicture = picture;
    public void SetSoundName(string name) => soundName = name;
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
    readonly List<LocalNotificationTemplate> pending = new List<LocalNotificationTemplate>();

    public void ScheduleLocalNotification(AndroidNotificationBuilder builder)
    {
        var n = builder.notification;
        // The notification is only stored and printed, and it never appears when its fire time
        // comes, as a real local notification does.
        pending.Add(n);
        Console.WriteLine($"Notification {n.id} scheduled for {n.fireDate:t}: {n.title} - {n.message}");
    }

    public List<LocalNotificationTemplate> LoadPendingNotifications(bool includeAll) => new List<LocalNotificationTemplate>(pending);

    public void CancelLocalNotification(int id, bool clearFromPrefs)
    {
        if (pending.RemoveAll(n => n.id == id) > 0)
            Console.WriteLine($"Notification {id} cancelled");
    }

    public void CancelAllLocalNotifications() => pending.Clear();
}
