using UnityEngine;

public class CarDis_F_Mis16 : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerStay (Collider cols)
	{
		// Disables the parent of anything on layer 9 that stays in this trigger.
		if (cols.gameObject.layer == 9) {
			cols.transform.parent.gameObject.SetActive (false);
		}


	}
}
