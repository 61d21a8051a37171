/*
 * Drives a fully wired player through health, stamina, sound and HUD behaviour and checks what the
 * game leaves in health values, slider values, panels, audio clips and scene names. Build writes
 * the starting health to PlayerPrefs before any component exists, adds the player's components and
 * the HUD objects, then runs one frame so everything has started before a test acts. Tests that
 * need the regen or stamina speeds save them before calling Build. Each test then presses CF2
 * buttons, sends collision messages or advances the clock, and reads the handles Build kept.
 */
using ControlFreak2;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

// The player as the play scene holds it, with its HUD: health, stamina, glide, rope and sounds.
public abstract class PlayerRig : Scene
{
	/// <summary>
	/// Every handle is reassigned on each Build, so a second Build in the same test replaces all of
	/// them.
	/// </summary>
	protected GameObject P, Jb, Alert; protected RigidbodyCharacterController C; protected CharacterHealth H; protected Rigidbody B;
	protected Slider St; protected Ads_Display Ad; protected Active_Gun G; protected Player_Stamina Ps; protected Dec_Stamina D;
	protected Extra_Sounds X; protected Fall_Down F; protected Throw_Rope R; protected Get_PlayerCar Pc; protected Camera Cm;
	protected TouchJoystick J; protected AudioSource Au;

	/// <summary>
	/// The collider is disabled, so only the OnCollisionEnter or OnTriggerEnter messages a test
	/// sends can reach the player's code.
	/// </summary>
	protected static Collider Col(string tag = "Untagged", int layer = 0)
	{
		var c = Add<BoxCollider>(); c.tag = tag; c.gameObject.layer = layer; c.enabled = false; return c;
	}
	/// <summary>
	/// Runs one frame after changing the button so per-frame code sees the new state; Btn(b)
	/// followed by Btn(b, false) makes one tap.
	/// </summary>
	protected static void Btn(string b, bool down = true) { CF2Input.SetButton(b, down); Host.Frame(); }
	protected static GameObject Off() => Obj("off", null, false);
	protected static string SceneName() => SceneManager.GetActiveScene().name;
	/// <summary>
	/// A 0 to 100 slider starting at v, used as both the health bar and the stamina bar.
	/// </summary>
	static Slider Bar(float v) { var s = Add<Slider>(); s.maxValue = 100; s.value = v; return s; }

