/*
 * Pins the object to its starting local position every frame.
 */
using UnityEngine;

public class Stretching : MonoBehaviour
{
	Vector3 startPosition;

	// Use this for initialization
	void Start ()
	{ 
		startPosition = transform.localPosition;
	}
	
	void Update ()
	{
		transform.localPosition = startPosition;
	}
}
