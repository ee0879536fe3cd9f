/*
 * Converts points between NX coordinate systems and builds 4x4 transforms for the same
 * conversions. Each matrix stores the three axis directions in its rotation part and the offset in
 * Sx, Sy and Sz, and CysPoi3MultMat4 applies it as p·R + S. The direct point methods give the same
 * results as applying the matching matrix. For example, CysGetPoiAbsFromCyc with
 * CysGetMat4McsToAbs, and CysGetRelPointFromCyc with GetMat4AbsToMcs. Orientation rows are read as
 * unit axis vectors in absolute space.
 */
using System;
using NXOpen;

namespace BSPLINE
{
	public abstract class CoordinateSystemUtils
	{
		/// <summary>
		/// CoordinateSystem is a class, so the NX object passed in is changed in place and the same
		/// reference is returned.
		/// </summary>
		public static CoordinateSystem CysMoveCent(CoordinateSystem coor, Point3d newcent)
		{
			coor.Origin = newcent;
			return coor;
		}

		/// <summary>
		/// Rotates about the frame's own X axis by ang in degrees: the new Y is Y·cos + Z·sin and X
		/// is kept. At 90 degrees the new Y equals the old Z. At 180 degrees it is −Y.
		/// </summary>
		public static CoordinateSystem CysRotateByX(CoordinateSystem coor, double ang)
		{
			Matrix3x3 element = coor.Orientation.Element;
			coor.SetDirections(new Vector3d(element.Xx, element.Xy, element.Xz), new Vector3d(element.Yx * Math.Cos(Math.PI * ang / 180.0) + element.Zx * Math.Sin(Math.PI * ang / 180.0), element.Yy * Math.Cos(Math.PI * ang / 180.0) + element.Zy * Math.Sin(Math.PI * ang / 180.0), element.Yz * Math.Cos(Math.PI * ang / 180.0) + element.Zz * Math.Sin(Math.PI * ang / 180.0)));
			return coor;
		}

		public static CoordinateSystem CysRotateByZ(CoordinateSystem coor, double ang)
		{
			return coor;
		}

		public static CoordinateSystem CysMoveByx(CoordinateSystem coor, Vector3d x)
		{
			return coor;
		}

		/// <summary>
		/// Turns local coordinates into absolute ones as origin + x·Xaxis + y·Yaxis + z·Zaxis. For
		/// example, take origin (10,0,0), Xaxis (0,1,0) and Yaxis (−1,0,0). The local point (1,2,0)
		/// becomes (−2,1,0) + (10,0,0) = (8,1,0).
		/// </summary>
		public static Point3d CysGetPoiAbsFromCyc(CoordinateSystem coor, Point3d poi)
		{
			Point3d result = default(Point3d);
			Matrix3x3 element = coor.Orientation.Element;
			result.X = poi.X * element.Xx + poi.Y * element.Yx + poi.Z * element.Zx;
			result.X += coor.Origin.X;
			result.Y = poi.X * element.Xy + poi.Y * element.Yy + poi.Z * element.Zy;
			result.Y += coor.Origin.Y;
			result.Z = poi.X * element.Xz + poi.Y * element.Yz + poi.Z * element.Zz;
			result.Z += coor.Origin.Z;
			return result;
		}

		/// <summary>
		/// Rows hold the frame's axes and Sx..Sz hold its origin. Passed to CysPoi3MultMat4, it
		/// reproduces CysGetPoiAbsFromCyc.
		/// </summary>
		public static Matrix4x4 CysGetMat4McsToAbs(CoordinateSystem mcs)
		{
			Matrix3x3 element = mcs.Orientation.Element;
			Matrix4x4 result = default(Matrix4x4);
			result.Rxx = element.Xx;
			result.Rxy = element.Xy;
			result.Rxz = element.Xz;
			result.Xt = 0.0;
			result.Ryx = element.Yx;
			result.Ryy = element.Yy;
			result.Ryz = element.Yz;
			result.Yt = 0.0;
			result.Rzx = element.Zx;
			result.Rzy = element.Zy;
			result.Rzz = element.Zz;
			result.Zt = 0.0;
			result.Sx = mcs.Origin.X;
			result.Sy = mcs.Origin.Y;
			result.Sz = mcs.Origin.Z;
			result.Ss = 1.0;
			return result;
		}

		/// <summary>
		/// Inverse of CysGetPoiAbsFromCyc: subtracts the origin, then dots the result with each
		/// axis, which relies on the axes being orthonormal. Point3d is a struct, so changing poi
		/// here leaves the caller's value untouched. With the frame above, (8,1,0) becomes
		/// (−2,1,0), giving (1,2,0).
		/// </summary>
		public static Point3d CysGetRelPointFromCyc(CoordinateSystem coor, Point3d poi)
		{
			Point3d result = default(Point3d);
			poi.X -= coor.Origin.X;
			poi.Y -= coor.Origin.Y;
			poi.Z -= coor.Origin.Z;
			Matrix3x3 element = coor.Orientation.Element;
			result.X = poi.X * element.Xx + poi.Y * element.Xy + poi.Z * element.Xz;
			result.Y = poi.X * element.Yx + poi.Y * element.Yy + poi.Z * element.Yz;
			result.Z = poi.X * element.Zx + poi.Y * element.Zy + poi.Z * element.Zz;
			return result;
		}

