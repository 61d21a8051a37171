using UnityEngine;

public class False_All_Gun : MonoBehaviour
{
	public bool GunScreen;
	public GameObject[] All_Guns;
	public Animation GunScreens;
	public Canvas Cf_Cf;
	/// <summary>
	/// When this object is disabled it hides all guns if GunScreen is set, and always re-enables
	/// the control canvas that OnEnable hid.
	/// </summary>
	void OnDisable ()
	{
		if (GunScreen) {
			for (int i = 0; i < All_Guns.Length; i++) {
				All_Guns [i].SetActive (false);
			}
		}
		Cf_Cf.enabled=true;
	}
	void OnEnable ()
	{
		Cf_Cf.enabled=false;
		GunScreens.CrossFade ("Gun_Anims");
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
