// Plain stand-in for the Opsive Third Person Controller (namespaces Opsive.ThirdPersonController and
// Opsive.ThirdPersonController.Objects), written from the calls in src/: the character controller
// with its ability slots, health, the shootable weapon, the inventory loadout, the climbable
// object, and DeductHlth (the base of src/Hit_Player). No movement, animation or physics.
// For the host: the controller makes 14 ability slots on first use (components on its own
// object); StartAbility / StopAbility switch a slot's IsActive; the host sets Grounded, since
// nothing here simulates falling.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	public class RigidbodyCharacterController : MonoBehaviour
	{
		const int SlotCount = 14;

		[SerializeField] Ability[] abilities;
		public bool Grounded = true;
		public bool AlwaysAim;
		public float RotationSpeed = 20f;

		// The ability slots; the scripts index them 0..13.
		public Ability[] Abilities
		{
			get
			{
				if (abilities == null || abilities.Length == 0)
				{
					abilities = new Ability[SlotCount];
					for (int i = 0; i < SlotCount; i++) abilities[i] = gameObject.AddComponent<Ability>();
				}
				return abilities;
			}
		}

		// Stops the character where it is.
		public void StopMovement()
		{
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null) body.velocity = Vector3.zero;
		}
	}

	// One ability slot. A disabled slot cannot start; disabling a slot does not stop it.
	public class Ability : Behaviour
	{
		public bool IsActive { get; private set; }

		public void StartAbility()
		{
			if (enabled) IsActive = true;
		}

		public void StopAbility(bool force)
		{
			IsActive = false;
		}
	}

	public class Health : MonoBehaviour
	{
		public float m_CurrentHealth = 100f;

		public float CurrentHealth { get { return m_CurrentHealth; } }

		// Lowers the health by amount, not below 0. Position and force are where and how the hit
		// landed; nothing here uses them.
		public void Damage(float amount, Vector3 position, Vector3 force)
		{
			m_CurrentHealth = Mathf.Max(0f, m_CurrentHealth - amount);
		}
	}

	public class CharacterHealth : Health
	{
	}

	public class ShootableWeapon : MonoBehaviour
	{
		public static int isTerrorist;
		public GameObject m_Projectile;
	}

	public class Inventory : MonoBehaviour
	{
		public class ItemAmount
		{
		}

		// Room for index 0 plus FetchValve's weapon and ammo pair for each of six guns.
		public ItemAmount[] m_DefaultLoadout = new ItemAmount[13];
	}

	public class ClimbableObject : MonoBehaviour
	{
		public float m_TopDismountOffset;
	}
}

namespace Opsive.ThirdPersonController.Objects
{
	// A damaging object: Collide takes m_DamageAmount from the Health on or above the transform it
	// hit. The object itself stays (Hit_Player keeps its fist after a hit).
	public class DeductHlth : MonoBehaviour
	{
		public float m_DamageAmount = 10f;

		protected void Collide(GameObject originator, Transform collisionTransform, Vector3 collisionPoint, Vector3 collisionNormal, bool flag)
		{
			Health health = collisionTransform.GetComponentInParent<Health>();
			if (health != null) health.Damage(m_DamageAmount, collisionPoint, -collisionNormal);
		}
	}
}
