/*
 * Static helpers for vector and homogeneous-point math on the NXOpen Point3d, Point4d, Vector3d,
 * Matrix3x3 and Matrix4x4 structs. A Point4d is treated as a position when W is 1 and as a
 * direction when W is 0. Each transform (translate, rotate, scale, mirror, shear, project) fills a
 * Matrix4x4 and passes it to Poi4MultMat4, or to Poi4MultMat4ForPers for the perspective case. The
 * matrices use a row-vector convention: the point multiplies the matrix from the left, and the
 * Sx/Sy/Sz row holds the translation, weighted by the point's W. Angles are in degrees, and
 * normalizing a zero-length input yields NaN components.
 */
using System;
using NXOpen;

namespace BSPLINE
{
    /// <summary>
    /// Declared abstract with only static members, so callers use it through the type name.
    /// </summary>
    public abstract class PointMath
    {
        #region 点操作
        /// <summary>
        /// Multiplies the row vector (X,Y,Z,W) by the matrix: each output component is the dot of
        /// the point with one matrix column. The Sx/Sy/Sz row is scaled by W, so translations move
        /// points (W=1) and leave directions (W=0) alone. The Xt/Yt/Zt/Ss column produces the new
        /// W.
        /// </summary>
        public static Point4d Poi4MultMat4(Point4d poi4, Matrix4x4 mat4)
        {
            Point4d result;
            Point4d poi2;
            Point4d poi3;
            poi2.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx;
            poi2.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy;
            poi2.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz;
            poi2.W = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss;
            poi3 = poi2;
            result = poi3;
            return result;
        }

        /// <summary>
        /// Same product as Poi4MultMat4, followed by division by the resulting homogeneous weight
        /// so the output is a Cartesian point.
        /// </summary>
        public static Point4d Poi4MultMat4ForPers(Point4d poi4, Matrix4x4 mat4)
        {
            Point4d result;
            Point4d poi2;
            Point4d poi3;
            // This is the W that Poi4MultMat4 would return. When it is 0, the double divisions
            // below give infinities or NaN rather than throwing.
            double num = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss;
            poi2 = default;
            poi2.X = (poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx) / num;
            poi2.Y = (poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy) / num;
            poi2.Z = (poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz) / num;
            // After the divide the point is normalized, so W is set to 1 rather than computed.
            poi2.W = 1.0;
            poi3 = poi2;
            result = poi3;
            return result;
        }

        /// <summary>
        /// Computes poi1 × poi2 by multiplying poi1 by the skew-symmetric matrix of poi2, for
        /// example (1,0,0) × (0,1,0) = (0,0,1). The fourth column and the Ss entry are all zero, so
        /// the result has W = 0 and poi1.W has no effect.
        /// </summary>
        public static Point4d Poi4CrossProduct(Point4d poi1, Point4d poi2)
        {
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d poi3;
            Point4d point4d;
            matrix4x.Rxx = 0.0;
            matrix4x.Rxy = -poi2.Z;
            matrix4x.Rxz = poi2.Y;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = poi2.Z;
            matrix4x.Ryy = 0.0;
            matrix4x.Ryz = -poi2.X;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = -poi2.Y;
            matrix4x.Rzy = poi2.X;
            matrix4x.Rzz = 0.0;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = 0.0;
            matrix4x.Sy = 0.0;
            matrix4x.Sz = 0.0;
            matrix4x.Ss = 0.0;
            point4d = Poi4MultMat4(poi1, matrix4x);
            poi3 = point4d;
            result = poi3;
            return result;
        }

        /// <summary>
        /// Dot product of X, Y and Z only. W is ignored, so a point and a direction can be dotted
        /// directly, as the plane-based transforms below do with Q·U.
        /// </summary>
        public static double GetPoi4Mult(Point4d poi1, Point4d poi2)
        {
            double result;
            double num;
            num = poi1.X * poi2.X + poi1.Y * poi2.Y + poi1.Z * poi2.Z;
            result = num;
            return result;
        }

        /// <summary>
        /// Scales X, Y and Z to unit length and forces W to 0, turning the input into a direction.
        /// A zero-length input gives 0/0, so every component becomes NaN.
        /// </summary>
        public static Point4d Poi4Standard(Point4d poi)
        {
            Point4d result;
            double num;
            double num1;
            Point4d p;
            num = Math.Pow(poi.X, 2.0) + Math.Pow(poi.Y, 2.0) + Math.Pow(poi.Z, 2.0);
            num1 = Math.Sqrt(num);
            poi.X /= num1;
            poi.Y /= num1;
            poi.Z /= num1;
            poi.W = 0.0;
            p = poi;
            result = p;
            return result;
        }

