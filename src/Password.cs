/*
 * Keypad that fills one Text slot per WriteTxt call and, once four are filled, joins every slot's
 * text into Code and compares it with a fixed string. On a match, CorrectCode is set after 0.5 s
 * for Open_DoorAnim to poll, and the keypad hides. On a mismatch, the slots reset after 1 s; the
 * tenth failure shows DenyTxt and closes the keypad after 3 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Password : MonoBehaviour {

	public Text[] PassTxt;
	int cnt=0,no=0;
	public string Code;
	
	public GameObject DenyTxt;
	
	public static bool CorrectCode;
	void Start () {
		CorrectCode=false;
	}
	
	public void WriteTxt(string ch){
		try{
		PassTxt[no].text=ch;
		no++;
		if(no>=4){
		for(int a=0;a<PassTxt.Length;a++){
		Code+=PassTxt[a].text;
		}
		
		if((Code).Equals("OPEN")){
		
			Invoke("Correct",0.5f);
		}else{
			Invoke("ResetTxt",1.0f);
		}
		
		}
		}catch(System.Exception)
		{
		}
	}
	
	void ResetTxt(){
		cnt++;
		Code=string.Empty;
		 no=0;
		if(cnt>=10){
			DenyAll();
		}else {
		for(int a=0;a<PassTxt.Length;a++){
		PassTxt[a].text="_";
		}
		}
		CancelInvoke("ResetTxt");

	}
	
	void Correct(){
		CorrectCode=true;
		gameObject.SetActive(false);
		CancelInvoke("Correct");
	
	}
	
	void DenyAll()
	{
		for(int a=0;a<PassTxt.Length;a++){
		PassTxt[a].enabled=false;
		}
		DenyTxt.SetActive(true);
		Invoke("CloseAll",3.0f);
	}
	
	void CloseAll(){
		
		gameObject.SetActive(false);
		Get_PlayerCar.Instance.CFCanvas.SetActive(true);
		Get_PlayerCar.Instance.MainCanvas.SetActive(true);
		CancelInvoke("CloseAll");
	}
	
	
}
