// Stand-in for the Unity engine's runtime (the host that no registry serves): the frame loop,
// scene loading, messages, coroutines, plain box physics, input, time and the static services
// (Application, Debug, PlayerPrefs, Random, Screen). Only what the scripts and the player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// The scenes in build order: a name and the method that creates its objects.
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> printed = new List<string>();
		public static string level;
		public static bool quit;
		internal static object pending;
		internal static bool building;
		internal static int frame;
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Print (string line) {
			printed.Add(line);
			Console.WriteLine(line);
		}

		// Empties the world: every object, coroutine, the clock, gravity and input.
		public static void Reset () {
			foreach (GameObject g in objects.ToArray()) Kill(g);
			routines.Clear();
			doomed.Clear();
			printed.Clear();
			Physics.Reset();
			Input.Reset();
			Random.random = new System.Random(1);
			frame = 0;
			Time.time = 0;
			pending = null;
			quit = false;
		}

		internal static object Call (Component c, string message, object arg, bool run) {
			string key = c.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try {
				object r = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { arg } : null);
				if (run && r is IEnumerator) Run((MonoBehaviour)c, (IEnumerator)r, null);
				return r;
			} catch (TargetInvocationException e) {
				Print("error " + c.GetType().Name + "." + message + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void Send (GameObject g, string message, object arg) {
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed) Call(c, message, arg, true);
		}

		// Awake the first time an object is active in the scene, OnEnable each time.
		internal static void Wake (GameObject g) {
			if (building || !g.live) return;
			foreach (Component c in g.components.ToArray()) {
				var b = c as MonoBehaviour;
				if (b && !b.awoken) {
					b.awoken = true;
					Call(b, "Awake", null, true);
				}
				if (c is Behaviour && ((Behaviour)c).enabled) Enabled((Behaviour)c);
			}
		}

		internal static void Enabled (Behaviour b) {
			if (building || !b.gameObject.live) return;
			var a = b as AudioSource;
			if (a) { if (!a.enabled) a.Stop(); else if (a.playOnAwake) a.Play(); }
			if (b is MonoBehaviour && ((MonoBehaviour)b).awoken && b.enabled) Call(b, "OnEnable", null, true);
		}

		internal static Coroutine Run (MonoBehaviour owner, IEnumerator routine, string name) {
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			if (routine == null) return c;
			Step(c);
			if (!c.done) routines.Add(c);
			return c;
		}

		static void Step (Coroutine c) {
			try {
				if (!c.routine.MoveNext()) { c.done = true; return; }
			} catch (Exception e) {
				Print("error " + c.owner.GetType().Name + ": " + e.Message);
				c.done = true;
				return;
			}
			c.frame = frame;
			var w = c.routine.Current as WaitForSeconds;
			c.wakeAt = w == null ? 0 : Time.time + w.seconds;
		}

		internal static IEnumerator Repeat (MonoBehaviour owner, string method, float time, float repeatRate) {
			float next = Time.time + time;
			while (true) {
				if (Time.time >= next - 1e-4f) {
					Call(owner, method, null, true);
					next += repeatRate;
				}
				yield return null;
			}
		}

		static IEnumerable<MonoBehaviour> Live () {
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray()) {
					var b = c as MonoBehaviour;
					if (b && b.awoken && b.enabled && g.live) yield return b;
				}
		}

		static void Phase (string message) {
			foreach (MonoBehaviour b in Live())
				if (b.started) Call(b, message, null, true);
		}

		// One frame of 1/50 s, in the engine's order.
		public static void Frame () {
			foreach (MonoBehaviour b in Live())
				if (!b.started) {
					b.started = true;
					Call(b, "Start", null, true);
					Call(b, "Main", null, true);
				}
			// FixedUpdate runs exactly once per frame here, where Unity may run it zero or several
			// times per frame.
			Phase("FixedUpdate");
			Physics.Step();
			Phase("Update");
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && c.owner && c.frame < frame && Time.time >= c.wakeAt - 1e-4f) Step(c);
			routines.RemoveAll(c => c.done || !c.owner);
			Phase("LateUpdate");
			frame++;
			Time.time = frame * 0.02f;
			foreach (var d in doomed.ToArray())
				if (d.Value <= Time.time + 1e-4f) {
					doomed.Remove(d);
					if (d.Key is GameObject) Kill((GameObject)d.Key);
					else if (d.Key) { d.Key.destroyed = true; ((Component)d.Key).gameObject.components.Remove((Component)d.Key); }
				}
			Input.down = Input.up = false;
			Input.keys.Clear();
			if (pending != null) Load(pending);
		}

		// Takes an object and its children out of the scene: a prefab, only ever copied.
		public static void Prefab (GameObject g) {
			objects.Remove(g);
			g.inScene = false;
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
		}

		static void Kill (GameObject g) {
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
		}

		static bool Kept (Transform t) { return t && (t.gameObject.keep || Kept(t.parent)); }

		// Loads a scene by build index or name: every object not kept goes, the scene's are made.
		public static void Load (object scene) {
			pending = null;
			int i = scene is int ? (int)scene : scenes.FindIndex(s => s.Key == (string)scene);
			if (i < 0 || i >= scenes.Count) { Print("error no scene " + scene); return; }
			foreach (GameObject g in objects.ToArray()) if (!Kept(g.transform)) Kill(g);
			PlayerPrefs.Save();
			level = scenes[i].Key;
			Print("load " + level);
			int first = objects.Count;
			building = true;
			scenes[i].Value();
			building = false;
			foreach (GameObject g in objects.Skip(first).ToArray()) Wake(g);
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 in this stub, where Unity's deltaTime changes with each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 x 480, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public class Gyroscope {
		public Vector3 gravity;
	}

	public static class Input {
		public static Vector3 mousePosition, acceleration;
		public static Gyroscope gyro = new Gyroscope();
		// Set by the host for one frame: a press, a release, the keys that went down.
		public static bool down, up, held;
		public static HashSet<string> keys = new HashSet<string>();
		/// <summary>
		/// The button number is ignored, so every button reads the same state, where Unity tells
		/// the buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return down; }
		public static bool GetMouseButtonUp (int button) { return up; }
		public static bool GetMouseButton (int button) { return held; }
		public static bool GetKeyDown (string name) { return keys.Contains(name); }
		internal static void Reset () {
			down = up = held = false;
			keys.Clear();
			mousePosition = acceleration = gyro.gravity = Vector3.zero;
		}
	}

	public static class Random {
		/// <summary>
		/// Seeded with 1 here and again on each Engine.Reset, so runs repeat; Unity starts from a
		/// different seed each run.
		/// </summary>
		internal static System.Random random = new System.Random(1);
		public static int Range (int min, int max) { return random.Next(min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Application {
		public static void LoadLevel (string name) { Engine.pending = name; }
		public static void LoadLevel (int index) { Engine.pending = index; }
		public static void Quit () { Engine.Print("quit"); Engine.quit = true; PlayerPrefs.Save(); }
		/// <summary>
		/// Only prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL (string url) { Engine.Print("open " + url); }
	}

	public static class Debug {
		/// <summary>
		/// Prints with a log prefix and keeps the line in Engine.printed, where Unity writes to its
		/// console and log.
		/// </summary>
		public static void Log (object message) { Engine.Print("log " + message); }
	}

	// Kept in playerprefs.txt in the working folder: one key a line, its kind and its value.
	// Written, as the engine does, on a scene load, on quit and when the host ends.
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static bool dirty;
		static PlayerPrefs () {
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] p = line.Split('\t');
				if (p.Length == 3) prefs[p[0]] = p[1] == "int" ? (object)int.Parse(p[2], CultureInfo.InvariantCulture) : float.Parse(p[2], CultureInfo.InvariantCulture);
			}
		}
		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat (string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt (string key, int value) { prefs[key] = value; dirty = true; }
		public static void SetFloat (string key, float value) { prefs[key] = value; dirty = true; }
		public static void DeleteAll () { prefs.Clear(); dirty = true; Save(); }
		public static void Save () {
			if (!dirty) return;
			dirty = false;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
		}
	}
}
