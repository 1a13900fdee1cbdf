// Stand-in for the Unity engine: the vector, rotation and colour types that the game's scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public enum Space { Self }

	public enum KeyCode { C, LeftShift, Escape }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(0, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;

		internal static string Text(float v) => (Math.Round(v, 2) + 0.0).ToString(CultureInfo.InvariantCulture);

		/// <summary>
		/// Each component is rounded to two decimals with trailing zeros dropped, as in (0.5, 1,
		/// 0); Unity prints a fixed number of decimals.
		/// </summary>
		public override string ToString() => "(" + Text(x) + ", " + Text(y) + ", " + Text(z) + ")";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Unity's order: about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

		/// <summary>
		/// Angles here come out between -180 and 180, with x between -90 and 90, whereas Unity
		/// gives 0 to 360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				double sinX = 2.0 * w * x - 2.0 * y * z;
				double ex = Math.Asin(Math.Clamp(sinX, -1, 1)), ey, ez = 0;
				if (Math.Abs(sinX) > 0.9999)
				{
					ex = Math.Sign(sinX) * Math.PI / 2;
					ey = Math.Atan2(-2.0 * (x * z - w * y), 1 - 2.0 * (y * y + z * z));
				}
				else
				{
					ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				const double deg = 180 / Math.PI;
				return new Vector3((float)(ex * deg), (float)(ey * deg), (float)(ez * deg));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString() => "RGBA(" + Vector3.Text(r) + ", " + Vector3.Text(g) + ", " + Vector3.Text(b) + ", " + Vector3.Text(a) + ")";
	}
}
