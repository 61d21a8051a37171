// Plain stand-in for Stan's Assets common code (SA.Common.Pattern.Singleton<T>, SA.Common.Util.IdFactory),
// written from its callers in src/. Singleton<T> makes its component on first use: a new GameObject
// kept across scene loads, woken at once; after that object is destroyed (say by Host.Reset) the next
// use makes a fresh one. IdFactory hands out ids counting up from 1 for the process.
using System.Threading;
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					var go = new GameObject(typeof(T).Name);
					instance = go.AddComponent<T>();
					DontDestroyOnLoad(go);
					Host.Wake(go);
				}
				return instance;
			}
		}

		// True once the component that was made has been destroyed (and not made again).
		public static bool IsDestroyed { get { return !ReferenceEquals(instance, null) && instance == null; } }

		// Whether the component exists now, without making it.
		protected static bool HasInstance { get { return instance != null; } }
	}
}

namespace SA.Common.Util
{
	public static class IdFactory
	{
		static int lastId;
		public static int NextId { get { return Interlocked.Increment(ref lastId); } }
	}
}
