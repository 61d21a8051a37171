/*
 * While a Player-tagged collider on layer 5 stays inside, zeroes its parent Rigidbody's velocity
 * and swaps the character controller's abilities, enabling index 5 and disabling 0 and 1. On exit
 * it reverses the swap and stops ability 5.
 */
using UnityEngine;

public class Water_Identified : MonoBehaviour {

	void Start()
	{

	}

	void Update()
	{

	}

	void OnTriggerStay(Collider col)
	{
		if(col.CompareTag("Player") && col.gameObject.layer == 5)
		{
			
			// OnTriggerStay runs every physics step, so the velocity is reset on each step of
			// contact.
			col.GetComponentInParent<Rigidbody>().velocity = Vector3.zero;

			col.GetComponentInParent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Abilities [5].enabled = true;
			col.GetComponentInParent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Abilities [1].enabled = false;
			col.GetComponentInParent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Abilities [0].enabled = false;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("Player") && col.gameObject.layer == 5)
		{
			col.GetComponentInParent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Abilities [5].enabled = false;

			// Ability 5 is both disabled and stopped, then 1 and 0 are re-enabled, restoring the
			// state from before entry.
			col.GetComponentInParent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Abilities [5].StopAbility (true);

			col.GetComponentInParent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Abilities [1].enabled = true;
			col.GetComponentInParent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Abilities [0].enabled = true;
		}

	}

}
