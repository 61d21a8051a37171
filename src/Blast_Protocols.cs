using UnityEngine;
using System.Collections;

/// <summary>
/// Once the mission stops, swaps the petrol station for a new building after an explosion.
/// </summary>
public class Blast_Protocols : MonoBehaviour
{

    public GameObject NewBuilding;
    public GameObject Explode;
    bool explosionPending;

    
    void OnEnable()
    {
        explosionPending = true;    
    }
    // Update is called once per frame
    void Update()
    {
      
             // explosionPending stays true during the 1.5 s wait, so a new coroutine is started each frame
             // until the first one finishes.
             if (!Mission_Stuff.misn_running && explosionPending )
                {
                    StartCoroutine("ExplodeAfter");
                }
        
    }

    IEnumerator ExplodeAfter()
    {
        yield return new WaitForSeconds(1.5f);
        Explode.SetActive(true);


        Missions_Chats.Instance.PetRolOld.SetActive(false);
        Missions_Chats.Instance.StartCoroutine("ResetPetrol");
        NewBuilding.SetActive(true);
        explosionPending = false;
        StopCoroutine("ExplodeAfter");
    }
}
