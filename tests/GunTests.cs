/*
 * Checks how Active_Gun, FetchValve, False_All_Gun and Get_PlayerCar react to items, prefs and
 * buttons, with objects built inside each test. Press holds a ControlFreak2 button for one frame,
 * then releases it.
 */
using System.Linq;
using ControlFreak2;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GunTests : Scene
{
	static void Press(string button) { CF2Input.SetButton(button, true); Host.Frame(); CF2Input.SetButton(button, false); }

	[Fact]
	public void TheLastActiveItemIsTheGunWithItsSlotDamageAndFiringSetsCitizensRunning()
	{
		var g = Add<Active_Gun>(); g.LoadedBlts = Add<Text>();
		var items = g.Fist_PlayerGun = new[] { Obj("Fist"), Obj("Pistol", null, false), Obj("Rifle") };
		var box = items[2].AddComponent<BoxCollider>(); var body = items[2].AddComponent<Rigidbody>();
		// The gun check lands between 0.98 and 1.02 s; the last active entry, the rifle at index
		// 2, becomes the selected item.
		PlayerPrefs.SetInt("WeaponPower", 5); Host.Run(0.98f); Assert.False(g.Gun_Active);
		Host.Run(0.04f);
		// With WeaponPower 5 the rifle's slot gives BulletDamage 25, and its collider is disabled
		// and Rigidbody made kinematic.
		Assert.True(g.Gun_Active); Assert.Equal(2, Active_Gun.ItemSelectedNo); Assert.Equal(25, PlayerPrefs.GetInt("BulletDamage"));
		Assert.False(box.enabled); Assert.True(body.isKinematic);
		// Firing with bullets loaded sets run to 1, with none to -1.
		g.LoadedBlts.text = "7"; Press("Fire1"); Assert.Equal(1, Fist_To_Citizen.run);
		g.LoadedBlts.text = "0"; Press("Fire1"); Assert.Equal(-1, Fist_To_Citizen.run);
		Press("Next Item"); Assert.False(g.Gun_Active);
		// The switch to the pistol is picked up within 0.5 s and gives damage 40.
		items[2].SetActive(false); items[1].SetActive(true); Host.Run(0.5f);
		Assert.True(g.Gun_Active); Assert.Equal(1, Active_Gun.ItemSelectedNo); Assert.Equal(40, g.BulletDamage);
	}

	[Fact]
	public void EachOwnedGunAddsItsWeaponAndAmmoToTheLoadoutFromSlotOne()
	{
		var inv = Add<Inventory>("Player"); inv.enabled = false; var fv = inv.gameObject.AddComponent<FetchValve>();
		var ia = Enumerable.Range(0, 12).Select(i => new Inventory.ItemAmount()).ToArray();
		fv.PrimaryType = ia.Take(6).ToArray(); fv.Consumabletype = ia.Skip(6).ToArray();
		var first = inv.m_DefaultLoadout[0] = new Inventory.ItemAmount();
		// Each GunK set to -1 adds primary entry K-1 and consumable entry 6+K-1 after the kept
		// first slot, so Gun2 gives ia[1] and ia[7] and Gun5 gives ia[4] and ia[10]; Gun1 at 1
		// adds nothing.
		PlayerPrefs.SetInt("Gun2", -1); PlayerPrefs.SetInt("Gun5", -1); PlayerPrefs.SetInt("Gun1", 1); Host.Frame();
		Assert.True(inv.enabled);
		Assert.Equal(new[] { first, ia[1], ia[7], ia[4], ia[10], null }, inv.m_DefaultLoadout.Take(6));
	}

	[Fact]
	public void TheGunScreenHidesTheControlsWhileOpenAndItsGunsWhenClosed()
	{
		// Open, the shop screen hides the canvas and plays Gun_Anims; closed, it shows the canvas
		// and hides its guns, while the non-shop one keeps its guns on.
		var shop = Gs(true); var other = Gs(false); Host.Frame();
		foreach (var f in new[] { shop, other }) f.gameObject.SetActive(true);
		Assert.False(shop.Cf_Cf.enabled); Assert.Equal("Gun_Anims", shop.GunScreens.playing);
		foreach (var f in new[] { shop, other }) f.gameObject.SetActive(false);
		Assert.True(shop.Cf_Cf.enabled); Assert.DoesNotContain(shop.All_Guns, x => x.activeSelf); Assert.True(other.All_Guns.All(x => x.activeSelf));
	}

	static False_All_Gun Gs(bool screen)
	{
		var f = Add<False_All_Gun>(); f.gameObject.SetActive(false); f.GunScreen = screen;
		f.All_Guns = new[] { Obj("G1"), Obj("G2") }; f.GunScreens = Add<Animation>(); f.Cf_Cf = Add<Canvas>();
		return f;
	}

	[Fact]
	public void TheSniperGetsItsProjectileAndLosesItAgain()
	{
		var pc = Add<Get_PlayerCar>(); pc.Sniper = Add<ShootableWeapon>(); pc.Sniper_Projectile = Host.Prefab("Bullet"); Host.Frame();
		// SetProjectile hands the sniper its projectile prefab and NullProjectiles clears it.
		pc.SetProjectile(); Assert.Same(pc.Sniper_Projectile, pc.Sniper.m_Projectile);
		pc.NullProjectiles(); Assert.Null(pc.Sniper.m_Projectile);
	}
}
