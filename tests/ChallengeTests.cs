// Daily challenges: the daily draw of three tasks, the collect rewards, and the play that
// completes a task.
using System;
using System.Linq;
using I2.Loc;
using Opsive.ThirdPersonController;
using PathologicalGames;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests : Scene
{
	/// <summary>
	/// Formatted as yyyy/MM/dd, the form compared with Chlng_Date.
	/// </summary>
	static readonly string today = DateTime.Today.ToString("yyyy/MM/dd");

	// The challenge panel: three task texts, three collect animations (off) and the collect
	// buttons, each original shown and its duplicate hidden.
	static Daily_Challenge Panel()
	{
		var d = Add<Daily_Challenge>();
		d.Daily_Tasks = new Text[3];
		d.Collect_Anim = new Animation[3];
		for (int i = 0; i < 3; i++)
		{
			d.Daily_Tasks[i] = Add<Text>("Task", d.gameObject);
			// Localize lets the tests check that each task's Term matches its text.
			d.Daily_Tasks[i].gameObject.AddComponent<Localize>();
			d.Collect_Anim[i] = Add<Animation>("Collect", d.gameObject);
			d.Collect_Anim[i].enabled = false;
			// The six buttons are set by field name through reflection, so fields named
			// Org_CollectBtn1 to 3 and Dup_CollectBtn1 to 3 must exist; for a missing one GetField
			// returns null and the SetValue call throws.
			typeof(Daily_Challenge).GetField("Org_CollectBtn" + (i + 1)).SetValue(d, Obj("Org", d.gameObject));
			typeof(Daily_Challenge).GetField("Dup_CollectBtn" + (i + 1)).SetValue(d, Obj("Dup", d.gameObject, false));
		}
		return d;
	}

	static void Today(params int[] tasks)
	{
		// Marks today as drawn and saves the task numbers for positions 0 to 2; it needs at least
		// three arguments.
		PlayerPrefs.SetString("Chlng_Date", today);
		for (int i = 0; i < 3; i++) PlayerPrefs.SetInt("TodaysChlnge_F" + i, tasks[i]);
	}

	static int[] Picked() { return Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("TodaysChlnge_F" + i)).ToArray(); }

	/// <summary>
	/// The state of task n: 0 means free and -1 means finished.
	/// </summary>
	static int Slot(int n) { return PlayerPrefs.GetInt(n + "_F_M"); }

	[Fact]
	public void NewDayDrawsThreeDistinctTasksAndClosesDuplicates()
	{
		Add<Task_List>();
		// An old date forces a new draw, and Dup_Open2 set to 1 plus a paused time scale show what
		// the draw resets.
		PlayerPrefs.SetString("Chlng_Date", "2000/01/01");
		PlayerPrefs.SetInt("Dup_Open2", 1);
		Time.timeScale = 0;
		var d = Panel();
		Host.Frame();

		var picked = Picked();
		Assert.Equal(3, picked.Distinct().Count());
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(Task_List.Instance.Get_New_Task(picked[i] + "_F_M"), d.Daily_Tasks[i].text);
			Assert.Equal(d.Daily_Tasks[i].text, d.Daily_Tasks[i].GetComponent<Localize>().Term);
		}
		Assert.Equal(today, PlayerPrefs.GetString("Chlng_Date"));
		Assert.All(Enumerable.Range(0, 10), n => Assert.Equal(0, Slot(n))); // picked slots free again
		Assert.All(new[] { 1, 2, 3 }, i => Assert.Equal(-1, PlayerPrefs.GetInt("Dup_Open" + i)));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DrawSkipsFinishedTasksAndLeavesUnfilledPositions()
	{
		Add<Task_List>();
		// Eight of the ten tasks are finished, leaving only 4 and 8, so only two positions get a
		// task; the third is never saved and its text stays empty.
		foreach (int n in new[] { 0, 1, 2, 3, 5, 6, 7, 9 }) PlayerPrefs.SetInt(n + "_F_M", -1);
		var d = Panel();
		Host.Frame();

		Assert.Equal(new[] { 4, 8 }, Picked().Take(2).OrderBy(n => n));
		Assert.False(PlayerPrefs.HasKey("TodaysChlnge_F2"));
		Assert.Equal("", d.Daily_Tasks[2].text);
		Assert.Equal(new[] { -1, -1, -1, -1, 0, -1, -1, -1, 0, -1 }, Enumerable.Range(0, 10).Select(Slot));
	}

	[Fact]
	public void SameDayShowsSavedTasksAndArmedRewards()
	{
		Add<Task_List>();
		Today(3, 7, 9);
		// Anim_1 at -1 arms the first reward, and Dup_Open3 at 1 swaps the third button for its
		// duplicate.
		PlayerPrefs.SetInt("Anim_1", -1);
		PlayerPrefs.SetInt("Dup_Open3", 1);
		var d = Panel();
		Host.Frame();

		Assert.Equal(new[] { "Blast 2 Traffic Ambulance", "Blast 3 Traffic Bus", "Blast 3 Police Car" }, d.Daily_Tasks.Select(t => t.text));
		Assert.Equal(new[] { 3, 7, 9 }, Picked());
		Assert.Equal(new[] { true, false, false }, d.Collect_Anim.Select(a => a.enabled));
		Assert.Equal(new[] { true, true, false, false, false, true }, new[] { d.Org_CollectBtn1, d.Org_CollectBtn2, d.Org_CollectBtn3, d.Dup_CollectBtn1, d.Dup_CollectBtn2, d.Dup_CollectBtn3 }.Select(b => b.activeSelf));

		// CheckAndStart(7) arms Anim_2, since task 7 sits at position 2. Collecting reward 1
		// leaves Anim_1 at -1, and on reopening the first button shows its duplicate.
		d.CheckAndStart(7);
		d.Coll_1_1();
		Assert.Equal(new[] { -1, -1, 0 }, new[] { 1, 2, 3 }.Select(i => PlayerPrefs.GetInt("Anim_" + i)));

		UnityEngine.Object.Destroy(d.gameObject); // the panel opens again
		Host.Frame();
		d = Panel();
		Host.Frame();
		Assert.Equal(new[] { true, true, false }, d.Collect_Anim.Select(a => a.enabled));
		Assert.Equal(new[] { false, true, false, true, false, true }, new[] { d.Org_CollectBtn1, d.Org_CollectBtn2, d.Org_CollectBtn3, d.Dup_CollectBtn1, d.Dup_CollectBtn2, d.Dup_CollectBtn3 }.Select(b => b.activeSelf));
	}

	// The play area around a challenge: the player, the police that crimes call, citizens and cars.
	static Fist_To_Citizen Citizen()
	{
		// A citizen with the parts Fist_To_Citizen uses; Host.Wake runs only after all of them are
		// attached.
		var c = Add<Fist_To_Citizen>("Citizen");
		var g = c.gameObject;
		c.CitizenBlood = Obj("Blood", g, false);
		c.MyAudioSource = g.AddComponent<AudioSource>();
		c.MyAnim = g.AddComponent<Animation>();
		c.SpMove = g.AddComponent<navMove>();
		c.Citizen_NVM = g.AddComponent<NavMeshAgent>();
		c.MyRgdControl = g.AddComponent<RagdollScript>();
		c.DiffDeathSound = new[] { new AudioClip("Death", 1) };
		g.AddComponent<CapsuleCollider>();
		g.AddComponent<Rigidbody>();
		Host.Wake();
		return c;
	}

	static Car_Health Car(string name)
	{
		// The root name is what differs between task kinds: Ambulance, Bus, Limo or Police.
		var car = Obj(name);
		var h = Add<Car_Health>("Body", car);
		h.MyParent = car;
		h.Blast_Obj_Car = Host.Prefab("Blast");
		h.SmokeParticle = Obj("Smoke", car, false);
		Host.Wake();
		return h;
	}

	[Theory]
	[InlineData(0, 4)] // gun kills
	[InlineData(1, 2)] // punch kills
	[InlineData(2, 3)] // kicks
	[InlineData(3, 2)] // ambulances
	[InlineData(7, 3)] // buses
	[InlineData(8, 2)] // limos
	[InlineData(9, 3)] // police cars
	[InlineData(6, 52)] // 1 s frames of rope: the 52nd checks the 51 s before it
	public void PlayCompletesTodaysTaskAndArmsItsReward(int task, int count)
	{
		Add<Task_List>();
		// The tested task is put first, so its reward is Anim_1; tasks 4 and 5 fill the other
		// positions.
		Today(task, 4, 5);
		Panel();
		Add<Get_PlayerCar>().MainPlayer = Obj("Player");
		Add<SpawnPool>("PoliceRCC");
		Add<Police_Spawner>().PoliceCar = Host.Prefab("PoliceCar").transform;
		Add<Police_Stars>().Stars = new GameObject[0];
		var kick = Add<Kick_Active>();
		kick.SpColl = kick.gameObject.AddComponent<SphereCollider>();
		var stamina = Add<Player_Stamina>();
		stamina.MainPlayer = Obj("Body");
		stamina.MainPlayerHlth = stamina.gameObject.AddComponent<CharacterHealth>();
		stamina.Stamina_Slider = stamina.gameObject.AddComponent<Slider>();
		stamina.Stamina_Slider.maxValue = 100;
		stamina.Stamina_Slider.value = 100;
		var rope = Add<Dec_Stamina>();
		rope.MyRgdc = rope.gameObject.AddComponent<RigidbodyCharacterController>();
		rope.MyRgdc.Grounded = false;
		rope.RopeThrowBtn = rope.JumpBtn = rope.KickBtn = Obj("Buttons");
		var fist = Obj("Fist").AddComponent<BoxCollider>();
		fist.tag = "PlayerFist";
		// Damage of 100 makes every shot or punch a kill in one hit.
		PlayerPrefs.SetInt("BulletDamage", 100);
		PlayerPrefs.SetInt("PunchDamageAmnt", 100);
		Host.Frame();
		// Ability 5 starts before play; task 6 counts the time it runs, one 1 s frame per loop
		// pass.
		rope.MyRgdc.Abilities[5].StartAbility();
		if (task == 0) Citizen().SendMessage("OnTriggerEnter", fist); // the other weapon's kill doesn't count
		if (task == 1) Citizen().SendMessage("Shoot_Gun");

		for (int i = 1; i <= count; i++)
		{
			// Before each step the task is still open and no reward is armed; only after count
			// steps do the slot and Anim_1 both become -1.
			Assert.False(PlayerPrefs.HasKey("Anim_1"));
			Assert.NotEqual(-1, Slot(task));
			if (task == 0) Citizen().SendMessage("Shoot_Gun");
			if (task == 1) Citizen().SendMessage("OnTriggerEnter", fist);
			if (task == 2) kick.SendMessage("OnTriggerEnter", Citizen().GetComponent<Collider>());
			// A fresh car each pass, its name matching the task.
			if (task == 3 || task == 7 || task == 8) Car(task == 3 ? "Ambulance" : task == 7 ? "Bus" : "Limo").SendMessage("Shoot_Gun");
			if (task == 9) Car("Police").SendMessage("Shoot_Gun_P");
			if (task == 6) Host.Frame(1);
		}
		Assert.Equal(-1, Slot(task));
		Assert.Equal(-1, PlayerPrefs.GetInt("Anim_1"));
	}
}
