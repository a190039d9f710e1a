// Stand-in for the Unity engine (UnityEngine): value types and small static helpers that the game's
// scripts use.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2(0, 0); }
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static bool operator ==(Vector2 a, Vector2 b) {
			return a.x == b.x && a.y == b.y;
		}

		public static bool operator !=(Vector2 a, Vector2 b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Vector2 && this == (Vector2)other;
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ y.GetHashCode();
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}
	}

	/// <summary>
	/// Holds no values, so all rotations are equal and TRS ignores them; Unity's Quaternion has
	/// four components.
	/// </summary>
	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	// Only translation and scale: GUIHelper scales the GUI with it.
	public struct Matrix4x4 {
		internal Vector3 translation, scale;

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4 { translation = position, scale = scale };
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class RectOffset {
		public int bottom;
	}

	public struct Bounds {
		Vector3 center, size;

		internal Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 min {
			get { return new Vector3(center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2); }
		}

		public Vector3 max {
			get { return new Vector3(center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2); }
		}
	}

	public struct Color {
		public float r, g, b, a;

		internal Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }

		public static Color Lerp(Color from, Color to, float t) {
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public static class Mathf {
		public static int FloorToInt(float f) {
			return (int)System.Math.Floor(f);
		}

		public static float Max(float a, float b) {
			return a > b ? a : b;
		}

		public static int Min(int a, int b) {
			return a < b ? a : b;
		}

		public static float Abs(float f) {
			return System.Math.Abs(f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed {
			set { generator = new System.Random(value); }
		}

		// The maximum is excluded, as with Unity's integer Range.
		public static int Range(int min, int max) {
			return max <= min ? min : generator.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}

		/// <summary>
		/// Writes to standard output just as Log does; Unity logs it as an error.
		/// </summary>
		public static void LogError(object message) {
			System.Console.WriteLine(message);
		}
	}
}
