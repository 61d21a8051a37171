/*
 * Removes this object once it is 100 units or more from the main player object cached on enable:
 * Police-tagged objects go back to the PoliceRCC pool, Untagged ones are destroyed, and objects
 * with any other tag stay.
 */
using UnityEngine;

public class Despawn_Range_out : MonoBehaviour
{

    GameObject PlayerUpd;
    // Use this for initialization
    void OnEnable()
    {
        PlayerUpd = Get_PlayerCar.Instance.MainPlayer;
    }

    void Update()
    {
        float distance = Vector3.Distance(transform.position, PlayerUpd.transform.position);
        if (distance >= 100f)
        {
            if (transform.CompareTag("Police"))
            {
                PathologicalGames.PoolManager.Pools["PoliceRCC"].Despawn(this.gameObject.transform);
            }
            else if (transform.CompareTag("Untagged"))
            {
                Destroy(this.gameObject);
            }

        }
    }
}
