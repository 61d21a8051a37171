using UnityEngine;

/// <summary>
/// Singleton for the rewarded-video offers. Each static flag is 0 while its offer is not made and
/// -1 once it is offered and its reward is pending; GoogleMobileAdsDemoScript pays the first
/// pending reward, calls Video_View_Completed and sets the flag back to 0.
/// </summary>
public class Ads_Display : MonoBehaviour
{
    private static Ads_Display instance = null;
    public static Ads_Display Instance
    {
        get
        {
            return instance;
        }
    }

    public static int Stamina;
    public static int Health;
    public static int Car_Health;
    public static int Time_Add;
    public static int Inc_Extra_Money;
    public static int Free_Gun;

    // Rewards paid, counted by GoogleMobileAdsDemoScript.
    public static int Stamina_Cnt;
    public static int Health_Cnt;
    public static int Car_Health_Cnt;

    // The offer panels, set in the scene.
    public GameObject Stamina_Panel;
    public GameObject Health_Panel;
    public GameObject CarHealth_Panel;
    public GameObject Time_Panel;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        else
        {
            instance = this;
            // The offers of an earlier scene went with its panels, so each flag starts at 0
            // again; the paid counts stay.
            Stamina = Health = Car_Health = Time_Add = Inc_Extra_Money = Free_Gun = 0;
        }
    }

    public void Open_Stamina_Gainer()
    {
        Stamina_Panel.SetActive(true);
    }

    public void Open_Health_Gainer()
    {
        Health_Panel.SetActive(true);
    }

    public void Open_CarHealth_Gainer()
    {
        CarHealth_Panel.SetActive(true);
    }

    public void Add_Time()
    {
        Time_Panel.SetActive(true);
    }

    /// <summary>
    /// The extra-money button: arms the reward and plays a video; the money is paid when the video
    /// completes.
    /// </summary>
    public void Get_Extra_Money()
    {
        GoogleMobileAdsDemoScript.Instance.ResetMoneyTimer();
        GoogleMobileAdsDemoScript.Instance.Show_R();
    }

    /// <summary>
    /// Codes as GoogleMobileAdsDemoScript sends them: 1 stamina, 2 health, 3 car health, 4 time.
    /// The extra money (5) and free gun (6) rewards have no panel here.
    /// </summary>
    public void Video_View_Completed(int code)
    {
        if (code == 1)
        {
            Stamina_Panel.SetActive(false);
        }
        else if (code == 2)
        {
            Health_Panel.SetActive(false);
        }
        else if (code == 3)
        {
            CarHealth_Panel.SetActive(false);
        }
        else if (code == 4)
        {
            Time_Panel.SetActive(false);
        }
    }
}
