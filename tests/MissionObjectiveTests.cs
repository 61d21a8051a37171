/*
 * Plays numbered missions and their objective scripts through MissionWorld's helpers: a test
 * builds the world, enters a mission key, starts a mission, then sends trigger messages, kills and
 * clock time. Most tests end by reading Won, the saved money and the mission progress keys; others
 * read the mission-running flag, objects that were shown or hidden, and animations. Several tests
 * reset Time.timeScale to 1 after a win so the scene keeps running, and then check that no reward
 * is paid twice.
 */
using System.Linq;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionObjectiveTests : MissionWorld
{
	/// <summary>
	/// Directions come from rotations, so they are compared within a tolerance of 0.001 rather than
	/// exactly.
	/// </summary>
	static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 1e-3f;

	[Fact]
	public void EightContainersWin15()
	{
		World(); Enter("M8");
		MS.dataArray[14].Mission.AddComponent<Count_Container>();
		MS.StartMission(15);
		var cc = GameObject.Find("Mis15(Clone)");
		// Seven Container triggers do not win and remove each counted box; the eighth wins, pays
		// 1500 and sets M8 and Final_Level_1_20 to 1.
		for (int i = 0; i < 7; i++) cc.SendMessage("OnTriggerEnter", Col("Container", "box"));
		Host.Frame();
		Assert.False(Won || GameObject.Find("box"));
		cc.SendMessage("OnTriggerEnter", Col("Container"));
		Host.Frame(); Host.Frame();
		Assert.True(Won);
		Assert.Equal((1500, 1, 1), (Pref("Money_Paisa"), Pref("M8"), Pref("Final_Level_1_20")));
	}

	[Fact]
	public void ContainerCounterThatKeepsRunningPaysOnce()
	{
		World(); Enter("M8"); MS.StartMission(15);
		var cc = Add<Count_Container>(); // outside the mission, so it outlives the win
		for (int i = 0; i < 8; i++) cc.SendMessage("OnTriggerEnter", Col("Container"));
		// Resetting the time scale lets the still-running counter keep counting after the win, yet
		// the money stays at 1500.
		Host.Run(1); Time.timeScale = 1; Host.Run(1);
		Assert.True(Won && cc.enabled);
		Assert.Equal((1500, 1, 1), (Pref("Money_Paisa"), Pref("M8"), Pref("Final_Level_1_20")));
	}

	[Fact]
	public void CanvasFlagsHideAndRestore()
	{
		World();
		var e = Add<EnaDesCanvs>(); e.MainCanVas = e.CFCanvas = e.RccCnvs = e.Mis_13 = true;
		var shown = new[] { PC.MainCanvas, PC.Player_MainCam, PC.CFCanvas, PC.RCC_Canvas, PC.RCC_Camera, Player };
		// With all four flags set, the helper hides the canvases, cameras, player and timer;
		// disabling it brings all of them back.
		Host.Frame();
		Assert.True(shown.All(g => !g.activeSelf) && !MS.timerLabel.enabled);
		e.gameObject.SetActive(false);
		Assert.True(shown.All(g => g.activeSelf) && MS.timerLabel.enabled);
	}

	/// <summary>
	/// Places citizen i at x = i with its target 10 units along z.
	/// </summary>
	EnaDesCanvs Citizen(int i)
	{
		var c = Add<EnaDesCanvs>("C" + i); c.IsCitizen = true;
		(c.TargetPos = Obj("T").transform).position = new Vector3(0, 0, 10);
		c.My_NVM = c.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>(); c.My_Anim = c.gameObject.AddComponent<Animation>();
		c.transform.position = new Vector3(i, 0, 0);
		return c;
	}

	[Fact]
	public void FourEscortedCitizensWin10()
	{
		World(); Enter("M5"); MS.StartMission(10);
		var cs = Enumerable.Range(0, 4).Select(Citizen).ToArray();
		// The citizens stay put until Citizen_Go; one second after it the fourth plays SaveMe, and
		// one more second rescues all four, winning mission 10 for 1000.
		Host.Run(1);
		Assert.Equal(Vector3.zero, cs[0].transform.position);
		Missions_Chats.Instance.Citizen_Go();
		Host.Run(1);
		Assert.Equal("SaveMe", cs[3].My_Anim.playing);
		Assert.False(Won);
		Host.Run(1);
		Assert.True(Won && cs.All(c => c == null));
		Assert.Equal((1000, 1), (Pref("Money_Paisa"), Pref("M5")));
	}

	[Fact]
	public void RetryOf10NeedsFourNewRescues()
	{
		World(); Enter("M5"); MS.StartMission(10);
		// Rescues from a failed try do not count toward the retry: three new rescues leave it
		// unwon, and the fourth wins.
		Citizen(0); Citizen(1);
		Missions_Chats.Instance.Citizen_Go();
		Host.Run(2.5f);
		Citizen(2).SendMessage("OnTriggerEnter", Col("Blt"));
		Enter("M5"); MS.StartMission(10);
		var cs = Enumerable.Range(0, 3).Select(Citizen).ToArray();
		Missions_Chats.Instance.Citizen_Go();
		Host.Run(2.5f);
		Assert.True(!Won && cs.All(c => c == null));
		Citizen(3); Host.Run(2.5f);
		Assert.True(Won);
	}

	[Fact]
	public void ShotCitizenFails()
	{
		World(); MS.StartMission(10);
		var a = Citizen(0); var b = Citizen(1);
		Host.Frame();
		Missions_Chats.Instance.Citizen_Go();
		// A Blt hit fails the mission and plays Death; 3.1 s later that citizen is destroyed while
		// the other is still at x = 1.
		a.SendMessage("OnTriggerEnter", Col("Blt"));
		Assert.True(!Mission_Stuff.misn_running && a.My_Anim.playing == "Death");
		Host.Run(3.1f);
		Assert.True(a == null && b.transform.position == Vector3.right);
	}

	[Fact]
	public void LastTerroristDeathWins12()
	{
		World(); Enter("M6"); MS.StartMission(12);
		var fd = Add<Fall_Down>(); fd.enabled = false;
		(fd.MyRigidBdy = fd.gameObject.AddComponent<Rigidbody>()).isKinematic = true;
		(fd.MyRgdc = fd.gameObject.AddComponent<RigidbodyCharacterController>()).AlwaysAim = true;
		fd.MI12_Stuffs = new[] { Obj("S", null, false) };
		PC.Sniper.m_Projectile = Obj("P");
		var f = Add<Failed_12>(); var t = f.Last_Terror = Add<Shoot_AI>(); t.MyAnim = t.gameObject.AddComponent<Animation>();
		// With bullet damage 60 the first shot does not end the mission and the second does, which
		// releases the body, stops aiming, shows the MI12 objects and clears the sniper
		// projectile.
		PlayerPrefs.SetInt("BulletDamage", 60);
		Host.Frame();
		t.SendMessage("Shoot_Gun"); Host.Frame();
		Assert.False(Won);
		t.SendMessage("Shoot_Gun"); Host.Frame();
		Assert.True(Won && !f.enabled && !fd.MyRigidBdy.isKinematic && !fd.MyRgdc.AlwaysAim && fd.MI12_Stuffs[0].activeSelf && PC.Sniper.m_Projectile == null);
		Assert.Equal((1200, 1, "Death"), (Pref("Money_Paisa"), Pref("M6"), t.MyAnim.playing));
	}

	[Fact]
	public void FiledIncFailsWithoutProgress()
	{
		World(); Enter("M6"); MS.StartMission(12);
		var f = Add<Failed_12>(); f.enabled = false;
		// FiledInc fails the mission, so the following IncLevel(6) leaves M6 at 0 and mission 6
		// inactive.
		f.FiledInc();
		MS.IncLevel(6);
		Assert.False(Mission_Stuff.misn_running || Activating_Mission.M[6] || Pref("M6") > 0);
	}

	[Fact]
	public void FourKillsWin8Or20()
	{
		World(); PlayerPrefs.SetInt("M4", 1); Enter("M4"); MS.StartMission(8);
		// Three kills plus 4 s do not win; after the fourth kill the win comes between 2.9 s and
		// 3.1 s later, paying 800 and raising M4 from 1 to 2.
		Kill(3); Host.Run(4);
		Assert.False(Won);
		Kill(1); Host.Run(2.9f);
		Assert.False(Won);
		Host.Run(0.2f);
		Assert.True(Won);
		Assert.Equal((800, 2), (Pref("Money_Paisa"), Pref("M4")));
		PlayerPrefs.SetInt("M10", 1); Enter("M10"); MS.StartMission(20);
		// Four kills at once win mission 20, add 2000 for a total of 2800, and reset the kill
		// count.
		Kill(4);
		Assert.Equal((2800, 2, 0), (Pref("Money_Paisa"), Pref("M10"), Mission_Stuff.TrrorKillCnt));
	}

	[Fact]
	public void M16VideoWinsAfterAKill()
	{
		World(); PlayerPrefs.SetInt("M8", 1); Enter("M8");
		MS.dataArray[15].Mission.AddComponent<M16_Video>();
		MS.StartMission(16);
		// The win comes just over 3 s after the kill, paying 1600 and raising M8 to 2.
		Host.Run(1); Kill(1); Host.Run(2.9f);
		Assert.False(Won);
		Host.Run(0.2f); Time.timeScale = 1; Host.Run(4);
		Assert.Equal((1600, 2), (Pref("Money_Paisa"), Pref("M8")));
	}

	[Fact]
	public void BF123ArrivalWins13()
	{
		World(); Enter("M7");
		var m = MS.dataArray[12].Mission.AddComponent<Mis_13>(); m.Cam = Obj("VCam", null, false);
		MS.StartMission(13);
		var c = GameObject.Find("Mis13(Clone)");
		// A car collider without the BF123 name does nothing; the first BF123 trigger shows the
		// camera.
		c.SendMessage("OnTriggerEnter", Col("Player", "Car"));
		Host.Run(11);
		Assert.False(Won || m.Cam.activeSelf);
		c.SendMessage("OnTriggerEnter", Col("Player", "BF123 Car"));
		Assert.True(m.Cam.activeSelf);
		c.SendMessage("OnTriggerEnter", Col("Player", "BF123 Wheel")); // a second collider of the car
		// The win comes about 10 s after the BF123 triggers, pays 1300 and is not paid again in
		// the 2 s that follow.
		Host.Run(9.9f);
		Assert.False(Won);
		Host.Run(0.2f);
		Assert.Equal((1300, 1, 1), (Pref("Money_Paisa"), Pref("M7"), Pref("Final_Level_1_20")));
		Time.timeScale = 1; Host.Run(2);
		Assert.Equal((1300, 1), (Pref("Money_Paisa"), Pref("Final_Level_1_20")));
	}

	[Fact]
	public void NoCarHealthFails18()
	{
		World(); MS.StartMission(18);
		var f = Add<Failed_18>(); var h = f.Car_Hlth = Add<Car_Health>(); h.enabled = false; h.Car_Hlth = 10;
		f.ConditionCFX = Obj("On", null, false); f.CloseCFX = Obj("Close");
		f.Car_Arrow = Obj("A").transform; (f.TargetLoc = Obj("T").transform).position = new Vector3(0, 0, -5);
		// The arrow points from the car toward the target at z -5; once the condition shows and
		// car health reaches 0, the mission fails and Close is no longer found.
		Host.Frame();
		Assert.True(Mission_Stuff.misn_running && GameObject.Find("Close") != null);
		Assert.True(Near(new Vector3(0, 0, -1), f.Car_Arrow.forward));
		f.ConditionCFX.SetActive(true); h.Car_Hlth = 0;
		Host.Frame();
		Assert.False(Mission_Stuff.misn_running || GameObject.Find("Close") != null);
	}

	Password Keypad()
	{
		// The keypad lives on the security lock object, with four text slots and a hidden deny
		// text.
		var pw = Missions_Chats.Instance.Security_Lock.AddComponent<Password>();
		pw.PassTxt = Enumerable.Range(0, 4).Select(_ => Add<Text>()).ToArray(); pw.DenyTxt = Obj("Deny", null, false);
		return pw;
	}
	void Type(Password pw, string code) { foreach (char ch in code) pw.WriteTxt(ch.ToString()); }

	[Fact]
	public void DoorOpensLockedOneAfterSixKillsAndCode()
	{
		World();
		var d = Add<Open_DoorAnim>(); (d.My_Anim = d.gameObject.AddComponent<Animator>()).enabled = false;
		var l = Add<Open_DoorAnim>("Locked"); (l.My_Anim = l.gameObject.AddComponent<Animator>()).enabled = false;
		var pw = Keypad();
		Host.Frame();
		// The plain door opens only for Player; the locked one needs six kills before it shows the
		// keypad and hides both canvases.
		d.SendMessage("OnTriggerEnter", Col("Untagged"));
		Assert.False(d.My_Anim.enabled);
		d.SendMessage("OnTriggerEnter", Col("Player"));
		Assert.True(d.My_Anim.enabled);
		Kill(5); l.SendMessage("OnTriggerEnter", Col("Player"));
		Assert.False(pw.gameObject.activeSelf);
		Kill(1); l.SendMessage("OnTriggerEnter", Col("Player"));
		Assert.True(pw.gameObject.activeSelf && !PC.CFCanvas.activeSelf && !PC.MainCanvas.activeSelf);
		Host.Frame();
		// After OPEN the door opens between 0.4 s and 0.6 s later, and the keypad closes and the
		// canvases return.
		Type(pw, "OPEN");
		Host.Run(0.4f);
		Assert.False(l.My_Anim.enabled);
		Host.Run(0.2f);
		Assert.True(l.My_Anim.enabled && !pw.gameObject.activeSelf && PC.CFCanvas.activeSelf && PC.MainCanvas.activeSelf);
	}

	[Fact]
	public void WrongCodesResetThenLockOut()
	{
		World();
		var pw = Keypad(); pw.gameObject.SetActive(true); PC.MainCanvas.SetActive(false); PC.CFCanvas.SetActive(false);
		Host.Frame();
		// A wrong code stays shown for about a second and then resets to underscores; after ten
		// wrong codes in all, the deny text shows, input stops, and 3 s later the keypad closes
		// without setting CorrectCode.
		Type(pw, "OPEX");
		Host.Run(0.9f);
		Assert.Equal("X", pw.PassTxt[3].text);
		Host.Run(0.2f);
		Assert.All(pw.PassTxt, t => Assert.Equal("_", t.text));
		for (int i = 0; i < 9; i++) { Type(pw, "NEPO"); Host.Run(1.1f); }
		Assert.True(pw.DenyTxt.activeSelf && !pw.PassTxt[0].enabled && pw.gameObject.activeSelf);
		Host.Run(3.1f);
		Assert.True(!pw.gameObject.activeSelf && PC.CFCanvas.activeSelf && PC.MainCanvas.activeSelf && !Password.CorrectCode);
	}

	[Fact]
	public void MI12VideoDiesAndShowsBorderOnce()
	{
		var v = Add<MI_12_Video>(); v.My_Anim = v.gameObject.AddComponent<Animation>(); v.ShowVideo = true; v.BorderObj = Obj("B", null, false);
		Host.Frame();
		// Untagged triggers do nothing; a Blt plays Death, shows the border and disables the
		// script, so a second Blt plays nothing.
		v.SendMessage("OnTriggerEnter", Col("Untagged"));
		Assert.Null(v.My_Anim.playing);
		v.SendMessage("OnTriggerEnter", Col("Blt"));
		Assert.True(v.My_Anim.playing == "Death" && v.BorderObj.activeSelf && !v.enabled);
		v.My_Anim.Stop(); v.SendMessage("OnTriggerEnter", Col("Blt"));
		Assert.Null(v.My_Anim.playing);
	}

	[Fact]
	public void Mis12PicksCamHidesFireAims()
	{
		World();
		// isTerrorist is set to 0 first, so reading -1 after re-enabling shows that the script
		// wrote it.
		ShootableWeapon.isTerrorist = 0;
		var m = Add<Mis_12>(); m.Projectile_Cams = Add<Camera>(); m.LookAt = true;
		(m.TargetPos = Obj("T").transform).position = new Vector3(-3, 0, 0);
		// Enabling turns the camera on, hides fire and faces the target at x -3; disabling shows
		// fire again, and enabling a second time leaves the camera off.
		Host.Frame();
		Assert.True(m.Projectile_Cams.enabled && !PC.FireBtn.activeSelf && Near(Vector3.left, m.transform.forward));
		m.gameObject.SetActive(false);
		Assert.True(PC.FireBtn.activeSelf);
		m.gameObject.SetActive(true);
		Assert.False(m.Projectile_Cams.enabled);
		Assert.Equal(-1, ShootableWeapon.isTerrorist);
	}

	[Fact]
	public void M6VideoWalksThenRestoresCanvas()
	{
		World();
		var v = Add<M6_Video>(); v.MyAnim = v.gameObject.AddComponent<Animation>(); v.VideoCam = Obj("VC", null, false).AddComponent<Camera>();
		// The video walks for about 3 s with the RCC canvas hidden, then restores the canvas and
		// deactivates itself.
		Host.Frame();
		Assert.True(v.VideoCam.gameObject.activeSelf && !PC.RCC_Canvas.activeSelf && v.MyAnim.playing == "Walk");
		Host.Run(2.9f);
		Assert.True(v.transform.position.z > 2.8f && !PC.RCC_Canvas.activeSelf);
		Host.Run(0.2f);
		Assert.True(PC.RCC_Canvas.activeSelf && !v.gameObject.activeSelf);
	}

	[Fact]
	public void M6LastNodeRevealsCFXWhenDisabled()
	{
		var n = Add<M6_LastNode>(); n.CFXLastNode = Obj("CFX", null, false);
		Host.Frame();
		// The CFX object appears only when the node is disabled.
		n.gameObject.SetActive(false);
		Assert.True(n.CFXLastNode.activeSelf);
	}

	[Fact]
	public void BlastSwapsPetrolStation()
	{
		World();
		var p = MS.dataArray[4].Mission; var bp = p.AddComponent<Blast_Protocols>();
		bp.NewBuilding = Obj("NB", p, false); bp.Explode = Obj("Ex", p, false);
		MS.StartMission(5);
		var b = GameObject.Find("Mis5(Clone)").GetComponent<Blast_Protocols>();
		var petrol = Missions_Chats.Instance.PetRolOld;
		// After a failure at 2 s, the explosion and new building appear 1.4 to 1.6 s later and the
		// old petrol station hides; it returns within 10 s.
		Host.Run(2);
		MS.MissionFailed();
		Host.Run(1.4f);
		Assert.False(b.Explode.activeSelf);
		Host.Run(0.2f);
		Assert.True(b.Explode.activeSelf && b.NewBuilding.activeSelf && !petrol.activeSelf);
		Host.Run(10);
		Assert.True(petrol.activeSelf);
	}

	[Fact]
	public void DropGirlShowsWhenMissionEnds()
	{
		World(); MS.StartMission(7);
		var g = Add<Drop_Girl>(); g.Girl_Anim = g.gameObject.AddComponent<Animation>(); g.Girl_Body = Obj("Body", null, false); g.Cames = Obj("GC", null, false);
		Host.Frame();
		Assert.False(g.Girl_Body.activeSelf);
		// Completing the mission shows the girl and her camera, then stops both the animation and
		// the script.
		MS.OnCompleted(700);
		Host.Frame();
		Assert.True(g.Girl_Body.activeSelf && g.Cames.activeSelf && !g.Girl_Anim.enabled && !g.enabled);
	}

	[Fact]
	public void EscortHitOnLayer9Fails()
	{
		World(); MS.StartMission(13);
		var s = Add<ShadowCharacter>(); s.MyAnim = s.gameObject.AddComponent<Animation>();
		var h = Add<My_Hlth>(null, s.gameObject); h.MyParent_cs = s;
		Host.Frame();
		// A layer 9 hit while M7 is 1 and a layer 0 hit while M7 is 0 both keep the mission
		// running; only a layer 9 hit with M7 at 0 fails it and plays Death.
		PlayerPrefs.SetInt("M7", 1); h.SendMessage("OnTriggerEnter", Col("Untagged", "car", 9));
		PlayerPrefs.SetInt("M7", 0); h.SendMessage("OnTriggerEnter", Col("Untagged"));
		Assert.True(Mission_Stuff.misn_running);
		h.SendMessage("OnTriggerEnter", Col("Untagged", "car", 9));
		Assert.True(!Mission_Stuff.misn_running && s.MyAnim.playing == "Death");
	}

	[Fact]
	public void ArrowShowsWhileSpawnObjectsEnabled()
	{
		var a = Add<StopArrow_Mi2>(); a.My_SpawnObj = Add<Spawn_Objects>();
		(a.Arrow_Display = a.gameObject.AddComponent<MeshRenderer>()).enabled = false;
		// The arrow follows the enabled state of Spawn_Objects each frame.
		Host.Frame();
		Assert.True(a.Arrow_Display.enabled);
		a.My_SpawnObj.enabled = false; Host.Frame();
		Assert.False(a.Arrow_Display.enabled);
	}

	[Fact]
	public void Layer9StayingDisablesItsCar()
	{
		var t = Add<CarDis_F_Mis16>(); var car = Obj("Car"); var other = Obj("Other");
		var body = Col("Untagged", "b", 9); body.transform.SetParent(car.transform);
		var side = Col("Untagged"); side.transform.SetParent(other.transform);
		Host.Frame();
		// Only the parent of a staying layer 9 collider is deactivated.
		t.SendMessage("OnTriggerStay", side); t.SendMessage("OnTriggerStay", body);
		Assert.True(other.activeSelf && !car.activeSelf);
	}

	[Fact]
	public void SecondMi16SetIsDestroyed()
	{
		// The first Mi_16_Set keeps Instance and the second destroys its own object.
		var a = Add<Mi_16_Set>(); Add<Mi_16_Set>("B");
		Host.Frame();
		Assert.Same(a, Mi_16_Set.Instance);
		Assert.Null(GameObject.Find("B"));
	}
}

