/*
 * Each frame, enables renderer Me while TagObj's tag equals Comp_Tag and disables it otherwise,
 * toggling only on change.
 */
using UnityEngine;

public class On_Off : MonoBehaviour {

	public GameObject TagObj;
	public string Comp_Tag;
	
	public MeshRenderer Me;
	
	void Start () {
	
	}
	
	void Update () {
		if((TagObj.tag).Equals(Comp_Tag)){
			if(!Me.enabled)Me.enabled=true;
		}else if((!(TagObj.tag).Equals(Comp_Tag)))
		if(Me.enabled)Me.enabled=false;
	}
}
