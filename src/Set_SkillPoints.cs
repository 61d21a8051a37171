/*
 * Shows the saved Final_Level_1_20 halved and rounded down by integer division: level 7 shows 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_SkillPoints : MonoBehaviour 
{
	public Text SkillTxt;

	void Awake()
	{
		SkillTxt.text = (PlayerPrefs.GetInt ("Final_Level_1_20")/2).ToString (); 
	}

	void Update()
	{

	}

}
