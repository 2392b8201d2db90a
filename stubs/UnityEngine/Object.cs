// Stand-in for the Unity engine: objects, components and the transform hierarchy.
// There are no scene files: GameObject.Find makes a blank placeholder the first time a name is
// asked for, and GetComponent adds the component the first time it is asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static void Destroy (Object o) {
			if (o) o.Kill ();
		}

		public static void DontDestroyOnLoad (Object o) {
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.kept = true;
		}

		internal virtual void Kill () {
			destroyed = true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public Transform transform;
		public bool activeSelf = true;

		GameObject (string name) {
			this.name = name;
			all.Add (this);
			transform = GetComponent<Transform> ();
		}

		public static GameObject Find (string name) {
			foreach (GameObject g in all) {
				if (g.name == name) return g;
			}
			return new GameObject (name);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof(T));
		}

		public Component GetComponent (Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType (c)) return c;
			}
			Component added = (Component)Activator.CreateInstance (type, true);
			added.name = name;
			added.gameObject = this;
			components.Add (added);
			return added;
		}

		internal override void Kill () {
			base.Kill ();
			all.Remove (this);
			foreach (Component c in components.ToArray ()) c.Kill ();
			foreach (GameObject g in all.ToArray ()) {
				if (g.transform.parent == transform) g.Kill ();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal override void Kill () {
			base.Kill ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			PlayerLoop.Invoke (this, methodName, time);
		}
	}

	/// <summary>
	/// Position, scale and parent; a child's position is its parent's plus its local position
	/// times the parent's scale. The rotation is the object's own.
	/// </summary>
	public class Transform : Component {
		Vector3 local;
		Transform parentTransform;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		public Vector3 localPosition {
			get { return local; }
			set { local = value; }
		}

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + Vector3.Scale (parentTransform.lossyScale, local) : local; }
			set { local = parentTransform ? Vector3.Scale (value - parentTransform.position, parentTransform.lossyScale.Inverse ()) : value; }
		}

		internal Vector3 lossyScale {
			get { return parentTransform ? Vector3.Scale (parentTransform.lossyScale, localScale) : localScale; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}
	}
}
