// A plain stand-in for the Unity engine: only the members that src/ calls, plus the least a host
// needs to build a scene in code, run its frames and read what the engine was asked to do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's side: loads a fresh scene, runs frames and keeps what the scripts asked for.
	/// </summary>
	public static class Engine {
		public const float Step = 0.02f;
		public static List<string> log = new List<string> ();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Func<float, bool>> timers = new List<Func<float, bool>> ();
		static bool loading;

		// Builds the scene, then enables its active scripts, as loading a scene file would.
		public static void Load (Action build) {
			objects.Clear ();
			timers.Clear ();
			log.Clear ();
			quit = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			loading = true;
			build ();
			loading = false;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && go.activeSelf)
					Enable (go);
		}

		public static void Run (float seconds) {
			for (long i = (long) Math.Round (seconds / Step); i > 0; i--) {
				foreach (GameObject go in objects.ToArray ()) {
					if (!go.activeInHierarchy)
						continue;
					// Start and Update run even on scripts whose enabled is false, unlike Unity,
					// which skips disabled scripts.
					foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour> ().ToArray ()) {
						if (!m.started) {
							m.started = true;
							if (Call (m, "Start") is IEnumerator routine)
								Resume (routine);
						}
						Call (m, "Update");
					}
				}
				float dt = Step * Time.timeScale;
				foreach (Func<float, bool> timer in timers.ToArray ())
					if (!timer (dt))
						timers.Remove (timer);
			}
		}

		// Calls step with each frame's game time until it returns false.
		public static void OnFrame (Func<float, bool> step) {
			timers.Add (step);
		}

		internal static void After (float seconds, Action action) {
			OnFrame (dt => {
				seconds -= dt;
				if (seconds > 0.0001f)
					return true;
				action ();
				return false;
			});
		}

		static void Resume (IEnumerator routine) {
			if (routine.MoveNext ())
				After (routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => Resume (routine));
		}

		internal static object Call (MonoBehaviour m, string name) {
			MethodInfo method = m.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke (m, null);
		}

		internal static void Enable (GameObject go) {
			if (loading)
				return;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour> ().ToArray ())
				Call (m, "OnEnable");
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					Enable (child.gameObject);
		}
	}

	public class GameObject {
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<RectTransform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			// Deactivating calls no OnDisable, unlike Unity, which calls it on the enabled scripts
			// that leave the hierarchy.
			if (!was && activeInHierarchy)
				Engine.Enable (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.After (time, () => Engine.Call (this, methodName));
		}

		public static void print (object message) {
			Engine.log.Add (message.ToString ());
		}
	}

	public class Transform : Component {
		public Transform parent;
		public List<Transform> children = new List<Transform> ();
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform p) {
			// The old parent keeps this child in its list, and a null parent throws, unlike Unity,
			// which moves the child and takes null as the scene root.
			parent = p;
			p.children.Add (this);
		}
	}

	public class RectTransform : Transform {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }
	}

	public struct Color {
		public float r, g, b, a;
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	/// <summary>
	/// Saved keys, kept as key=value lines in the file at path, so they outlive a launch.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = "prefs.txt";

		static Dictionary<string, int> Read () {
			Dictionary<string, int> keys = new Dictionary<string, int> ();
			if (File.Exists (path))
				foreach (string[] kv in File.ReadAllLines (path).Select (l => l.Split ('=')).Where (kv => kv.Length == 2))
					keys [kv [0].Trim ()] = int.Parse (kv [1]);
			return keys;
		}

		public static bool HasKey (string key) {
			return Read ().ContainsKey (key);
		}

		public static int GetInt (string key) {
			Read ().TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> keys = Read ();
			keys [key] = value;
			File.WriteAllLines (path, keys.Select (kv => kv.Key + "=" + kv.Value));
		}
	}

	/// <summary>
	/// Links, levels and quitting are only logged: the store and the game's other scenes are not here.
	/// </summary>
	public static class Application {
		public static void OpenURL (string url) {
			Engine.log.Add ("open " + url);
		}

		public static void LoadLevel (string name) {
			Engine.log.Add ("load level " + name);
		}

		public static void Quit () {
			Engine.log.Add ("quit");
			Engine.quit = true;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play () {
			// Logs instead of playing, unlike Unity, which plays the clip.
			Engine.log.Add ("play " + clip.name + " at volume " + AudioListener.volume);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		/// <summary>
		/// Starts with r, g and b at 0, unlike Unity's Image, which starts white; as a field rather
		/// than Unity's property, its alpha can be set in place.
		/// </summary>
		public Color color = new Color { a = 1 };
	}

	public class Button : Behaviour {
		/// <summary>
		/// A plain delegate, unlike Unity's onClick, which is an event taking listeners through
		/// AddListener.
		/// </summary>
		public Action onClick;
	}
}

// An ad service, not rebuilt: the scripts import it and call nothing in it.
namespace UnityEngine.Advertisements {
}
