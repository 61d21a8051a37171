/*
 * Builds the mission scene and checks what Mission_Stuff does once a mission runs: the countdown
 * and its one-time offer, payout and saved progress, teardown after failure, the switch to the new
 * mission set and the car's guide arrow. World creates the components, fills twenty missions and
 * sets the protected fields the tests read, then runs one frame. Tests call World before they use
 * MS, PC, WA, Player or Enter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The mission singletons wired as the game scene wires them; mission n's prefab is "Mis<n>",
// its time 100 s and its reward 100 * n.
public abstract class MissionWorld : Scene
{
	protected Mission_Stuff MS; protected Get_PlayerCar PC; protected Canvas Cf; protected Write_Auto WA;
	protected GameObject Player, Talks, Old, New;

	protected void World()
	{
		MS = Add<Mission_Stuff>();
		// Index i - 1 holds mission i, so dataArray[4] is mission 5.
		MS.dataArray = Enumerable.Range(1, 20).Select(i => new Mission_Stuff.Mission_Time { Mission = Host.Prefab("Mis" + i), Timer = 100, Reward_Amnt = 100 * i }).ToArray();
		// Old starts active and New inactive, so NewMissionSetFromNineLevels can see the swap.
		MS.SetMissionSeq = new[] { new Mission_Stuff.SetOfMission { OldMission = Old = Obj("Old"), NewMissions = New = Obj("New", null, false) } };
		MS.YouWin_Alert = Obj("Win", null, false); MS.TimeLeft_Alert = Obj("Late", null, false);
		MS.Arrow = Obj("Arrow", null, false); MS.Money_Anim = Obj("Anim", null, false);
		MS.Money_Paisa = Add<Text>(); MS.Anim_txt = Add<Text>(); MS.timerLabel = Add<Text>();
		Add<Ads_Display>().Time_Panel = Obj("TimePanel", null, false);
		Add<ResetVars>();
		Add<CanVas_OverLap>().Cf_CanVsObj = Cf = Add<Canvas>();
		PC = Add<Get_PlayerCar>();
		// Car_Dir shows its arrow only while this object carries the Player tag;
		// CarArrowAimsWhileMissionRunsOnPlayer toggles it.
		PC.MainPlayer = Player = Obj("Player"); Player.tag = "Player";
		PC.MainCanvas = Obj("Main"); PC.CFCanvas = Obj("CF"); PC.RCC_Canvas = Obj("RCC"); PC.RCC_Camera = Obj("RCam");
		PC.Player_MainCam = Obj("Cam"); PC.FireBtn = Obj("Fire"); PC.Sniper = Add<Opsive.ThirdPersonController.ShootableWeapon>();
		var chats = Add<Missions_Chats>(); chats.Security_Lock = Obj("Lock", null, false); chats.PetRolOld = Obj("Petrol");
		WA = Add<Write_Auto>(); WA.Chat_Txt = Add<Text>(); WA.Show_ContBtn = Obj("Cont", null, false);
		// Activating_Mission is on the player object, so the SendMessage in Enter reaches it.
		var am = PC.Active_Missn = Player.AddComponent<Activating_Mission>();
		am.Before_Talks = Talks = Obj("Talks", null, false); am.CallingChats = chats;
		Host.Frame();
	}

	protected void Enter(string zone) => Player.SendMessage("OnTriggerEnter", Col(zone));
	protected static int Pref(string k) => PlayerPrefs.GetInt(k);
	protected bool Won => MS.YouWin_Alert.activeSelf;
	/// <summary>
	/// Each call makes a new object, so repeated calls give distinct colliders; the name matters
	/// only to tests that look it up.
	/// </summary>
	protected static Collider Col(string tag, string name = "c", int layer = 0)
	{
		var o = Obj(name); o.tag = tag; o.layer = layer; return o.AddComponent<BoxCollider>();
	}
	// Terrorists shot dead by the player's gun.
	protected static void Kill(int n)
	{
		PlayerPrefs.SetInt("BulletDamage", 100);
		for (int i = 0; i < n; i++) { var t = Add<Shoot_AI>(); t.MyAnim = t.gameObject.AddComponent<Animation>(); t.SendMessage("Shoot_Gun"); }
	}
}

public class MissionRunTests : MissionWorld
{
	[Fact]
	public void CountdownOffersTimeOnceAndTimesOut()
	{
		World();
		MS.dataArray[4].Timer = 25.7f;
		MS.StartMission(5);
		Host.Frame();
		// 25.7 s shows as "0 : 25", so the seconds are cut, not rounded.
		Assert.Equal("0 : 25", MS.timerLabel.text);
		Assert.True(MS.timerLabel.gameObject.activeSelf && Mission_Stuff.misn_running);
		// StartMission by itself leaves the arrow hidden.
		Assert.False(MS.Arrow.activeSelf);
		Assert.NotNull(GameObject.Find("Mis5(Clone)"));
		// By 6 s the time offer panel is up; once closed, it must not come back before the
		// timeout.
		Host.Run(6);
		var panel = Ads_Display.Instance.Time_Panel;
		Assert.True(panel.activeSelf);
		panel.SetActive(false);
		// 6 + 19.8 = 25.8 s passes the 25.7 s timer, so the late alert shows, the mission and its
		// label stop, and the game pauses.
		Host.Run(19.8f);
		Assert.False(panel.activeSelf);
		Assert.True(MS.TimeLeft_Alert.activeSelf && !Mission_Stuff.misn_running && !MS.timerLabel.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void CompletionPaysSavesProgressAndPauses()
	{
		World();
		PlayerPrefs.SetInt("Money_Paisa", 50);
		Activating_Mission.M[2] = true;
		MS.StartMission(3);
		// OnCompleted pays nothing while time is 1, but pays once time is 40.
		MS.time = 1f;
		MS.OnCompleted(300);
		Assert.False(Won);
		MS.time = 40f;
		MS.OnCompleted(300);
		// After these calls the level counters stand at 1, and only M2, which was flagged active
		// above, is saved.
		MS.IncLevel(2); MS.IncLevel(2); MS.IncLevel(3);
		Assert.Equal((1, 1, 1, 0), (Pref("Final_Level_1_20"), Pref("LevelSkills"), Pref("M2"), Pref("M3")));
		// 50 saved + 300 reward = 350.
		Assert.Equal(350, Pref("Money_Paisa"));
		Assert.True(Won && MS.Money_Anim.activeSelf && !Mission_Stuff.misn_running && !MS.Arrow.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Host.Frame();
		Assert.Null(GameObject.Find("Mis3(Clone)"));
		// timeScale goes back to 1 so the money count-up can play: it still shows 50 at 0.66 s and
		// 350 by 0.76 s.
		Time.timeScale = 1;
		Host.Run(0.66f);
		Assert.Equal("50", MS.Money_Paisa.text);
		Host.Run(0.1f);
		Assert.Equal("350", MS.Money_Paisa.text);
	}

	[Fact]
	public void FailureTearsDownAfterSixSecondsBeforeM3()
	{
		World();
		MS.StartMission(2);
		MS.MissionFailed();
		Assert.False(Mission_Stuff.misn_running || MS.Arrow.activeSelf || MS.timerLabel.gameObject.activeSelf);
		// The failed mission's prefab stays until 6 s have passed.
		Host.Run(5.9f);
		Assert.NotNull(GameObject.Find("Mis2(Clone)"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("Mis2(Clone)"));
		// With M3 saved, a failure removes the prefab on the next frame.
		PlayerPrefs.SetInt("M3", 1);
		MS.StartMission(4);
		MS.MissionFailed();
		Host.Frame();
		Assert.Null(GameObject.Find("Mis4(Clone)"));
	}

	[Fact]
	public void NewMissionSetFromNineLevels()
	{
		PlayerPrefs.SetInt("Final_Level_1_20", 8);
		World();
		// The set is checked on a timer: 8 finished levels keep the old set, and 9 switch to the
		// new one within about 3 s.
		Host.Run(3.1f);
		Assert.True(Old.activeSelf && !New.activeSelf);
		PlayerPrefs.SetInt("Final_Level_1_20", 9);
		Host.Run(3.1f);
		Assert.True(!Old.activeSelf && New.activeSelf);
	}

	[Fact]
	public void CarArrowAimsWhileMissionRunsOnPlayer()
	{
		World();
		var dir = Add<Car_Dir>();
		// The arrow mesh starts hidden, so the test sees Car_Dir switch it on.
		dir.RootObj = Player.transform; (dir.MyMesh_Arrow = dir.gameObject.AddComponent<MeshRenderer>()).enabled = false;
		Add<Show_Dir>().transform.position = new Vector3(10, 0, 0);
		MS.StartMission(1);
		Host.Frame();
		Assert.True(dir.MyMesh_Arrow.enabled);
		// The target at x = 10 lies straight along +X from the origin, so the arrow must face
		// right.
		Assert.True(Vector3.Distance(Vector3.right, dir.transform.forward) < 1e-3f);
		// While the mission runs, untagging the player hides the arrow and retagging shows it
		// again.
		Player.tag = "Untagged";
		Host.Frame();
		Assert.False(dir.MyMesh_Arrow.enabled);
		Player.tag = "Player";
		Host.Frame();
		Assert.True(dir.MyMesh_Arrow.enabled);
		MS.MissionFailed();
		Host.Frame();
		Assert.False(dir.MyMesh_Arrow.enabled);
	}
}
