/*
 * Converts points between the absolute frame and NX coordinate systems, and builds 4×4 transforms
 * for the same conversions. Each orientation row (Xx Xy Xz, Yx Yy Yz, Zx Zy Zz) is read as that
 * axis's direction in absolute space. Matrix4 values use a row-vector layout: the R block holds
 * rotation and the S row holds translation, applied by CysPoi3MultMat4 as point × R + S. The
 * builders mirror the point methods: CysGetMat4McsToAbs matches CysGetPoiAbsFromCyc,
 * GetMat4AbsToMcs matches CysGetRelPointFromCyc, and CysGetMat4CycToCyc matches
 * CysGetPointFromCycToCyc. CysMoveCent and CysRotateByX change the passed coordinate system in
 * place.
 */
using System;
using NXOpen;

namespace BSPLINE
{
    /// <summary>
    /// Declared abstract and holding only static methods, so it is used through the type name and
    /// never instantiated.
    /// </summary>
    public abstract class CoordinateMath
    {
        public static NXOpen.CoordinateSystem CysMoveCent(NXOpen.CoordinateSystem coor, NXOpen.Point3d newcent)
        {
            // Changes the caller's coordinate system itself. The returned reference is that same
            // object, so chained calls keep acting on one CSYS.
            coor.Origin = newcent;
            return coor;
        }

        public static NXOpen.CoordinateSystem CysRotateByX(NXOpen.CoordinateSystem coor, double ang)
        {
            // The angle arrives in degrees and is converted to radians for Math.Cos and Math.Sin.
            double rad = (Math.PI * ang) / 180.0;
            NXOpen.Matrix3x3 e = coor.Orientation.Element;
            // Keeps the X axis and turns Y toward Z within the Y–Z plane: Y' = Y·cos + Z·sin. Only
            // X and the new Y are passed to SetDirections. Example: ang = 90 on the absolute frame
            // gives cos 0 and sin 1, so Y' = (0,0,1).
            coor.SetDirections(new NXOpen.Vector3d(e.Xx, e.Xy, e.Xz), new NXOpen.Vector3d(e.Yx * Math.Cos(rad) + e.Zx * Math.Sin(rad), e.Yy * Math.Cos(rad) + e.Zy * Math.Sin(rad), e.Yz * Math.Cos(rad) + e.Zz * Math.Sin(rad)));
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
            NXOpen.Point3d k = default(NXOpen.Point3d);
            NXOpen.Matrix3x3 e = coor.Orientation.Element;
            // Local to absolute: each local coordinate scales its axis row. Example: axes
            // X=(0,1,0), Y=(-1,0,0), Z=(0,0,1) and local (1,2,0) give (0,1,0) + (-2,0,0) =
            // (-2,1,0).
            k.X = poi.X * e.Xx + poi.Y * e.Yx + poi.Z * e.Zx;
            k.Y = poi.X * e.Xy + poi.Y * e.Yy + poi.Z * e.Zy;
            k.Z = poi.X * e.Xz + poi.Y * e.Yz + poi.Z * e.Zz;
            // The origin is added after rotating, so the rotation turns about the CSYS origin.
            // With origin (5,0,0) the example above ends at (3,1,0).
            k.X += coor.Origin.X;
            k.Y += coor.Origin.Y;
            k.Z += coor.Origin.Z;
            return k;
        }

        public static Matrix4 CysGetMat4McsToAbs(NXOpen.CoordinateSystem mcs)
        {
            NXOpen.Matrix3x3 d = mcs.Orientation.Element;
            // Axis rows are copied unchanged and the origin fills the S row, so CysPoi3MultMat4
            // with this matrix gives the same point as CysGetPoiAbsFromCyc.
            Matrix4 c = new Matrix4()
            {
                Rxx = d.Xx, Rxy = d.Xy, Rxz = d.Xz, Xt = 0.0,
                Ryx = d.Yx, Ryy = d.Yy, Ryz = d.Yz, Yt = 0.0,
                Rzx = d.Zx, Rzy = d.Zy, Rzz = d.Zz, Zt = 0.0,
                Sx = mcs.Origin.X, Sy = mcs.Origin.Y, Sz = mcs.Origin.Z, Ss = 1.0
            };
            return c;
        }

        public static NXOpen.Point3d CysGetRelPointFromCyc(NXOpen.CoordinateSystem coor, NXOpen.Point3d poi)
        {
            NXOpen.Point3d c = default(NXOpen.Point3d);
            // Inverse of CysGetPoiAbsFromCyc: subtract the origin first, then dot the offset with
            // each axis. Example: (3,1,0) from the frame above becomes (-2,1,0), then 1 along X
            // and 2 along Y.
            poi.X -= coor.Origin.X;
            poi.Y -= coor.Origin.Y;
            poi.Z -= coor.Origin.Z;
            NXOpen.Matrix3x3 d = coor.Orientation.Element;
            c.X = poi.X * d.Xx + poi.Y * d.Xy + poi.Z * d.Xz;
            c.Y = poi.X * d.Yx + poi.Y * d.Yy + poi.Z * d.Yz;
            c.Z = poi.X * d.Zx + poi.Y * d.Zy + poi.Z * d.Zz;
            return c;
        }

