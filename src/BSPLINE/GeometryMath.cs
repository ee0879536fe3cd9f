/*
 * Point, vector and transform math in homogeneous coordinates for the NX Point4d, Vector3d,
 * Matrix3x3 and Matrix4 values. Points are treated as row vectors multiplied by a Matrix4: the
 * Sx/Sy/Sz row carries translation, and the Xt/Yt/Zt/Ss column produces the output W. Each
 * transform method builds one such matrix and passes it to TransformPoint4, or to
 * MultiplyPoint4ByPerspectiveObject for perspective. A point with W = 1 picks up translation,
 * while a direction with W = 0 does not. The class keeps no state, and a zero length or zero
 * denominator gives NaN or infinity rather than an exception.
 */
#pragma warning disable
using System;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;

namespace BSPLINE
{
	/// <summary>
	/// Holds only static members and no fields; being abstract, it cannot be instantiated directly.
	/// </summary>
	public abstract class GeometryMath
	{
		/// <summary>
		/// Row vector times matrix, so row Sx/Sy/Sz is added in proportion to W. Example: (1,2,3,1)
		/// with identity rotation, S row (10,0,0) and Ss = 1 gives (11,2,3,1).
		/// </summary>
		public static Point4d Poi4MultMat4(Point4d poi4, Matrix4 mat4)
		{
			Point4d result = default(Point4d);
			result.W = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss;
			result.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx;
			result.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy;
			result.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz;
			return result;
		}

		/// <summary>
		/// Same product as Poi4MultMat4, but X, Y and Z are divided by the computed weight and W is
		/// reset to 1. A weight of zero yields infinity or NaN.
		/// </summary>
		public static Point4d Poi4MultMat4ForPers(Point4d poi4, Matrix4 mat4)
		{
			Point4d result = default(Point4d);
			double run = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss;
			result.X = (poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx) / run;
			result.Y = (poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy) / run;
			result.Z = (poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz) / run;
			result.W = 1.0;
			return result;
		}

		/// <summary>
		/// Builds the skew matrix of poi2 so that the row product gives poi1 × poi2. Every
		/// fourth-column entry and Ss are zero, so the result has W = 0 and neither input W has any
		/// effect.
		/// </summary>
		public static Point4d Poi4CrossProduct(Point4d poi1, Point4d poi2)
		{
			Matrix4 mat4 = new Matrix4
			{
				Rxx = 0.0,
				Rxy = 0.0 - poi2.Z,
				Rxz = poi2.Y,
				Xt = 0.0,
				Ryx = poi2.Z,
				Ryy = 0.0,
				Ryz = 0.0 - poi2.X,
				Yt = 0.0,
				Rzx = 0.0 - poi2.Y,
				Rzy = poi2.X,
				Rzz = 0.0,
				Zt = 0.0,
				Sx = 0.0,
				Sy = 0.0,
				Sz = 0.0,
				Ss = 0.0
			};
			Point4d poi3 = TransformPoint4(poi1, mat4);
			return poi3;
		}

		/// <summary>
		/// Dot product of X, Y and Z only; W is ignored, so points and directions can be mixed.
		/// </summary>
		public static double GetPoi4Mult(Point4d poi1, Point4d poi2)
		{
			double result = poi1.X * poi2.X + poi1.Y * poi2.Y + poi1.Z * poi2.Z;
			return result;
		}

		/// <summary>
		/// Scales X, Y and Z to unit length and sets W to 0, making the result a direction. A
		/// zero-length input gives NaN components.
		/// </summary>
		public static Point4d Poi4Standard(Point4d poi)
		{
			Point4d result = default(Point4d);
			double value = Power(poi.X, 2.0) + Power(poi.Y, 2.0) + Power(poi.Z, 2.0);
			double length = System.Math.Sqrt(value);
			poi.X /= length;
			poi.Y /= length;
			poi.Z /= length;
			poi.W = 0.0;
			result = poi;
			return result;
		}

		/// <summary>
		/// All four components are added, so W adds too: a point (W = 1) plus a direction (W = 0)
		/// stays a point.
		/// </summary>
		public static Point4d Poi4AddPoi4(Point4d poi1, Point4d poi2)
		{
			Point4d poi3 = default(Point4d);
			poi3.X = poi1.X + poi2.X;
			poi3.Y = poi1.Y + poi2.Y;
			poi3.Z = poi1.Z + poi2.Z;
			poi3.W = poi1.W + poi2.W;
			return poi3;
		}

