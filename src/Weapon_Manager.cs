/*
 * Holds the weapon power level as a scene singleton and loads it from PlayerPrefs on Start. It
 * lights one display point per 10 power, and each upgrade adds 10, up to 50, for 5000 money.
 */
using UnityEngine;

public class Weapon_Manager : MonoBehaviour
{
    private static Weapon_Manager instance = null;
    public static Weapon_Manager Instance { get { return instance; } }

    public GameObject[] WpPower_Pts;           //To Display Weapon Power Point

    public int Inc_WpPower;                   //Holds the value of Weapon Power

    void Awake()
    {
        // A second instance destroys its whole GameObject, so the first stays as Instance.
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
        Checking_Dude();
    }

    public void Inc_WeaponPower()
    {
        // Money must exceed 5000, so exactly 5000 is refused. From 40 the step reaches 50, and
        // after that calls do nothing.
        if ((Inc_WpPower < 50) && (PlayerPrefs.GetInt("Money_Paisa") > 5000))
        {
            Inc_WpPower += 10;
            PlayerPrefs.SetInt("WeaponPower", Inc_WpPower);
            SetWpPower_DisplayPTS();
            CuttingMoney_Skills.Instance.Money_Cutting(5000);
        }
    }

    private void SetWpPower_DisplayPTS()
    {
        // 10 lights index 0, and each 10 more lights the next as well, up to index 4 at 50; 0 shows
        // nothing.
        if (Inc_WpPower >= 10)
        {
            WpPower_Pts[0].SetActive(true);
        }
        if (Inc_WpPower >= 20)
        {
            WpPower_Pts[1].SetActive(true);
        }
        if (Inc_WpPower >= 30)
        {
            WpPower_Pts[2].SetActive(true);
        }
        if (Inc_WpPower >= 40)
        {
            WpPower_Pts[3].SetActive(true);
        }
        if (Inc_WpPower >= 50)
        {
            WpPower_Pts[4].SetActive(true);
        }

        CancelInvoke("SetWpPower_DisplayPTS");
    }

    public void Checking_Dude()
    {
        // A missing key reads as 0 and lights nothing. A stored 25 lights indices 0 and 1, and
        // points are never switched off.
        Inc_WpPower = PlayerPrefs.GetInt("WeaponPower");
        SetWpPower_DisplayPTS();
    }
}