        public static Matrix4 GetMat4AbsToMcs(NXOpen.CoordinateSystem mcs)
        {
            NXOpen.Matrix3x3 d = mcs.Orientation.Element;
            NXOpen.Point3d o = mcs.Origin;
            // Rotation is the transpose of the orientation, and S is minus the origin dotted with
            // each axis. Example: identity axes with origin (10,0,0) give Sx = -10, so (12,3,0)
            // maps to (2,3,0).
            Matrix4 c = new Matrix4()
            {
                Rxx = d.Xx, Rxy = d.Yx, Rxz = d.Zx, Xt = 0.0,
                Ryx = d.Xy, Ryy = d.Yy, Ryz = d.Zy, Yt = 0.0,
                Rzx = d.Xz, Rzy = d.Yz, Rzz = d.Zz, Zt = 0.0,
                Sx = -(o.X * d.Xx + o.Y * d.Xy + o.Z * d.Xz),
                Sy = -(o.X * d.Yx + o.Y * d.Yy + o.Z * d.Yz),
                Sz = -(o.X * d.Zx + o.Y * d.Zy + o.Z * d.Zz),
                Ss = 1.0
            };
            return c;
        }

        public static NXOpen.Point3d CysGetPointFromCycToCyc(NXOpen.Point3d poi, NXOpen.CoordinateSystem from_coor, NXOpen.CoordinateSystem to_coor)
        {
            NXOpen.Point3d n = default(NXOpen.Point3d);
            NXOpen.Matrix3x3 d = from_coor.Orientation.Element;
            NXOpen.Matrix3x3 c = to_coor.Orientation.Element;
            // Each output component sums the input coordinates, each weighted by the dot product
            // of one from_coor axis with one to_coor axis.
            n.X = poi.X * (d.Xx * c.Xx + d.Xy * c.Xy + d.Xz * c.Xz) + poi.Y * (d.Yx * c.Xx + d.Yy * c.Xy + d.Yz * c.Xz) + poi.Z * (d.Zx * c.Xx + d.Zy * c.Xy + d.Zz * c.Xz);
            n.Y = poi.X * (d.Xx * c.Yx + d.Xy * c.Yy + d.Xz * c.Yz) + poi.Y * (d.Yx * c.Yx + d.Yy * c.Yy + d.Yz * c.Yz) + poi.Z * (d.Zx * c.Yx + d.Zy * c.Yy + d.Zz * c.Yz);
            n.Z = poi.X * (d.Xx * c.Zx + d.Xy * c.Zy + d.Xz * c.Zz) + poi.Y * (d.Yx * c.Zx + d.Yy * c.Zy + d.Yz * c.Zz) + poi.Z * (d.Zx * c.Zx + d.Zy * c.Zy + d.Zz * c.Zz);
            // Adds the origin offset between the frames, projected onto the to_coor axes. Example:
            // equal axes, from origin (5,0,0), to origin (2,0,0), and point (1,0,0) give (4,0,0).
            n.X += (from_coor.Origin.X - to_coor.Origin.X) * c.Xx + (from_coor.Origin.Y - to_coor.Origin.Y) * c.Xy + (from_coor.Origin.Z - to_coor.Origin.Z) * c.Xz;
            n.Y += (from_coor.Origin.X - to_coor.Origin.X) * c.Yx + (from_coor.Origin.Y - to_coor.Origin.Y) * c.Yy + (from_coor.Origin.Z - to_coor.Origin.Z) * c.Yz;
            n.Z += (from_coor.Origin.X - to_coor.Origin.X) * c.Zx + (from_coor.Origin.Y - to_coor.Origin.Y) * c.Zy + (from_coor.Origin.Z - to_coor.Origin.Z) * c.Zz;
            return n;
        }

