/*
 * Reacts to the trigger staying in a layer 4 collider while its parent is tagged Player. A car
 * that can ride water sprays particles. One that cannot has the player car deactivated after 0.1
 * s, its main collider lifted and its wheel colliders turned off. A layer 0 contact undoes this
 * once, until water contact clears Reset_Started.
 */
using UnityEngine;
using System.Collections;

public class Water_Emit : MonoBehaviour
{
    public GameObject ParentObj;
    public ParticleSystem[] WaterEmits;
    public bool CanRide_Water;                  //If Player can ride on Water
    public bool CantRide;
    public GameObject WheelColliders;

    public MeshCollider MainCollider;
    bool Reset_Started;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.layer == 4)              //If Object is on the Water layer
        {
            if (ParentObj.tag.Equals("Player"))
            {
                if (CanRide_Water)
                {
                    // This runs on each physics step spent in water, with five particles per
                    // system, so WaterEmits needs at least four entries.
                    WaterEmits[0].Emit(5);
                    WaterEmits[1].Emit(5);
                    WaterEmits[2].Emit(5);
                    WaterEmits[3].Emit(5);
                }
                else if (CantRide)
                {
                    StartCoroutine("Water_Affect");
                }
                Reset_Started = false;
            }
        }

        if (col.gameObject.layer == 0)              //If Object is on the Default layer
        {
            if (!Reset_Started)
            {
                StartCoroutine("Reset_Water");
                Reset_Started = true;
            }
        }
    }

    IEnumerator Water_Affect()
    {
        yield return new WaitForSeconds(0.1f);
        Get_PlayerCar.Instance.Deactive_PlayerCar();

        MainCollider.transform.localPosition = new Vector3(0, 0.9f, 0);

        WheelColliders.SetActive(false);
        StopCoroutine("Water_Affect");
    }

    IEnumerator Reset_Water()
    {
        yield return new WaitForSeconds(0.1f);

        MainCollider.transform.localPosition = new Vector3(0, 0, 0);

        WheelColliders.SetActive(true);
        StopCoroutine("Reset_Water");
    }
}
