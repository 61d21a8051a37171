/*
 * Gives the object's Rigidbody one upward impulse of 10 when it starts.
 */
using UnityEngine;

public class TyreBlast : MonoBehaviour {


	void Start()
	{
		this.GetComponent<Rigidbody> ().AddForce (new Vector3(0, 10, 0), ForceMode.Impulse);


	}


}
