/*
 * Sets the slider to (Final_Level_1_20 / 2) * 10 using integer division, so level 20 gives 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_AchivedStatus : MonoBehaviour 
{
	public Slider MySliderVal;

	void Awake()
	{
		MySliderVal.value = ((PlayerPrefs.GetInt ("Final_Level_1_20")/2) * 10);
	}

	void Update()
	{

	}
}
