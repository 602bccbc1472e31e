// Stand-in for the Unity engine: vectors, rotations and the math helpers, as Unity defines them.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		/// <summary>
		/// Internal here, so scripts cannot read it, unlike Unity, where magnitude is public.
		/// </summary>
		internal float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// Equal within Unity's tolerance: the difference's squared length under 1e-10.
		public static bool operator ==(Vector3 a, Vector3 b) { return Dot(a - b, a - b) < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t) {
			return from + (to - from) * Mathf.Clamp01(t);
		}

		// Treats the vectors as directions: the angle between them and their lengths are interpolated.
		public static Vector3 Slerp(Vector3 from, Vector3 to, float t) {
			t = Mathf.Clamp01(t);
			double fromLength = from.magnitude, toLength = to.magnitude;
			Vector3 axis = Quaternion.Cross(from, to);
			double angle = Math.Atan2(axis.magnitude, Dot(from, to));
			if (fromLength < 1e-6 || toLength < 1e-6 || angle < 1e-6) return Lerp(from, to, t);
			double sin = Math.Sin(angle), a = Math.Sin((1 - t) * angle) / sin / fromLength, b = Math.Sin(t * angle) / sin / toLength;
			double length = fromLength + (toLength - fromLength) * t;
			return new Vector3((float)((from.x * a + to.x * b) * length), (float)((from.y * a + to.y * b) * length), (float)((from.z * a + to.z * b) * length));
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(float degrees, float ax, float ay, float az) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		// Rotates z degrees about z, then x about x, then y about y.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}

		// Turns the forward axis to the direction, keeping the world's up above.
		public static Quaternion LookRotation(Vector3 forward) {
			float length = forward.magnitude;
			if (length < 1e-6f) return identity;
			double pitch = -Math.Asin(Mathf.Clamp(forward.y / length, -1, 1)), yaw = Math.Atan2(forward.x, forward.z);
			return Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		/// <summary>
		/// Dot and Inverse are internal here, unlike Unity, where scripts can call both.
		/// </summary>
		internal static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Slerp(Quaternion from, Quaternion to, float t) {
			t = Mathf.Clamp01(t);
			float dot = Dot(from, to);
			if (dot < 0) { to = new Quaternion(-to.x, -to.y, -to.z, -to.w); dot = -dot; }
			float a = 1 - t, b = t;
			if (dot < 0.9995f) {
				double angle = Math.Acos(dot), sin = Math.Sin(angle);
				a = (float)(Math.Sin((1 - t) * angle) / sin);
				b = (float)(Math.Sin(t * angle) / sin);
			}
			Quaternion q = new Quaternion(a * from.x + b * to.x, a * from.y + b * to.y, a * from.z + b * to.z, a * from.w + b * to.w);
			float norm = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / norm, q.y / norm, q.z / norm, q.w / norm);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		// Equal as Unity 4 has it: the dot product above 0.999999.
		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
		public override bool Equals(object other) { return other is Quaternion && this == (Quaternion)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2 ^ w.GetHashCode() >> 1; }
	}

	public static class Mathf {
		/// <summary>
		/// Clamp and Clamp01 are internal here, so scripts cannot call them, unlike Unity, where
		/// both are public.
		/// </summary>
		internal static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		internal static float Clamp01(float value) { return Clamp(value, 0, 1); }

		public static float Lerp(float from, float to, float t) {
			return from + (to - from) * Clamp01(t);
		}
	}

	public static class Random {
		/// <summary>
		/// No seed can be set here, unlike Unity's Random.seed, so a run's draws cannot be
		/// repeated.
		/// </summary>
		static readonly System.Random generator = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}

		// The maximum is included.
		public static float Range(float min, float max) {
			return min + (max - min) * generator.Next(1 << 24) / ((1 << 24) - 1);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			// A zero direction gives NaN components here, since one over zero is infinity and
			// infinity times zero is NaN, unlike Unity's Ray, which turns a direction that short
			// into a zero vector.
			this.direction = direction * (1 / direction.magnitude);
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	// Nothing is drawn: a colour is only passed on.
	public struct Color {
		public static Color red { get { return new Color(); } }
	}

	// Nothing is drawn: an area is only passed on.
	public struct Rect {
		public Rect(float x, float y, float width, float height) {
		}
	}
}