	protected void Build(int health = 100, float stamina = 100)
	{
		// This is written before the health component is added, so the player starts at this
		// health, for example 50 in HealthStartsAtExtraHlthAndRegenerates.
		PlayerPrefs.SetInt("ExtraHlth", health);
		// The offer panels start inactive so tests can see exactly when one opens.
		Ad = Add<Ads_Display>(); Ad.Stamina_Panel = Off(); Ad.Health_Panel = Off(); Ad.CarHealth_Panel = Off();
		G = Add<Active_Gun>(); G.Fist_PlayerGun = new GameObject[0];
		Add<CanVas_OverLap>().Cf_CanVsObj = Add<Canvas>();
		Add<NextScene>(); Add<Task_List>();
		P = Obj("Player"); P.tag = "Player";
		C = P.AddComponent<RigidbodyCharacterController>(); H = P.AddComponent<CharacterHealth>(); B = P.AddComponent<Rigidbody>();
		// The wasted alert starts hidden and is kept in Alert so the death test can time when it
		// appears.
		var hm = P.AddComponent<Player_HealthManager>(); hm.Player_Hlth = H; hm.Player_HlthSlider = Bar(0); hm.YouWasted_Alert = Alert = Off();
		F = P.AddComponent<Fall_Down>(); F.MyRgdc = C; F.MyRigidBdy = B; F.DrawLine = P.transform; F.EmptyObj = Obj("anchor", P).transform;
		F.MySound = P.AddComponent<AudioSource>(); F.MySound.clip = new AudioClip("wind", 1); F.SpeedMotion = Off();
		F.MainCams_far = Cm = Add<Camera>(); F.Extra_Stuffs_CF2 = new[] { Off() }; F.Extra_Stuffs_CF2[0].AddComponent<TouchButton>();
		R = P.AddComponent<Throw_Rope>(); R.SpeedMotion = Off();
		Pc = Add<Get_PlayerCar>(); Pc.MainPlayer = P;
		Ps = Add<Player_Stamina>(); Ps.MainPlayer = P; Ps.MainPlayerHlth = H; Ps.Stamina_Slider = St = Bar(stamina);
		// The jump button object is kept as Jb because the ability test checks when it hides and
		// reappears.
		D = Add<Dec_Stamina>(); D.MyRgdc = C; D.FlDown = F; D.RopeThrowBtn = Obj("r"); D.JumpBtn = Jb = Obj("j"); D.KickBtn = Obj("k");
		X = Add<Extra_Sounds>(); X.FromRunning_PlayArea = Au = X.gameObject.AddComponent<AudioSource>(); X.MyJoy_Touch = J = Add<TouchJoystick>();
		// Gives each public AudioClip field a clip named after that field, so a test learns which
		// sound played from Au.clip.name, for example JumpSnd or PwrKckSnd.
		foreach (var f in typeof(Extra_Sounds).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(X, new AudioClip(f.Name, 1));
		// One frame so every component's start code runs before the test begins.
		Host.Frame();
	}
}

public class HealthTests : PlayerRig
{
	[Fact]
	public void HealthStartsAtExtraHlthAndRegenerates()
	{
		// With regen speed 2 and a start of 50, just under a second of play brings health to 52.
		PlayerPrefs.SetInt("HlthRegenSpeed", 2);
		Build(50);
		Host.Run(0.98f);
		Equal(52f, H.CurrentHealth, 3);
	}

	[Fact]
	public void HealthHitsRegenRangeAndOffer()
	{
		PlayerPrefs.SetInt("HlthRegenSpeed", 2);
		Build(40);
		// At 4, health does not regenerate during a frame.
		H.m_CurrentHealth = 4; Host.Frame();
		Equal(4f, H.CurrentHealth);
		H.m_CurrentHealth = 40;
		// An Enemy collision leaves health at 40, a Police collision takes it from 40 to 30, and a
		// BigBlast trigger takes it from 30 to 15.
		P.SendMessage("OnCollisionEnter", new Collision(Col("Enemy").gameObject));
		Equal(40f, H.CurrentHealth);
		P.SendMessage("OnCollisionEnter", new Collision(Col("Police").gameObject));
		Equal(30f, H.CurrentHealth);
		P.SendMessage("OnTriggerEnter", Col("BigBlast"));
		Equal(15f, H.CurrentHealth);
		// Once health is that low the next frame opens the health offer, and a panel closed by
		// hand stays closed on the following frame.
		Host.Frame();
		True(Ad.Health_Panel.activeSelf);
		Ad.Health_Panel.SetActive(false); Host.Frame();
		False(Ad.Health_Panel.activeSelf);
	}

	[Fact]
	public void EachDeathSoundsAlertsPausesAndRestarts()
	{
		// Starting at 0 health, the kill sound plays within 0.1 s, the alert is still hidden at
		// 0.98 s and appears one frame later with time stopped and the overlap canvas off, and the
		// Loading scene follows about half a second after that.
		Build(0);
		Host.Run(0.1f);
		True(Au.clip.name == "Player_KillSnd" && Au.isPlaying);
		Host.Run(0.88f);
		False(Alert.activeSelf);
		Host.Frame();
		True(Alert.activeSelf && Time.timeScale == 0 && !CanVas_OverLap.Instance.Cf_CanVsObj.enabled);
		Host.Run(0.46f);
		NotEqual("Loading", SceneName());
		Host.Run(0.06f);
		Equal("Loading", SceneName());
		// A second death after resuming and reloading Game goes through the same alert and Loading
		// sequence, so the sequence is not a one-off.
		NextScene.Instance.ResumeGame(); SceneManager.LoadScene("Game");
		Build(0); Host.Run(1.1f);
		True(Alert.activeSelf);
		Host.Run(0.5f);
		Equal("Loading", SceneName());
	}

