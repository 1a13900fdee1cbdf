// Stand-in for the Unity engine: the player loop, scenes, time, input, saved preferences and the
// other engine services that the game's scripts call. Host is the stand-in's own face to the host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Runs the scenes that the host program builds: frames of 1/60 s of real time.</summary>
	public static class Host
	{
		public const float Step = 1f / 60;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string scene;
		public static bool quit;
		internal static int loadedLevel, frames;
		internal static double now;
		static (string name, Action build)[] scenes = new (string, Action)[0];
		static bool building;
		static int? nextLevel;
		static AsyncOperation nextLoad;
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, double next, float rate)> repeats = new List<(MonoBehaviour, string, double, float)>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();

		/// <summary>Takes the build list and loads the scene named first.</summary>
		public static void Start((string name, Action build)[] buildList, string first)
		{
			scenes = buildList;
			quit = false;
			Application.LoadLevel(first);
			LoadPending();
		}

		public static void Run(double seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step) && !quit; i++)
				Frame();
		}

		public static void Press(string key) => Input.Press(key, true);

		public static void Release(string key) => Input.Press(key, false);

		public static void Mouse(float dx, float dy) => Input.nextMouse = (dx, dy);

		/// <summary>An object made by the host that is not in the scene: never found, never updated.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		static void Frame()
		{
			frames++;
			Time.deltaTime = Step * Time.timeScale;
			now += Time.deltaTime;
			Input.NextFrame();
			Pass("Start");
			// FixedUpdate runs exactly once a frame here, and LateUpdate is never called; Unity
			// runs FixedUpdate on its own fixed timestep, which can mean zero or several calls a
			// frame.
			Pass("FixedUpdate");
			Pass("Update");
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					c.done = true;
				else if (!c.done && c.frame < frames && c.Ready)
					c.Resume();
			}
			routines.RemoveAll(c => c.done);
			for (int i = 0; i < repeats.Count; i++)
			{
				var r = repeats[i];
				if (r.owner.destroyed || now < r.next)
					continue;
				repeats[i] = (r.owner, r.method, r.next + r.rate, r.rate);
				Call(r.owner, r.method, new object[0]);
			}
			repeats.RemoveAll(r => r.owner.destroyed);
			foreach (var d in doomed.Where(d => now >= d.at).ToArray())
			{
				doomed.Remove(d);
				Destroy(d.obj);
			}
			LoadPending();
		}

		static void Pass(string method)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
					if (!b.destroyed && b.enabled && go.activeInHierarchy && b.started != (method == "Start"))
					{
						b.started = true;
						if (Call(b, method, new object[0]) is IEnumerator routine)
							b.StartCoroutine(routine);
					}
		}

		internal static void Awake(Component c)
		{
			if (!building && c is MonoBehaviour b && !b.awoken && objects.Contains(b.gameObject))
			{
				b.awoken = true;
				Call(b, "Awake", new object[0]);
			}
		}

		static MethodInfo Method(Type type, string name, int args)
		{
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= args);
				if (m != null)
					return m;
			}
			return null;
		}

		/// <summary>Calls a method by name as Unity does: an exception is printed and the game goes on.</summary>
		internal static object Call(Component target, string name, object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null)
				return null;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				return m.Invoke(target, ps.Select((p, i) => args[i] is IConvertible && p.ParameterType.IsPrimitive ? Convert.ChangeType(args[i], p.ParameterType) : args[i]).ToArray());
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + target.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		internal static void Send(GameObject go, string name, object[] args)
		{
			bool found = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (Method(b.GetType(), name, args.Length) == null)
					continue;
				found = true;
				if (Call(b, name, args) is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			if (!found)
				Console.WriteLine("SendMessage " + name + " has no receiver on " + go.name + "!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var c = new Coroutine(owner, body);
			routines.Add(c);
			c.Resume();
			return c;
		}

		internal static void Repeat(MonoBehaviour owner, string method, float time, float rate) => repeats.Add((owner, method, now + time, rate));

		/// <summary>
		/// Every writable field is copied, private ones too, and references into the original's
		/// hierarchy are pointed at their copies; Unity's Instantiate copies only serialized fields
		/// and leaves the rest at their defaults.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			GameObject root = Copy(original, null, map);
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
			{
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsInitOnly))
					{
						object v = f.GetValue(pair.Key);
						f.SetValue(pair.Value, v != null && map.TryGetValue(v, out object inClone) ? inClone : v);
					}
				if (pair.Key is Behaviour b)
					((Behaviour)pair.Value).enabled = b.enabled;
			}
			foreach (Component c in map.Values.OfType<Component>().ToArray())
				Awake(c);
			return root;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			Transform from = original.transform;
			var go = new GameObject(parent == null ? original.name + "(Clone)" : original.name, from.GetType()) { tag = original.tag };
			go.SetActive(original.activeSelf);
			go.transform.parent = parent;
			go.transform.localPosition = from.localPosition;
			go.transform.localEulerAngles = from.localEulerAngles;
			go.transform.localScale = from.localScale;
			map[original] = go;
			map[from] = go.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				map[c] = go.Attach(c.GetType());
			foreach (Transform child in from.children.ToArray())
				Copy(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// The object goes at once here, even in the middle of Update; Unity delays the actual
		/// destruction until after the current Update loop.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else if (obj is GameObject go)
			{
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				Remove(go);
			}
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				Remove(child.gameObject);
		}

		internal static void DestroyLater(Object obj, float t) => doomed.Add((obj, now + t));

		internal static bool Ask(object level, AsyncOperation load)
		{
			int index = level is int i ? i : Array.FindIndex(scenes, s => s.name == (string)level);
			if (index < 0 || index >= scenes.Length)
			{
				Console.WriteLine("Error: Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			nextLevel = index;
			nextLoad = load;
			return true;
		}

		static void LoadPending()
		{
			if (nextLevel == null)
				return;
			foreach (GameObject go in objects.ToArray())
				Remove(go);
			routines.Clear();
			repeats.Clear();
			doomed.Clear();
			loadedLevel = nextLevel.Value;
			nextLevel = null;
			scene = scenes[loadedLevel].name;
			Console.WriteLine("Loaded scene " + scene);
			building = true;
			scenes[loadedLevel].build();
			building = false;
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					Awake(c);
			if (nextLoad != null)
				nextLoad.isDone = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)Host.now;
		public static float timeScale { get; set; } = 1;
		/// <summary>
		/// Counts frames at 1/60 s each, unlike Unity, which reads the real clock; like Unity it
		/// ignores timeScale.
		/// </summary>
		public static float realtimeSinceStartup => Host.frames * Host.Step;
	}

	public static class Application
	{
		public static int loadedLevel => Host.loadedLevel;

		public static void LoadLevel(string name) => Host.Ask(name, null);

		public static void LoadLevel(int index) => Host.Ask(index, null);

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var load = new AsyncOperation();
			Host.Ask(name, load);
			return load;
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Host.quit = true;
		}
	}

	public class YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator body;
		object wait;
		double until;
		internal int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator body)
		{
			this.owner = owner;
			this.body = body;
		}

		internal bool Ready => wait is WaitForSeconds ? Host.now >= until : wait is Coroutine c ? c.done : !(wait is AsyncOperation a) || a.isDone;

		internal void Resume()
		{
			frame = Host.frames;
			try
			{
				done = body == null || !body.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in coroutine of " + owner.GetType().Name + ": " + e);
				done = true;
			}
			wait = done ? null : body.Current;
			if (wait is WaitForSeconds w)
				until = Host.now + w.seconds;
		}
	}

	/// <summary>Saved as key=value lines in PlayerPrefs.txt in the working directory.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> values = System.IO.File.Exists(File)
			? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		/// <summary>
		/// Values reach the file only through Save here; Unity also writes them when the
		/// application quits.
		/// </summary>
		public static int GetInt(string key) => values.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => values[key] = value;

		public static void Save() => System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
	}

	/// <summary>Keys by Unity's names, pressed and released by the host between frames.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>(), nextDown = new HashSet<string>(), nextUp = new HashSet<string>();
		static (float x, float y) mouse;
		internal static (float x, float y) nextMouse;

		internal static void Press(string key, bool pressed)
		{
			if (pressed ? held.Add(key) : held.Remove(key))
				(pressed ? nextDown : nextUp).Add(key);
		}

		internal static void NextFrame()
		{
			(down, nextDown, up, nextUp) = (nextDown, new HashSet<string>(), nextUp, new HashSet<string>());
			(mouse, nextMouse) = (nextMouse, (0, 0));
		}

		static string Name(KeyCode key) => key == KeyCode.LeftShift ? "left shift" : key.ToString().ToLowerInvariant();

		public static bool GetKey(string name) => held.Contains(name);

		public static bool GetKey(KeyCode key) => GetKey(Name(key));

		public static bool GetKeyDown(string name) => down.Contains(name);

		public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));

		public static bool GetKeyUp(string name) => up.Contains(name);

		/// <summary>
		/// Only Jump, read from the space key, is ever down here; Unity reads each button set up in
		/// its input settings and throws for a name that is not set up.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown("space");

		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				// The keyboard axes jump straight to -1, 0 or 1 here, and opposite keys cancel to
				// 0; Unity's keyboard axes ease toward their value over several frames.
				case "Horizontal": return (GetKey("d") ? 1 : 0) - (GetKey("a") ? 1 : 0);
				case "Vertical": return (GetKey("w") ? 1 : 0) - (GetKey("s") ? 1 : 0);
				case "Mouse X": return mouse.x;
				case "Mouse Y": return mouse.y;
				default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			}
		}
	}

	public struct RaycastHit { }

	public static class Physics
	{
		/// <summary>Boxes centred on each collider's position, its localScale as size, no rotation.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			// hitInfo stays empty here, whereas Unity fills in the hit point, normal, distance and
			// collider.
			hitInfo = new RaycastHit();
			foreach (GameObject go in Host.objects.Where(o => o.activeInHierarchy && o.components.OfType<Collider>().Any(c => c.enabled)))
			{
				Vector3 centre = go.transform.position, half = go.transform.localScale * 0.5f;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float lo = centre[i] - Math.Abs(half[i]), hi = centre[i] + Math.Abs(half[i]);
					if (Math.Abs(direction[i]) < 1e-6f)
					{
						if (origin[i] < lo || origin[i] > hi)
							far = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo - origin[i]) / direction[i], t2 = (hi - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > 0 && near <= far && near <= maxDistance)
					return true;
			}
			return false;
		}
	}

	public static class Resources
	{
		/// <summary>The animator controllers are art that is not in the source: each load is a blank one named path.</summary>
		public static Object Load(string path) => new RuntimeAnimatorController { name = path };
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogWarning(object message) => Console.WriteLine(message);
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}
}
