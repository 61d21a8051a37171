/*
 * Saves a chosen mission and level to PlayerPrefs and moves to the play area. When Start runs in
 * the loaded scene, it reads the saved mission number back to place the player car and set a skill
 * level. The M1–M10 handlers all pass through SetAttributes, which writes both keys before asking
 * NextScene to load.
 */
using UnityEngine;

public class tmpSc_Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// IncreasePlayerSpwn
		if(PlayerPrefs.GetInt("Obsario_Mis") == 1){
			// This sets localPosition, so the coordinates are relative to the car's parent
			// transform.
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(-15.08f, 3.51f, 256.68f);
			PlayerPrefs.SetInt("LevelSkills", 2);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 2){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(374.79f, 3.48f, 382.55f);
			PlayerPrefs.SetInt("LevelSkills", 4);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 3){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(604.84f, 3.51f, 112.31f);
			PlayerPrefs.SetInt("LevelSkills", 6);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 4){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(-53.73f, 3.51f, 108.89f);
			PlayerPrefs.SetInt("LevelSkills", 8);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 5){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(502.3f, 3.51f, 304.11f);
			PlayerPrefs.SetInt("LevelSkills", 10);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 6){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(547.31f, 3.51f, 66.32f);
			PlayerPrefs.SetInt("LevelSkills", 12);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 7){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(95.27f, 3.51f, 427.85f);
			PlayerPrefs.SetInt("LevelSkills", 14);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 8){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(376.8f, 3.51f, 408.4f);
			PlayerPrefs.SetInt("LevelSkills", 16);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 9){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(519.37f, 3.51f, -90.35f);
			PlayerPrefs.SetInt("LevelSkills", 18);
		}
		else if(PlayerPrefs.GetInt("Obsario_Mis") == 10){
			Get_PlayerCar.Instance.MainPlayer.transform.localPosition =
				new Vector3(245f, 3.51f, -112f);
			PlayerPrefs.SetInt("LevelSkills", 20);
		}

	}

	public void OnClick_MenuBtn(){
		// This stops time-scaled updates and physics, and nothing in this class sets timeScale
		// back.
		Time.timeScale = 0f;
	}

	public void M1(int Levl){
		SetAttributes(1, Levl);
	}

	public void M2(int Levl){
		SetAttributes(2, Levl);
	}

	public void M3(int Levl){
		SetAttributes(3, Levl);
	}

	public void M4(int Levl){
		SetAttributes(4, Levl);
		// Besides saving mission 4, this writes 2 into mission 3's key once SetAttributes has
		// returned.
		PlayerPrefs.SetInt("M3", 2);
	}

	public void M5(int Levl){
		SetAttributes(5, Levl);
	}

	public void M6(int Levl){
		SetAttributes(6, Levl);
	}

	public void M7(int Levl){
		SetAttributes(7, Levl);
		// Mission 7 also writes 2 into the keys for missions 4 and 10.
		PlayerPrefs.SetInt("M4", 2);
		PlayerPrefs.SetInt("M10", 2);
	}

	public void M8(int Levl){
		SetAttributes(8, Levl);
	}

	public void M9(int Levl){
		SetAttributes(9, Levl);
	}

	public void M10(int Levl){
		SetAttributes(10, Levl);
	}


	/// <summary>
	/// Both keys are saved before the scene change because Start reads "Obsario_Mis" after the load
	/// to place the player. For example, mission 4 at level 1 writes "M4" = 1.
	/// </summary>
	void SetAttributes(int Mis, int Levl){
		PlayerPrefs.SetInt("M"+Mis, Levl);
		PlayerPrefs.SetInt("Obsario_Mis", Mis);
		NextScene.Instance.GoTo_PlayArea();
	}
}
