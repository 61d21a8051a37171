/*
 * When Sound_On is set, plays MyClips once through the shared Extra_Sounds source each time a
 * Player-tagged collider enters.
 */
using UnityEngine;

public class sound_When_Trigger : MonoBehaviour {
	public bool Sound_On;
	public AudioClip MyClips;

	void Start()
	{

	}
	void Update()
	{

	}

	void OnTriggerEnter(Collider col)
	{
		if(Sound_On && col.CompareTag("Player"))
		{
			Extra_Sounds.Instance.FromRunning_PlayArea.PlayOneShot (MyClips);
		}
	}


}
