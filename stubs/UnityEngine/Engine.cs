// A stand-in for the Unity engine: the frame loop, scene loading, messages and triggers, plus the
// calls that a host (example/, tests/) makes to register scenes, keep prefabs and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Repeat> invokes = new List<Repeat>();
		internal static Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static bool loading;
		internal static string pending;

		internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }

		/// <summary>Registers the code that builds the scene of that name.</summary>
		public static void Register(string sceneName, Action builder) { builders[sceneName] = builder; }

		/// <summary>Takes an object and its children out of the scene, to be instantiated later.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (Transform t in root.transform.Hierarchy())
			{
				scene.Remove(t.gameObject);
				t.gameObject.inScene = false;
			}
			return root;
		}

		/// <summary>Keeps a prefab under Resources by name.</summary>
		public static void Resource(string name, GameObject prefab) { resources[name] = Prefab(prefab); }

		/// <summary>Empties the scene and the saved preferences, and starts the clock and Random anew.</summary>
		public static void Reset()
		{
			Load("");
			PlayerPrefs.DeleteAll();
			pending = null;
			Time.timeScale = 1;
			Time.time = 0;
			Time.frameCount = 0;
			Random.rng = new System.Random(Random.Seed);
		}

		/// <summary>Empties the scene and runs the builder registered under that name, then Awake.</summary>
		public static void Load(string sceneName)
		{
			foreach (GameObject g in scene)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			scene.Clear();
			coroutines.Clear();
			invokes.Clear();
			overlaps.Clear();
			string key = builders.Keys.FirstOrDefault(k => string.Equals(k, sceneName, StringComparison.OrdinalIgnoreCase));
			Application.loadedLevelName = key ?? sceneName;
			if (key == null) return;
			loading = true;
			try { builders[key](); }
			finally { loading = false; }
			foreach (GameObject g in scene.ToArray()) Awake(g);
		}

		public static void Frames(int count)
		{
			for (int n = 0; n < count; n++) Frame();
		}

		static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start", null); }
			// FixedUpdate and the trigger check run once per frame here, ahead of Update; Unity
			// runs the physics step zero or more times a frame as fixed time accrues.
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Triggers();
			}
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.owner) coroutines.Remove(c);
				else if (Live(c.owner) && Time.time >= c.resumeAt && !Guard(c.owner, c.Step)) coroutines.Remove(c);
			foreach (Repeat r in invokes.ToArray())
				if (!r.owner) invokes.Remove(r);
				else if (Live(r.owner) && Time.time >= r.next) { r.next += r.rate; Call(r.owner, r.method, null); }
			Each("LateUpdate");
			Time.frameCount++;
			Time.time += Time.deltaTime;
			if (pending != null)
			{
				string next = pending;
				pending = null;
				Load(next);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
		}

		static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Call(b, method, null);
		}

		// Sends OnTriggerEnter to both objects of each pair that begins to overlap, one of them a trigger.
		static void Triggers()
		{
			// Colliders are spheres of their radius around the object's position, no Rigidbody is
			// needed, and only entering is reported; Unity tests the real collider shapes, needs a
			// Rigidbody on one of the pair, and also sends OnTriggerStay and OnTriggerExit.
			Collider[] all = Object.FindObjectsOfType<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (!overlaps.Contains((a, b))) entered.Add((a, b));
				}
			overlaps = now;
			foreach (var (a, b) in entered)
			{
				if (a.gameObject.activeInHierarchy && b) Send(a.gameObject, "OnTriggerEnter", b, false);
				if (b.gameObject.activeInHierarchy && a) Send(b.gameObject, "OnTriggerEnter", a, false);
			}
		}

		internal static void Awake(GameObject g)
		{
			if (loading || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !c.awoken) { c.awoken = true; Call((MonoBehaviour)c, "Awake", null); }
		}

		internal static void AwakeAll(GameObject root)
		{
			foreach (Transform t in root.transform.Hierarchy()) Awake(t.gameObject);
		}

		// Calls the named method on each MonoBehaviour of the object, with the value where the method
		// takes one and without it where it takes none.
		internal static void Send(GameObject g, string method, object value, bool requireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				received |= Call(b, method, value);
			if (requireReceiver && !received) Debug.Log("SendMessage " + method + " has no receiver!");
		}

		static bool Call(MonoBehaviour b, string method, object value)
		{
			Type type = b.GetType();
			MethodInfo[] found;
			if (!methods.TryGetValue((type, method), out found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == method));
				methods[(type, method)] = found = list.ToArray();
			}
			MethodInfo with = value == null ? null : found.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
			MethodInfo without = found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (with == null && without == null) return false;
			Guard(b, () => (with ?? without).Invoke(b, with != null ? new[] { value } : null));
			return true;
		}

		// Runs a script's code; an exception is printed, as the engine logs it, and the frame goes on.
		static T Guard<T>(MonoBehaviour b, Func<T> run)
		{
			try { return run(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Debug.Log(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace.Split('\n')[0]);
				return default(T);
			}
		}

		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			AwakeAll(root);
			return root;
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(g.name, g.activeSelf) { tag = g.tag };
			scene.Add(copy);
			map[g] = copy;
			foreach (Component c in g.components)
			{
				Component k = (Component)Activator.CreateInstance(c.GetType());
				k.gameObject = copy;
				copy.components.Add(k);
				map[c] = k;
			}
			Transform t = copy.transform;
			t.localPosition = g.transform.localPosition;
			t.localRotation = g.transform.localRotation;
			t.localScale = g.transform.localScale;
			if (parent != null) { t._parent = parent; parent.children.Add(t); }
			foreach (Transform child in g.transform.children) CopyTree(child.gameObject, t, map);
			return copy;
		}

		// Copies the field values; references to objects inside the original point at their copies.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					Array array = v as Array;
					if (array != null)
					{
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++) array.SetValue(Mapped(array.GetValue(i), map), i);
						v = array;
					}
					f.SetValue(to, Mapped(v, map));
				}
		}

		static object Mapped(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object copy;
			return !ReferenceEquals(o, null) && map.TryGetValue(o, out copy) ? copy : v;
		}

		// As the engine's serializer does, a script's public arrays, lists and strings start empty.
		internal static void SerializedDefaults(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Each frame lasts a fixed 0.02 seconds of scaled time in this stub, whereas Unity's
		/// deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float unscaledDeltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.resources.GetValueOrDefault(path); }
		/// <summary>
		/// The type argument is ignored in this stub; Unity returns only an asset of that type at
		/// the path, or null.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Preferences live in memory only and are lost when the process ends, while Unity writes
		/// them to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}
}