        /// <summary>
        /// W is summed as well, so point + direction keeps W=1, while point + point gives W=2.
        /// </summary>
        public static Point4d Poi4AddPoi4(Point4d poi1, Point4d poi2)
        {
            Point4d result;
            Point4d point4d;
            Point4d p;
            point4d.X = poi1.X + poi2.X;
            point4d.Y = poi1.Y + poi2.Y;
            point4d.Z = poi1.Z + poi2.Z;
            point4d.W = poi1.W + poi2.W;
            p = point4d;
            result = p;
            return result;
        }

        /// <summary>
        /// W is subtracted as well, so point − point gives a direction with W=0 and point −
        /// direction stays a point.
        /// </summary>
        public static Point4d Poi4SubPoi4(Point4d poi1, Point4d poi2)
        {
            Point4d result;
            Point4d point4d;
            Point4d p;
            point4d.X = poi1.X - poi2.X;
            point4d.Y = poi1.Y - poi2.Y;
            point4d.Z = poi1.Z - poi2.Z;
            point4d.W = poi1.W - poi2.W;
            p = point4d;
            result = p;
            return result;
        }

        /// <summary>
        /// The result's W is set to 0 whatever poi4.W was.
        /// </summary>
        public static Point4d Poi4AddVec(Point4d poi4, Vector3d vec)
        {
            Point4d result;
            Point4d point4d;
            Point4d p;
            point4d.X = poi4.X + vec.X;
            point4d.Y = poi4.Y + vec.Y;
            point4d.Z = poi4.Z + vec.Z;
            point4d.W = 0.0;
            p = point4d;
            result = p;
            return result;
        }

        /// <summary>
        /// Lifts a Cartesian point to homogeneous form with W = 1.
        /// </summary>
        public static Point4d Poi4GetFromPoi3(Point3d poi)
        {
            Point4d result;
            Point4d point4d;
            Point4d p;
            point4d.X = poi.X;
            point4d.Y = poi.Y;
            point4d.Z = poi.Z;
            point4d.W = 1.0;
            p = point4d;
            result = p;
            return result;
        }

        /// <summary>
        /// Drops W without dividing by it, so the result is only the Cartesian position when W is
        /// 1.
        /// </summary>
        public static Point3d Poi3GetFromPoi4(Point4d poi)
        {
            Point3d result;
            Point3d point3d;
            Point3d p;
            point3d = default;
            point3d.X = poi.X;
            point3d.Y = poi.Y;
            point3d.Z = poi.Z;
            p = point3d;
            result = p;
            return result;
        }

        /// <summary>
        /// Embeds a vector as a direction (W = 0), which translations leave unchanged.
        /// </summary>
        public static Point4d PoiGet4FromVec(Vector3d vec)
        {
            Point4d result;
            Point4d point4d;
            Point4d p;
            point4d.X = vec.X;
            point4d.Y = vec.Y;
            point4d.Z = vec.Z;
            point4d.W = 0.0;
            p = point4d;
            result = p;
            return result;
        }

        /// <summary>
        /// Copies X, Y and Z and discards W.
        /// </summary>
        public static Vector3d VecGetFromPoi4(Point4d poi)
        {
            Vector3d result;
            Vector3d vector;
            Vector3d v;
            vector = default;
            vector.X = poi.X;
            vector.Y = poi.Y;
            vector.Z = poi.Z;
            v = vector;
            result = v;
            return result;
        }

        /// <summary>
        /// Computes str − end, so the vector runs from end to str. For example, str=(3,0,0) and
        /// end=(1,0,0) give (2,0,0).
        /// </summary>
        public static Vector3d VecGetFromPoiToPoi(Point3d str, Point3d end)
        {
            Vector3d result;
            Vector3d v;
            v = new Vector3d(str.X - end.X, str.Y - end.Y, str.Z - end.Z);
            result = v;
            return result;
        }

        /// <summary>
        /// Row vector times matrix: component X is the dot of vec3 with the column (Xx,Yx,Zx), and
        /// likewise for Y and Z.
        /// </summary>
        public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3)
        {
            Vector3d result;
            Vector3d vector;
            Vector3d vector2;
            Vector3d p;
            vector2.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx;
            vector2.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy;
            vector2.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz;
            vector = vector2;
            p = vector;
            result = p;
            return result;
        }

        /// <summary>
        /// Dot product of two vectors.
        /// </summary>
        public static double VecMultVec(Vector3d vec1, Vector3d vec2)
        {
            double result;
            double num;
            num = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z;
            result = num;
            return result;
        }

        public static Vector3d VecMultDou(Vector3d vec1, double n)
        {
            Vector3d result;
            Vector3d vector;
            Vector3d vector2;
            Vector3d p;
            vector2.X = vec1.X * n;
            vector2.Y = vec1.Y * n;
            vector2.Z = vec1.Z * n;
            vector = vector2;
            p = vector;
            result = p;
            return result;
        }

