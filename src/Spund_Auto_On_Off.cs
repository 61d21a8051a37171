/*
 * Keeps an audio source's volume matched to the Sound key in Awake and every frame. 0 mutes it and
 * 1 sets full volume. Any other value leaves the volume unchanged.
 */
using UnityEngine;

public class Spund_Auto_On_Off : MonoBehaviour 
{

	public AudioSource AuDio_Src;

	void Awake()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			AuDio_Src.volume = 0.0f;
		}
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			AuDio_Src.volume = 1.0f;
		}

	}

	void Start()
	{

	}

	void Update()
	{
		if(PlayerPrefs.GetInt("Sound") == 0 && AuDio_Src.volume != 0.0f)
		{
			AuDio_Src.volume = 0.0f;
		}
		if(PlayerPrefs.GetInt("Sound") == 1 && AuDio_Src.volume != 1.0f)
		{
			AuDio_Src.volume = 1.0f;
		}
	}

}
