/*
 * Once Last_Terror is dead, pays the reward of dataArray[11], raises level 6 and restores the
 * Fall_Down state. ResetAttribute disables this component, so completion runs once, and disabling
 * it in any other way restores the same state. FiledInc clears mission flag 6 and fails the
 * mission.
 */
using UnityEngine;

public class Failed_12 : MonoBehaviour
{
    public GameObject BorderCross;
    public Animation[] Civics;
    public Shoot_AI Last_Terror;

    // Update is called once per frame
    void Update()
    {
        if (!Last_Terror.Alive)
        {
            Mission_Stuff.Instance.OnCompleted(Mission_Stuff.Instance.dataArray[11].Reward_Amnt);
            Mission_Stuff.Instance.IncLevel(6);
            ResetAttribute();
        }
    }

    void ResetAttribute()
    {
        Get_PlayerCar.Instance.NullProjectiles();
        Fall_Down.Instance.MyRigidBdy.isKinematic = false;
        Fall_Down.Instance.MyRgdc.AlwaysAim = false;
        for (int i = 0; i < Fall_Down.Instance.MI12_Stuffs.Length; i++)
        {
            Fall_Down.Instance.MI12_Stuffs[i].SetActive(true);
        }
        enabled = false;
    }

    void OnDisable()
    {
        ResetAttribute();
    }

    public void FiledInc()
    {
        Activating_Mission.M[6] = false;
        Mission_Stuff.Instance.MissionFailed();
    }
}
