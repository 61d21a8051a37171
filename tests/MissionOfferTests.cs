/*
 * Drives the mission-offer flow through the MissionWorld scene. The player enters a tagged trigger
 * zone, Write_Auto types each chat line over simulated time, and Continue_Chat advances the stages
 * until the last stage starts a mission, whose number lands in ResetVars.Instance.My_No. Other
 * tests check that saved progress refuses zones, that language and earlier attempts change the
 * lines, the citizen go and can't-go toggles, the giver spawn spots and the map icons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionOfferTests : MissionWorld
{
	/// <summary>
	/// Advances one chat stage, then runs 8 simulated seconds, which is long enough for the lines
	/// used here to finish typing, and returns the shown text.
	/// </summary>
	string Next() { WA.Continue_Chat(); Host.Run(8); return WA.Chat_Txt.text; }

	[Fact]
	public void ZoneDialogueLastStageStartsMission()
	{
		World();
		Enter("M1");
		Assert.True(Activating_Mission.M[1] && Talks.activeSelf && !Cf.enabled && !PC.MainCanvas.activeSelf);
		// Half a second in, the line is still being typed, so the continue button stays hidden and
		// the partial text must be a prefix of the full line.
		Host.Run(0.5f);
		Assert.False(WA.Show_ContBtn.activeSelf);
		Assert.NotEmpty(WA.Chat_Txt.text);
		Assert.StartsWith(WA.Chat_Txt.text, "Hello Bella ! I Have Work");
		Host.Run(3);
		Assert.Equal("Hello Bella ! I Have Work For You. Do You Want To Do ?", WA.Chat_Txt.text);
		Assert.True(WA.Show_ContBtn.activeSelf);
		Assert.StartsWith("Ok ! So Get Burgers", Next());
		// Continuing past the last stage starts mission 1 with the 100 s timer from World,
		// restores the controls and leaves WriteNxt at 1.
		WA.Continue_Chat();
		Assert.True(Mission_Stuff.misn_running && MS.Arrow.activeSelf && PC.MainCanvas.activeSelf && Cf.enabled && !Talks.activeSelf);
		Assert.Equal((100f, 1, 1), (MS.time, ResetVars.Instance.My_No, Missions_Chats.WriteNxt));
		Assert.NotNull(GameObject.Find("Mis1(Clone)"));
	}

	[Fact]
	public void AfterAFailureTheNextZonePlaysItsOwnMission()
	{
		World();
		PlayerPrefs.SetInt("M5", 1);
		Enter("M5"); Host.Run(8);
		// Clicks through at most six stages and stops as soon as a mission runs, so zones with
		// different stage counts both fit.
		for (int i = 0; i < 6 && !Mission_Stuff.misn_running; i++) Next();
		Assert.Equal(10, ResetVars.Instance.My_No);
		MS.MissionFailed();
		// After mission 10 from M5 fails, zone M8 still hands out its own mission, 15.
		Enter("M8"); Host.Run(8);
		for (int i = 0; i < 6 && !Mission_Stuff.misn_running; i++) Next();
		Assert.Equal(15, ResetVars.Instance.My_No);
	}

	[Fact]
	public void ZoneRules()
	{
		PlayerPrefs.SetInt("M5", 3); PlayerPrefs.SetInt("LevelSkills", 7);
		World();
		// World wipes values saved earlier: M5 and LevelSkills read back 0, and DummyMission is
		// set to -1.
		Assert.Equal((0, 0, -1), (Pref("M5"), Pref("LevelSkills"), Pref("DummyMission")));
		PlayerPrefs.SetInt("M2", 2);
		Enter("M2");
		// A zone saved at 2 offers nothing.
		Assert.False(Activating_Mission.M[2] || Talks.activeSelf);
		Player.SendMessage("OnTriggerEnter", Col("M7", "z7"));
		Enter("M3");
		// The M7 offer opened first stays the active one, and entering M3 while it is open is
		// ignored.
		Assert.True(Activating_Mission.M[7] && !Activating_Mission.M[3] && Talks.activeSelf);
		Host.Frame();
		// The z7 zone object is gone one frame after the offer opened.
		Assert.Null(GameObject.Find("z7"));
		PC.Active_Missn.NotInterested();
		Assert.True(!Talks.activeSelf && Cf.enabled && PC.MainCanvas.activeSelf);
	}

	[Fact]
	public void LineFollowsProgressAndLanguage()
	{
		World();
		PlayerPrefs.SetInt("M1", 1);
		Enter("M1");
		Host.Run(8);
		// With M1 at 1 the giver greets a returning player, and the next stage puts a blank line
		// before the prize.
		Assert.StartsWith("Welcome Back", WA.Chat_Txt.text);
		Assert.Contains(".\n\nYour Prize", Next());
		// CancelMission clears M[1], sets RestartMission and closes the talk panel, but WriteNxt
		// stays 1.
		Missions_Chats.Instance.CancelMission();
		Assert.True(!Activating_Mission.M[1] && Activating_Mission.RestartMission && !Talks.activeSelf);
		Assert.Equal(1, Missions_Chats.WriteNxt);
		PlayerPrefs.SetInt("LanguageSelected", 1);
		Enter("M1");
		Host.Run(8);
		// With LanguageSelected at 1, the same stage joins the sentences without line breaks.
		Assert.Contains("Get It.Your Prize", Next());
	}

	[Fact]
	public void M12HasFourStages()
	{
		World();
		PlayerPrefs.SetInt("M6", 1);
		Enter("M6");
		Host.Run(8);
		Assert.Contains("Sniper", Next());
		Assert.StartsWith("But Take Care", Next());
		// Two stages in, nothing runs yet; only a third Next starts mission 12.
		Assert.False(Mission_Stuff.misn_running);
		Next();
		Assert.Equal(12, ResetVars.Instance.My_No);
	}

	[Fact]
	public void CitizenGoAndCantGo()
	{
		World();
		// Both calls must undo a zero timeScale; only Citizen_Go also re-enables Cf.
		Time.timeScale = 0; Cf.enabled = false;
		Missions_Chats.Instance.Citizen_Go();
		Assert.True(Missions_Chats.Can_Go && Cf.enabled && Time.timeScale == 1);
		Time.timeScale = 0;
		Missions_Chats.Instance.Citizen_Cant_Go();
		Assert.True(!Missions_Chats.Can_Go && Time.timeScale == 1);
	}

	[Fact]
	public void GiverSpawnsWhileNoMission()
	{
		// No World here, because the spawn spots need only the prefab and the static misn_running
		// flag.
		var spot = Add<Mission_Spawn>("M1"); spot.MissionMan = Host.Prefab("Man");
		var m4 = Add<Mission_Spawn>("M4"); m4.MissionMan = spot.MissionMan;
		spot.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		var p = Col("Player");
		spot.SendMessage("OnTriggerEnter", p); spot.SendMessage("OnTriggerEnter", p);
		m4.SendMessage("OnTriggerEnter", p);
		// The M4 spot spawns nothing until M3 is saved at 2, so the giver found stands at the M1
		// spot, x = 5.
		Assert.Equal(new Vector3(5, 0, 0), GameObject.Find("Man(Clone)").transform.position);
		spot.SendMessage("OnTriggerExit", p);
		Host.Frame();
		// Leaving the spot removes the giver by the next frame.
		Assert.Null(GameObject.Find("Man(Clone)"));
		Mission_Stuff.misn_running = true;
		spot.SendMessage("OnTriggerEnter", p);
		// No giver appears while a mission runs.
		Assert.Null(GameObject.Find("Man(Clone)"));
		Mission_Stuff.misn_running = false;
		PlayerPrefs.SetInt("M3", 2);
		m4.SendMessage("OnTriggerExit", p); m4.SendMessage("OnTriggerEnter", p);
		Assert.NotNull(GameObject.Find("Man(Clone)"));
		PlayerPrefs.SetInt("M1", 2);
		Host.Frame();
		// Once M1 is saved as 2, the spot disables itself on the next frame.
		Assert.False(spot.gameObject.activeSelf);
	}

	[Fact]
	public void IconsShowRunningMissionOnly()
	{
		World();
		var m1 = Add<Identify_Close_Mis_F>("M1"); m1.gameObject.AddComponent<Image>();
		var m10 = Add<Identify_Close_Mis_F>("M10"); m10.gameObject.AddComponent<Image>();
		MS.StartMission(19);
		Host.Frame();
		// Mission 19 maps to icon number 10, so only the M10 icon stays lit while it runs; after a
		// failure both icons show.
		Assert.Equal(10, m10.AlloCated_No);
		Assert.True(!m1.My_Icon.enabled && m10.My_Icon.enabled);
		MS.MissionFailed();
		Host.Frame();
		Assert.True(m1.My_Icon.enabled && m10.My_Icon.enabled);
		PlayerPrefs.SetInt("M1", 2);
		Host.Frame();
		Assert.False(m1.gameObject.activeSelf);
	}
}
