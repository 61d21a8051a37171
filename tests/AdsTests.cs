/*
 * Tests the ads script GoogleMobileAdsDemoScript against the AdMob client read through Ad, with
 * Host.Frame moving the scene on between calls. The tests check that the first ads object survives
 * a scene load as Instance while a copy is removed. They also cover how interstitials and links
 * are counted and how bottom and top banners show and hide. Rewarded videos are checked paying
 * whichever Ads_Display offer is pending, in a fixed order. The last test covers what Show_R and
 * Show_R_Only do when no video is loaded yet.
 */
using System.Linq;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : Scene
{
	/// <summary>
	/// Each use reads AndroidAdMob.Client afresh, and all the counters and flags asserted below
	/// come from that client.
	/// </summary>
	static AndroidAdMobController Ad => AndroidAdMob.Client;

	// The ads object of the first scene, its first loads done.
	static GoogleMobileAdsDemoScript Ads()
	{
		var a = Add<GoogleMobileAdsDemoScript>();
		// NoInternet starts inactive, so a test can see whether a call turned it on.
		a.NoInternet = Obj("NoInternet", null, false);
		Host.Frame(); Host.Frame();
		return a;
	}

	static Slider Bar(float max)
	{
		var s = Add<Slider>();
		// The chained assignment sets both to max, so the slider starts full: Bar(120) gives 120
		// of 120, the value the health reward is later expected to restore.
		s.maxValue = s.value = max;
		return s;
	}

	[Fact]
	public void InterstitialsAndLinks()
	{
		var a = Ads();
		// A second ads script; after a frame and a scene load it must be gone, while the first one
		// is still alive and registered as Instance.
		var copy = Add<GoogleMobileAdsDemoScript>();
		Host.Frame();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
		Assert.True(copy == null && a != null && GoogleMobileAdsDemoScript.Instance == a);
		Assert.Equal(new[] { "YOUR_ADMOB_BANNER_AD_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID", "YOUR_ADMOB_REWARDED_VIDEO_AD_UNIT_ID" },
			new[] { Ad.BannersUnitId, Ad.InterstisialsUnitId, Ad.RewardedVideoAdUnitId });
		// Ads() ran two frames, and by then an interstitial and a rewarded video are expected to
		// be loaded.
		Assert.True(Ad.IsInterstitialLoaded && Ad.IsRewardedVideoLoaded);

		var cloud = Add<Save_OnCloud>();
		// The exit interstitial shows at once, raising the shown count to 1, and a frame later
		// another interstitial is loaded.
		cloud.Show_Exit_Interestial();
		Host.Frame();
		Assert.Equal(1, Ad.InterstitialsShown);
		Assert.True(Ad.IsInterstitialLoaded);
		// With Remove_ads set to 1, Show_I shows nothing, so the count stays at 1.
		PlayerPrefs.SetInt("Remove_ads", 1);
		a.Show_I();
		Assert.Equal(1, Ad.InterstitialsShown);

		// Each link call is expected to open one URL, and the URLs are checked in call order.
		a.RateUsLink(); a.MoreGamesLink(); cloud.PP();
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.truckgame",
			"https://play.google.com/store/apps/developer?id=Example+Studio", "http://games.example/privacy_policy.php" }, Application.openedURLs);
	}

	[Fact]
	public void Banners()
	{
		var a = Ads();
		// Opening requests one bottom banner, which is not visible until a frame has passed; after
		// that it is on screen.
		a.Banner_Bottom_Open();
		var b = Ad.Banners.Single();
		Assert.False(b.IsVisible);
		Host.Frame();
		Assert.True(b.IsOnScreen);
		a.HideBannerAds(); Assert.False(b.IsVisible);
		a.ShowBannerAds(); Assert.True(b.IsVisible);
		// Opening after a hide shows the same banner b again instead of adding one.
		a.HideBannerAds(); a.Banner_Bottom_Open(); Assert.True(b.IsVisible);
		// The B2Destrouy message removes the bottom banner from the client's list.
		a.SendMessage("B2Destrouy");
		Assert.Empty(Ad.Banners);
		// A new banner that loads after a hide stays hidden.
		a.Banner_Bottom_Open(); a.HideBannerAds(); Host.Frame();
		b = Ad.Banners.Single();
		Assert.True(b.IsLoaded && !b.IsVisible);

		// The top banner is anchored at the upper centre and stays hidden after it loads; only a
		// second Banner_Top_Open shows it.
		a.Banner_Top_Open(); Host.Frame();
		var top = Ad.Banners.Last();
		Assert.Equal(TextAnchor.UpperCenter, top.anchor);
		Assert.False(top.IsVisible);
		a.Banner_Top_Open(); Assert.True(top.IsVisible);
		a.HideBannerAds_Top(); Assert.False(top.IsVisible);
		a.ShowBannerAds_top(); Assert.True(top.IsVisible);

		// With Remove_ads set, the top hide and the new bottom banner are refused. B2Destrouy
		// still removes the old bottom banner b, so top is left as the only banner and stays
		// visible.
		PlayerPrefs.SetInt("Remove_ads", 1);
		a.HideBannerAds_Top(); a.SendMessage("B2Destrouy"); a.Banner_Bottom_Open();
		Assert.True(top.IsVisible);
		Assert.Same(top, Ad.Banners.Single());
	}

	[Fact]
	public void RewardedVideosPayTheFirstPendingOffer()
	{
		// Each offer kind (stamina, health, car health, time) gets its own inactive panel, along
		// with the scripts its reward acts on.
		var d = Add<Ads_Display>();
		d.Stamina_Panel = Obj("SP", null, false); d.Health_Panel = Obj("HP", null, false);
		d.CarHealth_Panel = Obj("CP", null, false); d.Time_Panel = Obj("TP", null, false);
		var ms = Add<Mission_Stuff>();
		ms.Money_Paisa = Add<Text>(); ms.timerLabel = Add<Text>(); ms.Anim_txt = Add<Text>();
		ms.Arrow = Obj("Arrow"); ms.Money_Anim = Obj("Anim");
		ms.dataArray = new[] { new Mission_Stuff.Mission_Time { Mission = Host.Prefab("M1"), Timer = 20.01f } };
		var pc = Add<Get_PlayerCar>();
		pc.MainCanvas = Obj("Canvas"); pc.Active_Missn = Add<Activating_Mission>(); pc.Active_Missn.Before_Talks = Obj("Talks");
		Add<CanVas_OverLap>().Cf_CanVsObj = Add<Canvas>();
		Add<ResetVars>();
		var player = Add<CharacterHealth>("Player");
		var st = Add<Player_Stamina>();
		st.MainPlayer = player.gameObject; st.MainPlayerHlth = player; st.Stamina_Slider = Bar(100);
		var hm = Add<Player_HealthManager>();
		hm.Player_Hlth = player; hm.Hlth_Slider = hm.Player_HlthSlider = Bar(120);
		PlayerPrefs.SetInt("ExtraHlth", 25);
		var carGo = Obj("Car"); carGo.tag = "Player";
		var car = Add<Car_Health>("Body", carGo);
		car.MyParent = carGo; car.SmokeParticle = Obj("Smoke", null, false);
		var gun = Add<SelectedGun>();
		var a = Ads();

		// Stamina drops by 48, an 85 damage shot leaves the car at 15, and the timed mission
		// starts. After a frame all four offer panels and the car's smoke are on.
		st.Dec_Stamina(48);
		PlayerPrefs.SetInt("BulletDamage", 85); car.SendMessage("Shoot_Gun");
		ms.StartMission(1);
		Host.Frame();
		Assert.True(d.Stamina_Panel.activeSelf && d.Health_Panel.activeSelf && d.CarHealth_Panel.activeSelf && d.Time_Panel.activeSelf);
		Assert.True(car.SmokeParticle.activeSelf);

		// Time is paused first to show that paying a reward sets timeScale back to 1.
		Time.timeScale = 0;
		// Each Show_R pays only the first pending offer (stamina here, then health, car health and
		// time) and closes that offer's panel.
		a.Show_R();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, st.Stamina_Slider.value);
		Assert.False(d.Stamina_Panel.activeSelf);
		Assert.Equal((1, 0, -1), (Ads_Display.Stamina_Cnt, Ads_Display.Stamina, Ads_Display.Health));

		// The frame before each further Show_R lets a new video load; health is restored to the
		// slider's full 120.
		Host.Frame(); a.Show_R();
		Assert.Equal((120f, 120f, 1), (hm.Hlth_Slider.value, player.CurrentHealth, Ads_Display.Health_Cnt));
		Assert.False(d.Health_Panel.activeSelf);

		// The car reward sets health back to 100, and the smoke is off once a frame has passed.
		Host.Frame(); a.Show_R(); Host.Frame();
		Assert.Equal((100, false, 1), (car.Car_Hlth, car.SmokeParticle.activeSelf, Ads_Display.Car_Health_Cnt));
		Assert.False(d.CarHealth_Panel.activeSelf);

		a.Show_R();
		Assert.True(ms.time > 60);
		Assert.False(d.Time_Panel.activeSelf);

		// Money and the free gun are paid by direct calls; the gun reward marks Gun3 with -1 and
		// clears Free_Gun.
		Host.Frame(); d.Get_Extra_Money();
		Assert.InRange(PlayerPrefs.GetInt("Money_Paisa"), 2000, 4999);
		Assert.True(Extra_Sounds.Money_Added);

		Host.Frame(); gun.Get_Free_Gun(3);
		Assert.Equal(-1, PlayerPrefs.GetInt("Gun3"));
		Assert.Equal(0, Ads_Display.Free_Gun);
		Host.Frame();
		Assert.True(Ad.IsRewardedVideoLoaded);
		// Six videos in all: four Show_R calls, plus the money and the gun.
		Assert.Equal(6, Ad.RewardedVideosShown);
	}

	[Fact]
	public void PendingOfferOpensAgainAfterReloadAndTimeVideoAddsTime()
	{
		Ads_Display d = null; Car_Health car = null;
		// Builds a fresh Ads_Display with the car and time panels and a Player-tagged car, then
		// runs a frame.
		void Play()
		{
			d = Add<Ads_Display>(); d.CarHealth_Panel = Obj("CP", null, false); d.Time_Panel = Obj("TP", null, false);
			var carGo = Obj("Car"); carGo.tag = "Player";
			car = Add<Car_Health>("Body", carGo); car.MyParent = carGo; car.SmokeParticle = Obj("Smoke", null, false);
			Host.Frame();
		}
		// Health 10 opens the car offer; after the scene is reloaded, the same must happen again
		// with the new objects.
		Play(); car.Car_Hlth = 10; Host.Frame();
		Assert.True(d.CarHealth_Panel.activeSelf);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
		Play();
		var ms = Add<Mission_Stuff>(); ms.Money_Paisa = Add<Text>(); ms.time = 30;
		var a = Ads();
		// A time offer is made and Time_Add is then forced to -1; Show_R still adds 50 s, taking
		// 30 to 80.
		d.Add_Time(); Ads_Display.Time_Add = -1;
		a.Show_R();
		Assert.Equal(80f, ms.time);
		car.Car_Hlth = 10; Host.Frame();
		Assert.True(d.CarHealth_Panel.activeSelf);
	}

	[Fact]
	public void WithoutVideoShowRLoadsAndShowsNoInternetWhileShowROnlyStaysSilent()
	{
		// Unlike Ads(), only one frame runs here, so no rewarded video is loaded yet.
		var a = Add<GoogleMobileAdsDemoScript>();
		a.NoInternet = Obj("NoInternet", null, false);
		Host.Frame();
		// Show_R_Only leaves NoInternet hidden and the load request count at 1, while Show_R
		// raises the count to 2, turns NoInternet on and shows nothing.
		a.Show_R_Only();
		Assert.False(a.NoInternet.activeSelf);
		Assert.Equal(1, Ad.RewardedVideoLoadRequests);
		a.Show_R();
		Assert.True(a.NoInternet.activeSelf);
		Assert.Equal((2, 0), (Ad.RewardedVideoLoadRequests, Ad.RewardedVideosShown));
		// After a frame the requested video is loaded, so Show_R_Only now shows it.
		Host.Frame();
		a.Show_R_Only();
		Assert.Equal(1, Ad.RewardedVideosShown);
	}
}
