/*
 * Provides static helpers for NXOpen points, vectors and matrices: transforms of homogeneous
 * Point4d values, plus 3D vector algebra on Vector3d. Points are row vectors multiplied on the
 * left of a Matrix4x4, so the Sx/Sy/Sz row holds the translation and the Xt/Yt/Zt/Ss column makes
 * the output W. A W of 1 marks a position that picks up that translation, and a W of 0 marks a
 * direction that does not. Each transform builds its matrix from the given reference point, axis
 * and angle in degrees, then passes the point through Poi4MultMat4, or through Poi4MultMat4ForPers
 * for perspective.
 */
using System;
using NXOpen;
using NXOpenUI;



namespace BSPLINE
{
    /// <summary>
    /// Declared abstract and holding only static members with no fields, so calls share no state
    /// and can run in any order.
    /// </summary>
    public abstract class PointVectorMath
    {

        /// <summary>
        /// Computes the row-vector product poi4·mat4, with rows (Rxx,Rxy,Rxz,Xt), (Ryx,Ryy,Ryz,Yt),
        /// (Rzx,Rzy,Rzz,Zt), (Sx,Sy,Sz,Ss); every other transform in this class relies on this
        /// layout.
        /// </summary>
        public static Point4d Poi4MultMat4(Point4d poi4, Matrix4x4 mat4)
        {
            Point4d poi = new Point4d();

            poi.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx;
            poi.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy;
            poi.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz;
            // Affine matrices built here set Xt, Yt, Zt to 0 and Ss to 1, so this line returns the
            // input W unchanged and a position stays a position.
            poi.W = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss;

            return poi;
        }

        /// <summary>
        /// 用于透视变换
        /// </summary>
        public static Point4d Poi4MultMat4ForPers(Point4d poi4, Matrix4x4 mat4)
        {
            double to = 0;
            Point4d p4 = new Point4d();

            // to is the homogeneous W that Poi4MultMat4 would return; dividing by it projects the
            // point back to W = 1. If to is 0 the division yields infinities or NaN.
            to = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss;

            p4.X = (poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx) / to;
            p4.Y = (poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy) / to;
            p4.Z = (poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz) / to;
            // W is set to 1 rather than to/to, so the result is always marked as a position.
            p4.W = 1.0;

            return p4;
        }

        /// <summary>
        /// Returns the cross product poi1 × poi2 of the XYZ parts by multiplying poi1 by the
        /// skew-symmetric matrix of poi2. The inputs' W values have no effect, and the result's W
        /// is 0 because the whole last column is zero.
        /// </summary>
        public static Point4d Poi4CrossProduct(Point4d poi1, Point4d poi2)
        {
            Point4d poi = new Point4d();
            Matrix4x4 mat = new Matrix4x4();

            // Check of the layout: poi1 = (1,0,0), poi2 = (0,1,0) gives X = 0, Y = 0 and Z =
            // 1·Rxz... wait, Z = poi1.X·Rxz + poi1.Y·Ryz = poi2.Y = 1, so the result is (0,0,1).
            mat.Rxx = 0;
            mat.Rxy = -poi2.Z;
            mat.Rxz = poi2.Y;
            mat.Xt = 0;
            mat.Ryx = poi2.Z;
            mat.Ryy = 0;
            mat.Ryz = -poi2.X;
            mat.Yt = 0;
            mat.Rzx = -poi2.Y;
            mat.Rzy = poi2.X;
            mat.Rzz = 0;
            mat.Zt = 0;
            mat.Sx = 0;
            mat.Sy = 0;
            mat.Sz = 0;
            mat.Ss = 0;

            poi = Poi4MultMat4(poi1, mat);

            return poi;
        }

        /// <summary>
        /// Dot product of the XYZ parts only; W is ignored, so a position and a direction can be
        /// combined directly.
        /// </summary>
        public static double GetPoi4Mult(Point4d poi1, Point4d poi2)
        {
            double n = 0;

            n = poi1.X * poi2.X + poi1.Y * poi2.Y + poi1.Z * poi2.Z;

            return n;
        }

