/*
 * Static helpers that move points between an NX coordinate system and the absolute frame, either
 * directly or through 4x4 homogeneous matrices. Each CoordinateSystem's orientation rows are read
 * as its X, Y and Z axes in absolute terms. Every matrix built here is meant for CysPoi3MultMat4,
 * which treats the point as a row vector, takes rotation from the R fields and takes translation
 * from Sx, Sy and Sz. The direct point functions and the matrix builders come in matching pairs,
 * so applying a built matrix gives the same point as the matching direct function.
 */
using System;

using NXOpen;
using NXOpen.Annotations;
using NXOpen.CAM;
using NXOpen.Drawings;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.Routing;
using NXOpen.Scenario3D;
using NXOpen.Utilities;


namespace BSPLINE
{
    /// <summary>
    /// Abstract with only static members, so it is never instantiated and just groups the
    /// functions.
    /// </summary>
    public abstract class CoordinateSystemMath
    {
        //坐标系平移
        public static CoordinateSystem CysMoveCent(CoordinateSystem coor, Point3d newcent)
        {
            // The passed object itself is changed and returned, so the caller's coordinate system
            // moves too; orientation is untouched.
            coor.Origin = newcent;
            return coor;
        }

        //坐标系绕X轴旋转
        public static CoordinateSystem CysRotateByX(CoordinateSystem coor, double ang)
        {
            Matrix3x3 mcs1;
            // The orientation is read once up front, so the old Y and Z rows used below are the
            // values from before the rotation.
            mcs1 = coor.Orientation.Element;
            // Degrees are converted to radians; for ang = 90, c is about 0 and s is 1, so the new
            // Y becomes the old Z.
            double c = Math.Cos(Math.PI * ang / 180);
            double s = Math.Sin(Math.PI * ang / 180);
            // New Y = old Y·cos + old Z·sin, a rotation inside the YZ plane, which leaves the X
            // axis fixed.
            var newY = new Vector3d(mcs1.Yx * c + mcs1.Zx * s, mcs1.Yy * c + mcs1.Zy * s, mcs1.Yz * c + mcs1.Zz * s);
            // Only X and the new Y are passed, so the Z axis is left for SetDirections to rebuild
            // from them.
            coor.SetDirections(new Vector3d(mcs1.Xx, mcs1.Xy, mcs1.Xz), newY);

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

        //根据坐标系从轴变换到绝对系
        public static Point3d CysGetPoiAbsFromCyc(CoordinateSystem coor, Point3d poi)
        {
            var poi1 = new Point3d();
            NXMatrix mcs1 = coor.Orientation;
            Matrix3x3 mcs2 = mcs1.Element;
            
            // Local coordinates scale the axis rows. Example: origin (10,0,0), X axis (0,1,0), Y
            // axis (-1,0,0), local (1,2,0) gives 1·(0,1,0) + 2·(-1,0,0) = (-2,1,0) before the
            // shift.
            poi1.X = poi.X * mcs2.Xx + poi.Y * mcs2.Yx + poi.Z * mcs2.Zx;
            poi1.Y = poi.X * mcs2.Xy + poi.Y * mcs2.Yy + poi.Z * mcs2.Zy;
            poi1.Z = poi.X * mcs2.Xz + poi.Y * mcs2.Yz + poi.Z * mcs2.Zz;

            // The origin is added after the rotation, so the example above ends at (8,1,0).
            poi1.X += coor.Origin.X;
            poi1.Y += coor.Origin.Y;
            poi1.Z += coor.Origin.Z;

            return poi1;
        }

        //根据坐标系取座标系到绝对系的齐次矩阵
        public static Matrix4x4 CysGetMat4McsToAbs(CoordinateSystem mcs)
        {
            Matrix3x3 mcs1 = mcs.Orientation.Element;

            // Axis rows go straight into the R rows and the origin into S. Passed to
            // CysPoi3MultMat4, this gives the same point as CysGetPoiAbsFromCyc. Xt, Yt, Zt and Ss
            // are filled in but never read by that function.
            var mcsmat4 = new Matrix4x4
            {
                Rxx = mcs1.Xx,
                Rxy = mcs1.Xy,
                Rxz = mcs1.Xz,
                Xt = 0,

                Ryx = mcs1.Yx,
                Ryy = mcs1.Yy,
                Ryz = mcs1.Yz,
                Yt = 0,

                Rzx = mcs1.Zx,
                Rzy = mcs1.Zy,
                Rzz = mcs1.Zz,
                Zt = 0,

                Sx = mcs.Origin.X,
                Sy = mcs.Origin.Y,
                Sz = mcs.Origin.Z,
                Ss = 1
            };

            return mcsmat4;
        }

        //根据絶对座标取相对座标
        public static Point3d CysGetRelPointFromCyc(CoordinateSystem coor, Point3d poi)
        {
            var poi1 = new Point3d();
            Matrix3x3 mcs1 = coor.Orientation.Element;

            // The origin is removed first. poi is a value copy, so the caller's point is not
            // altered.
            poi.X -= coor.Origin.X;
            poi.Y -= coor.Origin.Y;
            poi.Z -= coor.Origin.Z;

            // Each coordinate is the dot product with one axis row. This undoes
            // CysGetPoiAbsFromCyc only when the rows are orthonormal. Example: (8,1,0) minus
            // (10,0,0) is (-2,1,0), which projects back to (1,2,0).
            poi1.X = poi.X * mcs1.Xx + poi.Y * mcs1.Xy + poi.Z * mcs1.Xz;
            poi1.Y = poi.X * mcs1.Yx + poi.Y * mcs1.Yy + poi.Z * mcs1.Yz;
            poi1.Z = poi.X * mcs1.Zx + poi.Y * mcs1.Zy + poi.Z * mcs1.Zz;

            return poi1;
        }

        //根据坐标系取绝对系到坐标系的齐次矩阵
        public static Matrix4x4 GetMat4AbsToMcs(CoordinateSystem mcs)
        {
            Matrix3x3 mcs1 = mcs.Orientation.Element;

            // The rotation is the transpose of the one in CysGetMat4McsToAbs. S holds minus the
            // origin projected on each axis, so CysPoi3MultMat4 reproduces CysGetRelPointFromCyc.
            var mcsmat4 = new Matrix4x4
            {
                Rxx = mcs1.Xx,
                Rxy = mcs1.Yx,
                Rxz = mcs1.Zx,
                Xt = 0,

                Ryx = mcs1.Xy,
                Ryy = mcs1.Yy,
                Ryz = mcs1.Zy,
                Yt = 0,

                Rzx = mcs1.Xz,
                Rzy = mcs1.Yz,
                Rzz = mcs1.Zz,
                Zt = 0,

                Sx = -(mcs.Origin.X * mcs1.Xx + mcs.Origin.Y * mcs1.Xy + mcs.Origin.Z * mcs1.Xz),
                Sy = -(mcs.Origin.X * mcs1.Yx + mcs.Origin.Y * mcs1.Yy + mcs.Origin.Z * mcs1.Yz),
                Sz = -(mcs.Origin.X * mcs1.Zx + mcs.Origin.Y * mcs1.Zy + mcs.Origin.Z * mcs1.Zz),
                Ss = 1
            };

            return mcsmat4;
        }

        //点从一坐标系到另一个座标系
        public static Point3d CysGetPointFromCycToCyc(Point3d poi, CoordinateSystem from_coor, CoordinateSystem to_coor)
        {
            var poi1 = poi;

            Matrix3x3 from_mcs = from_coor.Orientation.Element;
            Matrix3x3 to_mcs = to_coor.Orientation.Element;

            // The point goes from the from-frame to the to-frame without an explicit absolute
            // step. Each coefficient is a from-axis dotted with a to-axis. The initializer sets
            // only X; Y and Z are assigned below.
            var poi2 = new Point3d
            {
                X = poi1.X * (from_mcs.Xx * to_mcs.Xx + from_mcs.Xy * to_mcs.Xy + from_mcs.Xz * to_mcs.Xz)
               + poi1.Y * (from_mcs.Yx * to_mcs.Xx + from_mcs.Yy * to_mcs.Xy + from_mcs.Yz * to_mcs.Xz)
               + poi1.Z * (from_mcs.Zx * to_mcs.Xx + from_mcs.Zy * to_mcs.Xy + from_mcs.Zz * to_mcs.Xz)
            };

            // The offset between the two origins, projected on the to-frame X axis. With the
            // example frame as from_coor and an identity frame at zero as to_coor, X = 2·(-1) + 10
            // = 8.
            poi2.X += (from_coor.Origin.X - to_coor.Origin.X) * to_mcs.Xx + (from_coor.Origin.Y - to_coor.Origin.Y) * to_mcs.Xy + (from_coor.Origin.Z - to_coor.Origin.Z) * to_mcs.Xz;

            poi2.Y = poi1.X * (from_mcs.Xx * to_mcs.Yx + from_mcs.Xy * to_mcs.Yy + from_mcs.Xz * to_mcs.Yz)
               + poi1.Y * (from_mcs.Yx * to_mcs.Yx + from_mcs.Yy * to_mcs.Yy + from_mcs.Yz * to_mcs.Yz)
               + poi1.Z * (from_mcs.Zx * to_mcs.Yx + from_mcs.Zy * to_mcs.Yy + from_mcs.Zz * to_mcs.Yz)
            ;

            poi2.Y += (from_coor.Origin.X - to_coor.Origin.X) * to_mcs.Yx + (from_coor.Origin.Y - to_coor.Origin.Y) * to_mcs.Yy + (from_coor.Origin.Z - to_coor.Origin.Z) * to_mcs.Yz;

            poi2.Z = poi1.X * (from_mcs.Xx * to_mcs.Zx + from_mcs.Xy * to_mcs.Zy + from_mcs.Xz * to_mcs.Zz)
               + poi1.Y * (from_mcs.Yx * to_mcs.Zx + from_mcs.Yy * to_mcs.Zy + from_mcs.Yz * to_mcs.Zz)
               + poi1.Z * (from_mcs.Zx * to_mcs.Zx + from_mcs.Zy * to_mcs.Zy + from_mcs.Zz * to_mcs.Zz);

            poi2.Z += (from_coor.Origin.X - to_coor.Origin.X) * to_mcs.Zx + (from_coor.Origin.Y - to_coor.Origin.Y) * to_mcs.Zy + (from_coor.Origin.Z - to_coor.Origin.Z) * to_mcs.Zz;

            return poi2;
        }

        //取相对于某坐标系的齐次矩阵
        public static Matrix4x4 CysGetMat4CycToCyc(CoordinateSystem from_coor, CoordinateSystem to_coor)
        {
            Matrix3x3 from_mcs = from_coor.Orientation.Element;
            Matrix3x3 to_mcs = to_coor.Orientation.Element;
            var mcsmat4 = new Matrix4x4();


            // Entry Rab is from-axis a dotted with to-axis b. With CysPoi3MultMat4's row-vector
            // layout, this gives the same result as CysGetPointFromCycToCyc.
            mcsmat4.Rxx = from_mcs.Xx * to_mcs.Xx + from_mcs.Xy * to_mcs.Xy + from_mcs.Xz * to_mcs.Xz;
            mcsmat4.Rxy = from_mcs.Xx * to_mcs.Yx + from_mcs.Xy * to_mcs.Yy + from_mcs.Xz * to_mcs.Yz;
            mcsmat4.Rxz = from_mcs.Xx * to_mcs.Zx + from_mcs.Xy * to_mcs.Zy + from_mcs.Xz * to_mcs.Zz;
            mcsmat4.Xt = 0;

            mcsmat4.Ryx = from_mcs.Yx * to_mcs.Xx + from_mcs.Yy * to_mcs.Xy + from_mcs.Yz * to_mcs.Xz;
            mcsmat4.Ryy = from_mcs.Yx * to_mcs.Yx + from_mcs.Yy * to_mcs.Yy + from_mcs.Yz * to_mcs.Yz;
            mcsmat4.Ryz = from_mcs.Yx * to_mcs.Zx + from_mcs.Yy * to_mcs.Zy + from_mcs.Yz * to_mcs.Zz;
            mcsmat4.Yt = 0;

            mcsmat4.Rzx = from_mcs.Zx * to_mcs.Xx + from_mcs.Zy * to_mcs.Xy + from_mcs.Zz * to_mcs.Xz;
            mcsmat4.Rzy = from_mcs.Zx * to_mcs.Yx + from_mcs.Zy * to_mcs.Yy + from_mcs.Zz * to_mcs.Yz;
            mcsmat4.Rzz = from_mcs.Zx * to_mcs.Zx + from_mcs.Zy * to_mcs.Zy + from_mcs.Zz * to_mcs.Zz;
            mcsmat4.Zt = 0;

            // The translation is the difference of the two origins, expressed along the to-frame axes.
            mcsmat4.Sx = (from_coor.Origin.X - to_coor.Origin.X) * to_mcs.Xx + (from_coor.Origin.Y - to_coor.Origin.Y) * to_mcs.Xy + (from_coor.Origin.Z - to_coor.Origin.Z) * to_mcs.Xz;
            mcsmat4.Sy = (from_coor.Origin.X - to_coor.Origin.X) * to_mcs.Yx + (from_coor.Origin.Y - to_coor.Origin.Y) * to_mcs.Yy + (from_coor.Origin.Z - to_coor.Origin.Z) * to_mcs.Yz;
            mcsmat4.Sz = (from_coor.Origin.X - to_coor.Origin.X) * to_mcs.Zx + (from_coor.Origin.Y - to_coor.Origin.Y) * to_mcs.Zy + (from_coor.Origin.Z - to_coor.Origin.Z) * to_mcs.Zz;
            mcsmat4.Ss = 1;

            return mcsmat4;
        }

        //生成绝对座标系齐次矩阵
        public static Matrix4x4 CysGetMat4ABS()
        {
            // Identity rotation with zero translation, so CysPoi3MultMat4 returns the point
            // unchanged.
            var mcsmat4 = new Matrix4x4()
            {
                Rxx = 1,
                Rxy = 0,
                Rxz = 0,
                Xt = 0,

                Ryx = 0,
                Ryy = 1,
                Ryz = 0,
                Yt = 0,

                Rzx = 0,
                Rzy = 0,
                Rzz = 1,
                Zt = 0,

                Sx = 0,
                Sy = 0,
                Sz = 0,
                Ss = 1
            };

            return mcsmat4;
        }

        //根据XZ矢量生成相对齐次矩阵
        public static Matrix4x4 CysGetMat4ByXZ(CoordinateSystem from_coor, Vector3d X, Vector3d Z)
        {
            Matrix3x3 from_mcs = from_coor.Orientation.Element;
            var mcsmat4 = new Matrix4x4();
            Vector3d Y;

            // Only X and Z are supplied; Y is derived from them, with Z as the first argument and
            // X as the second.
            Y = PointMath.VecCrossVec(Z, X);

            // This matches CysGetMat4CycToCyc with X, Y and Z standing in for the to-frame axes.
            // They are not normalized, so the result is a pure rotation only when X and Z are unit
            // length and perpendicular.
            mcsmat4.Rxx = from_mcs.Xx * X.X + from_mcs.Xy * X.Y + from_mcs.Xz * X.Z;
            mcsmat4.Rxy = from_mcs.Xx * Y.X + from_mcs.Xy * Y.Y + from_mcs.Xz * Y.Z;
            mcsmat4.Rxz = from_mcs.Xx * Z.X + from_mcs.Xy * Z.Y + from_mcs.Xz * Z.Z;
            mcsmat4.Xt = 0;

            mcsmat4.Ryx = from_mcs.Yx * X.X + from_mcs.Yy * X.Y + from_mcs.Yz * X.Z;
            mcsmat4.Ryy = from_mcs.Yx * Y.X + from_mcs.Yy * Y.Y + from_mcs.Yz * Y.Z;
            mcsmat4.Ryz = from_mcs.Yx * Z.X + from_mcs.Yy * Z.Y + from_mcs.Yz * Z.Z;
            mcsmat4.Yt = 0;

            mcsmat4.Rzx = from_mcs.Zx * X.X + from_mcs.Zy * X.Y + from_mcs.Zz * X.Z;
            mcsmat4.Rzy = from_mcs.Zx * Y.X + from_mcs.Zy * Y.Y + from_mcs.Zz * Y.Z;
            mcsmat4.Rzz = from_mcs.Zx * Z.X + from_mcs.Zy * Z.Y + from_mcs.Zz * Z.Z;
            mcsmat4.Zt = 0;

            // Translation is zero, so from_coor's origin plays no part; only directions are
            // re-expressed.
            mcsmat4.Sx = 0;
            mcsmat4.Sy = 0;
            mcsmat4.Sz = 0;
            mcsmat4.Ss = 1;

            return mcsmat4;
        }

        //齐次矩阵变换
        public static Point3d CysPoi3MultMat4(Point3d poi4, Matrix4x4 mat4)
        {
            var poi1 = new Point3d();

            // Row vector times matrix plus S. Xt, Yt, Zt and Ss are ignored, so there is no
            // perspective divide and Ss need not be 1.
            poi1.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + mat4.Sx;
            poi1.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + mat4.Sy;
            poi1.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + mat4.Sz;

            return poi1;
        }

    }

}

/// <summary>
/// Plain holder of sixteen public doubles using the same field names as NXOpen's Matrix4x4, grouped
/// as three rotation rows with a trailing term each and a final S row.
/// </summary>
public class Matrix4
{
    public double Rxx;
    public double Rxy;
    public double Rxz;
    public double Xt;

    public double Ryx;
    public double Ryy;
    public double Ryz;
    public double Yt;

    public double Rzx;
    public double Rzy;
    public double Rzz;
    public double Zt;


    public double Sx;
    public double Sy;
    public double Sz;
    public double Ss;
}
