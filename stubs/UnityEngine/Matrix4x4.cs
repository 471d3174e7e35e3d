// Part of the stand-in for the Unity engine: a 4x4 transform matrix (column vectors, fields m<row><column>).
using System;

namespace UnityEngine
{
	public struct Matrix4x4 : IEquatable<Matrix4x4>
	{
		public float m00, m10, m20, m30;
		public float m01, m11, m21, m31;
		public float m02, m12, m22, m32;
		public float m03, m13, m23, m33;

		public float this[int row, int column]
		{
			get { return this[row + column * 4]; }
			set { this[row + column * 4] = value; }
		}

		// Column-major index.
		public float this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return m00;
					case 1: return m10;
					case 2: return m20;
					case 3: return m30;
					case 4: return m01;
					case 5: return m11;
					case 6: return m21;
					case 7: return m31;
					case 8: return m02;
					case 9: return m12;
					case 10: return m22;
					case 11: return m32;
					case 12: return m03;
					case 13: return m13;
					case 14: return m23;
					case 15: return m33;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
			set
			{
				switch (index)
				{
					case 0: m00 = value; break;
					case 1: m10 = value; break;
					case 2: m20 = value; break;
					case 3: m30 = value; break;
					case 4: m01 = value; break;
					case 5: m11 = value; break;
					case 6: m21 = value; break;
					case 7: m31 = value; break;
					case 8: m02 = value; break;
					case 9: m12 = value; break;
					case 10: m22 = value; break;
					case 11: m32 = value; break;
					case 12: m03 = value; break;
					case 13: m13 = value; break;
					case 14: m23 = value; break;
					case 15: m33 = value; break;
					default: throw new IndexOutOfRangeException("Invalid matrix index!");
				}
			}
		}

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			float lXX = q.x * q.x, lYY = q.y * q.y, lZZ = q.z * q.z;
			float lXY = q.x * q.y, lXZ = q.x * q.z, lYZ = q.y * q.z;
			float lWX = q.w * q.x, lWY = q.w * q.y, lWZ = q.w * q.z;
			Matrix4x4 lResult = new Matrix4x4();
			lResult.m00 = (1f - 2f * (lYY + lZZ)) * s.x;
			lResult.m10 = 2f * (lXY + lWZ) * s.x;
			lResult.m20 = 2f * (lXZ - lWY) * s.x;
			lResult.m01 = 2f * (lXY - lWZ) * s.y;
			lResult.m11 = (1f - 2f * (lXX + lZZ)) * s.y;
			lResult.m21 = 2f * (lYZ + lWX) * s.y;
			lResult.m02 = 2f * (lXZ + lWY) * s.z;
			lResult.m12 = 2f * (lYZ - lWX) * s.z;
			lResult.m22 = (1f - 2f * (lXX + lYY)) * s.z;
			lResult.m03 = pos.x;
			lResult.m13 = pos.y;
			lResult.m23 = pos.z;
			lResult.m33 = 1f;
			return lResult;
		}

		public Matrix4x4 inverse
		{
			get
			{
				System.Numerics.Matrix4x4 lInverse;
				if (!System.Numerics.Matrix4x4.Invert(ToNumerics(this), out lInverse))
				{
					return new Matrix4x4();
				}
				return FromNumerics(lInverse);
			}
		}

		// System.Numerics keeps the same element at the same (row, column) place.
		private static System.Numerics.Matrix4x4 ToNumerics(Matrix4x4 m)
		{
			return new System.Numerics.Matrix4x4(
				m.m00, m.m01, m.m02, m.m03,
				m.m10, m.m11, m.m12, m.m13,
				m.m20, m.m21, m.m22, m.m23,
				m.m30, m.m31, m.m32, m.m33);
		}

		private static Matrix4x4 FromNumerics(System.Numerics.Matrix4x4 n)
		{
			Matrix4x4 lResult = new Matrix4x4();
			lResult.m00 = n.M11; lResult.m01 = n.M12; lResult.m02 = n.M13; lResult.m03 = n.M14;
			lResult.m10 = n.M21; lResult.m11 = n.M22; lResult.m12 = n.M23; lResult.m13 = n.M24;
			lResult.m20 = n.M31; lResult.m21 = n.M32; lResult.m22 = n.M33; lResult.m23 = n.M34;
			lResult.m30 = n.M41; lResult.m31 = n.M42; lResult.m32 = n.M43; lResult.m33 = n.M44;
			return lResult;
		}

		public Vector3 MultiplyPoint3x4(Vector3 point)
		{
			return new Vector3(
				m00 * point.x + m01 * point.y + m02 * point.z + m03,
				m10 * point.x + m11 * point.y + m12 * point.z + m13,
				m20 * point.x + m21 * point.y + m22 * point.z + m23);
		}

		public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
		{
			Matrix4x4 lResult = new Matrix4x4();
			for (int lRow = 0; lRow < 4; lRow++)
			{
				for (int lColumn = 0; lColumn < 4; lColumn++)
				{
					float lSum = 0f;
					for (int k = 0; k < 4; k++)
					{
						lSum += lhs[lRow, k] * rhs[k, lColumn];
					}
					lResult[lRow, lColumn] = lSum;
				}
			}
			return lResult;
		}

		public static bool operator ==(Matrix4x4 lhs, Matrix4x4 rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator !=(Matrix4x4 lhs, Matrix4x4 rhs)
		{
			return !lhs.Equals(rhs);
		}

		public bool Equals(Matrix4x4 other)
		{
			for (int i = 0; i < 16; i++)
			{
				if (!this[i].Equals(other[i]))
				{
					return false;
				}
			}
			return true;
		}

		public override bool Equals(object other)
		{
			return other is Matrix4x4 && Equals((Matrix4x4)other);
		}

		public override int GetHashCode()
		{
			HashCode lHash = new HashCode();
			for (int i = 0; i < 16; i++)
			{
				lHash.Add(this[i]);
			}
			return lHash.ToHashCode();
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture,
				"{0:F5}\t{1:F5}\t{2:F5}\t{3:F5}\n{4:F5}\t{5:F5}\t{6:F5}\t{7:F5}\n{8:F5}\t{9:F5}\t{10:F5}\t{11:F5}\n{12:F5}\t{13:F5}\t{14:F5}\t{15:F5}\n",
				m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33);
		}
	}
}
