/*
 * A trigger on a hitting part that halts an Enemy-tagged target on contact and resumes its
 * movement on exit.
 */
using UnityEngine;

public class Touch_Kill : MonoBehaviour {

	public Rigidbody MyRigidBdy;
	Fist_To_Citizen Citizen_FTC;

	void Start()
	{

	}

	void Update()
	{

	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag ("Enemy")) {
			
			Citizen_FTC = col.GetComponent<Fist_To_Citizen> ();

			Citizen_FTC.Stop_Move ();

			// Only a hit at speed 5 or more does damage. With a Player-tagged parent it starts
			// BloodFlow and removes health; otherwise it calls Police_Hit.
			if (MyRigidBdy.velocity.magnitude >= 5) {
				if (transform.parent.CompareTag ("Player")) {
					Citizen_FTC.StartCoroutine ("BloodFlow");
					Citizen_FTC.No_Health ();
				}
				else
				{
					Citizen_FTC.Police_Hit ();
				}

			}

		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.CompareTag ("Enemy")) {
			col.gameObject.GetComponent<Fist_To_Citizen> ().Resume_Move ();

		}
	}

}
