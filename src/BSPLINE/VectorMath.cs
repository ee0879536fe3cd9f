/*
 * Static helpers for NXOpen Point4d, Vector3d and Matrix3x3 values: conversions between them,
 * vector products and lengths, and 4x4 homogeneous transforms that translate, rotate, scale,
 * mirror, shear and project. Points are treated as row vectors. Each transform except the
 * perspective projector builds a Matrix4x4 and hands it to Poi4MultMat4, where the Sx/Sy/Sz row is
 * a translation weighted by W and the Xt/Yt/Zt/Ss column produces the output W. Under this
 * convention W = 1 marks a position and W = 0 a direction, which translation leaves unchanged. The
 * perspective projector instead goes through Poi4MultMat4ForPers, which divides by the resulting
 * W. Angles are in degrees, and the normalising helpers divide by the length, so zero-length input
 * gives NaN components.
 */
using System;
using NXOpen;

namespace BSPLINE
{
	public abstract class VectorMath
	{
		/// <summary>
		/// Each output component is the dot product of (X, Y, Z, W) with one matrix column.
		/// Example: identity rotation, translation row (5, 0, 0) and Ss = 1 map (1, 2, 3, 1) to (6,
		/// 2, 3, 1).
		/// </summary>
		public static Point4d Poi4MultMat4(Point4d poi4, Matrix4x4 mat4)
		{
			Point4d result = default(Point4d);
			result.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx;
			result.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy;
			result.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz;
			result.W = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss;
			return result;
		}

		/// <summary>
		/// Same product as Poi4MultMat4, then X, Y and Z are divided by the computed W and W is
		/// forced to 1. When that W is 0, the components become infinity or NaN.
		/// </summary>
		public static Point4d Poi4MultMat4ForPers(Point4d poi4, Matrix4x4 mat4)
		{
			double num = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss;
			Point4d result = default(Point4d);
			result.X = (poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx) / num;
			result.Y = (poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy) / num;
			result.Z = (poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz) / num;
			result.W = 1.0;
			return result;
		}

		/// <summary>
		/// The matrix is the skew form of poi2, so the result is poi1 × poi2 in X, Y and Z. Ss and
		/// Xt/Yt/Zt stay 0, so the result W is 0. Example: (1,0,0) × (0,1,0) gives (0,0,1,0).
		/// </summary>
		public static Point4d Poi4CrossProduct(Point4d poi1, Point4d poi2)
		{
			Matrix4x4 mat = default(Matrix4x4);
			mat.Rxy = -poi2.Z;
			mat.Rxz = poi2.Y;
			mat.Ryx = poi2.Z;
			mat.Ryz = -poi2.X;
			mat.Rzx = -poi2.Y;
			mat.Rzy = poi2.X;
			return Poi4MultMat4(poi1, mat);
		}

		/// <summary>
		/// Dot product of X, Y and Z only; W is ignored, so the plane offsets Q·U used below do not
		/// depend on Q.W.
		/// </summary>
		public static double GetPoi4Mult(Point4d poi1, Point4d poi2)
		{
			return poi1.X * poi2.X + poi1.Y * poi2.Y + poi1.Z * poi2.Z;
		}

		/// <summary>
		/// Scales X, Y and Z to unit length and sets W to 0, turning the value into a direction. A
		/// zero vector yields NaN.
		/// </summary>
		public static Point4d Poi4Standard(Point4d poi)
		{
			double num = Math.Sqrt(Math.Pow(poi.X, 2.0) + Math.Pow(poi.Y, 2.0) + Math.Pow(poi.Z, 2.0));
			poi.X /= num;
			poi.Y /= num;
			poi.Z /= num;
			poi.W = 0.0;
			return poi;
		}

		public static Point4d Poi4AddPoi4(Point4d poi1, Point4d poi2)
		{
			Point4d result = default(Point4d);
			result.X = poi1.X + poi2.X;
			result.Y = poi1.Y + poi2.Y;
			result.Z = poi1.Z + poi2.Z;
			result.W = poi1.W + poi2.W;
			return result;
		}

