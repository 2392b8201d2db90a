// Stand-in for the Unity engine: the components that the game's scripts use. There is no art, no
// sound and no screen: a sprite is a blank 1x1-unit square, and sounds, particles and banners
// print one line each.
using System;

namespace UnityEngine {

	public class Sprite : Object {
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public int sortingOrder;
		public Color color = new Color (1, 1, 1, 1);

		/// <summary>
		/// Centred on the position and sized by the scale, the parents' scale included.
		/// </summary>
		public Bounds bounds {
			get {
				Vector3 scale = transform.lossyScale;
				return new Bounds (transform.position, new Vector3 (Math.Abs (scale.x), Math.Abs (scale.y), 0));
			}
		}
	}

	public class AudioSource : Behaviour {
		public void Play () {
			Console.WriteLine ("audio play " + name);
		}

		public void Stop () {
			Console.WriteLine ("audio stop " + name);
		}
	}

	public class ParticleSystem : Component {
		public void Play () {
			Console.WriteLine ("particles play " + name);
		}

		public void Stop () {
			Console.WriteLine ("particles stop " + name);
		}
	}

	public class Animator : Behaviour {
	}

	/// <summary>
	/// The pointer's coordinates are world units, so a screen point is its own world point.
	/// </summary>
	public class Camera : Behaviour {
		public float aspect;

		public static Camera main {
			get { return GameObject.Find ("Main Camera").GetComponent<Camera> (); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		float fill = 1;

		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0, 1); }
		}
	}
}
