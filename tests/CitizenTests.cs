/*
 * Drives the street's citizens through a shared scene builder. World() wires the player, pools,
 * police, stars and paths and leaves the spawner idle, and each test then calls Cit() to bring out
 * one citizen at a time. Tests provoke citizens with SendMessage, passing a tagged collider from
 * Col() as the other party, and read results from animation names, agent speeds, layers, active
 * flags and the static counters on Fist_To_Citizen, Active_Gun, SpawnWithMaxLimit and Hit_Player.
 * Timing checks bracket a threshold with one run just short of it and one just past it. World()
 * must run before Cit(), which writes to the spawner and looks up path "1" by name.
 */
using System.Linq;
using SWS;
using UnityEngine;
using Xunit;

// The street as the game scene wires it: the player at the origin facing +z (tag Player, layer
// 31), the "Spawn" and "PoliceRCC" pools, the citizen spawner at (0,0,10), the police and
// challenge singletons; Cit() has the spawner bring out one citizen of a new prefab on path "1".
public abstract class Street : Scene
{
	/// <summary>
	/// Alt holds the three alternate paths handed to every citizen; n numbers the prefabs Cit()
	/// makes, so each has a distinct name.
	/// </summary>
	protected GameObject Player; protected SpawnWithMaxLimit Sp; protected Police_Stars PS; protected PathManager[] Alt; int n;

	protected void World()
	{
		// The same object is MainPlayer for the car script and the player the tests move; its
		// capsule is what C(Player) returns in the fight tests.
		var pc = Add<Get_PlayerCar>(); pc.MainPlayer = Player = Obj("Player"); Player.tag = "Player"; Player.layer = 31;
		Player.AddComponent<CapsuleCollider>(); Player.AddComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>();
		pc.MyHlth = Player.AddComponent<Opsive.ThirdPersonController.CharacterHealth>();
		Add<PathologicalGames.SpawnPool>("Spawn"); Add<PathologicalGames.SpawnPool>("PoliceRCC"); Add<Task_List>();
		var car = Host.Prefab("Police"); car.tag = "Police";
		car.AddComponent<Find_Player>().Rcc_Ai_Sc = car.AddComponent<RCC_AICarController>(); car.AddComponent<Despawn_Range_out>();
		Add<Police_Spawner>().PoliceCar = car.transform;
		// Stars reads these three flags in order, so a single crime shows as true, false, false.
		PS = Add<Police_Stars>(); PS.Stars = new[] { Obj("S1", null, false), Obj("S2", null, false), Obj("S3", null, false) };
		// Path "1" gets waypoints at x=5 and x=-5; the alternates get one waypoint each, at x=3, 2
		// and 0, all at z=12.
		Path("1", 5, -5); Alt = new[] { Path("A", 3), Path("B", 2), Path("C", 0) };
		// A limit of 0 keeps the spawner idle until Cit() raises it; the 0.02 s delay fits twice
		// into Cit()'s 0.04 s run.
		Sp = Add<SpawnWithMaxLimit>(); Sp.Max_Limit = 0; Sp.Spawn_Delay = 0.02f; Sp.Spawn_Points = new[] { Obj("Pt").transform };
		Sp.Spawn_Points[0].position = new Vector3(0, 0, 10);
		Host.Frame();
	}

	/// <summary>
	/// Builds a PathManager whose waypoints stand at z=12 at the given x values, in order, each
	/// named from the path name and its index.
	/// </summary>
	static PathManager Path(string name, params float[] xs)
	{
		var p = Add<PathManager>(name);
		p.waypoints = xs.Select((x, i) => { var w = Obj(name + "Waypoint " + i).transform; w.position = new Vector3(x, 0, 12); return w; }).ToArray();
		return p;
	}

