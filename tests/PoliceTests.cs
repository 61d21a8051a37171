/*
 * Checks the wanted-level chain on the Street scene. A kill or a destroyed car raises
 * Active_Gun.Crime_Rate, lights one more star and sends a police car after the player. Police cars
 * and wrecks out of range are removed, and when the last police car leaves, the crime state and
 * the stars reset.
 */
using UnityEngine;
using Xunit;

public class PoliceTests : Street
{
	[Fact]
	public void KillsAndShotDownCarsRaiseTheStarsAndCallPoliceCarsThatChaseThePlayer()
	{
		World(); var c = Cit(); PlayerPrefs.SetInt("BulletDamage", 100);
		c.SendMessage("Shoot_Gun");
		Assert.True(Active_Gun.Crime_Running); Assert.Equal(1, Active_Gun.Crime_Rate); Assert.Equal(new[] { true, false, false }, Stars);
		// The first police car appears 40 units behind the origin and within half a second closes
		// to between 20 and 30 units.
		var p = GameObject.Find("Police(Clone)"); Assert.Equal(new Vector3(0, 0, -40), p.transform.position);
		Assert.Same(Player.transform, p.GetComponent<RCC_AICarController>().targetChase);
		Host.Run(0.5f); Assert.InRange(p.transform.position.z, -30, -20);
		// The hood's parent is the Taxi object, so shooting the hood hides the whole car.
		var h = Add<Car_Health>("Hood", Obj("Taxi")); h.MyParent = h.transform.parent.gameObject; h.Blast_Obj_Car = Host.Prefab("Blast");
		Host.Frame(); h.SendMessage("Shoot_Gun");
		Assert.False(h.MyParent.activeSelf); Assert.Equal(2, Active_Gun.Crime_Rate); Assert.Equal(new[] { true, true, false }, Stars);
		Assert.Equal(2, SpawnPoliceCar.Rcc_Pol_CNT);
	}

	[Fact]
	public void CarsOutOfRangeLeaveAndTheLastPoliceCarToLeaveResetsTheStars()
	{
		World(); var a = Cit(); var b = Cit(); PlayerPrefs.SetInt("BulletDamage", 100);
		a.SendMessage("Shoot_Gun"); var p = GameObject.Find("Police(Clone)"); p.name = "P1";
		// With the player 70 units away, the first car is out of range after the second crime; it
		// is hidden, not destroyed, and one car remains counted.
		Player.transform.position = new Vector3(0, 0, 70); b.SendMessage("Shoot_Gun");
		var wreck = Add<Despawn_Range_out>("Wreck"); Host.Frame();
		Assert.False(p.activeSelf); Assert.NotNull(wreck); Assert.Equal(1, SpawnPoliceCar.Rcc_Pol_CNT);
		Assert.Equal(2, Active_Gun.Crime_Rate); Assert.Equal(new[] { true, true, false }, Stars);
		// At 300 units the last car leaves, so the wreck is destroyed and crime and stars reset.
		Player.transform.position = new Vector3(0, 0, 300); Host.Frame();
		Assert.Null(GameObject.Find("Police(Clone)")); Assert.True(wreck == null);
		Assert.Equal(0, Active_Gun.Crime_Rate); Assert.False(Active_Gun.Crime_Running); Assert.Equal(new[] { false, false, false }, Stars);
		// A new crime reuses the hidden P1 car, which now chases through Find_Player.
		Player.transform.position = Vector3.zero; var d = Cit(); d.SendMessage("Shoot_Gun"); Assert.Same(p, GameObject.Find("P1"));
		Assert.Same(Player.transform, p.GetComponent<Find_Player>().Chase_Player); Assert.Equal(1, Active_Gun.Crime_Rate);
	}
}
