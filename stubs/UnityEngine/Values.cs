// Stand-in for the Unity engine: the value types that the game's scripts use.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		internal Vector3 Inverse () {
			return new Vector3 (1 / x, 1 / y, 1 / z);
		}
	}

	/// <summary>
	/// Holds Euler angles, each kept in 0..360.
	/// </summary>
	public struct Quaternion {
		Vector3 euler;

		public static Quaternion Euler (float x, float y, float z) {
			Quaternion q;
			q.euler = new Vector3 (Angle (x), Angle (y), Angle (z));
			return q;
		}

		/// <summary>
		/// eulerAngles returns each angle exactly as it was passed to Euler, only wrapped into
		/// 0..360. Unity instead converts through a real quaternion, and can return an equivalent
		/// but different triple, for example when x lies beyond 90.
		/// </summary>
		public Vector3 eulerAngles {
			get { return euler; }
		}

		static float Angle (float a) {
			a %= 360;
			return a < 0 ? a + 360 : a;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public bool Contains (Vector3 point) {
			return Math.Abs (point.x - center.x) <= size.x / 2 && Math.Abs (point.y - center.y) <= size.y / 2 && Math.Abs (point.z - center.z) <= size.z / 2;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) {
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}
}
