// Menu, settings, scene flow, loading, mission replay menu, splash training, progress summary.
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>
	/// An unset key reads 0, as PlayerPrefs.GetInt returns by default.
	/// </summary>
	static int P(string k) => PlayerPrefs.GetInt(k);
	static string Active => SceneManager.GetActiveScene().name;
	static bool[] On(params GameObject[] g) => g.Select(x => x.activeSelf).ToArray();

	/// <summary>
	/// A negative saved index leaves the key unset so the picker starts from no saved choice; there
	/// are five glows but six names.
	/// </summary>
	static LanguageSelected Lang(int saved)
	{
		if (saved >= 0) PlayerPrefs.SetInt("LanguageSelected", saved);
		var l = Add<LanguageSelected>();
		l.GlowSelection = Enumerable.Range(0, 5).Select(i => Obj("Glow" + i)).ToArray();
		l.LanguageTxt = Add<Text>();
		l.Languages = new[] { "English", "Russian", "Japanese", "Chinese", "Arabic", "Hindi" };
		Host.Frame();
		return l;
	}

	[Fact]
	public void LanguageStartShowsSavedLabelAndItsGlowOnly()
	{
		// With no saved choice the picker shows English and lights only the first glow; a saved 3
		// shows Chinese with the fourth glow.
		var l = Lang(-1);
		Assert.Equal("English", l.LanguageTxt.text);
		Assert.Equal(new[] { true, false, false, false, false }, On(l.GlowSelection));
		l = Lang(3);
		Assert.Equal("Chinese", l.LanguageTxt.text);
		Assert.Equal(new[] { false, false, false, true, false }, On(l.GlowSelection));
		// An index of 7 is past the list, and the picker then shows an empty label and leaves
		// every glow on.
		l = Lang(7);
		Assert.Equal("", l.LanguageTxt.text);
		Assert.All(l.GlowSelection, g => Assert.True(g.activeSelf));
	}

	[Fact]
	public void LanguageSetLangAppliesAndSavesPastFourOnlyRelabels()
	{
		var l = Lang(-1);
		// Indexes 4 down to 0 each change the label and the localization language and save the
		// index.
		for (int i = 4; i >= 0; i--)
		{
			l.SetLang(i);
			Assert.Equal((l.Languages[i], l.Languages[i], i), (l.LanguageTxt.text, LocalizationManager.CurrentLanguage, P("LanguageSelected")));
		}
		// After Arabiclang, SetLang(5) changes only the label to Hindi, leaving Arabic as the
		// current language and 4 as the saved index.
		l.Arabiclang();
		l.SetLang(5);
		Assert.Equal(("Hindi", "Arabic", 4), (l.LanguageTxt.text, LocalizationManager.CurrentLanguage, P("LanguageSelected")));
	}

	/// <summary>
	/// Creates the ads object at most once per test, and Host.Wake runs before Instance is read, so
	/// later calls return the same audio source.
	/// </summary>
	static AudioSource Ad()
	{
		if (!GoogleMobileAdsDemoScript.Instance)
		{
			var a = Add<GoogleMobileAdsDemoScript>();
			a.CanVs_AudioSource = a.gameObject.AddComponent<AudioSource>();
			Host.Wake();
		}
		return GoogleMobileAdsDemoScript.Instance.CanVs_AudioSource;
	}

	/// <summary>
	/// Each GameObject field gets an inactive object named after it, so the test reads which icons
	/// the settings start code turned on; the distance slider runs from 100 to 1000.
	/// </summary>
	static Settings_Data Settings(bool audioOn)
	{
		Ad().enabled = audioOn;
		var s = Add<Settings_Data>();
		foreach (var f in typeof(Settings_Data).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			f.SetValue(s, Obj(f.Name, null, false));
		s.FromMainCam = Add<AudioSource>("Main Camera");
		s.FromMainCam.enabled = audioOn;
		s.Distance_Slider_Val = Add<Slider>();
		s.Distance_Slider_Val.minValue = 100;
		s.Distance_Slider_Val.maxValue = 1000;
		Host.Frame();
		return s;
	}

	[Fact]
	public void SettingsFirstRunWritesDefaultsAndShowsThem()
	{
		// On a first run, quality 3 drops to 0, Sound, Music, Training and FrstTimeLoad are saved
		// as 1, both audio sources are enabled and distance starts at 100.
		QualitySettings.SetQualityLevel(3, true);
		var s = Settings(false);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "Sound", "Music", "Training", "FrstTimeLoad" }.Select(P));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(new[] { true, true, true, false, false, true, false, true, false, false, false },
			On(s.Sound_On, s.Music_On, s.Wheel, s.Tilt, s.Arrow, s.Training_On, s.Sound_Off, s.LowIMG, s.MidIMG, s.HighIMG, s.UltraIMG));
		Assert.True(s.FromMainCam.enabled && Ad().enabled);
		Assert.Equal(100, s.Distance_Slider_Val.value);
	}

	[Fact]
	public void SettingsStartShowsSavedValuesQualityAndControllerBranches()
	{
		// A saved silent setup shows the off icons, tilt and the ultra icon, disables both audio
		// sources and restores quality 5 and distance 300.
		foreach (var (k, v) in new[] { ("FrstTimeLoad", 1), ("Sound", 0), ("Music", 0), ("Training", 0), ("CarController", 1), ("Quality", 5) })
			PlayerPrefs.SetInt(k, v);
		PlayerPrefs.SetFloat("Distance_Val", 300);
		var s = Settings(true);
		Assert.Equal(0, P("Sound"));
		Assert.Equal(new[] { true, true, true, false, false, true, false, false, false, true },
			On(s.Sound_Off, s.Music_Off, s.Tilt, s.Wheel, s.Arrow, s.Training_Off, s.LowIMG, s.MidIMG, s.HighIMG, s.UltraIMG));
		Assert.False(s.FromMainCam.enabled || Ad().enabled);
		Assert.Equal((5, 300f), (QualitySettings.GetQualityLevel(), s.Distance_Slider_Val.value));
		PlayerPrefs.SetInt("CarController", 2);
		// Each row is the saved quality, the resulting level and the lit icon index; a saved 2
		// gives level 0 and no lit icon (-1), and CarController 2 shows the arrow.
		foreach (var (q, level, icon) in new[] { (3, 3, 2), (1, 1, 1), (0, 0, 0), (2, 0, -1) })
		{
			PlayerPrefs.SetInt("Quality", q);
			s = Settings(true);
			Assert.Equal(level, QualitySettings.GetQualityLevel());
			Assert.Equal(Enumerable.Range(0, 4).Select(i => i == icon), On(s.LowIMG, s.MidIMG, s.HighIMG, s.UltraIMG));
			Assert.Equal(new[] { false, false, true }, On(s.Tilt, s.Wheel, s.Arrow));
		}
	}

	[Fact]
	public void SettingsSettersSaveUpdateShowsTrainingIcon()
	{
		var s = Settings(true);
		// Each setter saves its value as it is called: 0 for Sound, Music and Training, 3 for
		// Quality, 2 for arrow steering and 400 for distance.
		s.Training_Data(0);
		s.Sound_Data(0); s.Music_Data(0); s.Texture_Quality(3); s.SelectArrow();
		s.Distance_Slider_Val.value = 400; s.Distance_Chnge();
		Host.Frame();
		Assert.True(s.Training_Off.activeSelf);
		Assert.Equal(new[] { 0, 0, 0, 3, 2 }, new[] { "Sound", "Music", "Training", "Quality", "CarController" }.Select(P));
		Assert.Equal(400, PlayerPrefs.GetFloat("Distance_Val"));
		// Tilt saves 1 and wheel saves 0 for CarController.
		s.SelectTilt(); Assert.Equal(1, P("CarController"));
		s.SelectWheel(); Assert.Equal(0, P("CarController"));
	}

	[Fact]
	public void SettingsGfxButtonsSetQualityAndSliderSavesFar()
	{
		var g = Add<Set_GFXQuality>();
		g.Dist_SlideVal = Add<Slider>();
		g.Dist_SlideVal.maxValue = 1000;
		Host.Frame();
		// Ultra, Low, High and Mid set quality levels 5, 0, 3 and 1 in that order.
		Assert.Equal(new[] { 5, 0, 3, 1 }, new Action[] { g.Ultra, g.Low, g.High, g.Mid }.Select(a => { a(); return QualitySettings.GetQualityLevel(); }));
		g.Dist_SlideVal.value = 250.7f;
		// A slider at 250.7 saves 250 as FarValue and sets ChangeFar to -1.
		g.SliderDist_Chnged();
		Assert.Equal((250, -1), (P("FarValue"), P("ChangeFar")));
	}

	[Fact]
	public void SettingsVolumeFollowsSoundMusicSwitchesToggleAdAudio()
	{
		var ad = Ad();
		var sp = Add<Spund_Auto_On_Off>();
		sp.AuDio_Src = Add<AudioSource>();
		// The volume follows the Sound preference every frame: 0 when it is unset, 1 for 1, and
		// back to 0.
		Host.Frame();
		Assert.Equal(0f, sp.AuDio_Src.volume);
		PlayerPrefs.SetInt("Sound", 1); Host.Frame();
		Assert.Equal(1f, sp.AuDio_Src.volume);
		PlayerPrefs.SetInt("Sound", 0); Host.Frame();
		Assert.Equal(0f, sp.AuDio_Src.volume);
		// sound_tmp turns the ad audio off and stuff_1 turns it back on.
		Add<sound_tmp>().Music_SettingScreen(false);
		Assert.False(ad.enabled);
		Add<stuff_1>().GoogleMusic_Off(true);
		Assert.True(ad.enabled);
	}

	[Fact]
	public void SceneFlowButtonsLoadScenesPauseSaveAndQuit()
	{
		var ns = Add<NextScene>();
		Host.Frame();
		// No scene is loaded at 0.48 s and Loading is loaded by 0.52 s.
		ns.TimingIssuePlayArea();
		Host.Run(0.48f);
		Assert.Equal("", Active);
		Host.Run(0.04f);
		Assert.Equal("Loading", Active);
		// Main menu goes to Splash, while restart and play area both go to Loading.
		ns.GoTo_MainMenu(); Assert.Equal("Splash", Active);
		ns.RestartGame(); Assert.Equal("Loading", Active);
		ns.GoTo_MainMenu(); ns.GoTo_PlayArea(); Assert.Equal("Loading", Active);
		ns.PauseGame(); Assert.Equal(0, Time.timeScale);
		ns.ResumeGame(); Assert.Equal(1, Time.timeScale);
		ns.ExtraGunAdding(3); Assert.Equal(3, P("ExtraGun"));
		ns.Exit_FromGame(); Assert.True(Application.isQuitting);
	}

	[Fact]
	public void SceneFlowStartMoneyGivenOncePerInstall()
	{
		// The first NextScene start grants 50000 Money_Paisa; after going to Splash, a balance
		// changed to 10 stays at 10.
		Add<NextScene>(); Host.Frame();
		Assert.Equal(50000, P("Money_Paisa"));
		PlayerPrefs.SetInt("Money_Paisa", 10);
		SceneManager.LoadScene("Splash");
		Add<NextScene>(); Host.Frame();
		Assert.Equal(10, P("Money_Paisa"));
	}

	/// <summary>
	/// The reported memory is set before the loader starts, because its pace depends on it.
	/// </summary>
	static Loading Load(int mb)
	{
		SystemInfo.hostMemorySize = mb;
		var l = Add<Loading>();
		l.LevelSCR = Add<Slider>();
		l.LevelText = Add<Text>();
		return l;
	}

	[Fact]
	public void LoadingCountsTo99ThenLetsPlayAreaIn()
	{
		// Time scale 0 is set on purpose, so counting is shown to go on with time stopped.
		Time.timeScale = 0;
		var l = Load(4000);
		for (int n = 1; n < 100; n++)
		{
			// Each step from 1% to 99% shows n% with the slider at n/100 while no scene loads; the
			// 600-frame cap stops a count that stalls.
			while (l.LevelText.text != n + "%") { Assert.True(Time.frameCount < 600); Host.Frame(0.01f); }
			Assert.Equal(n / 100f, l.LevelSCR.value, 4);
			Assert.Equal("", Active);
		}
		// 0.05 s after 99% the play area loads and the slider reaches 1, while the label stays at
		// 99%.
		Host.Run(0.05f, 0.01f);
		Assert.Equal(("PlayArea", 1f, "99%"), (Active, l.LevelSCR.value, l.LevelText.text));
	}

	[Fact]
	public void LoadingPaceFollowsSystemMemory()
	{
		// Each row gives the memory in MB and the range of seconds per step, and 1.2 s must reach
		// a percentage between 1.2/(hi+.011)-1 and 1.2/lo; for 2500 MB that is about 9.8 to 24.
		foreach (var (mb, lo, hi) in new[] { (1500, .5f, .9f), (2500, .05f, .1f), (2501, .01f, .03f) })
		{
			Host.Reset();
			var l = Load(mb);
			Host.Run(1.2f, 0.01f);
			Assert.InRange(l.LevelSCR.value * 100, 1.2f / (hi + .011f) - 1, 1.2f / lo);
		}
	}

	[Fact]
	public void MissionMenuButtonsSaveMissionAndLoadPlayAreaMenuPauses()
	{
		Add<NextScene>();
		var m = Add<tmpSc_Menu>();
		Host.Frame();
		for (int n = 1; n <= 10; n++)
		{
			SceneManager.LoadScene("Menu");
			// Buttons M1 to M10 are called by reflection; each saves its argument under its own
			// key, records n as Obsario_Mis and loads Loading.
			typeof(tmpSc_Menu).GetMethod("M" + n).Invoke(m, new object[] { n + 20 });
			Assert.Equal((n + 20, n, "Loading"), (P("M" + n), P("Obsario_Mis"), Active));
			// M4 writes 2 to M3, and M7 writes 2 to both M4 and M10.
			if (n == 4) Assert.Equal(2, P("M3"));
			if (n == 7) Assert.Equal((2, 2), (P("M4"), P("M10")));
		}
		m.OnClick_MenuBtn();
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void MissionMenuStartPlacesPlayerAndSetsSkillsForSavedMission()
	{
		var pc = Add<Get_PlayerCar>();
		pc.MainPlayer = Obj("Player");
		var spots = new HashSet<Vector3>();
		// Saved missions 0 to 10 each set LevelSkills to twice the mission number and place the
		// player at a spot no other mission uses; mission 10 uses (245, 3.51, -112).
		for (int n = 0; n <= 10; n++)
		{
			PlayerPrefs.SetInt("Obsario_Mis", n);
			Add<tmpSc_Menu>();
			Host.Frame();
			Assert.Equal(2 * n, P("LevelSkills"));
			spots.Add(pc.MainPlayer.transform.localPosition);
		}
		Assert.Equal(11, spots.Count);
		Assert.Equal(new Vector3(245f, 3.51f, -112f), pc.MainPlayer.transform.localPosition);
	}

	[Fact]
	public void SplashTrainingOpensDupScreenClosingSavesTrainingAndShowsPlay()
	{
		var st = Add<Splash_Training>();
		st.SettingScreen = Obj("Settings", null, false);
		var io = Add<Inst_Off>("DupMain");
		io.gameObject.SetActive(false);
		io.Splash = true;
		var play = io.PlayBtn_MainScreen = Obj("Play");
		st.Dup_MainScreen = io.gameObject;
		// With no Training saved, two frames open the duplicate main screen, mark TrainedRunning
		// and hide Play; disabling that screen saves Training as 1 and shows Play again.
		Host.Frame(); Host.Frame();
		Assert.True(io.gameObject.activeSelf && st.TrainedRunning);
		Assert.False(play.activeSelf);
		io.gameObject.SetActive(false);
		Assert.Equal(1, P("Training"));
		Assert.True(play.activeSelf);
	}

	[Fact]
	public void SplashStaysShutWhenTrainedRunningOrSettingsOpenNonSplashKeepsPlay()
	{
		// The duplicate screen stays shut in each of three cases: training already done, the
		// settings screen open, or TrainedRunning already set.
		for (int c = 0; c < 3; c++)
		{
			PlayerPrefs.SetInt("Training", c == 0 ? 1 : 0);
			var st = Add<Splash_Training>();
			st.SettingScreen = Obj("Settings", null, c == 1);
			st.TrainedRunning = c == 2;
			st.Dup_MainScreen = Obj("Dup", null, false);
			Host.Frame();
			Assert.False(st.Dup_MainScreen.activeSelf);
		}
		// An Inst_Off that is not marked as splash keeps Play shown and saves no Training when
		// disabled.
		var io = Add<Inst_Off>();
		io.PlayBtn_MainScreen = Obj("Play");
		Host.Frame(); Host.Frame();
		Assert.True(io.PlayBtn_MainScreen.activeSelf);
		io.gameObject.SetActive(false);
		Assert.Equal(0, P("Training"));
	}

	[Fact]
	public void ProgressShowsAchievedLevelAndSkillPoints()
	{
		// A saved final level of 7 shows 30 as text and on the slider, 7 as the level and 3 skill
		// points.
		PlayerPrefs.SetInt("Final_Level_1_20", 7);
		var a = Add<Set_AchievedTxt>(); a.MyTxt = Add<Text>();
		var s = Add<Set_AchivedStatus>(); s.MySliderVal = Add<Slider>(); s.MySliderVal.maxValue = 100;
		var l = Add<Set_LevelNo>(); l.LevelTxt = Add<Text>();
		var k = Add<Set_SkillPoints>(); k.SkillTxt = Add<Text>();
		Host.Wake();
		Assert.Equal(("30", 30f, "7", "3"), (a.MyTxt.text, s.MySliderVal.value, l.LevelTxt.text, k.SkillTxt.text));
	}
}
