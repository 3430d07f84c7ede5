// Stand-in for Unity's math types (UnityEngine): left-handed, Y up, angles in degrees, written from
// what the game's scripts call. The arithmetic is handed to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		/// <summary>
		/// Here and in Vector3, numbers print with at most two decimals and trailing zeros dropped,
		/// so 0.5 shows as 0.5; Unity prints a fixed count of decimals instead.
		/// </summary>
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public float sqrMagnitude { get { return n.LengthSquared(); } }
		public float magnitude { get { return n.Length(); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.n + b.n); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.n - b.n); }
		public static Vector3 operator *(Vector3 a, float d) { return From(a.n * d); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }
		const float Deg = MathF.PI / 180f;
		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg)); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion r, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.n, r.q)); }

		/// <summary>The Euler angles, each in [0, 360), that give this rotation.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, right = this * new Vector3(1f, 0f, 0f), up = this * new Vector3(0f, 1f, 0f);
				return new Vector3(Wrap(MathF.Asin(Math.Clamp(-f.y, -1f, 1f))), Wrap(MathF.Atan2(f.x, f.z)), Wrap(MathF.Atan2(right.y, up.y)));
			}
		}
		static float Wrap(float radians) { float a = (radians / Deg % 360f + 360f) % 360f; return a >= 360f ? 0f : a; }

		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 f = N.Vector3.Normalize(forward.n);
			return Euler(MathF.Asin(-f.Y) / Deg, MathF.Atan2(f.X, f.Z) / Deg, 0f);
		}

		public static float Angle(Quaternion a, Quaternion b) { return 2f * MathF.Acos(Math.Min(1f, MathF.Abs(N.Quaternion.Dot(a.q, b.q)))) / Deg; }

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle(from, to);
			return angle == 0f ? to : new Quaternion(N.Quaternion.Slerp(from.q, to.q, Math.Min(1f, maxDegreesDelta / angle)));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			N.Vector3 axis = N.Vector3.Cross(fromDirection.n, toDirection.n);
			float lengths = fromDirection.magnitude * toDirection.magnitude;
			// Opposite directions also have a near-zero cross product, so they give identity in
			// this stub, while Unity turns them 180 degrees about a perpendicular axis.
			if (axis.Length() < 1e-6f * lengths || lengths == 0f)
				return identity;
			float angle = MathF.Acos(Math.Clamp(N.Vector3.Dot(fromDirection.n, toDirection.n) / lengths, -1f, 1f));
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle));
		}
	}

	public struct Matrix4x4
	{
		N.Matrix4x4 m;
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { m = N.Matrix4x4.CreateScale(s.n) * N.Matrix4x4.CreateFromQuaternion(q.q) * N.Matrix4x4.CreateTranslation(pos.n) };
		}
		public Matrix4x4 inverse { get { N.Matrix4x4 i; N.Matrix4x4.Invert(m, out i); return new Matrix4x4 { m = i }; } }
		public Vector3 MultiplyVector(Vector3 v) { return Vector3.From(N.Vector3.TransformNormal(v.n, m)); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		/// <summary>Holds its min edges, not its max ones.</summary>
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public bool Contains(Vector3 point) { return Contains((Vector2)point); }
		/// <summary>
		/// Unity labels each field, as in (x:, y:, width:, height:); this stub prints the bare
		/// numbers with at most one decimal.
		/// </summary>
		public override string ToString() { return "(" + x.ToString("0.#") + ", " + y.ToString("0.#") + ", " + width.ToString("0.#") + ", " + height.ToString("0.#") + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Rad2Deg = 180f / MathF.PI;
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Abs(float f) { return MathF.Abs(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
		/// <summary>Lerp the short way round.</summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 360f) % 360f;
			if (delta > 180f)
				delta -= 360f;
			return a + delta * Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>min included, max excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}
