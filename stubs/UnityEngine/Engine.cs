// Stand-in for the Unity engine (not the real engine): the scene graph, the life-cycle messages,
// Invoke, coroutines and scene loading, with only the members that src/ and the example call.
// Engine is the host loop that the example drives one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		internal Object Raw() { return (Object)MemberwiseClone(); }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeSelf) Engine.SetLive(copy, true);
			return copy;
		}
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
		public static void DontDestroyOnLoad(Object obj) { Engine.Root(obj as GameObject ?? ((Component)obj).gameObject).kept = true; }
		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Active<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			// While the scene builds, SetActive sends nothing, unlike Unity.
			if (!Engine.building && was != activeInHierarchy) Engine.SetLive(this, value);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		/// <summary>
		/// While Engine.building is set, a new script gets no Awake or OnEnable here, unlike Unity,
		/// which calls them at once on an active object. Engine.Load sends them once the scene is
		/// built.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && activeInHierarchy && c is MonoBehaviour m) Engine.Wake(m);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		/// <summary>
		/// Inactive children are searched too, unlike Unity, whose GetComponentInChildren by
		/// default returns only components on active objects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// Matches the whole name only, so a path with slashes finds nothing, unlike Unity's Find.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: it does not move with the parent, unlike Unity's world position.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && !Engine.building && gameObject.activeInHierarchy)
				{
					if (value) Engine.Wake(m); else Engine.Sleep(m);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.calls.Add(new Engine.Call { owner = this, method = methodName, at = Engine.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Engine.calls.RemoveAll(c => ReferenceEquals(c.owner, this)); }
		public bool IsInvoking(string methodName) { return Engine.calls.Exists(c => ReferenceEquals(c.owner, this) && c.method == methodName); }

		/// <summary>
		/// Returns nothing here, unlike Unity, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add(r);
			Engine.Advance(r);
		}
		public void StartCoroutine(string methodName, object value = null)
		{
			StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, value == null ? null : new[] { value }));
		}
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>The host loop: what the engine does each frame, at a scene load and at quit.</summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60;
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool building;
		internal static double time;
		internal static int frame;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysNext = new HashSet<KeyCode>();
		internal static List<Call> calls = new List<Call>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> doomed = new List<Object>();
		internal static string sceneToLoad;

		internal class Call { public MonoBehaviour owner; public string method; public double at; public float repeat; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public double until; }

		/// <summary>Forgets every object and every setting, as a new launch of the game would.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Kill(g);
			calls.Clear(); routines.Clear(); doomed.Clear(); keysNext.Clear(); keysDown.Clear();
			sceneToLoad = null; time = 0; frame = 0;
			Time.timeScale = 1; AudioListener.pause = false;
			Screen.SetResolution(1280, 720, true);
			QualitySettings.SetQualityLevel(2);
			PlayerPrefs.DeleteAll();
			RCC_Settings.Instance = new RCC_Settings();
			Advertisement.gameId = null;
		}

		public static void PressKey(KeyCode key) { keysNext.Add(key); }

		/// <summary>One frame: Start for new behaviours, Update, due invokes and coroutines, then scene loads and destroys.</summary>
		public static void Step()
		{
			frame++;
			keysDown = keysNext; keysNext = new HashSet<KeyCode>();
			time += Time.deltaTime;
			List<MonoBehaviour> running = Active<MonoBehaviour>();
			foreach (MonoBehaviour m in running)
				if (!m.started && Runs(m)) { m.started = true; Send(m, "Start"); }
			foreach (MonoBehaviour m in running)
				if (m.started && Runs(m)) Send(m, "Update");
			foreach (Call c in calls.ToList())
			{
				if (!calls.Contains(c) || c.at > time) continue;
				if (c.owner.destroyed) { calls.Remove(c); continue; }
				if (c.repeat < 0) calls.Remove(c); else c.at += c.repeat;
				Send(c.owner, c.method);
			}
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				object wait = r.steps.Current;
				if (r.frame == frame || (wait is WaitForSeconds && r.until > time)) continue;
				(wait as WWW)?.Finish();
				Advance(r);
			}
			while (sceneToLoad != null)
			{
				string scene = sceneToLoad;
				sceneToLoad = null;
				Load(scene);
			}
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
		}

		/// <summary>The components of type T on active objects, in creation order.</summary>
		internal static List<T> Active<T>() { return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList(); }

		static bool Runs(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

		/// <summary>Unloads all but the kept objects, builds the scene, wakes it and sends OnLevelWasLoaded.</summary>
		public static void Load(string scene)
		{
			foreach (GameObject g in objects.ToList())
				if (!Root(g).kept) Kill(g);
			Application.loadedLevelName = scene;
			int first = objects.Count;
			building = true;
			try { scenes[scene](); }
			finally { building = false; }
			foreach (GameObject g in objects.Skip(first).ToList())
				if (g.activeInHierarchy) Live(g, true);
			// The level passed is the scene's place in registration order, not a build index as in
			// Unity.
			int level = scenes.Keys.ToList().IndexOf(scene);
			foreach (MonoBehaviour m in Active<MonoBehaviour>())
				Send(m, "OnLevelWasLoaded", level);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour m in Active<MonoBehaviour>())
				Send(m, "OnApplicationQuit");
		}

		internal static GameObject Root(GameObject g) { return g.transform.parent is null ? g : Root(g.transform.parent.gameObject); }

		// Awake and OnEnable (or OnDisable) for an object whose activeInHierarchy changed, and for its children that follow it.
		internal static void SetLive(GameObject g, bool on)
		{
			if (g.activeInHierarchy != on) return;
			Live(g, on);
			foreach (Transform child in g.transform.children.ToList())
				if (child.gameObject.activeSelf) SetLive(child.gameObject, on);
		}
		static void Live(GameObject g, bool on)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
				if (on) Wake(m); else Sleep(m);
		}
		internal static void Wake(MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
			if (m.enabled && !m.live && !m.destroyed && m.gameObject.activeInHierarchy) { m.live = true; Send(m, "OnEnable"); }
		}
		internal static void Sleep(MonoBehaviour m)
		{
			routines.RemoveAll(r => ReferenceEquals(r.owner, m));
			if (m.live) { m.live = false; Send(m, "OnDisable"); }
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is Component c) { c.gameObject.components.Remove(c); return; }
			GameObject g = (GameObject)o;
			foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
			foreach (Component part in g.components) part.destroyed = true;
			g.transform.parent = null;
			objects.Remove(g);
		}

		internal static void Advance(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext()) { routines.Remove(r); return; }
			}
			catch (Exception e) { routines.Remove(r); Report(e); return; }
			r.frame = frame;
			if (r.steps.Current is WaitForSeconds w) r.until = time + w.seconds;
		}

		// A copy of a hierarchy whose references into the original point into the copy instead.
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			void Collect(GameObject g)
			{
				GameObject copy = (GameObject)g.Raw();
				copy.kept = false;
				map[g] = copy;
				made.Add(copy);
				foreach (Component c in g.components) map[c] = c.Raw();
				foreach (Transform child in g.transform.children) Collect(child.gameObject);
			}
			Collect(original);
			foreach (Object copy in map.Values)
			{
				for (Type t = copy.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, Point(f.GetValue(copy), map));
				if (copy is MonoBehaviour m) m.awoken = m.live = m.started = false;
			}
			GameObject root = (GameObject)map[original];
			root.transform.parent = null;
			objects.AddRange(made);
			return root;
		}
		static object Point(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Point(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Point(item, map));
				return copy;
			}
			return value;
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(mi => mi.Name == name);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a message by name, private methods too; an exception is printed and the frame goes on.</summary>
		public static void Send(Component target, string message, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), message);
			if (m == null) return;
			try { m.Invoke(target, args.Take(m.GetParameters().Length).ToArray()); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		public static void Report(Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}
}
