// Stand-in for the Unity engine (not the engine itself): the value types and math that src/ calls.
using System;

namespace UnityEngine {
	/// <summary>
	/// Escape is the only key in this stub; Unity's KeyCode names every key.
	/// </summary>
	public enum KeyCode { Escape }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		/// <summary>
		/// Any index other than 0 or 1 gives z here, where Unity throws IndexOutOfRangeException;
		/// this indexer also has no setter, unlike Unity's.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt(Dot(this, this));
		/// <summary>
		/// Only an exactly zero vector is returned as is; Unity also gives zero for a vector of
		/// very small magnitude, which this stub divides instead.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? this / magnitude : this;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		/// <summary>Degrees, applied about z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			Quaternion Axis (float deg, Vector3 a) {
				float h = deg * MathF.PI / 360;
				return new Quaternion(a.x * MathF.Sin(h), a.y * MathF.Sin(h), a.z * MathF.Sin(h), MathF.Cos(h));
			}
			return Axis(y, Vector3.up) * Axis(x, new Vector3(1, 0, 0)) * Axis(z, Vector3.forward);
		}

		/// <summary>Faces forward with the world up kept up; a zero vector gives identity.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			if (f.magnitude == 0)
				return identity;
			return Euler(-MathF.Asin(Math.Clamp(f.y, -1, 1)) * 180 / MathF.PI, MathF.Atan2(f.x, f.z) * 180 / MathF.PI, 0);
		}

		public static Quaternion Inverse (Quaternion q) {
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		/// <summary>Along the shorter arc.</summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			if (dot > 0.9995f)
				return Lerp(a, b, t);
			float angle = MathF.Acos(dot), sa = MathF.Sin((1 - t) * angle) / MathF.Sin(angle), sb = MathF.Sin(t * angle) / MathF.Sin(angle);
			return new Quaternion(a.x * sa + b.x * sb, a.y * sa + b.y * sb, a.z * sa + b.z * sb, a.w * sa + b.w * sb);
		}

		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
	}

	/// <summary>An axis-aligned box.</summary>
	public struct Bounds {
		public Vector3 center, extents;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;

		public bool Contains (Vector3 point) {
			for (int i = 0; i < 3; i++)
				if (point[i] < min[i] || point[i] > max[i])
					return false;
			return true;
		}

		/// <summary>Slab test: the distance along the unit direction at which the ray enters the box.</summary>
		internal bool IntersectRay (Vector3 origin, Vector3 direction, out float distance) {
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (direction[i] == 0) {
					if (origin[i] < min[i] || origin[i] > max[i])
						near = float.MaxValue;
					continue;
				}
				float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = near;
			return near <= far;
		}
	}

	/// <summary>The points p with Dot(normal, p) + distance >= 0 lie on its side.</summary>
	public struct Plane {
		public Vector3 normal;
		public float distance;
		/// <summary>
		/// The normal is stored as given, unlike Unity, whose constructor normalizes it.
		/// </summary>
		public Plane (Vector3 inNormal, float d) { normal = inNormal; distance = d; }
	}

	public struct RaycastHit {
		public float distance;
		public Collider collider;
		public Rigidbody rigidbody => collider ? collider.rigidbody : null;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) => mask.value;
		public static implicit operator LayerMask (int intVal) => new LayerMask { value = intVal };
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

		/// <summary>Runs from 0 up to length and back down as t grows.</summary>
		public static float PingPong (float t, float length) {
			float r = t - MathF.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(r - length);
		}
	}
}
