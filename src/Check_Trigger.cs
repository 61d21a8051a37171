/*
 * While a Player-tagged collider stays in the trigger, raises the climbable object's top dismount
 * offset to MaxHeight. It restores the value read at Start 2.5 seconds after that collider leaves.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class Check_Trigger : MonoBehaviour
{
    public ClimbableObject my_Climbable_Object;
    public float MaxHeight;
    private float prev_Height;
	// Use this for initialization
	void Start ()
    {
	    prev_Height = my_Climbable_Object.m_TopDismountOffset;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider col)
    {
        if(col.CompareTag("Player"))
        {
            my_Climbable_Object.m_TopDismountOffset = MaxHeight;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.CompareTag("Player"))
        {
            // Re-entering does not cancel a pending restore, but OnTriggerStay sets MaxHeight
            // again while the player remains inside.
            Invoke("set_Deafult_Height",2.5f);
        }
    }

    void set_Deafult_Height()
    {
        my_Climbable_Object.m_TopDismountOffset = prev_Height;
    }
    
}
