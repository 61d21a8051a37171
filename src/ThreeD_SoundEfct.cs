/*
 * Sweeps an audio source's spread up past 358 and back below 5 at a random rate each physics step.
 * fst and scnd act as the direction flags.
 */
using UnityEngine;

public class ThreeD_SoundEfct : MonoBehaviour
{
	public AudioSource BgSound;
	public bool fst = true;
	public bool scnd;

	void Start()
	{

	}

	void FixedUpdate()
	{
		if (fst)
		{
			BgSound.spread += Time.deltaTime * Random.Range (15, 18);


			scnd = false;
			if (BgSound.spread > 358)
			{
				fst = false;
				scnd = true;
			}
		}

		if (scnd)
		{
			BgSound.spread -= Time.deltaTime * Random.Range (20, 28);

			if (BgSound.spread < 5)
			{
				fst = true;
				scnd = false;
			}
		}
	}
}