	[Fact]
	public void JumpCostsOncePerWindowRegenAfterRelease()
	{
		PlayerPrefs.SetFloat("StaminaIncSpeed", 1.5f);
		Build(100, 50);
		// Each Jump press costs 2 stamina (50 to 48), and the PowerKick taps in between cost
		// nothing.
		Btn("Jump");
		Equal(48f, St.value);
		Btn("Jump", false); Btn("PowerKick"); Btn("PowerKick", false);
		Equal(48f, St.value);
		Host.Run(0.2f); Btn("Jump");
		Equal(46f, St.value);
		// Stamina does not rise while Jump is held; 0.4 s after release it goes from 46 to 52.
		Host.Run(1);
		Equal(46f, St.value);
		Btn("Jump", false); Host.Run(0.4f);
		Equal(52f, St.value, 3);
	}

	[Fact]
	public void StaminaDropsIfUpAndHealthyOfferOnce()
	{
		Build(100, 7);
		// Neither call changes stamina: the first is made at 9 health and the second with the
		// player inactive.
		H.m_CurrentHealth = 9; Ps.Dec_Stamina(1);
		H.m_CurrentHealth = 100; P.SetActive(false); Ps.Dec_Stamina(1);
		Equal(7f, St.value);
		// Each call made while the player is active and at full health lowers stamina by 2 (7 to
		// 5, then 5 to 3), and only the first opens the stamina offer.
		P.SetActive(true); Ps.Dec_Stamina(1);
		True(St.value == 5 && Ad.Stamina_Panel.activeSelf);
		Ad.Stamina_Panel.SetActive(false); Ps.Dec_Stamina(1);
		True(St.value == 3 && !Ad.Stamina_Panel.activeSelf);
	}

	[Fact]
	public void AbilitiesDrainButtonsHideHealthDrains()
	{
		Build(100, 20);
		// Fall_Down stays disabled while the player is airborne and is enabled again once the
		// player is grounded.
		F.enabled = false; C.Grounded = false; Host.Frame();
		False(F.enabled);
		C.Grounded = true; Host.Frame();
		True(F.enabled);
		// Ability 5 drains 0.05 stamina in one frame (20 to 19.95), and ability 7 drains more
		// while the jump button stays shown.
		C.Abilities[5].StartAbility(); Host.Frame();
		Equal(19.95f, St.value, 3);
		C.Abilities[5].StopAbility(true); C.Abilities[7].StartAbility(); Host.Frame();
		True(St.value < 19.95f && Jb.activeSelf);
		C.Abilities[7].StopAbility(true); C.Abilities[5].StartAbility();
		// At stamina 12 and health 8 with ability 5 running, the jump button hides and health
		// drains: to 7 after a 0.2 s frame and to 0 after 0.6 s more; raising stamina to 13 shows
		// the button again.
		St.value = 12; H.m_CurrentHealth = 8; Host.Frame(0.2f);
		False(Jb.activeSelf);
		Equal(7f, H.CurrentHealth, 3);
		Host.Run(0.6f, 0.2f);
		Equal(0f, H.CurrentHealth);
		St.value = 13; Host.Frame();
		True(Jb.activeSelf);
	}

	[Fact]
	public void Swim50sChallenge()
	{
		Build();
		// With task 6 active and today's challenge set to 6, 51 s of swimming is not enough; one
		// more second writes -1 to both 6_F_M and Anim_1.
		Task_List.Instance.active_6 = true;
		Add<Daily_Challenge>().enabled = false;
		PlayerPrefs.SetInt("TodaysChlnge_F0", 6);
		C.Abilities[5].StartAbility();
		Host.Run(51, 1);
		Equal(0, PlayerPrefs.GetInt("6_F_M"));
		Host.Frame(1);
		Equal((-1, -1), (PlayerPrefs.GetInt("6_F_M"), PlayerPrefs.GetInt("Anim_1")));
	}