		public static Point4d Poi4SubPoi4(Point4d poi1, Point4d poi2)
		{
			Point4d result = default(Point4d);
			result.X = poi1.X - poi2.X;
			result.Y = poi1.Y - poi2.Y;
			result.Z = poi1.Z - poi2.Z;
			result.W = poi1.W - poi2.W;
			return result;
		}

		/// <summary>
		/// The result's W is not assigned and stays 0.
		/// </summary>
		public static Point4d Poi4AddVec(Point4d poi4, Vector3d vec)
		{
			Point4d result = default(Point4d);
			result.X = poi4.X + vec.X;
			result.Y = poi4.Y + vec.Y;
			result.Z = poi4.Z + vec.Z;
			return result;
		}

		public static Point4d Poi4GetFromPoi3(Point3d poi)
		{
			Point4d result = default(Point4d);
			result.X = poi.X;
			result.Y = poi.Y;
			result.Z = poi.Z;
			result.W = 1.0;
			return result;
		}

		/// <summary>
		/// W is dropped without dividing by it.
		/// </summary>
		public static Point3d Poi3GetFromPoi4(Point4d poi)
		{
			Point3d result = default(Point3d);
			result.X = poi.X;
			result.Y = poi.Y;
			result.Z = poi.Z;
			return result;
		}

		public static Point4d PoiGet4FromVec(Vector3d vec)
		{
			Point4d result = default(Point4d);
			result.X = vec.X;
			result.Y = vec.Y;
			result.Z = vec.Z;
			result.W = 0.0;
			return result;
		}

		public static Vector3d VecGetFromPoi4(Point4d poi)
		{
			Vector3d result = default(Vector3d);
			result.X = poi.X;
			result.Y = poi.Y;
			result.Z = poi.Z;
			return result;
		}

		/// <summary>
		/// Components are str minus end: str (3,0,0) and end (1,0,0) give (2,0,0).
		/// </summary>
		public static Vector3d VecGetFromPoiToPoi(Point3d str, Point3d end)
		{
			return new Vector3d(str.X - end.X, str.Y - end.Y, str.Z - end.Z);
		}

		/// <summary>
		/// Row vector times matrix, matching Poi4MultMat4: output X uses Xx, Yx and Zx.
		/// </summary>
		public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
		{
			Vector3d result = default(Vector3d);
			result.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
			result.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
			result.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;
			return result;
		}

		public static double VecMultVec(Vector3d vec1, Vector3d vec2)
		{
			return vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
		}

		public static Vector3d VecMultDou(Vector3d vec1, double n)
		{
			Vector3d result = default(Vector3d);
			result.X = vec1.X * n;
			result.Y = vec1.Y * n;
			result.Z = vec1.Z * n;
			return result;
		}

		public static Vector3d VecAddVec(Vector3d vec1, Vector3d vec2)
		{
			Vector3d result = default(Vector3d);
			result.X = vec1.X + vec2.X;
			result.Y = vec1.Y + vec2.Y;
			result.Z = vec1.Z + vec2.Z;
			return result;
		}

		public static Vector3d VecSubVec(Vector3d vec1, Vector3d vec2)
		{
			Vector3d result = default(Vector3d);
			result.X = vec1.X - vec2.X;
			result.Y = vec1.Y - vec2.Y;
			result.Z = vec1.Z - vec2.Z;
			return result;
		}

		/// <summary>
		/// Multiplying by the skew matrix of vec2, as in Poi4CrossProduct, gives vec1 × vec2.
		/// </summary>
		public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
		{
			Matrix3x3 mat = default(Matrix3x3);
			mat.Xx = 0.0;
			mat.Xy = -vec2.Z;
			mat.Xz = vec2.Y;
			mat.Yx = vec2.Z;
			mat.Yy = 0.0;
			mat.Yz = -vec2.X;
			mat.Zx = -vec2.Y;
			mat.Zy = vec2.X;
			mat.Zz = 0.0;
			return VecMultMat3(vec1, mat);
		}

