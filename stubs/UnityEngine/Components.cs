// Plain stand-in for the Unity engine: the built-in components. They keep their state and do no
// rendering, sound or physics simulation; Rigidbody.AddForce changes the velocity by its ForceMode
// and Physics.Raycast tests the boxes of enabled colliders. Host-only members: the constructors of
// AudioClip, Collision and Texture2D (Unity makes these itself) and AudioSource.playedOneShots.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center = Vector3.zero;
		// The collider's box in its own axes, before the transform's scale.
		internal virtual Vector3 Size { get { return Vector3.one; } }
		/// <summary>
		/// Every collider is tested as an axis-aligned box in world space, ignoring the transform's
		/// rotation, and a ray that starts inside the box hits it at distance 0; Unity tests each
		/// shape in its own orientation and does not report a collider that contains the ray's
		/// origin.
		/// </summary>
		internal bool Hit(Vector3 origin, Vector3 dir, out float distance)
		{
			Vector3 s = Vector3.Scale(Size, transform.lossyScale) / 2f;
			Vector3 c = transform.TransformPoint(center);
			Vector3 min = c - s, max = c + s;
			float near = 0f, far = float.MaxValue;
			distance = 0;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (System.Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				near = System.Math.Max(near, t1); far = System.Math.Min(far, t2);
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}
	public partial class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size { get { return size; } }
	}
	public partial class SphereCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// Spheres, and capsules below, are tested as the boxes that enclose them, so rays passing
		/// near a box corner hit here but miss in Unity.
		/// </summary>
		internal override Vector3 Size { get { return Vector3.one * radius * 2f; } }
	}
	public partial class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
		internal override Vector3 Size { get { return new Vector3(radius * 2f, height, radius * 2f); } }
	}
	public partial class MeshCollider : Collider { public bool convex; }

	public partial class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform { get { return gameObject.transform; } }
		public Collision(GameObject gameObject) { this.gameObject = gameObject; collider = gameObject.GetComponent<Collider>(); }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public partial class Rigidbody : Component
	{
		public Vector3 velocity { get; set; } = Vector3.zero;
		public float mass = 1f, drag;
		public bool isKinematic;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// The velocity changes at once here and drag is never applied; Unity accumulates the force
		/// and applies it at the next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			if (mode == ForceMode.Force) velocity += force * (dt / mass);
			else if (mode == ForceMode.Acceleration) velocity += force * dt;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public static partial class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (GameObject g in Host.all.Where(g => !g.destroyed && g.activeInHierarchy))
				foreach (Collider c in g.GetComponents<Collider>())
					if (c.enabled && c.Hit(origin, dir, out float d) && d <= maxDistance && d < best)
					{
						best = d;
						hitInfo = new RaycastHit { collider = c, distance = d, point = origin + dir * d };
					}
			return hitInfo.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.MaxValue);
		}
	}

	public partial class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, spread;
		float startedAt = -1f;
		internal readonly List<AudioClip> oneShots = new List<AudioClip>();
		public bool isPlaying
		{
			get { return startedAt >= 0 && clip != null && Time.time - startedAt < clip.length; }
		}
		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1f; }
		public void PlayOneShot(AudioClip c) { oneShots.Add(c); }
		// The clips played with PlayOneShot, for the host to observe.
		public IList<AudioClip> playedOneShots { get { return oneShots; } }
	}

	public partial class Animation : Behaviour
	{
		public string playing;
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	public partial class Animator : Behaviour { }

	public partial class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public float far { get { return farClipPlane; } set { farClipPlane = value; } }
	}

	public partial class Canvas : Behaviour { }

	public partial class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public partial class MeshRenderer : Renderer { }

	public partial class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Vector2 mainTextureOffset
		{
			get { return GetTextureOffset("_MainTex"); }
			set { offsets["_MainTex"] = value; }
		}
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
	}

	public partial class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public partial class ParticleSystem : Component
	{
		public int particleCount;
		public void Emit(int count) { particleCount += count; }
	}
}
