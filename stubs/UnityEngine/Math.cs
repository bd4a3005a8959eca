// Stand-in for Unity's maths types (Vector2, Vector3, Quaternion, Rect, Color). Unity cannot be had
// here; this holds only what the game and the example call. System.Numerics does the rotations.
using System;
using N = System.Numerics;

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
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 Num => new N.Vector3(x, y, z);
		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => MathF.Sqrt(sqrMagnitude);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

		/// <summary>Turns a toward b as directions from the origin, and moves the length between theirs.</summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float la = a.magnitude, lb = b.magnitude;
			float dot = Math.Clamp(Dot(a.normalized, b.normalized), -1, 1);
			Vector3 side = b.normalized - a.normalized * dot;
			if (la < 1e-5f || lb < 1e-5f || side.magnitude < 1e-5f)
				return Lerp(a, b, t);
			float angle = MathF.Acos(dot) * t;
			return (a.normalized * MathF.Cos(angle) + side.normalized * MathF.Sin(angle)) * (la + (lb - la) * t);
		}

		/// <summary>
		/// Prints up to two decimals and drops trailing zeros, unlike Unity, which prints a fixed
		/// number of decimals.
		/// </summary>
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		const float Deg = MathF.PI / 180;
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		Quaternion(N.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
		N.Quaternion Num => new N.Quaternion(x, y, z, w);

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		/// <summary>Degrees, applied as Unity does: z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));
		/// <summary>Degrees in 0..360, taken apart in Euler's order: z, then x, then y.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				var e = new Vector3(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)), MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)), MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))) / Deg;
				return new Vector3((e.x + 360) % 360, (e.y + 360) % 360, (e.z + 360) % 360);
			}
		}
		public static Quaternion LookRotation(Vector3 forward) => Euler(-MathF.Asin(forward.normalized.y) / Deg, MathF.Atan2(forward.x, forward.z) / Deg, 0);
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.Num, b.Num, Math.Clamp(t, 0, 1)));
		public static Quaternion Inverse(Quaternion q) => new Quaternion(N.Quaternion.Inverse(q.Num));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Num * b.Num);
		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(N.Vector3.Transform(v.Num, q.Num));
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		/// <summary>
		/// Prints whole numbers as "(x, y, WxH)", unlike Unity, which labels each of x, y, width
		/// and height with two decimals.
		/// </summary>
		public override string ToString() => $"({x:0}, {y:0}, {width:0}x{height:0})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color(0, 1, 0, 1);
	}
}
