/*
 * Keeps one persistent object that drives banner, interstitial and rewarded video ads through the
 * Android AdMob plugin, and applies an in-game reward when a rewarded video completes. Start sets
 * the three unit IDs, subscribes the event handlers, then requests the first interstitial and
 * rewarded video. The handlers keep the ready flags current and request a new ad after each show,
 * close or failure. The interstitial call and the banner open, show and hide calls skip their work
 * when the PlayerPrefs key Remove_ads is non-zero. The reward handler reads static flags on
 * Ads_Display, where -1 marks the pending reward, and resets that flag after applying it.
 */
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static bool adscheck;
	#region UI Instance methods


	const string MY_BANNERS_AD_UNIT_ID   = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	const string MY_INTERSTISIALS_AD_UNIT_ID ="YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	const string MY_REWARDED_VIDEO_AD_UNIT_ID = "YOUR_ADMOB_REWARDED_VIDEO_AD_UNIT_ID";

	/// <summary>
	/// Points at the surviving copy chosen in Awake, so other scripts reach the ads without holding
	/// a reference.
	/// </summary>
	public static GoogleMobileAdsDemoScript Instance { get { return instance; } }

	private static GoogleMobileAdsDemoScript instance = null;
	
	private GoogleMobileAdBanner banner_bottom;
	private GoogleMobileAdBanner banner_top;
	/// <summary>
	/// Set by the load events and cleared by the open, reward and close events; Show_R and
	/// Show_R_Only test the rewarded one before showing.
	/// </summary>
	private  bool IsInterstisialsAdReady = false;
	private  bool IsRewardedVideoAdReady = false;

    public GameObject NoInternet;


	public static int Reward;
	public static int Coins;
	public static int TotalXPReward;
	/// <summary>
	/// Set by Banner_Bottom_Open and cleared by HideBannerAds; onOpenedAction reads it to decide
	/// the bottom banner's visibility when its open event arrives.
	/// </summary>
	bool Bopen;
	public AudioSource CanVs_AudioSource;
	/// <summary>
	/// Set true by the reward handler for a car repair; nothing in this class sets it back to
	/// false.
	/// </summary>
	public static bool CarRepaired;

	private void OnEnable()
	{
		
	}

	private void Awake()
	{
		// A later copy, such as one in a reloaded scene, destroys its own GameObject and returns
		// before DontDestroyOnLoad, so the first instance keeps the ad state across scene loads.
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
            instance = this;
		}
		DontDestroyOnLoad(this.gameObject);

	}

	void Start() {
		AndroidAdMob.Client.Init(MY_BANNERS_AD_UNIT_ID);
        AndroidAdMob.Client.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID(MY_REWARDED_VIDEO_AD_UNIT_ID);


		// Interstitial loaded marks it ready and opened clears that; close, failed loading and
		// leaving the app each request another load.
		AndroidAdMob.Client.OnInterstitialLoaded += OnInterstisialsLoaded;
		AndroidAdMob.Client.OnInterstitialOpened += OnInterstisialsOpen;
		AndroidAdMob.Client.OnInterstitialClosed += OnInterstisialsClosed;
		AndroidAdMob.Client.OnInterstitialFailedLoading += OnInterstisialsFailedLoading;
		AndroidAdMob.Client.OnInterstitialLeftApplication += OnInterstisialsLeftApplication;

		// Loaded sets the ready flag; close and leaving the app request another video; OnRewarded
		// carries the grant logic.
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed += HandleOnRewardedVideoAdClosed;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewarded += AndroidAdMobController_Instance_OnRewarded;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdLeftApplication += HandleOnRewardedVideoAdLeftApplication;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoStarted += HandleOnRewardedVideoAdStarted;


		// Requests the first ads now, so one may already be loaded when a show call comes.
		LoadInterstitialAd ();
		LoadRewardedVideoAd ();
		
	}

    public void RateUsLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truckgame");
    }
    public void MoreGamesLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

    }

    void StartInterstitialAd() {
        AndroidAdMob.Client.StartInterstitialAd();

    }
    void LoadInterstitialAd() {
        AndroidAdMob.Client.LoadInterstitialAd();
    }
    /// <summary>
    /// Shows the current interstitial and at once requests the next one.
    /// </summary>
    public void Show_I() {
		if(PlayerPrefs.GetInt("Remove_ads")==0){
        AndroidAdMob.Client.ShowInterstitialAd();
        LoadInterstitialAd();
		}
    }

    void LoadRewardedVideoAd() {
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }
    /// <summary>
    /// When a video is ready it is shown and the next one requested; otherwise a load is requested
    /// and the NoInternet object is activated for the player.
    /// </summary>
    public void Show_R() {

        if ((IsRewardedVideoAdReady)) {
			
            SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
			LoadRewardedVideoAd();
        }
        else {
            LoadRewardedVideoAd();
			NoInternet.SetActive(true);

        }

    }

    /// <summary>
    /// Like Show_R, but when no video is ready it does nothing: no load request and no NoInternet
    /// message.
    /// </summary>
    public void Show_R_Only() {

        if ((IsRewardedVideoAdReady)) {
            SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
            LoadRewardedVideoAd();

        }
        
    }

    // Loading Banners 
    public void SmartTOP()
    {
		// The top banner is created hidden and has no open callback, so it appears only after a
		// later Banner_Top_Open or ShowBannerAds_top.
		banner_top = AndroidAdMob.Client.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER );
		banner_top.Hide();

	}
	public void SmartBottom()
    {
        // Created hidden; the open callback then applies whatever Bopen holds by the time the
        // banner reports opening.
        banner_bottom = AndroidAdMob.Client.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        banner_bottom.OnOpenedAction += onOpenedAction;
        banner_bottom.Hide();

   }

    /// <summary>
    /// Example: Banner_Bottom_Open sets Bopen and creates the banner hidden; when this fires the
    /// banner is shown, but if HideBannerAds ran in between it stays hidden.
    /// </summary>
    void onOpenedAction(GoogleMobileAdBanner Banner) {
		if(PlayerPrefs.GetInt("Remove_ads")==0){
        if (!Bopen)
            banner_bottom.Hide();
        else
            banner_bottom.Show();
		}
    }

    /// <summary>
    /// The first call creates the bottom banner, which becomes visible through onOpenedAction;
    /// later calls show the existing one.
    /// </summary>
    public void Banner_Bottom_Open() {


		if(PlayerPrefs.GetInt("Remove_ads")==0){
		Bopen = true;
        if (banner_bottom == null)
            SmartBottom();

        else
            banner_bottom.Show();
		}
    }

    public void Banner_Top_Open()
    {
		if(PlayerPrefs.GetInt("Remove_ads")==0){
        if ( banner_top == null )
			SmartTOP();
		else
			banner_top.Show();
		}
	}

    /// <summary>
    /// Bopen is cleared even when no banner exists yet, so a banner still being created hides
    /// itself in onOpenedAction.
    /// </summary>
    public void HideBannerAds() {
		if(PlayerPrefs.GetInt("Remove_ads")==0){
		Bopen = false;
		if(banner_bottom!=null){
						banner_bottom.Hide ();
		  
				}
		}

    }
	public void HideBannerAds_Top() {
		if(PlayerPrefs.GetInt("Remove_ads")==0){
		if(banner_top!=null)
        banner_top.Hide();
		}
    }

    public void ShowBannerAds() {
		if(PlayerPrefs.GetInt("Remove_ads")==0){
		if(banner_bottom!=null)
        banner_bottom.Show();
		}
    }

    public void ShowBannerAds_top() {
		if(PlayerPrefs.GetInt("Remove_ads")==0){
		if(banner_top!=null)
        banner_top.Show();
		}
    }


    void B2Refresh() {
        banner_bottom.Refresh();
    }

    /// <summary>
    /// Destroys the native banner by its id and drops the reference, so the next Banner_Bottom_Open
    /// builds a new one.
    /// </summary>
    void B2Destrouy() {

        AndroidAdMob.Client.DestroyBanner(banner_bottom.id);
        banner_bottom = null;

    }




	private void OnInterstisialsLoaded() {
        IsInterstisialsAdReady = true;
        
    }

    private void OnInterstisialsOpen() {
        IsInterstisialsAdReady = false;
    }

    private void OnInterstisialsClosed() {
        LoadInterstitialAd();
    }


    private void OnInterstisialsFailedLoading() {
        LoadInterstitialAd();

    }


    private void OnInterstisialsLeftApplication() {
        LoadInterstitialAd();
        
    }
    public void resumeGame(){
		
		Time.timeScale=1;
	
	}
	/// <summary>
	/// Marks the money reward as pending with -1; the next completed video grants it only if no
	/// flag tested before it in the reward handler is also -1.
	/// </summary>
	public void ResetMoneyTimer(){
		
		Ads_Display.Inc_Extra_Money=-1;
	
	}
    /// <summary>
    /// Grants one reward per completed video: flags are tested in the order stamina, health, car
    /// health, time, extra money, free gun, and only the first equal to -1 is applied and reset to
    /// 0. With Health and Free_Gun both -1, health is refilled to 120 and Free_Gun stays pending
    /// for the next video. Video_View_Completed gets the reward's number, 1 to 6.
    /// </summary>
    private void AndroidAdMobController_Instance_OnRewarded(string arg1, int arg2) {

		Debug.Log (Reward);
		if(Ads_Display.Stamina==-1){
			Player_Stamina.Instance.Stamina_Slider.value=100;
			Ads_Display.Instance.Video_View_Completed(1);
			Ads_Display.Stamina_Cnt++;
			Ads_Display.Stamina=0;
		}else if(Ads_Display.Health==-1){
			
			Player_HealthManager.Instance.Hlth_Slider.value = 120;
			Player_HealthManager.Instance.Player_Hlth.m_CurrentHealth = 120f;
			Ads_Display.Instance.Video_View_Completed(2);
			Ads_Display.Health_Cnt++;
			Ads_Display.Health=0;
			
		}else if(Ads_Display.Car_Health==-1){
			
			CarRepaired=true;
			Ads_Display.Instance.Video_View_Completed(3);
			Ads_Display.Car_Health_Cnt++;
			Ads_Display.Car_Health=0;
			
		}else if(Ads_Display.Time_Add==-1){
			
			Mission_Stuff.Instance.time+=50;
			Ads_Display.Instance.Video_View_Completed(4);
			Ads_Display.Time_Add=0;
			
		}else if(Ads_Display.Inc_Extra_Money==-1){
			
			// Random.Range with int arguments excludes the upper bound, so the grant is between
			// 2000 and 4999.
			Mission_Stuff.Instance.SetMoney(Random.Range(2000,5000));
			Extra_Sounds.Money_Added=true;
			Ads_Display.Instance.Video_View_Completed(5);
			Ads_Display.Inc_Extra_Money=0;
			
		}else if(Ads_Display.Free_Gun==-1){
			
			SelectedGun.Instance.FreePurchase();
			Ads_Display.Instance.Video_View_Completed(6);
			Ads_Display.Free_Gun=0;
			
		}
		// The video is used up whichever branch ran, so the flag is cleared and a new one
		// requested.
		IsRewardedVideoAdReady=false;
		LoadRewardedVideoAd();
    }



    void HandleOnRewardedVideoAdClosed() {
		// Sets timeScale back to 1 on close, so a game paused for the video resumes even when no
		// reward was granted.
		Time.timeScale=1;
        IsRewardedVideoAdReady = false;
        LoadRewardedVideoAd();

    }



    void HandleOnRewardedVideoLoaded() {
         IsRewardedVideoAdReady = true;


    }

    void HandleOnRewardedVideoAdFailedToLoad() {
        LoadRewardedVideoAd();

    }

    void HandleOnRewardedVideoAdLeftApplication() {
        LoadRewardedVideoAd();

    }

    void HandleOnRewardedVideoAdStarted()
    {
    }

	
	 public void PrivacyPolicy(){
		
		Application.OpenURL("http://games.example/privacy_policy.php");
		
	}



    #endregion

	
}
