/*
 * Tracks which weapon item the player holds and how much its shots deal. Start, and each "Next
 * Item" press, schedule WhichItemIsSelected after a short delay. That method scans Fist_PlayerGun
 * for the active object, records its index in the static ItemSelectedNo, sets Gun_Active and
 * derives BulletDamage. While Gun_Active is set, each Fire1 press sets Fist_To_Citizen.run from
 * the loaded-bullet text.
 */
using UnityEngine;
using Opsive.ThirdPersonController;
using UnityEngine.UI;

public class Active_Gun : MonoBehaviour
{

    public GameObject[] Fist_PlayerGun;


    public int BulletDamage;
    public Text LoadedBlts;

    public static int ItemSelectedNo = 0;
    public bool Gun_Active;

    public static bool Crime_Running; 
    public static int Crime_Rate;

    public static Active_Gun instance;

    public static Active_Gun Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // A second copy destroys its whole GameObject, not just this component, and the first copy
        // stays as Instance.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Gun_Active = false;
        Crime_Running = false;
        Crime_Rate = 0;
        Invoke("WhichItemIsSelected", 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (ControlFreak2.CF2Input.GetButtonDown("Next Item") == true)
        {
            // Gun_Active is cleared now and set again only by the delayed scan, so Fire1 presses
            // are ignored until that scan runs.
            Invoke("WhichItemIsSelected", 0.5f);
            Gun_Active = false;
        }

        if (Gun_Active == true)
        {
            if (ControlFreak2.CF2Input.GetButtonDown("Fire1") == true)
            {
                // Only the exact text "0" counts as empty; any other text, even an empty string,
                // counts as loaded.
                if (LoadedBlts.text != "0")
                {
                    Fist_To_Citizen.run = 1;
                }
                else 
                {
                    Fist_To_Citizen.run = -1;
                }
            }
        }
    }

    public void WhichItemIsSelected()
    {
        // Every entry is visited, so if several are active the highest index wins. If none is
        // active, Gun_Active and BulletDamage keep their previous values.
        for (int n = 0; n < Fist_PlayerGun.Length; n++)
        {
            if (Fist_PlayerGun[n].activeSelf)
            {
                Gun_Active = true;
                ItemSelectedNo = n;
                BulletDamageSet();
                if (Fist_PlayerGun[n].GetComponent<BoxCollider>() &&
                    Fist_PlayerGun[n].GetComponent<Rigidbody>())
                {
                    Fist_PlayerGun[n].GetComponent<BoxCollider>().enabled = false;
                    Fist_PlayerGun[n].GetComponent<Rigidbody>().isKinematic = true;
                }
            }
        }
        CancelInvoke("WhichItemIsSelected");
    }

    void BulletDamageSet()
    {
        // Each index gets a base value plus the saved "WeaponPower", and the result is saved back
        // as "BulletDamage". For example, index 1 with WeaponPower 5 gives 35 + 5 = 40, and
        // indices above 5 change nothing.
        if (ItemSelectedNo == 0)
        {
            BulletDamage = 10 + PlayerPrefs.GetInt("WeaponPower");
            PlayerPrefs.SetInt("BulletDamage", BulletDamage);
        }
        else if (ItemSelectedNo == 1)
        {
            BulletDamage = 35 + PlayerPrefs.GetInt("WeaponPower");
            PlayerPrefs.SetInt("BulletDamage", BulletDamage);
        }
        else if (ItemSelectedNo == 2)
        {
            BulletDamage = 20 + PlayerPrefs.GetInt("WeaponPower");
            PlayerPrefs.SetInt("BulletDamage", BulletDamage);
        }
        else if (ItemSelectedNo == 3)
        {
            BulletDamage = 30 + PlayerPrefs.GetInt("WeaponPower");
            PlayerPrefs.SetInt("BulletDamage", BulletDamage);
        }
        else if (ItemSelectedNo == 4)
        {
            BulletDamage = 30 + PlayerPrefs.GetInt("WeaponPower");
            PlayerPrefs.SetInt("BulletDamage", BulletDamage);
        }
        else if (ItemSelectedNo == 5)
        {
            BulletDamage = 50 + PlayerPrefs.GetInt("WeaponPower");
            PlayerPrefs.SetInt("BulletDamage", BulletDamage);
        }
    }


}
