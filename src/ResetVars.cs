using UnityEngine;

/// <summary>
/// Singleton holding the number of the running mission.
/// </summary>
public class ResetVars : MonoBehaviour
{
    private static ResetVars instance = null;
    public static ResetVars Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// The mission number, 1 to 20, last passed to Mission_Stuff.StartMission.
    /// </summary>
    public int My_No;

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
}
