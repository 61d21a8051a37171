// Plain stand-in for Android Native's sharing and Google+ pieces (AN_PlusButton, AndroidSocialGate,
// AndroidInstagramManager, AndroidNativeUtility), written from its callers PlusShare and
// SocialSharing. Nothing leaves the machine: each call is printed and kept for the host/tests in
// AN_PlusButton.Buttons, AndroidSocialGate.Sent, AndroidInstagramManager.Posts and
// AndroidNativeUtility.PlusFriendInvites.
using System.Collections.Generic;
using UnityEngine;

public enum AN_PlusBtnSize { SMALL, MEDIUM, TALL, STANDARD }

public enum AN_PlusBtnAnnotation { NONE, BUBBLE, INLINE }

public class AN_PlusButton
{
	public static readonly List<AN_PlusButton> Buttons = new List<AN_PlusButton>();

	public readonly string Url;
	public readonly AN_PlusBtnSize Size;
	public readonly AN_PlusBtnAnnotation Annotation;
	public int X, Y;
	public bool IsShowing = true;

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
	{
		Url = url;
		Size = size;
		Annotation = annotation;
		Buttons.Add(this);
		Debug.Log("[PlusButton] " + url);
	}

	public void SetPosition(int x, int y) { X = x; Y = y; }
	public void Show() { IsShowing = true; }
	public void Hide() { IsShowing = false; }
}

public static class AndroidSocialGate
{
	// One share or mail intent as it was asked for.
	public class Intent
	{
		public string Caption, Message, Subject, Recipients, Package;
		public Texture2D Image;
	}

	public static readonly List<Intent> Sent = new List<Intent>();

	public static void StartShareIntent(string caption, string message, Texture2D image, string packageName)
	{
		Sent.Add(new Intent { Caption = caption, Message = message, Image = image, Package = packageName });
		Debug.Log("[Share] " + caption + ": " + message + (string.IsNullOrEmpty(packageName) ? "" : " to " + packageName));
	}

	public static void SendMail(string caption, string message, string subject, string recipients, Texture2D image)
	{
		Sent.Add(new Intent { Caption = caption, Message = message, Subject = subject, Recipients = recipients, Image = image });
		Debug.Log("[Mail] " + subject + " to " + recipients + ": " + message);
	}
}

public enum InstagramPostResult { RESULT_OK, USER_CANCELLED, NO_APPLICATION_INSTALLED }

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
	public static int PlusFriendInvites;

	public static void InvitePlusFriends()
	{
		PlusFriendInvites++;
		Debug.Log("[Google+] invite friends");
	}
}
