/*
 * Shows a percentage counter while the PlayArea scene loads in the background, and activates that
 * scene once the counter reaches 100. Awake picks the per-step delay range from system memory.
 * Start then begins the load and the counting coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour 
{

	public Slider LevelSCR;
	public Text LevelText;

	AsyncOperation ASY;

	float COUNTER;
	int level;

	float CntMin_Val;
	float CntMax_Val;

	void Awake()
	{
		// Less memory means slower steps. At 0.5 to 0.9 s per step the bar takes about 50 to 90 s,
		// against about 1 to 3 s above 2500 MB.
		if(SystemInfo.systemMemorySize <= 1500)//1500MB
		{
			CntMin_Val = 0.5f;
			CntMax_Val = 0.9f;
		}
		else if(SystemInfo.systemMemorySize >= 1500 && SystemInfo.systemMemorySize <= 2500)
		{
			CntMin_Val = 0.05f;
			CntMax_Val = 0.10f;
		}
		else if(SystemInfo.systemMemorySize >= 2500)
		{
			CntMin_Val = 0.01f;
			CntMax_Val = 0.03f;
		}
	}

	void Start()
	{
		Time.timeScale = 1.0f;

		level = PlayerPrefs.GetInt("Level");

		ASY = SceneManager.LoadSceneAsync ("PlayArea");
		// Holding activation keeps the loaded scene from replacing this one until the counter
		// finishes.
		ASY.allowSceneActivation = false;

		StartCoroutine("StartCounter");

	}




	IEnumerator StartCounter()
	{
		while(true)
		{
			yield return new WaitForSeconds(Random.Range(CntMin_Val, CntMax_Val));
			COUNTER ++;

			LevelSCR.value = COUNTER/100;

			if(COUNTER <= 99)
			{
				LevelText.text = COUNTER.ToString() + "%";
			}

	if(COUNTER >= 100)
			{
				StopCoroutine("StartCounter");

				ASY.allowSceneActivation = true;
			}

		}
	}

}
