/*
 * A singleton of scene-switching and pause helpers for UI callbacks. On its first Awake it also
 * grants a one-time starting balance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextScene : MonoBehaviour {
	
	public static  NextScene Instance{
		get{
			return instance;
		}
	}

	private static NextScene instance = null;

	void Awake()
	{
		// A second copy destroys its own object and returns before the grant.
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		} else {
			instance = this;
		}

		// An unset OneTimeGiven reads as 0, so the 50000 Money_Paisa grant happens once per fresh
		// set of PlayerPrefs.
		if (PlayerPrefs.GetInt ("OneTimeGiven") == 0) 
		{
			PlayerPrefs.SetInt("Money_Paisa", 50000);
			PlayerPrefs.SetInt ("OneTimeGiven", 1);
		}
	}


	public void GoTo_PlayArea()
	{
		SceneManager.LoadScene("Loading");	
	}

	/// <summary>
	/// Delays the switch to the Loading scene by half a second.
	/// </summary>
	public void TimingIssuePlayArea()
	{
		Invoke ("AfterSec", 0.5f);
	}

	void AfterSec()
	{
		SceneManager.LoadScene("Loading");	
		CancelInvoke ("AfterSec");
	}

	public void GoTo_MainMenu()
	{
		SceneManager.LoadScene("Splash");
	}

	public void Exit_FromGame()
	{
		Application.Quit();
	}

	public void PauseGame()
	{
		Time.timeScale = 0;
	}

	public void ResumeGame()
	{
		Time.timeScale = 1;
	}

	public void RestartGame()
	{
		GoTo_PlayArea ();
	}

	public void ExtraGunAdding(int no)
	{
		PlayerPrefs.SetInt ("ExtraGun", no);
	}


}
