using UnityEngine;

/// <summary>
/// Door that opens on player entry. A door named "Locked" instead opens the keypad, and only once
/// TrrorKillCnt is exactly 6.
/// </summary>
public class Open_DoorAnim : MonoBehaviour {

	public Animator My_Anim;
	// Set when this door showed the keypad, so only that door answers the shared keypad result.
	private bool keypadShown;
	
	/// <summary>
	/// Clears the shared keypad result on enable so an earlier success cannot open this door
	/// straight away.
	/// </summary>
	void OnEnable(){
		Password.CorrectCode=false;
	}
	
	void OnTriggerEnter(Collider col){
		if(col.CompareTag("Player")){
			if(!(transform.name).Equals("Locked")){
				My_Anim.enabled=true;
			}else if(Mission_Stuff.TrrorKillCnt==6){
				// The keypad is shown and both gameplay canvases are hidden while it is in use.
				keypadShown=true;
				Missions_Chats.Instance.Security_Lock.SetActive(true);
				Get_PlayerCar.Instance.CFCanvas.SetActive(false);
				Get_PlayerCar.Instance.MainCanvas.SetActive(false);
				
			}
			
		}
	}
	
	/// <summary>
	/// Polls the keypad result. On success the door that showed the keypad opens, restores the
	/// canvases and disables itself so this runs only once.
	/// </summary>
	void Update(){
		if(keypadShown && Password.CorrectCode){
			
			My_Anim.enabled=true;
			Get_PlayerCar.Instance.CFCanvas.SetActive(true);
			Get_PlayerCar.Instance.MainCanvas.SetActive(true);
			enabled=false;
		}
	}
	
 
}
