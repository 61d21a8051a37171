/*
 * Keeps the player's health in step with its slider and handles death. Start loads the regen speed
 * and starting health from saved values. Update regenerates health between 5 and 100, runs the
 * death sequence once at 0, and offers a health ad once in the 10–30 range. Dec_Stamina calls
 * Player_Dmge every frame while a rope is used with low stamina, and police contacts and big
 * blasts apply fixed damage.
 */
using UnityEngine;
using System.Collections;
using Opsive.ThirdPersonController;
using UnityEngine.UI;

public class Player_HealthManager : MonoBehaviour
{
    #region Player_Health
    public CharacterHealth Player_Hlth;
    public Slider Hlth_Slider;
    public Slider Player_HlthSlider;
    private int Regen_Speed;
    public GameObject YouWasted_Alert;

    public static bool Player_Kill = false;

    #endregion

    // Use this for initialization
    void Start()
    {
        Regen_Speed = PlayerPrefs.GetInt("HlthRegenSpeed");
        Player_Kill = false;
        // Starting health is the saved "ExtraHlth" value, written straight into the field.
        Player_Hlth.m_CurrentHealth = PlayerPrefs.GetInt("ExtraHlth");
    }

    #region Singleton
    static Player_HealthManager instance;

    public static Player_HealthManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
    }
    #endregion


    // Update is called once per frame
    void Update()
    {
        // The bounds are checked before adding, so the last step can leave health slightly above
        // 100. With Regen_Speed 3, health rises 3 points per second.
        if (Player_Hlth.CurrentHealth <= 100 && Player_Hlth.CurrentHealth >= 5)
        {
            Player_HealthRegeneration();
        }

        // Player_Kill is static; Start sets it back, so each play area runs this block once.
        if (Player_Hlth.CurrentHealth <= 0 && Player_Kill == false)
        {
            Player_Kill = true;
            Extra_Sounds.Instance.PlayerKill_Sound();
            Invoke("AlertDisplay", 1f);
            StartCoroutine("RestartGame");
        }


        if ((Player_Hlth.CurrentHealth <= 30 && Player_Hlth.CurrentHealth >= 10) && Ads_Display.Health == 0)
        {
            Ads_Display.Instance.Open_Health_Gainer();
            // Setting the flag to -1 keeps this ad from opening again while the flag stays
            // non-zero.
            Ads_Display.Health = -1; 
        }

    }


    #region Player_Functions
    public void Player_HealthRegeneration()
    {
        Player_Hlth.m_CurrentHealth += (Time.deltaTime * Regen_Speed); //this Regen_Speed after Upgradation
        Player_HlthSlider.value = Player_Hlth.CurrentHealth; //setting
    }

    public void Player_Dmge()
    {
        // When called every frame this drains 5 health per second, and at 5 or below it deals 100
        // through Damage.
        Player_Hlth.m_CurrentHealth -= ((Time.deltaTime * 5));
        Player_HlthSlider.value = Player_Hlth.CurrentHealth; //setting
        if (Player_Hlth.m_CurrentHealth <= 5)
        {
            Player_Hlth.Damage(100, Vector3.zero, Vector3.zero);
        }
    }

    public float Player_CurrentHealth()
    {
        return Player_Hlth.CurrentHealth;
    }

    void OnCollisionEnter(Collision cols)
    {
        if (cols.gameObject.CompareTag("Police"))
        {
            // Damage is applied once when contact starts, so staying pressed against a police
            // object costs nothing more.
            Player_Hlth.Damage(10, Vector3.zero, Vector3.zero);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("BigBlast"))
        {
            Player_Hlth.Damage(15, Vector3.zero, Vector3.zero);
        }
    }

    IEnumerator RestartGame()
    {
        // Real time: AlertDisplay pauses the game at 1 s, and a scaled wait would never end.
        yield return new WaitForSecondsRealtime(1.5f);
        NextScene.Instance.GoTo_PlayArea();
    }

    void AlertDisplay()
    {
        CanVas_OverLap.Instance.Close_ExtraCnVs();
        YouWasted_Alert.SetActive(true);
        // The game freezes here; RestartGame waits in real time, so it still restarts at 1.5 s.
        Time.timeScale = 0;
        CancelInvoke("AlertDisplay");
    }

    #endregion


}
