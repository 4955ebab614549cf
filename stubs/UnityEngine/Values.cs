// Stand-in for Unity's value types and maths helpers, not the engine: only what the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin => x;
		public float xMax => x + width;
		public float yMin => y;
		public float yMax => y + height;
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		internal bool Contains(Vector3 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf {
		public static float Min(float a, float b) => Math.Min(a, b);
		public static float Abs(float f) => Math.Abs(f);
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
		public static float Round(float f) => (float)Math.Round(f);
		// Goes up from 0 to length and back down, over and over.
		public static float PingPong(float t, float length) {
			float repeated = t - (float)Math.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(repeated - length);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// The result never reaches max here, since NextDouble is below 1, whereas Unity's float
		/// Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27 }

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }
}