	[Fact]
	public void JoystickDrainsAndTiresAfter20s()
	{
		Build();
		// 10 s of joystick use followed by 2.5 s of rest leaves stamina at 98 with no sound; 20.5
		// s of use plays the tired sound and sets the static DecStamina flag.
		J.Press(); Host.Run(10, 0.5f); J.Release(); Host.Run(2.5f, 0.5f);
		Equal(98f, St.value, 3);
		Null(Au.clip);
		J.Press(); Host.Run(20.5f, 0.5f); J.Release(); Host.Run(0.1f);
		True(Au.clip.name == "PlayerTired_Snd" && Au.isPlaying && Player_Stamina.DecStamina);
	}

	[Fact]
	public void ActionSoundsAndLowStaminaStop()
	{
		Build();
		// Stamina 4 turns ability 2 off and stops the body, 5.5 keeps it off, and 7 turns it back
		// on.
		B.velocity = Vector3.one; St.value = 4; Host.Frame();
		True(!C.Abilities[2].enabled && B.velocity == Vector3.zero);
		St.value = 5.5f; Host.Frame();
		False(C.Abilities[2].enabled);
		St.value = 7; Host.Frame();
		True(C.Abilities[2].enabled);
		// A jump tap before ability 1 starts plays nothing; after ability 1 starts, each tap below
		// plays its own clip.
		Btn("Jump"); Btn("Jump", false);
		Null(Au.clip);
		C.Abilities[1].StartAbility();
		foreach (var (b, c) in new[] { ("GetCar", "DoorOpen_Snd"), ("ThrowRope", "RopeThrow"), ("Fire2", "ZoomSnd"),
			("PowerKick", "PwrKckSnd"), ("Fire1", "PwrKckSnd"), ("Jump", "JumpSnd") })
		{
			// The clip is cleared before each tap so the check sees only this button's sound;
			// Fire1 and PowerKick share PwrKckSnd.
			Au.clip = null; Btn(b); Btn(b, false);
			Equal(c, Au.clip.name);
		}
		// The static Money_Added and PopUping flags pick their sound on the next frame, while
		// Player_Hited sets its clip at once.
		Extra_Sounds.Money_Added = true; Host.Frame();
		Equal("MoneyClctSnd", Au.clip.name);
		Extra_Sounds.PopUping = true; Host.Frame();
		Equal("PopUp", Au.clip.name);
		X.Player_Hited();
		Equal("PlayerHited_Snd", Au.clip.name);
	}

	[Fact]
	public void BlinkingBelow40StopsAbove()
	{
		var b = Add<Blinking>(); var s = b.Slider_Value = Add<Slider>(); s.maxValue = 100;
		var a = b.Blink_Anim = Add<Animator>(); a.enabled = false; var i = b.Blink_Image = Add<Image>(); i.enabled = false;
		// At 30 the animator turns on; at 50 it turns off and the image is left enabled.
		s.value = 30; Host.Frame();
		True(a.enabled);
		s.value = 50; Host.Frame();
		True(!a.enabled && i.enabled);
	}

	[Fact]
	public void OpenPanelStopsStaminaDrain()
	{
		Build();
		// While the panel holding false_When_Open is active a jump costs nothing; once the panel
		// hides, the same jump costs 2.
		var panel = Off(); panel.AddComponent<false_When_Open>().Stam_Bug = D;
		panel.SetActive(true); Btn("Jump");
		Equal(100f, St.value);
		Btn("Jump", false); panel.SetActive(false); Btn("Jump");
		Equal(98f, St.value);
	}
}
