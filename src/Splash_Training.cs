/*
 * On start, opens the duplicate main screen and flags a training run. This happens only if the
 * Training key is 0, no run is flagged and the settings screen is hidden. SplashTraining_Done
 * clears the flag.
 */
using UnityEngine;

public class Splash_Training : MonoBehaviour 
{
	public GameObject SettingScreen;
	public GameObject Dup_MainScreen;
	public bool TrainedRunning;
	int cnt;

	void Start()
	{
		if(PlayerPrefs.GetInt("Training") == 0 && !TrainedRunning && !SettingScreen.activeInHierarchy)
		{
			MainScreen_Open();
			MainScreen_Open();

			TrainedRunning = true;

		}
	}

	void Update()
	{

	}

	void MainScreen_Open()
	{
		Dup_MainScreen.SetActive (true);

		CancelInvoke ("MainScreen_Open");
	}

	public void SplashTraining_Done()
	{
		TrainedRunning = false;
	}
}
