/*
 * Checks one HUD or scene helper per test, each placed on a bare object with only the fields it
 * touches and then moved on by frames, the clock or trigger messages. The expected timings, sizes,
 * offsets and sweep limits are fixed numbers taken from what these helpers produce.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : Scene
{
	[Fact]
	public void LevelStartUpTurnsOnInStages()
	{
		var t = Add<tmp_>();
		// Each GameObject field of tmp_ gets an inactive object named after the field, and On
		// reads that field back by name.
		var f = typeof(tmp_).GetFields().Where(x => x.FieldType == typeof(GameObject)).ToList();
		foreach (var x in f) x.SetValue(t, Obj(x.Name, null, false));
		bool On(string n) { return ((GameObject)typeof(tmp_).GetField(n).GetValue(t)).activeSelf; }
		string[] late = { "Citizen_SpawnLoc", "TrafficSignals", "CarSpawner" };
		// The first frame turns on 17 objects but none of the three late ones; citizens and
		// signals follow 5 s later, and the car spawner 3 s after them.
		Host.Frame();
		Assert.Equal(17, f.Count(x => On(x.Name)));
		Assert.DoesNotContain(late, On);
		Host.Frame(4.9f);
		Assert.DoesNotContain(late, On);
		Host.Frame(0.1f);
		Assert.True(On(late[0]) && On(late[1]) && !On(late[2]));
		Host.Frame(2.9f);
		Assert.False(On(late[2]));
		Host.Frame(0.1f);
		Assert.True(On(late[2]));
	}

	[Fact]
	public void ExtraCanvasClosesAndResetsOnFootOrInCar()
	{
		var car = Add<Get_PlayerCar>();
		car.MainPlayer = Obj("player");
		var rcc = car.RCC_Canvas = Obj("rcc");
		var cv = Add<CanVas_OverLap>().Cf_CanVsObj = Add<Canvas>();
		Host.Wake();
		var o = CanVas_OverLap.Instance;
		// With the player active, closing turns off the overlap canvas and leaves RCC on; with the
		// player inactive it keeps the canvas and hides RCC instead, and reset restores whichever
		// one was closed.
		o.Close_ExtraCnVs();
		Assert.True(!cv.enabled && rcc.activeSelf);
		o.Reset_ExtraCnVs();
		Assert.True(cv.enabled);
		car.MainPlayer.SetActive(false);
		o.Close_ExtraCnVs();
		Assert.True(cv.enabled && !rcc.activeSelf);
		o.Reset_ExtraCnVs();
		Assert.True(rcc.activeSelf);
	}

	[Fact]
	public void ButtonScalesByTheSmallerRatio()
	{
		var p = Add<RectTransform>();
		p.sizeDelta = new Vector2(516, 600);
		var b = Add<BTScale>();
		var r = b.gameObject.AddComponent<RectTransform>();
		b.parentsize = p;
		b.realwidth = 200;
		b.realheight = 100;
		// A 200 by 100 button ends at 100 by 50 under a 516 by 600 parent, and at the same size
		// under a 2064 by 300 parent.
		Host.Frame();
		Assert.Equal(new Vector2(100, 50), r.sizeDelta);
		p.sizeDelta = new Vector2(2064, 300);
		Host.Frame();
		Assert.Equal(new Vector2(100, 50), r.sizeDelta);
	}

	[Fact]
	public void SmallHelpersHideShowAndPin()
	{
		var cross = Obj("cross");
		var d = Add<Disable_Spidy>();
		d.Spidy_Crosshair = cross;
		var tagged = Obj("tagged");
		var me = Add<MeshRenderer>();
		var o = Add<On_Off>();
		o.TagObj = tagged;
		o.Comp_Tag = "Player";
		o.Me = me;
		var s = Add<Stretching>();
		s.transform.localPosition = new Vector3(1, 2, 3);
		// While active, Disable_Spidy hides the crosshair, and it shows it again once disabled;
		// On_Off enables its renderer after the watched object gets the Player tag; Stretching
		// puts back the local position it had at start.
		Host.Frame();
		Assert.False(cross.activeSelf || me.enabled);
		d.gameObject.SetActive(false);
		tagged.tag = "Player";
		s.transform.localPosition = Vector3.zero;
		Host.Frame();
		Assert.True(cross.activeSelf && me.enabled);
		Assert.Equal(new Vector3(1, 2, 3), s.transform.localPosition);
	}

	[Fact]
	public void SoundSpreadSweepsUpAndDown()
	{
		var s = Add<ThreeD_SoundEfct>();
		var a = s.BgSound = s.gameObject.AddComponent<AudioSource>();
		float max = 0, min = 999;
		bool rose = false;
		for (int i = 0; i < 2500; i++)
		{
			Host.Frame();
			// Records the peak spread while scnd is set and the lowest spread after it clears; any
			// later rise proves that the sweep turns back up.
			if (s.scnd) max = Mathf.Max(max, a.spread);
			else if (max > 0 && a.spread < min) min = a.spread;
			else if (max > 0) rose = true;
		}
		Assert.InRange(max, 357f, 359f);
		Assert.InRange(min, 4f, 5f);
		Assert.True(rose);
	}

	[Fact]
	public void WaterScrollsOnPlaneAndWhilePlayerIsInside()
	{
		var plane = Add<MeshRenderer>("Plane");
		plane.material.mainTextureOffset = new Vector2(0.5f, 0);
		plane.gameObject.AddComponent<Water_Flow>();
		var pool = Add<MeshRenderer>("Pool");
		pool.gameObject.AddComponent<Water_Flow>();
		var pl = Add<BoxCollider>();
		pl.tag = "Player";
		var other = Add<BoxCollider>();
		// The object named Plane scrolls by itself, with 1 s moving its offset from (0.5, 0) to
		// (0.6, 0.1).
		Host.Frame(1f);
		Assert.Equal(new Vector2(0.6f, 0.1f), plane.material.mainTextureOffset);
		// Pool ignores other colliders and scrolls only between a Player enter and exit: one
		// second inside gives (0.1, 0.1), and the second after the exit adds nothing.
		pool.SendMessage("OnTriggerEnter", other);
		Host.Frame(1f);
		Assert.Equal(Vector2.zero, pool.material.mainTextureOffset);
		pool.SendMessage("OnTriggerEnter", pl);
		Host.Frame(1f);
		pool.SendMessage("OnTriggerExit", pl);
		Host.Frame(1f);
		Assert.Equal(new Vector2(0.1f, 0.1f), pool.material.mainTextureOffset);
	}

	[Fact]
	public void TriggerSoundPlaysForPlayerWhenOn()
	{
		var es = Add<Extra_Sounds>();
		var src = es.FromRunning_PlayArea = es.gameObject.AddComponent<AudioSource>();
		var t = Add<sound_When_Trigger>();
		var clip = t.MyClips = new AudioClip("c", 1);
		var pl = Add<BoxCollider>();
		pl.tag = "Player";
		var other = Add<BoxCollider>();
		// The clip goes through Extra_Sounds' source as a one-shot, and only for a Player collider
		// while Sound_On is set, so exactly one play is recorded.
		Host.Wake();
		t.SendMessage("OnTriggerEnter", pl);
		t.Sound_On = true;
		t.SendMessage("OnTriggerEnter", other);
		Assert.Empty(src.playedOneShots);
		t.SendMessage("OnTriggerEnter", pl);
		Assert.Equal(new[] { clip }, src.playedOneShots);
	}
}
