// Stand-in for the Unity engine: vectors and the math helpers the scripts call.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect {
		public float width;
		public float height;
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			if (value < min) {
				return min;
			}
			if (value > max) {
				return max;
			}
			return value;
		}

		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static float Max(float a, float b) {
			return Math.Max(a, b);
		}

		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float SmoothStep(float from, float to, float t) {
			t = Clamp(t, 0f, 1f);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}

		public static bool Approximately(float a, float b) {
			return Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), 1E-45f * 8f);
		}
	}

	public static class Random {
		static System.Random generador = new System.Random();

		/// <summary>
		/// Unlike Unity, whose float Range can return max itself, this stub never returns max,
		/// since NextDouble stays below 1.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float) generador.NextDouble() * (max - min);
		}

		/// <summary>
		/// Never returns max, whichever bound is the larger.
		/// </summary>
		public static int Range(int min, int max) {
			return min + (int) (generador.NextDouble() * (max - min));
		}
	}
}