	/// <summary>
	/// Builds a fresh prefab holding every reference the citizen, despawn, fight-trigger and hand
	/// scripts read, spawns one copy and returns that copy's Fist_To_Citizen; t2 and t3 set Type2
	/// and Type3.
	/// </summary>
	protected Fist_To_Citizen Cit(bool t2 = false, bool t3 = false, System.Action<GameObject> more = null)
	{
		var p = Host.Prefab("C" + ++n); p.tag = "Enemy"; p.AddComponent<CapsuleCollider>();
		var f = p.AddComponent<Fist_To_Citizen>(); f.Type2 = t2; f.Type3 = t3;
		var a = f.MyAnim = p.AddComponent<Animation>(); var m = f.SpMove = p.AddComponent<navMove>(); m.pathContainer = GameObject.Find("1").GetComponent<PathManager>();
		var ag = f.Citizen_NVM = p.AddComponent<UnityEngine.AI.NavMeshAgent>(); f.MyAudioSource = p.AddComponent<AudioSource>();
		(f.MyRgdControl = p.AddComponent<RagdollScript>()).BloodFX = Host.Prefab("BloodFX");
		f.CitizenBlood = Obj("Blood", p, false); f.BindHips = Obj("Hips", p).AddComponent<Rigidbody>().transform;
		f.DiffDeathSound = new[] { new AudioClip("die", 1) }; f.Money_Prefeb = Host.Prefab("Money").transform; f.AlterNatePath = Alt;
		var d = p.AddComponent<DespawnWithMaxLimit>(); d.My_FTC = f; d.SpMove = m; d.MyAnim = a;
		// The fight trigger shares the citizen's agent, animation and mover and points back at it
		// through My_Own_Skill.
		var t = f.PST_Fighter = Add<PoliceShootTrigger>("Fight", p); t.citizen = p.transform; t.Citizen_NVM = ag; t.MyAnim = a; t.SpMove = m; t.My_Own_Skill = f;
		var h = Add<Hit_Player>("Hand", p); h.SpCol = h.gameObject.AddComponent<SphereCollider>();
		// This runs on the prefab before spawning, so the spawned copy carries whatever the caller
		// adds, as the spline test relies on.
		more?.Invoke(p);
		// A limit one above the live count lets the spawner add a citizen, for example 3 when
		// SpawnMax is 2; setting it back to 0 stops any further spawn.
		Sp.Citizens = new[] { p.transform }; Sp.Max_Limit = SpawnWithMaxLimit.SpawnMax + 1; Host.Run(0.04f); Sp.Max_Limit = 0;
		// A test that renames clones, as the first one does, hides them from this lookup.
		return GameObject.Find(p.name + "(Clone)").GetComponent<Fist_To_Citizen>();
	}

	/// <summary>
	/// A bare tagged collider on layer 0 unless given, used as the other party of trigger messages.
	/// </summary>
	protected static Collider Col(string tag, int layer = 0)
	{
		var o = Obj("c"); o.tag = tag; o.layer = layer; return o.AddComponent<BoxCollider>();
	}
	protected static Collider C(Component c) { return c.GetComponent<Collider>(); }
	protected static Collider C(GameObject g) { return g.GetComponent<Collider>(); }
	protected static string Anim(Fist_To_Citizen c) { return c.MyAnim.playing; }
	protected bool[] Stars { get { return PS.Stars.Select(s => s.activeSelf).ToArray(); } }
}

public class CitizenTests : Street
{
	[Fact]
	public void SpawnerKeepsCitizensUpToItsLimitAndThePoolRespawnsADeadOneReset()
	{
		// A limit of 3 and one second let the spawner fill up to three copies of C1.
		World(); var c = Cit(); Sp.Max_Limit = 3; Host.Run(1);
		// Renaming each found clone makes the next Find return another one, so k counts the live
		// C1 clones.
		int k = 0; for (GameObject g; (g = GameObject.Find("C1(Clone)")) != null; k++) g.name = "x";
		Assert.Equal(3, k); Assert.Equal(3, SpawnWithMaxLimit.SpawnMax);
		// Police_Hit kills without raising Crime_Rate, unlike the player's kills in the later
		// tests.
		c.Police_Hit();
		Assert.True(c.Kill); Assert.Equal(2, c.gameObject.layer); Assert.Equal("Death", Anim(c)); Assert.Equal(0, Active_Gun.Crime_Rate);
		// After 5.04 s the same dead object is back on its path on layer 30, while no new clone
		// appeared and SpawnMax stayed 3.
		Host.Run(5.04f);
		Assert.True(c.gameObject.activeSelf && !c.Kill && c.SpMove.moveToPath);
		Assert.Equal(30, c.gameObject.layer); Assert.Null(GameObject.Find("C1(Clone)")); Assert.Equal(3, SpawnWithMaxLimit.SpawnMax);
	}

