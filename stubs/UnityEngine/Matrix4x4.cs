// Part of the stand-in for the Unity engine: a 4x4 transform matrix (column vectors, fields m<row><column>).
namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m10, m20, m30;
		public float m01, m11, m21, m31;
		public float m02, m12, m22, m32;
		public float m03, m13, m23, m33;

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
			return FromNumerics(ToNumerics(lhs) * ToNumerics(rhs));
		}
	}
}