		/// <summary>
		/// W is subtracted too, so point minus point (1 − 1) gives a direction with W = 0.
		/// </summary>
		public static Point4d Poi4SubPoi4(Point4d poi1, Point4d poi2)
		{
			Point4d poi3 = default(Point4d);
			poi3.X = poi1.X - poi2.X;
			poi3.Y = poi1.Y - poi2.Y;
			poi3.Z = poi1.Z - poi2.Z;
			poi3.W = poi1.W - poi2.W;
			return poi3;
		}

		/// <summary>
		/// The result's W is left at its default of zero rather than taken from poi4.
		/// </summary>
		public static Point4d Poi4AddVec(Point4d poi4, Vector3d vec)
		{
			Point4d poi42 = default(Point4d);
			poi42.X = poi4.X + vec.X;
			poi42.Y = poi4.Y + vec.Y;
			poi42.Z = poi4.Z + vec.Z;
			return poi42;
		}

		/// <summary>
		/// W = 1 so the result is moved by the translation row of any Matrix4 it is multiplied by.
		/// </summary>
		public static Point4d Poi4GetFromPoi3(Point3d poi)
		{
			Point4d poi2 = default(Point4d);
			poi2.X = poi.X;
			poi2.Y = poi.Y;
			poi2.Z = poi.Z;
			poi2.W = 1.0;
			return poi2;
		}

		public static Point3d Poi3GetFromPoi4(Point4d poi)
		{
			Point3d poi2 = default(Point3d);
			poi2.X = poi.X;
			poi2.Y = poi.Y;
			poi2.Z = poi.Z;
			return poi2;
		}

		/// <summary>
		/// W = 0 so translation rows leave this direction unchanged.
		/// </summary>
		public static Point4d PoiGet4FromVec(Vector3d vec)
		{
			Point4d poi = default(Point4d);
			poi.X = vec.X;
			poi.Y = vec.Y;
			poi.Z = vec.Z;
			poi.W = 0.0;
			return poi;
		}

		public static Vector3d VecGetFromPoi4(Point4d poi)
		{
			Vector3d vector = default(Vector3d);
			vector.X = poi.X;
			vector.Y = poi.Y;
			vector.Z = poi.Z;
			return vector;
		}

		/// <summary>
		/// Computes str − end, which points from end toward str. Example: str (3,0,0) and end
		/// (1,0,0) give (2,0,0).
		/// </summary>
		public static Vector3d VecGetFromPoiToPoi(Point3d str, Point3d end)
		{
			Vector3d vector = new Vector3d(str.X - end.X, str.Y - end.Y, str.Z - end.Z);
			return vector;
		}

		/// <summary>
		/// Row vector times matrix: each output component combines the matching column of mat3.
		/// </summary>
		public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
		{
			Vector3d vector = default(Vector3d);
			vector.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
			vector.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
			vector.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;
			return vector;
		}

		public static double VecMultVec(Vector3d vec1, Vector3d vec2)
		{
			double result = 0.0;
			double tmp = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
			result = tmp;
			return result;
		}

		public static Vector3d VecMultDou(Vector3d vec1, double n)
		{
			Vector3d vector = default(Vector3d);
			vector.X = vec1.X * n;
			vector.Y = vec1.Y * n;
			vector.Z = vec1.Z * n;
			return vector;
		}

		public static Vector3d VecAddVec(Vector3d vec1, Vector3d vec2)
		{
			Vector3d vector = default(Vector3d);
			vector.X = vec1.X + vec2.X;
			vector.Y = vec1.Y + vec2.Y;
			vector.Z = vec1.Z + vec2.Z;
			return vector;
		}

		public static Vector3d VecSubVec(Vector3d vec1, Vector3d vec2)
		{
			Vector3d vector = default(Vector3d);
			vector.X = vec1.X - vec2.X;
			vector.Y = vec1.Y - vec2.Y;
			vector.Z = vec1.Z - vec2.Z;
			return vector;
		}

		/// <summary>
		/// Skew matrix of vec2 applied as a row product gives vec1 × vec2. Example: (1,0,0) ×
		/// (0,1,0) gives (0,0,1).
		/// </summary>
		public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
		{
			Matrix3x3 a3m = default(Matrix3x3);
			a3m.Xx = 0.0;
			a3m.Xy = 0.0 - vec2.Z;
			a3m.Xz = vec2.Y;
			a3m.Yx = vec2.Z;
			a3m.Yy = 0.0;
			a3m.Yz = 0.0 - vec2.X;
			a3m.Zx = 0.0 - vec2.Y;
			a3m.Zy = vec2.X;
			a3m.Zz = 0.0;
			Vector3d a3v = MultiplyVectorByMatrix(vec1, a3m);
			return a3v;
		}

