/*
 * Converts points and 4x4 transforms between NX coordinate systems and absolute space, treating
 * each orientation row (Xx,Xy,Xz etc.) as that axis's direction in absolute coordinates. The point
 * methods apply the maths directly. The Matrix4x4 builders pack the same maths so that
 * CysPoi3MultMat4 reproduces it: a point times R as a row vector, plus Sx,Sy,Sz. Every builder
 * sets Xt, Yt and Zt to zero and Ss to one, and the multiply never reads them. The inverse forms
 * use transposes, so they hold only when the orientation rows are orthonormal.
 */
using System;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using System.Windows.Forms;

namespace BSPLINE
{
	using NXOpen;

	using NXOpen.CAM;
	using NXOpen.Utilities;
	using System;

/// <summary>
/// Only static members, and being abstract it is never instantiated.
/// </summary>
public abstract class CoordinateSystemTransforms
		{
        public static NXOpen.CoordinateSystem CysMoveCent(NXOpen.CoordinateSystem coor, NXOpen.Point3d newcent)
        {
            // The tuple assigns Origin first and then yields coor, so the passed object itself is
            // moved and returned.
            return (coor.Origin = newcent, coor).coor;
        }
        public static NXOpen.CoordinateSystem CysRotateByX(NXOpen.CoordinateSystem coor, double ang)
        {
            // The rotation is by ang degrees about the system's own X axis; the X row is left as
            // it is.
            NXOpen.Matrix3x3 R = coor.Orientation.Element;
            // N starts as a copy of R so its X row carries over, while R keeps the unrotated Y and
            // Z rows that both new rows are built from.
            NXOpen.Matrix3x3 N = R;
            double c = Math.Cos((Math.PI * ang) / 180);
            double s = Math.Sin((Math.PI * ang) / 180);
            // For ang = 90, c is about 0 and s is 1, so the new Y row becomes the old Z row and
            // the new Z row becomes minus the old Y row.
            N.Yx = c * R.Yx + s * R.Zx;
            N.Yy = c * R.Yy + s * R.Zy;
            N.Yz = c * R.Yz + s * R.Zz;
            N.Zx = -s * R.Yx + c * R.Zx;
            N.Zy = -s * R.Yy + c * R.Zy;
            N.Zz = -s * R.Yz + c * R.Zz;
            // Only the X and Y rows are passed; the Z rows computed in N are not handed to
            // SetDirections.
            coor.SetDirections(new NXOpen.Vector3d(N.Xx, N.Xy, N.Xz), new NXOpen.Vector3d(N.Yx, N.Yy, N.Yz));
           return coor;
        }
        public static NXOpen.CoordinateSystem CysRotateByZ(NXOpen.CoordinateSystem coor, double ang)
        {
            return coor;
        }

