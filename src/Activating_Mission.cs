/*
 * Starts a mission conversation when this object enters a trigger tagged M1 to M10. Awake sizes
 * the static flag array M from Mission_Stuff's data array, and Start clears it, arms
 * RestartMission and, on first run only, zeroes every saved M progress key and LevelSkills. A
 * matching trigger with saved progress of 0 or 1 sets its flag, hides the overlay and main
 * canvases, shows Before_Talks and calls Missions_Chats.MissionsChats. Later triggers are ignored
 * until Missions_Chats.CancelMission sets RestartMission true again.
 */
using UnityEngine;
 

public class Activating_Mission : MonoBehaviour {
	
	public GameObject Before_Talks;
	public Missions_Chats CallingChats;
	
	public static bool RestartMission;
	/// <summary>
	/// Indexed by mission number 1 to 10 here, so the data array needs at least 11 entries; the set
	/// entry tells MissionsChats which conversation to play.
	/// </summary>
	public static bool[] M;
	
	
	void Awake(){
		M=new bool[Mission_Stuff.Instance.dataArray.Length];
		
	}
	
	void Start () {
		for(int a=0;a<Mission_Stuff.Instance.dataArray.Length;a++){M[a] = false;}
		
		RestartMission=true;
		
		// A missing key reads as 0, so setting DummyMission to -1 makes this progress wipe happen
		// only once.
		if(PlayerPrefs.GetInt("DummyMission")==0){
			for (int a=0;a<Mission_Stuff.Instance.dataArray.Length;a++)
			{
				PlayerPrefs.SetInt ("M"+a, 
					                         0);
			}
			PlayerPrefs.SetInt("LevelSkills",0);
			PlayerPrefs.SetInt("DummyMission",-1);

		}	
		
	}
	
	void Update(){

	}
	
	void OnTriggerEnter(Collider col){
		
		if(RestartMission){
			if(col.CompareTag("M1")){
				// Only saved values 0 and 1 have a conversation in MissionsChats.
				if(PlayerPrefs.GetInt("M1")<=1){
					M[1]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}else if(col.CompareTag("M2")){
				if(PlayerPrefs.GetInt("M2")<=1){
					M[2]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
			else if(col.CompareTag("M3")){
				if(PlayerPrefs.GetInt("M3")<=1){
					M[3]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
			else if(col.CompareTag("M4")){
				if(PlayerPrefs.GetInt("M4")<=1){
					M[4]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
			else if(col.CompareTag("M5")){
				if(PlayerPrefs.GetInt("M5")<=1){
					M[5]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
			else if(col.CompareTag("M6")){
				if(PlayerPrefs.GetInt("M6")<=1){
					M[6]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
			else if(col.CompareTag("M7")){
				if(PlayerPrefs.GetInt("M7")<=1){
					// The M7 trigger object is destroyed before the conversation, so it cannot
					// start it again.
					Destroy(col.gameObject);
					M[7]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
			else if(col.CompareTag("M8")){
				if(PlayerPrefs.GetInt("M8")<=1){
					M[8]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
			else if(col.CompareTag("M9")){
				if(PlayerPrefs.GetInt("M9")<=1){
					M[9]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
			else if(col.CompareTag("M10")){
				if(PlayerPrefs.GetInt("M10")<=1){
					M[10]=true;
					Calling_Strt();
					RestartMission=false;
				}
			}
		}
		
		
		
	}

	
	void Calling_Strt(){
		
		CanVas_OverLap.Instance.Cf_CanVsObj.enabled= false;
		Get_PlayerCar.Instance.MainCanvas.SetActive(false);
		SetMission_Statictics();
	}
	
	public void NotInterested(){
		Before_Talks.SetActive(false);
		
		CanVas_OverLap.Instance.Cf_CanVsObj.enabled= true;
		Get_PlayerCar.Instance.MainCanvas.SetActive(true);
	}
	
	
	 
	 
	void SetMission_Statictics(){
		Before_Talks.SetActive(true);
		CallingChats.MissionsChats();
	}
	
}