		/// <summary>
		/// Scalar triple product (vec1 × vec2) · vec3. It is zero when the three vectors are
		/// coplanar, and its sign follows their handedness.
		/// </summary>
		public static double VecMixedProduct(Vector3d vec1, Vector3d vec2, Vector3d vec3)
		{
			double result2 = 0.0;
			Vector3d a3d = CrossVectors(vec1, vec2);
			result2 = DotVectors(a3d, vec3);
			return result2;
		}

		/// <summary>
		/// Euclidean length of the vector.
		/// </summary>
		public static double VecMolHei(Vector3d vec)
		{
			double result = 0.0;
			double tmp = Power(vec.X, 2.0) + Power(vec.Y, 2.0) + Power(vec.Z, 2.0);
			tmp = SquareRoot(tmp);
			result = tmp;
			return result;
		}

		/// <summary>
		/// Computes (vec1 × vec2) × vec3; changing the grouping changes the result.
		/// </summary>
		public static Vector3d VecDoubleCross(Vector3d vec1, Vector3d vec2, Vector3d vec3)
		{
			Vector3d vector = CrossVectors(vec1, vec2);
			Vector3d vector2 = VecCrossVec(vector, vec3);
			return vector2;
		}

		/// <summary>
		/// Zero-length input gives NaN components.
		/// </summary>
		public static Vector3d VecStandard(Vector3d vec)
		{
			Vector3d result = default(Vector3d);
			double value = Power(vec.X, 2.0) + Power(vec.Y, 2.0) + Power(vec.Z, 2.0);
			double length = SquareRoot(value);
			vec.X /= length;
			vec.Y /= length;
			vec.Z /= length;
			result = vec;
			return result;
		}

		public static Vector3d VecFall(Vector3d vec)
		{
			Vector3d result = default(Vector3d);
			vec.X = 0.0 - vec.X;
			vec.Y = 0.0 - vec.Y;
			vec.Z = 0.0 - vec.Z;
			result = vec;
			return result;
		}

		/// <summary>
		/// Maps pm to a quarter turn in one coordinate plane. pm 1 gives (−y, x, z), so (1,0,0)
		/// becomes (0,1,0). pm 2 gives (−z, y, x) and pm 3 gives (x, −z, y). Any other pm returns
		/// the zero vector.
		/// </summary>
		public static Vector3d VecPerp2D(Vector3d vec, int pm)
		{
			Vector3d a3v = default(Vector3d);
			Matrix3x3 a3m = default(Matrix3x3);
			a3m.Xx = 0.0;
			a3m.Xy = 1.0;
			a3m.Xz = 0.0;
			a3m.Yx = -1.0;
			a3m.Yy = 0.0;
			a3m.Yz = 0.0;
			a3m.Zx = 0.0;
			a3m.Zy = 0.0;
			a3m.Zz = 1.0;
			Matrix3x3 a3m2 = default(Matrix3x3);
			a3m2.Xx = 1.0;
			a3m2.Xy = 0.0;
			a3m2.Xz = 0.0;
			a3m2.Yx = 0.0;
			a3m2.Yy = 0.0;
			a3m2.Yz = 1.0;
			a3m2.Zx = 0.0;
			a3m2.Zy = -1.0;
			a3m2.Zz = 0.0;
			Matrix3x3 a3m3 = default(Matrix3x3);
			a3m3.Xx = 0.0;
			a3m3.Xy = 0.0;
			a3m3.Xz = 1.0;
			a3m3.Yx = 0.0;
			a3m3.Yy = 1.0;
			a3m3.Yz = 0.0;
			a3m3.Zx = -1.0;
			a3m3.Zy = 0.0;
			a3m3.Zz = 0.0;
			switch (pm)
			{
			case 1:
				a3v = VecMultMat3(vec, a3m);
				break;
			case 2:
				a3v = VecMultMat3(vec, a3m3);
				break;
			case 3:
				a3v = MultiplyVectorByMatrix(vec, a3m2);
				break;
			}
			Vector3d a3v2 = a3v;
			return a3v2;
		}

