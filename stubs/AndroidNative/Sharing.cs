// Plain stand-in for Android Native's sharing and Google+ pieces (AN_PlusButton, AndroidSocialGate,
// AndroidInstagramManager, AndroidNativeUtility), written from its callers PlusShare and
// SocialSharing. Nothing leaves the machine: each call is printed, and kept for the host/tests in
// AN_PlusButton.Buttons, AndroidSocialGate.Sent and AndroidInstagramManager.Posts (friend invites
// are only printed).
using System.Collections.Generic;
using UnityEngine;

public enum AN_PlusBtnSize { STANDARD }

public enum AN_PlusBtnAnnotation { INLINE }

public class AN_PlusButton
{
	public static readonly List<AN_PlusButton> Buttons = new List<AN_PlusButton>();

	public int X, Y;
	public bool IsShowing = true;

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
	{
		Buttons.Add(this);
		Debug.Log("[PlusButton] " + url);
	}

	public void SetPosition(int x, int y) { X = x; Y = y; }
	public void Show() { IsShowing = true; }
	public void Hide() { IsShowing = false; }
}

public static class AndroidSocialGate
{
	// One share or mail intent: what was asked for, less the caption and image.
	public class Intent
	{
		public string Message, Subject, Recipients, Package;
	}

	public static readonly List<Intent> Sent = new List<Intent>();

	public static void StartShareIntent(string caption, string message, Texture2D image, string packageName)
	{
		Sent.Add(new Intent { Message = message, Package = packageName });
		Debug.Log("[Share] " + caption + ": " + message + " to " + packageName);
	}

	public static void SendMail(string caption, string message, string subject, string recipients, Texture2D image)
	{
		Sent.Add(new Intent { Message = message, Subject = subject, Recipients = recipients });
		Debug.Log("[Mail] " + subject + " to " + recipients + ": " + message);
	}
}

public enum InstagramPostResult { RESULT_OK }

public class AndroidInstagramManager : SA.Common.Pattern.Singleton<AndroidInstagramManager>
{
	public readonly List<KeyValuePair<Texture2D, string>> Posts = new List<KeyValuePair<Texture2D, string>>();

	public void Share(Texture2D image, string message)
	{
		Posts.Add(new KeyValuePair<Texture2D, string>(image, message));
		Debug.Log("[Instagram] " + message);
	}
}

public static class AndroidNativeUtility
{
	public static void InvitePlusFriends()
	{
		Debug.Log("[Google+] invite friends");
	}
}
