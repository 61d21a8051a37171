// Plain stand-in for Android Native's Google Play services (GooglePlayConnection, GooglePlayManager,
// GooglePlaySavedGamesManager, GooglePlusAPI, GooglePlayUtils, GP_AppInvitesController, the GP_*
// results, models and enums) and for AndroidNativeExampleBase, written from the callers
// PlayServiceExample_1, SaveGameData and PlusShare. Nothing talks to Google: every call is printed
// or kept and answered through the same events.
// - Connect() starts signing in a local player; the connection comes up on the connection
//   object's next Update (the frame after), raising ActionConnectionResultReceived (code 0) then
//   ActionPlayerConnected. Connect while connected or connecting does nothing. Disconnect() (used
//   by GooglePlusAPI.ClearDefaultAccount) raises ActionPlayerDisconnected.
// - Saved games and loads need the connection: when not connected the result event says
//   IsSucceeded false, Message "Not connected", and nothing is kept. Results come at once.
// - GooglePlayManager keeps the best score submitted per leaderboard (by the id or name given) in
//   LeaderBoards, and the achievements unlocked, revealed or incremented in Achievements, whether
//   or not connected (the service queues them offline and sends them on connecting); the result
//   event succeeds. The UIs it is asked to show are only listed in ShownUI; no game request ever
//   arrives.
// - GooglePlaySavedGamesManager keeps the snapshots for the process (newest first, one per title),
//   so a save can be listed and loaded back. ShowSavedGamesUI opens the picker; the host answers it
//   with PickNewSave (ActionNewGameSaveRequest) or PickSave(title) (ActionGameSaveLoaded).
// - GP_AppInvitesController: StartInvitationDialog only prints (no invite is ever sent), and
//   GetInvitation always reports that there is no invitation.
// - The static events drop handlers of destroyed objects before raising (Host.Reset destroys
//   objects without OnDestroy, where the scripts unsubscribe).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AndroidNativeExampleBase : MonoBehaviour { }

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }
public enum GPBoardTimeSpan { ALL_TIME }
public enum GPCollectionType { FRIENDS }

static class StaticEvents
{
	public static void Raise(ref Action handlers) { Prune(ref handlers); handlers?.Invoke(); }
	public static void Raise<T>(ref Action<T> handlers, T arg) { Prune(ref handlers); handlers?.Invoke(arg); }

	static void Prune<D>(ref D handlers) where D : Delegate
	{
		if (handlers == null) return;
		foreach (Delegate d in handlers.GetInvocationList())
			if (d.Target is UnityEngine.Object o && o == null) handlers = (D)Delegate.Remove(handlers, d);
	}
}

// ---- results ----

public class GooglePlayResult
{
	public bool IsSucceeded { get; internal set; }
	public string Message { get; internal set; }

	// A result that failed with the given reason, or succeeded when it is null.
	internal static T Make<T>(string failure) where T : GooglePlayResult, new()
	{
		return new T { IsSucceeded = failure == null, Message = failure ?? "SUCCESS" };
	}
}

public class GP_LeaderboardResult : GooglePlayResult { }
public class GP_AchievementResult : GooglePlayResult { }
public class GP_AdvertisingIdLoadResult : GooglePlayResult { }
public class GP_SpanshotLoadResult : GooglePlayResult { public GP_Snapshot Snapshot; }
public class GP_SendAppInvitesResult : GooglePlayResult { public string[] InvitationIds; }
public class GP_RetrieveAppInviteResult : GooglePlayResult { public GP_AppInvite AppInvite; }
public class GooglePlayGiftRequestResult : GooglePlayResult { }

public class GooglePlayConnectionResult
{
	public int code;
	public bool IsSuccess { get { return code == 0; } }
}

// ---- connection ----

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
	public static event Action ActionPlayerConnected, ActionPlayerDisconnected;
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	public static GPConnectionState State { get { return HasInstance ? Instance.state : GPConnectionState.STATE_DISCONNECTED; } }

	// null when connected, else why a call that needs the connection fails.
	internal static string NotConnected { get { return State == GPConnectionState.STATE_CONNECTED ? null : "Not connected"; } }

	public void Connect() { Connect(null); }
	public void Connect(string accountName)
	{
		if (state == GPConnectionState.STATE_CONNECTED || state == GPConnectionState.STATE_CONNECTING) return;
		state = GPConnectionState.STATE_CONNECTING;
		Debug.Log("[GooglePlay] connecting " + (accountName ?? "the default account"));
	}

	public void Disconnect()
	{
		if (state == GPConnectionState.STATE_DISCONNECTED) return;
		state = GPConnectionState.STATE_DISCONNECTED;
		Debug.Log("[GooglePlay] disconnected");
		StaticEvents.Raise(ref ActionPlayerDisconnected);
	}

	void Update()
	{
		if (state != GPConnectionState.STATE_CONNECTING) return;
		state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("[GooglePlay] connected");
		StaticEvents.Raise(ref ActionConnectionResultReceived, new GooglePlayConnectionResult { code = 0 });
		StaticEvents.Raise(ref ActionPlayerConnected);
	}
}

