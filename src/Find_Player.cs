/*
 * Sets the AI car to chase the main player when enabled; on disable, lowers the shared police-car
 * count and resets the stars once it reaches zero.
 */
using UnityEngine;

public class Find_Player : MonoBehaviour
{
    public Transform Chase_Player;
    public RCC_AICarController Rcc_Ai_Sc;
    void OnEnable ()
    {
        Chase_Player = Get_PlayerCar.Instance.MainPlayer.transform;
        Rcc_Ai_Sc.targetChase = Chase_Player;
    }

	void OnDisable ()
	{
		SpawnPoliceCar.Rcc_Pol_CNT--;
		if (SpawnPoliceCar.Rcc_Pol_CNT <= 0) {
			Police_Stars.Instance.ResetStars ();
		}
	}
}