		/// <summary>
		/// The rotation part is the transpose of the orientation. Each S term is −(origin · axis),
		/// so p·R + S equals (p − origin) · axis, as in CysGetRelPointFromCyc.
		/// </summary>
		public static Matrix4x4 GetMat4AbsToMcs(CoordinateSystem mcs)
		{
			Matrix3x3 element = mcs.Orientation.Element;
			Matrix4x4 result = default(Matrix4x4);
			result.Rxx = element.Xx;
			result.Rxy = element.Yx;
			result.Rxz = element.Zx;
			result.Xt = 0.0;
			result.Sx = -(mcs.Origin.X * element.Xx + mcs.Origin.Y * element.Xy + mcs.Origin.Z * element.Xz);
			result.Ryx = element.Xy;
			result.Ryy = element.Yy;
			result.Ryz = element.Zy;
			result.Yt = 0.0;
			result.Sy = -(mcs.Origin.X * element.Yx + mcs.Origin.Y * element.Yy + mcs.Origin.Z * element.Yz);
			result.Rzx = element.Xz;
			result.Rzy = element.Yz;
			result.Rzz = element.Zz;
			result.Zt = 0.0;
			result.Sz = -(mcs.Origin.X * element.Zx + mcs.Origin.Y * element.Zy + mcs.Origin.Z * element.Zz);
			result.Ss = 1.0;
			return result;
		}

		/// <summary>
		/// Takes the point to absolute space through from_coor, then into to_coor, folded into one
		/// expression. Each rotation coefficient is a dot product of a from axis with a to axis.
		/// The offset is the origin difference projected onto the to axes.
		/// </summary>
		public static Point3d CysGetPointFromCycToCyc(Point3d poi, CoordinateSystem from_coor, CoordinateSystem to_coor)
		{
			Point3d result = default(Point3d);
			Matrix3x3 element = from_coor.Orientation.Element;
			Matrix3x3 element2 = to_coor.Orientation.Element;
			result.X = poi.X * (element.Xx * element2.Xx + element.Xy * element2.Xy + element.Xz * element2.Xz) + poi.Y * (element.Yx * element2.Xx + element.Yy * element2.Xy + element.Yz * element2.Xz) + poi.Z * (element.Zx * element2.Xx + element.Zy * element2.Xy + element.Zz * element2.Xz);
			result.X += (from_coor.Origin.X - to_coor.Origin.X) * element2.Xx + (from_coor.Origin.Y - to_coor.Origin.Y) * element2.Xy + (from_coor.Origin.Z - to_coor.Origin.Z) * element2.Xz;
			result.Y = poi.X * (element.Xx * element2.Yx + element.Xy * element2.Yy + element.Xz * element2.Yz) + poi.Y * (element.Yx * element2.Yx + element.Yy * element2.Yy + element.Yz * element2.Yz) + poi.Z * (element.Zx * element2.Yx + element.Zy * element2.Yy + element.Zz * element2.Yz);
			result.Y += (from_coor.Origin.X - to_coor.Origin.X) * element2.Yx + (from_coor.Origin.Y - to_coor.Origin.Y) * element2.Yy + (from_coor.Origin.Z - to_coor.Origin.Z) * element2.Yz;
			result.Z = poi.X * (element.Xx * element2.Zx + element.Xy * element2.Zy + element.Xz * element2.Zz) + poi.Y * (element.Yx * element2.Zx + element.Yy * element2.Zy + element.Yz * element2.Zz) + poi.Z * (element.Zx * element2.Zx + element.Zy * element2.Zy + element.Zz * element2.Zz);
			result.Z += (from_coor.Origin.X - to_coor.Origin.X) * element2.Zx + (from_coor.Origin.Y - to_coor.Origin.Y) * element2.Zy + (from_coor.Origin.Z - to_coor.Origin.Z) * element2.Zz;
			return result;
		}