		/// <summary>
		/// Negating v × c after normalizing gives the unit vector c × v. Parallel or zero inputs
		/// give NaN.
		/// </summary>
		public static Vector3d VecPerp3D(Vector3d v, Vector3d c)
		{
			c = VecCrossVec(v, c);
			c = NormalizeVectorHelper(c);
			c = NegateVectorHelper(c);
			Vector3d result = default(Vector3d);
			result = c;
			return result;
		}

		/// <summary>
		/// Cramer's rule over the three frame vectors a, b and c taken from mat3. If v = x·a + y·b
		/// + z·c, the result is (x, y, z) multiplied by the triple product [a, b, c]. It equals the
		/// plain coordinates only when that product is 1, as in a right-handed orthonormal frame.
		/// </summary>
		public static Vector3d VecDecomposition(Vector3d v, Matrix3x3 mat3)
		{
			Vector3d vector = default(Vector3d);
			Vector3d vector2 = GetMatrixXVector(mat3);
			Vector3d vector3 = GetMatrixYVector(mat3);
			Vector3d vector4 = GetMatrixZVector(mat3);
			vector.X = MixedProductHelper(v, vector3, vector4);
			vector.Y = MixedProductHelper(vector2, v, vector4);
			vector.Z = MixedProductHelper(vector2, vector3, v);
			return vector;
		}

		/// <summary>
		/// Identity rotation with u in the translation row, so the result is p + u·W. Directions
		/// with W = 0 are returned unchanged, and W itself is preserved.
		/// </summary>
		public static Point4d Poi4Translation(Point4d poi4, Vector3d u)
		{
			Matrix4 mat4 = default(Matrix4);
			mat4.Rxx = 1.0;
			mat4.Rxy = 0.0;
			mat4.Rxz = 0.0;
			mat4.Xt = 0.0;
			mat4.Ryx = 0.0;
			mat4.Ryy = 1.0;
			mat4.Ryz = 0.0;
			mat4.Yt = 0.0;
			mat4.Rzx = 0.0;
			mat4.Rzy = 0.0;
			mat4.Rzz = 1.0;
			mat4.Zt = 0.0;
			mat4.Sx = u.X;
			mat4.Sy = u.Y;
			mat4.Sz = u.Z;
			mat4.Ss = 1.0;
			Point4d result = Poi4MultMat4(poi4, mat4);
			return result;
		}

		/// <summary>
		/// The angle is in degrees and is converted to radians. This gives x' = x·cos − y·sin and
		/// y' = x·sin + y·cos, a counterclockwise turn about +Z. Example: (1,0,0) at 90° becomes
		/// about (0,1,0), with rounding near 1e-16.
		/// </summary>
		public static Point4d Poi4RotateByZ(Point4d poi4, double ang)
		{
			Matrix4 mat4 = default(Matrix4);
			double a = 3.141592653589793 * ang / 180.0;
			mat4.Rxx = Cosine(a);
			mat4.Rxy = System.Math.Sin(a);
			mat4.Rxz = 0.0;
			mat4.Xt = 0.0;
			mat4.Ryx = -Sine(a);
			mat4.Ryy = Cosine(a);
			mat4.Ryz = 0.0;
			mat4.Yt = 0.0;
			mat4.Rzx = 0.0;
			mat4.Rzy = 0.0;
			mat4.Rzz = 1.0;
			mat4.Zt = 0.0;
			mat4.Sx = 0.0;
			mat4.Sy = 0.0;
			mat4.Sz = 0.0;
			mat4.Ss = 1.0;
			Point4d poi = TransformPoint4(poi4, mat4);
			return poi;
		}

		/// <summary>
		/// Counterclockwise about +X: y' = y·cos − z·sin and z' = y·sin + z·cos. Example: (0,1,0)
		/// at 90° becomes about (0,0,1).
		/// </summary>
		public static Point4d Poi4RotateByX(Point4d poi4, double ang)
		{
			Matrix4 mat4 = default(Matrix4);
			mat4.Rxx = 1.0;
			mat4.Rxy = 0.0;
			mat4.Rxz = 0.0;
			mat4.Xt = 0.0;
			mat4.Ryx = 0.0;
			mat4.Ryy = Cosine(3.141592653589793 * ang / 180.0);
			mat4.Ryz = Sine(3.141592653589793 * ang / 180.0);
			mat4.Yt = 0.0;
			mat4.Rzx = 0.0;
			mat4.Rzy = 0.0 - Sine(3.141592653589793 * ang / 180.0);
			mat4.Rzz = System.Math.Cos(3.141592653589793 * ang / 180.0);
			mat4.Zt = 0.0;
			mat4.Sx = 0.0;
			mat4.Sy = 0.0;
			mat4.Sz = 0.0;
			mat4.Ss = 1.0;
			Point4d poi = Poi4MultMat4(poi4, mat4);
			return poi;
		}

