// Part of the stand-in for the Unity engine: a point or direction in 3D space.
using System;

namespace UnityEngine
{
	public struct Vector3 : IEquatable<Vector3>
	{
		private const float kEpsilon = 0.00001f;

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return x;
					case 1: return y;
					case 2: return z;
					default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
				}
			}
			set
			{
				switch (index)
				{
					case 0: x = value; break;
					case 1: y = value; break;
					case 2: z = value; break;
					default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
				}
			}
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { return Normalize(this); } }

		private static Vector3 Normalize(Vector3 value)
		{
			float lLength = value.magnitude;
			if (lLength > kEpsilon)
			{
				return value / lLength;
			}
			return zero;
		}

		/// <summary>
		/// Internal here, as are Cross and Angle below, while Unity makes all three public.
		/// </summary>
		internal static float Dot(Vector3 lhs, Vector3 rhs)
		{
			return lhs.x * rhs.x + lhs.y * rhs.y + lhs.z * rhs.z;
		}

		internal static Vector3 Cross(Vector3 lhs, Vector3 rhs)
		{
			return new Vector3(lhs.y * rhs.z - lhs.z * rhs.y, lhs.z * rhs.x - lhs.x * rhs.z, lhs.x * rhs.y - lhs.y * rhs.x);
		}

		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		internal static float Angle(Vector3 from, Vector3 to)
		{
			float lDenominator = (float)Math.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
			if (lDenominator < 1e-15f)
			{
				return 0f;
			}
			float lDot = Mathf.Clamp(Dot(from, to) / lDenominator, -1f, 1f);
			return (float)Math.Acos(lDot) * Mathf.Rad2Deg;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return LerpUnclamped(a, b, Mathf.Clamp01(t));
		}

		/// <summary>
		/// Private here, while Unity's LerpUnclamped is public.
		/// </summary>
		private static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 lDelta = target - current;
			float lDistance = lDelta.magnitude;
			if (lDistance <= maxDistanceDelta || lDistance == 0f)
			{
				return target;
			}
			return current + lDelta / lDistance * maxDistanceDelta;
		}

		// Turns the direction spherically and moves the length linearly.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float lLengthA = a.magnitude;
			float lLengthB = b.magnitude;
			if (lLengthA < kEpsilon || lLengthB < kEpsilon)
			{
				return LerpUnclamped(a, b, t);
			}
			Vector3 lDirA = a / lLengthA;
			Vector3 lDirB = b / lLengthB;
			float lDot = Mathf.Clamp(Dot(lDirA, lDirB), -1f, 1f);
			float lAngle = (float)Math.Acos(lDot);
			Vector3 lDirection;
			if (lAngle < 1e-5f)
			{
				lDirection = LerpUnclamped(lDirA, lDirB, t).normalized;
			}
			else
			{
				Vector3 lAxis = Cross(lDirA, lDirB);
				if (lAxis.sqrMagnitude < 1e-12f)
				{
					// Opposite directions: turn about any axis perpendicular to a.
					lAxis = Cross(lDirA, Math.Abs(lDirA.x) < 0.9f ? right : up);
				}
				lDirection = Quaternion.AngleAxis(lAngle * t * Mathf.Rad2Deg, lAxis) * lDirA;
			}
			return lDirection * (lLengthA + (lLengthB - lLengthA) * t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public bool Equals(Vector3 other)
		{
			return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
		}

		public override bool Equals(object other)
		{
			return other is Vector3 && Equals((Vector3)other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}
}