	[Fact]
	public void PunchesCostPunchDamageBleedForASecondAndAPlainCitizenFleesThenWalks()
	{
		// With PunchDamageAmnt 25, one punch leaves his_Health at 75.
		World(); var c = Cit(); PlayerPrefs.SetInt("PunchDamageAmnt", 25);
		c.SendMessage("OnTriggerEnter", Col("PlayerFist"));
		Assert.Equal(75, c.his_Health); Assert.True(c.CitizenBlood.activeSelf); Assert.Equal("React", Anim(c));
		// At 0.84 s the React pose has turned into fleeing at speed 5, the blood is off by 1.04 s,
		// and about five seconds later the citizen walks at 1.6.
		Host.Run(0.84f);
		Assert.Equal("SaveMe", Anim(c)); Assert.Equal(5, c.Citizen_NVM.speed);
		Host.Run(0.2f); Assert.False(c.CitizenBlood.activeSelf);
		Host.Run(5); Assert.Equal("Walk3", Anim(c)); Assert.Equal(1.6f, c.Citizen_NVM.speed);
		// A TouchFeet contact and one punch do not kill; the next punch does and raises Crime_Rate
		// to 1.
		c.SendMessage("OnTriggerEnter", Col("TouchFeet")); c.SendMessage("OnTriggerEnter", Col("PlayerFist"));
		Assert.False(c.Kill);
		c.SendMessage("OnTriggerEnter", Col("PlayerFist"));
		Assert.True(c.Kill); Assert.Equal(1, Active_Gun.Crime_Rate);
	}

	[Fact]
	public void Type2CitizensCounterAttackAndAType3OneEndsTheGameWhenAnotherStartsAChase()
	{
		// Chase and GameOver are static, so the order matters: the Type3 citizen punched alone
		// sets neither, and punching the Type2 one afterwards sets both.
		World(); var t3 = Cit(false, true); var t2 = Cit(true);
		t3.SendMessage("OnTriggerEnter", Col("PlayerFist")); Host.Run(0.12f);
		Assert.True(t3.PST_Fighter.MainCheck); Assert.False(Fist_To_Citizen.Chase || Fist_To_Citizen.GameOver);
		t2.SendMessage("OnTriggerEnter", Col("PlayerFist"));
		Assert.Equal("React", Anim(t2)); Host.Run(0.12f);
		Assert.True(t2.PST_Fighter.MainCheck && Fist_To_Citizen.Chase && Fist_To_Citizen.GameOver);
	}

	[Fact]
	public void GunHitsCostBulletDamageAndDeathAlertsPoliceDespawnsAfterFiveSecondsAndDropsMoney()
	{
		// BulletDamage 60 leaves 40 health after one shot, and the second shot kills.
		World(); var c = Cit(); PlayerPrefs.SetInt("BulletDamage", 60);
		c.SendMessage("Shoot_Gun");
		Assert.Equal(40, c.his_Health); Assert.True(c.CitizenBlood.activeSelf); Assert.False(c.Kill);
		c.SendMessage("Shoot_Gun");
		Assert.True(c.Kill); Assert.Equal(2, c.gameObject.layer); Assert.Equal("Death", Anim(c));
		Assert.Equal(1, Active_Gun.Crime_Rate); Assert.Equal(new[] { true, false, false }, Stars); Assert.NotNull(GameObject.Find("Police(Clone)"));
		// The body is still active at 4.9 s and gone by 5.04 s, and SpawnMax drops from 1 to 0.
		Host.Run(4.9f); Assert.True(c.gameObject.activeSelf);
		Host.Run(0.14f); Assert.False(c.gameObject.activeSelf); Assert.Equal(0, SpawnWithMaxLimit.SpawnMax);
		// No money at despawn; it appears within the next second at the hips' position.
		Assert.Null(GameObject.Find("Money(Clone)"));
		Host.Run(1); var m = GameObject.Find("Money(Clone)"); Assert.Equal(c.BindHips.position, m.transform.position);
		// Not counted by the spawner: the body stays, the money still drops.
		m.name = "x"; var d = Cit(); SpawnWithMaxLimit.SpawnMax = 0; d.SendMessage("Shoot_Gun"); d.SendMessage("Shoot_Gun");
		// The first money clone was renamed, so this Find meets only the one d dropped.
		Host.Run(6.1f); Assert.True(d.gameObject.activeSelf); Assert.NotNull(GameObject.Find("Money(Clone)"));
	}