public class MissionCraneTests : MissionWorld
{
	[Fact]
	public void CraneTiltsBetweenLimitsAndStops()
	{
		var c = Add<CraneUpDown>(); var arm = c.CraneObj = Obj("Arm").transform;
		arm.localEulerAngles = new Vector3(20, 0, 0);
		Host.Frame();
		// The arm turns about 20 degrees a second and stops near 43: from 20 it reaches 40 in 1 s;
		// up for 3 s ends near 0.75, and 0.5 s more down ends near 10.75, where it holds after
		// StopRotate.
		c.Crane_Down(); Host.Run(1);
		Assert.InRange(arm.localEulerAngles.x, 39.5f, 40.5f);
		Host.Run(2);
		Assert.InRange(arm.localEulerAngles.x, 43f, 43.5f);
		c.Crane_Up(); Host.Run(3);
		Assert.InRange(arm.localEulerAngles.x, 0.5f, 1f);
		c.Crane_Up(); c.Crane_Down(); Host.Run(0.5f); c.StopRotate(); Host.Run(1);
		Assert.InRange(arm.localEulerAngles.x, 10.5f, 11f);
	}

	[Fact]
	public void CraneControlsShownWhileItsCarIsPlayer()
	{
		var c = Add<CraneControls>(); c.MyParent = Obj("Crane"); c.Crane_Controls = Obj("UI", null, false);
		// The controls follow the parent's Player tag every frame.
		c.MyParent.tag = "Player"; Host.Frame();
		Assert.True(c.Crane_Controls.activeSelf);
		c.MyParent.tag = "Untagged"; Host.Frame();
		Assert.False(c.Crane_Controls.activeSelf);
	}

	[Fact]
	public void MagnetHoldsOneContainerAndDropsIt()
	{
		var m = Add<MagnetEffect>();
		var ca = Col("Container", "A"); var a = ca.gameObject; a.AddComponent<Rigidbody>();
		var cb = Col("Container", "B"); var b = cb.gameObject;
		Host.Frame();
		// Only the first container is held: it is parented to the magnet and its rigidbody is
		// removed, while the second is ignored.
		m.SendMessage("OnTriggerEnter", ca); m.SendMessage("OnTriggerEnter", cb);
		Host.Frame();
		Assert.True(a.transform.parent == m.transform && b.transform.parent == null && a.GetComponent<Rigidbody>() == null);
		// Dropping unparents it and adds a rigidbody back; a container right after the drop is
		// ignored, and half a second later one is taken.
		m.DropNode();
		Assert.True(a.transform.parent == null && a.GetComponent<Rigidbody>() != null);
		m.SendMessage("OnTriggerEnter", cb);
		Assert.Null(b.transform.parent);
		Host.Run(0.5f);
		m.SendMessage("OnTriggerEnter", cb);
		Assert.Same(m.transform, b.transform.parent);
	}
}
