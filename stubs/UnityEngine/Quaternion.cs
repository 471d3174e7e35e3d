// Part of the stand-in for the Unity engine: a rotation (Euler order Z, then X, then Y; left-handed axes).
using System;

namespace UnityEngine
{
	public struct Quaternion : IEquatable<Quaternion>
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Angles in degrees about x, y and z, in [0, 360).
		public Vector3 eulerAngles
		{
			get
			{
				// Rotation matrix R = Ry * Rx * Rz: m12 = -sin(x), m02 / m22 give y, m10 / m11 give z.
				float lM12 = 2f * (y * z - w * x);
				float lSinX = Mathf.Clamp(-lM12, -1f, 1f);
				float lX = (float)Math.Asin(lSinX);
				float lY;
				float lZ;
				if (Math.Abs(lSinX) < 0.99999f)
				{
					float lM02 = 2f * (x * z + w * y);
					float lM22 = 1f - 2f * (x * x + y * y);
					float lM10 = 2f * (x * y + w * z);
					float lM11 = 1f - 2f * (x * x + z * z);
					lY = (float)Math.Atan2(lM02, lM22);
					lZ = (float)Math.Atan2(lM10, lM11);
				}
				else
				{
					// Gimbal lock: z folds into y.
					float lM20 = 2f * (x * z - w * y);
					float lM00 = 1f - 2f * (y * y + z * z);
					lY = (float)Math.Atan2(-lM20, lM00);
					lZ = 0f;
				}
				return new Vector3(WrapAngle(lX * Mathf.Rad2Deg), WrapAngle(lY * Mathf.Rad2Deg), WrapAngle(lZ * Mathf.Rad2Deg));
			}
		}

		private static float WrapAngle(float aAngle)
		{
			aAngle %= 360f;
			if (aAngle < 0f)
			{
				aAngle += 360f;
			}
			return aAngle >= 360f ? 0f : aAngle;
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 lAxis = axis.normalized;
			if (lAxis.sqrMagnitude == 0f)
			{
				return identity;
			}
			float lHalf = angle * Mathf.Deg2Rad * 0.5f;
			float lSin = (float)Math.Sin(lHalf);
			return new Quaternion(lAxis.x * lSin, lAxis.y * lSin, lAxis.z * lSin, (float)Math.Cos(lHalf));
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 lForward = forward.normalized;
			if (lForward.sqrMagnitude == 0f)
			{
				// A zero forward gives identity here without the log message that Unity writes for
				// a zero viewing vector.
				return identity;
			}
			Vector3 lRight = Vector3.Cross(upwards, lForward);
			if (lRight.sqrMagnitude < 1e-12f)
			{
				// Up and forward are parallel: take the shortest turn from the z axis.
				return FromToRotation(Vector3.forward, lForward);
			}
			lRight = lRight.normalized;
			Vector3 lUp = Vector3.Cross(lForward, lRight);
			return FromBasis(lRight, lUp, lForward);
		}

		/// <summary>
		/// Private here, as is Normalize below, while Unity makes both FromToRotation and Normalize
		/// public.
		/// </summary>
		private static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 lAxis = Vector3.Cross(fromDirection, toDirection);
			float lAngle = Vector3.Angle(fromDirection, toDirection);
			if (lAxis.sqrMagnitude < 1e-12f)
			{
				if (lAngle < 90f)
				{
					return identity;
				}
				lAxis = Vector3.Cross(fromDirection, Math.Abs(fromDirection.normalized.x) < 0.9f ? Vector3.right : Vector3.up);
			}
			return AngleAxis(lAngle, lAxis);
		}

		// The rotation whose matrix has the given columns.
		private static Quaternion FromBasis(Vector3 aRight, Vector3 aUp, Vector3 aForward)
		{
			float lM00 = aRight.x, lM10 = aRight.y, lM20 = aRight.z;
			float lM01 = aUp.x, lM11 = aUp.y, lM21 = aUp.z;
			float lM02 = aForward.x, lM12 = aForward.y, lM22 = aForward.z;
			float lTrace = lM00 + lM11 + lM22;
			Quaternion lResult;
			if (lTrace > 0f)
			{
				float lS = (float)Math.Sqrt(lTrace + 1f) * 2f;
				lResult = new Quaternion((lM21 - lM12) / lS, (lM02 - lM20) / lS, (lM10 - lM01) / lS, 0.25f * lS);
			}
			else if (lM00 > lM11 && lM00 > lM22)
			{
				float lS = (float)Math.Sqrt(1f + lM00 - lM11 - lM22) * 2f;
				lResult = new Quaternion(0.25f * lS, (lM01 + lM10) / lS, (lM02 + lM20) / lS, (lM21 - lM12) / lS);
			}
			else if (lM11 > lM22)
			{
				float lS = (float)Math.Sqrt(1f + lM11 - lM00 - lM22) * 2f;
				lResult = new Quaternion((lM01 + lM10) / lS, 0.25f * lS, (lM12 + lM21) / lS, (lM02 - lM20) / lS);
			}
			else
			{
				float lS = (float)Math.Sqrt(1f + lM22 - lM00 - lM11) * 2f;
				lResult = new Quaternion((lM02 + lM20) / lS, (lM12 + lM21) / lS, 0.25f * lS, (lM10 - lM01) / lS);
			}
			return Normalize(lResult);
		}

		private static Quaternion Normalize(Quaternion q)
		{
			float lLength = (float)Math.Sqrt(Dot(q, q));
			if (lLength < Mathf.Epsilon)
			{
				return identity;
			}
			return new Quaternion(q.x / lLength, q.y / lLength, q.z / lLength, q.w / lLength);
		}

		public static Quaternion Inverse(Quaternion rotation)
		{
			float lLengthSq = Dot(rotation, rotation);
			if (lLengthSq < Mathf.Epsilon)
			{
				return identity;
			}
			return new Quaternion(-rotation.x / lLengthSq, -rotation.y / lLengthSq, -rotation.z / lLengthSq, rotation.w / lLengthSq);
		}

		private static float Dot(Quaternion a, Quaternion b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return FromNumerics(System.Numerics.Quaternion.Slerp(ToNumerics(a), ToNumerics(b), Mathf.Clamp01(t)));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return FromNumerics(System.Numerics.Quaternion.Lerp(ToNumerics(a), ToNumerics(b), Mathf.Clamp01(t)));
		}

		private static System.Numerics.Quaternion ToNumerics(Quaternion q)
		{
			return new System.Numerics.Quaternion(q.x, q.y, q.z, q.w);
		}

		private static Quaternion FromNumerics(System.Numerics.Quaternion q)
		{
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		// lhs applied after rhs.
		public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
		{
			return new Quaternion(
				lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
				lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
				lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
				lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			// v' = v + 2w (q x v) + 2 q x (q x v)
			Vector3 lQ = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 lT = 2f * Vector3.Cross(lQ, point);
			return point + rotation.w * lT + Vector3.Cross(lQ, lT);
		}

		public bool Equals(Quaternion other)
		{
			return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
		}

		public override bool Equals(object other)
		{
			return other is Quaternion && Equals((Quaternion)other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z, w);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}
	}
}