	[Fact]
	public void R2ReroutesARunningCitizenByItsPathNameAndR3MakesItFlee()
	{
		// 1 is the value firing a loaded gun sets (see GunTests); the R2 contact resets it to 0.
		World(); var c = Cit(); Fist_To_Citizen.run = 1;
		c.SendMessage("OnTriggerStay", Col("R2"));
		// R2 moves the citizen from path 1 onto Alt[2], the third alternate, while PathNo still
		// reads 1.
		Assert.Equal("1", c.PathNo); Assert.Same(Alt[2], c.SpMove.pathContainer); Assert.Equal(0, Fist_To_Citizen.run);
		Assert.Equal("SaveMe", Anim(c)); Assert.Equal(5, c.Citizen_NVM.speed);
		// Speed goes from 5 to 1.5 after a second, then to 1.6 after another 4.1 s.
		Host.Run(1); Assert.Equal("Walk3", Anim(c)); Assert.Equal(1.5f, c.Citizen_NVM.speed);
		Host.Run(4.1f); Assert.Equal(1.6f, c.Citizen_NVM.speed);
		// R3 makes it flee without a new path and clears runType2 until the walk resumes about
		// five seconds later.
		Fist_To_Citizen.run = 1; c.SendMessage("OnTriggerStay", Col("R3"));
		Assert.Equal("SaveMe", Anim(c)); Assert.Equal(5, c.Citizen_NVM.speed); Assert.False(c.PST_Fighter.runType2);
		Host.Run(5.04f); Assert.Equal("Walk3", Anim(c)); Assert.True(c.PST_Fighter.runType2);
	}

	[Fact]
	public void RagdollStartsKinematicDropsCollidersWhileInACarAndBleedsOnDefaultLayerHits()
	{
		World(); var c = Cit(); var r = c.MyRgdControl; var caps = c.GetComponent<CapsuleCollider>();
		Assert.True(c.BindHips.GetComponent<Rigidbody>().isKinematic);
		// The citizen's own capsule is off while assign_car_fist is set and back on a frame after
		// it clears.
		Get_PlayerCar.assign_car_fist = true; Host.Frame(); Assert.False(caps.enabled);
		Get_PlayerCar.assign_car_fist = false; Host.Frame(); Assert.True(caps.enabled);
		// A hit from a layer 9 object spawns no blood; a hit from a default-layer object spawns
		// BloodFX at the ragdoll's position.
		var wall = Obj("Wall"); wall.layer = 9; r.SendMessage("OnCollisionEnter", new Collision(wall));
		Assert.Null(GameObject.Find("BloodFX(Clone)"));
		r.SendMessage("OnCollisionEnter", new Collision(Obj("Road")));
		Assert.Equal(r.transform.position, GameObject.Find("BloodFX(Clone)").transform.position);
	}

	[Fact]
	public void TouchKillStopsACitizenAndKillsItFromFiveMetresPerSecond()
	{
		World(); var c = Cit(); var d = Cit();
		// Both Touch_Kill parts share one Rigidbody, so each velocity set below applies to both.
		var tk = Add<Touch_Kill>("Feet", Player); var rb = tk.MyRigidBdy = tk.gameObject.AddComponent<Rigidbody>();
		var car = Add<Touch_Kill>("Bumper", Obj("Car")); car.MyRigidBdy = rb; Host.Frame();
		// The velocity's magnitude decides: (0,3,3.9) gives about 4.92, under 5, so the citizen
		// only stops and walks on after the exit; (0,3,4) gives exactly 5 and kills.
		rb.velocity = new Vector3(0, 3, 3.9f); tk.SendMessage("OnTriggerEnter", C(c));
		Assert.Equal("Idle", Anim(c)); Assert.False(c.Kill);
		tk.SendMessage("OnTriggerExit", C(c)); Assert.Equal("Walk3", Anim(c));
		rb.velocity = new Vector3(0, 3, 4); tk.SendMessage("OnTriggerEnter", C(c));
		Assert.True(c.Kill && c.CitizenBlood.activeSelf); Assert.Equal(1, Active_Gun.Crime_Rate);
		// The bumper kill leaves no blood and Crime_Rate stays at 1.
		car.SendMessage("OnTriggerEnter", C(d));
		Assert.True(d.Kill); Assert.False(d.CitizenBlood.activeSelf); Assert.Equal(1, Active_Gun.Crime_Rate);
	}

