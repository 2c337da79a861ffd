// Stands in for the Unity engine: its vectors, rotations and random numbers, with Unity's math
// (left-handed, y up, z forward; angles in degrees).

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		// From 0 to 180; 0 when either vector is zero.
		public static float Angle (Vector3 from, Vector3 to) {
			float m = from.magnitude * to.magnitude;
			if (m < 1e-15f)
				return 0f;
			return (float)(System.Math.Acos(System.Math.Clamp(Dot(from, to) / m, -1f, 1f)) * 180.0 / System.Math.PI);
		}

		// Lands exactly on target once it is within the step.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f)
				return target;
			return current + d * (maxDistanceDelta / m);
		}

		public override string ToString () {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		static Quaternion Axis (float degrees, float ax, float ay, float az) {
			double h = degrees * System.Math.PI / 360.0;
			float s = (float)System.Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)System.Math.Cos(h));
		}

		// Applied z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis(y, 0f, 1f, 0f) * Axis(x, 1f, 0f, 0f) * Axis(z, 0f, 0f, 1f);
		}

		// Turns forward to the direction, keeping y up; a zero direction gives identity.
		public static Quaternion LookRotation (Vector3 forward) {
			float m = forward.magnitude;
			if (m == 0f)
				return identity;
			double pitch = -System.Math.Asin(System.Math.Clamp(forward.y / m, -1f, 1f));
			double yaw = System.Math.Atan2(forward.x, forward.z);
			return Euler((float)(pitch * 180.0 / System.Math.PI), (float)(yaw * 180.0 / System.Math.PI), 0f);
		}

		// Degrees from 0 to 360, read back in the order Euler applies them.
		public Vector3 eulerAngles {
			get {
				float m02 = 2f * (x * z + w * y), m22 = 1f - 2f * (x * x + y * y);
				float m10 = 2f * (x * y + w * z), m11 = 1f - 2f * (x * x + z * z);
				float m12 = 2f * (y * z - w * x);
				double ex = System.Math.Asin(System.Math.Clamp(-m12, -1f, 1f));
				double ey, ez;
				if (System.Math.Abs(m12) < 0.9999f) {
					ey = System.Math.Atan2(m02, m22);
					ez = System.Math.Atan2(m10, m11);
				}
				else {
					ey = System.Math.Atan2(-(2f * (x * z - w * y)), 1f - 2f * (y * y + z * z));
					ez = 0.0;
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
			set {
				this = Euler(value.x, value.y, value.z);
			}
		}

		static float Degrees (double radians) {
			float d = (float)(radians * 180.0 / System.Math.PI) % 360f;
			return d < 0f ? d + 360f : d;
		}
	}

	public static class Mathf {
		public static float Abs (float f) { return System.Math.Abs(f); }
		// 1 for zero, as Unity gives.
		public static float Sign (float f) { return f >= 0f ? 1f : -1f; }
		public static float Sin (float f) { return (float)System.Math.Sin(f); }
	}

	public static class Random {
		static int _seed = System.Environment.TickCount;
		static System.Random generator = new System.Random(_seed);

		// Setting it starts the sequence again, so that a run can repeat.
		public static int seed {
			get { return _seed; }
			set { _seed = value; generator = new System.Random(value); }
		}

		// min inclusive, max exclusive; reversed bounds give max exclusive to min inclusive.
		public static int Range (int min, int max) {
			return min <= max ? generator.Next(min, max) : generator.Next(max + 1, min + 1);
		}

		// Both ends inclusive.
		public static float Range (float min, float max) {
			return min + (max - min) * (float)(generator.Next(16777217) / 16777216.0);
		}
	}
}
