/*
 * Keeps two car upgrade levels, speed and torque, in PlayerPrefs and shows each one as a row of
 * dots. Awake keeps a single instance, reachable through Instance. Start writes default values on
 * the first run, then Checking_Dude loads the saved values into IncSpeed and IncTorque and lights
 * the matching dots. Inc_Speed and Inc_Torque raise a level, save it, relight the dots and then
 * charge 5000 through CuttingMoney_Skills. This code only ever turns dots on.
 */
using UnityEngine;

public class Car_Manager : MonoBehaviour
{
    private static Car_Manager instance = null;
    public static Car_Manager Instance
    {
        get
        {
            return instance;
        }
    }

    #region "Cars Vars"

    public int IncSpeed;
    public GameObject[] Speed_Pts;

    public int IncTorque;
    public GameObject[] Torque_Pts;


    #endregion

    void Awake()
    {
        // A second copy destroys its whole GameObject and returns, so the instance that woke first
        // stays the one that Instance returns.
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
        // GetInt gives 0 for a missing key, so a 0 here marks the first run. Storing -1 afterwards
        // stops later starts from resetting bought upgrades.
        if (PlayerPrefs.GetInt("DummyCar") == 0)
        {
            PlayerPrefs.SetInt("CarSpeed", 50);
            PlayerPrefs.SetInt("CarTorque", 2000);
            PlayerPrefs.SetInt("DummyCar", -1);
        }

        Checking_Dude();
    }

    public void Inc_Speed()
    {

        // The cap of 300 allows five buys from 50 (100, 150, 200, 250, 300). The money must be
        // strictly above 5000, so a balance of exactly 5000 is refused.
        if (IncSpeed < 300 && PlayerPrefs.GetInt("Money_Paisa") > 5000)
        {
            IncSpeed = IncSpeed + 50;
            PlayerPrefs.SetInt("CarSpeed", IncSpeed);
            SetSpeed_DisplayPTS();

            // The level is saved and shown before the money is taken.
            CuttingMoney_Skills.Instance.Money_Cutting(5000);
        }
    }
    public void Inc_Torque()
    {
        // The cap of 2500 allows five buys of 100 each from the default 2000.
        if (IncTorque < 2500 && PlayerPrefs.GetInt("Money_Paisa") > 5000)
        {
            IncTorque = IncTorque + 100;
            PlayerPrefs.SetInt("CarTorque", IncTorque);
            SetTorque_DisplayPTS();

            CuttingMoney_Skills.Instance.Money_Cutting(5000);
        }
    }

    /// <summary>
    /// This lights the dot that matches the current value and those below it, from 100 to 300
    /// mapped to indexes 0 to 4. Speed_Pts needs at least five entries. The base value of 50 lights
    /// nothing.
    /// </summary>
    private void SetSpeed_DisplayPTS()
    {
        if (IncSpeed >= 100)
        {
            Speed_Pts[0].SetActive(true);
        }
        if (IncSpeed >= 150)
        {
            Speed_Pts[1].SetActive(true);
        }
        if (IncSpeed >= 200)
        {
            Speed_Pts[2].SetActive(true);
        }
        if (IncSpeed >= 250)
        {
            Speed_Pts[3].SetActive(true);
        }
        if (IncSpeed >= 300)
        {
            Speed_Pts[4].SetActive(true);
        }
    }
    /// <summary>
    /// Torque values from 2100 to 2500 map to dot indexes 0 to 4, each lit with those below it. The
    /// base value of 2000 lights nothing.
    /// </summary>
    private void SetTorque_DisplayPTS()
    {
        if (IncTorque >= 2100)
        {
            Torque_Pts[0].SetActive(true);
        }
        if (IncTorque >= 2200)
        {
            Torque_Pts[1].SetActive(true);
        }
        if (IncTorque >= 2300)
        {
            Torque_Pts[2].SetActive(true);
        }
        if (IncTorque >= 2400)
        {
            Torque_Pts[3].SetActive(true);
        }
        if (IncTorque >= 2500)
        {
            Torque_Pts[4].SetActive(true);
        }
    }

    /// <summary>
    /// This is public, so other code can call it again to reload both levels from PlayerPrefs and
    /// relight the dots.
    /// </summary>
    public void Checking_Dude()
    {
        #region "Set Vars "
        IncSpeed = PlayerPrefs.GetInt("CarSpeed");
        IncTorque = PlayerPrefs.GetInt("CarTorque");
        #endregion

        // For Dispalying Points
        SetSpeed_DisplayPTS();
        SetTorque_DisplayPTS();
    }
}
