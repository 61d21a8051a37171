/*
 * Returns this pooled pedestrian to the "Spawn" pool when it is more than 80 units from the main
 * player or leaves a trigger tagged SpawnCh, unless it is marked Kill or the shared SpawnMax
 * counter is already zero. Each despawn first stops path movement and three animations, then
 * lowers SpawnMax by one, so the counter tracks how many spawned pedestrians remain.
 */
using UnityEngine;

public class DespawnWithMaxLimit : MonoBehaviour
{
	Transform thisGamobject;
	public GameObject PlayerUpdObj;
	public SWS.navMove SpMove;
	public Animation MyAnim;
	public Fist_To_Citizen My_FTC;
	
	// Use this for initialization
	void Start ()
	{
		PlayerUpdObj = Get_PlayerCar.Instance.MainPlayer;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Any exception raised in the distance check is caught and ignored, so that frame simply
		// skips the despawn test.
		try {
			
			if (gameObject.activeInHierarchy && PlayerUpdObj) {
				float distance = Vector3.Distance (transform.position, PlayerUpdObj.transform.position);
				if (distance > 80f && !My_FTC.Kill && SpawnWithMaxLimit.SpawnMax > 0) {
					
					SpMove.Stop ();
					MyAnim.Stop ("Death");
					MyAnim.Stop ("Walk3");
					MyAnim.Stop ("SaveMe");

					PathologicalGames.PoolManager.Pools ["Spawn"].Despawn (gameObject.transform);
					SpawnWithMaxLimit.SpawnMax--;

				}
			}
		} catch (System.Exception e) {
		}
       
        
      

	}
	
	public void OnTriggerExit (Collider col)
	{
		if (col.CompareTag ("SpawnCh")) {
			if (!My_FTC.Kill && SpawnWithMaxLimit.SpawnMax > 0) {
				SpMove.Stop ();
				MyAnim.Stop ("Death");
				MyAnim.Stop ("Walk3");
				MyAnim.Stop ("SaveMe");
               	PathologicalGames.PoolManager.Pools ["Spawn"].Despawn (gameObject.transform);
				SpawnWithMaxLimit.SpawnMax--;
               
			}
            
		}
	}
}