		/// <summary>
		/// Counterclockwise about +Y: x' = x·cos + z·sin and z' = −x·sin + z·cos. Example: (1,0,0)
		/// at 90° becomes about (0,0,−1).
		/// </summary>
		public static Point4d Poi4RotateByY(Point4d poi4, double ang)
		{
			double a = Cosine(3.141592653589793 * ang / 180.0);
			double sin = Sine(3.141592653589793 * ang / 180.0);
			Matrix4 mat4 = new Matrix4
			{
				Rxx = a,
				Rxy = 0.0,
				Rxz = 0.0 - sin,
				Xt = 0.0,
				Ryx = 0.0,
				Ryy = 1.0,
				Ryz = 0.0,
				Yt = 0.0,
				Rzx = sin,
				Rzy = 0.0,
				Rzz = a,
				Zt = 0.0,
				Sx = 0.0,
				Sy = 0.0,
				Sz = 0.0,
				Ss = 1.0
			};
			Point4d poi3 = TransformPoint4(poi4, mat4);
			return poi3;
		}

		/// <summary>
		/// Rotates about the axis k through Q, using a Rodrigues matrix written for row vectors.
		/// The point is shifted by −Q, keeping its own W, and rotated. The translation row then
		/// adds Q − Origin, so the result is relative to Origin. Example: p (2,0,0,1), Q (1,0,0),
		/// Origin at zero, k = +Z and 90° give (1,1,0,1). k is normalized first, so a zero k gives
		/// NaN.
		/// </summary>
		public static Point4d Poi4RotateAny(Point4d poi4, Point4d Q, Point4d Origin, Vector3d k, double ang)
		{
			k = VecStandard(k);
			double a = Cosine(3.141592653589793 * ang / 180.0);
			double b = Sine(3.141592653589793 * ang / 180.0);
			Point4d point4d = SubtractPointsHelper(poi4, Q);
			point4d.W = poi4.W;
			Point4d point4d2 = SubtractPointsHelper(Q, Origin);
			double arg = 1.0 - a;
			double f = arg * k.X;
			double f2 = arg * k.Y;
			double f3 = arg * k.Z;
			double z = b * k.X;
			double x = b * k.Y;
			double y = b * k.Z;
			Matrix4 mat4 = new Matrix4
			{
				Rxx = a + f * k.X,
				Rxy = f * k.Y + y,
				Rxz = f * k.Z - x,
				Xt = 0.0,
				Ryx = f2 * k.X - y,
				Ryy = a + f2 * k.Y,
				Ryz = f2 * k.Z + z,
				Yt = 0.0,
				Rzx = f3 * k.X + x,
				Rzy = f3 * k.Y - z,
				Rzz = a + f3 * k.Z,
				Sx = point4d2.X,
				Sy = point4d2.Y,
				Sz = point4d2.Z,
				Ss = 1.0
			};
			Point4d result = TransformPoint4(point4d, mat4);
			return result;
		}

		/// <summary>
		/// Uniform scale about Q: the result is s·p + (1 − s)·Q·W. Example: p = 3, Q = 1 and s = 2
		/// on X give 5, which is Q + 2·(p − Q). Q.W is not used.
		/// </summary>
		public static Point4d Poi4Scale(Point4d poi4, Point4d Q, double s)
		{
			Matrix4 mat4 = new Matrix4
			{
				Rxx = s,
				Rxy = 0.0,
				Rxz = 0.0,
				Xt = 0.0,
				Ryx = 0.0,
				Ryy = s,
				Ryz = 0.0,
				Yt = 0.0,
				Rzx = 0.0,
				Rzy = 0.0,
				Rzz = s,
				Zt = 0.0,
				Sx = (1.0 - s) * Q.X,
				Sy = (1.0 - s) * Q.Y,
				Sz = (1.0 - s) * Q.Z,
				Ss = 1.0
			};
			Point4d poi = TransformPoint4(poi4, mat4);
			Point4d result = default(Point4d);
			result = poi;
			return result;
		}

