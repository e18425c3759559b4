// Stand-in for the Unity engine (UnityEngine), its math: a plain replacement written for this
// project, not Unity's code. Vectors, quaternions, matrices and colours with real arithmetic,
// done by System.Numerics; only the members that the scripts call.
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
		internal N.Vector3 V { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return V.Length(); } }
		public float sqrMagnitude { get { return V.LengthSquared(); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }
		public void Normalize() { this = normalized; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.V + b.V); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.V - b.V); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.V); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.V * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.V * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.V / d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(N.Vector3.Lerp(a.V, b.V, Mathf.Clamp01(t))); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return N.Vector3.Dot(a.V, b.V); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(N.Vector3.Cross(a.V, b.V)); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		const float Deg = (float)System.Math.PI / 180f;
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion(N.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
		internal N.Quaternion Q { get { return new N.Quaternion(x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z, then x, then y, as yaw-pitch-roll applies them.
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg)); }
		internal static Quaternion AngleAxis(float angle, Vector3 axis) { return new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.normalized.V, angle * Deg)); }
		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(N.Quaternion.Inverse(q.Q)); }

		internal static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized, u = Vector3.Cross(f, r);
			var m = new N.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1);
			return new Quaternion(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.Q * b.Q); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return new Vector3(N.Vector3.Transform(v.V, q.Q)); }
	}

	public struct Matrix4x4
	{
		internal N.Matrix4x4 M;

		public static Matrix4x4 Scale(Vector3 v) { return new Matrix4x4 { M = N.Matrix4x4.CreateScale(v.V) }; }
		/// <summary>
		/// Unlike Unity's MultiplyPoint, which takes and returns a Vector3, this takes x and y with
		/// z as 0 and returns only x and y.
		/// </summary>
		internal Vector2 MultiplyPoint(float x, float y) { var p = N.Vector3.Transform(new N.Vector3(x, y, 0), M); return new Vector2(p.X, p.Y); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }

		public static Color Lerp(Color p, Color q, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		internal static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
	}
}
