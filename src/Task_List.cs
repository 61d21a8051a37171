/*
 * Turns a task key such as "3_F_M" into the task's display text and raises the matching active
 * flag. It also holds static progress counters that Start resets to zero. Awake keeps the first
 * instance as Instance and destroys later copies; unlike the ad script, it does not keep the
 * object across scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
public class Task_List : MonoBehaviour {

	/// <summary>
	/// Matches the ten keys, 0_F_M to 9_F_M, that Get_New_Task handles.
	/// </summary>
	public int TotalTask = 10;

	public bool active_0;
	public bool active_1;
	public bool active_2;
	public bool active_3;
	public bool active_4;
	public bool active_5;
	public bool active_6;
	public bool active_7;
	public bool active_8;
	public bool active_9;
	/// <summary>
	/// Static so other scripts can count kills and blasts without a reference; Start zeroes them,
	/// so counts restart whenever a Task_List starts.
	/// </summary>
	public static int PunchKillCnt=0;
	public static int AmbulanceCnt=0;
	public static int BusCnt=0;
	public static int LimoCnt=0;
	public static int PoliceCnt=0;
	public static int RopeCnt=0;
	public static int GunCnt=0;

	static Task_List instance = null;
	static Dictionary<string, int> wn;
	public static Task_List Instance { get { return instance; } }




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
		
		GunCnt = 0;
		PunchKillCnt=0;
		RopeCnt=0;
		AmbulanceCnt=0;
		BusCnt=0;
		LimoCnt=0;
		PoliceCnt=0;
		

	}
	/// <summary>
	/// Example: "4_F_M" sets active_4 and returns "Flying 10 Seconds Continuous". An unknown key
	/// returns "No Task Now" and sets no flag, and no flag is ever cleared here.
	/// </summary>
	public string Get_New_Task(string str){

		switch(str){

		case "0_F_M":
			active_0=true;
			return "Kill 4 Citizens With Gun";

		case "1_F_M":
			active_1=true;
			return "Kill 2 Citizens With Punch";
			
		case "2_F_M":
			active_2=true;
			return "Kill 3 Citizens With Kick";

		case "3_F_M":
			active_3=true;
			return "Blast 2 Traffic Ambulance";

		case "4_F_M":
			active_4=true;
			return "Flying 10 Seconds Continuous";
			
		case "5_F_M":
			active_5=true;
			return "Kill 5 Citizens With Rope";

		case "6_F_M":
			active_6=true;
			return "Swim 50 Seconds";

		case "7_F_M":
			active_7=true;
			return "Blast 3 Traffic Bus";
			
		case "8_F_M":
			active_8=true;
			return "Blast 2 Traffic Limo";

		case "9_F_M":
			active_9=true;
			return "Blast 3 Police Car";

		default:
			return "No Task Now";

		}



	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
