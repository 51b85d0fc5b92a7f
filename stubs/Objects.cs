// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and the built-in components): only the members that the
// scripts and the player call. Art and sound are blank placeholders with a name and a length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string _name = "";
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }
		// A destroyed object counts as missing, as in the engine.
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		public static void Destroy (Object obj) { Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) { if (obj) Engine.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DontDestroyOnLoad (Object target) { ((target as Component) ? ((Component)target).gameObject : (GameObject)target).keep = true; }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject root = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = root.Copy(map, null);
			copy.name = root.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values)
				if (o is MonoBehaviour) Remap(o, map);
			foreach (Object o in map.Values)
				if (o is GameObject) Engine.Wake((GameObject)o);
			return map[original];
		}
		// References inside the copied hierarchy point at the copies, as the engine does.
		static void Remap (Object o, Dictionary<Object, Object> map) {
			for (Type t = o.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(o);
					if (v is Object && map.ContainsKey((Object)v)) f.SetValue(o, map[(Object)v]);
					if (v is Object[]) {
						var a = (Object[])((Object[])v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a[i] != null && map.ContainsKey(a[i])) a[i] = map[a[i]];
						f.SetValue(o, a);
					}
				}
		}
		internal Object Clone () { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool keep, inScene = true;
		bool _active = true;
		public Transform transform;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool active {
			get { return _active; }
			set { bool was = _active; _active = value; if (value && !was) Engine.Wake(this); }
		}
		public void SetActiveRecursively (bool state) {
			active = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public Component GetComponent (Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		internal bool live { get { return _active && inScene && !destroyed; } }
		// Finds an active object of the scene by name.
		public static GameObject Find (string name) {
			foreach (GameObject g in Engine.objects) if (g.live && g.name == name) return g;
			return null;
		}
		internal GameObject Copy (Dictionary<Object, Object> map, Transform parent) {
			var g = (GameObject)Clone();
			map[this] = g;
			g.components = new List<Component>();
			g.keep = false;
			g.inScene = true;
			Engine.objects.Add(g);
			foreach (Component c in components) {
				var k = (Component)c.Clone();
				k.gameObject = g;
				g.components.Add(k);
				map[c] = k;
			}
			g.transform = (Transform)map[transform];
			g.transform.children = new List<Transform>();
			g.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.Copy(map, g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component {
		bool _enabled = true;
		public bool enabled {
			get { return _enabled; }
			set { bool was = _enabled; _enabled = value; if (was != value) Engine.Enabled(this); }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.Run(this, routine, null); }
		public Coroutine StartCoroutine_Auto (IEnumerator routine) { return StartCoroutine(routine); }
		public Coroutine StartCoroutine (string methodName, object value) {
			return Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, value, false), methodName);
		}
		public void StopCoroutine (string methodName) {
			foreach (Coroutine c in Engine.routines) if (c.owner == this && c.name == methodName) c.done = true;
		}
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Run(this, Engine.Repeat(this, methodName, time, repeatRate), null);
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal int frame;
		internal float wakeAt;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent {
			get { return _parent; }
			set { if (_parent) _parent.children.Remove(this); _parent = value; if (value) value.children.Add(this); }
		}
		public Vector3 position {
			get { return _parent ? _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition) + _parent.position : localPosition; }
			set {
				if (!_parent) { localPosition = value; return; }
				Vector3 l = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
				localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
			}
		}
		public Quaternion rotation {
			get { return _parent ? _parent.rotation * localRotation : localRotation; }
			set { localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value; }
		}
		public Vector3 lossyScale { get { return _parent ? Vector3.Scale(_parent.lossyScale, localScale) : localScale; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Material (string name) { this.name = name; }
	}

	public class Renderer : Component {
		public Material[] materials = new Material[1];
		/// <summary>
		/// Unity's Renderer.material gives each renderer its own copy of the shared material on
		/// first use. This stub returns materials[0] itself, so a change made through one renderer
		/// lands on the object stored in the array.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, time;
		/// <summary>
		/// isPlaying is a plain field that only Play and Stop change here, so it stays true after
		/// the clip's length has passed. In Unity it turns false once a non-looping clip ends.
		/// </summary>
		public bool playOnAwake, isPlaying;
		public void Play () {
			if (!enabled) return;
			isPlaying = true;
			Engine.Print("sound " + name + " " + (clip ? clip.name : ""));
		}
		public void Stop () { isPlaying = false; }
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		/// <summary>
		/// Both Play overloads do nothing in this stub, whereas Unity's play the default clip or
		/// the named animation.
		/// </summary>
		public void Play () {}
		public void Play (string animation) {}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The default here is 30; a new Unity camera starts at 5.
		/// </summary>
		public float orthographicSize = 30;
		/// <summary>
		/// Returns the Camera of the first live object in the list, whatever its tag or enabled
		/// flag. Unity returns the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects) if (g.live && g.GetComponent<Camera>()) return g.GetComponent<Camera>();
				return null;
			}
		}
		float unit { get { return 2 * orthographicSize / Screen.height; } }
		/// <summary>
		/// These conversions use only the camera's position and ignore its rotation, and
		/// ScreenPointToRay always points along world forward. Unity's follow the camera's rotation
		/// and projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
		public Ray ScreenPointToRay (Vector3 p) { return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}
	}
}