		/// <summary>
		/// Computes (vec1 × vec2) · vec3, the signed volume spanned by the three vectors; it is 0
		/// when they are coplanar.
		/// </summary>
		public static double VecMixedProduct(Vector3d vec1, Vector3d vec2, Vector3d vec3)
		{
			Vector3d vec4 = VecCrossVec(vec1, vec2);
			return VecMultVec(vec4, vec3);
		}

		public static double VecMolHei(Vector3d vec)
		{
			return Math.Sqrt(Math.Pow(vec.X, 2.0) + Math.Pow(vec.Y, 2.0) + Math.Pow(vec.Z, 2.0));
		}

		/// <summary>
		/// Computes (vec1 × vec2) × vec3, crossed in that order.
		/// </summary>
		public static Vector3d VecDoubleCross(Vector3d vec1, Vector3d vec2, Vector3d vec3)
		{
			Vector3d vec4 = VecCrossVec(vec1, vec2);
			return VecCrossVec(vec4, vec3);
		}

		/// <summary>
		/// Normalises the vector; zero length gives NaN.
		/// </summary>
		public static Vector3d VecStandard(Vector3d vec)
		{
			double num = Math.Sqrt(Math.Pow(vec.X, 2.0) + Math.Pow(vec.Y, 2.0) + Math.Pow(vec.Z, 2.0));
			vec.X /= num;
			vec.Y /= num;
			vec.Z /= num;
			return vec;
		}

		public static Vector3d VecFall(Vector3d vec)
		{
			vec.X = 0.0 - vec.X;
			vec.Y = 0.0 - vec.Y;
			vec.Z = 0.0 - vec.Z;
			return vec;
		}

		/// <summary>
		/// Quarter-turn permutations: pm 1 maps (x,y,z) to (-y,x,z), e.g. (1,0,0) to (0,1,0); pm 2
		/// maps to (-z,y,x); pm 3 maps to (x,-z,y). Any other pm returns the zero vector.
		/// </summary>
		public static Vector3d VecPerp2D(Vector3d vec, int pm)
		{
			Matrix3x3 matZ = default(Matrix3x3);
			matZ.Xy = 1.0;
			matZ.Yx = -1.0;
			matZ.Zz = 1.0;

			Matrix3x3 matY = default(Matrix3x3);
			matY.Xz = 1.0;
			matY.Yy = 1.0;
			matY.Zx = -1.0;

			Matrix3x3 matX = default(Matrix3x3);
			matX.Xx = 1.0;
			matX.Yz = 1.0;
			matX.Zy = -1.0;

			Vector3d result = default(Vector3d);
			switch (pm)
			{
			case 1:
				result = VecMultMat3(vec, matZ);
				break;
			case 2:
				result = VecMultMat3(vec, matY);
				break;
			case 3:
				result = VecMultMat3(vec, matX);
				break;
			}
			return result;
		}

		/// <summary>
		/// Negating the normalised v × c gives the unit vector along c × v. Parallel inputs give
		/// NaN.
		/// </summary>
		public static Vector3d VecPerp3D(Vector3d v, Vector3d c)
		{
			c = VecCrossVec(v, c);
			c = VecStandard(c);
			c = VecFall(c);
			return c;
		}

		/// <summary>
		/// Each component replaces one of the three vectors A, B, C that MatrixColumnExtensions
		/// takes from mat3 with v and forms the triple product, as in Cramer's rule without
		/// dividing by [A, B, C]. The results equal v's coefficients in A, B, C only when that
		/// triple product is 1, as for a right-handed orthonormal frame.
		/// </summary>
		public static Vector3d VecDecomposition(Vector3d v, Matrix3x3 mat3)
		{
			Vector3d result = default(Vector3d);
			result.X = VecMixedProduct(v, MatrixColumnExtensions.GetYColumn(mat3), MatrixColumnExtensions.Zvec(mat3));
			result.Y = VecMixedProduct(MatrixColumnExtensions.Xvec(mat3), v, MatrixColumnExtensions.Zvec(mat3));
			result.Z = VecMixedProduct(MatrixColumnExtensions.Xvec(mat3), MatrixColumnExtensions.GetYColumn(mat3), v);
			return result;
		}