        /// <summary>
        /// Rotation entries are dot products between the axes of from_coor and to_coor. The
        /// translation row holds the difference of the two origins projected onto the axes of to_coor.
        /// </summary>
        public static Matrix4 CysGetMat4CycToCyc(NXOpen.CoordinateSystem from_coor, NXOpen.CoordinateSystem to_coor)
        {
            NXOpen.Matrix3x3 d = from_coor.Orientation.Element;
            NXOpen.Matrix3x3 e = to_coor.Orientation.Element;
            Matrix4 b = new Matrix4()
            {
                Rxx = d.Xx * e.Xx + d.Xy * e.Xy + d.Xz * e.Xz,
                Rxy = d.Xx * e.Yx + d.Xy * e.Yy + d.Xz * e.Yz,
                Rxz = d.Xx * e.Zx + d.Xy * e.Zy + d.Xz * e.Zz,
                Xt = 0.0,
                Ryx = d.Yx * e.Xx + d.Yy * e.Xy + d.Yz * e.Xz,
                Ryy = d.Yx * e.Yx + d.Yy * e.Yy + d.Yz * e.Yz,
                Ryz = d.Yx * e.Zx + d.Yy * e.Zy + d.Yz * e.Zz,
                Yt = 0.0,
                Rzx = d.Zx * e.Xx + d.Zy * e.Xy + d.Zz * e.Xz,
                Rzy = d.Zx * e.Yx + d.Zy * e.Yy + d.Zz * e.Yz,
                Rzz = d.Zx * e.Zx + d.Zy * e.Zy + d.Zz * e.Zz,
                Zt = 0.0,
                Sx = (from_coor.Origin.X - to_coor.Origin.X) * e.Xx + (from_coor.Origin.Y - to_coor.Origin.Y) * e.Xy + (from_coor.Origin.Z - to_coor.Origin.Z) * e.Xz,
                Sy = (from_coor.Origin.X - to_coor.Origin.X) * e.Yx + (from_coor.Origin.Y - to_coor.Origin.Y) * e.Yy + (from_coor.Origin.Z - to_coor.Origin.Z) * e.Yz,
                Sz = (from_coor.Origin.X - to_coor.Origin.X) * e.Zx + (from_coor.Origin.Y - to_coor.Origin.Y) * e.Zy + (from_coor.Origin.Z - to_coor.Origin.Z) * e.Zz,
                Ss = 1.0
            };
            return b;
        }

        public static Matrix4 CysGetMat4ABS()
        {
            // Identity transform: passing it to CysPoi3MultMat4 returns the point unchanged.
            Matrix4 d = new Matrix4()
            {
                Rxx = 1.0, Rxy = 0.0, Rxz = 0.0, Xt = 0.0,
                Ryx = 0.0, Ryy = 1.0, Ryz = 0.0, Yt = 0.0,
                Rzx = 0.0, Rzy = 0.0, Rzz = 1.0, Zt = 0.0,
                Sx = 0.0, Sy = 0.0, Sz = 0.0, Ss = 1.0
            };
            return d;
        }

        public static Matrix4 CysGetMat4ByXZ(NXOpen.CoordinateSystem from_coor, NXOpen.Vector3d X, NXOpen.Vector3d Z)
        {
            NXOpen.Matrix3x3 e = from_coor.Orientation.Element;
            // n comes from VecCrossVec(Z, X) and serves as the second target axis. X and Z are
            // used as given, with no normalizing.
            NXOpen.Vector3d n = GeometryMath.VecCrossVec(Z, X);
            // Each row projects one from_coor axis onto X, n and Z. Translation stays zero, so the
            // origins play no part.
            Matrix4 d = new Matrix4()
            {
                Rxx = e.Xx * X.X + e.Xy * X.Y + e.Xz * X.Z,
                Rxy = e.Xx * n.X + e.Xy * n.Y + e.Xz * n.Z,
                Rxz = e.Xx * Z.X + e.Xy * Z.Y + e.Xz * Z.Z,
                Xt = 0.0,
                Ryx = e.Yx * X.X + e.Yy * X.Y + e.Yz * X.Z,
                Ryy = e.Yx * n.X + e.Yy * n.Y + e.Yz * n.Z,
                Ryz = e.Yx * Z.X + e.Yy * Z.Y + e.Yz * Z.Z,
                Yt = 0.0,
                Rzx = e.Zx * X.X + e.Zy * X.Y + e.Zz * X.Z,
                Rzy = e.Zx * n.X + e.Zy * n.Y + e.Zz * n.Z,
                Rzz = e.Zx * Z.X + e.Zy * Z.Y + e.Zz * Z.Z,
                Zt = 0.0,
                Sx = 0.0, Sy = 0.0, Sz = 0.0, Ss = 1.0
            };
            return d;
        }

        public static NXOpen.Point3d CysPoi3MultMat4(NXOpen.Point3d poi4, Matrix4 mat4)
        {
            NXOpen.Point3d n = default(NXOpen.Point3d);
            // Multiplies the point as a row vector by the R block and adds S. Xt, Yt, Zt and Ss
            // are never read, so no perspective division takes place.
            n.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + mat4.Sx;
            n.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + mat4.Sy;
            n.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + mat4.Sz;
            return n;
        }
    }
}
