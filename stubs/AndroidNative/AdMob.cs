// Plain stand-in for Android Native's AdMob (AndroidAdMob.Client, AndroidAdMobController,
// GoogleMobileAdBanner, GADBannerSize), written from its caller GoogleMobileAdsDemoScript. No ads
// are fetched: every call is printed and kept, and the answers come through the same events.
// - Loads (interstitial, rewarded video, banner) complete on the controller's next Update, i.e. the
//   frame after the request; a load asked for while one is loaded or loading adds nothing.
// - Shows play through at once: an interstitial raises Opened then Closed; a rewarded video raises
//   Started, OnRewarded("Reward", 1) then OnRewardedVideoAdClosed. Showing with nothing
//   loaded does nothing. A shown ad is used up and has to be loaded again.
// - A banner is made hidden-or-shown by Show/Hide; once loaded it reports OnOpenedAction (the one
//   banner event the scripts hear, which they take as "the banner is up").
// For the host/tests: the unit ids, the Is*Loaded flags, the rewarded video request counter, the show
// counters and Banners are public.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AndroidAdMob
{
	public static AndroidAdMobController Client { get { return SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance; } }
}

public enum GADBannerSize { SMART_BANNER }

public class AndroidAdMobController : SA.Common.Pattern.Singleton<AndroidAdMobController>
{
	public string BannersUnitId, InterstisialsUnitId, RewardedVideoAdUnitId;
	const string RewardType = "Reward";
	const int RewardAmount = 1;

	public bool IsInterstitialLoaded, IsRewardedVideoLoaded;
	public int InterstitialsShown, RewardedVideoLoadRequests, RewardedVideosShown;
	public readonly List<GoogleMobileAdBanner> Banners = new List<GoogleMobileAdBanner>();

	bool interstitialLoading, showInterstitialWhenLoaded, rewardedVideoLoading;
	int lastBannerId;

	public event Action OnInterstitialLoaded, OnInterstitialFailedLoading, OnInterstitialOpened, OnInterstitialClosed, OnInterstitialLeftApplication;
	public event Action OnRewardedVideoLoaded, OnRewardedVideoStarted, OnRewardedVideoAdClosed, OnRewardedVideoAdLeftApplication;
	public event Action<string, int> OnRewarded;

	public void Init(string bannersUnitId)
	{
		BannersUnitId = bannersUnitId;
		Debug.Log("[AdMob] Init " + bannersUnitId);
	}

	public void SetInterstisialsUnitID(string unitId) { InterstisialsUnitId = unitId; }
	public void SetRewardedVideoAdUnitID(string unitId) { RewardedVideoAdUnitId = unitId; }

	public void LoadInterstitialAd()
	{
		if (!IsInterstitialLoaded) interstitialLoading = true;
	}

	// Loads an interstitial and shows it as soon as it is loaded.
	public void StartInterstitialAd()
	{
		if (IsInterstitialLoaded) { ShowInterstitialAd(); return; }
		showInterstitialWhenLoaded = true;
		LoadInterstitialAd();
	}

	public void ShowInterstitialAd()
	{
		if (!IsInterstitialLoaded) { Debug.Log("[AdMob] no interstitial loaded"); return; }
		IsInterstitialLoaded = false;
		InterstitialsShown++;
		Debug.Log("[AdMob] interstitial shown");
		OnInterstitialOpened?.Invoke();
		OnInterstitialClosed?.Invoke();
	}

	public void LoadRewardedVideo()
	{
		RewardedVideoLoadRequests++;
		if (!IsRewardedVideoLoaded) rewardedVideoLoading = true;
	}

	public void ShowRewardedVideo()
	{
		if (!IsRewardedVideoLoaded) { Debug.Log("[AdMob] no rewarded video loaded"); return; }
		IsRewardedVideoLoaded = false;
		RewardedVideosShown++;
		Debug.Log("[AdMob] rewarded video shown, pays " + RewardAmount + " " + RewardType);
		OnRewardedVideoStarted?.Invoke();
		OnRewarded?.Invoke(RewardType, RewardAmount);
		OnRewardedVideoAdClosed?.Invoke();
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		var banner = new GoogleMobileAdBanner(++lastBannerId, anchor);
		Banners.Add(banner);
		Debug.Log("[AdMob] banner " + banner.id + " made at " + anchor);
		return banner;
	}

	public void DestroyBanner(int id)
	{
		Banners.RemoveAll(b => b.id == id);
		Debug.Log("[AdMob] banner " + id + " destroyed");
	}

	void Update()
	{
		if (interstitialLoading)
		{
			interstitialLoading = false;
			IsInterstitialLoaded = true;
			OnInterstitialLoaded?.Invoke();
			if (showInterstitialWhenLoaded) { showInterstitialWhenLoaded = false; ShowInterstitialAd(); }
		}
		if (rewardedVideoLoading)
		{
			rewardedVideoLoading = false;
			IsRewardedVideoLoaded = true;
			OnRewardedVideoLoaded?.Invoke();
		}
		foreach (GoogleMobileAdBanner banner in Banners.ToArray())
			if (!banner.IsLoaded) banner.Loaded();
	}
}

public class GoogleMobileAdBanner
{
	public int id { get; private set; }
	public readonly TextAnchor anchor;
	public bool IsLoaded { get; private set; }
	public bool IsVisible { get; private set; } = true;
	public bool IsOnScreen { get { return IsLoaded && IsVisible; } }

	public event Action<GoogleMobileAdBanner> OnOpenedAction;

	public GoogleMobileAdBanner(int id, TextAnchor anchor)
	{
		this.id = id;
		this.anchor = anchor;
	}

	public void Show() { IsVisible = true; }
	public void Hide() { IsVisible = false; }
	public void Refresh() { }

	internal void Loaded()
	{
		IsLoaded = true;
		OnOpenedAction?.Invoke(this);
	}
}
