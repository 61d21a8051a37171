using UnityEngine;

/// <summary>
/// The character the player escorts; its death fails the mission.
/// </summary>
public class ShadowCharacter : MonoBehaviour
{
    public Animation MyAnim;
    public bool Dead = false;

    /// <summary>
    /// Only the first call acts.
    /// </summary>
    public void Dth_Ch()
    {
        if (!Dead)
        {
            Dead = true;
            MyAnim.Play("Death");
            Mission_Stuff.Instance.MissionFailed();
        }
    }
}
