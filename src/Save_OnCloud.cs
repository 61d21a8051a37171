/*
 * Save_Data and ReloadData mirror each other over the same 27 keys: the first reads them out of
 * PlayerPrefs and the second writes them back. StaminaIncSpeed and AttackSpeed go through the
 * float getter and setter, and every other key goes through the int pair. A value survives the
 * round trip only if both methods list its key with the same type. The two other public methods
 * only forward to the GoogleMobileAdsDemoScript singleton, so its Instance must be set before a UI
 * event calls them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies PlayerPrefs values into the static CloudVariables fields, and opens the interstitial ad
/// and the privacy policy through GoogleMobileAdsDemoScript.Instance. ReloadData copies them back.
/// </summary>
public class Save_OnCloud : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Show_Exit_Interestial()
    {
        // Instance is used without a check, so this needs the singleton to exist in the scene.
        GoogleMobileAdsDemoScript.Instance.Show_I();
    }
    public void PP()
    {
        GoogleMobileAdsDemoScript.Instance.PrivacyPolicy();
    }
    public void Save_Data()
    {
        // Missing keys give 0. PlayServiceExample_1 calls this before it writes these fields into
        // the saved game.
        CloudVariables.ExtraHlth_F = UnityEngine.PlayerPrefs.GetInt("ExtraHlth");
        CloudVariables.HlthRegenSpeed_F = UnityEngine.PlayerPrefs.GetInt("HlthRegenSpeed");
        // This key and AttackSpeed are read as floats. PlayerPrefs keeps int and float values
        // apart, so reading either with GetInt would not return the stored value.
        CloudVariables.StaminaIncSpeed_F = UnityEngine.PlayerPrefs.GetFloat("StaminaIncSpeed");

        CloudVariables.WeaponPower_F = UnityEngine.PlayerPrefs.GetInt("WeaponPower");
        CloudVariables.AttackSpeed_F = UnityEngine.PlayerPrefs.GetFloat("AttackSpeed");
        CloudVariables.PunchDamageAmnt_F = UnityEngine.PlayerPrefs.GetInt("PunchDamageAmnt");
        CloudVariables.CarSpeed_F = UnityEngine.PlayerPrefs.GetInt("CarSpeed");
        CloudVariables.CarTorque_F = UnityEngine.PlayerPrefs.GetInt("CarTorque");

        CloudVariables.Gun1_F = UnityEngine.PlayerPrefs.GetInt("Gun1");
        CloudVariables.Gun2_F = UnityEngine.PlayerPrefs.GetInt("Gun2");
        CloudVariables.Gun3_F = UnityEngine.PlayerPrefs.GetInt("Gun3");
        CloudVariables.Gun4_F = UnityEngine.PlayerPrefs.GetInt("Gun4");
        CloudVariables.Gun5_F = UnityEngine.PlayerPrefs.GetInt("Gun5");
        CloudVariables.Gun6_F = UnityEngine.PlayerPrefs.GetInt("Gun6");

        CloudVariables.Money_Paisa_F = UnityEngine.PlayerPrefs.GetInt("Money_Paisa");
        CloudVariables.LevelSkills_F = UnityEngine.PlayerPrefs.GetInt("LevelSkills");

        CloudVariables.M1 = UnityEngine.PlayerPrefs.GetInt("M1");
        CloudVariables.M2 = UnityEngine.PlayerPrefs.GetInt("M2");
        CloudVariables.M3 = UnityEngine.PlayerPrefs.GetInt("M3");
        CloudVariables.M4 = UnityEngine.PlayerPrefs.GetInt("M4");
        CloudVariables.M5 = UnityEngine.PlayerPrefs.GetInt("M5");
        CloudVariables.M6 = UnityEngine.PlayerPrefs.GetInt("M6");
        CloudVariables.M7 = UnityEngine.PlayerPrefs.GetInt("M7");
        CloudVariables.M8 = UnityEngine.PlayerPrefs.GetInt("M8");
        CloudVariables.M9 = UnityEngine.PlayerPrefs.GetInt("M9");
        CloudVariables.M10 = UnityEngine.PlayerPrefs.GetInt("M10");

        // The keys M1 to M10 and this one are copied unchanged in both directions.
        CloudVariables.Final_Level_1_20 = UnityEngine.PlayerPrefs.GetInt("Final_Level_1_20");

    }
    /// <summary>
    /// Save_Data's reverse: puts the CloudVariables fields of a loaded save back under their keys.
    /// </summary>
    public void ReloadData()
    {
        // Writes whatever the static fields hold at the time of the call, so this should run only
        // after they have been filled from a loaded save. Each key uses the same Int or Float type
        // as in Save_Data.
        UnityEngine.PlayerPrefs.SetInt("ExtraHlth", CloudVariables.ExtraHlth_F);
        UnityEngine.PlayerPrefs.SetInt("HlthRegenSpeed", CloudVariables.HlthRegenSpeed_F);
        // Written as a float to match the GetFloat read in Save_Data, as is AttackSpeed.
        UnityEngine.PlayerPrefs.SetFloat("StaminaIncSpeed", CloudVariables.StaminaIncSpeed_F);
        UnityEngine.PlayerPrefs.SetInt("WeaponPower", CloudVariables.WeaponPower_F);
        UnityEngine.PlayerPrefs.SetFloat("AttackSpeed", CloudVariables.AttackSpeed_F);
        UnityEngine.PlayerPrefs.SetInt("PunchDamageAmnt", CloudVariables.PunchDamageAmnt_F);
        UnityEngine.PlayerPrefs.SetInt("CarSpeed", CloudVariables.CarSpeed_F);
        UnityEngine.PlayerPrefs.SetInt("CarTorque", CloudVariables.CarTorque_F);
        UnityEngine.PlayerPrefs.SetInt("Gun1", CloudVariables.Gun1_F);
        UnityEngine.PlayerPrefs.SetInt("Gun2", CloudVariables.Gun2_F);
        UnityEngine.PlayerPrefs.SetInt("Gun3", CloudVariables.Gun3_F);
        UnityEngine.PlayerPrefs.SetInt("Gun4", CloudVariables.Gun4_F);
        UnityEngine.PlayerPrefs.SetInt("Gun5", CloudVariables.Gun5_F);
        UnityEngine.PlayerPrefs.SetInt("Gun6", CloudVariables.Gun6_F);
        UnityEngine.PlayerPrefs.SetInt("Money_Paisa", CloudVariables.Money_Paisa_F);
        UnityEngine.PlayerPrefs.SetInt("LevelSkills", CloudVariables.LevelSkills_F);
        UnityEngine.PlayerPrefs.SetInt("M1", CloudVariables.M1);
        UnityEngine.PlayerPrefs.SetInt("M2", CloudVariables.M2);
        UnityEngine.PlayerPrefs.SetInt("M3", CloudVariables.M3);
        UnityEngine.PlayerPrefs.SetInt("M4", CloudVariables.M4);
        UnityEngine.PlayerPrefs.SetInt("M5", CloudVariables.M5);
        UnityEngine.PlayerPrefs.SetInt("M6", CloudVariables.M6);
        UnityEngine.PlayerPrefs.SetInt("M7", CloudVariables.M7);
        UnityEngine.PlayerPrefs.SetInt("M8", CloudVariables.M8);
        UnityEngine.PlayerPrefs.SetInt("M9", CloudVariables.M9);
        UnityEngine.PlayerPrefs.SetInt("M10", CloudVariables.M10);
        UnityEngine.PlayerPrefs.SetInt("Final_Level_1_20", CloudVariables.Final_Level_1_20);
    }
    void StartSaving()
    {
        // Cancels any Invoke or InvokeRepeating call that this component scheduled by this
        // method's name. A repeating schedule therefore stops after its first run.
        CancelInvoke("StartSaving");
    }
}