		/// <summary>
		/// Matrix form of CysGetPointFromCycToCyc: Rij is the from axis i dotted with the to axis
		/// j, and S is the origin difference in to_coor's axes. If both frames are equal, this
		/// yields the identity.
		/// </summary>
		public static Matrix4x4 CysGetMat4CycToCyc(CoordinateSystem from_coor, CoordinateSystem to_coor)
		{
			Matrix3x3 from = from_coor.Orientation.Element;
			Matrix3x3 to = to_coor.Orientation.Element;
			Matrix4x4 result = default(Matrix4x4);
			result.Rxx = from.Xx * to.Xx + from.Xy * to.Xy + from.Xz * to.Xz;
			result.Ryx = from.Yx * to.Xx + from.Yy * to.Xy + from.Yz * to.Xz;
			result.Rzx = from.Zx * to.Xx + from.Zy * to.Xy + from.Zz * to.Xz;
			result.Xt = 0.0;
			result.Rxy = from.Xx * to.Yx + from.Xy * to.Yy + from.Xz * to.Yz;
			result.Ryy = from.Yx * to.Yx + from.Yy * to.Yy + from.Yz * to.Yz;
			result.Rzy = from.Zx * to.Yx + from.Zy * to.Yy + from.Zz * to.Yz;
			result.Yt = 0.0;
			result.Rxz = from.Xx * to.Zx + from.Xy * to.Zy + from.Xz * to.Zz;
			result.Ryz = from.Yx * to.Zx + from.Yy * to.Zy + from.Yz * to.Zz;
			result.Rzz = from.Zx * to.Zx + from.Zy * to.Zy + from.Zz * to.Zz;
			result.Zt = 0.0;
			result.Sx = (from_coor.Origin.X - to_coor.Origin.X) * to.Xx + (from_coor.Origin.Y - to_coor.Origin.Y) * to.Xy + (from_coor.Origin.Z - to_coor.Origin.Z) * to.Xz;
			result.Sy = (from_coor.Origin.X - to_coor.Origin.X) * to.Yx + (from_coor.Origin.Y - to_coor.Origin.Y) * to.Yy + (from_coor.Origin.Z - to_coor.Origin.Z) * to.Yz;
			result.Sz = (from_coor.Origin.X - to_coor.Origin.X) * to.Zx + (from_coor.Origin.Y - to_coor.Origin.Y) * to.Zy + (from_coor.Origin.Z - to_coor.Origin.Z) * to.Zz;
			result.Ss = 1.0;
			return result;
		}

		/// <summary>
		/// Identity transform. CysPoi3MultMat4 returns any point unchanged with it.
		/// </summary>
		public static Matrix4x4 CysGetMat4ABS()
		{
			Matrix4x4 result = default(Matrix4x4);
			result.Rxx = 1.0;
			result.Rxy = 0.0;
			result.Rxz = 0.0;
			result.Xt = 0.0;
			result.Ryx = 0.0;
			result.Ryy = 1.0;
			result.Ryz = 0.0;
			result.Yt = 0.0;
			result.Rzx = 0.0;
			result.Rzy = 0.0;
			result.Rzz = 1.0;
			result.Zt = 0.0;
			result.Sx = 0.0;
			result.Sy = 0.0;
			result.Sz = 0.0;
			result.Ss = 1.0;
			return result;
		}

		/// <summary>
		/// Gives the rotation from from_coor's axes into the frame whose axes are X, the vector
		/// built from Z and X, and Z. X and Z are expected in absolute coordinates. The translation
		/// is zero, so only directions are converted. The result is a proper rotation only if X and
		/// Z are unit length and perpendicular, because nothing here normalizes them.
		/// </summary>
		public static Matrix4x4 CysGetMat4ByXZ(CoordinateSystem from_coor, Vector3d X, Vector3d Z)
		{
			Matrix3x3 element = from_coor.Orientation.Element;
			// The Z, X argument order gives a right-handed X, y, Z set when y is their cross
			// product.
			Vector3d y = GeometryMath2.VecCrossVec(Z, X);
			Matrix4x4 result = default(Matrix4x4);
			result.Rxx = element.Xx * X.X + element.Xy * X.Y + element.Xz * X.Z;
			result.Rxy = element.Xx * y.X + element.Xy * y.Y + element.Xz * y.Z;
			result.Rxz = element.Xx * Z.X + element.Xy * Z.Y + element.Xz * Z.Z;
			result.Xt = 0.0;
			result.Ryx = element.Yx * X.X + element.Yy * X.Y + element.Yz * X.Z;
			result.Ryy = element.Yx * y.X + element.Yy * y.Y + element.Yz * y.Z;
			result.Ryz = element.Yx * Z.X + element.Yy * Z.Y + element.Yz * Z.Z;
			result.Yt = 0.0;
			result.Rzx = element.Zx * X.X + element.Zy * X.Y + element.Zz * X.Z;
			result.Rzy = element.Zx * y.X + element.Zy * y.Y + element.Zz * y.Z;
			result.Rzz = element.Zx * Z.X + element.Zy * Z.Y + element.Zz * Z.Z;
			result.Zt = 0.0;
			result.Sx = 0.0;
			result.Sy = 0.0;
			result.Sz = 0.0;
			result.Ss = 1.0;
			return result;
		}

		/// <summary>
		/// Treats the point as a row vector: p·R + S. Xt, Yt, Zt and Ss are never read, so no
		/// perspective divide takes place.
		/// </summary>
		public static Point3d CysPoi3MultMat4(Point3d poi4, Matrix4x4 mat4)
		{
			Point3d result = default(Point3d);
			result.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + mat4.Sx;
			result.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + mat4.Sy;
			result.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + mat4.Sz;
			return result;
		}
	}
}
