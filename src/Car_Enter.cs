using UnityEngine;
using ControlFreak2;

/// <summary>
/// On each car the player can take: while the player is inside the car's trigger the enter
/// button shows, and GetCar swaps this car for a drivable copy of All_PlayerCars[Car_No].
/// </summary>
public class Car_Enter : MonoBehaviour {
	public int Car_No;

	bool Player_Inside;

	void Update ()
	{
		if(Player_Inside && CF2Input.GetButtonDown ("GetCar"))
		{
			Get_PlayerCar.Instance.Active_PlayerCar (gameObject, Car_No, GetComponentInChildren<Car_Health> ().Car_Hlth);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Player"))
		{
			Player_Inside = true;
			Get_PlayerCar.Instance.CarEnter_Btn.SetActive (true);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("Player"))
		{
			Player_Inside = false;
			Get_PlayerCar.Instance.CarEnter_Btn.SetActive (false);
		}
	}
}
