// Plain stand-in for Android Native's popups and messages (AndroidDialog, AndroidMessage,
// AN_PoupsProxy, AndroidToast, SA_StatusBar), written from its callers PlayServiceExample_1,
// PlusShare and SaveGameData. Nothing is drawn; each one is printed, and all but toasts are kept
// for the host/tests:
// - AndroidDialog.Open holds the dialogs waiting for an answer; the host answers one with
//   Answer(result), which closes it and raises its ActionComplete.
// - AN_PoupsProxy.Shown holds every message shown ("title: message"), AndroidMessage's included;
//   SA_StatusBar.text the last status line.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult { YES, NO }

public enum AndroidDialogTheme { ThemeDeviceDefault, Holo_Light }

public class AndroidDialog
{
	public static readonly List<AndroidDialog> Open = new List<AndroidDialog>();

	public readonly string Title;
	public event Action<AndroidDialogResult> ActionComplete;

	AndroidDialog(string title)
	{
		Title = title;
	}

	public static AndroidDialog Create(string title, string message) { return Create(title, message, "Yes", "No"); }
	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		var dialog = new AndroidDialog(title);
		Open.Add(dialog);
		Debug.Log("[Dialog] " + title + ": " + message + " [" + yes + " / " + no + "]");
		return dialog;
	}

	// The host's answer: closes the dialog and tells its listeners. A closed dialog ignores it.
	public void Answer(AndroidDialogResult result)
	{
		if (!Open.Remove(this)) return;
		Debug.Log("[Dialog] " + Title + " answered " + result);
		ActionComplete?.Invoke(result);
	}
}

public class AndroidMessage
{
	AndroidMessage() { }

	public static AndroidMessage Create(string title, string message)
	{
		AN_PoupsProxy.showMessage(title, message);
		return new AndroidMessage();
	}
}

public static class AN_PoupsProxy
{
	public static readonly List<string> Shown = new List<string>();

	public static void showMessage(string title, string message) { showMessage(title, message, AndroidDialogTheme.ThemeDeviceDefault); }
	public static void showMessage(string title, string message, AndroidDialogTheme theme)
	{
		Shown.Add(title + ": " + message);
		Debug.Log("[Message] " + title + ": " + message);
	}
}

public static class AndroidToast
{
	public const int LENGTH_LONG = 1;

	public static void ShowToastNotification(string text, int duration)
	{
		Debug.Log("[Toast] " + text);
	}
}

public static class SA_StatusBar
{
	static string current;
	public static string text
	{
		get { return current; }
		set { current = value; Debug.Log("[StatusBar] " + value); }
	}
}