        /// <summary>
        /// Scales XYZ to unit length and forces W to 0, turning the input into a direction. A
        /// zero-length input gives 0/0 and so NaN components.
        /// </summary>
        public static Point4d Poi4Standard(Point4d poi)
        {
            double ab = 0;

            ab = System.Math.Sqrt(Math.Pow(poi.X, 2) + Math.Pow(poi.Y, 2) + Math.Pow(poi.Z, 2));
            poi.X /= ab;
            poi.Y /= ab;
            poi.Z /= ab;
            poi.W = 0;

            return poi;
        }

        public static Point4d Poi4AddPoi4(Point4d poi1, Point4d poi2)
        {
            Point4d poi = new Point4d();

            poi.X = poi1.X + poi2.X;
            poi.Y = poi1.Y + poi2.Y;
            poi.Z = poi1.Z + poi2.Z;
            poi.W = poi1.W + poi2.W;

            return poi;
        }

        public static Point4d Poi4SubPoi4(Point4d poi1, Point4d poi2)
        {
            Point4d poi = new Point4d();

            poi.X = poi1.X - poi2.X;
            poi.Y = poi1.Y - poi2.Y;
            poi.Z = poi1.Z - poi2.Z;
            poi.W = poi1.W - poi2.W;

            return poi;
        }

        /// <summary>
        /// Only XYZ are offset; W is not taken from poi4 but left as a freshly constructed Point4d
        /// has it.
        /// </summary>
        public static Point4d Poi4AddVec(Point4d poi4, Vector3d vec)
        {
            Point4d poi = new Point4d();

            poi.X = poi4.X + vec.X;
            poi.Y = poi4.Y + vec.Y;
            poi.Z = poi4.Z + vec.Z;

            return poi;
        }

        /// <summary>
        /// W = 1 makes the result a position, so translation rows in later transforms apply to it.
        /// </summary>
        public static Point4d Poi4GetFromPoi3(Point3d poi)
        {
            Point4d p4 = new Point4d();

            p4.X = poi.X;
            p4.Y = poi.Y;
            p4.Z = poi.Z;
            p4.W = 1;

            return p4;
        }

        public static Point3d Poi3GetFromPoi4(Point4d poi)
        {
            Point3d p3 = new Point3d();

            p3.X = poi.X;
            p3.Y = poi.Y;
            p3.Z = poi.Z;

            return p3;
        }

        /// <summary>
        /// 根据矢量产生点
        /// </summary>
        public static Point4d PoiGet4FromVec(Vector3d vec)
        {
            Point4d poi = new Point4d();

            poi.X = vec.X;
            poi.Y = vec.Y;
            poi.Z = vec.Z;
            // W = 0 makes later transforms skip the Sx/Sy/Sz translation row for this value.
            poi.W = 0;

            return poi;
        }

        public static Vector3d VecGetFromPoi4(Point4d poi)
        {
            Vector3d ve = new Vector3d();

            ve.X = poi.X;
            ve.Y = poi.Y;
            ve.Z = poi.Z;
            return ve;
        }

        public static Vector3d VecGetFromPoiToPoi(Point3d str, Point3d end)
        {
            // The difference is str − end, so the vector points from end toward str; for example
            // str (5,0,0) and end (1,0,0) give (4,0,0).
            Vector3d vec = new Vector3d(str.X - end.X, str.Y - end.Y, str.Z - end.Z);
            return vec;
        }

        /// <summary>
        /// Row-vector product vec3·mat3, with rows (Xx,Xy,Xz), (Yx,Yy,Yz), (Zx,Zy,Zz), matching the
        /// layout used for 4×4 matrices.
        /// </summary>
        public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
        {
            Vector3d vec = new Vector3d();

            vec.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
            vec.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
            vec.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;

            return vec;
        }

        public static double VecMultVec(Vector3d vec1, Vector3d vec2)
        {
            double n = 0;

            n = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;

            return n;
        }

        public static Vector3d VecMultDou(Vector3d vec1, double n)
        {
            Vector3d vec = new Vector3d();

            vec.X = vec1.X * n;
            vec.Y = vec1.Y * n;
            vec.Z = vec1.Z * n;

            return vec;
        }

        public static Vector3d VecAddVec(Vector3d vec1, Vector3d vec2)
        {
            Vector3d vec = new Vector3d();

            vec.X = vec1.X + vec2.X;
            vec.Y = vec1.Y + vec2.Y;
            vec.Z = vec1.Z + vec2.Z;

            return vec;
        }