	[Fact]
	public void InstantDeathArmsInACarAndAfterCarKills()
	{
		World(); var c = Cit(); var i = Add<Instant_Death>("Box", c.gameObject); i.FTC = c;
		(i.Bxc = i.gameObject.AddComponent<BoxCollider>()).enabled = false;
		// The box stays disabled after a frame and turns on once assign_car_fist is set.
		Host.Frame(); Assert.False(i.Bxc.enabled);
		Get_PlayerCar.assign_car_fist = true; Host.Frame(); Assert.True(i.Bxc.enabled);
		// A Car-tagged contact does nothing; an AfterCar one kills and raises Crime_Rate.
		i.SendMessage("OnTriggerEnter", Col("Car")); Assert.False(c.Kill);
		i.SendMessage("OnTriggerEnter", Col("AfterCar")); Assert.True(c.Kill); Assert.Equal(1, Active_Gun.Crime_Rate);
	}

	[Fact]
	public void PowerKickOpensItsSphereAfterThePressAndFlingsCitizensAndCars()
	{
		World(); var c = Cit(); var k = Add<Kick_Active>("Leg", Player); var sp = k.SpColl = k.gameObject.AddComponent<SphereCollider>();
		sp.enabled = false; var car = Obj("Car").AddComponent<Rigidbody>(); car.isKinematic = true;
		var body = Obj("Body", car.gameObject).AddComponent<BoxCollider>(); Host.Frame();
		// With the button held, the sphere is still closed at 0.3 s and open by 0.34 s.
		ControlFreak2.CF2Input.SetButton("PowerKick", true); Host.Run(0.3f); Assert.False(sp.enabled);
		Host.Run(0.04f); Assert.True(sp.enabled);
		// The car is flung at once, while the citizen's animation stops at once but its hips gain
		// upward and forward velocity only 0.3 s later.
		k.SendMessage("OnTriggerEnter", body); k.SendMessage("OnTriggerEnter", C(c));
		Assert.False(c.MyAnim.enabled); Assert.True(car.velocity.y > 0 && car.velocity.z > 0);
		var hips = c.BindHips.GetComponent<Rigidbody>(); Assert.Equal(Vector3.zero, hips.velocity);
		Host.Run(0.3f); Assert.True(hips.velocity.y > 0 && hips.velocity.z > 0);
		// The sphere is closed again 0.84 s after the press, and the flung citizen is gone by 5.34
		// s.
		Host.Run(0.2f); Assert.False(sp.enabled);
		Host.Run(4.5f); Assert.False(c.gameObject.activeSelf);
	}

	[Fact]
	public void PowerPunchWidensAndUntagsTheFistWhileOnAndFlingsCitizens()
	{
		World(); var c = Cit(); var f = Obj("Fist"); f.tag = "PlayerFist";
		var pp = f.AddComponent<Power_Punch>(); var s = pp.MySphere = f.AddComponent<SphereCollider>(); Host.Frame();
		// While Power_Punch is enabled the fist loses its PlayerFist tag and its radius is 0.1;
		// disabling it restores the tag and a radius of 0.05.
		Assert.Equal("Untagged", f.tag); Assert.Equal(0.1f, s.radius);
		pp.SendMessage("OnTriggerEnter", C(c)); Assert.False(c.MyAnim.enabled);
		// Unlike the kick, the hips fly up with negative z.
		var hips = c.BindHips.GetComponent<Rigidbody>(); Host.Run(0.22f); Assert.True(hips.velocity.y > 0 && hips.velocity.z < 0);
		pp.enabled = false; Assert.Equal("PlayerFist", f.tag); Assert.Equal(0.05f, s.radius);
	}

