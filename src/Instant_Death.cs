/*
 * Kills the linked Fist_To_Citizen when an AfterCar-tagged collider enters. The box collider is
 * turned on once Get_PlayerCar.assign_car_fist is set.
 */
using UnityEngine;

public class Instant_Death : MonoBehaviour
{

    public Fist_To_Citizen FTC;
    public BoxCollider Bxc;
    void Update()
    {
        if(!Bxc.enabled && Get_PlayerCar.assign_car_fist)
        {
            Bxc.enabled = true;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (!FTC.Kill && col.CompareTag("AfterCar"))
        {
            FTC.No_Health();
        }
    }
}
