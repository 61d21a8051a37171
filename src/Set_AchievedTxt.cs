/*
 * Shows the saved Final_Level_1_20 halved by integer division, times ten: level 7 gives 3, then
 * 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_AchievedTxt : MonoBehaviour 
{
	public Text MyTxt;

	void Awake()
	{
		MyTxt.text = (((PlayerPrefs.GetInt ("Final_Level_1_20")/2) * 10).ToString ());
	}

	void Update()
	{

	}

}
