using UnityEngine;

/// <summary>
/// Singleton shop for health, regeneration and stamina upgrades. It follows the same seed-once and
/// pay-then-save pattern as Car_Manager.
/// </summary>
public class Health_Manager : MonoBehaviour
{
    private static Health_Manager instance = null;
    public static Health_Manager Instance
    {
        get
        {
            return instance;
        }
    }

    #region "Health Vars"

    public int Extra_Hlth;
    public GameObject[] ExtraHlth_Pts;

    public int Regen_Speed;
    public GameObject[] RegenSpeed_Pts;

    public float Stamina_Speed;
    public GameObject[] StaminaSpeed_Pts;

    #endregion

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
        }
    }

    void Start()
    {
        // This seeds the first-run values of 80 health, 0 regeneration and 0.15 stamina, once,
        // then marks DummyHlth as done.
        if (PlayerPrefs.GetInt("DummyHlth") == 0)
        {
            PlayerPrefs.SetInt("ExtraHlth", 80);
            PlayerPrefs.SetInt("HlthRegenSpeed", 0);
            PlayerPrefs.SetFloat("StaminaIncSpeed", 0.15f);
            PlayerPrefs.SetInt("DummyHlth", -1);
        }

        Checking_Dude();
    }

    public void Inc_RegenHlthSpeed()
    {
        // Regeneration goes up by 1 from 0 up to 5, for 5000 each.
        if (Regen_Speed < 5 && PlayerPrefs.GetInt("Money_Paisa") > 5000)
        {
            Regen_Speed++;
            PlayerPrefs.SetInt("HlthRegenSpeed", Regen_Speed);
            SetHlthRegen_DisplayPTS();

            CuttingMoney_Skills.Instance.Money_Cutting(5000);
        }
    }
    public void Inc_ExtraHlth()
    {
        // Extra health goes up by 10 from 80 up to 130, for 10000 each. That is five purchases,
        // and the balance must be strictly above 10000.
        if (Extra_Hlth < 130 && PlayerPrefs.GetInt("Money_Paisa") > 10000)
        {
            Extra_Hlth = Extra_Hlth + 10;
            PlayerPrefs.SetInt("ExtraHlth", Extra_Hlth);
            SetExtraHlth_DisplayPTS();

            CuttingMoney_Skills.Instance.Money_Cutting(10000);
        }
    }
    public void Inc_StaminaSpeed()
    {
        // Five steps at most: 0.6 lies between the fourth step (0.55) and the fifth (0.65).
        if (Stamina_Speed < 0.6f && PlayerPrefs.GetInt("Money_Paisa") > 5000)
        {
            // Stamina goes up by 0.1 from 0.15 each time, giving 0.25, 0.35 and so on. The float
            // sum drifts, which is why the dot checks below compare with the midpoints.
            Stamina_Speed = Stamina_Speed + 0.1f;
            PlayerPrefs.SetFloat("StaminaIncSpeed", Stamina_Speed);
            SetStaminaSpeed_DisplayPTS();

            CuttingMoney_Skills.Instance.Money_Cutting(5000);
        }
    }

    private void SetExtraHlth_DisplayPTS()
    {
        if (Extra_Hlth >= 90)
        {
            ExtraHlth_Pts[0].SetActive(true);
        }
        if (Extra_Hlth >= 100)
        {
            ExtraHlth_Pts[1].SetActive(true);
        }
        if (Extra_Hlth >= 110)
        {
            ExtraHlth_Pts[2].SetActive(true);
        }
        if (Extra_Hlth >= 120)
        {
            ExtraHlth_Pts[3].SetActive(true);
        }
        if (Extra_Hlth >= 130)
        {
            ExtraHlth_Pts[4].SetActive(true);
        }
    }
    private void SetHlthRegen_DisplayPTS()
    {
        if (Regen_Speed >= 1)
        {
            RegenSpeed_Pts[0].SetActive(true);
        }
        if (Regen_Speed >= 2)
        {
            RegenSpeed_Pts[1].SetActive(true);
        }
        if (Regen_Speed >= 3)
        {
            RegenSpeed_Pts[2].SetActive(true);
        }
        if (Regen_Speed >= 4)
        {
            RegenSpeed_Pts[3].SetActive(true);
        }
        if (Regen_Speed >= 5)
        {
            RegenSpeed_Pts[4].SetActive(true);
        }
    }
    private void SetStaminaSpeed_DisplayPTS()
    {
        // Midpoints between the steps tolerate the rounding of repeated +0.1. Each level lights
        // its dot and the ones below it.
        if (Stamina_Speed > 0.2f)
        {
            StaminaSpeed_Pts[0].SetActive(true);
        }
        if (Stamina_Speed > 0.3f)
        {
            StaminaSpeed_Pts[1].SetActive(true);
        }
        if (Stamina_Speed > 0.4f)
        {
            StaminaSpeed_Pts[2].SetActive(true);
        }
        if (Stamina_Speed > 0.5f)
        {
            StaminaSpeed_Pts[3].SetActive(true);
        }
        if (Stamina_Speed > 0.6f)
        {
            StaminaSpeed_Pts[4].SetActive(true);
        }
    }

    /// <summary>
    /// This loads the saved values and refreshes the dots. Each display call lights the dot that
    /// matches the current value and every dot below it.
    /// </summary>
    public void Checking_Dude()
    {
        #region "Set Vars "
        Extra_Hlth = PlayerPrefs.GetInt("ExtraHlth");
        Regen_Speed = PlayerPrefs.GetInt("HlthRegenSpeed");
        Stamina_Speed = PlayerPrefs.GetFloat("StaminaIncSpeed");
        #endregion

        // For Dispalying Points
        SetExtraHlth_DisplayPTS();
        SetHlthRegen_DisplayPTS();
        SetStaminaSpeed_DisplayPTS();

    }
}
