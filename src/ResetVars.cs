// The game's ResetVars script, missing from the first commit, written from its callers
// (Mission_Stuff.StartMission sets My_No, Identify_Close_Mis_F reads it).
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