        public static Vector3d VecSubVec(Vector3d vec1, Vector3d vec2)
        {
            Vector3d vec = new Vector3d();

            vec.X = vec1.X - vec2.X;
            vec.Y = vec1.Y - vec2.Y;
            vec.Z = vec1.Z - vec2.Z;

            return vec;
        }

        /// <summary>
        /// Gives vec1 × vec2 by the same skew-symmetric trick as Poi4CrossProduct; swapping the
        /// arguments negates the result.
        /// </summary>
        public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
        {
            Vector3d vec = new Vector3d();
            Matrix3x3 mat3x3 = new Matrix3x3();

            mat3x3.Xx = 0;
            mat3x3.Xy = -vec2.Z;
            mat3x3.Xz = vec2.Y;
            mat3x3.Yx = vec2.Z;
            mat3x3.Yy = 0;
            mat3x3.Yz = -vec2.X;
            mat3x3.Zx = -vec2.Y;
            mat3x3.Zy = vec2.X;
            mat3x3.Zz = 0;

            vec = VecMultMat3(vec1, mat3x3);

            return vec;
        }

        /// <summary>
        /// Scalar triple product (vec1 × vec2)·vec3, equal to the determinant of the three vectors
        /// as rows; it is 0 when they are coplanar and changes sign when two of them are swapped.
        /// </summary>
        public static double VecMixedProduct(Vector3d vec1, Vector3d vec2, Vector3d vec3)
        {
            Vector3d vec = new Vector3d();
            double db = 0;

            vec = VecCrossVec(vec1, vec2);
            db = VecMultVec(vec, vec3);

            return db;
        }

        public static double VecMolHei(Vector3d vec)
        {
            double db = 0;

            db = System.Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));