        public static NXOpen.CoordinateSystem CysMoveByx(NXOpen.CoordinateSystem coor, NXOpen.Vector3d x)
        {
            return coor;
        }
        public static NXOpen.Point3d CysGetPoiAbsFromCyc(NXOpen.CoordinateSystem coor, NXOpen.Point3d poi)
        {
            NXOpen.Point3d P = new NXOpen.Point3d();
            NXOpen.Matrix3x3 M = coor.Orientation.Element;
            // Sums poi.X, poi.Y and poi.Z times the X, Y and Z axis rows, then adds the origin:
            // with origin (10,0,0), identity axes and poi (1,2,3) the result is (11,2,3).
            P.X = poi.X * M.Xx + poi.Y * M.Yx + poi.Z * M.Zx;
            P.X += coor.Origin.X;
            P.Y = poi.X * M.Xy + poi.Y * M.Yy + poi.Z * M.Zy;
            P.Y += coor.Origin.Y;
            P.Z = poi.X * M.Xz + poi.Y * M.Yz + poi.Z * M.Zz;
            P.Z += coor.Origin.Z;
            return P;
        }
        public static global::Matrix4x4 CysGetMat4McsToAbs(NXOpen.CoordinateSystem mcs)
        {
            NXOpen.Matrix3x3 m = mcs.Orientation.Element;
            global::Matrix4x4 mat4;
            // The rows are copied untransposed, and the origin goes in Sx,Sy,Sz, so
            // CysPoi3MultMat4 with this matrix gives the same result as CysGetPoiAbsFromCyc.
            mat4.Rxx = m.Xx;
            mat4.Rxy = m.Xy;
            mat4.Rxz = m.Xz;
            mat4.Ryx = m.Yx;
            mat4.Ryy = m.Yy;
            mat4.Ryz = m.Yz;
            mat4.Rzx = m.Zx;
            mat4.Rzy = m.Zy;
            mat4.Rzz = m.Zz;
            mat4.Xt = 0;
            mat4.Yt = 0;
            mat4.Zt = 0;
            mat4.Ss = 1;
            mat4.Sx = mcs.Origin.X;
            mat4.Sy = mcs.Origin.Y;
            mat4.Sz = mcs.Origin.Z;
            return mat4;
        }
        public static NXOpen.Point3d CysGetRelPointFromCyc(NXOpen.CoordinateSystem coor, NXOpen.Point3d poi)
        {
            NXOpen.Point3d P = new NXOpen.Point3d();
            NXOpen.Matrix3x3 M = coor.Orientation.Element;
            // poi is a Point3d struct passed by value, so shifting it here leaves the caller's
            // point unchanged.
            poi.X -= coor.Origin.X; 
            poi.Y -= coor.Origin.Y;
            poi.Z -= coor.Origin.Z;
            // Dotting the offset with each axis row undoes CysGetPoiAbsFromCyc for orthonormal
            // axes: (11,2,3) in the earlier example returns (1,2,3).
            P.X = poi.X * M.Xx + poi.Y * M.Xy + poi.Z * M.Xz;
            P.Y = poi.X * M.Yx + poi.Y * M.Yy + poi.Z * M.Yz;
            P.Z = poi.X * M.Zx + poi.Y * M.Zy + poi.Z * M.Zz;
            return P;
        }
        public static global::Matrix4x4 GetMat4AbsToMcs(NXOpen.CoordinateSystem mcs)
        {
            NXOpen.Matrix3x3 m = mcs.Orientation.Element;
            global::Matrix4x4 mat4;
            // The transposed rows plus the translation below make CysPoi3MultMat4 compute (p -
            // origin) · axis row, the same as CysGetRelPointFromCyc.
            mat4.Rxx = m.Xx;
            mat4.Rxy = m.Yx;
            mat4.Rxz = m.Zx; 
            mat4.Ryx = m.Xy;
            mat4.Ryy = m.Yy;
            mat4.Ryz = m.Zy;
            mat4.Rzx = m.Xz; 
            mat4.Rzy = m.Yz;
            mat4.Rzz = m.Zz;
            mat4.Xt = 0;
            mat4.Yt = 0;
            mat4.Zt = 0;
            mat4.Ss = 1;
            // The translation is minus the origin projected onto each axis row: origin (10,0,0)
            // with identity axes gives Sx = -10, taking (11,2,3) to (1,2,3).
            mat4.Sx = -(mcs.Origin.X * m.Xx + mcs.Origin.Y * m.Xy + mcs.Origin.Z * m.Xz);
            mat4.Sy = -(mcs.Origin.X * m.Yx + mcs.Origin.Y * m.Yy + mcs.Origin.Z * m.Yz);
            mat4.Sz = -(mcs.Origin.X * m.Zx + mcs.Origin.Y * m.Zy + mcs.Origin.Z * m.Zz);
            return mat4;
        }
        public static NXOpen.Point3d CysGetPointFromCycToCyc(NXOpen.Point3d poi, NXOpen.CoordinateSystem from_coor, NXOpen.CoordinateSystem to_coor)
        {
            NXOpen.Point3d P = new NXOpen.Point3d();
            NXOpen.Matrix3x3 M1 = from_coor.Orientation.Element;
            NXOpen.Matrix3x3 M2 = to_coor.Orientation.Element;
            // Each coefficient is a from_coor axis dotted with a to_coor axis, so the whole result
            // equals CysGetRelPointFromCyc(to_coor, CysGetPoiAbsFromCyc(from_coor, poi)) computed
            // in one pass.
            P.X = poi.X *(M1.Xx * M2.Xx + M1.Xy * M2.Xy + M1.Xz * M2.Xz)+ poi.Y *(M1.Yx * M2.Xx + M1.Yy * M2.Xy + M1.Yz * M2.Xz)+ poi.Z *(M1.Zx * M2.Xx + M1.Zy * M2.Xy + M1.Zz * M2.Xz);
            // The origin difference projected onto to_coor's X row accounts for the two systems'
            // different origins; identical systems give zero here and return poi unchanged.
            P.X += (from_coor.Origin.X - to_coor.Origin.X) * M2.Xx + (from_coor.Origin.Y - to_coor.Origin.Y) * M2.Xy + (from_coor.Origin.Z - to_coor.Origin.Z) * M2.Xz;
            P.Y = poi.X *(M1.Xx * M2.Yx + M1.Xy * M2.Yy + M1.Xz * M2.Yz)+ poi.Y *(M1.Yx * M2.Yx + M1.Yy * M2.Yy + M1.Yz * M2.Yz)+ poi.Z *(M1.Zx * M2.Yx + M1.Zy * M2.Yy + M1.Zz * M2.Yz);
            P.Y += (from_coor.Origin.X - to_coor.Origin.X) * M2.Yx + (from_coor.Origin.Y - to_coor.Origin.Y) * M2.Yy + (from_coor.Origin.Z - to_coor.Origin.Z) * M2.Yz;
            P.Z = poi.X * (M1.Xx * M2.Zx + M1.Xy * M2.Zy + M1.Xz * M2.Zz) + poi.Y * (M1.Yx * M2.Zx + M1.Yy * M2.Zy + M1.Yz * M2.Zz) + poi.Z *(M1.Zx * M2.Zx + M1.Zy * M2.Zy + M1.Zz * M2.Zz);
            P.Z += (from_coor.Origin.X - to_coor.Origin.X) * M2.Zx + (from_coor.Origin.Y - to_coor.Origin.Y) * M2.Zy + (from_coor.Origin.Z - to_coor.Origin.Z) * M2.Zz;

            return P;
        }
        /// <summary>
        /// The rotation part is the dot products of from_coor's axis rows with to_coor's axis rows.
        /// The translation is the difference of the two origins projected onto to_coor's axis rows.
        /// </summary>
        public static global::Matrix4x4 CysGetMat4CycToCyc(NXOpen.CoordinateSystem from_coor, NXOpen.CoordinateSystem to_coor)
        {
            NXOpen.Matrix3x3 M1 = from_coor.Orientation.Element;
            NXOpen.Matrix3x3 M2 = to_coor.Orientation.Element;
            global::Matrix4x4 mat4 = new global::Matrix4x4();

            // Rxy is from_coor's X row dotted with to_coor's Y row, the same coefficient that
            // CysGetPointFromCycToCyc uses on poi.X for P.Y, so CysPoi3MultMat4 with this matrix
            // gives the same result as that method.
            mat4.Rxx = M1.Xx * M2.Xx + M1.Xy * M2.Xy + M1.Xz * M2.Xz;
            mat4.Rxy = M1.Xx * M2.Yx + M1.Xy * M2.Yy + M1.Xz * M2.Yz;
            mat4.Rxz = M1.Xx * M2.Zx + M1.Xy * M2.Zy + M1.Xz * M2.Zz;
            mat4.Ryx = M1.Yx * M2.Xx + M1.Yy * M2.Xy + M1.Yz * M2.Xz;
            mat4.Ryy = M1.Yx * M2.Yx + M1.Yy * M2.Yy + M1.Yz * M2.Yz;
            mat4.Ryz = M1.Yx * M2.Zx + M1.Yy * M2.Zy + M1.Yz * M2.Zz;
            mat4.Rzx = M1.Zx * M2.Xx + M1.Zy * M2.Xy + M1.Zz * M2.Xz;
            mat4.Rzy = M1.Zx * M2.Yx + M1.Zy * M2.Yy + M1.Zz * M2.Yz;
            mat4.Rzz = M1.Zx * M2.Zx + M1.Zy * M2.Zy + M1.Zz * M2.Zz;
            mat4.Xt = 0;
            mat4.Yt = 0;
            mat4.Zt = 0;
            mat4.Ss = 1;
            mat4.Sx = (from_coor.Origin.X - to_coor.Origin.X) * M2.Xx + (from_coor.Origin.Y - to_coor.Origin.Y) * M2.Xy + (from_coor.Origin.Z - to_coor.Origin.Z) * M2.Xz;
            mat4.Sy = (from_coor.Origin.X - to_coor.Origin.X) * M2.Yx + (from_coor.Origin.Y - to_coor.Origin.Y) * M2.Yy + (from_coor.Origin.Z - to_coor.Origin.Z) * M2.Yz;
            mat4.Sz = (from_coor.Origin.X - to_coor.Origin.X) * M2.Zx + (from_coor.Origin.Y - to_coor.Origin.Y) * M2.Zy + (from_coor.Origin.Z - to_coor.Origin.Z) * M2.Zz;

            return mat4;
        }
        public static global::Matrix4x4 CysGetMat4ABS()
        {
            global::Matrix4x4 mat4;
            // Identity rotation with zero translation, so CysPoi3MultMat4 returns the point
            // unchanged.
            mat4.Rxx = 1;
            mat4.Rxy = 0;
            mat4.Rxz = 0;
            mat4.Ryx = 0;
            mat4.Ryy = 1;
            mat4.Ryz = 0;
            mat4.Rzx = 0;
            mat4.Rzy = 0;
            mat4.Rzz = 1;
            mat4.Xt = 0;
            mat4.Yt = 0;
            mat4.Zt = 0;
            mat4.Ss = 1;
            mat4.Sx = 0;
            mat4.Sy = 0;
            mat4.Sz = 0;

            return mat4;
        }
        public static global::Matrix4x4 CysGetMat4ByXZ(NXOpen.CoordinateSystem from_coor, NXOpen.Vector3d X, NXOpen.Vector3d Z)
        {
            NXOpen.Matrix3x3 m = from_coor.Orientation.Element;
            // Y comes from PointVectorMath.VecCrossVec(Z, X), so the argument order decides its
            // sign.
            NXOpen.Vector3d Y = PointVectorMath.VecCrossVec(Z, X);
            global::Matrix4x4 nm = new global::Matrix4x4();

            // Each row dots one from_coor axis with X, Y and Z, so CysPoi3MultMat4 turns a
            // from_coor-relative point into components along X, Y and Z.
            nm.Rxx = m.Xx * X.X + m.Xy * X.Y + m.Xz * X.Z;
            nm.Rxy = m.Xx * Y.X + m.Xy * Y.Y + m.Xz * Y.Z;
            nm.Rxz = m.Xx * Z.X + m.Xy * Z.Y + m.Xz * Z.Z;
            nm.Ryx = m.Yx * X.X + m.Yy * X.Y + m.Yz * X.Z;
            nm.Ryy = m.Yx * Y.X + m.Yy * Y.Y + m.Yz * Y.Z;
            nm.Ryz = m.Yx * Z.X + m.Yy * Z.Y + m.Yz * Z.Z;
            nm.Rzx = m.Zx * X.X + m.Zy * X.Y + m.Zz * X.Z;
            nm.Rzy = m.Zx * Y.X + m.Zy * Y.Y + m.Zz * Y.Z;
            nm.Rzz = m.Zx * Z.X + m.Zy * Z.Y + m.Zz * Z.Z;
            nm.Xt = 0;
            nm.Yt = 0;
            nm.Zt = 0;
            nm.Ss = 1;
            // The translation is zero, so this matrix only reorients; neither from_coor's origin
            // nor any other origin is taken into account.
            nm.Sx = 0;
            nm.Sy = 0;
            nm.Sz = 0;

            return nm;
        }
        public static NXOpen.Point3d CysPoi3MultMat4(NXOpen.Point3d poi4, global::Matrix4x4 mat4)
        {
            NXOpen.Point3d P;
            // poi4 is treated as a row vector: column j of R plus Sx,Sy,Sz gives each coordinate,
            // and since Xt, Yt, Zt and Ss are not read, no perspective divide takes place.
            P.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + mat4.Sx;
            P.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + mat4.Sy;
            P.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + mat4.Sz;

            return P;
        }
    }
}
