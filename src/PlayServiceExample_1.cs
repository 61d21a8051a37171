/*
 * Connects the scene to Google Play Games services and keeps leaderboards, achievements and cloud
 * saves in step with the progress kept in PlayerPrefs. Start first checks that the device has a
 * network, then connects, subscribes handlers to the connection, leaderboard, achievement, gift
 * and saved-game events, and unlocks any achievements whose thresholds have been reached.
 * OnDestroy removes the same handlers, but only from managers that still exist. Saving runs a
 * coroutine that writes CloudVariables into a JSON snapshot, and loading reads a chosen snapshot
 * back by position into CloudVariables and PlayerPrefs. The loadedSavedGame flag and the Loading
 * and Round objects track the saved-games UI across these asynchronous callbacks.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class PlayServiceExample_1 : AndroidNativeExampleBase {


	/// <summary>
	/// These names also serve as PlayerPrefs keys. Total_XP holds the XP total that SubmitScore and
	/// UnlockAchievements read and the load path writes, and the load path also writes Total_KM.
	/// All three names are passed as leaderboard names by submitScore.
	/// </summary>
	private const string LEADERBOARD_NAME_1 = "Total_XP";
	private const string LEADERBOARD_NAME_2 = "Total_KM";
	private const string LEADERBOARD_NAME_3 = "Total_Hours";

	private const string PIE_GIFT_ID = "Pie";

	/// <summary>
	/// The leaderboard ids are used by the submit, show and reset calls. Achievement ids 1 to 8
	/// match the eight thresholds checked in UnlockAchievements.
	/// </summary>
	private const string LEADERBOARD_ID_1 = "YOUR_LEADERBOARD_ID_1";
	private const string LEADERBOARD_ID_2 = "YOUR_LEADERBOARD_ID_2";
	private const string LEADERBOARD_ID_3 = "YOUR_LEADERBOARD_ID_3";
	private const string ACHIEVEMENT_ID_1 = "YOUR_ACHIEVEMENT_ID_1";
	private const string ACHIEVEMENT_ID_2 = "YOUR_ACHIEVEMENT_ID_2";
	private const string ACHIEVEMENT_ID_3 = "YOUR_ACHIEVEMENT_ID_3";
	private const string ACHIEVEMENT_ID_4 = "YOUR_ACHIEVEMENT_ID_4";
	private const string ACHIEVEMENT_ID_5 = "YOUR_ACHIEVEMENT_ID_5";
	private const string ACHIEVEMENT_ID_6 = "YOUR_ACHIEVEMENT_ID_6";
	private const string ACHIEVEMENT_ID_7 = "YOUR_ACHIEVEMENT_ID_7";
	private const string ACHIEVEMENT_ID_8 = "YOUR_ACHIEVEMENT_ID_8";

	/// <summary>
	/// Turned on by ActionGameSaveResult only when the snapshot was written successfully.
	/// </summary>
	public GameObject GameSaved;

	/// <summary>
	/// Turned on only after a snapshot has been loaded and applied without error.
	/// </summary>
	public GameObject GameLoaded;

	/// <summary>
	/// Shown when the saved-games UI or a new save is asked for while the player is not connected.
	/// </summary>
	public GameObject No_Connected;

	/// <summary>
	/// Loading and Round are always switched together. They are shown while a snapshot is being
	/// written, or when a connection result arrives while the saved-games UI is open. They are
	/// hidden by the save result, by a successful load, or when that UI closes.
	/// </summary>
	public GameObject Loading;

	public GameObject Round;

	/// <summary>
	/// Passed to CreateNewSnapshot as the picture stored with each new save.
	/// </summary>
	public Texture2D Icon;

	/// <summary>
	/// Copies progress into CloudVariables before a save and is told to reload after a load.
	/// </summary>
	public Save_OnCloud Save_Cloud;

	/// <summary>
	/// Set when the saved-games UI is opened. Cleared by a successful load or by closing that UI.
	/// While it is set, a connection result shows the loading indicators again.
	/// </summary>
	private bool loadedSavedGame;

	/// <summary>
	/// Starts at 100 and is incremented before each submission by submitScore, so the first call
	/// submits 101.
	/// </summary>
	int score = 100;
	

	/// <summary>
	/// Handlers are attached only after the network check, so a scene that starts offline gets none
	/// of these events for the lifetime of this object.
	/// </summary>
	void Start() {

		//пока нету инета дальше этот метод не идет
		if(Application.internetReachability == NetworkReachability.NotReachable) {
			return;
		} 	

		//При запуске сразу же коннектимся
		GooglePlayConnection.Instance.Connect();

		// Connect has already been called at this point, so the check at the end of Start covers a
		// connection that is already up by the time the handlers are attached.
		GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;

		GooglePlayManager.ActionAchievementUpdated += OnAchievementUpdated;
		
		GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
		GooglePlayManager.ActionScoresListLoaded += OnScoreUpdated;
		
		GooglePlayManager.ActionSendGiftResultReceived += OnGiftResult;
		GooglePlayManager.ActionPendingGameRequestsDetected += OnPendingGiftsDetected;
		GooglePlayManager.ActionGameRequestsAccepted += OnGameRequestAccepted;

		GooglePlayManager.ActionOAuthTokenLoaded += ActionOAuthTokenLoaded;
		GooglePlayManager.ActionAvailableDeviceAccountsLoaded += ActionAvailableDeviceAccountsLoaded;
		GooglePlayManager.ActionAchievementsLoaded += OnAchievmnetsLoadedInfoListner;

		GooglePlaySavedGamesManager.ActionNewGameSaveRequest += ActionNewGameSaveRequest;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;		
		GooglePlaySavedGamesManager.ActionGameSaveUIClosed += GooglePlaySavedGamesManager_ActionGameSaveUIClosed;

		// If the player is not yet connected, this call only refreshes CloudVariables.XP. The
		// unlocks themselves wait for OnPlayerConnected.
		UnlockAchievements();

		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			//If player is already connected rasing OnPlayerConnected event 
			OnPlayerConnected();
		}
	}
	
	/// <summary>
	/// The IsDestroyed checks keep teardown from reaching a manager singleton that is already gone.
	/// In that case its handlers are simply left as they are.
	/// </summary>
	void OnDestroy() {
		if(!GooglePlayConnection.IsDestroyed) {
			GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
			GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
			GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;

			GooglePlaySavedGamesManager.ActionNewGameSaveRequest -= ActionNewGameSaveRequest;
			GooglePlaySavedGamesManager.ActionGameSaveLoaded -= ActionGameSaveLoaded;
			GooglePlaySavedGamesManager.ActionGameSaveUIClosed -= GooglePlaySavedGamesManager_ActionGameSaveUIClosed;

		}

		if(!GooglePlayManager.IsDestroyed) {
			GooglePlayManager.ActionAchievementUpdated -= OnAchievementUpdated;
			GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
			GooglePlayManager.ActionScoresListLoaded -= OnScoreUpdated;
			GooglePlayManager.ActionSendGiftResultReceived -= OnGiftResult;
			GooglePlayManager.ActionPendingGameRequestsDetected -= OnPendingGiftsDetected;
			GooglePlayManager.ActionGameRequestsAccepted -= OnGameRequestAccepted;
			GooglePlayManager.ActionAvailableDeviceAccountsLoaded -= ActionAvailableDeviceAccountsLoaded;
			GooglePlayManager.ActionOAuthTokenLoaded -= ActionOAuthTokenLoaded;
			GooglePlayManager.ActionAchievementsLoaded -= OnAchievmnetsLoadedInfoListner;

		}
	}

	/// <summary>
	/// The stored totals are submitted first, so the board shows what this device has recorded.
	/// </summary>
	public void showLeaderBoardsUI() {
		SubmitScore();
		GooglePlayManager.Instance.ShowLeaderBoardsUI();
	}

	/// <summary>
	/// Missing keys read as 0, and 0 is then submitted. The kilometre total is stored as a float
	/// and the cast truncates it toward zero, so 12.9 km is sent as 12.
	/// </summary>
	public void SubmitScore() {
		int CoutScoreXP = PlayerPrefs.GetInt (LEADERBOARD_NAME_1);
		int CoutScoreHR = PlayerPrefs.GetInt ("School_TotalHoursSubmit");
		int CoutScoreKM = (int)PlayerPrefs.GetFloat ("School_TotalKMSubmit");

		// XP goes to board 1, kilometres to board 2 and hours to board 3. This order differs from
		// the order of the local variables above.
		GooglePlayManager.Instance.SubmitScoreById (LEADERBOARD_ID_1, CoutScoreXP);
		GooglePlayManager.Instance.SubmitScoreById (LEADERBOARD_ID_2, CoutScoreKM);
		GooglePlayManager.Instance.SubmitScoreById (LEADERBOARD_ID_3, CoutScoreHR);

	}

	/// <summary>
	/// Only one branch runs. If any of the three boards lacks the player's all-time friends score,
	/// a one-shot handler is added and every leaderboard is reloaded. Otherwise the cached data is
	/// used directly.
	/// </summary>
	private void loadLeaderBoards() {
		if (GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1).GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS) == null) {


			GooglePlayManager.ActionLeaderboardsLoaded  += OnLeaderBoardsLoaded;
			GooglePlayManager.Instance.LoadLeaderBoards();

		} else if (GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_2).GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS) == null) {


			GooglePlayManager.ActionLeaderboardsLoaded  += OnLeaderBoardsLoaded;
			GooglePlayManager.Instance.LoadLeaderBoards();

		} else if (GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_3).GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS) == null) {


			GooglePlayManager.ActionLeaderboardsLoaded  += OnLeaderBoardsLoaded;
			GooglePlayManager.Instance.LoadLeaderBoards();

		} else {
			UpdateBoardInfo();
		} 

	}

	private void showLeaderBoard() {
		GooglePlayManager.Instance.ShowLeaderBoardById(LEADERBOARD_ID_1);
		GooglePlayManager.Instance.ShowLeaderBoardById(LEADERBOARD_ID_2);
		GooglePlayManager.Instance.ShowLeaderBoardById(LEADERBOARD_ID_3);
	}

	/// <summary>
	/// The same counter value goes to all three boards by name, not by id.
	/// </summary>
	private void submitScore() {
		score++;
		GooglePlayManager.Instance.SubmitScore(LEADERBOARD_NAME_1, score);
		GooglePlayManager.Instance.SubmitScore(LEADERBOARD_NAME_2, score);
		GooglePlayManager.Instance.SubmitScore(LEADERBOARD_NAME_3, score);
	}

	/// <summary>
	/// The boards are reset first, and UpdateBoardInfo then reads whatever the manager holds
	/// afterwards.
	/// </summary>
	private void ResetBoard() {
		GooglePlayManager.Instance.ResetLeaderBoard(LEADERBOARD_ID_1);
		GooglePlayManager.Instance.ResetLeaderBoard(LEADERBOARD_ID_2);
		GooglePlayManager.Instance.ResetLeaderBoard(LEADERBOARD_ID_3);
		UpdateBoardInfo();
	}

	/// <summary>
	/// Pending unlocks are sent before the UI opens, so newly reached thresholds can appear in it.
	/// </summary>
	public void showAchievementsUI() {
		UnlockAchievements ();
		GooglePlayManager.Instance.ShowAchievementsUI();
	}

	private void loadAchievements() {
		// This handler is added on every call and removed once it fires, in OnAchievementsLoaded.
		GooglePlayManager.ActionAchievementsLoaded  += OnAchievementsLoaded;
		GooglePlayManager.Instance.LoadAchievements();
	}

	/// <summary>
	/// The thresholds are checked independently, so one call can unlock several achievements. For
	/// example, an XP of 60000 meets 1500, 15000 and 50000 and unlocks achievements 1 to 3 at once
	/// if the player is connected. Achievement 7 depends on the kilometre total and achievement 8
	/// on the hour total.
	/// </summary>
	private void UnlockAchievements() {
		if (PlayerPrefs.GetInt (LEADERBOARD_NAME_1) >= 1500) {
			if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
				// GetInt returns 0 for a missing key, so 0 means not yet unlocked and any other
				// value marks it as done. The flag is written only while connected, right before
				// the unlock call; before the connection is up nothing is marked, and
				// OnPlayerConnected asks again.
				if (PlayerPrefs.GetInt ("1Achievement") == 0) {
					PlayerPrefs.SetInt ("1Achievement",12345);
					GooglePlayManager.Instance.UnlockAchievementById (ACHIEVEMENT_ID_1);
				}  
			}
		}

		if (PlayerPrefs.GetInt (LEADERBOARD_NAME_1) >= 15000) {
			if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
				if (PlayerPrefs.GetInt ("2Achievement") == 0) {
					PlayerPrefs.SetInt ("2Achievement",12345);
					GooglePlayManager.Instance.UnlockAchievementById (ACHIEVEMENT_ID_2);
				}
			}
		}
		if (PlayerPrefs.GetInt (LEADERBOARD_NAME_1) >= 50000) {
			if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
				if (PlayerPrefs.GetInt ("3Achievement") == 0) {
					PlayerPrefs.SetInt ("3Achievement",12345);
					GooglePlayManager.Instance.UnlockAchievementById (ACHIEVEMENT_ID_3);
				}
			}
		}
		if (PlayerPrefs.GetInt (LEADERBOARD_NAME_1) >= 75000) {
			if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
				if (PlayerPrefs.GetInt ("4Achievement") == 0) {
					PlayerPrefs.SetInt ("4Achievement",12345);
					GooglePlayManager.Instance.UnlockAchievementById (ACHIEVEMENT_ID_4);
				}
			}
		}
		if (PlayerPrefs.GetInt (LEADERBOARD_NAME_1) >= 100000) {
			if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
				if (PlayerPrefs.GetInt ("5Achievement") == 0) {
					PlayerPrefs.SetInt ("5Achievement",12345);
					GooglePlayManager.Instance.UnlockAchievementById (ACHIEVEMENT_ID_5);
				}
			}
		}
		if (PlayerPrefs.GetInt (LEADERBOARD_NAME_1) >= 275000) {
			if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
				if (PlayerPrefs.GetInt ("6Achievement") == 0) {
					PlayerPrefs.SetInt ("6Achievement",12345);
					GooglePlayManager.Instance.UnlockAchievementById (ACHIEVEMENT_ID_6);
				}
			}
		}
		// This comparison uses the float kilometre value, while SubmitScore truncates it. So 319.9
		// km does not qualify here, even though 319 would be submitted.
		if (PlayerPrefs.GetFloat ("School_TotalKMSubmit") >= 320) {
			if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
				if (PlayerPrefs.GetInt ("7Achievement") == 0) {
					PlayerPrefs.SetInt ("7Achievement",12345);
					GooglePlayManager.Instance.UnlockAchievementById (ACHIEVEMENT_ID_7);
				}
			}
		}
		if (PlayerPrefs.GetInt ("School_TotalHoursSubmit") >= 100) {
			if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
				if (PlayerPrefs.GetInt ("8Achievement") == 0) {
					PlayerPrefs.SetInt ("8Achievement",12345);
					GooglePlayManager.Instance.UnlockAchievementById (ACHIEVEMENT_ID_8);
				}
			}
		}

		// This copy runs on every call, whether or not the player is connected or anything was
		// unlocked.
		CloudVariables.XP = PlayerPrefs.GetInt (LEADERBOARD_NAME_1);
	}



	private void reportAchievement() {
		GooglePlayManager.Instance.UnlockAchievement("achievement_simple_achievement_example");
	}

	private void incrementAchievement() {
		// Adds one step to achievement 1 by id. UnlockAchievements unlocks the same achievement
		// outright.
		GooglePlayManager.Instance.IncrementAchievementById (ACHIEVEMENT_ID_1, 1);
	}

	private void revealAchievement() {
		GooglePlayManager.Instance.RevealAchievement("achievement_hidden_achievement_example");
	}

	private void ResetAchievement() {
		GooglePlayManager.Instance.ResetAchievement(ACHIEVEMENT_ID_1);
	}


	private void ResetAllAchievements() {
		GooglePlayManager.Instance.ResetAllAchievements();
	}

	private void SendGiftRequest() {
	}

	private void OpenInbox() {
		GooglePlayManager.Instance.ShowRequestsAccepDialog();
	}

	public void clearDefaultAccount() {
		GooglePlusAPI.Instance.ClearDefaultAccount();
	}

	public	void RequestAdvertisingId() {
		// The handler removes itself when it fires, so each request receives one result.
		GooglePlayUtils.ActionAdvertisingIdLoaded += ActionAdvertisingIdLoaded;
		GooglePlayUtils.Instance.GetAdvertisingId ();
	}

	private void ActionAdvertisingIdLoaded (GP_AdvertisingIdLoadResult res ) {
		GooglePlayUtils.ActionAdvertisingIdLoaded -= ActionAdvertisingIdLoaded;
		if(res.IsSucceeded) {
		}  else {
		}
	}

	private void OnAchievmnetsLoadedInfoListner(GooglePlayResult res) {
		
		GPAchievement achievement = GooglePlayManager.Instance.GetAchievement(ACHIEVEMENT_ID_1);
		if(achievement != null) {
		}
	}
	
	/// <summary>
	/// The handler detaches itself first, so each loadAchievements call gets exactly one callback.
	/// </summary>
	private void OnAchievementsLoaded(GooglePlayResult result) {
		GooglePlayManager.ActionAchievementsLoaded -= OnAchievementsLoaded;

		if(result.IsSucceeded) {
			foreach(GPAchievement a in GooglePlayManager.Instance.Achievements) {
			}
		} else {
		}
	}
	
	private void OnAchievementUpdated(GP_AchievementResult result) {
	}


	
	/// <summary>
	/// Removing the handler here stops the subscriptions added by loadLeaderBoards from piling up.
	/// After a successful load, a missing board ends the method early and skips UpdateBoardInfo,
	/// while a failed load still reaches it.
	/// </summary>
	private void OnLeaderBoardsLoaded(GooglePlayResult result) {
		GooglePlayManager.ActionLeaderboardsLoaded  -= OnLeaderBoardsLoaded;
		if(result.IsSucceeded) {
			if (GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1) == null) {
				return;
			}  


			if (GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_2) == null) {
				return;
			} 

			if (GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_3) == null) {
				return;
			} 

		} else {
			
		} 

		UpdateBoardInfo();

	}

	private void UpdateBoardInfo() {

		GPLeaderBoard leaderboard_1 = GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1);
		GPLeaderBoard leaderboard_2 = GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1);
		GPLeaderBoard leaderboard_3 = GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1);

		if(leaderboard_1 != null) {
		} else {
		}

	}

	private void OnScoreSubmited(GP_LeaderboardResult result) { 
			if(result.IsSucceeded) {
			}  
	}
	
	/// <summary>
	/// Runs after every scores-list load, because it is subscribed for the whole lifetime of this
	/// object.
	/// </summary>
	private void OnScoreUpdated(GooglePlayResult res) {
		UpdateBoardInfo();
	}
	private void OnPlayerDisconnected() {
	}

	/// <summary>
	/// Runs from the connection event, and from Start when the player is already connected.
	/// Unlocking again here sends thresholds that were reached while unlocks could not be sent.
	/// </summary>
	private void OnPlayerConnected() {

		Debug.Log ("disconnected:");
		UnlockAchievements ();
	}

	/// <summary>
	/// Subscribed in Start for the whole lifetime of this object, so it logs the outcome of every
	/// connection attempt.
	/// </summary>
	void ActionConnectionResultReceived (GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			Debug.Log ("Connected!");
		} else {
			Debug.Log ("Cnnection failed with code: " + result.code.ToString());
			Debug.Log ("disconnected:" + result.code.ToString());

		}


		// This runs whether or not the connection succeeded, as long as the saved-games UI was
		// opened and not yet closed or loaded.
		if (loadedSavedGame) {
			Loading.SetActive (true);
			Round.gameObject.SetActive (true);
		}
	}

	private void OnGiftResult(GooglePlayGiftRequestResult result) {
	}

	/// <summary>
	/// The gift list is not read. The dialog only asks, and answering YES opens the requests
	/// dialog.
	/// </summary>
	private void OnPendingGiftsDetected(List<GPGameRequest> gifts) {

		AndroidDialog dialog =  AndroidDialog.Create("Pending Gifts Detected", "You got few gifts from your friends, do you whant to take a look?");
		dialog.ActionComplete += OnPromtGiftDialogClose;
	}

	private void OnPromtGiftDialogClose(AndroidDialogResult res) {
		if(res == AndroidDialogResult.YES) {
			GooglePlayManager.Instance.ShowRequestsAccepDialog();
		}
	}

	private void OnGameRequestAccepted(List<GPGameRequest> gifts) {
		// One popup is shown for each accepted request, carrying that request's payload.
		foreach(GPGameRequest r in gifts) {
			AN_PoupsProxy.showMessage("Gfit Accepted", r.playload + " is excepted");
		}
	}
	
	
	


	/// <summary>
	/// The message is built from the manager's deviceGoogleAccountList rather than from the
	/// accounts parameter, and the dialog's YES choice uses the first entry of that same list.
	/// </summary>
	private void ActionAvailableDeviceAccountsLoaded(List<string> accounts) {
		string accs = "Device contains following google accounts:\n";
	 
		foreach(string acc in GooglePlayManager.Instance.deviceGoogleAccountList) {
			accs += acc + "\n";
		}

		AndroidDialog dialog = AndroidDialog.Create("Accounts Loaded", accs, "Sign With Fitst one", "Do Nothing");
		dialog.ActionComplete += SighDialogComplete;
		
	}

	private void SighDialogComplete(AndroidDialogResult res) {
		if(res == AndroidDialogResult.YES) {
			// Reconnects using the first account in the manager's list.
			GooglePlayConnection.Instance.Connect(GooglePlayManager.Instance.deviceGoogleAccountList[0]);
		}
 	}

	private void ActionOAuthTokenLoaded(string token) {
		AN_PoupsProxy.showMessage("Token Loaded", GooglePlayManager.Instance.loadedAuthToken);
	}


	/// <summary>
	/// At most five saved games are listed. Success here only opens the UI, and the chosen save
	/// arrives later in ActionGameSaveLoaded.
	/// </summary>
	public void ShowSavedGamesUI() {
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			int maxNumberOfSavedGamesToShow = 5;
			GooglePlaySavedGamesManager.Instance.ShowSavedGamesUI("Saved Games", maxNumberOfSavedGamesToShow, true, true);
			loadedSavedGame = true;
		} else {
			No_Connected.SetActive (true);
		}
	}

	/// <summary>
	/// Closing the UI resets the same state that the connection handler checks, so no indicator is
	/// shown again afterwards.
	/// </summary>
	void GooglePlaySavedGamesManager_ActionGameSaveUIClosed () {
		loadedSavedGame = false;
		Loading.SetActive (false);
		Round.gameObject.SetActive (false);
	}

	/// <summary>
	/// Saving starts from the saved-games UI's new-save request. The coroutine writes the snapshot,
	/// and ActionGameSaveResult hides the indicators that are turned on here.
	/// </summary>
	public void ActionNewGameSaveRequest() {
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			StartCoroutine(MakeScreenshotAndSaveGameData());
			Loading.SetActive (true);
			Round.gameObject.SetActive (true);
		} else {
			No_Connected.SetActive (true);
		}
	}

	/// <summary>
	/// The message is logged and shown in the status bar whether or not the load succeeded. Only a
	/// successful load changes CloudVariables, PlayerPrefs or the UI.
	/// </summary>
	private void ActionGameSaveLoaded(GP_SpanshotLoadResult result) {
		Debug.Log ("ActionGameSaveLoaded: " + result.Message);
		if(result.IsSucceeded) {

			// Values are read by position with ElementAt, not by key. So field i is the i-th entry
			// the deserialized dictionary enumerates, which must match the order the coroutine
			// adds them in.
			Dictionary<string, object> deserialized = ANMiniJSON.Json.Deserialize (result.Snapshot.stringData) as Dictionary<string, object>;
			Loading.SetActive (false);
			Round.gameObject.SetActive (false);
			// Every value is turned back into a string and parsed. For example, an XP stored as
			// 60000 round-trips through "60000" to 60000.
			CloudVariables.XP = int.Parse(deserialized.Values.ElementAt(0).ToString());
			CloudVariables.Coins = int.Parse(deserialized.Values.ElementAt(1).ToString());
			CloudVariables.Total_KM = int.Parse(deserialized.Values.ElementAt(2).ToString());
			// Total_Seconds, StaminaIncSpeed_F and AttackSpeed_F are the fractional fields. They are
			// saved as floats and parsed back as floats, while every other field is parsed as an int.
			CloudVariables.Total_Seconds =  float.Parse(deserialized.Values.ElementAt(3).ToString());
			CloudVariables.Level = int.Parse(deserialized.Values.ElementAt(4).ToString());
			CloudVariables.City_1_Level = int.Parse(deserialized.Values.ElementAt(5).ToString());
			CloudVariables.City_2_Level = int.Parse(deserialized.Values.ElementAt(6).ToString());
			CloudVariables.City_3_Level = int.Parse(deserialized.Values.ElementAt(7).ToString());
			CloudVariables.City_4_Level = int.Parse(deserialized.Values.ElementAt(8).ToString());
			CloudVariables.City_5_Level = int.Parse(deserialized.Values.ElementAt(9).ToString());
			CloudVariables.City_6_Level = int.Parse(deserialized.Values.ElementAt(10).ToString());
			CloudVariables.Car_1_Status = int.Parse(deserialized.Values.ElementAt(11).ToString());
			CloudVariables.Car_2_Status = int.Parse(deserialized.Values.ElementAt(12).ToString());
			CloudVariables.Car_3_Status = int.Parse(deserialized.Values.ElementAt(13).ToString());
			CloudVariables.Car_4_Status = int.Parse(deserialized.Values.ElementAt(14).ToString());
			CloudVariables.Car_5_Status = int.Parse(deserialized.Values.ElementAt(15).ToString());
			CloudVariables.ExtraHlth_F = int.Parse(deserialized.Values.ElementAt(16).ToString());
			CloudVariables.HlthRegenSpeed_F = int.Parse(deserialized.Values.ElementAt(17).ToString());
			CloudVariables.StaminaIncSpeed_F = float.Parse(deserialized.Values.ElementAt(18).ToString());
			CloudVariables.WeaponPower_F = int.Parse(deserialized.Values.ElementAt(19).ToString());
			CloudVariables.AttackSpeed_F = float.Parse(deserialized.Values.ElementAt(20).ToString());
			CloudVariables.PunchDamageAmnt_F = int.Parse(deserialized.Values.ElementAt(21).ToString());
			CloudVariables.CarSpeed_F = int.Parse(deserialized.Values.ElementAt(22).ToString());
			CloudVariables.CarTorque_F = int.Parse(deserialized.Values.ElementAt(23).ToString());
			CloudVariables.Gun1_F = int.Parse(deserialized.Values.ElementAt(24).ToString());
			CloudVariables.Gun2_F = int.Parse(deserialized.Values.ElementAt(25).ToString());
			CloudVariables.Gun3_F = int.Parse(deserialized.Values.ElementAt(26).ToString());
			CloudVariables.Gun4_F = int.Parse(deserialized.Values.ElementAt(27).ToString());
			CloudVariables.Gun5_F = int.Parse(deserialized.Values.ElementAt(28).ToString());
			CloudVariables.Gun6_F = int.Parse(deserialized.Values.ElementAt(29).ToString());
			CloudVariables.Money_Paisa_F = int.Parse(deserialized.Values.ElementAt(30).ToString());
			CloudVariables.LevelSkills_F = int.Parse(deserialized.Values.ElementAt(31).ToString());
			CloudVariables.M1 = int.Parse(deserialized.Values.ElementAt(32).ToString());
			CloudVariables.M2 = int.Parse(deserialized.Values.ElementAt(33).ToString());
			CloudVariables.M3 = int.Parse(deserialized.Values.ElementAt(34).ToString());
			CloudVariables.M4 = int.Parse(deserialized.Values.ElementAt(35).ToString());
			CloudVariables.M5 = int.Parse(deserialized.Values.ElementAt(36).ToString());
			CloudVariables.M6 = int.Parse(deserialized.Values.ElementAt(37).ToString());
			CloudVariables.M7 = int.Parse(deserialized.Values.ElementAt(38).ToString());
			CloudVariables.M8 = int.Parse(deserialized.Values.ElementAt(39).ToString());
			CloudVariables.M9 = int.Parse(deserialized.Values.ElementAt(40).ToString());
			CloudVariables.M10 = int.Parse(deserialized.Values.ElementAt(41).ToString());
			CloudVariables.Final_Level_1_20 = int.Parse(deserialized.Values.ElementAt(42).ToString());

			// Only fields 0 to 15 are written back to PlayerPrefs here, and the rest stay in
			// CloudVariables. Car n goes to key Car_(n-1)Lock, for example Car_1_Status to
			// Car_0Lock, and Total_Seconds is stored as a float under Total_HR.
			PlayerPrefs.SetInt(LEADERBOARD_NAME_1, CloudVariables.XP);
			PlayerPrefs.SetInt("Total_Coins", CloudVariables.Coins);
			PlayerPrefs.SetInt(LEADERBOARD_NAME_2, CloudVariables.Total_KM);
			PlayerPrefs.SetFloat("Total_HR", CloudVariables.Total_Seconds);
			PlayerPrefs.SetInt("Level_XP", CloudVariables.Level);
			PlayerPrefs.SetInt("1_UnlockLevel", CloudVariables.City_1_Level);
			PlayerPrefs.SetInt("2_UnlockLevel", CloudVariables.City_2_Level);
			PlayerPrefs.SetInt("3_UnlockLevel", CloudVariables.City_3_Level);
			PlayerPrefs.SetInt("4_UnlockLevel", CloudVariables.City_4_Level);
			PlayerPrefs.SetInt("5_UnlockLevel", CloudVariables.City_5_Level);
			PlayerPrefs.SetInt("6_UnlockLevel", CloudVariables.City_6_Level);
			PlayerPrefs.SetInt("Car_0Lock", CloudVariables.Car_1_Status);
			PlayerPrefs.SetInt("Car_1Lock", CloudVariables.Car_2_Status);
			PlayerPrefs.SetInt("Car_2Lock", CloudVariables.Car_3_Status);
			PlayerPrefs.SetInt("Car_3Lock", CloudVariables.Car_4_Status);
			PlayerPrefs.SetInt("Car_4Lock", CloudVariables.Car_5_Status);
			// Called only after PlayerPrefs has been updated from the snapshot.
			Save_Cloud.ReloadData();
			
			// The flag is cleared and the loaded notice shown only on success, so a failed load
			// leaves the saved-games state in place.
			loadedSavedGame = false;
			GameLoaded.SetActive (true);
		}
		SA_StatusBar.text = "Games Loaded: " + result.Message;
	}

	/// <summary>
	/// This handler is added by the coroutine just before the snapshot is created, and it removes
	/// itself so each save gets one callback.
	/// </summary>
	private void ActionGameSaveResult(GP_SpanshotLoadResult result) {
		GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
		if(result.IsSucceeded) {
		} else {
		}
		// The indicators are hidden whether or not the save succeeded; the saved notice is shown
		// only when it did.
		Loading.SetActive (false);
		Round.gameObject.SetActive (false);
		GameSaved.SetActive (result.IsSucceeded);

	}

	/// <summary>
	/// Runs after ActionNewGameSaveRequest has checked the connection. The first yield resumes only
	/// after the current frame has finished rendering.
	/// </summary>
	IEnumerator MakeScreenshotAndSaveGameData() {


		yield return new WaitForEndOfFrame();

		// The played time is truncated to whole seconds, so 3600.7 becomes 3600 before it is
		// passed with the snapshot.
		long TotalPlayedTime = (long) CloudVariables.Total_Seconds;
		// The name carries the current time in ticks, so each save gets its own name and no
		// earlier saved game is overwritten.
		string currentSaveName = "SchoolDriving" + System.DateTime.UtcNow.Ticks.ToString();
		// Unlike the save name, which uses UTC ticks, the description uses local time.
		string description = "SchoolDriving data at: " + System.DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
		
		// The game's own progress is copied from PlayerPrefs into CloudVariables first.
		Save_Cloud.Save_Data();

		Dictionary<string, object> JsonData = new Dictionary<string, object> ();

		// The insertion order of these keys is the layout that ActionGameSaveLoaded reads back by
		// index 0 to 42. Keep both lists in the same order.
		JsonData.Add ("XP", CloudVariables.XP);
		JsonData.Add ("Coins", CloudVariables.Coins);
		JsonData.Add ("Total_KM", CloudVariables.Total_KM);
		JsonData.Add ("Total_Seconds", CloudVariables.Total_Seconds);
		JsonData.Add ("Level", CloudVariables.Level);
		JsonData.Add ("City_1_Level", CloudVariables.City_1_Level);
		JsonData.Add ("City_2_Level", CloudVariables.City_2_Level);
		JsonData.Add ("City_3_Level", CloudVariables.City_3_Level);
		JsonData.Add ("City_4_Level", CloudVariables.City_4_Level);
		JsonData.Add ("City_5_Level", CloudVariables.City_5_Level);
		JsonData.Add ("City_6_Level", CloudVariables.City_6_Level);
		JsonData.Add ("Car_1_Status", CloudVariables.Car_1_Status);
		JsonData.Add ("Car_2_Status", CloudVariables.Car_2_Status);
		JsonData.Add ("Car_3_Status", CloudVariables.Car_3_Status);
		JsonData.Add ("Car_4_Status", CloudVariables.Car_4_Status);
		JsonData.Add ("Car_5_Status", CloudVariables.Car_5_Status);
		// Save_OnCloud.Save_Data's fields, in its order, from index 16 on.
		JsonData.Add ("ExtraHlth_F", CloudVariables.ExtraHlth_F);
		JsonData.Add ("HlthRegenSpeed_F", CloudVariables.HlthRegenSpeed_F);
		JsonData.Add ("StaminaIncSpeed_F", CloudVariables.StaminaIncSpeed_F);
		JsonData.Add ("WeaponPower_F", CloudVariables.WeaponPower_F);
		JsonData.Add ("AttackSpeed_F", CloudVariables.AttackSpeed_F);
		JsonData.Add ("PunchDamageAmnt_F", CloudVariables.PunchDamageAmnt_F);
		JsonData.Add ("CarSpeed_F", CloudVariables.CarSpeed_F);
		JsonData.Add ("CarTorque_F", CloudVariables.CarTorque_F);
		JsonData.Add ("Gun1_F", CloudVariables.Gun1_F);
		JsonData.Add ("Gun2_F", CloudVariables.Gun2_F);
		JsonData.Add ("Gun3_F", CloudVariables.Gun3_F);
		JsonData.Add ("Gun4_F", CloudVariables.Gun4_F);
		JsonData.Add ("Gun5_F", CloudVariables.Gun5_F);
		JsonData.Add ("Gun6_F", CloudVariables.Gun6_F);
		JsonData.Add ("Money_Paisa_F", CloudVariables.Money_Paisa_F);
		JsonData.Add ("LevelSkills_F", CloudVariables.LevelSkills_F);
		JsonData.Add ("M1", CloudVariables.M1);
		JsonData.Add ("M2", CloudVariables.M2);
		JsonData.Add ("M3", CloudVariables.M3);
		JsonData.Add ("M4", CloudVariables.M4);
		JsonData.Add ("M5", CloudVariables.M5);
		JsonData.Add ("M6", CloudVariables.M6);
		JsonData.Add ("M7", CloudVariables.M7);
		JsonData.Add ("M8", CloudVariables.M8);
		JsonData.Add ("M9", CloudVariables.M9);
		JsonData.Add ("M10", CloudVariables.M10);
		JsonData.Add ("Final_Level_1_20", CloudVariables.Final_Level_1_20);

		// The serialized string is stored as the snapshot's data, and ActionGameSaveLoaded later
		// deserializes that same string.
		string data = ANMiniJSON.Json.Serialize (JsonData);

		// The result handler is attached before CreateNewSnapshot is called, so the callback is
		// received once the snapshot write finishes.
		GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
		GooglePlaySavedGamesManager.Instance.CreateNewSnapshot(currentSaveName, description, Icon, data, TotalPlayedTime);

	}
}
