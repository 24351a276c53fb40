// Stand-in for the game engine (UnityEngine, its UI, events and event system, and TMPro): only the
// members that the scripts call, plus a host loop (Host) that plays the engine's part. What a player
// would see or hear is printed as one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static int frameCount;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static void Print (string line) { Console.WriteLine (line); }

		public static void Frame ()
		{
			List<Coroutine> running = routines.ToList ();
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => !b.started).ToList ()) {
				behaviour.started = true;
				if (behaviour.Call ("Start") is IEnumerator routine)
					behaviour.StartCoroutine (routine);
			}
			foreach (MonoBehaviour behaviour in Behaviours ().ToList ())
				behaviour.Call ("Update");
			foreach (Coroutine routine in running)
				routine.Step ();
			keys.Clear ();
			frameCount++;
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < seconds * 30; i++)
				Frame ();
		}

		public static void Press (KeyCode key) { keys.Add (key); }

		public static void Quit ()
		{
			foreach (GameObject gameObject in scene.ToList ())
				foreach (Component component in gameObject.components.ToList ())
					component.Call ("OnApplicationQuit");
		}

		public static void Clear ()
		{
			foreach (GameObject gameObject in scene.ToList ())
				gameObject.Destroy (false);
			routines.Clear ();
			frameCount = 0;
		}

		/// <summary>
		/// Start, Update and coroutines here reach every component of an object whose own
		/// activeSelf is set, whatever its parent's state or its enabled flag. Unity skips disabled
		/// behaviours and objects that are inactive in the hierarchy.
		/// </summary>
		static IEnumerable<MonoBehaviour> Behaviours () { return scene.ToList ().Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()); }
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject is destroyed here, and at once. Unity also accepts a component and
		/// completes the destruction after the current update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject gameObject)
				gameObject.Destroy (true);
		}

		public static T FindObjectOfType<T> () where T : Object { return Host.scene.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<T> ()).FirstOrDefault (); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (activeSelf)
				component.Enable ();
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public void SetActive (bool value)
		{
			if (value == activeSelf)
				return;
			activeSelf = value;
			// The scene's first load, before any frame, shows nothing new.
			if (Host.frameCount > 0)
				Host.Print (name + (value ? " shown" : " hidden"));
			foreach (Component component in components.ToList ()) {
				if (value)
					component.Enable ();
				else
					component.Call ("OnDisable");
			}
		}

		internal void Destroy (bool print)
		{
			if (!Host.scene.Remove (this))
				return;
			if (activeSelf)
				foreach (Component component in components.ToList ())
					component.Call ("OnDisable");
			foreach (Component component in components.ToList ())
				component.Call ("OnDestroy");
			activeSelf = false;
			if (print)
				Host.Print (name + " destroyed");
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// This matches the whole name only. Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find (string name) { return Host.scene.FirstOrDefault (g => g.activeInHierarchy && g.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		bool m_awoken;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public void SendMessage (string methodName)
		{
			foreach (Component component in gameObject.components.ToList ())
				component.Call (methodName);
		}

		internal void Enable ()
		{
			if (!m_awoken) {
				m_awoken = true;
				Call ("Awake");
			}
			Call ("OnEnable");
		}

		// Calls a message by name, private or not, as the engine does.
		internal object Call (string methodName)
		{
			for (Type type = GetType (); type != typeof (Component); type = type.BaseType) {
				MethodInfo method = type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
					return method.Invoke (this, null);
			}
			return null;
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled calls no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine (this, routine);
			Host.routines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}
	}

	public class Coroutine
	{
		MonoBehaviour m_owner;
		IEnumerator m_routine;
		object m_wait;
		int m_until;
		bool m_done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_routine = routine;
		}

		internal void Step ()
		{
			if (m_done)
				return;
			if (m_owner.gameObject.activeSelf) {
				if ((m_wait is Coroutine inner && !inner.m_done) || Host.frameCount < m_until)
					return;
				if (m_routine.MoveNext ()) {
					m_wait = m_routine.Current;
					// Seconds become a frame count at a fixed 30 frames per second, rounded, so
					// 0.3 seconds becomes 9 frames. Unity waits by scaled game time.
					m_until = m_wait is WaitForSeconds wait ? Host.frameCount + (int)Math.Round (wait.seconds * 30) : 0;
					return;
				}
			}
			m_done = true;
			Host.routines.Remove (this);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public override string ToString () { return x + ", " + y + ", " + z; }
	}

	public class HideInInspector : Attribute { }

	public static class Debug
	{
		public static void Log (object message) { Host.Print ("log: " + message); }

		public static void LogError (object message) { Host.Print ("error: " + message); }
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static string bundleIdentifier = "com.example.klondike";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		static string m_persistentDataPath = Path.Combine (Path.GetTempPath (), "klondike-data");

		public static string persistentDataPath {
			get {
				Directory.CreateDirectory (m_persistentDataPath);
				return m_persistentDataPath;
			}
			set { m_persistentDataPath = value; }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this process's memory, so nothing survives a restart. Unity keeps
		/// PlayerPrefs on disk.
		/// </summary>
		static Dictionary<string, object> m_values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return m_values.TryGetValue (key, out object value) ? (int)value : defaultValue; }

		public static void SetInt (string key, int value) { m_values [key] = value; }

		public static string GetString (string key, string defaultValue = "") { return m_values.TryGetValue (key, out object value) ? (string)value : defaultValue; }

		public static void SetString (string key, string value) { m_values [key] = value; }

		public static void DeleteAll () { m_values.Clear (); }
	}

	public class TextAsset : Object { public string text; }

	public static class Resources
	{
		public static T Load<T> (string path) where T : Object
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText (file) } as T;
		}
	}

	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains (key); }
	}

	public static class Random
	{
		static System.Random m_random = new System.Random ();

		public static void InitState (int seed) { m_random = new System.Random (seed); }

		public static int Range (int min, int max) { return m_random.Next (min, max); }
	}

	public class Animator : Behaviour
	{
		static List<string> m_names = new List<string> ();
		public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour> ();
		string m_state = "";

		public override bool enabled {
			get { return base.enabled; }
			set {
				base.enabled = value;
				Host.Print (gameObject.name + " animator " + (value ? "enabled" : "disabled"));
			}
		}

		/// <summary>
		/// The id is the name's position in a list of names seen so far, 0 for the first, not
		/// Unity's hash of the string. SetTrigger maps the id back to print the name.
		/// </summary>
		public static int StringToHash (string name)
		{
			if (!m_names.Contains (name))
				m_names.Add (name);
			return m_names.IndexOf (name);
		}

		public void SetTrigger (int id) { Host.Print (gameObject.name + " animator trigger " + m_names [id]); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (m_state); }

		public void Play (string stateName)
		{
			foreach (StateMachineBehaviour behaviour in behaviours)
				behaviour.OnStateExit (this, GetCurrentAnimatorStateInfo (0), 0);
			m_state = stateName;
			Host.Print (gameObject.name + " animator state " + stateName);
		}
	}

	public struct AnimatorStateInfo
	{
		string m_name;

		public AnimatorStateInfo (string name) { m_name = name; }

		public bool IsName (string name) { return m_name == name; }
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) { Host.Print ("sound " + clip.name + " at volume " + volumeScale); }
	}

	public class CanvasGroup : Behaviour { public bool blocksRaycasts = true; }

	public class ParticleSystem : Component
	{
		public class ShapeModule { public float radius; }

		public ShapeModule shape = new ShapeModule ();

		public void Emit (int count) { Host.Print (count + " particles emitted at " + transform.position + " within " + shape.radius); }
	}

	public class Sprite : Object { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		List<UnityAction> m_listeners = new List<UnityAction> ();

		public void AddListener (UnityAction listener) { m_listeners.Add (listener); }

		public void RemoveListener (UnityAction listener) { m_listeners.Remove (listener); }

		public void Invoke ()
		{
			foreach (UnityAction listener in m_listeners.ToList ())
				listener ();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler { void OnPointerClick (PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent ();
		public bool interactable = true;
	}

	public class Text : Behaviour
	{
		string m_text;

		public string text {
			get { return m_text; }
			set {
				m_text = value;
				Host.Print (gameObject.name + " text: " + value);
			}
		}
	}

	public class Image : Behaviour { public Sprite sprite; }
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.UI.Text { }
}