// ---- leaderboards, achievements, game requests ----

public class GPScore
{
	public long LongScore;
}

public class GPLeaderBoard
{
	public readonly string Id;
	internal GPScore playerScore;

	public GPLeaderBoard(string id) { Id = id; }

	// The player's best score; the stand-in keeps one score for every time span and collection.
	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection) { return playerScore; }
}

public class GPAchievement
{
	public readonly string Id;
	public bool Unlocked;

	public GPAchievement(string id) { Id = id; }
}

public class GPGameRequest
{
	public string playload;
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
	public static event Action<GP_LeaderboardResult> ActionScoreSubmited;
	public static event Action<GooglePlayResult> ActionScoresListLoaded, ActionLeaderboardsLoaded, ActionAchievementsLoaded;
	public static event Action<GP_AchievementResult> ActionAchievementUpdated;
	public static event Action<GooglePlayGiftRequestResult> ActionSendGiftResultReceived;
	public static event Action<List<GPGameRequest>> ActionPendingGameRequestsDetected, ActionGameRequestsAccepted;
	public static event Action<string> ActionOAuthTokenLoaded;
	public static event Action<List<string>> ActionAvailableDeviceAccountsLoaded;

	public readonly List<GPLeaderBoard> LeaderBoards = new List<GPLeaderBoard>();
	public readonly List<GPAchievement> Achievements = new List<GPAchievement>();
	public readonly List<string> ShownUI = new List<string>();
	public readonly List<string> deviceGoogleAccountList = new List<string>();
	public string loadedAuthToken;

	public GPLeaderBoard GetLeaderBoard(string id) { return LeaderBoards.FirstOrDefault(b => b.Id == id); }
	public GPAchievement GetAchievement(string id) { return Achievements.FirstOrDefault(a => a.Id == id); }

	public void SubmitScore(string leaderboardName, long score) { SubmitScoreById(leaderboardName, score); }
	public void SubmitScoreById(string leaderboardId, long score)
	{
		GPLeaderBoard board = GetLeaderBoard(leaderboardId);
		if (board == null) LeaderBoards.Add(board = new GPLeaderBoard(leaderboardId));
		if (board.playerScore == null || score > board.playerScore.LongScore) board.playerScore = new GPScore { LongScore = score };
		Debug.Log("[GooglePlay] score " + score + " to " + leaderboardId);
		StaticEvents.Raise(ref ActionScoreSubmited, GooglePlayResult.Make<GP_LeaderboardResult>(null));
	}

	public void ResetLeaderBoard(string leaderboardId)
	{
		GPLeaderBoard board = GetLeaderBoard(leaderboardId);
		if (board != null) board.playerScore = null;
	}

	public void LoadLeaderBoards()
	{
		StaticEvents.Raise(ref ActionLeaderboardsLoaded, GooglePlayResult.Make<GooglePlayResult>(GooglePlayConnection.NotConnected));
	}

	public void LoadAchievements()
	{
		StaticEvents.Raise(ref ActionAchievementsLoaded, GooglePlayResult.Make<GooglePlayResult>(GooglePlayConnection.NotConnected));
	}

	// Names and ids share one list here.
	public void UnlockAchievement(string achievementName) { UnlockAchievementById(achievementName); }
	public void UnlockAchievementById(string achievementId) { ChangeAchievement(achievementId, true); }
	public void RevealAchievement(string achievementName) { ChangeAchievement(achievementName, false); }
	public void IncrementAchievementById(string achievementId, int steps) { ChangeAchievement(achievementId, false); }

	public void ResetAchievement(string achievementId) { Achievements.RemoveAll(a => a.Id == achievementId); }
	public void ResetAllAchievements() { Achievements.Clear(); }

	void ChangeAchievement(string id, bool unlock)
	{
		GPAchievement achievement = GetAchievement(id);
		if (achievement == null) Achievements.Add(achievement = new GPAchievement(id));
		if (unlock) achievement.Unlocked = true;
		Debug.Log("[GooglePlay] achievement " + id + (achievement.Unlocked ? " unlocked" : ""));
		StaticEvents.Raise(ref ActionAchievementUpdated, GooglePlayResult.Make<GP_AchievementResult>(null));
	}

	public void ShowLeaderBoardsUI() { Shown("LeaderBoards"); }
	public void ShowLeaderBoardById(string leaderboardId) { Shown("LeaderBoard " + leaderboardId); }
	public void ShowAchievementsUI() { Shown("Achievements"); }

	public void ShowRequestsAccepDialog() { Shown("Requests"); }

	void Shown(string ui)
	{
		ShownUI.Add(ui);
		Debug.Log("[GooglePlay] show " + ui);
	}
}

// ---- saved games ----

public class GP_SnapshotMeta
{
	public string Title, Description, CoverImageUrl = "";
	public long LastModifiedTimestamp, TotalPlayedTime;
}

public class GP_Snapshot
{
	public GP_SnapshotMeta meta;
	public string stringData;
}