		/// <summary>
		/// Adds u times W, so a position (W = 1) moves by u and a direction (W = 0) is unchanged. W
		/// is kept because Ss is 1.
		/// </summary>
		public static Point4d Poi4Translation(Point4d poi4, Vector3d u)
		{
			Matrix4x4 matrix4x = default(Matrix4x4);
			matrix4x.Rxx = 1.0;
			matrix4x.Ryy = 1.0;
			matrix4x.Rzz = 1.0;
			matrix4x.Sx = u.X;
			matrix4x.Sy = u.Y;
			matrix4x.Sz = u.Z;
			matrix4x.Ss = 1.0;
			return Poi4MultMat4(poi4, matrix4x);
		}

		/// <summary>
		/// Rotates counterclockwise about +Z by ang degrees: (1,0,0,1) at 90 degrees becomes
		/// (0,1,0,1), up to rounding.
		/// </summary>
		public static Point4d Poi4RotateByZ(Point4d poi4, double ang)
		{
			double num = Math.PI * ang / 180.0;
			Matrix4x4 matrix4x = default(Matrix4x4);
			matrix4x.Rxx = Math.Cos(num);
			matrix4x.Rxy = Math.Sin(num);
			matrix4x.Ryx = 0.0 - Math.Sin(num);
			matrix4x.Ryy = Math.Cos(num);
			matrix4x.Rzz = 1.0;
			matrix4x.Ss = 1.0;
			return Poi4MultMat4(poi4, matrix4x);
		}

		/// <summary>
		/// Rotates counterclockwise about +X: Y' = Y cos − Z sin and Z' = Y sin + Z cos.
		/// </summary>
		public static Point4d Poi4RotateByX(Point4d poi4, double ang)
		{
			double num = Math.PI * ang / 180.0;
			Matrix4x4 matrix4x = default(Matrix4x4);
			matrix4x.Rxx = 1.0;
			matrix4x.Ryy = Math.Cos(num);
			matrix4x.Ryz = Math.Sin(num);
			matrix4x.Rzy = 0.0 - Math.Sin(num);
			matrix4x.Rzz = Math.Cos(num);
			matrix4x.Ss = 1.0;
			return Poi4MultMat4(poi4, matrix4x);
		}

		/// <summary>
		/// Rotates counterclockwise about +Y: X' = X cos + Z sin and Z' = −X sin + Z cos, so
		/// (0,0,1) at 90 degrees goes to (1,0,0).
		/// </summary>
		public static Point4d Poi4RotateByY(Point4d poi4, double ang)
		{
			double num = Math.Cos(Math.PI * ang / 180.0);
			double num2 = Math.Sin(Math.PI * ang / 180.0);
			Matrix4x4 matrix4x = default(Matrix4x4);
			matrix4x.Rxx = num;
			matrix4x.Rxz = 0.0 - num2;
			matrix4x.Ryy = 1.0;
			matrix4x.Rzx = num2;
			matrix4x.Rzz = num;
			matrix4x.Ss = 1.0;
			return Poi4MultMat4(poi4, matrix4x);
		}

