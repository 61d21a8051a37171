/*
 * Checks saving and loading progress through the Google Play saved-games, connection and
 * achievement managers and the Android sharing and notification classes. SaveGameData and
 * PlayServiceExample_1 are driven by frames and by answering the dialogs they open, and results
 * are read from PlayerPrefs, CloudVariables, snapshot data and the static lists those classes
 * record into. The lists are static, so the constructor empties them before each test; Host.Reset
 * separates a save from a later restore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.PlayerPrefs;

public class CloudTests : Scene
{
	static GooglePlaySavedGamesManager Saves => GooglePlaySavedGamesManager.Instance;
	static List<GPAchievement> Achieved => GooglePlayManager.Instance.Achievements;

	public CloudTests()
	{
		AndroidDialog.Open.Clear(); AN_PoupsProxy.Shown.Clear(); GooglePlaySavedGamesManager.Snapshots.Clear();
		AN_PlusButton.Buttons.Clear(); AndroidSocialGate.Sent.Clear();
	}

	/// <summary>
	/// After two frames the login has finished and its prefs are written.
	/// </summary>
	static SaveGameData Login()
	{
		var s = Add<SaveGameData>();
		Host.Frame(); Host.Frame();
		return s;
	}

	/// <summary>
	/// The five UI objects start inactive, so their active flags show what the service did;
	/// Save_Cloud is wired before the two frames.
	/// </summary>
	static PlayServiceExample_1 Play()
	{
		var p = Add<PlayServiceExample_1>();
		p.GameSaved = Obj("Saved", null, false); p.GameLoaded = Obj("Loaded", null, false);
		p.No_Connected = Obj("NoCon", null, false); p.Loading = Obj("Loading", null, false); p.Round = Obj("Round", null, false);
		p.Save_Cloud = Add<Save_OnCloud>();
		Host.Frame(); Host.Frame();
		return p;
	}

	[Fact]
	public void SaveGameDataSavesAndRestoresOnAnotherDevice()
	{
		SetInt("TotalGold", 500); SetInt("PlayAreaDemo", 3); SetInt("Gun0Tex0", 2); SetInt("Gun13Tex4", 9);
		var s = Login();
		Assert.Contains("Connected: Game Center Connected", AN_PoupsProxy.Shown);
		// Login sets GoogleLoginDone to 1 and LogineDone to 10, and with no snapshot yet no dialog
		// opens.
		Assert.Equal((1, 10), (GetInt("GoogleLoginDone"), GetInt("LogineDone")));
		Assert.Empty(AndroidDialog.Open);
		s.ShowSavedGamesUI(); Saves.PickNewSave(); Host.Frame();
		// The snapshot holds the prefs as a JSON object of 95 string values under their own keys:
		// TotalGold becomes Money, Gun0Tex0 becomes Gun0Texture0, and Gun13Tex4 comes last.
		var json = (Dictionary<string, object>)ANMiniJSON.Json.Deserialize(GooglePlaySavedGamesManager.Snapshots.Single().stringData);
		Assert.Equal(95, json.Count);
		Assert.Equal(("500", "3", "2", "9"), (json["Money"], json.Values.ElementAt(24), json["Gun0Texture0"], json.Values.Last()));

		Host.Reset();
		// After Reset the login finds the snapshot and asks to restore it; YES writes the values
		// back, sets firsttime to 10000 and loads the Splash scene.
		Login();
		AndroidDialog.Open.Single().Answer(AndroidDialogResult.YES);
		Assert.Equal((500, 3, 2, 9), (GetInt("TotalGold"), GetInt("PlayAreaDemo"), GetInt("Gun0Tex0"), GetInt("Gun13Tex4")));
		Assert.Equal(10000, GetFloat("firsttime"));
		Assert.Equal("Splash", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal("Games Loaded: SUCCESS", SA_StatusBar.text);
	}

	[Fact]
	public void SaveGameDataNoKeepsPrefsAndLoadMarksSaveDataOn()
	{
		var s = Login();
		s.Load();
		// Load before any save sets SaveDataOn to 10; once a save exists, Load sets it to 1 and
		// restores the saved TotalGold of 500.
		Assert.Equal(10, GetInt("SaveDataOn"));
		SetInt("TotalGold", 500); s.ActionNewGameSaveRequest(); Host.Frame();
		SetInt("TotalGold", 1);
		s.LoadSavedGames();
		// NO keeps the current TotalGold of 1.
		AndroidDialog.Open.Single().Answer(AndroidDialogResult.NO);
		Assert.Equal(1, GetInt("TotalGold"));
		s.Load();
		Assert.Equal((1, 500), (GetInt("SaveDataOn"), GetInt("TotalGold")));
	}

	[Fact]
	public void PlayServicesUnlockAchievementsOnceAndSubmitScores()
	{
		// 320.9 km reaches the leaderboard as 320, the whole part.
		SetInt("Total_XP", 60000); SetFloat("School_TotalKMSubmit", 320.9f); SetInt("School_TotalHoursSubmit", 100);
		var p = Play();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		// 60000 XP unlocks achievements 1, 2, 3, 7 and 8 on connect; after a reset, 275000 XP and
		// opening the achievements UI leave 4, 5 and 6.
		Assert.Equal(new[] { 1, 2, 3, 7, 8 }.Select(i => "YOUR_ACHIEVEMENT_ID_" + i), Achieved.Where(a => a.Unlocked).Select(a => a.Id));
		Assert.Equal(60000, CloudVariables.XP);

		SetInt("Total_XP", 275000);
		GooglePlayManager.Instance.ResetAllAchievements();
		p.showAchievementsUI();
		Assert.Equal(new[] { 4, 5, 6 }.Select(i => "YOUR_ACHIEVEMENT_ID_" + i), Achieved.Select(a => a.Id));

		p.showLeaderBoardsUI();
		Assert.Equal(new long[] { 275000, 320, 100 }, GooglePlayManager.Instance.LeaderBoards.Select(b => b.GetCurrentPlayerScore(0, 0).LongScore));
		Assert.Equal(new[] { "Achievements", "LeaderBoards" }, GooglePlayManager.Instance.ShownUI);
	}

	[Fact]
	public void PlayServicesUnlockAchievementsOnlyOnceConnected()
	{
		SetInt("Total_XP", 1500);
		Add<PlayServiceExample_1>(); Host.Frame();
		// Nothing is unlocked while disconnected; reconnecting unlocks the first achievement for
		// 1500 XP.
		GooglePlayConnection.Instance.Disconnect();
		Assert.Equal(0, GetInt("1Achievement"));
		GooglePlayConnection.Instance.Connect(); Host.Frame();
		Assert.Equal("YOUR_ACHIEVEMENT_ID_1", Achieved.Single(a => a.Unlocked).Id);
	}

	[Fact]
	public void PlayServicesDoNotStartWithoutInternet()
	{
		// With no internet the service stays disconnected, unlocks nothing, and the saved-games
		// button shows No_Connected.
		Application.internetReachability = NetworkReachability.NotReachable;
		SetInt("Total_XP", 60000);
		var p = Play();
		Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
		Assert.Empty(Achieved);
		p.ShowSavedGamesUI();
		Assert.True(p.No_Connected.activeSelf);
	}

	[Fact]
	public void PlayServicesSaveAndLoadCloudVariables()
	{
		var p = Play();
		CloudVariables.XP = 70000; CloudVariables.Total_Seconds = 3599.5f; CloudVariables.Car_5_Status = 1;
		p.ShowSavedGamesUI(); Saves.PickNewSave();
		// Loading and Round show while the save runs and give way to GameSaved a frame later.
		Assert.True(p.Loading.activeSelf && p.Round.activeSelf);
		Host.Frame();
		Assert.True(p.GameSaved.activeSelf && !p.Loading.activeSelf);

		CloudVariables.XP = 0; CloudVariables.Total_Seconds = 0; CloudVariables.Car_5_Status = 0;
		// Picking the saved title restores the three CloudVariables and their prefs, Car_5_Status
		// going to Car_4Lock.
		p.ShowSavedGamesUI(); Saves.PickSave(GooglePlaySavedGamesManager.Snapshots[0].meta.Title);
		Assert.Equal((70000, 3599.5f, 1), (CloudVariables.XP, CloudVariables.Total_Seconds, CloudVariables.Car_5_Status));
		Assert.Equal((70000, 3599.5f, 1), (GetInt("Total_XP"), GetFloat("Total_HR"), GetInt("Car_4Lock")));
		Assert.True(p.GameLoaded.activeSelf);
	}

	[Fact]
	public void PlayServicesBringTheGameProgressBackOnAFreshDevice()
	{
		SetInt("Money_Paisa", 3456); SetInt("M3", 1); SetInt("Final_Level_1_20", 4); SetFloat("AttackSpeed", 1.25f);
		Play().ShowSavedGamesUI(); Saves.PickNewSave(); Host.Frame();
		Host.Reset();
		// Zeroing the variables shows the values come back from the snapshot rather than from
		// memory kept across Reset.
		CloudVariables.Money_Paisa_F = CloudVariables.M3 = CloudVariables.Final_Level_1_20 = 0; CloudVariables.AttackSpeed_F = 0;
		Play().ShowSavedGamesUI(); Saves.PickSave(GooglePlaySavedGamesManager.Snapshots[0].meta.Title);
		Assert.Equal((3456, 1, 4, 1.25f), (GetInt("Money_Paisa"), GetInt("M3"), GetInt("Final_Level_1_20"), GetFloat("AttackSpeed")));
	}

	[Fact]
	public void SaveDataCopiesPrefsToCloudVariables()
	{
		SetInt("ExtraHlth", 5); SetFloat("StaminaIncSpeed", 1.5f); SetInt("Gun6", -1); SetInt("Money_Paisa", 900); SetInt("M10", 2); SetInt("Final_Level_1_20", 8);
		Add<Save_OnCloud>().Save_Data();
		Assert.Equal((5, 1.5f, -1, 900, 2, 8), (CloudVariables.ExtraHlth_F, CloudVariables.StaminaIncSpeed_F, CloudVariables.Gun6_F,
			CloudVariables.Money_Paisa_F, CloudVariables.M10, CloudVariables.Final_Level_1_20));
	}

	[Fact]
	public void CloudMoneyFollowsTheMoney()
	{
		var c = Add<Cloud_Money>(); c.MyMoney = Add<UnityEngine.UI.Text>();
		SetInt("Money_Paisa", 700);
		// One frame carries the money pref into CloudVariables and the text.
		Host.Frame();
		Assert.Equal((700, "700"), (CloudVariables.Money_Paisa_F, c.MyMoney.text));
	}

	[Fact]
	public void NotifyMeSchedulesOneNotificationADay()
	{
		var scheduled = AndroidNotificationManager.Instance.Scheduled;
		Add<NotifyMe>(); Host.Frame();
		// One notification at 50 seconds with the punch sound; SystemTime records today, so a
		// second NotifyMe schedules nothing, while an older date schedules again.
		Assert.Equal((50, "punch"), (scheduled.Single().Seconds, scheduled[0].SoundName));
		Assert.Equal(DateTime.Today.ToString("yyyy/MM/dd"), GetString("SystemTime"));
		Add<NotifyMe>(); Host.Frame();
		Assert.Single(scheduled);
		SetString("SystemTime", "2000/01/01");
		Add<NotifyMe>(); Host.Frame();
		Assert.Equal(2, scheduled.Count);
	}

	[Fact]
	public void PlusShareButtonAndQuitNotification()
	{
		var p = Add<PlusShare>(); Host.Frame();
		var b = AN_PlusButton.Buttons.Single();
		// The button sits at x 10 and a quarter of the screen height; calling Start again reshows
		// it without adding another.
		Assert.Equal((10, Screen.height / 4, true), (b.X, b.Y, b.IsShowing));
		p.HidePlusButton();
		Assert.False(b.IsShowing);
		p.Start();
		Assert.True(b.IsShowing && AN_PlusButton.Buttons.Count == 1);
		// Quitting schedules a notification 10 seconds out.
		Application.Quit();
		Assert.Equal((10, "Local Notification Title"), (AndroidNotificationManager.Instance.Scheduled.Single().Seconds, AndroidNotificationManager.Instance.Scheduled[0].Title));
	}

	[Fact]
	public void SocialSharingIntents()
	{
		var s = Add<SocialSharing>();
		s.GameName = "Game"; s.RateUsLink = "link";
		s.GoglePlus(); s.FacebookShare(); s.WhatsAppShare(); s.TwitterShare(); s.DefualShare(); s.GmailShare(); s.InstagramShare();
		// The seven share calls record six intents with these packages; the Gmail one, sixth,
		// carries the game name as subject, and Instagram posts through its own manager.
		Assert.Equal(new[] { "com.google.android.apps.plus", "facebook.katana", "com.whatsapp", "twi", "", null }, AndroidSocialGate.Sent.Select(i => i.Package));
		Assert.All(AndroidSocialGate.Sent, i => Assert.Equal("link", i.Message));
		Assert.Equal(("Game", "mail1@mail.example, mail2@mail.example"), (AndroidSocialGate.Sent[5].Subject, AndroidSocialGate.Sent[5].Recipients));
		Assert.Equal("link", AndroidInstagramManager.Instance.Posts.Single().Value);
	}
}
