// Stand-in for the Unity engine: input, time, scene loads and the frame loop that Unity's player
// runs. The player stand-in (stubs/Player) sets the input, runs the frames and builds each scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode {
		None,
		Escape
	}

	/// <summary>
	/// What the player stand-in sets for the frame it runs: the pointer in world units, whether the
	/// button went down or up in this frame, and the key held.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp;
		public static KeyCode key;

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && buttonDown;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && buttonUp;
		}

		public static bool GetKey (KeyCode code) {
			return code == key;
		}
	}

	public static class Time {
		public static float deltaTime = 1f / 60;
	}

	public static class Application {
		public static void OpenURL (string url) {
			Console.WriteLine ("url " + url);
		}

		public static void LoadLevel (string name) {
			SceneManagement.SceneManager.LoadScene (name);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine ("log " + message);
		}
	}

	/// <summary>
	/// A frame: Start for each behaviour not yet started, then Update for each enabled behaviour of
	/// an active object, then the Invokes that are due, then a pending scene load.
	/// </summary>
	public static class PlayerLoop {
		/// <summary>
		/// Builds the named scene once the objects of the last one are gone. The player sets it.
		/// </summary>
		public static Action<string> sceneBuilder;
		internal static string pendingScene;
		static double time;
		static List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)> ();

		internal static void Invoke (MonoBehaviour target, string method, float seconds) {
			invokes.Add ((time + seconds, target, method));
		}

		public static void Frame () {
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.started && Runs (b)) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.started && Runs (b)) Call (b, "Update");
			}
			for (int i = Due (); i >= 0; i = Due ()) {
				var invoke = invokes[i];
				invokes.RemoveAt (i);
				if (invoke.target) Call (invoke.target, invoke.method);
			}
			if (pendingScene != null) Load (pendingScene);
		}

		/// <summary>
		/// Destroys every object that DontDestroyOnLoad did not keep, then builds the scene.
		/// </summary>
		public static void Load (string name) {
			pendingScene = null;
			foreach (GameObject g in GameObject.all.ToArray ()) {
				if (g && !Root (g).kept) g.Kill ();
			}
			Console.WriteLine ("scene " + name);
			sceneBuilder (name);
		}

		/// <summary>
		/// Destroys every object, kept ones too, and starts the clock again.
		/// </summary>
		public static void Reset () {
			foreach (GameObject g in GameObject.all.ToArray ()) {
				if (g) g.Kill ();
			}
			invokes.Clear ();
			pendingScene = null;
			time = 0;
		}

		static GameObject Root (GameObject g) {
			return g.transform.parent ? Root (g.transform.parent.gameObject) : g;
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject g in GameObject.all.ToArray ()) {
				foreach (Component c in g.components) {
					if (c is MonoBehaviour b) list.Add (b);
				}
			}
			return list;
		}

		static bool Runs (MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeSelf;
		}

		static int Due () {
			int first = -1;
			for (int i = 0; i < invokes.Count; i++) {
				if (invokes[i].due <= time + 1e-6 && (first < 0 || invokes[i].due < invokes[first].due)) first = i;
			}
			return first;
		}

		static void Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public enum LoadSceneMode {
		Single
	}

	/// <summary>
	/// A load takes place at the end of the frame.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene (string name, LoadSceneMode mode = LoadSceneMode.Single) {
			PlayerLoop.pendingScene = name;
		}
	}
}