		/// <summary>
		/// The result is R(poi4 − Q) + (Q − Origin)·W, where R rotates by ang degrees about the
		/// unit axis k. With Origin at zero and W = 1, this rotates the point about the axis
		/// through Q.
		/// </summary>
		public static Point4d Poi4RotateAny(Point4d poi4, Point4d Q, Point4d Origin, Vector3d k, double ang)
		{
			k = VecStandard(k);
			double cos = Math.Cos(Math.PI * ang / 180.0);
			double sin = Math.Sin(Math.PI * ang / 180.0);
			Point4d moved = Poi4SubPoi4(poi4, Q);
			// Poi4SubPoi4 also subtracts Q.W. Restoring poi4.W keeps positions at W = 1, so the
			// offset row is applied to them.
			moved.W = poi4.W;
			Point4d offset = Poi4SubPoi4(Q, Origin);
			double versin = 1.0 - cos;
			double vx = versin * k.X;
			double vy = versin * k.Y;
			double vz = versin * k.Z;
			double sx = sin * k.X;
			double sy = sin * k.Y;
			double sz = sin * k.Z;

			// Rodrigues rotation written for row vectors: the diagonal is cos + (1 − cos)k², and
			// the off-diagonals are (1 − cos)k_i k_j ± sin·k.
			Matrix4x4 mat = default(Matrix4x4);
			mat.Rxx = cos + vx * k.X;
			mat.Rxy = vx * k.Y + sz;
			mat.Rxz = vx * k.Z - sy;
			mat.Ryx = vy * k.X - sz;
			mat.Ryy = cos + vy * k.Y;
			mat.Ryz = vy * k.Z + sx;
			mat.Rzx = vz * k.X + sy;
			mat.Rzy = vz * k.Y - sx;
			mat.Rzz = cos + vz * k.Z;
			mat.Sx = offset.X;
			mat.Sy = offset.Y;
			mat.Sz = offset.Z;
			mat.Ss = 1.0;
			return Poi4MultMat4(moved, mat);
		}

		/// <summary>
		/// Computes p·s + (1 − s)Q·W, a uniform scaling about Q. Example: s = 2, Q = (1,0,0) and p
		/// = (2,0,0,1) give (3,0,0,1), doubling the distance from Q.
		/// </summary>
		public static Point4d Poi4Scale(Point4d poi4, Point4d Q, double s)
		{
			Matrix4x4 matrix4x = default(Matrix4x4);
			matrix4x.Rxx = s;
			matrix4x.Ryy = s;
			matrix4x.Rzz = s;
			matrix4x.Sx = (1.0 - s) * Q.X;
			matrix4x.Sy = (1.0 - s) * Q.Y;
			matrix4x.Sz = (1.0 - s) * Q.Z;
			matrix4x.Ss = 1.0;
			return Poi4MultMat4(poi4, matrix4x);
		}

		/// <summary>
		/// The matrix I + (s − 1)UUᵀ with offset −(s − 1)(Q·U)U moves p by (s − 1)(p·U − Q·U)U.
		/// This scales only the distance from the plane through Q normal to U. Example: U =
		/// (0,0,1), Q = (0,0,1), s = 3 and p = (0,0,2,1) give (0,0,4,1).
		/// </summary>
		public static Point4d Poi4ScaleNu(Point4d poi4, Point4d Q, Point4d U, double s)
		{
			U = Poi4Standard(U);
			double num = s - 1.0;
			double num2 = GetPoi4Mult(Q, U);
			Matrix4x4 matrix4x = default(Matrix4x4);
			matrix4x.Rxx = num * U.X * U.X + 1.0;
			matrix4x.Rxy = num * U.X * U.Y;
			matrix4x.Rxz = num * U.X * U.Z;
			matrix4x.Ryx = num * U.Y * U.X;
			matrix4x.Ryy = num * U.Y * U.Y + 1.0;
			matrix4x.Ryz = num * U.Y * U.Z;
			matrix4x.Rzx = num * U.Z * U.X;
			matrix4x.Rzy = num * U.Z * U.Y;
			matrix4x.Rzz = num * U.Z * U.Z + 1.0;
			matrix4x.Sx = -num * num2 * U.X;
			matrix4x.Sy = -num * num2 * U.Y;
			matrix4x.Sz = -num * num2 * U.Z;
			matrix4x.Ss = 1.0;
			return Poi4MultMat4(poi4, matrix4x);
		}

