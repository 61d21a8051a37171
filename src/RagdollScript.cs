/*
 * Controls a ragdoll's physics: SetKinematic and SetCapsCollider set every Rigidbody,
 * CapsuleCollider and BoxCollider on this object and its children, and Start makes the bodies
 * kinematic with colliders enabled. A collision with a layer-0 object spawns BloodFX at this
 * position.
 */
using UnityEngine;

public class RagdollScript : MonoBehaviour {

	public GameObject BloodFX;

	public void SetKinematic(bool newValue){
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody rb in bodies)
		{
			rb.isKinematic = newValue;
		}
	}

	public void SetCapsCollider(bool newValue){
		CapsuleCollider[] cols = GetComponentsInChildren<CapsuleCollider>();
		BoxCollider[] boxs = GetComponentsInChildren<BoxCollider>();
	
		foreach (CapsuleCollider col in cols)
		{
			col.enabled = newValue;
		}
		foreach (BoxCollider col in boxs)
		{
			col.enabled = newValue;
		}
		
	}
	// Use this for initialization
	void Start () {
		SetKinematic(true);
		SetCapsCollider(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision cols){
		if(cols.gameObject.layer==0)
			Instantiate(BloodFX,transform.position,transform.rotation);

	}
}
