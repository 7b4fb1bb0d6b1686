// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here: a plain engine that
// keeps live objects with their components, runs the scripts' messages as Unity does and renders nothing.
// Only the members that the game calls are here, and the loop (Engine) that the start drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Color { public static Color black; }

	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform Copy() { return (Transform)MemberwiseClone(); }
	}

	public class Object
	{
		string m_name;
		public string name { get { return this is Component c ? c.gameObject.name : m_name; } set { m_name = value; } }

		public static Object Instantiate(Object original) { return ((GameObject)original).Copy(null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}
		// Destroy takes effect at the end of the frame, DestroyImmediate at once.
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }
		public static void DestroyImmediate(Object obj) { ((GameObject)obj).Kill(); }
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal List<GameObject> children = new List<GameObject>();
		internal GameObject parent;
		internal bool kept, dead;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform = new Transform();

		public GameObject(string name) { this.name = name; Engine.objects.Add(this); }

		public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		internal Component Attach(Component c)
		{
			c.gameObject = this;
			comps.Add(c);
			c.Call("Awake");
			return c;
		}
		public T GetComponent<T>() where T : Component { return comps.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return comps.OfType<T>().Concat(children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		}
		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (GameObject c in children) c.SetActiveRecursively(state);
		}
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Component c in comps.ToArray()) c.Call(method, value);
		}
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(o => o.tag == tag).ToArray(); }

		internal GameObject Copy(GameObject parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active, transform = transform.Copy() };
			if (parent != null) parent.Adopt(copy);
			foreach (GameObject c in children) c.Copy(copy);
			foreach (Component c in comps) copy.Attach(c.Copy());
			return copy;
		}
		internal void Adopt(GameObject child)
		{
			child.parent = this;
			children.Add(child);
		}
		internal void Kill()
		{
			if (dead) return;
			dead = true;
			Engine.objects.Remove(this);
			if (parent != null) parent.children.Remove(this);
			foreach (GameObject c in children.ToArray()) c.Kill();
			foreach (Component c in comps) c.Call("OnDestroy");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }
		internal Component Copy() { return (Component)MemberwiseClone(); }

		// A message reaches the script's method of that name, private too, as in Unity.
		internal void Call(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}

	public class MonoBehaviour : Component { internal bool started; }

	public class Collider : Component { public bool enabled = true; }

	public class AudioClip : Object { }

	public class TextAsset : Object { public string text; }

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("music on");
		}
		public void Stop()
		{
			if (isPlaying) Console.WriteLine("music off");
			isPlaying = false;
		}
	}

	// OnGUI is called once a frame, for its repaint.
	public enum EventType { Repaint }
	public class Event { public static Event current = new Event(); public EventType type; }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		public static int touchCount { get { return 0; } }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.tap; }
	}

	public static class Screen
	{
		public static bool fullScreen;
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public static class Random
	{
		static System.Random m_random = new System.Random();
		public static float Range(float min, float max) { return min + (float)m_random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return m_random.Next(min, max); }
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.next = index; }
	}

	// Text assets are the .csv files under Resources beside the program; prefabs are those that the start defines.
	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			if (!Engine.assets.TryGetValue(path, out asset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv");
				asset = Engine.assets[path] = File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
			}
			return asset;
		}
	}

	// Saved to PlayerPrefs.txt in the working folder, one key=value a line.
	public static class PlayerPrefs
	{
		const string Path = "PlayerPrefs.txt";
		static Dictionary<string, int> m_prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (m_prefs == null)
					m_prefs = File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return m_prefs;
			}
		}
		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void Save() { File.WriteAllLines(Path, Prefs.Select(p => p.Key + "=" + p.Value)); }
		internal static void Reload() { m_prefs = null; }
	}

	// The player's loop: Start before a script's first Update, then the input, then Update and OnGUI each
	// frame for active objects; at the frame's end destroyed objects go and a level that was asked for is built.
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static Action<int> build;
		internal static bool tap;
		internal static int next = -1;

		internal static IEnumerable<GameObject> Live() { return objects.Where(o => o.active); }

		// input stands for the widgets' clicks, which come after the Start calls, as NGUI's do in its Update.
		internal static void Frame(float seconds, Action input = null)
		{
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> scripts = Live().SelectMany(o => o.comps).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour s in scripts.Where(s => !s.started))
			{
				s.started = true;
				s.Call("Start");
			}
			if (input != null) input();
			foreach (string message in new[] { "Update", "OnGUI" })
				foreach (MonoBehaviour s in scripts.Where(s => s.gameObject.active && !s.gameObject.dead)) s.Call(message);
			tap = false;
			foreach (GameObject o in doomed) o.Kill();
			doomed.Clear();
			if (next < 0) return;
			int level = next;
			next = -1;
			foreach (GameObject o in objects.Where(o => !o.kept).ToArray()) o.Kill();
			Console.WriteLine("level " + level);
			build(level);
		}

		// A new run of the program: nothing is left of the last one but what it saved.
		internal static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) o.Kill();
			doomed.Clear();
			tap = false;
			next = -1;
			Time.timeScale = 1f;
			PlayerPrefs.Reload();
		}
	}
}
