/*
 * Keeps one instance per scene and switches on scene objects in stages: the world, player, camera
 * and UI at Start, then spawn points and signals after 5 seconds, then the car spawner 3 seconds
 * later.
 */
using UnityEngine;

public class tmp_ : MonoBehaviour {


	public static tmp_ instance = null;
	public static tmp_ Instance
	{
		get { return instance; }
	}

	public GameObject City, City_Colliders, 
	Road, Terrain, Plane, MinMap, GunDept,
	Player, MainCam, CarSpawner, SpawnCh,
	SpawnPolice, CF2_Opsive, CF2_GamePad, 
	MainCanvs, Canvas, CharacterPth,
	TrafficSignals, Citizen_SpawnLoc, WaterObj;

	void Awake() 
	{
		if (instance != null && instance != this) 
		{
			Destroy(this.gameObject);
			return;
		} 
		else 
		{
			instance = this;
		}
	}

	// Use this for initialization
	void Start () {

		City.SetActive(true);
		City_Colliders.SetActive(true);
		Road.SetActive(true);
		Plane.SetActive(true);
		WaterObj.SetActive(true);
		Terrain.SetActive(true);
		MinMap.SetActive(true);
		GunDept.SetActive(true);
		Player.SetActive(true);
		MainCam.SetActive(true);
		SpawnCh.SetActive(true);
		SpawnPolice.SetActive(true);
		CF2_Opsive.SetActive(true);
		CF2_GamePad.SetActive(true);
		MainCanvs.SetActive(true);
		Canvas.SetActive(true);
		CharacterPth.SetActive(true);

		// Invoke delays use scaled time, so they do not fire while Time.timeScale is 0.
		Invoke("AfterSec", 5);

	}
	
	void AfterSec(){

		Citizen_SpawnLoc.SetActive(true);
		TrafficSignals.SetActive(true);

		Invoke("CarsSpwn", 3);
		// This cancels only pending AfterSec calls, so the CarsSpwn call queued just above still
		// runs.
		CancelInvoke("AfterSec");
	}

	void CarsSpwn(){
		CarSpawner.SetActive(true);
		CancelInvoke("CarsSpwn");
	}

}