        public static Vector3d VecAddVec(Vector3d vec1, Vector3d vec2)
        {
            Vector3d result;
            Vector3d vector;
            Vector3d vector2;
            Vector3d p;
            vector2.X = vec1.X + vec2.X;
            vector2.Y = vec1.Y + vec2.Y;
            vector2.Z = vec1.Z + vec2.Z;
            vector = vector2;
            p = vector;
            result = p;
            return result;
        }

        public static Vector3d VecSubVec(Vector3d vec1, Vector3d vec2)
        {
            Vector3d result;
            Vector3d vector;
            Vector3d vector2;
            Vector3d p;
            vector2.X = vec1.X - vec2.X;
            vector2.Y = vec1.Y - vec2.Y;
            vector2.Z = vec1.Z - vec2.Z;
            vector = vector2;
            p = vector;
            result = p;
            return result;
        }

        /// <summary>
        /// vec1 × vec2 through the same skew-matrix product as Poi4CrossProduct. Swapping the
        /// arguments negates the result.
        /// </summary>
        public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2)
        {
            Matrix3x3 matrix3x;
            Vector3d result;
            Vector3d vec;
            Vector3d p;
            matrix3x.Xx = 0.0;
            matrix3x.Xy = -vec2.Z;
            matrix3x.Xz = vec2.Y;
            matrix3x.Yx = vec2.Z;
            matrix3x.Yy = 0.0;
            matrix3x.Yz = -vec2.X;
            matrix3x.Zx = -vec2.Y;
            matrix3x.Zy = vec2.X;
            matrix3x.Zz = 0.0;
            vec = VecMultMat3(vec1, matrix3x);
            p = vec;
            result = p;
            return result;
        }

        /// <summary>
        /// Scalar triple product (vec1 × vec2) · vec3, equal to the determinant of the three
        /// vectors as rows. It is 0 when they are coplanar.
        /// </summary>
        public static double VecMixedProduct(Vector3d vec1, Vector3d vec2, Vector3d vec3)
        {
            double result;
            Vector3d vec;
            double num;
            vec = VecCrossVec(vec1, vec2);
            num = VecMultVec(vec, vec3);
            result = num;
            return result;
        }

        /// <summary>
        /// Euclidean length of the vector.
        /// </summary>
        public static double VecMolHei(Vector3d vec)
        {
            double result;
            double num;
            num = Math.Sqrt(Math.Pow(vec.X, 2.0) + Math.Pow(vec.Y, 2.0) + Math.Pow(vec.Z, 2.0));
            result = num;
            return result;
        }

        /// <summary>
        /// Computes (vec1 × vec2) × vec3. The cross product is not associative, so this differs in
        /// general from vec1 × (vec2 × vec3).
        /// </summary>
        public static Vector3d VecDoubleCross(Vector3d vec1, Vector3d vec2, Vector3d vec3)
        {
            Vector3d result;
            Vector3d vec;
            Vector3d vec4;
            vec = VecCrossVec(vec1, vec2);
            vec4 = VecCrossVec(vec, vec3);
            result = vec4;
            return result;
        }

        /// <summary>
        /// Returns the unit vector. A zero vector gives NaN components.
        /// </summary>
        public static Vector3d VecStandard(Vector3d vec)
        {
            Vector3d result;
            double num;
            double num1;
            Vector3d p;
            num = Math.Pow(vec.X, 2.0) + Math.Pow(vec.Y, 2.0) + Math.Pow(vec.Z, 2.0);
            num1 = Math.Sqrt(num);
            vec.X /= num1;
            vec.Y /= num1;
            vec.Z /= num1;
            p = vec;
            result = p;
            return result;
        }

        /// <summary>
        /// Negates every component.
        /// </summary>
        public static Vector3d VecFall(Vector3d vec)
        {
            Vector3d result;
            vec.X = -vec.X;
            vec.Y = -vec.Y;
            vec.Z = -vec.Z;
            result = vec;
            return result;
        }

        /// <summary>
        /// Rotates vec by +90° about one axis, chosen by pm. Traced through the matrices: pm 1 maps
        /// (x,y,z) to (−y,x,z), about Z. pm 2 maps it to (−z,y,x), about Y. pm 3 maps it to
        /// (x,−z,y), about X. Any other pm returns the zero vector, because vec2 keeps its default.
        /// </summary>
        public static Vector3d VecPerp2D(Vector3d vec, int pm)
        {
            Matrix3x3 matrix3x;
            Matrix3x3 matrix3x2;
            Matrix3x3 matrix3x32;
            Vector3d result;
            Vector3d vec2;
            matrix3x.Xx = 0.0;
            matrix3x.Xy = 1.0;
            matrix3x.Xz = 0.0;
            matrix3x.Yx = -1.0;
            matrix3x.Yy = 0.0;
            matrix3x.Yz = 0.0;
            matrix3x.Zx = 0.0;
            matrix3x.Zy = 0.0;
            matrix3x.Zz = 1.0;
            matrix3x2.Xx = 0.0;
            matrix3x2.Xy = 0.0;
            matrix3x2.Xz = 1.0;
            matrix3x2.Yx = 0.0;
            matrix3x2.Yy = 1.0;
            matrix3x2.Yz = 0.0;
            matrix3x2.Zx = -1.0;
            matrix3x2.Zy = 0.0;
            matrix3x2.Zz = 0.0;
            matrix3x32.Xx = 1.0;
            matrix3x32.Xy = 0.0;
            matrix3x32.Xz = 0.0;
            matrix3x32.Yx = 0.0;
            matrix3x32.Yy = 0.0;
            matrix3x32.Yz = 1.0;
            matrix3x32.Zx = 0.0;
            matrix3x32.Zy = -1.0;
            matrix3x32.Zz = 0.0;
            vec2 = default;
            switch (pm)
            {
                case 1:
                    vec2 = MultVecMat3Direct(vec, matrix3x);
                    break;
                case 2:
                    vec2 = MultVecMat3Direct(vec, matrix3x2);
                    break;
                case 3:
                    vec2 = MultVecMat3Direct(vec, matrix3x32);
                    break;
            }
            result = vec2;
            return result;
        }

        /// <summary>
        /// Puts u in the translation row, so the result is poi4 + W·u with W unchanged. A direction
        /// (W=0) is not moved.
        /// </summary>
        public static Point4d Poi4Translation(Point4d poi4, Vector3d u)
        {
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d point4d;

            matrix4x.Rxx = 1.0;
            matrix4x.Rxy = 0.0;
            matrix4x.Rxz = 0.0;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = 0.0;
            matrix4x.Ryy = 1.0;
            matrix4x.Ryz = 0.0;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = 0.0;
            matrix4x.Rzy = 0.0;
            matrix4x.Rzz = 1.0;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = u.X;
            matrix4x.Sy = u.Y;
            matrix4x.Sz = u.Z;
            matrix4x.Ss = 1.0;
            point4d = Poi4MultMat4(poi4, matrix4x);
            result = point4d;
            return result;
        }

        /// <summary>
        /// Rotates about the Z axis by ang degrees, counter-clockwise seen from +Z: X' = x·cos −
        /// y·sin and Y' = x·sin + y·cos. For 90°, (1,0,0) becomes (≈6e-17, 1, 0), because cos(π/2)
        /// is not exactly 0 in double precision.
        /// </summary>
        public static Point4d Poi4RotateByZ(Point4d poi4, double ang)
        {
            double num;
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d point4d;

            num = Math.PI * ang / 180.0;
            matrix4x.Rxx = Math.Cos(num);
            matrix4x.Rxy = Math.Sin(num);
            matrix4x.Rxz = 0.0;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = 0.0 - Math.Sin(num);
            matrix4x.Ryy = Math.Cos(num);
            matrix4x.Ryz = 0.0;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = 0.0;
            matrix4x.Rzy = 0.0;
            matrix4x.Rzz = 1.0;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = 0.0;
            matrix4x.Sy = 0.0;
            matrix4x.Sz = 0.0;
            matrix4x.Ss = 1.0;
            point4d = Poi4MultMat4(poi4, matrix4x);
            result = point4d;
            return result;
        }

        /// <summary>
        /// Rotates about the X axis by ang degrees: Y' = y·cos − z·sin and Z' = y·sin + z·cos. For
        /// example, (0,1,0) at 90° goes to (0,0,1).
        /// </summary>
        public static Point4d Poi4RotateByX(Point4d poi4, double ang)
        {
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d point4d;
            matrix4x.Rxx = 1.0;
            matrix4x.Rxy = 0.0;
            matrix4x.Rxz = 0.0;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = 0.0;
            matrix4x.Ryy = Math.Cos(Math.PI * ang / 180.0);
            matrix4x.Ryz = Math.Sin(Math.PI * ang / 180.0);
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = 0.0;
            matrix4x.Rzy = 0.0 - Math.Sin(Math.PI * ang / 180.0);
            matrix4x.Rzz = Math.Cos(Math.PI * ang / 180.0);
            matrix4x.Zt = 0.0;
            matrix4x.Sx = 0.0;
            matrix4x.Sy = 0.0;
            matrix4x.Sz = 0.0;
            matrix4x.Ss = 1.0;
            point4d = Poi4MultMat4(poi4, matrix4x);
            result = point4d;
            return result;
        }

        /// <summary>
        /// Rotates about the Y axis by ang degrees: X' = x·cos + z·sin and Z' = −x·sin + z·cos. For
        /// example, (0,0,1) at 90° goes to (1,0,0).
        /// </summary>
        public static Point4d Poi4RotateByY(Point4d poi4, double ang)
        {
            double num;
            double num2;
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d point4d;
            num = Math.Cos(Math.PI * ang / 180.0);
            num2 = Math.Sin(Math.PI * ang / 180.0);
            matrix4x.Rxx = num;
            matrix4x.Rxy = 0.0;
            matrix4x.Rxz = 0.0 - num2;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = 0.0;
            matrix4x.Ryy = 1.0;
            matrix4x.Ryz = 0.0;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = num2;
            matrix4x.Rzy = 0.0;
            matrix4x.Rzz = num;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = 0.0;
            matrix4x.Sy = 0.0;
            matrix4x.Sz = 0.0;
            matrix4x.Ss = 1.0;
            point4d = Poi4MultMat4(poi4, matrix4x);
            result = point4d;
            return result;
        }

        /// <summary>
        /// Rotates poi4 by ang degrees, right-handed about the axis k through Q, using the
        /// Rodrigues matrix in row-vector form. The result is R(p − Q) + W·(Q − Origin). With
        /// Origin at zero and W=1 this is the ordinary rotation about the axis through Q. For
        /// example, p=(1,0,0), Q=0, k=(0,0,1) and 90° give (≈0,1,0).
        /// </summary>
        public static Point4d Poi4RotateAny(Point4d poi4, Point4d Q, Point4d Origin, Vector3d k, double ang)
        {
            double num;
            double num2;
            Point4d point4d;
            Point4d point4d3;
            double num3;
            double num4;
            double num5;
            double num6;
            double num7;
            double num8;
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d point4d2;
            num = Math.Cos(Math.PI * ang / 180.0);
            num2 = Math.Sin(Math.PI * ang / 180.0);
            // k must be a unit vector for the matrix to be a pure rotation. A zero k gives NaN.
            k = VecStandard(k);
            point4d = Poi4SubPoi4(poi4, Q);
            // Poi4SubPoi4 also subtracts W, which would give 0 for two points and drop the
            // translation row. Restoring poi4.W keeps points as points and directions as
            // directions.
            point4d.W = poi4.W;
            point4d3 = SubPoi4Direct(Q, Origin);
            // These products are the (1−cos)·k and sin·k terms of the Rodrigues formula. They are
            // shared between the symmetric and antisymmetric parts of the matrix.
            num3 = 1.0 - num;
            num4 = num3 * k.X;
            num5 = num3 * k.Y;
            num6 = num3 * k.Z;
            num7 = num2 * k.X;
            num8 = num2 * k.Y;
            double num9 = num2 * k.Z;
            matrix4x.Rxx = num + num4 * k.X;
            matrix4x.Rxy = num4 * k.Y + num9;
            matrix4x.Rxz = num4 * k.Z - num8;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = num5 * k.X - num9;
            matrix4x.Ryy = num + num5 * k.Y;
            matrix4x.Ryz = num5 * k.Z + num7;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = num6 * k.X + num8;
            matrix4x.Rzy = num6 * k.Y - num7;
            matrix4x.Rzz = num + num6 * k.Z;
            matrix4x.Zt = 0.0;
            // The offset Q − Origin is added after rotation, scaled by the point's W.
            matrix4x.Sx = point4d3.X;
            matrix4x.Sy = point4d3.Y;
            matrix4x.Sz = point4d3.Z;
            matrix4x.Ss = 1.0;
            point4d2 = Poi4MultMat4(point4d, matrix4x);
            result = point4d2;
            return result;
        }

        /// <summary>
        /// Uniform scale by s about Q: p' = s·p + (1−s)·Q·W, which for W=1 is Q + s(p − Q). For
        /// example, s=2, Q=(1,0,0) and p=(2,0,0) give (3,0,0). W is unchanged.
        /// </summary>
        public static Point4d Poi4Scale(Point4d poi4, Point4d Q, double s)
        {
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d point4d;
            matrix4x.Rxx = s;
            matrix4x.Rxy = 0.0;
            matrix4x.Rxz = 0.0;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = 0.0;
            matrix4x.Ryy = s;
            matrix4x.Ryz = 0.0;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = 0.0;
            matrix4x.Rzy = 0.0;
            matrix4x.Rzz = s;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = (1.0 - s) * Q.X;
            matrix4x.Sy = (1.0 - s) * Q.Y;
            matrix4x.Sz = (1.0 - s) * Q.Z;
            matrix4x.Ss = 1.0;
            point4d = Poi4MultMat4(poi4, matrix4x);
            result = point4d;
            return result;
        }

        /// <summary>
        /// Scales only along the unit direction U, by factor s about the plane through Q normal to
        /// U: p' = p + (s−1)((p·U) − (Q·U))U. For example, U=(0,0,1), Q=(0,0,1), s=3 and p=(0,0,2)
        /// give (0,0,4). Offsets parallel to the plane are kept.
        /// </summary>
        public static Point4d Poi4ScaleNu(Point4d poi4, Point4d Q, Point4d U, double s)
        {
            double num;
            double num2;
            Point4d point4d;
            Point4d result;
            Matrix4x4 matrix4x;
            num = s - 1.0;
            // U is normalized; Q is used as given, and only Q·U matters.
            U = Poi4Standard(U);
            num2 = GetPoi4Mult(Q, U);
            matrix4x.Rxx = num * U.X * U.X + 1.0;
            matrix4x.Rxy = num * U.X * U.Y;
            matrix4x.Rxz = num * U.X * U.Z;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = num * U.Y * U.X;
            matrix4x.Ryy = num * U.Y * U.Y + 1.0;
            matrix4x.Ryz = num * U.Y * U.Z;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = num * U.Z * U.X;
            matrix4x.Rzy = num * U.Z * U.Y;
            matrix4x.Rzz = num * U.Z * U.Z + 1.0;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = (0.0 - num) * num2 * U.X;
            matrix4x.Sy = (0.0 - num) * num2 * U.Y;
            matrix4x.Sz = (0.0 - num) * num2 * U.Z;
            matrix4x.Ss = 1.0;
            point4d = Poi4MultMat4(poi4, matrix4x);
            result = point4d;
            return result;
        }

        /// <summary>
        /// Reflects in the plane through Q whose normal is Z × X, both normalized first, and the
        /// normal normalized too. With normal (0,0,1) and Q = (0,0,1), (0,0,3) maps to (0,0,−1).
        /// </summary>
        public static Point4d Poi4MirrorByZd(Point4d poi4, Point4d Q, Point4d Z, Point4d X)
        {
            Point4d point4d;
            double num;
            double num2;
            Matrix4x4 matrix4x;
            Point4d result;
            Z = Poi4Standard(Z);
            X = Poi4Standard(X);
            // The normal comes from Z × X. If Z and X are parallel, the cross product is zero and
            // the normalized normal becomes NaN.
            point4d = Poi4Standard(CrossPoi4(Z, X));
            num = 2.0;
            num2 = GetPoi4Mult(Q, point4d);
            // Builds I − 2nnᵀ with translation 2(Q·n)n, so a point moves to p − 2((p·n) − (Q·n))n.
            // A direction (W=0) is reflected through the parallel plane that passes through the
            // origin.
            matrix4x.Rxx = (0.0 - num) * point4d.X * point4d.X + 1.0;
            matrix4x.Rxy = (0.0 - num) * point4d.X * point4d.Y;
            matrix4x.Rxz = (0.0 - num) * point4d.X * point4d.Z;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = (0.0 - num) * point4d.Y * point4d.X;
            matrix4x.Ryy = (0.0 - num) * point4d.Y * point4d.Y + 1.0;
            matrix4x.Ryz = (0.0 - num) * point4d.Y * point4d.Z;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = (0.0 - num) * point4d.Z * point4d.X;
            matrix4x.Rzy = (0.0 - num) * point4d.Z * point4d.Y;
            matrix4x.Rzz = (0.0 - num) * point4d.Z * point4d.Z + 1.0;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = num * num2 * point4d.X;
            matrix4x.Sy = num * num2 * point4d.Y;
            matrix4x.Sz = num * num2 * point4d.Z;
            matrix4x.Ss = 1.0;
            result = Poi4MultMat4(poi4, matrix4x);
            return result;
        }

        /// <summary>
        /// Shears poi4 along K by an amount proportional to its signed distance from the plane
        /// through Q with unit normal U: p' = p + tan(ang)·((p·U) − (Q·U))·K. For example,
        /// U=(0,1,0), K=(1,0,0), Q=0 and 45° take (0,2,0) to about (2,2,0). K is not normalized, so
        /// its length scales the shear.
        /// </summary>
        public static Point4d Poi4Pattern(Point4d poi4, Point4d Q, Point4d U, Point4d K, double ang)
        {
            double num;
            double num2;
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d poi;
            num = Math.Tan(Math.PI * ang / 180.0);
            U = Poi4Standard(U);
            num2 = GetPoi4Mult(Q, U);
            matrix4x.Rxx = num * U.X * K.X + 1.0;
            matrix4x.Rxy = num * U.X * K.Y;
            matrix4x.Rxz = num * U.X * K.Z;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = num * U.Y * K.X;
            matrix4x.Ryy = num * U.Y * K.Y + 1.0;
            matrix4x.Ryz = num * U.Y * K.Z;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = num * U.Z * K.X;
            matrix4x.Rzy = num * U.Z * K.Y;
            matrix4x.Rzz = num * U.Z * K.Z + 1.0;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = (0.0 - num) * num2 * K.X;
            matrix4x.Sy = (0.0 - num) * num2 * K.Y;
            matrix4x.Sz = (0.0 - num) * num2 * K.Z;
            matrix4x.Ss = 1.0;
            poi = Poi4MultMat4(poi4, matrix4x);
            result = poi;
            return result;
        }

        /// <summary>
        /// Orthogonal projection onto the plane through Q with normal U: p' = p − ((p·U) − (Q·U))U.
        /// For example, U=(0,0,1), Q=(0,0,5) and p=(1,2,9) give (1,2,5).
        /// </summary>
        public static Point4d Poi4ProjectorQu(Point4d poi4, Point4d Q, Point4d U)
        {
            double num;
            Matrix4x4 matrix4x;
            Point4d point4d;
            Point4d result;
            U = Poi4Standard(U);
            num = GetPoi4Mult(Q, U);
            matrix4x.Rxx = 0.0 - U.X * U.X + 1.0;
            matrix4x.Rxy = 0.0 - U.X * U.Y;
            matrix4x.Rxz = 0.0 - U.X * U.Z;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = 0.0 - U.Y * U.X;
            matrix4x.Ryy = 0.0 - U.Y * U.Y + 1.0;
            matrix4x.Ryz = 0.0 - U.Y * U.Z;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = 0.0 - U.Z * U.X;
            matrix4x.Rzy = 0.0 - U.Z * U.Y;
            matrix4x.Rzz = 0.0 - U.Z * U.Z + 1.0;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = num * U.X;
            matrix4x.Sy = num * U.Y;
            matrix4x.Sz = num * U.Z;
            matrix4x.Ss = 1.0;
            point4d = Poi4MultMat4(poi4, matrix4x);
            result = point4d;
            return result;
        }

        /// <summary>
        /// Oblique projection onto the plane through Q with normal U, moving along the direction W:
        /// p' = p − ((p·U) − (Q·U))/(W·U)·W. For example, U=(0,0,1), Q=0, W=(1,0,1) and p=(0,0,2)
        /// give (−2,0,0).
        /// </summary>
        public static Point4d Poi4ProjectorSlan(Point4d poi4, Point4d Q, Point4d U, Point4d W)
        {
            double num;
            double num2;
            double num3;
            double num4;
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d point4d;
            U = Poi4Standard(U);
            num = GetPoi4Mult(Q, U);
            W = Poi4Standard(W);
            // W·U is 0 when the direction is parallel to the plane. The three divisions below then
            // give infinities or NaN.
            num2 = GetPoi4Mult(W, U);
            num3 = W.X / num2;
            num4 = W.Y / num2;
            double num5 = W.Z / num2;
            matrix4x.Rxx = (0.0 - U.X) * num3 + 1.0;
            matrix4x.Rxy = (0.0 - U.X) * num4;
            matrix4x.Rxz = (0.0 - U.X) * num5;
            matrix4x.Xt = 0.0;
            matrix4x.Ryx = (0.0 - U.Y) * num3;
            matrix4x.Ryy = (0.0 - U.Y) * num4 + 1.0;
            matrix4x.Ryz = (0.0 - U.Y) * num5;
            matrix4x.Yt = 0.0;
            matrix4x.Rzx = (0.0 - U.Z) * num3;
            matrix4x.Rzy = (0.0 - U.Z) * num4;
            matrix4x.Rzz = (0.0 - U.Z) * num5 + 1.0;
            matrix4x.Zt = 0.0;
            matrix4x.Sx = num * num3;
            matrix4x.Sy = num * num4;
            matrix4x.Sz = num * num5;
            matrix4x.Ss = 1.0;
            point4d = Poi4MultMat4(poi4, matrix4x);
            result = point4d;
            return result;
        }

        /// <summary>
        /// Central projection from the eye point S onto the plane through Q with normal U. After
        /// the perspective divide, p' = (((S−Q)·U)p − ((p−Q)·U)S) / ((S−p)·U). For example,
        /// S=(0,0,10), Q=0, U=(0,0,1) and p=(1,0,5) give (2,0,0,1).
        /// </summary>
        public static Point4d Poi4ProjectorPers(Point4d poi4, Point4d Q, Point4d U, Point4d S)
        {
            double num;
            double num2;
            Matrix4x4 matrix4x;
            Point4d result;
            Point4d poi;
            U = Poi4Standard(U);
            // num is the eye's height above the plane, (S − Q)·U. It fills the diagonal of the
            // matrix.
            num = GetPoi4Mult(Poi4SubPoi4(S, Q), U);
            num2 = GetPoi4Mult(Q, U);
            matrix4x.Rxx = 0.0 - U.X * S.X + num;
            matrix4x.Rxy = 0.0 - U.X * S.Y;
            matrix4x.Rxz = 0.0 - U.X * S.Z;
            // The fourth column makes the homogeneous weight (S·U) − (p·U), which is 0 for points
            // level with the eye, parallel to the plane.
            matrix4x.Xt = 0.0 - U.X;
            matrix4x.Ryx = 0.0 - U.Y * S.X;
            matrix4x.Ryy = 0.0 - U.Y * S.Y + num;
            matrix4x.Ryz = 0.0 - U.Y * S.Z;
            matrix4x.Yt = 0.0 - U.Y;
            matrix4x.Rzx = 0.0 - U.Z * S.X;
            matrix4x.Rzy = 0.0 - U.Z * S.Y;
            matrix4x.Rzz = 0.0 - U.Z * S.Z + num;
            matrix4x.Zt = 0.0 - U.Z;
            matrix4x.Sx = num2 * S.X;
            matrix4x.Sy = num2 * S.Y;
            matrix4x.Sz = num2 * S.Z;
            matrix4x.Ss = GetPoi4Mult(S, U);
            // The divide is needed because the fourth column is not (0,0,0,1).
            poi = MultPoi4Mat4ForPersBoxed(poi4, matrix4x);
            result = poi;
            return result;
        }

        /// <summary>
        /// Returns a unit vector perpendicular to both v and c, computed as −(v × c), which equals
        /// c × v. For example, v=(1,0,0) and c=(0,1,0) give (0,0,−1). Parallel inputs give a zero
        /// cross product and NaN.
        /// </summary>
        public static Vector3d VecPerp3D(Vector3d v, Vector3d c)
        {
            Vector3d result;
            Vector3d result2;
            Vector3d result3;
            c = CrossVectors(v, c);
            c = StandardVec(c);
            c = FallVec(c);
            result3 = c;
            result = result3;
            result2 = result;
            return result2;
        }

        /// <summary>
        /// With A, B and C the vectors that GetMat3X, GetMat3Y and GetMat3Z return, the components
        /// are [v,B,C], [A,v,C] and [A,B,v] by Cramer's rule, without dividing by [A,B,C]. They
        /// equal v's coordinates in that frame only when [A,B,C] is 1, as for a right-handed
        /// orthonormal frame. Otherwise each component is scaled by that determinant.
        /// </summary>
        public static Vector3d VecDecomposition(Vector3d v, Matrix3x3 mat3)
        {
            Vector3d vector;
            Vector3d result;
            Vector3d vector2;
            Vector3d p;
            vector2.X = MixedProductOf(v, GetMat3Y(mat3), GetMat3Z(mat3));
            vector2.Y = MixedProductOf(GetMat3X(mat3), v, GetMat3Z(mat3));
            vector2.Z = VecMixedProduct(GetMat3X(mat3), GetMat3Y(mat3), v);
            vector = vector2;
            p = vector;
            result = p;
            return result;
        }
        #endregion

        #region []
        /// <summary>
        /// One-line forwards to the public methods, or to AddMat3, used internally by VecPerp2D,
        /// VecPerp3D, VecDecomposition, Poi4RotateAny, Poi4MirrorByZd and Poi4ProjectorPers.
        /// </summary>
        internal static Vector3d CrossVectors(Vector3d vec1, Vector3d vec2)
        {
            return VecCrossVec(vec1, vec2);
        }

        internal static Vector3d MultVecMat3Direct(Vector3d vec3, Matrix3x3 mat3)
        {
            return VecMultMat3(vec3, mat3);
        }

        internal static Vector3d StandardVec(Vector3d vec)
        {
            return VecStandard(vec);
        }

        internal static Vector3d FallVec(Vector3d vec)
        {
            return VecFall(vec);
        }

        internal static Vector3d GetMat3Y(Matrix3x3 mat3)
        {
            return AddMat3.Yvec(mat3);
        }

        internal static Vector3d GetMat3Z(Matrix3x3 mat3)
        {
            return AddMat3.Zvec(mat3);
        }

        internal static double MixedProductOf(Vector3d vec1, Vector3d vec2, Vector3d vec3)
        {
            return VecMixedProduct(vec1, vec2, vec3);
        }

        internal static Vector3d GetMat3X(Matrix3x3 mat3)
        {
            return AddMat3.Xvec(mat3);
        }

        internal static Point4d SubPoi4Direct(Point4d poi1, Point4d poi2)
        {
            return Poi4SubPoi4(poi1, poi2);
        }

        internal static Point4d CrossPoi4(Point4d poi1, Point4d poi2)
        {
            return Poi4CrossProduct(poi1, poi2);
        }

        /// <summary>
        /// Unboxes a back to Matrix4x4. An argument of another type throws InvalidCastException,
        /// and a null argument throws NullReferenceException.
        /// </summary>
        internal static Point4d MultPoi4Mat4ForPersBoxed(Point4d poi4, object a)
        {
            return Poi4MultMat4ForPers(poi4, (Matrix4x4)a);
        }
        #endregion
    }
}
