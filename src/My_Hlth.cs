/*
 * Calls MyParent_cs.Dth_Ch when a layer-9 collider enters while saved M7 is 0.
 */
using UnityEngine;
 

public class My_Hlth : MonoBehaviour {

	public ShadowCharacter MyParent_cs;
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.layer==9 &&
			PlayerPrefs.GetInt("M7")==0)
			{
			  
				MyParent_cs.Dth_Ch();
			 
		}
		
	}
}