            return db;
        }

        /// <summary>
        /// Evaluates (vec1 × vec2) × vec3 in that grouping; it is not the same as vec1 × (vec2 ×
        /// vec3).
        /// </summary>
        public static Vector3d VecDoubleCross(Vector3d vec1, Vector3d vec2, Vector3d vec3)
        {
            Vector3d v0 = new Vector3d();
            Vector3d v1 = new Vector3d();

            v0 = VecCrossVec(vec1, vec2);
            v1 = VecCrossVec(v0, vec3);

            return v1;
        }

        /// <summary>
        /// 标准化
        /// </summary>
        public static Vector3d VecStandard(Vector3d vec)
        {
            // Same normalisation as Poi4Standard but for Vector3d; a zero vector gives NaN
            // components.
            double var_n = 0;

            var_n = System.Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2) + Math.Pow(vec.Z, 2));
            vec.X /= var_n;
            vec.Y /= var_n;
            vec.Z /= var_n;

            return vec;
        }

        public static Vector3d VecFall(Vector3d vec)
        {
            vec.X = -vec.X;
            vec.Y = -vec.Y;
            vec.Z = -vec.Z;

            return vec;
        }

        /// <summary>
        /// Rotates vec by +90° in one coordinate plane, selected by pm, through VecMultMat3.
        /// </summary>
        public static Vector3d VecPerp2D(Vector3d vec, int pm)
        {
            Vector3d v = new Vector3d();
            Matrix3x3 mat3x3 = new Matrix3x3();

            switch (pm)
            {
                // pm 1 maps (x,y,z) to (−y,x,z): a quarter turn about Z, so (1,0,0) becomes
                // (0,1,0).
                case 1:
                    mat3x3.Xx = 0;
                    mat3x3.Xy = 1;
                    mat3x3.Xz = 0;
                    mat3x3.Yx = -1;
                    mat3x3.Yy = 0;
                    mat3x3.Yz = 0;
                    mat3x3.Zx = 0;
                    mat3x3.Zy = 0;
                    mat3x3.Zz = 1;
                    v = VecMultMat3(vec, mat3x3);
                    break;
                // pm 2 maps (x,y,z) to (−z,y,x), so (1,0,0) becomes (0,0,1).
                case 2:
                    mat3x3.Xx = 0;
                    mat3x3.Xy = 0;
                    mat3x3.Xz = 1;
                    mat3x3.Yx = 0;
                    mat3x3.Yy = 1;
                    mat3x3.Yz = 0;
                    mat3x3.Zx = -1;
                    mat3x3.Zy = 0;
                    mat3x3.Zz = 0;
                    v = VecMultMat3(vec, mat3x3);
                    break;
                // pm 3 maps (x,y,z) to (x,−z,y): a quarter turn about X, so (0,1,0) becomes
                // (0,0,1).
                case 3:
                    mat3x3.Xx = 1;
                    mat3x3.Xy = 0;
                    mat3x3.Xz = 0;
                    mat3x3.Yx = 0;
                    mat3x3.Yy = 0;
                    mat3x3.Yz = 1;
                    mat3x3.Zx = 0;
                    mat3x3.Zy = -1;
                    mat3x3.Zz = 0;
                    v = VecMultMat3(vec, mat3x3);
                    break;
            }
            // For any pm other than 1, 2 or 3, no case runs and v is returned as freshly
            // constructed.
            return v;
        }

        /// <summary>
        /// Returns the unit vector −(v × c) = c × v, perpendicular to both inputs. Parallel or zero
        /// inputs give a zero cross product and therefore NaN after normalising.
        /// </summary>
        public static Vector3d VecPerp3D(Vector3d v, Vector3d c)
        {
            Vector3d ve = new Vector3d();
            c = VecCrossVec(v, c);
            c = VecStandard(c);
            c = VecFall(c);
            ve = c;
            return ve;
        }

        /// <summary>
        /// 矢量分解（空间矢量v向坐标系mat3分解）
        /// </summary>
        public static Vector3d VecDecomposition(Vector3d v, Matrix3x3 mat3)
        {
            Vector3d vec = new Vector3d();

            // Cramer's rule without the division: if v = aX + bY + cZ for the three vectors taken
            // from mat3, each triple product here equals a, b or c times [X,Y,Z]. The result is
            // the true coefficients only when that determinant is 1.
            vec.X = PointVectorMath.VecMixedProduct(v, BsplineExtensions.YAxis(mat3), BsplineExtensions.Zvec(mat3));
            vec.Y = PointVectorMath.VecMixedProduct(BsplineExtensions.Xvec(mat3), v, BsplineExtensions.Zvec(mat3));
            vec.Z = PointVectorMath.VecMixedProduct(BsplineExtensions.Xvec(mat3), BsplineExtensions.YAxis(mat3), v);

            return vec;
        }

        /// <summary>
        /// Translation puts u in the Sx/Sy/Sz row, so the result is poi4 + W·u. For example
        /// (1,2,3,1) with u = (10,0,0) gives (11,2,3,1), while a direction with W = 0 is unchanged.
        /// </summary>
        public static Point4d Poi4Translation(Point4d poi4, Vector3d u)
        {
            Point4d poi = new Point4d();
            Matrix4x4 mat = new Matrix4x4();

            mat.Rxx = 1;
            mat.Rxy = 0;
            mat.Rxz = 0;
            mat.Xt = 0;
            mat.Ryx = 0;
            mat.Ryy = 1;
            mat.Ryz = 0;
            mat.Yt = 0;
            mat.Rzx = 0;
            mat.Rzy = 0;
            mat.Rzz = 1;
            mat.Zt = 0;
            mat.Sx = u.X;
            mat.Sy = u.Y;
            mat.Sz = u.Z;
            mat.Ss = 1;

            poi = PointVectorMath.Poi4MultMat4(poi4, mat);

            return poi;
        }

        /// <summary>
        /// Rotates about the Z axis through the origin by ang degrees, counterclockwise when viewed
        /// from +Z: X' = x·cos − y·sin and Y' = x·sin + y·cos. At 90°, (1,0,0) becomes (0,1,0), up
        /// to rounding in cos.
        /// </summary>
        public static Point4d Poi4RotateByZ(Point4d poi4, double ang)
        {
            double a = 0;
            Matrix4x4 mat = new Matrix4x4();
            Point4d poi = new Point4d();

            a = Math.PI * ang / 180;
            mat.Rxx = Math.Cos(a);
            mat.Rxy = Math.Sin(a);
            mat.Rxz = 0;
            mat.Xt = 0;
            mat.Ryx = -Math.Sin(a);
            mat.Ryy = Math.Cos(a);
            mat.Ryz = 0;
            mat.Yt = 0;
            mat.Rzx = 0;
            mat.Rzy = 0;
            mat.Rzz = 1;
            mat.Zt = 0;
            mat.Sx = 0;
            mat.Sy = 0;
            mat.Sz = 0;
            mat.Ss = 1;
            poi = PointVectorMath.Poi4MultMat4(poi4, mat);

            return poi;
        }

        /// <summary>
        /// Rotates about the X axis by ang degrees: Y' = y·cos − z·sin and Z' = y·sin + z·cos. At
        /// 90°, (0,1,0) becomes (0,0,1).
        /// </summary>
        public static Point4d Poi4RotateByX(Point4d poi4, double ang)
        {
            Matrix4x4 mat = new Matrix4x4();
            Point4d poi = new Point4d();

            mat.Rxx = 1;
            mat.Rxy = 0;
            mat.Rxz = 0;
            mat.Xt = 0;
            mat.Ryx = 0;
            mat.Ryy = Math.Cos(Math.PI * ang / 180);
            mat.Ryz = Math.Sin(Math.PI * ang / 180);
            mat.Yt = 0;
            mat.Rzx = 0;
            mat.Rzy = -Math.Sin(Math.PI * ang / 180);
            mat.Rzz = Math.Cos(Math.PI * ang / 180);
            mat.Zt = 0;
            mat.Sx = 0;
            mat.Sy = 0;
            mat.Sz = 0;
            mat.Ss = 1;
            poi = Poi4MultMat4(poi4, mat);

            return poi;
        }

        /// <summary>
        /// Rotates about the Y axis by ang degrees: X' = x·cos + z·sin and Z' = −x·sin + z·cos. At
        /// 90°, (0,0,1) becomes (1,0,0) and (1,0,0) becomes (0,0,−1).
        /// </summary>
        public static Point4d Poi4RotateByY(Point4d poi4, double ang)
        {
            Point4d poi = new Point4d();
            Matrix4x4 mat = new Matrix4x4();
            double b = 0;

            double a = Math.Cos(Math.PI * ang / 180);
            mat.Rxx = a;
            mat.Rxy = 0;
            b = Math.Sin(Math.PI * ang / 180);
            mat.Rxz = -b;
            mat.Xt = 0;
            mat.Ryx = 0;
            mat.Ryy = 1;
            mat.Ryz = 0;
            mat.Yt = 0;
            mat.Rzx = b;
            mat.Rzy = 0;
            mat.Rzz = a;
            mat.Zt = 0;
            mat.Sx = 0;
            mat.Sy = 0;
            mat.Sz = 0;
            mat.Ss = 1;
            poi = Poi4MultMat4(poi4, mat);

            return poi;
        }

        /// <summary>
        /// Rotates d = P − Q with the axis-angle (Rodrigues) matrix for unit k, then adds Q −
        /// Origin. The result therefore equals rotation about Q only when Origin is the zero point.
        /// d takes the W of the input point, so the offset e from the Sx row is added to a
        /// position (W = 1) and skipped for a direction (W = 0).
        /// </summary>
        public static Point4d Poi4RotateAny(Point4d poi4, Point4d Q, Point4d Origin, Vector3d k, double ang)
        {
            double a = 0;
            double b = 0;
            double n = 0;
            double x = 0;
            double y = 0;
            double z = 0;
            double u = 0;
            double v = 0;
            double w = 0;
            Point4d d = new Point4d();
            Point4d e = new Point4d();
            Point4d p = new Point4d();
            Matrix4x4 mat = new Matrix4x4();

            // Normalising lets the caller pass an axis of any nonzero length; a zero axis yields
            // NaN throughout the matrix.
            k = VecStandard(k);
            a = Math.Cos(Math.PI * ang / 180);
            b = Math.Sin(Math.PI * ang / 180);
            d = Poi4SubPoi4(poi4, Q);
            d.W = poi4.W;
            e = Poi4SubPoi4(Q, Origin);
            // x, y, z hold (1−cos)·k and u, v, w hold sin·k, the two parts of the Rodrigues terms
            // below.
            n = 1.0 - a;
            x = n * k.X;
            y = n * k.Y;
            z = n * k.Z;
            u = b * k.X;
            v = b * k.Y;
            w = b * k.Z;

            // Trace with ang 90, k (0,0,1), Q (1,0,0,1), Origin zero and P (2,0,0,1): d =
            // (1,0,0,1), Rxx = 0, Rxy = 1, e = (1,0,0), giving (1,1,0,1), which is P turned a
            // quarter about Q.
            mat.Rxx = a + x * k.X;
            mat.Rxy = x * k.Y + w;
            mat.Rxz = x * k.Z - v;
            mat.Xt = 0;
            mat.Ryx = y * k.X - w;
            mat.Ryy = a + y * k.Y;
            mat.Ryz = y * k.Z + u;
            mat.Yt = 0;
            mat.Rzx = z * k.X + v;
            mat.Rzy = z * k.Y - u;
            mat.Rzz = a + z * k.Z;
            mat.Zt = 0;

            mat.Sx = e.X;
            mat.Sy = e.Y;
            mat.Sz = e.Z;
            mat.Ss = 1;
            p = Poi4MultMat4(d, mat);

            return p;
        }

        /// <summary>
        /// Uniform scale about Q: the result is s·P + (1−s)·W·Q. For example, s 2, Q (1,0,0) and P
        /// (3,0,0,1) give 6 − 1 = 5, matching Q + 2(P−Q). With s 0, every position collapses onto
        /// Q.
        /// </summary>
        public static Point4d Poi4Scale(Point4d poi4, Point4d Q, double s)
        {
            Matrix4x4 mat = new Matrix4x4();
            Point4d po = new Point4d();

            mat.Rxx = s;
            mat.Rxy = 0;
            mat.Rxz = 0;
            mat.Xt = 0;
            mat.Ryx = 0;
            mat.Ryy = s;
            mat.Ryz = 0;
            mat.Yt = 0;
            mat.Rzx = 0;
            mat.Rzy = 0;
            mat.Rzz = s;
            mat.Zt = 0;
            mat.Sx = (1.0 - s) * Q.X;
            mat.Sy = (1.0 - s) * Q.Y;
            mat.Sz = (1.0 - s) * Q.Z;
            mat.Ss = 1;

            po = Poi4MultMat4(poi4, mat);

            return po;
        }

        /// <summary>
        /// Scales by s along the unit direction U only, about the plane through Q normal to U: P' =
        /// P + (s−1)((P·U) − W(Q·U))U. The matrix part is I + (s−1)UUᵀ.
        /// </summary>
        public static Point4d Poi4ScaleNu(Point4d poi4, Point4d Q, Point4d U, double s)
        {
            double a = 0;
            double b = 0;
            Point4d po = new Point4d();
            Point4d e = new Point4d();
            Matrix4x4 mat = new Matrix4x4();

            U = Poi4Standard(U);
            a = s - 1;
            mat.Rxx = a * U.X * U.X + 1;
            mat.Rxy = a * U.X * U.Y;
            mat.Rxz = a * U.X * U.Z;
            mat.Xt = 0;
            mat.Ryx = a * U.Y * U.X;
            mat.Ryy = a * U.Y * U.Y + 1;
            mat.Ryz = a * U.Y * U.Z;
            mat.Yt = 0;
            mat.Rzx = a * U.Z * U.X;
            mat.Rzy = a * U.Z * U.Y;
            mat.Rzz = a * U.Z * U.Z + 1;
            mat.Zt = 0;
            b = GetPoi4Mult(Q, U);
            // Trace with U (0,0,1), Q (0,0,1), s 3 and P (0,0,2,1): Z' = 2·3 − 2·1·1 = 4, which
            // equals Q + 3(P−Q). X and Y are unchanged.
            mat.Sx = -a * b * U.X;
            mat.Sy = -a * b * U.Y;
            mat.Sz = -a * b * U.Z;
            mat.Ss = 1;
            e = Poi4MultMat4(poi4, mat);
            po = e;

            return po;
        }

        /// <summary>
        /// Reflects the point in the plane through Q whose normal is Z×X. The formula P' = P −
        /// 2((P−Q)·a) a needs a to be unit length, so Z×X is normalised.
        /// </summary>
        public static Point4d Poi4MirrorByZd(Point4d poi4, Point4d Q, Point4d Z, Point4d X)
        {
            double b = 0;
            double c = 0;
            Point4d e = new Point4d();
            Point4d a = new Point4d();
            Point4d po = new Point4d();
            Matrix4x4 mat = new Matrix4x4();

            // Normalising Z and X first does not change the direction of their cross product; when
            // they are parallel the cross product is zero and a becomes NaN.
            Z = Poi4Standard(Z);
            X = Poi4Standard(X);
            a = Poi4Standard(Poi4CrossProduct(Z, X));
            b = 2;
            c = GetPoi4Mult(Q, a);
            mat.Rxx = -b * a.X * a.X + 1;
            mat.Rxy = -b * a.X * a.Y;
            mat.Rxz = -b * a.X * a.Z;
            mat.Xt = 0;
            mat.Ryx = -b * a.Y * a.X;
            mat.Ryy = -b * a.Y * a.Y + 1;
            mat.Ryz = -b * a.Y * a.Z;
            mat.Yt = 0;
            mat.Rzx = -b * a.Z * a.X;
            mat.Rzy = -b * a.Z * a.Y;
            mat.Rzz = -b * a.Z * a.Z + 1;
            mat.Zt = 0;
            // The offset 2(Q·a)a places the mirror plane through Q. With a = (0,0,−1), Q (0,0,1)
            // and P (0,0,3,1), c = −1 and Z' = −3 + 2 = −1, which is 3 reflected in the plane z =
            // 1. The sign of a does not matter.
            mat.Sx = b * c * a.X;
            mat.Sy = b * c * a.Y;
            mat.Sz = b * c * a.Z;
            mat.Ss = 1;
            e = Poi4MultMat4(poi4, mat);
            po = e;
            return po;
        }

        /// <summary>
        /// Shears P along K by tan(ang) times its signed distance from the plane through Q with
        /// unit normal U: P' = P + tan(ang)((P·U) − W(Q·U))K. K is not normalised, so its length
        /// also scales the shift, and ang near 90° gives very large shifts.
        /// </summary>
        public static Point4d Poi4Pattern(Point4d poi4, Point4d Q, Point4d U, Point4d K, double ang)
        {
            double a = 0;
            double b = 0;
            Point4d e = new Point4d();
            Point4d n = new Point4d();
            Matrix4x4 m = new Matrix4x4();

            U = Poi4Standard(U);
            a = Math.Tan(Math.PI * ang / 180);
            m.Rxx = a * U.X * K.X + 1;
            m.Rxy = a * U.X * K.Y;
            m.Rxz = a * U.X * K.Z;
            m.Xt = 0;
            m.Ryx = a * U.Y * K.X;
            m.Ryy = a * U.Y * K.Y + 1;
            m.Ryz = a * U.Y * K.Z;
            m.Yt = 0;
            m.Rzx = a * U.Z * K.X;
            m.Rzy = a * U.Z * K.Y;
            m.Rzz = a * U.Z * K.Z + 1;
            m.Zt = 0;
            b = GetPoi4Mult(Q, U);
            m.Sx = -a * b * K.X;
            m.Sy = -a * b * K.Y;
            m.Sz = -a * b * K.Z;
            m.Ss = 1;
            // Trace with ang 45, U (0,0,1), K (1,0,0), Q at the origin and P (0,0,2,1): X' = 0 +
            // 1·1·1·2 = 2, so P moves to about (2,0,2).
            e = Poi4MultMat4(poi4, m);
            n = e;
            return n;
        }

        /// <summary>
        /// Orthogonal projection onto the plane through Q with unit normal U: P' = P − ((P·U) −
        /// W(Q·U))U. For example, U (0,0,1), Q (0,0,5) and P (1,2,9,1) give (1,2,5).
        /// </summary>
        public static Point4d Poi4ProjectorQu(Point4d poi4, Point4d Q, Point4d U)
        {
            Point4d e = new Point4d();
            Point4d po = new Point4d();
            Matrix4x4 m = new Matrix4x4();
            double ab = 0;

            U = Poi4Standard(U);
            m.Rxx = -U.X * U.X + 1;
            m.Rxy = -U.X * U.Y;
            m.Rxz = -U.X * U.Z;
            m.Xt = 0;
            m.Ryx = -U.Y * U.X;
            m.Ryy = -U.Y * U.Y + 1;
            m.Ryz = -U.Y * U.Z;
            m.Yt = 0;
            m.Rzx = -U.Z * U.X;
            m.Rzy = -U.Z * U.Y;
            m.Rzz = -U.Z * U.Z + 1;
            m.Zt = 0;
            ab = GetPoi4Mult(Q, U);
            m.Sx = ab * U.X;
            m.Sy = ab * U.Y;
            m.Sz = ab * U.Z;
            m.Ss = 1;
            e = Poi4MultMat4(poi4, m);
            po = e;
            return po;
        }

        /// <summary>
        /// Oblique projection onto the plane through Q with normal U, moving P along the direction
        /// W: P' = P − ((P·U) − Q·U)/(W·U)·W. A direction W parallel to the plane makes a = 0, and
        /// the divisions give infinities or NaN.
        /// </summary>
        public static Point4d Poi4ProjectorSlan(Point4d poi4, Point4d Q, Point4d U, Point4d W)
        {
            double a = 0;
            double b = 0;
            double c = 0;
            double e = 0;
            double k = 0;
            Point4d p = new Point4d();
            Point4d po = new Point4d();
            Matrix4x4 m = new Matrix4x4();

            U = Poi4Standard(U);
            W = Poi4Standard(W);
            a = GetPoi4Mult(W, U);
            // c, e, k are the components of W divided by W·U. Trace with U (0,0,1), Q at the
            // origin, W (1,0,1) and P (0,0,2,1): a ≈ 0.707, c = k = 1, e = 0, giving (−2,0,0),
            // which lies in z = 0 along W from P.
            c = W.X / a;
            e = W.Y / a;
            k = W.Z / a;
            m.Rxx = -U.X * c + 1;
            m.Rxy = -U.X * e;
            m.Rxz = -U.X * k;
            m.Xt = 0;
            m.Ryx = -U.Y * c;
            m.Ryy = -U.Y * e + 1;
            m.Ryz = -U.Y * k;
            m.Yt = 0;
            m.Rzx = -U.Z * c;
            m.Rzy = -U.Z * e;
            m.Rzz = -U.Z * k + 1;
            m.Zt = 0;
            b = GetPoi4Mult(Q, U);
            m.Sx = b * c;
            m.Sy = b * e;
            m.Sz = b * k;
            m.Ss = 1;
            p = Poi4MultMat4(poi4, m);
            po = p;
            return po;
        }

        /// <summary>
        /// Central projection from the eye S onto the plane through Q with unit normal U. The
        /// matrix gives [o·P − ((P−Q)·U)·S] over the homogeneous value (S−P)·U, with o = (S−Q)·U,
        /// and the perspective multiply then divides by it.
        /// </summary>
        public static Point4d Poi4ProjectorPers(Point4d poi4, Point4d Q, Point4d U, Point4d S)
        {
            double o = 0;
            double b = 0;
            Point4d e = new Point4d();
            Point4d po = new Point4d();
            Matrix4x4 m = new Matrix4x4();

            U = Poi4Standard(U);
            o = PointVectorMath.GetPoi4Mult(PointVectorMath.Poi4SubPoi4(S, Q), U);
            b = PointVectorMath.GetPoi4Mult(Q, U);
            m.Rxx = -U.X * S.X + o;
            m.Rxy = -U.X * S.Y;
            m.Rxz = -U.X * S.Z;
            // The projective column −U together with Ss = S·U produces the denominator (S−P)·U. A
            // point in the plane through S parallel to the target plane makes it 0.
            m.Xt = -U.X;
            m.Ryx = -U.Y * S.X;
            m.Ryy = -U.Y * S.Y + o;
            m.Ryz = -U.Y * S.Z;
            m.Yt = -U.Y;
            m.Rzx = -U.Z * S.X;
            m.Rzy = -U.Z * S.Y;
            m.Rzz = -U.Z * S.Z + o;
            m.Zt = -U.Z;
            m.Sx = b * S.X;
            m.Sy = b * S.Y;
            m.Sz = b * S.Z;
            m.Ss = GetPoi4Mult(S, U);
            // Trace with S (0,0,10), Q at the origin, U (0,0,1) and P (2,0,5,1): o = 10, b = 0 and
            // the denominator is 5, giving (4,0,0,1), where the ray from S through P meets z = 0.
            e = Poi4MultMat4ForPers(poi4, m);
            po = e;
            return po;
        }

    }
}
