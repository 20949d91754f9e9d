// Stand-in for the Unity engine, a host these machines lack: its vectors, colours and math, with only
// the members that the scripts call.
using System;

namespace UnityEngine {
	public record struct Vector2(float x, float y) {
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector2 operator *(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
	}

	public record struct Vector3(float x, float y, float z) {
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 one = new Vector3(1, 1, 1);

		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion {
		/// <summary>
		/// Left at the all-zero default here, while Unity's identity has w equal to 1.
		/// </summary>
		public static readonly Quaternion identity;
	}

	/// <summary>
	/// Nothing turns an object here, so a matrix holds translation and scale alone.
	/// </summary>
	public record struct Matrix4x4(Vector3 translation, Vector3 scale) {
		public static readonly Matrix4x4 identity = new Matrix4x4(Vector3.zero, Vector3.one);

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) { return new Matrix4x4(position, scale); }
	}

	public record struct Color(float r, float g, float b, float a = 1) {
		public static readonly Color white = new Color(1, 1, 1);
		public static readonly Color black = new Color(0, 0, 0);
		public static readonly Color gray = new Color(0.5f, 0.5f, 0.5f);
		public static readonly Color red = new Color(1, 0, 0);
		public static readonly Color blue = new Color(0, 0, 1);

		public static Color Lerp(Color a, Color b, float t) {
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public record struct Rect(float x, float y, float width, float height);

	public static class Mathf {
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int RoundToInt(float f) { return (int) Math.Round(f); }
		/// <summary>
		/// System.Math.Clamp throws when min exceeds max, so a VerticalSlider whose top is above
		/// its bottom throws here; Unity's Clamp does not throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Clamp01(float value) { return Clamp(value, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float value) { return a == b ? 0 : Clamp01((value - a) / (b - a)); }
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so max is never returned here, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float) random.NextDouble() * (max - min); }

		/// <summary>
		/// max is exclusive, as for the engine's int Range.
		/// </summary>
		public static int Range(int min, int max) { return random.Next(min, max); }

		public static Vector2 insideUnitCircle {
			get {
				double angle = random.NextDouble() * 2 * Math.PI;
				float radius = (float) Math.Sqrt(random.NextDouble());
				return new Vector2(radius * (float) Math.Cos(angle), radius * (float) Math.Sin(angle));
			}
		}
	}

	public class AnimationCurve {
		private float timeStart, valueStart, timeEnd, valueEnd;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) {
			return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
		}

		public float Evaluate(float time) { return Mathf.Lerp(valueStart, valueEnd, Mathf.InverseLerp(timeStart, timeEnd, time)); }
	}
}
