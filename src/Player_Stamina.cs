/*
 * Owns the stamina value, stored in Stamina_Slider and copied every frame to the static
 * CurStamina. Starting 1 s after Start, it tries to refill every 0.2 s, while Dec_Stamina removes
 * stamina on request. Each drain clears DecStamina, and refilling resumes only after a caller sets
 * it back to true.
 */
using UnityEngine;
using UnityEngine.UI;
using Opsive.ThirdPersonController;

public class Player_Stamina : MonoBehaviour
{
    public GameObject MainPlayer;
    public CharacterHealth MainPlayerHlth;
    public Slider Stamina_Slider;
    public float IncSpeed;
    public static float DecAmnt;
    public static float CurStamina;

    public static bool DecStamina = true;

    #region Singleton
    private static Player_Stamina instance;

    public static Player_Stamina Instance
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

    // Use this for initialization
    void Start()
    {
        // Stamina does not refill at all until a caller sets DecStamina to true.
        DecStamina = false;
        IncSpeed = PlayerPrefs.GetFloat("StaminaIncSpeed");

        InvokeRepeating("Inc_Stamina", 1f, 0.2f);

    }

    // Update is called once per frame
    void Update()
    {
        CurStamina = Stamina_Slider.value;

        #region For debugging 
        if (MainPlayer.activeInHierarchy && MainPlayerHlth.CurrentHealth >= 10)
            {
            }
        #endregion
    }

    void Inc_Stamina()
    {
        // Each tick adds 2 × IncSpeed, so with IncSpeed 1.5 stamina rises 3 per tick, or 15 per
        // second. Refill stops at 100 or above, while the player object is inactive, or when
        // health is below 10.
        if (MainPlayer.activeInHierarchy && MainPlayerHlth.CurrentHealth >= 10 && (Stamina_Slider.value < 100) && DecStamina == true) //for take break
        {
            Stamina_Slider.value += (2 * IncSpeed);
        }
    }

    public void Dec_Stamina(float decNow)
    {
        if (MainPlayer.activeInHierarchy && MainPlayerHlth.CurrentHealth >= 10)
        {
            if (Stamina_Slider.value >= -1)
            {
                // The amount is doubled, so a cost of 1 removes 2 slider points.
                Stamina_Slider.value -= (2 * decNow);
                DecStamina = false;
            }

            // Setting the flag to -1 shows the stamina ad once, until the flag is 0 again.
            if (Stamina_Slider.value <= 5 && Ads_Display.Stamina == 0)
            {
                Ads_Display.Instance.Open_Stamina_Gainer();
                Ads_Display.Stamina = -1; 
            }

            CancelInvoke("Dec_Stamina");
        }
    }

}
