using UnityEngine;
using UnityEngine.UI;

public class Blinking : MonoBehaviour {

	public Slider Slider_Value;
	public Animator Blink_Anim;
	public Image Blink_Image;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// A value of exactly 40 matches neither branch, so the current blink state is kept.
		if(Slider_Value.value < 40 && !Blink_Anim.enabled)
		{
			Blink_Anim.enabled = true;
		}
		else if(Slider_Value.value > 40 && Blink_Anim.enabled)
		{
			Blink_Anim.enabled = false;
			// The image is forced back on after the animator stops.
			Blink_Image.enabled = true;
		}
	}
}
