using UnityEngine;

/// <summary>
/// Short-lived projectile: a forward push on enable, then destroyed on its first collision or after
/// 2 seconds.
/// </summary>
public class Destroy_Self : MonoBehaviour
{

	// Use this for initialization
	void OnEnable ()
	{
		// ForceMode.Acceleration ignores mass, so every body using this gets the same push
		// whatever its weight.
		GetComponent<Rigidbody>().AddForce(transform.forward * 10000f,ForceMode.Acceleration);
	}
	void Start ()
	{
		Invoke ("Kill_Self", 2f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision col)
	{
	   
		Kill_Self ();
	}

	public void Kill_Self ()
	{
		Destroy (gameObject);
	}
}
