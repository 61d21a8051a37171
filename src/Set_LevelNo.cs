/*
 * Shows the saved Final_Level_1_20 in a label when the object wakes. An unset key shows 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_LevelNo : MonoBehaviour 
{
	public Text LevelTxt;

	void Awake()
	{
		LevelTxt.text = PlayerPrefs.GetInt ("Final_Level_1_20").ToString ();
	}

	void Update()
	{

	}
}
