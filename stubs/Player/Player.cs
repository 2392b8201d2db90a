// Stand-in for Unity's player: reads typed commands from the files named, else from standard
// input, and runs the game's scenes with them. Scene files and art do not exist here: the layout
// lines of a script place the objects that a scene hit-tests, turn off what it shows only later
// and bind its fields. README lists the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player {

	Dictionary<string, List<string[]>> layouts = new Dictionary<string, List<string[]>> ();
	List<string[]> layout;

	static void Main (string[] args) {
		Player player = new Player ();
		if (args.Length == 0) player.Run (Console.In);
		foreach (string file in args) player.Run (File.OpenText (file));
	}

	public Player () {
		PlayerLoop.Reset ();
		PlayerLoop.sceneBuilder = Build;
	}

	public void Run (TextReader input) {
		for (string line = input.ReadLine (); line != null; line = input.ReadLine ()) {
			string[] words = Words (line);
			if (words.Length > 0 && !words[0].StartsWith ("#") && !Runs (words)) Console.WriteLine ("? " + line);
		}
	}

	bool Runs (string[] w) {
		float x = 0, y = 0;
		bool point = w.Length == 3 && Number (w[1], out x) && Number (w[2], out y);
		switch (w[0]) {
		case "scene":
			if (w.Length != 2) return false;
			if (!layouts.TryGetValue (w[1], out layout)) layouts[w[1]] = layout = new List<string[]> ();
			return true;
		case "place":
			if (layout == null || w.Length < 4 || w.Length > 5 || !Number (w[2], out x) || !Number (w[3], out y)) return false;
			layout.Add (w);
			return true;
		case "off":
			if (layout == null || w.Length != 3 || Type (w[2]) == null) return false;
			layout.Add (w);
			return true;
		case "set":
			if (layout == null || w.Length < 3) return false;
			layout.Add (w);
			return true;
		case "load":
			if (w.Length != 2 || typeof(LoadingScene).Assembly.GetType (w[1]) == null) return false;
			PlayerLoop.Load (w[1]);
			return true;
		case "press":
		case "tap":
			if (!point) return false;
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.buttonDown = true;
			PlayerLoop.Frame ();
			Input.buttonDown = false;
			return w[0] == "press" || Runs (new[] { "release" });
		case "move":
			if (!point) return false;
			Input.mousePosition = new Vector3 (x, y, 0);
			PlayerLoop.Frame ();
			return true;
		case "release":
			if (w.Length != 1) return false;
			Input.buttonUp = true;
			PlayerLoop.Frame ();
			Input.buttonUp = false;
			return true;
		case "key":
			if (w.Length != 2 || !Enum.TryParse (w[1], out Input.key)) return false;
			PlayerLoop.Frame ();
			Input.key = KeyCode.None;
			return true;
		case "wait":
			if (w.Length != 2 || !Number (w[1], out x)) return false;
			for (int i = (int)Math.Round (x * 60); i > 0; i--) PlayerLoop.Frame ();
			return true;
		case "show":
			if (w.Length != 2) return false;
			Show (w[1]);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Applies the scene's layout lines, then puts the game's class of the scene's name on an
	/// object of that name and binds its public fields: a set line, else the object named like the
	/// field (a component-typed field takes that object's component).
	/// </summary>
	void Build (string scene) {
		Dictionary<string, string[]> sets = new Dictionary<string, string[]> ();
		foreach (string[] w in layouts.GetValueOrDefault (scene, new List<string[]> ())) {
			if (w[0] == "place") {
				Transform t = GameObject.Find (w[1]).transform;
				if (w.Length == 5) t.parent = GameObject.Find (w[4]).transform;
				t.localPosition = new Vector3 (float.Parse (w[2], CultureInfo.InvariantCulture), float.Parse (w[3], CultureInfo.InvariantCulture), 0);
			} else if (w[0] == "off") {
				((Behaviour)GameObject.Find (w[1]).GetComponent (Type (w[2]))).enabled = false;
			} else {
				sets[w[1]] = w[2..];
			}
		}
		Type type = typeof(LoadingScene).Assembly.GetType (scene);
		MonoBehaviour script = (MonoBehaviour)GameObject.Find (scene).GetComponent (type);
		foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			string[] names = sets.GetValueOrDefault (field.Name, new[] { field.Name });
			if (field.FieldType == typeof(List<GameObject>)) {
				if (sets.ContainsKey (field.Name)) field.SetValue (script, names.Select (GameObject.Find).ToList ());
			} else if (field.FieldType == typeof(GameObject)) {
				field.SetValue (script, GameObject.Find (names[0]));
			} else if (typeof(Component).IsAssignableFrom (field.FieldType)) {
				field.SetValue (script, GameObject.Find (names[0]).GetComponent (field.FieldType));
			}
		}
	}

	void Show (string name) {
		GameObject g = GameObject.Find (name);
		Transform t = g.transform;
		Console.WriteLine (name + " at " + Text (t.position.x) + " " + Text (t.position.y) + " scale " + Text (t.localScale.x) + " " + Text (t.localScale.y)
			+ " rot " + Text (t.rotation.eulerAngles.z) + " sprite " + On (g.GetComponent<SpriteRenderer> ()) + " animator " + On (g.GetComponent<Animator> ()));
	}

	static string On (Behaviour b) {
		return b.enabled ? "on" : "off";
	}

	static string Text (float f) {
		return (Math.Round (f, 2) + 0.0).ToString ("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A component type of the engine, its UI or the game, by its name.
	/// </summary>
	static Type Type (string name) {
		foreach (Assembly a in new[] { typeof(GameObject).Assembly, typeof(LoadingScene).Assembly }) {
			foreach (Type t in a.GetTypes ()) {
				if (t.Name == name && typeof(Behaviour).IsAssignableFrom (t)) return t;
			}
		}
		return null;
	}

	static bool Number (string s, out float f) {
		return float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	/// <summary>
	/// The words of a line; a name with spaces is written in double quotes.
	/// </summary>
	static string[] Words (string line) {
		List<string> words = new List<string> ();
		string[] parts = line.Trim ().Split ('"');
		for (int i = 0; i < parts.Length; i++) {
			if (i % 2 == 1) words.Add (parts[i]);
			else words.AddRange (parts[i].Split (' ', StringSplitOptions.RemoveEmptyEntries));
		}
		return words.ToArray ();
	}
}
