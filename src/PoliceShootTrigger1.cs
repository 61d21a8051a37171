/*
 * Makes a citizen on a spline path chase and punch the grounded player inside this trigger, then
 * walk back to its path. While the player stays inside, OnTriggerStay pauses the spline, records
 * the current waypoint as GoBackPos, steps the citizen toward Pos2 and punches within 1.4 units.
 * When the player leaves, lastPOS turns on and Update walks the citizen back to GoBackPos, then
 * resumes the spline. Fist_To_Citizen.retrn is set while chasing or returning and cleared
 * afterwards; Kill on that component stops all of this.
 */
using UnityEngine;
using System.Collections;

public class PoliceShootTrigger1 : MonoBehaviour
{

	public GameObject citizen12;
	public GameObject Pos2;
	
	public Transform citizen;
	Transform GoBackPos;
	public bool runType2;
	public bool MainCheck;
	public bool check;
	bool lastPOS;
	int FireTime;
	private void OnEnable ()
	{
		runType2 = true;
		citizen = transform.parent;
		citizen12 = GetComponentInParent<Fist_To_Citizen> ().gameObject;
		GameObject man = GameObject.Find ("Manager");
		MainCheck = false;
		check = false;
		lastPOS = false;
		FireTime = 0;
		runType2 = true;
	}
	// Use this for initialization
	void Start ()
	{
		runType2 = true;
		citizen = transform.parent;
		citizen12 = GetComponentInParent<Fist_To_Citizen> ().gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Any exception here is caught and ignored, so a missing component or an unset GoBackPos
		// just skips that frame's return step.
		try {
			if (lastPOS && !citizen12.GetComponent<Fist_To_Citizen> ().Kill && runType2) {
				
				MainCheck = false;
				citizen12.GetComponent<Fist_To_Citizen> ().retrn = true;
				citizen.transform.Translate (Vector3.forward * 1.48f * Time.deltaTime);
				citizen.transform.LookAt (GoBackPos.transform);
				citizen12.GetComponent<Animation> ().CrossFade ("Walk3");
				
				float dis = Vector3.Distance (GoBackPos.transform.position, citizen.transform.position);
				
				// Within one frame's step of the waypoint counts as there, so the citizen cannot
				// step past it and back at any frame rate.
				if (dis < 1.48f * Time.deltaTime) {
					lastPOS = false;
					
					GetComponentInParent<SWS.splineMove> ().Resume ();
					citizen12.GetComponent<Animation> ().CrossFade ("Walk3");
					MainCheck = true;
					citizen12.GetComponent<Fist_To_Citizen> ().retrn = false;
				}
				
				
			}
			
			
		} catch (System.Exception e) {
		}
	}
	
	public void OnTriggerStay (Collider col)
	{
		try {
			if (MainCheck && runType2) {
				if (col.gameObject.layer == 31 && col.gameObject.tag == ("Player") && !citizen12.GetComponent<Fist_To_Citizen> ().Kill) {
					if (col.gameObject.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Grounded) {
						// run is accessed through the class name, so setting it to -1 affects
						// every Fist_To_Citizen at once.
						Fist_To_Citizen.run = -1;
						citizen12.GetComponent<Fist_To_Citizen> ().retrn = true;
						
						GetComponentInParent<SWS.splineMove> ().Pause (0f);
						
						SWS.PathManager path = GetComponentInParent<SWS.splineMove> ().pathContainer;
						int crntPOs = GetComponentInParent<SWS.splineMove> ().currentPoint;
						// The waypoint is found by name, made from the path object's name,
						// "Waypoint " and the point index; for example, a path named Path1 at
						// point 3 gives "Path1Waypoint 3". GameObject.Find returns null if no such
						// object exists.
						GameObject wayPoi = GameObject.Find (path.name + "Waypoint " + crntPOs);
						
						GoBackPos = wayPoi.transform;
						
						if (check) {
							
							citizen.transform.Translate (Vector3.forward * 1f * Time.deltaTime);
							citizen.transform.LookAt (Pos2.transform);
							citizen12.GetComponent<SWS.splineMove> ().ChangeSpeed (1.5f);
							citizen12.GetComponent<Animation> ().CrossFade ("Walk3");
						}
						
						float dist = Vector3.Distance (col.transform.position, citizen.transform.position);
						
						if (dist < 1.4f) {
							check = false;
							// FireTime blocks a second punch until wait_punch resets it after one
							// second; it stays 1 if Kill is set.
							if (FireTime == 0) {
								StartCoroutine ("wait_punch");
								citizen12.GetComponent<Animation> ().Stop ("Walk3");
								citizen.transform.LookAt (Pos2.transform);
							}
						} else {
							// Beyond 1.4 units check turns on, so the next stay frame steps the
							// citizen toward Pos2 at 1 unit per second.
							if (dist > 1.3f) {
								check = true;
							} else {
								citizen12.GetComponent<Animation> ().CrossFade ("Idle");
								citizen12.GetComponent<SWS.splineMove> ().Pause (0f);
							}
						}
						
						
						
					}
				}
			}
		} catch (System.Exception e) {
		}
	}

	public void OnTriggerExit (Collider col)
	{
		if (col.gameObject.layer == 31 && col.gameObject.CompareTag ("Player")) {
			if (!citizen12.GetComponent<Fist_To_Citizen> ().Kill && MainCheck && runType2) {
				lastPOS = true;
				check = false;
				Hit_Player.Hit = 0;
				citizen12.GetComponent<Fist_To_Citizen> ().retrn = false;
			}
		}
	}
	
	IEnumerator wait_punch ()
	{
				
		gameObject.GetComponentInParent<Animation> ().Stop ("Walk3");
		FireTime = 1;
		if (!citizen12.GetComponent<Fist_To_Citizen> ().Kill) {
			citizen12.gameObject.GetComponent<Animation> ().CrossFade ("Attack_One");
			Hit_Player.NewFist = true;
			
			yield return new WaitForSeconds (1f);
			citizen12.gameObject.GetComponent<Animation> ().Stop ("Attack_One");
			FireTime = 0;
		}
	}

}
