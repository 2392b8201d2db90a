// Stand-in for DOTween: the tweens and settings that the game's scripts use. A tween waits its
// delay, takes its start value then and moves to its end value over its duration (easing is
// linear); one kept updater behaviour advances every tween each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening {

	public delegate void TweenCallback ();

	public enum Ease {
		Flash
	}

	public enum RotateMode {
		Fast
	}

	public class Tween {
		internal UnityEngine.Object target;
		internal float duration, delay;
		internal int loops = 1;
		internal TweenCallback onPlay, onComplete;
		internal Action begin;
		internal Action<float> apply;
		internal bool paused, killed;
		bool started;
		double elapsed;

		/// <summary>
		/// Advances the tween; true when it is over, completed or killed.
		/// </summary>
		internal bool Step (double seconds) {
			if (!target || killed) return true;
			if (paused) return false;
			elapsed += seconds;
			if (elapsed < delay - 1e-6) return false;
			if (!started) {
				started = true;
				begin ();
				if (onPlay != null) onPlay ();
			}
			double loop = duration > 0 ? (elapsed - delay) / duration : loops;
			if (loops >= 0 && loop >= loops - 1e-6) {
				apply (1);
				if (onComplete != null) onComplete ();
				return true;
			}
			apply ((float)(loop - Math.Floor (loop)));
			return false;
		}

		internal void Restart (bool includeDelay) {
			if (started) apply (0);
			elapsed = includeDelay ? 0 : delay;
			paused = false;
		}
	}

	public class Tweener : Tween {
	}

	public static class TweenSettingsExtensions {
		public static T SetDelay<T> (this T t, float delay) where T : Tween {
			t.delay = delay;
			return t;
		}

		/// <summary>
		/// -1 loops for ever, each loop starting again from the start value.
		/// </summary>
		public static T SetLoops<T> (this T t, int loops) where T : Tween {
			t.loops = loops;
			return t;
		}

		public static T SetEase<T> (this T t, Ease ease) where T : Tween {
			return t;
		}

		public static T OnPlay<T> (this T t, TweenCallback action) where T : Tween {
			t.onPlay = action;
			return t;
		}

		public static T OnComplete<T> (this T t, TweenCallback action) where T : Tween {
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOMove (this Transform t, Vector3 end, float duration, bool snapping = false) {
			return To (t, () => t.position, v => t.position = v, end, duration);
		}

		public static Tweener DOMoveX (this Transform t, float end, float duration, bool snapping = false) {
			return To (t, () => t.position, v => t.position = new Vector3 (v.x, t.position.y, t.position.z), new Vector3 (end, 0, 0), duration);
		}

		public static Tweener DOMoveY (this Transform t, float end, float duration) {
			return To (t, () => t.position, v => t.position = new Vector3 (t.position.x, v.y, t.position.z), new Vector3 (0, end, 0), duration);
		}

		public static Tweener DOLocalMove (this Transform t, Vector3 end, float duration, bool snapping = false) {
			return To (t, () => t.localPosition, v => t.localPosition = v, end, duration);
		}

		public static Tweener DOLocalMoveX (this Transform t, float end, float duration) {
			return To (t, () => t.localPosition, v => t.localPosition = new Vector3 (v.x, t.localPosition.y, t.localPosition.z), new Vector3 (end, 0, 0), duration);
		}

		public static Tweener DOLocalMoveY (this Transform t, float end, float duration) {
			return To (t, () => t.localPosition, v => t.localPosition = new Vector3 (t.localPosition.x, v.y, t.localPosition.z), new Vector3 (0, end, 0), duration);
		}

		public static Tweener DOScale (this Transform t, Vector3 end, float duration) {
			return To (t, () => t.localScale, v => t.localScale = v, end, duration);
		}

		public static Tweener DOScale (this Transform t, float end, float duration) {
			return t.DOScale (new Vector3 (end, end, end), duration);
		}

		public static Tweener DOScaleX (this Transform t, float end, float duration) {
			return To (t, () => t.localScale, v => t.localScale = new Vector3 (v.x, t.localScale.y, t.localScale.z), new Vector3 (end, 0, 0), duration);
		}

		public static Tweener DOScaleY (this Transform t, float end, float duration) {
			return To (t, () => t.localScale, v => t.localScale = new Vector3 (t.localScale.x, v.y, t.localScale.z), new Vector3 (0, end, 0), duration);
		}

		/// <summary>
		/// Turns each angle the shorter way round to its end value.
		/// </summary>
		public static Tweener DORotate (this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast) {
			Vector3 start = default, turn = default;
			return Add (t, duration, () => {
				start = t.rotation.eulerAngles;
				turn = new Vector3 (Shorter (end.x - start.x), Shorter (end.y - start.y), Shorter (end.z - start.z));
			}, p => {
				Vector3 v = start + turn * p;
				t.rotation = Quaternion.Euler (v.x, v.y, v.z);
			});
		}

		/// <summary>
		/// Moves to the end position with numJumps arcs of jumpPower height on the way.
		/// </summary>
		public static Tweener DOJump (this Transform t, Vector3 end, float jumpPower, int numJumps, float duration) {
			Vector3 start = default;
			return Add (t, duration, () => start = t.position, p => {
				float arc = p * numJumps % 1;
				t.position = start + (end - start) * p + new Vector3 (0, jumpPower * 4 * arc * (1 - arc), 0);
			});
		}

		public static Tweener DOColor (this SpriteRenderer r, Color end, float duration) {
			Color start = default;
			return Add (r, duration, () => start = r.color, p => r.color = new Color (start.r + (end.r - start.r) * p, start.g + (end.g - start.g) * p, start.b + (end.b - start.b) * p, start.a + (end.a - start.a) * p));
		}

		public static Tweener DOFade (this SpriteRenderer r, float end, float duration) {
			float start = 0;
			return Add (r, duration, () => start = r.color.a, p => r.color = new Color (r.color.r, r.color.g, r.color.b, start + (end - start) * p));
		}

		/// <summary>
		/// Pauses the tweens of this target.
		/// </summary>
		public static int DOPause (this Component target) {
			List<Tween> tweens = DOTweenComponent.Of (target);
			foreach (Tween t in tweens) t.paused = true;
			return tweens.Count;
		}

		/// <summary>
		/// Kills the tweens of this target where they stand, without their callbacks.
		/// </summary>
		public static int DOKill (this Component target) {
			List<Tween> tweens = DOTweenComponent.Of (target);
			foreach (Tween t in tweens) t.killed = true;
			return tweens.Count;
		}

		/// <summary>
		/// Plays the tweens of this target again from their start values.
		/// </summary>
		public static int DORestart (this Component target, bool includeDelay = true) {
			List<Tween> tweens = DOTweenComponent.Of (target);
			foreach (Tween t in tweens) t.Restart (includeDelay);
			return tweens.Count;
		}

		/// <summary>
		/// A tween of the changed axes of a Vector3 value: set receives the tweened vector.
		/// </summary>
		static Tweener To (Component target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) {
			Vector3 start = default;
			return Add (target, duration, () => start = get (), p => set (start + (end - start) * p));
		}

		static Tweener Add (Component target, float duration, Action begin, Action<float> apply) {
			Tweener t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
			DOTweenComponent.Add (t);
			return t;
		}

		static float Shorter (float angle) {
			angle = (angle % 360 + 360) % 360;
			return angle > 180 ? angle - 360 : angle;
		}
	}
}

namespace DG.Tweening.Core {

	/// <summary>
	/// The updater: a behaviour on a kept object that advances every tween each frame.
	/// </summary>
	public class DOTweenComponent : MonoBehaviour {
		static DOTweenComponent instance;
		List<Tween> tweens = new List<Tween> ();

		internal static void Add (Tween t) {
			if (!instance) {
				instance = GameObject.Find ("[DOTween]").GetComponent<DOTweenComponent> ();
				DontDestroyOnLoad (instance);
			}
			instance.tweens.Add (t);
		}

		internal static List<Tween> Of (Component target) {
			return instance ? instance.tweens.FindAll (t => t.target == target) : new List<Tween> ();
		}

		void Update () {
			foreach (Tween t in tweens.ToArray ()) {
				if (t.Step (Time.deltaTime)) tweens.Remove (t);
			}
		}
	}
}

// Named in the game's `using` lines; nothing in them is called.
namespace DG.Tweening.Core.Enums {
	class Unused {
	}
}

namespace DG.Tweening.Plugins {
	class Unused {
	}
}

namespace DG.Tweening.Plugins.Options {
	class Unused {
	}
}