		/// <summary>
		/// Scales only the component along unit U, measured from the plane through Q with normal U:
		/// p + (s − 1)·((p·U) − (Q·U))·U. Example: U = +Z, Q at z = 1, p at z = 3 and s = 2 give z
		/// = 5.
		/// </summary>
		public static Point4d Poi4ScaleNu(Point4d poi4, Point4d Q, Point4d U, double s)
		{
			U = NormalizePointHelper(U);
			double arg = s - 1.0;
			double scalarValue = PointDotHelper(Q, U);
			Matrix4 mat4 = new Matrix4
			{
				Rxx = arg * U.X * U.X + 1.0,
				Rxy = arg * U.X * U.Y,
				Rxz = arg * U.X * U.Z,
				Xt = 0.0,
				Ryx = arg * U.Y * U.X,
				Ryy = arg * U.Y * U.Y + 1.0,
				Ryz = arg * U.Y * U.Z,
				Yt = 0.0,
				Rzx = arg * U.Z * U.X,
				Rzy = arg * U.Z * U.Y,
				Rzz = arg * U.Z * U.Z + 1.0,
				Zt = 0.0,
				Sx = 0.0 - arg * scalarValue * U.X,
				Sy = 0.0 - arg * scalarValue * U.Y,
				Sz = 0.0 - arg * scalarValue * U.Z,
				Ss = 1.0
			};
			Point4d poi = TransformPoint4(poi4, mat4);
			Point4d result = default(Point4d);
			result = poi;
			return result;
		}

		/// <summary>
		/// The plane normal n is the normalized Z × X, so the mirror plane passes through Q and
		/// contains both Z and X. The result is p − 2·((p·n) − (Q·n))·n. Example: Z = +Z, X = +X
		/// gives n = +Y; with Q at y = 2, y = 5 maps to −1. Parallel Z and X give NaN.
		/// </summary>
		public static Point4d Poi4MirrorByZd(Point4d poi4, Point4d Q, Point4d Z, Point4d X)
		{
			Z = Poi4Standard(Z);
			X = NormalizePointHelper(X);
			Point4d a4d = Poi4Standard(PointCrossHelper(Z, X));
			double num = 2.0;
			double scalarValue = GetPoi4Mult(Q, a4d);
			Matrix4 mat4 = new Matrix4
			{
				Rxx = 0.0 - num * a4d.X * a4d.X + 1.0,
				Rxy = 0.0 - num * a4d.X * a4d.Y,
				Rxz = 0.0 - num * a4d.X * a4d.Z,
				Xt = 0.0,
				Ryx = 0.0 - num * a4d.Y * a4d.X,
				Ryy = 0.0 - num * a4d.Y * a4d.Y + 1.0,
				Ryz = 0.0 - num * a4d.Y * a4d.Z,
				Yt = 0.0,
				Rzx = 0.0 - num * a4d.Z * a4d.X,
				Rzy = 0.0 - num * a4d.Z * a4d.Y,
				Rzz = 0.0 - num * a4d.Z * a4d.Z + 1.0,
				Zt = 0.0,
				Sx = num * scalarValue * a4d.X,
				Sy = num * scalarValue * a4d.Y,
				Sz = num * scalarValue * a4d.Z,
				Ss = 1.0
			};
			Point4d poi = TransformPoint4(poi4, mat4);
			Point4d result = default(Point4d);
			result = poi;
			return result;
		}

		/// <summary>
		/// Shear: p + tan(ang)·((p·U) − (Q·U))·K, so points move along K in proportion to their
		/// distance from the plane through Q with normal U. U is normalized but K is not. Example:
		/// U = +Z, K = +X, Q at the origin and 45° map (0,0,2) to about (2,0,2).
		/// </summary>
		public static Point4d Poi4Pattern(Point4d poi4, Point4d Q, Point4d U, Point4d K, double ang)
		{
			U = Poi4Standard(U);
			double arg = Tangent(3.141592653589793 * ang / 180.0);
			double scalarValue = PointDotHelper(Q, U);
			Matrix4 mat4 = new Matrix4
			{
				Rxx = arg * U.X * K.X + 1.0,
				Rxy = arg * U.X * K.Y,
				Rxz = arg * U.X * K.Z,
				Xt = 0.0,
				Ryx = arg * U.Y * K.X,
				Ryy = arg * U.Y * K.Y + 1.0,
				Ryz = arg * U.Y * K.Z,
				Yt = 0.0,
				Rzx = arg * U.Z * K.X,
				Rzy = arg * U.Z * K.Y,
				Rzz = arg * U.Z * K.Z + 1.0,
				Zt = 0.0,
				Sx = 0.0 - arg * scalarValue * K.X,
				Sy = 0.0 - arg * scalarValue * K.Y,
				Sz = 0.0 - arg * scalarValue * K.Z,
				Ss = 1.0
			};
			Point4d poi = TransformPoint4(poi4, mat4);
			Point4d result = default(Point4d);
			result = poi;
			return result;
		}