		/// <summary>
		/// Mirrors in the plane through Q whose normal is Z × X after both are normalised. The
		/// normal is normalised too.
		/// </summary>
		public static Point4d Poi4MirrorByZd(Point4d poi4, Point4d Q, Point4d Z, Point4d X)
		{
			// If Z and X are parallel, the cross product is zero and the normal is NaN.
			Z = Poi4Standard(Z);
			X = Poi4Standard(X);
			Point4d normal = Poi4Standard(Poi4CrossProduct(Z, X));
			double num2 = 2.0;
			double num = GetPoi4Mult(Q, normal);
			// The matrix I − 2nnᵀ with offset 2(Q·n)n sends p to p − 2(p·n − Q·n)n. Example: Z =
			// (0,0,1) and X = (1,0,0) give n = (0,1,0); with Q = (0,1,0), p = (0,3,0,1) maps to
			// (0,−1,0,1).
			Matrix4x4 matrix4x = default(Matrix4x4);
			matrix4x.Rxx = -num2 * normal.X * normal.X + 1.0;
			matrix4x.Rxy = -num2 * normal.X * normal.Y;
			matrix4x.Rxz = -num2 * normal.X * normal.Z;
			matrix4x.Ryx = -num2 * normal.Y * normal.X;
			matrix4x.Ryy = -num2 * normal.Y * normal.Y + 1.0;
			matrix4x.Ryz = -num2 * normal.Y * normal.Z;
			matrix4x.Rzx = -num2 * normal.Z * normal.X;
			matrix4x.Rzy = -num2 * normal.Z * normal.Y;
			matrix4x.Rzz = -num2 * normal.Z * normal.Z + 1.0;
			matrix4x.Sx = num2 * num * normal.X;
			matrix4x.Sy = num2 * num * normal.Y;
			matrix4x.Sz = num2 * num * normal.Z;
			matrix4x.Ss = 1.0;
			return Poi4MultMat4(poi4, matrix4x);
		}

		/// <summary>
		/// Shear: p moves along K by tan(ang)·(p·U − Q·U), where the second factor is the signed
		/// distance from the plane through Q normal to U. K is not normalised, so its length scales
		/// the shift. Example: U = (0,0,1), K = (1,0,0), Q at origin, ang = 45 and p = (0,0,2,1)
		/// give about (2,0,2,1).
		/// </summary>
		public static Point4d Poi4Pattern(Point4d poi4, Point4d Q, Point4d U, Point4d K, double ang)
		{
			U = Poi4Standard(U);
			double num2 = Math.Tan(Math.PI * ang / 180.0);
			double num = GetPoi4Mult(Q, U);
			Matrix4x4 mat = default(Matrix4x4);
			mat.Rxx = num2 * U.X * K.X + 1.0;
			mat.Rxy = num2 * U.X * K.Y;
			mat.Rxz = num2 * U.X * K.Z;
			mat.Ryx = num2 * U.Y * K.X;
			mat.Ryy = num2 * U.Y * K.Y + 1.0;
			mat.Ryz = num2 * U.Y * K.Z;
			mat.Rzx = num2 * U.Z * K.X;
			mat.Rzy = num2 * U.Z * K.Y;
			mat.Rzz = num2 * U.Z * K.Z + 1.0;
			mat.Sx = 0.0 - num2 * num * K.X;
			mat.Sy = 0.0 - num2 * num * K.Y;
			mat.Sz = 0.0 - num2 * num * K.Z;
			mat.Ss = 1.0;
			return Poi4MultMat4(poi4, mat);
		}

		/// <summary>
		/// Orthogonal projection onto the plane through Q with normal U: p − (p·U − Q·U)U. Example:
		/// U = (0,0,1), Q = (0,0,5) and p = (1,2,9,1) give (1,2,5,1).
		/// </summary>
		public static Point4d Poi4ProjectorQu(Point4d poi4, Point4d Q, Point4d U)
		{
			U = Poi4Standard(U);
			double num = GetPoi4Mult(Q, U);
			Matrix4x4 matrix4x = default(Matrix4x4);
			matrix4x.Rxx = 0.0 - U.X * U.X + 1.0;
			matrix4x.Rxy = 0.0 - U.X * U.Y;
			matrix4x.Rxz = 0.0 - U.X * U.Z;
			matrix4x.Ryx = 0.0 - U.Y * U.X;
			matrix4x.Ryy = 0.0 - U.Y * U.Y + 1.0;
			matrix4x.Ryz = 0.0 - U.Y * U.Z;
			matrix4x.Rzx = 0.0 - U.Z * U.X;
			matrix4x.Rzy = 0.0 - U.Z * U.Y;
			matrix4x.Rzz = 0.0 - U.Z * U.Z + 1.0;
			matrix4x.Sx = num * U.X;
			matrix4x.Sy = num * U.Y;
			matrix4x.Sz = num * U.Z;
			matrix4x.Ss = 1.0;
			return Poi4MultMat4(poi4, matrix4x);
		}

