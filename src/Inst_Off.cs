using UnityEngine;

public class Inst_Off : MonoBehaviour
{
	public bool Splash;
	public GameObject PlayBtn_MainScreen;
	public Animator  PlyDup;
	// Use this for initialization
	void OnEnbale()
	{
	}
	/// <summary>
	/// The training flag is written only when the splash object is disabled.
	/// </summary>
	void OnDisable ()
	{
		if (Splash) {
            
			PlayerPrefs.SetInt ("Training", 1);

			PlayBtn_MainScreen.SetActive (true);
		}
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Splash) {
			if (PlayBtn_MainScreen.activeInHierarchy) {
				PlayBtn_MainScreen.SetActive (false);
			}
		}
		// Forces normal time every frame while this object is active, overriding any pause.
		Time.timeScale = 1f;
	}
}
