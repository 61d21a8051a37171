/*
 * When a layer-9 collider enters the trigger, hands Street_Rigi to physics with an upward impulse.
 * Ten seconds later it makes the body kinematic again and restores MySelf's local pose saved at
 * Start.
 */
using UnityEngine;

public class BrakeStrret_Light : MonoBehaviour
{
    public Rigidbody Street_Rigi;
    public GameObject MySelf;
    private Vector3 LastPosition;
    private Quaternion LastRotation;

   

	// Use this for initialization
	void Start ()
    {
        LastPosition = MySelf.transform.localPosition;
        LastRotation = MySelf.transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.layer == 9)
        {
            Street_Rigi.isKinematic = false;
            Street_Rigi.AddForce(Vector3.up *4, ForceMode.Impulse);

            // Each entry schedules its own reset, and the reset's CancelInvoke clears any reset
            // that is still pending.
            Invoke("ResetStrretLigt", 10);
        }
    }

    void ResetStrretLigt()
    {
        Street_Rigi.isKinematic = true;
        MySelf.transform.localPosition = LastPosition;
        MySelf.transform.localRotation = LastRotation;
        CancelInvoke("ResetStrretLigt");
    }
}
