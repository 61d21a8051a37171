// Plain stand-in for PoolManager (namespace PathologicalGames), written from the calls in src/ and
// in the game's spawners: PoolManager.Pools finds a pool by name; a SpawnPool registers itself under
// its object's name in Awake; Spawn reuses a despawned instance of the prefab or instantiates one;
// Despawn deactivates an instance and keeps it for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		string poolName;

		// Each despawned instance with the prefab it was made from (null if the pool did not make it).
		readonly List<KeyValuePair<Transform, Transform>> despawned = new List<KeyValuePair<Transform, Transform>>();
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

		void Awake()
		{
			poolName = name;
			PoolManager.Pools[poolName] = this;
		}

		void OnDestroy()
		{
			SpawnPool registered;
			if (PoolManager.Pools.TryGetValue(poolName, out registered) && registered == this) PoolManager.Pools.Remove(poolName);
		}

		public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
		{
			for (int i = 0; i < despawned.Count; i++)
			{
				Transform instance = despawned[i].Key;
				if (instance == null || despawned[i].Value != prefab) continue;
				despawned.RemoveAt(i);
				instance.position = position;
				instance.rotation = rotation;
				instance.gameObject.SetActive(true);
				return instance;
			}
			despawned.RemoveAll(d => d.Key == null);
			Transform made = (Transform)Instantiate(prefab, position, rotation);
			prefabOf[made] = prefab;
			return made;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			if (despawned.Exists(d => d.Key == instance)) return;
			Transform prefab;
			prefabOf.TryGetValue(instance, out prefab);
			despawned.Add(new KeyValuePair<Transform, Transform>(instance, prefab));
		}
	}
}