		/// <summary>
		/// Orthogonal projection onto the plane through Q with normal U: p − ((p·U) − (Q·U))·U.
		/// Example: U = +Z and Q at z = 1 map (3,4,5) to (3,4,1).
		/// </summary>
		public static Point4d Poi4ProjectorQu(Point4d poi4, Point4d Q, Point4d U)
		{
			U = NormalizePointHelper(U);
			double scalarValue = PointDotHelper(Q, U);
			Matrix4 mat4 = new Matrix4
			{
				Rxx = 0.0 - U.X * U.X + 1.0,
				Rxy = 0.0 - U.X * U.Y,
				Rxz = 0.0 - U.X * U.Z,
				Xt = 0.0,
				Ryx = 0.0 - U.Y * U.X,
				Ryy = 0.0 - U.Y * U.Y + 1.0,
				Ryz = 0.0 - U.Y * U.Z,
				Yt = 0.0,
				Rzx = 0.0 - U.Z * U.X,
				Rzy = 0.0 - U.Z * U.Y,
				Rzz = 0.0 - U.Z * U.Z + 1.0,
				Zt = 0.0,
				Sx = scalarValue * U.X,
				Sy = scalarValue * U.Y,
				Sz = scalarValue * U.Z,
				Ss = 1.0
			};
			Point4d poi = TransformPoint4(poi4, mat4);
			return poi;
		}

		/// <summary>
		/// Oblique projection along W onto the plane through Q with normal U: p − ((p·U) −
		/// (Q·U))/(W·U)·W. Example: U = +Z, Q at the origin and W along (1,0,1) map (0,0,2) to
		/// (−2,0,0). If W·U = 0, the division gives infinity or NaN.
		/// </summary>
		public static Point4d Poi4ProjectorSlan(Point4d poi4, Point4d Q, Point4d U, Point4d W)
		{
			U = NormalizePointHelper(U);
			W = NormalizePointHelper(W);
			double denominator = PointDotHelper(W, U);
			double scalarValue = GetPoi4Mult(Q, U);
			double num = W.X / denominator;
			double num2 = W.Y / denominator;
			double num3 = W.Z / denominator;
			Matrix4 mat4 = new Matrix4
			{
				Rxx = 0.0 - U.X * num + 1.0,
				Rxy = 0.0 - U.X * num2,
				Rxz = 0.0 - U.X * num3,
				Xt = 0.0,
				Ryx = 0.0 - U.Y * num,
				Ryy = 0.0 - U.Y * num2 + 1.0,
				Ryz = 0.0 - U.Y * num3,
				Yt = 0.0,
				Rzx = 0.0 - U.Z * num,
				Rzy = 0.0 - U.Z * num2,
				Rzz = 0.0 - U.Z * num3 + 1.0,
				Zt = 0.0,
				Sx = scalarValue * num,
				Sy = scalarValue * num2,
				Sz = scalarValue * num3,
				Ss = 1.0
			};
			Point4d poi2 = TransformPoint4(poi4, mat4);
			Point4d result = default(Point4d);
			result = poi2;
			return result;
		}

