/*
 * Turns a sphere collider on only while the static NewFist flag is set. It damages the player
 * through DeductHlth's Collide when a Player-tagged collider on layer 31 enters. Hit becomes 1
 * after any trigger entry and 0 after a Player-tagged exit. Fist_To_Citizen clears both flags when
 * a layer-31 collider leaves a citizen's trigger.
 */
using UnityEngine;
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Objects;

public class Hit_Player : DeductHlth
{
    public static bool NewFist;
    public static int Hit = -1;
    public GameObject Player;
    public Health health;
    public SphereCollider SpCol;
    public CharacterHealth Player_Hlth;

    // Use this for initialization
    void Start()
    {
        Player = Get_PlayerCar.Instance.MainPlayer;
        Player_Hlth = Get_PlayerCar.Instance.MyHlth;
    }

    // Update is called once per frame
    void Update()
    {
            if (NewFist)
            {
                SpCol.enabled = true;
            }
            else
            {
                SpCol.enabled = false;
            }
        
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player") && col.gameObject.layer == 31)
        {
            base.Collide(gameObject, col.transform, transform.position, col.transform.up, true);
        }
        Hit = 1;   
    }

    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            Hit = 0;
        }
    }
}
