using UnityEngine;

/// <summary>
/// Fails the mission when car health reaches zero, removes CloseCFX once ConditionCFX shows, and
/// aims the arrow at the target.
/// </summary>
public class Failed_18 : MonoBehaviour
{
    public Car_Health Car_Hlth;
    public Transform Car_Arrow;
    public Transform TargetLoc;
    public GameObject ConditionCFX;
    public GameObject CloseCFX;
    /// <summary>
    /// destroyPending makes the destroy happen only once.
    /// </summary>
    private bool destroyPending = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Exceptions are swallowed, for example from references to objects that have already been
        // destroyed.
        try
        {
            if (Car_Hlth.Car_Hlth <= 0)
            {
                Mission_Stuff.Instance.MissionFailed();
            }
            if ((ConditionCFX.activeInHierarchy) && (destroyPending))
            {
                Destroy(CloseCFX);
                destroyPending = false;
            }
            if (Car_Arrow != null)
            {
                Car_Arrow.LookAt(TargetLoc);
            }
        }
        catch (System.Exception)
        {

        }
    }
}
