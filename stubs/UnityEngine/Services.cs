// Plain stand-in for the Unity engine: PlayerPrefs, Time, Debug, Application, SystemInfo,
// QualitySettings, Screen, scene loading, the UI components and the NavMeshAgent.
// Host-only members: Application.openedURLs and Application.isQuitting record what the game asked for.
// SystemInfo.hostMemorySize poses as the device's RAM.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static partial class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process, unlike Unity, which
		/// keeps them on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static partial class Time
	{
		public static float time { get; internal set; }
		internal static float unscaledTime;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Follows deltaTime and cannot be set, unlike Unity, where the fixed step is a setting of
		/// its own, 0.02 by default.
		/// </summary>
		public static float fixedDeltaTime { get { return deltaTime > 0 ? deltaTime : 0.02f; } }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static partial class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception e) { Console.WriteLine(e); }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public static partial class Application
	{
		// Every service here is local, so the network counts as reachable.
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static readonly List<string> openedURLs = new List<string>();
		public static bool isQuitting;
		public static void OpenURL(string url) { openedURLs.Add(url); Console.WriteLine("OpenURL " + url); }
		public static void Quit()
		{
			isQuitting = true;
			Host.CallAll("OnApplicationQuit");
		}
		internal static void Reset()
		{
			openedURLs.Clear(); isQuitting = false;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public static partial class SystemInfo
	{
		// For the host: the device's RAM in MB to report; 0 reports this machine's.
		public static int hostMemorySize;
		public static int systemMemorySize { get { return hostMemorySize > 0 ? hostMemorySize : (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	public static partial class QualitySettings
	{
		static int level;
		public static int GetQualityLevel() { return level; }
		/// <summary>
		/// Only stores the index in this stub; applyExpensiveChanges is ignored and no settings
		/// change.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static partial class Screen
	{
		/// <summary>
		/// A fixed 600 that any code may overwrite, unlike Unity, where Screen.height is read-only
		/// and reports the real window.
		/// </summary>
		public static int height = 600;
	}

	public partial class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0.9f; } }
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static partial class SceneManager
	{
		static string active = "";
		static string requested;
		static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

		public static Scene GetActiveScene() { return new Scene { name = active }; }

		// The load completes at the end of the frame, as in Unity; outside a frame it completes at once.
		public static void LoadScene(string sceneName)
		{
			requested = sceneName;
			if (!Host.inFrame) Advance();
		}
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation { scene = sceneName };
			loading.Add(op);
			return op;
		}

		internal static void Advance()
		{
			foreach (AsyncOperation op in loading.Where(o => o.allowSceneActivation).ToList())
			{
				loading.Remove(op);
				requested = op.scene;
				op.isDone = true;
			}
			if (requested == null) return;
			active = requested;
			requested = null;
			// Scenes are not written: the host builds what the new scene holds.
			foreach (GameObject g in Host.all.Concat(Host.pending).Where(g => g.transform.parent == null && !g.dontDestroy).ToList())
				Host.DestroyNow(g);
		}

		internal static void Reset() { active = ""; requested = null; loading.Clear(); }
	}
}

namespace UnityEngine.UI
{
	public partial class Text : Behaviour
	{
		public string text = "";
	}
	public partial class Image : Behaviour { }
	public partial class Slider : Behaviour
	{
		public float minValue = 0f, maxValue = 1f;
		float current;
		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}
}

namespace UnityEngine.AI
{
	public partial class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public bool isStopped;
		public Vector3 destination { get; set; }
		bool hasPath;
		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		// Moves straight toward the destination: there is no navigation mesh here.
		internal override void Tick(float dt)
		{
			if (!hasPath || isStopped) return;
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * dt);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Only a using line of the scripts names this namespace.
	internal static class Anchor { }
}
