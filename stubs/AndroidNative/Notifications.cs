// Plain stand-in for Android Native's local notifications (AndroidNotificationBuilder,
// AndroidNotificationManager), written from its callers NotifyMe and PlusShare. Nothing is posted to
// a device: the manager keeps what is scheduled in Scheduled (for the host/tests) until it is
// cancelled. The app is never "launched with" a notification: the launch id loads as -1 (none).
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationBuilder
{
	public readonly int Id;
	public readonly string Title, Message;
	public readonly int Seconds;
	public string SoundName;

	public AndroidNotificationBuilder(int id, string title, string message, int seconds)
	{
		Id = id;
		Title = title;
		Message = message;
		Seconds = seconds;
	}

	public void SetIconName(string name) { }
	public void SetSoundName(string name) { SoundName = name; }
	public void SetBigPicture(Texture2D picture) { }
}

public class AndroidNotificationManager : SA.Common.Pattern.Singleton<AndroidNotificationManager>
{
	public readonly List<AndroidNotificationBuilder> Scheduled = new List<AndroidNotificationBuilder>();

	public event Action<int> OnNotificationIdLoaded;

	// A notification with the id of one already scheduled replaces it.
	public int ScheduleLocalNotification(AndroidNotificationBuilder builder)
	{
		Scheduled.RemoveAll(n => n.Id == builder.Id);
		Scheduled.Add(builder);
		Debug.Log("[Notification] " + builder.Id + " in " + builder.Seconds + " s: " + builder.Title + " - " + builder.Message);
		return builder.Id;
	}

	public void CancelLocalNotification(int id, bool clearFromPrefs = true)
	{
		Scheduled.RemoveAll(n => n.Id == id);
	}

	public void CancelAllLocalNotifications() { Scheduled.Clear(); }

	public void LocadAppLaunchNotificationId()
	{
		OnNotificationIdLoaded?.Invoke(-1);
	}
}