		/// <summary>
		/// Central projection from the eye S onto the plane through Q with normal U. With d = (S −
		/// Q)·U, the result is (d·p − ((p·U) − (Q·U))·S) / ((S·U) − (p·U)), produced by the W
		/// division. Example: U = +Z, Q at the origin, S (0,0,10) and p (1,0,5) give (2,0,0).
		/// Points level with S along U make the weight zero.
		/// </summary>
		public static Point4d Poi4ProjectorPers(Point4d poi4, Point4d Q, Point4d U, Point4d S)
		{
			U = NormalizePointHelper(U);
			double distance = GetPoi4Mult(SubtractPointsHelper(S, Q), U);
			double scalarValue = PointDotHelper(Q, U);
			Point4d poi = MultiplyPoint4ByPerspectiveObject(poi4, new Matrix4
			{
				Rxx = 0.0 - U.X * S.X + distance,
				Rxy = 0.0 - U.X * S.Y,
				Rxz = 0.0 - U.X * S.Z,
				Xt = 0.0 - U.X,
				Ryx = 0.0 - U.Y * S.X,
				Ryy = 0.0 - U.Y * S.Y + distance,
				Ryz = 0.0 - U.Y * S.Z,
				Yt = 0.0 - U.Y,
				Rzx = 0.0 - U.Z * S.X,
				Rzy = 0.0 - U.Z * S.Y,
				Rzz = 0.0 - U.Z * S.Z + distance,
				Zt = 0.0 - U.Z,
				Sx = scalarValue * S.X,
				Sy = scalarValue * S.Y,
				Sz = scalarValue * S.Z,
				Ss = GetPoi4Mult(S, U)
			});
			return poi;
		}

		/// <summary>
		/// Takes object and casts back, so passing anything other than a Matrix4 throws
		/// InvalidCastException.
		/// </summary>
		internal static Point4d TransformPoint4(Point4d poi4, object a)
		{
			return GeometryMath.Poi4MultMat4(poi4, (Matrix4)a);
		}

		/// <summary>
		/// Helpers from here on forward to System.Math or to the public methods above without
		/// adding any checks.
		/// </summary>
		internal static double Power(double a, double b)
		{
			return System.Math.Pow(a, b);
		}

		internal static Vector3d MultiplyVectorByMatrix(Vector3d vec3, Matrix3x3 mat3)
		{
			return GeometryMath.VecMultMat3(vec3, mat3);
		}

		internal static Vector3d CrossVectors(Vector3d vec1, Vector3d vec2)
		{
			return GeometryMath.VecCrossVec(vec1, vec2);
		}

		internal static double DotVectors(Vector3d vec1, Vector3d vec2)
		{
			return GeometryMath.VecMultVec(vec1, vec2);
		}

		internal static double SquareRoot(double a)
		{
			return System.Math.Sqrt(a);
		}

		internal static Vector3d NormalizeVectorHelper(Vector3d vec)
		{
			return GeometryMath.VecStandard(vec);
		}

		internal static Vector3d NegateVectorHelper(Vector3d vec)
		{
			return GeometryMath.VecFall(vec);
		}

		/// <summary>
		/// VecDecomposition reads these three as its frame vectors; their values come from
		/// MatrixRowExtensions.
		/// </summary>
		internal static Vector3d GetMatrixYVector(Matrix3x3 mat3)
		{
			return MatrixRowExtensions.RowY(mat3);
		}

		internal static Vector3d GetMatrixZVector(Matrix3x3 mat3)
		{
			return MatrixRowExtensions.Zvec(mat3);
		}

		internal static double MixedProductHelper(Vector3d vec1, Vector3d vec2, Vector3d vec3)
		{
			return GeometryMath.VecMixedProduct(vec1, vec2, vec3);
		}

		internal static Vector3d GetMatrixXVector(Matrix3x3 mat3)
		{
			return MatrixRowExtensions.Xvec(mat3);
		}

		internal static double Cosine(double a)
		{
			return System.Math.Cos(a);
		}

		internal static double Sine(double a)
		{
			return System.Math.Sin(a);
		}

		internal static Point4d SubtractPointsHelper(Point4d poi1, Point4d poi2)
		{
			return GeometryMath.Poi4SubPoi4(poi1, poi2);
		}

		internal static Point4d NormalizePointHelper(Point4d poi)
		{
			return GeometryMath.Poi4Standard(poi);
		}

		internal static double PointDotHelper(Point4d poi1, Point4d poi2)
		{
			return GeometryMath.GetPoi4Mult(poi1, poi2);
		}

		internal static Point4d PointCrossHelper(Point4d poi1, Point4d poi2)
		{
			return GeometryMath.Poi4CrossProduct(poi1, poi2);
		}

		internal static double Tangent(double a)
		{
			return System.Math.Tan(a);
		}

		/// <summary>
		/// Casts to Matrix4 like TransformPoint4, then applies the perspective division of
		/// Poi4MultMat4ForPers.
		/// </summary>
		internal static Point4d MultiplyPoint4ByPerspectiveObject(Point4d poi4, object a)
		{
			return GeometryMath.Poi4MultMat4ForPers(poi4, (Matrix4)a);
		}
	}
}
