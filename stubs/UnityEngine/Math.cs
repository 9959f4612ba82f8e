// Stand-in for the Unity engine, which can't be had here: vectors, rects and the maths that the
// game's scripts call.
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// Nothing is rendered, so a rotation is only carried from object to object.
	public struct Quaternion {
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf {
		public static float Abs(float f) {
			return System.Math.Abs(f);
		}

		public static float Clamp(float value, float min, float max) {
			return System.Math.Clamp(value, min, max);
		}

		// Equal but for float rounding.
		public static bool Approximately(float a, float b) {
			return Abs(a - b) <= 1e-5f * System.Math.Max(1f, System.Math.Max(Abs(a), Abs(b)));
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}

		// The int form leaves out its top.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}
}