public class GooglePlaySavedGamesManager : SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>
{
	public static event Action ActionNewGameSaveRequest, ActionGameSaveUIClosed;
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded, ActionGameSaveResult;
	public static event Action<GooglePlayResult> ActionAvailableGameSavesLoaded;

	// Kept for the process, newest first.
	public static readonly List<GP_Snapshot> Snapshots = new List<GP_Snapshot>();

	public List<GP_SnapshotMeta> AvailableGameSaves = new List<GP_SnapshotMeta>();
	public bool IsSavedGamesUIOpen;

	public void CreateNewSnapshot(string name, string description, Texture2D coverImage, string spanshotData, long playedTime)
	{
		string failure = GooglePlayConnection.NotConnected;
		GP_Snapshot snapshot = null;
		if (failure == null)
		{
			snapshot = new GP_Snapshot
			{
				meta = new GP_SnapshotMeta
				{
					Title = name, Description = description, TotalPlayedTime = playedTime,
					LastModifiedTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
				},
				stringData = spanshotData
			};
			Snapshots.RemoveAll(s => s.meta.Title == name);
			Snapshots.Insert(0, snapshot);
			Debug.Log("[GooglePlay] saved game " + name);
		}
		GP_SpanshotLoadResult result = GooglePlayResult.Make<GP_SpanshotLoadResult>(failure);
		result.Snapshot = snapshot;
		StaticEvents.Raise(ref ActionGameSaveResult, result);
	}

	public void LoadAvailableSavedGames()
	{
		string failure = GooglePlayConnection.NotConnected;
		if (failure == null) AvailableGameSaves = Snapshots.Select(s => s.meta).ToList();
		StaticEvents.Raise(ref ActionAvailableGameSavesLoaded, GooglePlayResult.Make<GooglePlayResult>(failure));
	}

	public void LoadSpanshotByName(string name)
	{
		string failure = GooglePlayConnection.NotConnected;
		GP_Snapshot snapshot = failure == null ? Snapshots.FirstOrDefault(s => s.meta.Title == name) : null;
		if (failure == null && snapshot == null) failure = "No saved game " + name;
		GP_SpanshotLoadResult result = GooglePlayResult.Make<GP_SpanshotLoadResult>(failure);
		result.Snapshot = snapshot;
		StaticEvents.Raise(ref ActionGameSaveLoaded, result);
	}

	public void ShowSavedGamesUI(string title, int maxNumberOfSavedGamesToShow, bool allowAddButton, bool allowDelete)
	{
		if (GooglePlayConnection.NotConnected != null) { Debug.Log("[GooglePlay] saved games: not connected"); return; }
		IsSavedGamesUIOpen = true;
		Debug.Log("[GooglePlay] show " + title);
	}

	// Host: the player taps "new save" in the picker.
	public void PickNewSave()
	{
		if (!IsSavedGamesUIOpen) return;
		IsSavedGamesUIOpen = false;
		StaticEvents.Raise(ref ActionNewGameSaveRequest);
	}

	// Host: the player picks a saved game in the picker, which loads it.
	public void PickSave(string title)
	{
		if (!IsSavedGamesUIOpen) return;
		IsSavedGamesUIOpen = false;
		LoadSpanshotByName(title);
	}
}

// ---- Google+ and utilities ----

public class GooglePlusAPI : SA.Common.Pattern.Singleton<GooglePlusAPI>
{
	// Forgets the chosen account and signs out.
	public void ClearDefaultAccount()
	{
		Debug.Log("[Google+] default account cleared");
		if (GooglePlayConnection.State == GPConnectionState.STATE_DISCONNECTED) return;
		GooglePlayConnection.Instance.Disconnect();
	}
}

public class GooglePlayUtils : SA.Common.Pattern.Singleton<GooglePlayUtils>
{
	public static event Action<GP_AdvertisingIdLoadResult> ActionAdvertisingIdLoaded;

	public void GetAdvertisingId()
	{
		StaticEvents.Raise(ref ActionAdvertisingIdLoaded, GooglePlayResult.Make<GP_AdvertisingIdLoadResult>(null));
	}
}

// ---- app invites ----

public class GP_AppInvite
{
	public string Id, DeepLink;
	public bool IsOpenedFromPlayStore;
}

public class GP_AppInviteBuilder
{
	public readonly string Title;

	public GP_AppInviteBuilder(string title) { Title = title; }

	public void SetMessage(string message) { }
	public void SetDeepLink(string url) { }
	public void SetCallToActionText(string text) { }
}

public class GP_AppInvitesController : SA.Common.Pattern.Singleton<GP_AppInvitesController>
{
	public static event Action<GP_SendAppInvitesResult> ActionAppInvitesSent;
	public static event Action<GP_RetrieveAppInviteResult> ActionAppInviteRetrieved;

	public void StartInvitationDialog(GP_AppInviteBuilder builder)
	{
		Debug.Log("[AppInvites] dialog: " + builder.Title);
	}

	public void GetInvitation(bool autoLaunchDeepLink)
	{
		StaticEvents.Raise(ref ActionAppInviteRetrieved, GooglePlayResult.Make<GP_RetrieveAppInviteResult>("No invitation"));
	}
}
