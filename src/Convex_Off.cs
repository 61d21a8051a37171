/*
 * Switches the assigned mesh collider to non-convex while an object tagged Player stays in
 * contact, and back to convex when that contact ends; each change happens only if the flag
 * differs.
 */
using UnityEngine;

public class Convex_Off : MonoBehaviour
{
	public MeshCollider MeshConvex;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnCollisionStay (Collision cols)
	{
		if (cols.gameObject.CompareTag ("Player")) {
			if (MeshConvex.convex) {
            
				MeshConvex.convex = false;
			}
		}


	}
	
	void OnCollisionExit (Collision cols)
	{
		if (cols.gameObject.CompareTag ("Player")) {
			if (MeshConvex.convex == false) {
            
				MeshConvex.convex = true;
			}
		}


	}
}
