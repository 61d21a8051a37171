/*
 * Tests entering, leaving, damaging and repairing cars, plus small world scripts tested one by
 * one. Cars() builds the player rig, a car prefab whose body child holds Car_Health, the
 * Get_PlayerCar fields in Pc, the exit script Out and a police pool and spawner, then runs a
 * frame. Spawn copies the prefab, and Enter drives a copy of it. The tests then read player,
 * camera, canvas and minimap state, the health left after each hit, and the timers of blasts,
 * projectiles and a street light.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class CarTests : PlayerRig
{
	/// <summary>
	/// Spawn instantiates this prefab, and entering a car drives a copy of it, since it is the only
	/// entry of All_PlayerCars.
	/// </summary>
	GameObject Pre;
	Car_Out Out;

	void Cars()
	{
		Build();
		Pre = Host.Prefab("Car"); Pre.AddComponent<RCC_CarControllerV3>();
		// Car_Health's MyParent is set to the prefab root. Its smoke starts inactive, and
		// Blast_Obj_Car is the prefab whose clone Blast() looks for.
		var h = Obj("body", Pre).AddComponent<Car_Health>();
		h.MyParent = Pre; h.SmokeParticle = Obj("smoke", h.gameObject, false); h.Blast_Obj_Car = Host.Prefab("Blast");
		Pc.All_PlayerCars = new[] { Pre.transform };
		Pc.Player_MainCam = Obj("cam"); Pc.MainCanvas = Obj("ui"); Pc.CarEnter_Btn = Obj("in");
		Pc.RCC_Camera = Off(); Pc.RCC_Camera_sc = Pc.RCC_Camera.AddComponent<RCC_Camera>(); Pc.RCC_Canvas = Off();
		// The exit script lives on the inactive RCC canvas and shares Pc's RCC camera script.
		Out = Pc.RCC_Canvas.AddComponent<Car_Out>(); Out.CarOut_Btn = Off(); Out.Rcc_Cam_Sc = Pc.RCC_Camera_sc; Out.Get_PCAR = Pc;
		// The PoliceRCC pool, the spawner and a single police star let crimes call the police, as
		// ShotCarBlastsCallsPoliceNotOnLayer12 checks.
		Add<SpawnPool>("PoliceRCC"); Add<Police_Spawner>().PoliceCar = Host.Prefab("Cop").transform; Add<Police_Stars>().Stars = new[] { Off() };
		Host.Frame();
	}

	/// <summary>
	/// Enters from a fresh parked object with car index 0 and health 60, runs 0.6 s and returns the
	/// driven car.
	/// </summary>
	Transform Enter() { Pc.Active_PlayerCar(Obj("parked"), 0, 60); Host.Run(0.6f); return Pc.Currnt_Car; }
	static Car_Health Hc(Component car) => car.GetComponentInChildren<Car_Health>();
	Transform Spawn() => ((GameObject)Object.Instantiate(Pre)).transform;
	/// <summary>
	/// Renames the blast it finds, so the next call only finds a newer one; a found object converts
	/// to true and a missing one to false.
	/// </summary>
	static bool Blast() { var b = GameObject.Find("Blast(Clone)"); if (b) b.name = "seen"; return b; }

	[Fact]
	public void EnteringAParkedCarDrivesAFreshCopy()
	{
		PlayerPrefs.SetInt("CarSpeed", 150); PlayerPrefs.SetInt("CarTorque", 900);
		Cars();
		var parked = Obj("parked"); parked.transform.position = new Vector3(10, 0, 5);
		Pc.Active_PlayerCar(parked, 0, 60);
		var car = Pc.Currnt_Car; var rc = car.GetComponent<RCC_CarControllerV3>();
		// The copy stands 1 above the parked object, (10, 0, 5) to (10, 1, 5). It takes speed 150
		// and torque 900 from the prefs and health 60 from the third argument.
		Equal(("Car(Clone)", new Vector3(10, 1, 5), 150f, 900f, 60, "Player"),
			(car.name, car.position, rc.maxspeed, rc.engineTorque, Hc(car).Car_Hlth, car.tag));
		// While driving, the RCC camera follows the car, the player is the car's child and the
		// minimap targets the car; the walking player, main camera and canvases are off.
		True(Pc.RCC_Camera.activeSelf && Pc.RCC_Canvas.activeSelf && Pc.RCC_Camera_sc.playerCar == car
			&& P.transform.parent == car && bl_MiniMap.Instance.m_Target == car.gameObject);
		False(parked.activeSelf || P.activeSelf || Pc.Player_MainCam.activeSelf || Pc.MainCanvas.activeSelf
			|| Pc.CarEnter_Btn.activeSelf || CanVas_OverLap.Instance.Cf_CanVsObj.enabled);
	}

	[Fact]
	public void ExitButtonWhenSlowPlayerOutUpright()
	{
		Cars();
		var car = Enter();
		True(Out.CarOut_Btn.activeSelf);
		// Moving one unit per frame for two frames hides the exit button, and 0.04 s standing
		// still shows it again.
		for (int i = 0; i < 2; i++) { car.position += Vector3.right; Host.Frame(); }
		False(Out.CarOut_Btn.activeSelf);
		Host.Run(0.04f);
		True(Out.CarOut_Btn.activeSelf);
		// The car is yawed 90 and rolled 30. After exit the player is upright with world up and
		// takes only the yaw, so forward is Vector3.right.
		car.rotation = Quaternion.Euler(0, 90, 30);
		Out.CarExit_Btn();
		True(P.activeSelf && Pc.Player_MainCam.activeSelf && Pc.MainCanvas.activeSelf && CanVas_OverLap.Instance.Cf_CanVsObj.enabled);
		// Leaving also unparents the player, untags the car, disables its controller and gives the
		// minimap target back to the player.
		False(Pc.RCC_Canvas.activeSelf || Out.CarOut_Btn.activeSelf || car.GetComponent<RCC_CarControllerV3>().enabled);
		Equal((null, "Untagged", Vector3.up, Vector3.right, P), (P.transform.parent, car.tag, P.transform.up, P.transform.forward, bl_MiniMap.Instance.m_Target));
	}

	[Fact]
	public void TouchAndGetCarDrivesTheCarAgainAfterExit()
	{
		Cars();
		// Car_Enter on the prefab reaches every later Spawn.
		Pre.AddComponent<Car_Enter>();
		var parked = Spawn(); Hc(parked).Car_Hlth = 70; Pc.CarEnter_Btn.SetActive(false);
		var body = P.AddComponent<CapsuleCollider>();
		// The player's capsule entering the trigger shows the enter button; after the capsule
		// leaves, pressing GetCar changes nothing.
		parked.SendMessage("OnTriggerEnter", body);
		True(Pc.CarEnter_Btn.activeSelf);
		parked.SendMessage("OnTriggerExit", body);
		Btn("GetCar"); Btn("GetCar", false);
		True(parked.gameObject.activeSelf && P.activeSelf && !Pc.CarEnter_Btn.activeSelf);
		// Pressing GetCar while inside drives a new copy that keeps health 70, and hides the
		// parked car, the button and the player.
		parked.SendMessage("OnTriggerEnter", body); Btn("GetCar"); Btn("GetCar", false);
		var car = Pc.Currnt_Car;
		True(car != parked && car.CompareTag("Player") && Hc(car).Car_Hlth == 70 && !parked.gameObject.activeSelf && !Pc.CarEnter_Btn.activeSelf && !P.activeSelf);
		// After exit, the car just driven can be entered the same way and is again replaced by a
		// copy.
		Host.Run(0.6f); Out.CarExit_Btn();
		car.SendMessage("OnTriggerEnter", body); Btn("GetCar");
		True(Pc.Currnt_Car != car && Pc.Currnt_Car.CompareTag("Player") && !car.gameObject.activeSelf && !P.activeSelf);
	}

	[Fact]
	public void ReEnteringACarKeepsItsHealth()
	{
		Cars();
		var car = Spawn(); Hc(car).Car_Hlth = 40;
		// Get_SameCar drives this very object and keeps its health of 40, yet leaves Currnt_Car
		// null.
		Pc.Get_SameCar(car.gameObject);
		Equal((40, "Player", null, car, car), (Hc(car).Car_Hlth, car.tag, Pc.Currnt_Car, Pc.RCC_Camera_sc.playerCar, P.transform.parent));
		False(P.activeSelf || Pc.CarEnter_Btn.activeSelf);
	}

	[Fact]
	public void CarHitsSmokeOfferBlastRestart()
	{
		Cars();
		var car = Spawn(); var h = Hc(car);
		// Hits only count on a Player-tagged car, so the first rocket leaves 100. After tagging,
		// BigBlast takes 72 (100 to 28) and each Blt takes 7 (28 to 21 to 14).
		h.SendMessage("OnTriggerEnter", Col("Rocket"));
		Equal(100, h.Car_Hlth);
		car.tag = "Player";
		foreach (var (t, v) in new[] { ("BigBlast", 28), ("Blt", 21), ("Blt", 14) })
		{
			h.SendMessage("OnTriggerEnter", Col(t));
			Equal(v, h.Car_Hlth);
		}
		Host.Frame();
		True(h.SmokeParticle.activeSelf && Ad.CarHealth_Panel.activeSelf);
		// A rocket takes 52, from 14 to -38: the car is hidden, a blast spawns, and the Loading
		// scene follows between 2.9 and 3.1 s later.
		h.SendMessage("OnTriggerEnter", Col("Rocket"));
		Equal(-38, h.Car_Hlth);
		True(!car.gameObject.activeSelf && Blast());
		Host.Run(2.9f);
		NotEqual("Loading", SceneName());
		Host.Run(0.2f);
		Equal("Loading", SceneName());
	}

	[Fact]
	public void RepairRewardHealsThePlayersCar()
	{
		Cars();
		// Both cars are at 10, but only b's root is Player-tagged, so the repair flag heals b
		// alone to 100, turns off its smoke and is cleared.
		var a = Hc(Spawn()); var b = Hc(Spawn()); a.Car_Hlth = b.Car_Hlth = 10; b.MyParent.tag = "Player"; Host.Frame();
		True(b.SmokeParticle.activeSelf && Ad.CarHealth_Panel.activeSelf);
		GoogleMobileAdsDemoScript.CarRepaired = true; Host.Frame();
		Equal((10, 100), (a.Car_Hlth, b.Car_Hlth));
		False(b.SmokeParticle.activeSelf || GoogleMobileAdsDemoScript.CarRepaired);
	}

	[Fact]
	public void ShotCarBlastsCallsPoliceNotOnLayer12()
	{
		Cars();
		// At 60 per shot, health goes from 100 to 40, then -20 blasts the car, starts a crime,
		// lights the star and spawns a cop.
		PlayerPrefs.SetInt("BulletDamage", 60);
		var car = Spawn(); var h = Hc(car);
		h.SendMessage("Shoot_Gun");
		Equal(40, h.Car_Hlth);
		h.SendMessage("Shoot_Gun");
		True(!car.gameObject.activeSelf && Blast() && Active_Gun.Crime_Running && Police_Stars.Instance.Stars[0].activeSelf && GameObject.Find("Cop(Clone)"));
		// A car on layer 12 blasts as well but adds no crime, so Crime_Rate stays 1.
		var quiet = Hc(Spawn()); quiet.gameObject.layer = 12;
		quiet.SendMessage("Shoot_Gun"); quiet.SendMessage("Shoot_Gun");
		True(!quiet.MyParent.activeSelf && Blast() && Active_Gun.Crime_Rate == 1);
	}

	[Fact]
	public void PoliceCarToPoolTerroristCarBlasts()
	{
		Cars();
		PlayerPrefs.SetInt("BulletDamage", 100);
		// At 100 damage, Shoot_Gun_P despawns the pooled police car, so the pool hands the same
		// instance back. A terrorist car blasts but stays active, and Crime_Rate reads 1 after
		// both.
		var pool = PoolManager.Pools["PoliceRCC"];
		var cop = pool.Spawn(Pre.transform, Vector3.zero, Quaternion.identity);
		Hc(cop).SendMessage("Shoot_Gun_P");
		True(!cop.gameObject.activeSelf && Blast() && Active_Gun.Crime_Rate == 1);
		Equal(cop, pool.Spawn(Pre.transform, Vector3.zero, Quaternion.identity));
		var t = Spawn(); Hc(t).SendMessage("Shoot_Gun_TerroristCar");
		True(t.gameObject.activeSelf && Blast() && Active_Gun.Crime_Rate == 1);
	}

	[Fact]
	public void WaterSprayOrPlayerOut()
	{
		Cars();
		var car = Enter().gameObject;
		var w = car.AddComponent<Water_Emit>(); w.ParentObj = car; w.WaterEmits = new ParticleSystem[4];
		for (int i = 0; i < 4; i++) w.WaterEmits[i] = Add<ParticleSystem>();
		w.MainCollider = Obj("mc", car).AddComponent<MeshCollider>(); w.WheelColliders = Obj("wheels", car);
		// A trigger on layer 4, Unity's built-in Water layer.
		var water = Col("Untagged", 4);
		// Where riding on water is allowed, each of the four emitters gets 5 particles.
		w.CanRide_Water = true; w.SendMessage("OnTriggerStay", water);
		All(w.WaterEmits, e => Equal(5, e.particleCount));
		// Where it isn't, the player gets out, the wheel colliders turn off and the main collider
		// is lifted to local y 0.9; leaving the water restores both.
		w.CanRide_Water = false; w.CantRide = true; w.SendMessage("OnTriggerStay", water); Host.Run(0.1f);
		True(P.activeSelf && !w.WheelColliders.activeSelf && w.MainCollider.transform.localPosition.y == 0.9f);
		w.SendMessage("OnTriggerStay", Col()); Host.Run(0.1f);
		True(w.WheelColliders.activeSelf && w.MainCollider.transform.localPosition == Vector3.zero);
	}

	[Fact]
	public void BlastRemovesItselfAfter6Seconds()
	{
		var b = Add<BlastCarDestroyer>();
		// The blast object lasts 6 s: alive at 5.9 and gone by 6.1.
		Host.Run(5.9f);
		True(b);
		Host.Run(0.2f);
		False(b);
	}

	[Fact]
	public void TyreJumpsUpOnSpawn()
	{
		// After one frame the tyre, of mass 2, moves straight up at 5.
		var rb = Add<TyreBlast>().gameObject.AddComponent<Rigidbody>(); rb.mass = 2; Host.Frame();
		Equal(new Vector3(0, 5, 0), rb.velocity);
	}

	[Fact]
	public void ProjectileFliesAndDiesOnHitOrAfter2s()
	{
		var a = Add<Destroy_Self>(); a.gameObject.AddComponent<Rigidbody>();
		// Each projectile flies forward at 200; a dies on its collision and b after 2 s.
		var b = Add<Destroy_Self>(); var rb = b.gameObject.AddComponent<Rigidbody>(); Host.Frame();
		Equal(new Vector3(0, 0, 200), rb.velocity);
		a.SendMessage("OnCollisionEnter", new Collision(Obj("wall"))); Host.Run(1.8f);
		True(!a && b);
		Host.Run(0.2f);
		False(b);
	}

	[Fact]
	public void StreetLightFallsAndStandsAgain()
	{
		var l = Add<BrakeStrret_Light>(); l.MySelf = l.gameObject;
		var rb = l.Street_Rigi = l.gameObject.AddComponent<Rigidbody>(); rb.isKinematic = true;
		var home = l.transform.position = new Vector3(3, 0, 0); Host.Frame();
		// A plain collider does nothing, but one on layer 9 knocks the light over, making it
		// non-kinematic with an upward speed of 4.
		l.SendMessage("OnTriggerEnter", Col());
		True(rb.isKinematic);
		l.SendMessage("OnTriggerEnter", Col("Untagged", 9));
		True(!rb.isKinematic && rb.velocity == new Vector3(0, 4, 0));
		l.transform.position = Vector3.one; Host.Run(5);
		// A second hit comes 5 s later. The light stands again, kinematic at its start (3, 0, 0),
		// between 4.9 and 5.1 s after that hit.
		l.SendMessage("OnTriggerEnter", Col("Untagged", 9)); Host.Run(4.9f);
		False(rb.isKinematic);
		Host.Run(0.2f);
		True(rb.isKinematic && home == l.transform.position);
		// Once the light is standing, moving it and waiting 6 s leaves it where it was put.
		l.transform.position = Vector3.one; Host.Run(6);
		Equal(Vector3.one, l.transform.position);
	}

	[Fact]
	public void EnemySensorStopsTheBody()
	{
		var s = Add<Enemy_Sensor>(); var rb = s.MyRigd = s.gameObject.AddComponent<Rigidbody>(); rb.velocity = Vector3.one;
		// Only an Enemy-tagged trigger stops the body; a Police one leaves its velocity unchanged.
		s.SendMessage("OnTriggerEnter", Col("Police"));
		Equal(Vector3.one, rb.velocity);
		s.SendMessage("OnTriggerEnter", Col("Enemy"));
		Equal(Vector3.zero, rb.velocity);
	}

	[Fact]
	public void ColliderConcaveWhilePlayerTouches()
	{
		var c = Add<Convex_Off>(); var m = c.MeshConvex = c.gameObject.AddComponent<MeshCollider>(); m.convex = true;
		// Touching the player makes the mesh concave and leaving makes it convex again; other
		// objects change nothing.
		var p = new Collision(Col("Player").gameObject);
		c.SendMessage("OnCollisionStay", new Collision(Obj("x")));
		True(m.convex);
		c.SendMessage("OnCollisionStay", p);
		False(m.convex);
		c.SendMessage("OnCollisionExit", p);
		True(m.convex);
	}
}
