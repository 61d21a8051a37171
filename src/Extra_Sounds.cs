/*
 * Plays sound effects through one audio source in response to input buttons, static flags set by
 * other scripts, and public calls, and drains stamina while the touch joystick is held. Awake
 * keeps a single instance so other scripts can reach PlayerKill_Sound and Player_Hited. Add_Clip
 * assigns the clip and, when the source is idle, schedules Play 0.07 s later; a clip assigned
 * before that delay ends is the one that plays.
 */
using UnityEngine;
using ControlFreak2;

public class Extra_Sounds : MonoBehaviour
{
	public AudioSource FromRunning_PlayArea;
	public AudioClip PopUp;
	public static bool PopUping;
	public AudioClip RopeThrow;
	public AudioClip ZoomSnd;
	public AudioClip JumpSnd;
	public AudioClip PwrKckSnd;
	public AudioClip Player_KillSnd;
	public AudioClip Fly_Sound;
	public AudioClip MoneyClctSnd;
	public AudioClip DoorOpen_Snd;
	public TouchJoystick MyJoy_Touch;
	public AudioClip PlayerTired_Snd;
	public AudioClip PlayerHited_Snd;

	public float cnt;
	bool releaseHandled = false;
	public static bool Money_Added = false;


	// Use this for initialization
	public static Extra_Sounds instance;
	public static Extra_Sounds Instance {
		get { return instance; }
	}
	void Awake ()
	{
		// First we check if there are any other instances conflicting
		if (instance != null && instance != this) {
			// If that is the case, we destroy other instances
			Destroy (gameObject);
			return;
		}
            
		// Here we save our singleton instance
		instance = this;

	}
	void Start ()
	{


	}
	/// <summary>
	/// Clears the hold counter; it runs two seconds after each joystick release.
	/// </summary>
	void ResetThakan ()
	{
		cnt = 0;
		CancelInvoke ("ResetThakan");
	}
	void Update ()
	{

		#region

		if (MyJoy_Touch.Pressed ()) {
			releaseHandled = false;
			// cnt grows by 5 per second held, so reaching 100 for the tired sound at release takes
			// about 20 seconds of holding.
			cnt += Time.deltaTime * 5;
			Player_Stamina.Instance.Dec_Stamina (0.05f);

		}
		// releaseHandled ensures this release logic runs once per release and not on every idle frame.
		if (!MyJoy_Touch.Pressed () && !releaseHandled) {
			releaseHandled = true;
			if (cnt >= 100) {
				Add_Clip (PlayerTired_Snd);
			}
			Player_Stamina.DecStamina = true;
			Invoke ("ResetThakan", 2f);

		}
		// The gap between 5 and 6 keeps ability 2 from switching on and off every frame while
		// stamina hovers near a single threshold.
		if (Player_Stamina.Instance.Stamina_Slider.value < 5f && Fall_Down.Instance.MyRgdc.Abilities [2].enabled) {
			Fall_Down.Instance.MyRgdc.Abilities [2].enabled = false;
			Fall_Down.Instance.MyRgdc.StopMovement ();
			Fall_Down.Instance.MyRgdc.StopAllCoroutines ();
               
		} else if (Player_Stamina.Instance.Stamina_Slider.value > 6f && !Fall_Down.Instance.MyRgdc.Abilities [2].enabled) {
			Fall_Down.Instance.MyRgdc.Abilities [2].enabled = true;
		}
		if (CF2Input.GetButtonDown ("GetCar")) {
			Add_Clip (DoorOpen_Snd);
		}

		if (CF2Input.GetButtonDown ("ThrowRope")) {
			Add_Clip (RopeThrow);
		}

		if (CF2Input.GetButtonDown ("Fire2")) {
			Add_Clip (ZoomSnd);
		}

		if (CF2Input.GetButtonDown ("Jump")) {
			if (Fall_Down.Instance.MyRgdc.Abilities [1].IsActive) {
         
				Add_Clip (JumpSnd);
			}
		}
		// && binds tighter than ||, so Fire1 plays the kick sound only when no gun is active,
		// while PowerKick always does.
		if (CF2Input.GetButtonDown ("PowerKick") || Active_Gun.Instance.Gun_Active == false && CF2Input.GetButtonDown ("Fire1")) {
			Add_Clip (PwrKckSnd);
		}
		if (Money_Added) {
			Add_Clip (MoneyClctSnd);
            
			Money_Added = false;
		}
		if (PopUping) {
			Add_Clip (PopUp);
			PopUping = false;
		}
		#endregion

	}

	public void PlayerKill_Sound ()
	{
		Add_Clip (Player_KillSnd);
	}

	void Add_Clip (AudioClip MyClip)
	{
		FromRunning_PlayArea.clip = MyClip;      
		if (!FromRunning_PlayArea.isPlaying) {
			Invoke ("Plyyy", 0.07f);
		} 
	}

	void Plyyy ()
	{
		FromRunning_PlayArea.Play ();
		CancelInvoke ("Plyyy");
	}

	public void Player_Hited ()
	{
		Add_Clip (PlayerHited_Snd);
	}
}
