/*
 * Lets a path-following citizen chase and punch the player inside this trigger. While MainCheck
 * and runType2 are set and the touching object is a grounded Player on layer 31, the citizen runs
 * toward it with the NavMeshAgent, stops within 1.4 units to punch, and resumes its path beyond
 * 2.5 units; if the player is airborne it idles. When the player leaves, the citizen walks at
 * speed 1.8 again and the shared hit count is cleared. OnEnable resets every flag.
 */
using UnityEngine;
using System.Collections;
using SWS;
public class PoliceShootTrigger : MonoBehaviour
{
	
	public Transform citizen;
	Transform GoBackPos;
	public bool runType2;
	public bool MainCheck;
	public bool check;
	public bool lastPOS;
	public int FireTime;
	public UnityEngine.AI.NavMeshAgent Citizen_NVM;
	public AudioSource MyAudioSource;
	public Animation MyAnim;
	public navMove SpMove;
	public Fist_To_Citizen My_Own_Skill;
	private void OnEnable ()
	{
		
		MainCheck = false;
		check = false;
		lastPOS = false;
		FireTime = 0;
		runType2 = true;

	}
	// Use this for initialization
	void Start ()
	{

	}
	
	public void OnTriggerStay (Collider col)
	{
			
		if (MainCheck && runType2) {
			if (col.gameObject.layer == 31 && col.gameObject.CompareTag ("Player") && !My_Own_Skill.Kill) {
				if (col.GetComponent<Opsive.ThirdPersonController.RigidbodyCharacterController> ().Grounded) {

					if (check) {

						MyAnim.CrossFade ("Chasing");
						Citizen_NVM.speed = 3f;
						Citizen_NVM.SetDestination (col.transform.position);
					}
						
						float dist = Vector3.Distance (col.transform.position, citizen.transform.position);
						// Between 1.4 and 2.5 units neither branch changes check, so the citizen
						// keeps its last mode instead of flickering at a single threshold.
						if (dist < 1.4f) {
							SpMove.Pause (0f);
							check = false;
							// FireTime acts as a lock: wait_punch sets it to 1 and back to 0 after
							// one second, so only one punch runs at a time. If the citizen is
							// marked Kill, FireTime stays 1 and no further punch starts.
							if (FireTime == 0) {
								StartCoroutine ("wait_punch");
								MyAnim.Stop ("Walk3");
								citizen.transform.LookAt (col.transform);
							}
						} else {
							if (dist > 2.5f) {
								SpMove.Resume ();
								check = true;
							}
						}

					
				} else {//if not grounded
					MyAnim.CrossFade ("Idle");
					SpMove.Pause (0f);
				
				}
			} else {
			//else if item is no player-> Go back
				if (Get_PlayerCar.assign_car_fist) {
					SpMove.Resume ();
						MyAnim.CrossFade ("Walk3");
					MainCheck = false;
				}
			}
		
		}
	}
	
	public void OnTriggerExit (Collider col)
	{
		
		if (col.gameObject.layer == 31 && col.gameObject.tag == ("Player")) {
			if (!My_Own_Skill.Kill && MainCheck && runType2) {
			
				SpMove.Resume ();
				MyAnim.CrossFade ("Walk3");
				Citizen_NVM.speed = 1.8f;
				lastPOS = true;
				check = false;
				Hit_Player.Hit = 0;
				My_Own_Skill.retrn = false;
			}
		}
	}
	
	IEnumerator wait_punch ()
	{
		MyAnim.Stop ("Walk3");
		FireTime = 1;
		if (!My_Own_Skill.Kill) {
			MyAnim.CrossFade ("Attack_One");
			Hit_Player.NewFist = true;
			
			yield return new WaitForSeconds (1f);
			
			MyAnim.Stop ("Attack_One");
			FireTime = 0;
		}
	}
	
}
