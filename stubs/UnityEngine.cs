// Stand-in for the game engine (UnityEngine): only the members that the scripts call, plus the host
// calls of Engine that the start and the tests use to run frames, click buttons and show the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal virtual bool dead => false;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original) {
			GameObject copy = ((Prefab)original).make();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	class Prefab : Object {
		internal System.Func<GameObject> make;
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool self = true, kept, destroyed;
		internal override bool dead => destroyed;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.tag == tag && g.activeInHierarchy);

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInParent<T>() where T : Component {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component {
			T component = System.Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy) Enable(component);
			return component;
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Activate(this, value);
		}

		// Runs OnEnable or OnDisable (Awake first, once) on this object and the children it turned on or off.
		static void Activate(GameObject g, bool on) {
			foreach (Component c in g.components.ToArray()) {
				if (on) Enable(c);
				else c.Call("OnDisable");
			}
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.self) Activate(child.gameObject, on);
		}

		static void Enable(Component c) {
			if (!c.awake) {
				c.awake = true;
				c.Call("Awake");
			}
			c.Call("OnEnable");
		}

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (Component c in components.ToArray()) received |= c.Call(methodName, value);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		internal bool awake, started;
		internal override bool dead => gameObject.destroyed;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		// A message reaches a public or private method by name; one that throws is logged and the run goes on.
		internal bool Call(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null) return false;
			try {
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position, localPosition, localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) => Debug.Log(message);
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip.name);
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one => new Vector3(1, 1, 1);
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	// Kept in a plain text file in the working directory, one "key<TAB>value" a line, so it survives a restart.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = System.IO.File.Exists(path)
			? System.IO.File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key), out int value) ? value : defaultValue;
		public static string GetString(string key) => prefs.TryGetValue(key, out string value) ? value : "";
		public static bool HasKey(string key) => prefs.ContainsKey(key);

		public static void SetString(string key, string value) {
			prefs[key] = value;
			Save();
		}

		public static void DeleteAll() {
			prefs.Clear();
			Save();
		}

		static void Save() => System.IO.File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
	}

	public static class Application {
		internal static string nextLevel;
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the next frame, as in the engine.
		public static void LoadLevel(string name) {
			if (Scenes.All.ContainsKey(name)) nextLevel = name;
			else Debug.Log("Scene '" + name + "' couldn't be loaded");
		}

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class Resources {
		public static Object Load(string path) => Scenes.Prefabs.TryGetValue(path, out System.Func<GameObject> make)
			? new Prefab { name = path.Substring(path.LastIndexOf('/') + 1), make = make }
			: null;
	}

	// Host calls: what the engine's player loop and NGUI's input do, for the start and the tests.
	public static class Engine {

		// Loads the scene asked for (all objects but the kept ones go), then starts the components not started yet.
		public static void Frame() {
			if (Application.nextLevel != null) {
				Destroy(GameObject.all.FindAll(g => !g.kept));
				Application.loadedLevelName = Application.nextLevel;
				Application.nextLevel = null;
				Scenes.All[Application.loadedLevelName]();
			}
			for (bool startedOne = true; startedOne;) {
				startedOne = false;
				foreach (GameObject g in GameObject.all.ToArray())
					foreach (Component c in g.components.ToArray())
						if (!c.started && g.activeInHierarchy) {
							c.started = startedOne = true;
							c.Call("Start");
						}
			}
		}

		// A new run: no objects, no pending load, no saved prefs.
		public static void Reset() {
			Destroy(GameObject.all.ToList());
			Application.nextLevel = null;
			PlayerPrefs.DeleteAll();
		}

		static void Destroy(List<GameObject> doomed) {
			foreach (GameObject g in doomed)
				if (g.activeInHierarchy) foreach (Component c in g.components) c.Call("OnDisable");
			foreach (GameObject g in doomed) {
				g.destroyed = true;
				GameObject.all.Remove(g);
			}
		}

		// The active button of that name gets OnClick, only where its collider is enabled.
		public static bool Click(string name) {
			GameObject button = GameObject.Find(name);
			BoxCollider collider = button == null ? null : button.GetComponent<BoxCollider>();
			if (collider == null || !collider.enabled) {
				Debug.Log(name + " is not clickable");
				return false;
			}
			button.SendMessage("OnClick");
			return true;
		}

		// Prints the loaded scene and the active objects as a tree, with the state the stand-ins hold.
		public static void Show() {
			Debug.Log("Scene: " + Application.loadedLevelName);
			foreach (GameObject g in GameObject.all)
				if (g.transform.parent == null) Show(g, "");
		}

		static void Show(GameObject g, string indent) {
			if (!g.self) return;
			string line = indent + g.name;
			foreach (Component c in g.components) line += c switch {
				UILabel label => " text=\"" + label.text + "\"",
				UITexture texture => " texture=" + (texture.mainTexture == null ? "none" : texture.mainTexture.name),
				UIPanel panel => " alpha=" + panel.alpha,
				BoxCollider collider => collider.enabled ? " [collider on]" : " [collider off]",
				_ => ""
			};
			Debug.Log(line);
			foreach (Transform child in g.transform.children) Show(child.gameObject, indent + "  ");
		}
	}
}
