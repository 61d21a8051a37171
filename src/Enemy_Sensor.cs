/*
 * Zeroes the assigned rigidbody's velocity when an Enemy-tagged collider enters this trigger.
 */
using UnityEngine;

public class Enemy_Sensor : MonoBehaviour
{
	public Rigidbody MyRigd;
	void Start ()
	{

	}

	void OnTriggerEnter (Collider col)
	{

		if (col.CompareTag ("Enemy")) {
			MyRigd.velocity = Vector3.zero;
		}
	}
}
