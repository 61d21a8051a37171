// The upgrade shop: each button buys one step while the balance is strictly above its price and
// the value is under its cap, saves it, lights its dot and charges through CuttingMoney_Skills.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Scene
{
	// A shop manager of the panel with five unlit dots per row.
	static MonoBehaviour Shop(string type)
	{
		// Resolves the manager type by name from the assembly that holds Car_Manager, so every
		// type in the data rows must be in that assembly.
		var shop = (MonoBehaviour)Obj(type).AddComponent(typeof(Car_Manager).Assembly.GetType(type));
		// Every public GameObject[] field counts as a dot row and gets five inactive dots under
		// the shop object.
		foreach (var f in shop.GetType().GetFields())
			if (f.FieldType == typeof(GameObject[]))
				f.SetValue(shop, Array.ConvertAll(new int[5], i => Obj("Dot", shop.gameObject, false)));
		return shop;
	}

	static GameObject[] Dots(MonoBehaviour shop, string row) { return (GameObject[])shop.GetType().GetField(row).GetValue(shop); }

	/// <summary>
	/// Adds the int and float readings so one helper serves keys saved either way; it relies on the
	/// unused reading being 0.
	/// </summary>
	static double Pref(string key) { return PlayerPrefs.GetInt(key) + PlayerPrefs.GetFloat(key); }

	[Theory]
	[InlineData("Car_Manager", "Inc_Speed", "CarSpeed", "Speed_Pts", 50, 300, 5000)]
	[InlineData("Car_Manager", "Inc_Torque", "CarTorque", "Torque_Pts", 2000, 2500, 5000)]
	[InlineData("Health_Manager", "Inc_ExtraHlth", "ExtraHlth", "ExtraHlth_Pts", 80, 130, 10000)]
	[InlineData("Health_Manager", "Inc_RegenHlthSpeed", "HlthRegenSpeed", "RegenSpeed_Pts", 0, 5, 5000)]
	[InlineData("Health_Manager", "Inc_StaminaSpeed", "StaminaIncSpeed", "StaminaSpeed_Pts", 0.15, 0.65, 5000)]
	[InlineData("Punch_Manager", "Inc_DamageAmnt", "PunchDamageAmnt", "Damage_Pts", 10, 60, 5000)]
	[InlineData("Punch_Manager", "Inc_AttackSpeed", "AttackSpeed", "Attack_Pts", 1.0, 2.0, 2000)]
	[InlineData("Weapon_Manager", "Inc_WeaponPower", "WeaponPower", "WpPower_Pts", 0, 50, 5000)]
	public void ButtonBuysFiveStepsAboveItsPrice(string type, string button, string key, string row, double seed, double top, int price)
	{
		var money = Add<Text>("Money");
		Add<CuttingMoney_Skills>().Money_Txt = money;
		var shop = Shop(type);
		PlayerPrefs.SetInt("Money_Paisa", price);
		Host.Frame();
		// The first frame seeds each key with its starting value.
		Assert.Equal(seed, Pref(key), 4);

		// 5000 Money_Paisa against a 5000 price is not strictly above it, so the value, balance
		// and dots stay unchanged.
		shop.SendMessage(button); // the exact price buys nothing
		Assert.Equal(seed, Pref(key), 4);
		Assert.Equal(price, PlayerPrefs.GetInt("Money_Paisa"));
		Assert.DoesNotContain(Dots(shop, row), d => d.activeSelf);

		PlayerPrefs.SetInt("Money_Paisa", 100000);
		for (int i = 1; i <= 5; i++)
		{
			shop.SendMessage(button);
			// Each buy adds a fifth of the range: CarSpeed from 50 to 300 goes 100, 150, 200, 250,
			// 300.
			Assert.Equal(seed + i * (top - seed) / 5, Pref(key), 4);
			Assert.True(Dots(shop, row)[i - 1].activeSelf);
			Assert.Equal(i, Array.FindAll(Dots(shop, row), d => d.activeSelf).Length); // earlier dots stay lit
			// The money text and the saved balance both drop by the price on each buy.
			Assert.Equal((100000 - i * price).ToString(), money.text);
			Assert.Equal(100000 - i * price, PlayerPrefs.GetInt("Money_Paisa"));
		}
		shop.SendMessage(button); // at the cap nothing more is sold
		Assert.Equal(top, Pref(key), 4);
		Assert.Equal(100000 - 5 * price, PlayerPrefs.GetInt("Money_Paisa"));
		Assert.DoesNotContain(Dots(shop, row), d => !d.activeSelf);
	}

	[Fact]
	public void LaterRunsKeepSavedUpgradesAndLightTheirDots()
	{
		// Dummy keys at -1 stand for a later run, so the managers keep the saved values below.
		foreach (var k in new[] { "DummyCar", "DummyHlth", "DummyPunch" }) PlayerPrefs.SetInt(k, -1);
		var saved = new (string type, string key, double value, string row, int dot)[]
		{
			("Car_Manager", "CarSpeed", 200, "Speed_Pts", 2), ("Car_Manager", "CarTorque", 2300, "Torque_Pts", 2),
			("Health_Manager", "ExtraHlth", 110, "ExtraHlth_Pts", 2), ("Health_Manager", "HlthRegenSpeed", 4, "RegenSpeed_Pts", 3),
			("Health_Manager", "StaminaIncSpeed", 0.55, "StaminaSpeed_Pts", 3), ("Punch_Manager", "AttackSpeed", 1.6, "Attack_Pts", 2),
			("Punch_Manager", "PunchDamageAmnt", 30, "Damage_Pts", 1), ("Weapon_Manager", "WeaponPower", 20, "WpPower_Pts", 1),
		};
		// Fractional values are saved as floats and whole ones as ints, and Pref reads either
		// back.
		foreach (var s in saved)
			if (s.value % 1 != 0) PlayerPrefs.SetFloat(s.key, (float)s.value);
			else PlayerPrefs.SetInt(s.key, (int)s.value);
		var shops = new System.Collections.Generic.Dictionary<string, MonoBehaviour>();
		foreach (var s in saved) if (!shops.ContainsKey(s.type)) shops[s.type] = Shop(s.type);
		Host.Frame();

		foreach (var s in saved)
		{
			Assert.Equal(s.value, Pref(s.key), 4);
			var dots = Dots(shops[s.type], s.row);
			// The dot index is steps bought minus one: CarSpeed 200 is three 50-steps above 50, so
			// dots 0 to 2 are lit.
			for (int i = 0; i < 5; i++) Assert.Equal(i <= s.dot, dots[i].activeSelf); // every bought level
		}
	}
}
