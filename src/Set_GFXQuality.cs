/*
 * UI callbacks that save a distance slider's value to PlayerPrefs and switch Unity's quality
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_GFXQuality : MonoBehaviour 
{
	public Slider Dist_SlideVal;

	void Start()
	{

	}

	void Update()
	{

	}

	public void SliderDist_Chnged()
	{
		// The cast truncates the slider value. ChangeFar is set to -1 together with each FarValue
		// change.
		PlayerPrefs.SetInt ("FarValue", (int)Dist_SlideVal.value);
		PlayerPrefs.SetInt ("ChangeFar", -1);
	}


	public void Low()
	{
		QualitySettings.SetQualityLevel (0, true);

	}

	public void Mid()
	{
		QualitySettings.SetQualityLevel (1, true);

	}

	public void High()
	{
		// Indices 0, 1, 3 and 5 select entries in the project's quality list. Passing true applies
		// expensive changes at once.
		QualitySettings.SetQualityLevel (3, true);

	}

	public void Ultra()
	{
		QualitySettings.SetQualityLevel (5, true);
	}




}
