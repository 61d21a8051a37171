using UnityEngine;

/// <summary>
/// Singleton for the wanted stars. Callers raise Active_Gun.Crime_Rate before Star_Display.
/// </summary>
public class Police_Stars : MonoBehaviour
{
    private static Police_Stars instance = null;
    public static Police_Stars Instance
    {
        get
        {
            return instance;
        }
    }

    public GameObject[] Stars;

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
    /// Shows the first Crime_Rate stars and hides the rest; a rate above the number of stars shows
    /// them all.
    /// </summary>
    public void Star_Display()
    {
        for (int n = 0; n < Stars.Length; n++)
        {
            Stars[n].SetActive(n < Active_Gun.Crime_Rate);
        }
    }

    /// <summary>
    /// Hides every star and clears the crime state; Find_Player calls it when no police car is left.
    /// </summary>
    public void ResetStars()
    {
        for (int n = 0; n < Stars.Length; n++)
        {
            Stars[n].SetActive(false);
        }
        Active_Gun.Crime_Rate = 0;
        Active_Gun.Crime_Running = false;
    }
}
