using UnityEngine;

public class sound_tmp : MonoBehaviour {


	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Enables or disables the shared audio source component. False silences it.
	/// </summary>
	public void Music_SettingScreen (bool b) {
		
		GoogleMobileAdsDemoScript.Instance.CanVs_AudioSource.enabled = b;
	}
}
