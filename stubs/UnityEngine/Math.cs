// Stand-in for UnityEngine's math types (Unity does not run here): Vector3, Quaternion, Mathf,
// Ray, Rect, LayerMask and RaycastHit, with the real math that the scripts and the stand-in use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);

		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

		internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		internal static Vector3 Cross(Vector3 a, Vector3 b) =>
			new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		/// <summary>Turns current toward target by at most maxRadiansDelta and moves its length
		/// toward target's by at most maxMagnitudeDelta. A zero current moves straight toward
		/// target by at most maxMagnitudeDelta.</summary>
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float from = current.magnitude, to = target.magnitude;
			if (from < 1e-5f)
			{
				return to <= maxMagnitudeDelta ? target : target * (maxMagnitudeDelta / to);
			}
			Vector3 u = current.normalized, v = target.normalized;
			float angle = (float)Math.Acos(Mathf.Clamp(Dot(u, v), -1, 1));
			Vector3 axis = Cross(u, v);
			if (axis.sqrMagnitude < 1e-8f)
			{
				axis = up;
			}
			Vector3 dir = Quaternion.AngleAxis(Math.Min(angle, maxRadiansDelta) / Mathf.Deg2Rad, axis) * u;
			return dir * (from + Mathf.Clamp(to - from, -maxMagnitudeDelta, maxMagnitudeDelta));
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		internal static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			float half = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		/// <summary>Unity's order: about z, then x, then y.</summary>
		internal static Quaternion Euler(Vector3 e) =>
			AngleAxis(e.y, Vector3.up) * AngleAxis(e.x, Vector3.right) * AngleAxis(e.z, Vector3.forward);

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		/// <summary>Looks along forward with world up as up; a zero vector gives identity.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			// A zero forward gives identity here without any message; Unity also returns identity
			// for a zero viewing vector, but logs that the look rotation viewing vector is zero.
			if (f == Vector3.zero)
			{
				return identity;
			}
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (r == Vector3.zero)
			{
				r = Vector3.right;
			}
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Abs(float f) => Math.Abs(f);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	/// <summary>What a Physics.Raycast hit; the scripts only test whether there was one.</summary>
	public struct RaycastHit
	{
	}
}