		/// <summary>
		/// Oblique projection onto the same plane along direction W: p − ((p·U − Q·U)/(W·U))W. If W
		/// is parallel to the plane, W·U is zero and the division gives infinity or NaN.
		/// </summary>
		public static Point4d Poi4ProjectorSlan(Point4d poi4, Point4d Q, Point4d U, Point4d W)
		{
			U = Poi4Standard(U);
			W = Poi4Standard(W);
			double num = GetPoi4Mult(W, U);
			double num3 = GetPoi4Mult(Q, U);
			// Dividing by W·U here folds that factor into the matrix. Example: U = (0,0,1), W
			// along (1,0,1) and Q at origin give wx = wz = 1, so p = (0,0,2,1) maps to (−2,0,0,1).
			double wx = W.X / num;
			double wy = W.Y / num;
			double wz = W.Z / num;
			Matrix4x4 mat = default(Matrix4x4);
			mat.Rxx = 0.0 - U.X * wx + 1.0;
			mat.Rxy = 0.0 - U.X * wy;
			mat.Rxz = 0.0 - U.X * wz;
			mat.Ryx = 0.0 - U.Y * wx;
			mat.Ryy = 0.0 - U.Y * wy + 1.0;
			mat.Ryz = 0.0 - U.Y * wz;
			mat.Rzx = 0.0 - U.Z * wx;
			mat.Rzy = 0.0 - U.Z * wy;
			mat.Rzz = 0.0 - U.Z * wz + 1.0;
			mat.Sx = num3 * wx;
			mat.Sy = num3 * wy;
			mat.Sz = num3 * wz;
			mat.Ss = 1.0;
			return Poi4MultMat4(poi4, mat);
		}

		/// <summary>
		/// Central projection from S onto the plane through Q with normal U. The matrix yields the
		/// numerator ((S − Q)·U)p − (p·U − Q·U)S and W = S·U − p·U, which Poi4MultMat4ForPers
		/// divides out.
		/// </summary>
		public static Point4d Poi4ProjectorPers(Point4d poi4, Point4d Q, Point4d U, Point4d S)
		{
			U = Poi4Standard(U);
			double num = GetPoi4Mult(Poi4SubPoi4(S, Q), U);
			double num2 = GetPoi4Mult(Q, U);
			// Example: U = (0,0,1), Q at origin, S = (0,0,10) and p = (1,0,5,1) give numerator
			// (10,0,0) and W = 5, so the result is (2,0,0,1), where the line from S through p
			// meets z = 0. Points with p·U equal to S·U give W = 0.
			Matrix4x4 mat = default(Matrix4x4);
			mat.Rxx = 0.0 - U.X * S.X + num;
			mat.Rxy = 0.0 - U.X * S.Y;
			mat.Rxz = 0.0 - U.X * S.Z;
			mat.Xt = 0.0 - U.X;
			mat.Ryx = 0.0 - U.Y * S.X;
			mat.Ryy = 0.0 - U.Y * S.Y + num;
			mat.Ryz = 0.0 - U.Y * S.Z;
			mat.Yt = 0.0 - U.Y;
			mat.Rzx = 0.0 - U.Z * S.X;
			mat.Rzy = 0.0 - U.Z * S.Y;
			mat.Rzz = 0.0 - U.Z * S.Z + num;
			mat.Zt = 0.0 - U.Z;
			mat.Sx = num2 * S.X;
			mat.Sy = num2 * S.Y;
			mat.Sz = num2 * S.Z;
			mat.Ss = GetPoi4Mult(S, U);
			return Poi4MultMat4ForPers(poi4, mat);
		}
	}
}
