// Stand-in for Unity's Matrix4x4: a column-vector 4x4 transform matrix.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		public static Matrix4x4 identity
		{
			get
			{
				Matrix4x4 m = new Matrix4x4();
				m.m00 = m.m11 = m.m22 = m.m33 = 1f;
				return m;
			}
		}

		public static Matrix4x4 Scale(Vector3 v)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = v.x;
			m.m11 = v.y;
			m.m22 = v.z;
			m.m33 = 1f;
			return m;
		}

		/// <summary>Scales, then rotates, then translates.</summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 right = q * new Vector3(s.x, 0f, 0f);
			Vector3 up = q * new Vector3(0f, s.y, 0f);
			Vector3 forward = q * new Vector3(0f, 0f, s.z);
			Matrix4x4 m = new Matrix4x4();
			m.m00 = right.x; m.m01 = up.x; m.m02 = forward.x; m.m03 = pos.x;
			m.m10 = right.y; m.m11 = up.y; m.m12 = forward.y; m.m13 = pos.y;
			m.m20 = right.z; m.m21 = up.z; m.m22 = forward.z; m.m23 = pos.z;
			m.m33 = 1f;
			return m;
		}

		/// <summary>The inverse by Gauss-Jordan elimination; all zeros for a singular matrix.</summary>
		public Matrix4x4 inverse
		{
			get
			{
				float[,] a = ToArray();
				float[,] r = identity.ToArray();
				for (int col = 0; col < 4; col++)
				{
					int pivot = col;
					for (int row = col + 1; row < 4; row++)
					{
						if (System.Math.Abs(a[row, col]) > System.Math.Abs(a[pivot, col]))
						{
							pivot = row;
						}
					}
					if (System.Math.Abs(a[pivot, col]) < 1E-12f)
					{
						return new Matrix4x4();
					}
					for (int k = 0; k < 4; k++)
					{
						float t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t;
						t = r[col, k]; r[col, k] = r[pivot, k]; r[pivot, k] = t;
					}
					float scale = 1f / a[col, col];
					for (int k = 0; k < 4; k++)
					{
						a[col, k] *= scale;
						r[col, k] *= scale;
					}
					for (int row = 0; row < 4; row++)
					{
						float factor = a[row, col];
						if (row == col || factor == 0f)
						{
							continue;
						}
						for (int k = 0; k < 4; k++)
						{
							a[row, k] -= factor * a[col, k];
							r[row, k] -= factor * r[col, k];
						}
					}
				}
				return FromArray(r);
			}
		}

		float[,] ToArray()
		{
			return new float[,]
			{
				{ m00, m01, m02, m03 },
				{ m10, m11, m12, m13 },
				{ m20, m21, m22, m23 },
				{ m30, m31, m32, m33 }
			};
		}

		static Matrix4x4 FromArray(float[,] a)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = a[0, 0]; m.m01 = a[0, 1]; m.m02 = a[0, 2]; m.m03 = a[0, 3];
			m.m10 = a[1, 0]; m.m11 = a[1, 1]; m.m12 = a[1, 2]; m.m13 = a[1, 3];
			m.m20 = a[2, 0]; m.m21 = a[2, 1]; m.m22 = a[2, 2]; m.m23 = a[2, 3];
			m.m30 = a[3, 0]; m.m31 = a[3, 1]; m.m32 = a[3, 2]; m.m33 = a[3, 3];
			return m;
		}

		public Vector3 MultiplyPoint(Vector3 v)
		{
			Vector3 r = MultiplyPoint3x4(v);
			float w = m30 * v.x + m31 * v.y + m32 * v.z + m33;
			// Unity divides by w even when w is zero, so the point it returns there is not finite.
			// This stub returns the undivided 3x4 product in that case.
			return w == 0f ? r : r / w;
		}

		public Vector3 MultiplyPoint3x4(Vector3 v)
		{
			return new Vector3(
				m00 * v.x + m01 * v.y + m02 * v.z + m03,
				m10 * v.x + m11 * v.y + m12 * v.z + m13,
				m20 * v.x + m21 * v.y + m22 * v.z + m23);
		}

		public Vector3 MultiplyVector(Vector3 v)
		{
			return new Vector3(
				m00 * v.x + m01 * v.y + m02 * v.z,
				m10 * v.x + m11 * v.y + m12 * v.z,
				m20 * v.x + m21 * v.y + m22 * v.z);
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20 + a.m03 * b.m30;
			m.m01 = a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21 + a.m03 * b.m31;
			m.m02 = a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22 + a.m03 * b.m32;
			m.m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m02 * b.m23 + a.m03 * b.m33;
			m.m10 = a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20 + a.m13 * b.m30;
			m.m11 = a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21 + a.m13 * b.m31;
			m.m12 = a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22 + a.m13 * b.m32;
			m.m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m12 * b.m23 + a.m13 * b.m33;
			m.m20 = a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20 + a.m23 * b.m30;
			m.m21 = a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21 + a.m23 * b.m31;
			m.m22 = a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22 + a.m23 * b.m32;
			m.m23 = a.m20 * b.m03 + a.m21 * b.m13 + a.m22 * b.m23 + a.m23 * b.m33;
			m.m30 = a.m30 * b.m00 + a.m31 * b.m10 + a.m32 * b.m20 + a.m33 * b.m30;
			m.m31 = a.m30 * b.m01 + a.m31 * b.m11 + a.m32 * b.m21 + a.m33 * b.m31;
			m.m32 = a.m30 * b.m02 + a.m31 * b.m12 + a.m32 * b.m22 + a.m33 * b.m32;
			m.m33 = a.m30 * b.m03 + a.m31 * b.m13 + a.m32 * b.m23 + a.m33 * b.m33;
			return m;
		}
	}
}
