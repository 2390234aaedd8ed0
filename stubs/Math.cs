// Stand-in for the Unity engine's value types and math (UnityEngine): vectors, rotations in Unity's
// left-handed frame with Euler angles applied z, x, then y, colours, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => default;
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub, while Unity's Vector3 indexer throws
		/// IndexOutOfRangeException outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		static Quaternion Axis(double degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion Euler(Vector3 e) => Axis(e.y, 0, 1, 0) * Axis(e.x, 1, 0, 0) * Axis(e.z, 0, 0, 1);

		public Vector3 eulerAngles
		{
			get
			{
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3(Degrees(Math.Asin(Math.Clamp(-m12, -1, 1))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
			}
		}

		static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);

		// Faces along forward with no roll, the world's up kept up.
		public static Quaternion LookRotation(Vector3 forward) => Euler(new Vector3(
			(float)(Math.Asin(-forward.y / forward.magnitude) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0));

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
			var q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	/// <summary>
	/// Holds Floor alone, which rounds down as Unity's Mathf.Floor does; Unity's Mathf has many
	/// more members.
	/// </summary>
	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// The int form leaves out max, as the engine's does.
		public static int Range(int min, int max) => generator.Next(min, max);
	}
}
