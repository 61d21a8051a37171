using UnityEngine;

public class stuff_1 : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {

    }

    // Update is called once per frame
    void Update () {
		
	}

	/// <summary>
	/// Same toggle on the shared audio source. False silences it.
	/// </summary>
	public void GoogleMusic_Off (bool b){
		GoogleMobileAdsDemoScript.Instance.CanVs_AudioSource.enabled= b;
	}
}
