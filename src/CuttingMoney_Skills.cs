using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton that charges the upgrade shops. The shops check the balance before they call it.
/// </summary>
public class CuttingMoney_Skills : MonoBehaviour
{
    private static CuttingMoney_Skills instance = null;
    public static CuttingMoney_Skills Instance
    {
        get
        {
            return instance;
        }
    }

    public Text Money_Txt;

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

    /// <summary>
    /// Takes the amount from the saved Money_Paisa balance and shows the new balance.
    /// </summary>
    public void Money_Cutting(int amount)
    {
        int left = PlayerPrefs.GetInt("Money_Paisa") - amount;
        PlayerPrefs.SetInt("Money_Paisa", left);
        Money_Txt.text = left.ToString();
    }
}