	[Fact]
	public void AFightingCitizenPunchesThePlayerWithinReachThroughHitPlayerAndChasesBeyond()
	{
		// A Type2 citizen's fight trigger is armed within 0.12 s of being punched.
		World(); var c = Cit(true); var t = c.PST_Fighter; var pc = C(Player); var hand = c.GetComponentInChildren<Hit_Player>();
		c.SendMessage("OnTriggerEnter", Col("PlayerFist")); Host.Run(0.12f);
		// One metre away the citizen attacks, and the hand hit takes the player's health from 100
		// to 90.
		Player.transform.position = c.transform.position + Vector3.forward; t.SendMessage("OnTriggerStay", pc);
		Assert.Equal("Attack_One", Anim(c)); Assert.True(Hit_Player.NewFist);
		Host.Frame(); Assert.True(hand.SpCol.enabled);
		hand.SendMessage("OnTriggerEnter", pc); Assert.Equal(90, Player.GetComponent<Opsive.ThirdPersonController.Health>().CurrentHealth);
		// At four metres, after two trigger stays, the citizen plays Chasing at speed 3 with the
		// player's position as destination.
		Player.transform.position += Vector3.forward * 3; t.SendMessage("OnTriggerStay", pc); t.SendMessage("OnTriggerStay", pc);
		Assert.Equal("Chasing", Anim(c)); Assert.Equal(3, c.Citizen_NVM.speed); Assert.Equal(Player.transform.position, c.Citizen_NVM.destination);
		t.SendMessage("OnTriggerExit", pc); Assert.Equal("Walk3", Anim(c)); Assert.Equal(1.8f, c.Citizen_NVM.speed);
		// Leaving the citizen's own trigger turns the hand collider off a frame later and resets
		// Hit_Player.Hit to 0.
		c.SendMessage("OnTriggerExit", pc); Host.Frame(); Assert.False(hand.SpCol.enabled); Assert.Equal(0, Hit_Player.Hit);
		// With the player not grounded the citizen idles instead of attacking or chasing.
		Player.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController>().Grounded = false;
		t.SendMessage("OnTriggerStay", pc); Assert.Equal("Idle", Anim(c));
	}

	[Fact]
	public void TheSplineFighterPunchesWithinReachStepsInAfterAndWalksBackToItsWaypoint()
	{
		World();
		// onStart off lets the added splineMove on path 1 drive this citizen; the
		// PoliceShootTrigger1 with a Pos2 point one metre ahead is added before spawning.
		var c = Cit(true, false, p => { p.GetComponent<navMove>().onStart = false; p.AddComponent<splineMove>().pathContainer = GameObject.Find("1").GetComponent<PathManager>(); var t1 = Add<PoliceShootTrigger1>("T1", p); (t1.Pos2 = Obj("Pos2", t1.gameObject)).transform.localPosition = Vector3.forward; });
		var t = c.GetComponentInChildren<PoliceShootTrigger1>(); var s = c.GetComponent<splineMove>(); var pc = C(Player);
		t.MainCheck = true; // nothing in the game arms it
		Player.transform.position = c.transform.position + Vector3.forward; t.SendMessage("OnTriggerStay", pc);
		// In reach the spline fighter attacks and sets retrn; two metres out it walks at spline
		// speed 1.5.
		Assert.Equal("Attack_One", Anim(c)); Assert.True(Hit_Player.NewFist && c.retrn);
		Player.transform.position += Vector3.forward; t.SendMessage("OnTriggerStay", pc); t.SendMessage("OnTriggerStay", pc);
		Assert.Equal("Walk3", Anim(c)); Assert.Equal(1.5f, s.speed);
		t.SendMessage("OnTriggerExit", pc); Host.Frame(); Assert.False(t.MainCheck); Assert.True(c.retrn);
		// After five seconds in 0.0333 s steps it has walked back: retrn is cleared and MainCheck
		// set again.
		Host.Run(5, 0.0333f); Assert.True(t.MainCheck); Assert.False(c.retrn);
	}

	[Fact]
	public void CitizensGoBackToThePool80UnitsAwayOrLeavingTheSpawnZoneButNotWhileDying()
	{
		// A SpawnCh exit sends the citizen back at once and drops SpawnMax to 0.
		World(); var c = Cit(); c.SendMessage("OnTriggerExit", Col("SpawnCh"));
		Assert.False(c.gameObject.activeSelf); Assert.Equal(0, SpawnWithMaxLimit.SpawnMax);
		// With citizens near the spawn point at z=10, the player at z=85 is about 75 units away
		// and at z=95 about 85, either side of 80; the dying e stays, so SpawnMax goes from 2 to
		// 1.
		var d = Cit(); var e = Cit(); e.Police_Hit(); Player.transform.position = new Vector3(0, 0, 85); Host.Frame();
		Assert.True(d.gameObject.activeSelf);
		Player.transform.position = new Vector3(0, 0, 95); Host.Frame();
		Assert.False(d.gameObject.activeSelf); Assert.True(e.gameObject.activeSelf); Assert.Equal(1, SpawnWithMaxLimit.SpawnMax);
	}
}
