// Plain stand-in for the Unity engine: objects, components, the player loop, Invoke and coroutines.
// No rendering, sound or physics simulation. Members that exist only for the host's part (not
// Unity's): the static class Host (Frame, Run, Wake, Reset, Prefab), which steps frames, wakes the
// objects the host built as a scene would, and holds prefabs out of the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal bool destroyed;
		internal bool dontDestroy;

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives only the name; Unity's ToString adds the type in parentheses, as in "Player
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Host.destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the root of the object's hierarchy. Unity accepts only root objects or their
			// components; for a child object it logs a warning and marks nothing.
			if (go != null) go.transform.root.gameObject.dontDestroy = true;
		}

		public static Object Instantiate(Object original) { return Instantiate(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}
		static Object Instantiate(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			place?.Invoke(copy.transform);
			copy.Wake();
			return (Object)map[original];
		}

		// Copies what Unity would serialize: public fields and [SerializeField] ones, references
		// into the copied hierarchy pointing at their copies.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			to.enabledSelf = from.enabledSelf;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object m)) return m;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(Remap(a.GetValue(i), map), i);
				return r;
			}
			if (v is IList l && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
			{
				IList r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) r.Add(Remap(e, map));
				return r;
			}
			// Any other value is shared by reference between the original and the copy. This
			// includes instances of [Serializable] classes and lists of non-Object types. Unity's
			// Instantiate serializes such values and gives the copy its own instances.
			return v;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool woken;
		internal bool prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool rect)
		{
			this.name = name;
			transform = rect ? new RectTransform() : new Transform();
			Attach(transform);
			// A new object waits in the pending list. Components added to it get Awake and
			// OnEnable only when the host wakes it, through Host.Wake or the next Host.Frame. In
			// Unity a new GameObject is active at once, and AddComponent calls Awake and OnEnable
			// immediately.
			Host.pending.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return activeSelfFlag && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Any string is compared as it stands; Unity logs an error when the tag is not defined in
		/// the project.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (woken && activeInHierarchy) c.Wake();
			return c;
		}

		public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool inactive, List<T> list)
		{
			if (!inactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children.ToList()) Collect(child.gameObject, inactive, list);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null && t.gameObject.activeInHierarchy) return c;
			}
			return default(T);
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			if (!woken || before == activeInHierarchy) return;
			if (value) Activate(); else Deactivate();
		}
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Tree()) yield return g;
		}
		internal void Activate()
		{
			foreach (GameObject g in Tree().Where(g => g.activeInHierarchy).ToList())
				foreach (Component c in g.components.ToList()) c.Wake();
		}
		internal void Deactivate()
		{
			foreach (GameObject g in Tree().ToList())
				foreach (Component c in g.components.ToList())
					if (c is Behaviour b) b.Disabled(true);
		}

		// Wakes this hierarchy as a loaded scene or a new instance would: Awake and OnEnable.
		internal void Wake()
		{
			if (prefab || transform.root.gameObject.prefab) return;
			foreach (GameObject g in Tree().ToList()) { g.woken = true; Host.pending.Remove(g); }
			foreach (GameObject g in Tree()) if (!Host.all.Contains(g)) Host.all.Add(g);
			if (activeInHierarchy) Activate();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (destroyed) return;
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour m && !m.destroyed) m.Call(methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity's Find also accepts a path through the hierarchy
			// with '/' separators.
			return Host.all.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);
		}

		internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(name, transform is RectTransform);
			Host.pending.Remove(copy);
			map[this] = copy;
			copy.tag = tag; copy.layer = layer; copy.activeSelfFlag = activeSelfFlag;
			map[transform] = copy.transform;
			foreach (Component c in components)
			{
				if (c is Transform || c.destroyed) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			if (parent != null) copy.transform.SetParent(parent, false);
			foreach (Transform child in transform.children) child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}
	}

	public partial class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool enabledSelf = true;
		internal bool awoken;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public virtual Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		internal virtual void Wake() { awoken = true; }
		internal virtual void Tick(float dt) { }
	}

	public partial class Behaviour : Component
	{
		internal bool onEnabled;
		public bool enabled
		{
			get { return enabledSelf; }
			set
			{
				if (enabledSelf == value) return;
				enabledSelf = value;
				if (gameObject == null || !gameObject.woken || !gameObject.activeInHierarchy) return;
				if (value) Wake(); else Disabled(false);
			}
		}
		public bool isActiveAndEnabled { get { return enabledSelf && gameObject.activeInHierarchy; } }
		internal override void Wake()
		{
			if (!awoken) { awoken = true; Awoken(); }
			if (enabledSelf && !onEnabled && !destroyed && gameObject.activeInHierarchy) { onEnabled = true; Enabled(); }
		}
		internal virtual void Awoken() { }
		internal virtual void Enabled() { }
		internal virtual void Disabled(bool deactivated) { if (onEnabled) { onEnabled = false; OnDisabled(deactivated); } }
		internal virtual void OnDisabled(bool deactivated) { }
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal string methodName;
		internal MonoBehaviour owner;
		internal object waiting;
		internal float resumeAt;
		internal bool done;
		internal bool Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { done = true; Debug.LogException(e); return false; }
			if (!more) { done = true; return false; }
			waiting = routine.Current;
			if (waiting is WaitForSeconds w) resumeAt = Time.time + w.seconds;
			else if (waiting is WaitForSecondsRealtime r) resumeAt = Time.unscaledTime + r.seconds;
			else if (waiting is IEnumerator inner) waiting = owner.StartCoroutine(inner);
			return true;
		}
		internal bool Ready(bool endOfFrame)
		{
			if (waiting is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (waiting is WaitForSeconds) return Time.time + 1e-4f >= resumeAt;
			if (waiting is WaitForSecondsRealtime) return Time.unscaledTime + 1e-4f >= resumeAt;
			if (waiting is Coroutine c) return c.done;
			if (waiting is AsyncOperation op) return op.isDone;
			return true;
		}
	}
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForSecondsRealtime : YieldInstruction
	{
		internal float seconds;
		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public partial class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Invocation> invokes = new List<Invocation>();
		internal class Invocation { public string method; public float at; public float repeat; }

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}
		internal object Call(string name, object arg = null)
		{
			MethodInfo m = Find(GetType(), name);
			// A missing method is skipped silently here, whether it is reached by SendMessage,
			// Invoke or a player-loop message. Unity logs an error when SendMessage (with its
			// default options) or Invoke finds no method.
			if (m == null) return null;
			try
			{
				object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
				object r = m.Invoke(this, args);
				if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator)) { StartCoroutine(e); return null; }
				return r;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal override void Awoken() { Call("Awake"); }
		internal override void Enabled() { Call("OnEnable"); }
		internal override void OnDisabled(bool deactivated)
		{
			if (deactivated) StopAllCoroutines();
			Call("OnDisable");
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new Invocation { method = methodName, at = Time.time + time, repeat = -1 });
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, at = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Find(GetType(), methodName);
			var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return Begin(e, methodName);
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
		Coroutine Begin(IEnumerator routine, string methodName)
		{
			var c = new Coroutine { routine = routine, methodName = methodName, owner = this };
			if (!gameObject.activeInHierarchy) { Debug.Log("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!"); c.done = true; return c; }
			coroutines.Add(c);
			if (!c.Step()) coroutines.Remove(c);
			return c;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName)) c.done = true;
			coroutines.RemoveAll(c => c.methodName == methodName);
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
		public void StopCoroutine(IEnumerator routine) { coroutines.RemoveAll(c => c.routine == routine); }
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; coroutines.Clear(); }

		internal void RunInvokes()
		{
			foreach (Invocation i in invokes.Where(i => i.at <= Time.time + 1e-4f).OrderBy(i => i.at).ToList())
			{
				if (!invokes.Contains(i) || destroyed) continue;
				if (i.repeat < 0) invokes.Remove(i); else i.at += i.repeat;
				Call(i.method);
			}
		}
		internal void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || !coroutines.Contains(c) || !c.Ready(endOfFrame)) continue;
				if (!c.Step()) coroutines.Remove(c);
			}
		}
	}

	// The host's part: the player loop that Unity would run, and scene building.
	public static class Host
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<GameObject> pending = new List<GameObject>();
		internal static readonly List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
		internal static bool inFrame;

		// A GameObject held out of the loop: never woken, found or updated; Instantiate copies it.
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.prefab = true;
			pending.Remove(go);
			return go;
		}

		// Wakes the objects the host built (Awake, OnEnable), as a scene load does.
		public static void Wake(GameObject go = null)
		{
			foreach (GameObject g in (go != null ? new List<GameObject> { go } : pending.ToList()))
				if (!g.woken && !g.destroyed && g.transform.root.gameObject == g) g.Wake();
			foreach (GameObject g in pending.ToList())
				if (g.transform.root.gameObject.woken) g.Wake();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return all.ToList().Where(g => !g.destroyed && g.activeInHierarchy)
				.SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(m => !m.destroyed);
		}

		// Steps one frame of the given length (scaled by Time.timeScale).
		public static void Frame(float seconds = 0.02f)
		{
			Wake();
			inFrame = true;
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += seconds;
			foreach (MonoBehaviour m in Live().Where(m => m.enabled && !m.started).ToList())
			{
				m.started = true;
				m.Call("Start");
			}
			// FixedUpdate runs exactly once per frame here, whatever the frame's length. Unity
			// runs it as many times as fixed time steps fit into the elapsed time, which can be
			// none or several.
			foreach (MonoBehaviour m in Live().ToList()) if (m.isActiveAndEnabled) m.Call("FixedUpdate");
			foreach (MonoBehaviour m in Live().ToList()) if (m.isActiveAndEnabled && m.started) m.Call("Update");
			foreach (GameObject g in all.ToList().Where(g => !g.destroyed && g.activeInHierarchy))
				foreach (Component c in g.components.ToList()) if (!(c is Behaviour b) || b.enabled) c.Tick(Time.deltaTime);
			foreach (GameObject g in all.ToList().Where(g => !g.destroyed))
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) if (!m.destroyed) m.RunInvokes();
			foreach (MonoBehaviour m in Live().ToList()) m.RunCoroutines(false);
			foreach (MonoBehaviour m in Live().ToList()) if (m.isActiveAndEnabled && m.started) m.Call("LateUpdate");
			foreach (MonoBehaviour m in Live().ToList()) m.RunCoroutines(true);
			SceneManagement.SceneManager.Advance();
			inFrame = false;
			EndOfFrame();
		}

		public static void Run(float seconds, float step = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += step) Frame(step);
		}

		internal static void EndOfFrame()
		{
			foreach (var d in destroyQueue.Where(d => d.Key <= Time.time + 1e-5f).ToList())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.Value);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in go.Tree().Reverse().ToList())
				{
					foreach (Component c in g.components.ToList()) DestroyComponent(c);
					g.destroyed = true;
					all.Remove(g);
					pending.Remove(g);
				}
				go.transform.SetParent(null, true);
			}
			else if (obj is Component c && !(c is Transform)) { DestroyComponent(c); c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b && c.gameObject.woken && c.gameObject.activeInHierarchy) b.Disabled(true);
			if (c is MonoBehaviour m)
			{
				m.StopAllCoroutines();
				m.invokes.Clear();
				if (m.awoken) m.Call("OnDestroy");
			}
			c.destroyed = true;
		}

		internal static void CallAll(string message)
		{
			foreach (MonoBehaviour m in Live().ToList()) m.Call(message);
		}

		// Clears every object, PlayerPrefs and the clock, so that each test starts afresh.
		public static void Reset()
		{
			foreach (GameObject g in all.Concat(pending).ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			all.Clear(); pending.Clear(); destroyQueue.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0; Time.unscaledTime = 0; Time.timeScale = 1; Time.frameCount = 0; Time.deltaTime = 0;
			Application.Reset();
			SceneManagement.SceneManager.Reset();
			Random.InitState(1);
			ControlFreak2.CF2Input.Clear();
			PathologicalGames.PoolManager.Pools.Clear();
			QualitySettings.SetQualityLevel(0, true);
			I2.Loc.LocalizationManager.CurrentLanguage = "English";
			SystemInfo.hostMemorySize = 0;
		}
	}
}
