// Stand-in for the Unity engine's runtime: time, input, screen, application, saved preferences, the Java
// bridge, and the frame loop that the host program calls (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Only Engine.Frame changes these values. Each frame advances by a fixed 0.02 s times
		/// timeScale rather than by measured time, as Unity would.
		/// </summary>
		public static float deltaTime, time, timeScale = 1f;
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) { return Engine.keysDown.Contains(name); }
		public static bool GetKey(string name) { return Engine.keysHeld.Contains(name) || Engine.keysDown.Contains(name); }
		/// <summary>
		/// Only "Fire1" can ever be pressed here, and every other button name gives false. Unity
		/// reads any button set up in its input settings.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && Engine.fire1; }
		public static float GetAxis(string axisName)
		{
			// The axis jumps straight to -1, 0 or 1 from the held arrow keys, without the gradual
			// rise and fall Unity applies to keyboard axes. Any name other than "Vertical" reads
			// left and right.
			string plus = axisName == "Vertical" ? "up" : "right", minus = axisName == "Vertical" ? "down" : "left";
			return (GetKey(plus) ? 1f : 0f) - (GetKey(minus) ? 1f : 0f);
		}
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static Vector3 acceleration { get { return Engine.acceleration; } }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values of 800 by 480, not the real display size that Unity reports.
		/// </summary>
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static bool runInBackground;
		public static int loadedLevel { get { return Engine.level; } }
		public static void LoadLevel(int index) { Engine.pendingLoad = index; }
		/// <summary>
		/// An unknown scene name gives -1, which leaves no load pending, so nothing happens. Unity
		/// reports an error for a scene it cannot load.
		/// </summary>
		public static void LoadLevel(string name) { Engine.pendingLoad = Engine.scenes.FindIndex(s => s.name == name); }
		public static void Quit() { Engine.quitting = true; }
		/// <summary>
		/// This stub only records the address in Engine.urls and opens nothing, whereas Unity hands
		/// it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Engine.urls.Add(url); }
	}

	/// <summary>Saved values, kept in one file (Engine.prefsPath), written by Save and on quit.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(Engine.prefsPath))
					foreach (string line in File.ReadAllLines(Engine.prefsPath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		public static int GetInt(string key, int defaultValue) { string v; return Values.TryGetValue(key, out v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Engine.prefsPath)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(Engine.prefsPath, lines);
		}
	}

	/// <summary>Reaches a Java class's static methods; here the stand-in class of that name in stubs/.</summary>
	public class AndroidJavaClass
	{
		Type type;
		public AndroidJavaClass(string className) { type = typeof(AndroidJavaClass).Assembly.GetType(className, true); }
		public void CallStatic(string methodName, params object[] args) { CallStatic<object>(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return (T)type.GetMethod(methodName).Invoke(null, args); }
	}

	/// <summary>
	/// The host's side of the engine: the scenes it registers, the input it feeds, and the frame loop it runs.
	/// Start, then FixedUpdate steps with trigger contacts, Update, due invokes and coroutines, LateUpdate,
	/// destroys, and a pending level load.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static readonly HashSet<string> keysDown = new HashSet<string>(), keysHeld = new HashSet<string>();
		public static bool fire1, quitting, quit;
		public static Vector3 mousePosition, acceleration;
		public static readonly List<string> urls = new List<string>();
		public static string prefsPath = Environment.GetEnvironmentVariable("TANK_PREFS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".tank", "PlayerPrefs.txt");
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static bool loading;
		internal static int level = -1, pendingLoad = -1, frame;
		static float fixedTime;

		/// <summary>The scene's live objects, in the order they were made.</summary>
		public static List<GameObject> Objects { get { return new List<GameObject>(objects); } }

		/// <summary>Takes a built hierarchy out of the scene, to be copied by Instantiate.</summary>
		public static void Prefab(GameObject root)
		{
			root.prefab = true;
			objects.Remove(root);
			foreach (Transform t in root.transform.children) Prefab(t.gameObject);
		}

		/// <summary>Forgets the scenes, objects, time and saved values read so far, and seeds Random with the seed given.</summary>
		public static void Reset(int seed)
		{
			Random.r = new System.Random(seed);
			scenes.Clear(); objects.Clear(); destroyQueue.Clear(); urls.Clear(); keysDown.Clear(); keysHeld.Clear();
			fire1 = quitting = quit = false; level = pendingLoad = -1; frame = 0;
			Time.time = fixedTime = 0; Time.timeScale = 1; acceleration = mousePosition = Vector3.zero;
			PlayerPrefs.Reload(); Physics.Clear();
		}

		public static void LoadLevel(int index)
		{
			foreach (GameObject g in objects.ToArray()) Drop(g);
			destroyQueue.Clear(); Physics.Clear();
			level = index; pendingLoad = -1;
			loading = true;
			try { scenes[index].build(); } finally { loading = false; }
			foreach (GameObject g in objects.ToArray()) if (g.self) Activate(g);
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Each(m => { if (!m.started) { m.started = true; Call(m, "Start", null); } });
			fixedTime += Time.deltaTime;
			while (fixedTime >= frameTime - 1e-6f)
			{
				fixedTime -= frameTime;
				Time.deltaTime = frameTime;
				Send("FixedUpdate", null);
				Physics.Step(frameTime);
			}
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Send("Update", null);
			Each(Run);
			Send("LateUpdate", null);
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			if (quitting && !quit) { quit = true; Send("OnApplicationQuit", null); }
			if (pendingLoad >= 0) LoadLevel(pendingLoad);
		}

		/// <summary>The app is switched out and back.</summary>
		public static void Pause() { Send("OnApplicationPause", true); Send("OnApplicationPause", false); }

		static void Each(Action<MonoBehaviour> act)
		{
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.comps.ToArray())
					if (c is MonoBehaviour m && g.self && !g.destroyed && !m.destroyed) act(m);
		}

		static void Run(MonoBehaviour m)
		{
			foreach (MonoBehaviour.Timer t in m.timers.ToArray())
			{
				if (m.destroyed || t.due > Time.time || t.frame == frame) continue;
				if (t.routine != null) { if (!Step(t)) m.timers.Remove(t); continue; }
				if (t.rate < 0) m.timers.Remove(t);
				else t.due = Math.Max(t.due + t.rate, Time.time - frameTime);
				Call(m, t.method, null);
			}
		}

		internal static bool Step(MonoBehaviour.Timer t)
		{
			t.frame = frame;
			if (!t.routine.MoveNext()) return false;
			t.due = Time.time + (t.routine.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		/// <summary>Sends to every live object; the frame's updates go only to behaviours already started.</summary>
		static void Send(string method, object arg)
		{
			bool update = method.EndsWith("Update");
			Each(m => { if (!update || m.started) Call(m, method, arg); });
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static bool Call(Component c, string method, object arg)
		{
			if (!(c is MonoBehaviour)) return false;
			MethodInfo mi;
			if (!methods.TryGetValue((c.GetType(), method), out mi))
				methods[(c.GetType(), method)] = mi = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (mi == null) return false;
			try { mi.Invoke(c, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		internal static void Wake(MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
			if (m.go.self && !m.destroyed) Call(m, "OnEnable", null);
		}

		internal static void Activate(GameObject g)
		{
			if (loading || g.prefab || g.destroyed) return;
			foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour m && g.self) Wake(m);
		}

		static void Remove(Object o)
		{
			if (o is Component c && !(c is Transform)) { c.destroyed = true; c.go.comps.Remove(c); return; }
			GameObject g = o as GameObject ?? ((Component)o).go;
			if (g.transform.p != null) g.transform.p.children.Remove(g.transform);
			Drop(g);
		}
		static void Drop(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.comps) c.destroyed = true;
			objects.Remove(g);
			foreach (Transform t in g.transform.children) Drop(t.gameObject);
		}

		/// <summary>Instantiate: a deep copy of the whole hierarchy; references inside it point into the copy.</summary>
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).go;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			GameObject copy = CopyTree(root, map, made);
			copy.name += "(Clone)";
			Transform t = copy.transform;
			t.localPosition = position ?? root.transform.position;
			t.localRotation = rotation ?? root.transform.rotation;
			t.localScale = root.transform.lossyScale;
			foreach (object c in map.Values)
				for (Type ty = c.GetType(); c is Component && ty.Assembly != typeof(Engine).Assembly; ty = ty.BaseType)
					foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c), n;
						if (v != null && map.TryGetValue(v, out n)) f.SetValue(c, n);
						else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
						{
							Array b = (Array)a.Clone();
							for (int i = 0; i < b.Length; i++) if (b.GetValue(i) != null && map.TryGetValue(b.GetValue(i), out n)) b.SetValue(n, i);
							f.SetValue(c, b);
						}
					}
			objects.AddRange(made);
			foreach (GameObject g in made) if (g.self) Activate(g);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject g, Dictionary<object, object> map, List<GameObject> made)
		{
			GameObject n = new GameObject { name = g.name, self = g.self };
			map[g] = n;
			made.Add(n);
			foreach (Component c in g.comps)
			{
				Component k = c.Clone();
				k.go = n;
				n.comps.Add(k);
				map[c] = k;
			}
			foreach (Transform ch in g.transform.children)
			{
				Transform ct = CopyTree(ch.gameObject, map, made).transform;
				ct.p = n.transform;
				n.transform.children.Add(ct);
			}
			return n;
		}
	}
}
