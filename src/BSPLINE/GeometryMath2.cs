/*
 * Static vector and homogeneous-point algebra over the NXOpen Point3d, Point4d, Vector3d,
 * Matrix3x3 and Matrix4x4 types, used to move, rotate, scale, shear, mirror and project points. A
 * point is a row vector multiplied on the left of a matrix with rows (Rxx,Rxy,Rxz,Xt),
 * (Ryx,Ryy,Ryz,Yt), (Rzx,Rzy,Rzz,Zt) and (Sx,Sy,Sz,Ss), so translation sits in the S row. Each
 * transform builder fills such a matrix and passes it to Poi4MultMat4, or to Poi4MultMat4ForPers
 * in the perspective case. Cross products use a skew matrix in the same way, angles are in
 * degrees, and nothing is stored between calls.
 */
using NXOpen;

namespace BSPLINE
{
    public abstract class GeometryMath2
    {
        /// <summary>
        /// Each output component is (X,Y,Z,W) dotted with one matrix column, so the S row adds W
        /// times (Sx,Sy,Sz) and a W=0 direction ignores translation. Example: with identity
        /// rotation, Ss=1 and Sx=5, (1,2,3,1) becomes (6,2,3,1).
        /// </summary>
        public static Point4d Poi4MultMat4(Point4d poi4, Matrix4x4 mat4) { Point4d poi41 = new Point4d(), poi4_ = new Point4d(); poi4_.X = poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx; poi4_.Y = poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy; poi4_.Z = poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz; poi4_.W = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss; poi41 = poi4_; return poi41; }
        /// <summary>
        /// After the same product, X, Y and Z are divided by the computed W and W is set to 1; a
        /// computed W of zero gives infinite or NaN components rather than an exception.
        /// </summary>
        public static Point4d Poi4MultMat4ForPers(Point4d poi4, Matrix4x4 mat4) { Point4d poi42 = new Point4d(); double c = poi4.X * mat4.Xt + poi4.Y * mat4.Yt + poi4.Z * mat4.Zt + poi4.W * mat4.Ss; poi42.X = (poi4.X * mat4.Rxx + poi4.Y * mat4.Ryx + poi4.Z * mat4.Rzx + poi4.W * mat4.Sx) / c; poi42.Y = (poi4.X * mat4.Rxy + poi4.Y * mat4.Ryy + poi4.Z * mat4.Rzy + poi4.W * mat4.Sy) / c; poi42.Z = (poi4.X * mat4.Rxz + poi4.Y * mat4.Ryz + poi4.Z * mat4.Rzz + poi4.W * mat4.Sz) / c; poi42.W = 1; return poi42; }
        /// <summary>
        /// The rotation block holds the skew-symmetric form of poi2, so poi1 times it gives poi1 ×
        /// poi2 on X, Y, Z, and the zeroed S row and column make the result W zero. Example:
        /// (1,0,0) × (0,1,0) gives (0,0,1,0).
        /// </summary>
        public static Point4d Poi4CrossProduct(Point4d poi1, Point4d poi2) { Point4d poi42; Matrix4x4 mm = new Matrix4x4(); mm.Rxx = 0; mm.Rxy = -poi2.Z; mm.Rxz = poi2.Y; mm.Xt = 0; mm.Ryx = poi2.Z; mm.Ryy = 0; mm.Ryz = -poi2.X; mm.Yt = 0; mm.Rzx = -poi2.Y; mm.Rzy = poi2.X; mm.Rzz = 0; mm.Zt = 0; mm.Sx = 0; mm.Sy = 0; mm.Sz = 0; mm.Ss = 0; Matrix4x4 mm1 = mm; poi42 = Poi4MultMat4(poi1, mm1); return poi42; }
        /// <summary>
        /// Dot product of X, Y, Z only; W is ignored, so points and directions can be mixed.
        /// </summary>
        public static double GetPoi4Mult(Point4d poi1, Point4d poi2) { double k = 0; k = poi1.X * poi2.X + poi1.Y * poi2.Y + poi1.Z * poi2.Z; return k; }
        /// <summary>
        /// Divides X, Y, Z by their length and sets W to 0, giving a unit direction; a zero-length
        /// input yields NaN components.
        /// </summary>
        public static Point4d Poi4Standard(Point4d poi) { Point4d poi1; double c = System.Math.Sqrt(System.Math.Pow(poi.X, 2) + System.Math.Pow(poi.Y, 2) + System.Math.Pow(poi.Z, 2)); poi.X = poi.X / c; poi.Y = poi.Y / c; poi.Z = poi.Z / c; poi.W = 0; poi1 = poi; return poi1; }
        public static Point4d Poi4AddPoi4(Point4d poi1, Point4d poi2) { Point4d poi41, poi4 = new Point4d(); poi4.X = poi1.X + poi2.X; poi4.Y = poi1.Y + poi2.Y; poi4.Z = poi1.Z + poi2.Z; poi4.W = poi1.W + poi2.W; poi41 = poi4; return poi41; }
        public static Point4d Poi4SubPoi4(Point4d poi1, Point4d poi2) { Point4d poi41, poi4 = new Point4d(); poi4.X = poi1.X - poi2.X; poi4.Y = poi1.Y - poi2.Y; poi4.Z = poi1.Z - poi2.Z; poi4.W = poi1.W - poi2.W; poi41 = poi4; return poi41; }
        /// <summary>
        /// Only X, Y, Z are set on a new value; W is not carried over from poi4.
        /// </summary>
        public static Point4d Poi4AddVec(Point4d poi4, Vector3d vec) { Point4d poi42 = new Point4d(), poi43; poi42.X = poi4.X + vec.X; poi42.Y = poi4.Y + vec.Y; poi42.Z = poi4.Z + vec.Z; poi43 = poi42; return poi43; }
        /// <summary>
        /// W=1 marks a position, so the S row of a matrix translates it in Poi4MultMat4.
        /// </summary>
        public static Point4d Poi4GetFromPoi3(Point3d poi) { Point4d poi1 = new Point4d(), poi4; poi1.X = poi.X; poi1.Y = poi.Y; poi1.Z = poi.Z; poi1.W = 1; poi4 = poi1; return poi4; }
        public static Point3d Poi3GetFromPoi4(Point4d poi) { Point3d poi1 = new Point3d(), poi3; poi1.X = poi.X; poi1.Y = poi.Y; poi1.Z = poi.Z; poi3 = poi1; return poi3; }
        /// <summary>
        /// W=0 marks a direction, which Poi4MultMat4 does not translate.
        /// </summary>
        public static Point4d PoiGet4FromVec(Vector3d vec) { Point4d poi1 = new Point4d(), poi4; poi1.X = vec.X; poi1.Y = vec.Y; poi1.Z = vec.Z; poi1.W = 0; poi4 = poi1; return poi4; }
        public static Vector3d VecGetFromPoi4(Point4d poi) { Vector3d vec1 = new Vector3d(0, 0, 0), vec3; vec1.X = poi.X; vec1.Y = poi.Y; vec1.Z = poi.Z; vec3 = vec1; return vec3; }
        /// <summary>
        /// Returns str minus end, pointing from end toward str; str (3,0,0) and end (1,0,0) give
        /// (2,0,0).
        /// </summary>
        public static Vector3d VecGetFromPoiToPoi(Point3d str, Point3d end) { Vector3d vec = new Vector3d(str.X - end.X, str.Y - end.Y, str.Z - end.Z); return vec; }
        /// <summary>
        /// Same row-vector convention as Poi4MultMat4: each output component is the input dotted
        /// with one column of mat3.
        /// </summary>
        public static Vector3d VecMultMat3(Vector3d vec3, Matrix3x3 mat3) { Vector3d vec1 = new Vector3d(0, 0, 0), vec32; vec1.X = vec3.X * mat3.Xx + vec3.Y * mat3.Yx + vec3.Z * mat3.Zx; vec1.Y = vec3.X * mat3.Xy + vec3.Y * mat3.Yy + vec3.Z * mat3.Zy; vec1.Z = vec3.X * mat3.Xz + vec3.Y * mat3.Yz + vec3.Z * mat3.Zz; vec32 = vec1; return vec32; }
        public static double VecMultVec(Vector3d vec1, Vector3d vec2) { double c = vec1.X * vec2.X + vec1.Y * vec2.Y + vec1.Z * vec2.Z; return c; }
        public static Vector3d VecMultDou(Vector3d vec1, double n) { Vector3d vec11 = new Vector3d(0, 0, 0), vec32; vec11.X = vec1.X * n; vec11.Y = vec1.Y * n; vec11.Z = vec1.Z * n; vec32 = vec11; return vec32; }
        public static Vector3d VecAddVec(Vector3d vec1, Vector3d vec2) { Vector3d vec11 = new Vector3d(0, 0, 0), vec31; vec11.X = vec1.X + vec2.X; vec11.Y = vec1.Y + vec2.Y; vec11.Z = vec1.Z + vec2.Z; vec31 = vec11; return vec31; }
        public static Vector3d VecSubVec(Vector3d vec1, Vector3d vec2) { Vector3d vec11 = new Vector3d(0, 0, 0), vec32; vec11.X = vec1.X - vec2.X; vec11.Y = vec1.Y - vec2.Y; vec11.Z = vec1.Z - vec2.Z; vec32 = vec11; return vec32; }
        /// <summary>
        /// vec1 times the skew-symmetric matrix of vec2 gives vec1 × vec2, so swapping the
        /// arguments flips the sign.
        /// </summary>
        public static Vector3d VecCrossVec(Vector3d vec1, Vector3d vec2) { Vector3d vec32; Matrix3x3 mm = new Matrix3x3(); mm.Xx = 0; mm.Xy = -vec2.Z; mm.Xz = vec2.Y; mm.Yx = vec2.Z; mm.Yy = 0; mm.Yz = -vec2.X; mm.Zx = -vec2.Y; mm.Zy = vec2.X; mm.Zz = 0; Matrix3x3 mm1 = mm; vec32 = VecMultMat3(vec1, mm1); return vec32; }
        /// <summary>
        /// (vec1 × vec2) · vec3 equals the determinant with the three vectors as rows, and is zero
        /// when they are coplanar.
        /// </summary>
        public static double VecMixedProduct(Vector3d vec1, Vector3d vec2, Vector3d vec3) { double d1, d = 0; Vector3d vec4 = VecCrossVec(vec1, vec2); d1 = VecMultVec(vec4, vec3); d = d1; return d; }
        public static double VecMolHei(Vector3d vec) { double d1, d = 0; d1 = System.Math.Sqrt(System.Math.Pow(vec.X, 2) + System.Math.Pow(vec.Y, 2) + System.Math.Pow(vec.Z, 2)); d = d1; return d; }
        /// <summary>
        /// Grouped as (vec1 × vec2) × vec3, not vec1 × (vec2 × vec3).
        /// </summary>
        public static Vector3d VecDoubleCross(Vector3d vec1, Vector3d vec2, Vector3d vec3) { Vector3d vec11, vec32; vec11 = VecCrossVec(vec1, vec2); vec32 = VecCrossVec(vec11, vec3); return vec32; }
        /// <summary>
        /// A zero vector gives NaN components because its length c is zero.
        /// </summary>
        public static Vector3d VecStandard(Vector3d vec) { Vector3d vec11; double c = System.Math.Sqrt(System.Math.Pow(vec.X, 2) + System.Math.Pow(vec.Y, 2) + System.Math.Pow(vec.Z, 2)); vec.X /= c; vec.Y /= c; vec.Z /= c; vec11 = vec; return vec11; }
        public static Vector3d VecFall(Vector3d vec) { Vector3d vec1; vec.X = -vec.X; vec.Y = -vec.Y; vec.Z = -vec.Z; vec1 = vec; return vec1; }
        /// <summary>
        /// pm picks a fixed quarter-turn: 1 maps (x,y,z) to (-y,x,z), 2 to (-z,y,x), 3 to (x,-z,y);
        /// pm 1 turns (1,0,0) into (0,1,0). Any other pm matches no case and returns the zero
        /// vector.
        /// </summary>
        public static Vector3d VecPerp2D(Vector3d vec, int pm) { Matrix3x3 mm = new Matrix3x3 { Xx = 0, Xy = 1, Xz = 0, Yx = -1, Yy = 0, Yz = 0, Zx = 0, Zy = 0, Zz = 1 }, mm1 = new Matrix3x3 { Xx = 0, Xy = 0, Xz = 1, Yx = 0, Yy = 1, Yz = 0, Zx = -1, Zy = 0, Zz = 0 }, mm2 = new Matrix3x3 { Xx = 1, Xy = 0, Xz = 0, Yx = 0, Yy = 0, Yz = 1, Zx = 0, Zy = -1, Zz = 0 }; Vector3d vec2 = new Vector3d(0, 0, 0); int pm1 = pm; switch (pm1) { case 1: { vec2 = VecMultMat3(vec, mm); break; } case 2: { vec2 = VecMultMat3(vec, mm1); break; } case 3: { vec2 = VecMultMat3(vec, mm2); break; } } return vec2; }
        /// <summary>
        /// Normalizing and negating v × c gives the unit vector along c × v, perpendicular to both
        /// inputs; parallel or zero inputs give NaN.
        /// </summary>
        public static Vector3d VecPerp3D(Vector3d v, Vector3d c) { Vector3d vec2; c = VecCrossVec(v, c); c = VecStandard(c); c = VecFall(c); vec2 = c; return vec2; }
        /// <summary>
        /// Each component is a Cramer's-rule numerator: one of the three vectors the helpers take
        /// from mat3 is replaced by v and the mixed product is taken. If those vectors are
        /// right-handed and orthonormal (triple product 1), the result is v's coordinates along
        /// them; otherwise each component is scaled by that triple product.
        /// </summary>
        public static Vector3d VecDecomposition(Vector3d v, Matrix3x3 mat3) { Vector3d vec1 = new Vector3d(0, 0, 0), vec2, vec3; vec1.X = VecMixedProduct(v, MatrixVectorExtensions.ExtractY(mat3), MatrixVectorExtensions.Zvec(mat3)); vec1.Y = VecMixedProduct(MatrixVectorExtensions.Xvec(mat3), v, MatrixVectorExtensions.Zvec(mat3)); vec1.Z = VecMixedProduct(MatrixVectorExtensions.Xvec(mat3), MatrixVectorExtensions.ExtractY(mat3), v); vec2 = vec1; vec3 = vec2; return vec3; }
        /// <summary>
        /// u goes into the S row, so the point moves by W·u: (1,2,3,1) with u (10,0,0) gives
        /// (11,2,3,1), while a W=0 input is unchanged.
        /// </summary>
        public static Point4d Poi4Translation(Point4d poi4, Vector3d u) { Matrix4x4 mm = new Matrix4x4 { Rxx = 1, Rxy = 0, Rxz = 0, Ryx = 0, Ryy = 1, Ryz = 0, Rzx = 0, Rzy = 0, Rzz = 1, Xt = 0, Yt = 0, Zt = 0, Sx = u.X, Sy = u.Y, Sz = u.Z, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// Maps (x,y) to (x cos − y sin, x sin + y cos), a right-handed turn about Z by ang
        /// degrees; at 90 degrees (1,0,0) goes to about (0,1,0), with a rounding remainder near
        /// 1e-16 in X.
        /// </summary>
        public static Point4d Poi4RotateByZ(Point4d poi4, double ang) { double a = System.Math.PI * ang / 180; Matrix4x4 mm = new Matrix4x4 { Rxx = System.Math.Cos(a), Rxy = System.Math.Sin(a), Rxz = 0, Ryx = -System.Math.Sin(a), Ryy = System.Math.Cos(a), Ryz = 0, Rzx = 0, Rzy = 0, Rzz = 1, Xt = 0, Yt = 0, Zt = 0, Sx = 0, Sy = 0, Sz = 0, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// Right-handed turn about X: Y becomes y cos − z sin and Z becomes y sin + z cos, so 90
        /// degrees takes (0,1,0) to about (0,0,1).
        /// </summary>
        public static Point4d Poi4RotateByX(Point4d poi4, double ang) { Matrix4x4 mm = new Matrix4x4 { Rxx = 1, Rxy = 0, Rxz = 0, Ryx = 0, Ryy = System.Math.Cos(System.Math.PI * ang / 180), Ryz = System.Math.Sin(System.Math.PI * ang / 180), Rzx = 0, Rzy = -System.Math.Sin(System.Math.PI * ang / 180), Rzz = System.Math.Cos(System.Math.PI * ang / 180), Xt = 0, Yt = 0, Zt = 0, Sx = 0, Sy = 0, Sz = 0, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// Right-handed turn about Y: X becomes x cos + z sin and Z becomes z cos − x sin, so 90
        /// degrees takes (0,0,1) to about (1,0,0).
        /// </summary>
        public static Point4d Poi4RotateByY(Point4d poi4, double ang) { double a = System.Math.Cos(System.Math.PI * ang / 180); double b = System.Math.Sin(System.Math.PI * ang / 180); Matrix4x4 mm = new Matrix4x4 { Rxx = a, Rxy = 0, Rxz = -b, Ryx = 0, Ryy = 1, Ryz = 0, Rzx = b, Rzy = 0, Rzz = a, Xt = 0, Yt = 0, Zt = 0, Sx = 0, Sy = 0, Sz = 0, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// Computes (poi4 − Q)·R + (Q − Origin), where R is the row-form Rodrigues rotation by ang
        /// degrees about unit k; setting poi2.W to 1 makes the S row apply whatever the inputs' W.
        /// Example: Q (1,0,0), Origin zero, k (0,0,1), 90 degrees, poi4 (2,0,0) rotates (1,0,0) to
        /// (0,1,0), giving (1,1,0,1); a nonzero Origin shifts the result by −Origin.
        /// </summary>
        public static Point4d Poi4RotateAny(Point4d poi4, Point4d Q, Point4d Origin, Vector3d k, double ang) { k = VecStandard(k); double a = System.Math.Cos(System.Math.PI * ang / 180), b = System.Math.Sin(System.Math.PI * ang / 180); Point4d poi2 = Poi4SubPoi4(poi4, Q); poi2.W = 1; Point4d poi1 = Poi4SubPoi4(Q, Origin); double n = 1 - a, nx = n * k.X, ny = n * k.Y, nz = n * k.Z, sx = b * k.X, sy = b * k.Y, sz = b * k.Z; Matrix4x4 mm = new Matrix4x4 { Rxx = a + nx * k.X, Rxy = nx * k.Y + sz, Rxz = nx * k.Z - sy, Xt = 0, Ryx = ny * k.X - sz, Ryy = a + ny * k.Y, Ryz = ny * k.Z + sx, Yt = 0, Rzx = nz * k.X + sy, Rzy = nz * k.Y - sx, Rzz = a + nz * k.Z, Zt = 0, Sx = poi1.X, Sy = poi1.Y, Sz = poi1.Z, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi3 = Poi4MultMat4(poi2, mm1); return poi3; }
        /// <summary>
        /// For W=1 gives Q + s(p − Q), a uniform scale about Q: s 2, Q (1,0,0), p (2,0,0,1) gives
        /// (3,0,0,1).
        /// </summary>
        public static Point4d Poi4Scale(Point4d poi4, Point4d Q, double s) { Matrix4x4 mm = new Matrix4x4 { Rxx = s, Rxy = 0, Rxz = 0, Ryx = 0, Ryy = s, Ryz = 0, Rzx = 0, Rzy = 0, Rzz = s, Xt = 0, Yt = 0, Zt = 0, Sx = (1 - s) * Q.X, Sy = (1 - s) * Q.Y, Sz = (1 - s) * Q.Z, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// With unit U and c = s−1, gives p + c((p·U) − (Q·U))U, stretching by s only along U from
        /// the plane through Q with normal U. Example: U (0,0,1), Q (0,0,1), s 3, p (0,0,2,1) gives
        /// Z = 6 − 2 = 4.
        /// </summary>
        public static Point4d Poi4ScaleNu(Point4d poi4, Point4d Q, Point4d U, double s) { U = Poi4Standard(U); double a = GetPoi4Mult(Q, U), c = s - 1; Matrix4x4 mm = new Matrix4x4 { Rxx = c * U.X * U.X + 1, Rxy = c * U.X * U.Y, Rxz = c * U.X * U.Z, Ryx = c * U.Y * U.X, Ryy = c * U.Y * U.Y + 1, Ryz = c * U.Y * U.Z, Rzx = c * U.Z * U.X, Rzy = c * U.Z * U.Y, Rzz = c * U.Z * U.Z + 1, Xt = 0, Yt = 0, Zt = 0, Sx = -c * a * U.X, Sy = -c * a * U.Y, Sz = -c * a * U.Z, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// Reflects in the plane through Q spanned by Z and X, with normal Z×X, normalized.
        /// </summary>
        public static Point4d Poi4MirrorByZd(Point4d poi4, Point4d Q, Point4d Z, Point4d X) { X = Poi4Standard(X); Z = Poi4Standard(Z); Point4d poi1 = Poi4Standard(Poi4CrossProduct(Z, X)); double s = 2, c = GetPoi4Mult(Q, poi1); Matrix4x4 mm = new Matrix4x4 { Rxx = -s * poi1.X * poi1.X + 1, Rxy = -s * poi1.X * poi1.Y, Rxz = -s * poi1.X * poi1.Z, Ryx = -s * poi1.Y * poi1.X, Ryy = -s * poi1.Y * poi1.Y + 1, Ryz = -s * poi1.Y * poi1.Z, Rzx = -s * poi1.Z * poi1.X, Rzy = -s * poi1.Z * poi1.Y, Rzz = -s * poi1.Z * poi1.Z + 1, Xt = 0, Yt = 0, Zt = 0, Sx = s * c * poi1.X, Sy = s * c * poi1.Y, Sz = s * c * poi1.Z, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi3 = Poi4MultMat4(poi4, mm1); return poi3; }
        /// <summary>
        /// Shear: gives p + tan(ang)((p·U) − (Q·U))K, moving points along K by their signed
        /// distance from the plane through Q with normal U. U is normalized but K is not, so K's
        /// length scales the shift. Example: U (0,0,1), K (1,0,0), Q zero, 45 degrees, p (0,0,2,1)
        /// gives about (2,0,2).
        /// </summary>
        public static Point4d Poi4Pattern(Point4d poi4, Point4d Q, Point4d U, Point4d K, double ang) { U = Poi4Standard(U); Point4d poi1; double c = System.Math.Tan(System.Math.PI * ang / 180d); double d = GetPoi4Mult(Q, U); Matrix4x4 mm = new Matrix4x4 { Rxx = c * U.X * K.X + 1, Rxy = c * U.X * K.Y, Rxz = c * U.X * K.Z, Ryx = c * U.Y * K.X, Ryy = c * U.Y * K.Y + 1, Ryz = c * U.Y * K.Z, Rzx = c * U.Z * K.X, Rzy = c * U.Z * K.Y, Rzz = c * U.Z * K.Z + 1, Xt = 0, Yt = 0, Zt = 0, Sx = -c * d * K.X, Sy = -c * d * K.Y, Sz = -c * d * K.Z, Ss = 1 }; Matrix4x4 mm1 = mm; poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// Orthogonal projection onto the plane through Q with unit normal U, p − (p·U)U + (Q·U)U:
        /// U (0,0,1), Q (0,0,5), p (1,2,3,1) gives (1,2,5,1).
        /// </summary>
        public static Point4d Poi4ProjectorQu(Point4d poi4, Point4d Q, Point4d U) { U = Poi4Standard(U); double c = GetPoi4Mult(Q, U); Matrix4x4 mm = new Matrix4x4 { Rxx = -U.X * U.X + 1, Rxy = -U.X * U.Y, Rxz = -U.X * U.Z, Ryx = -U.Y * U.X, Ryy = -U.Y * U.Y + 1, Ryz = -U.Y * U.Z, Rzx = -U.Z * U.X, Rzy = -U.Z * U.Y, Rzz = -U.Z * U.Z + 1, Xt = 0, Yt = 0, Zt = 0, Sx = c * U.X, Sy = c * U.Y, Sz = c * U.Z, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// Oblique projection along unit W onto the plane through Q with unit normal U, p + ((Q·U)
        /// − (p·U))/(W·U)·W; W parallel to the plane makes a zero and the result infinite or NaN.
        /// Example: U (0,0,1), Q zero, W along (1,0,1), p (0,0,2,1) gives (−2,0,0).
        /// </summary>
        public static Point4d Poi4ProjectorSlan(Point4d poi4, Point4d Q, Point4d U, Point4d W) { W = Poi4Standard(W); U = Poi4Standard(U); double a = GetPoi4Mult(W, U), b = GetPoi4Mult(Q, U), c = W.X / a, e = W.Y / a, v = W.Z / a; Matrix4x4 mm = new Matrix4x4 { Rxx = -U.X * c + 1, Rxy = -U.X * e, Rxz = -U.X * v, Ryx = -U.Y * c, Ryy = -U.Y * e + 1, Ryz = -U.Y * v, Rzx = -U.Z * c, Rzy = -U.Z * e, Rzz = -U.Z * v + 1, Xt = 0, Yt = 0, Zt = 0, Sx = b * c, Sy = b * e, Sz = b * v, Ss = 1 }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4(poi4, mm1); return poi1; }
        /// <summary>
        /// Central projection from eye S onto the plane through Q with unit normal U: numerators
        /// are a·p − (p·U − Q·U)·S with a = (S−Q)·U, and the Xt/Yt/Zt column with Ss makes W = S·U
        /// − p·U, which Poi4MultMat4ForPers divides out. Example: U (0,0,1), Q zero, S (0,0,10), p
        /// (2,0,5,1) gives 20/5, so (4,0,0,1); a point with p·U = S·U gives a zero divisor.
        /// </summary>
        public static Point4d Poi4ProjectorPers(Point4d poi4, Point4d Q, Point4d U, Point4d S) { U = Poi4Standard(U); double a = GetPoi4Mult(Poi4SubPoi4(S, Q), U), b = GetPoi4Mult(Q, U); Matrix4x4 mm = new Matrix4x4 { Rxx = -U.X * S.X + a, Rxy = -U.X * S.Y, Rxz = -U.X * S.Z, Ryx = -U.Y * S.X, Ryy = -U.Y * S.Y + a, Ryz = -U.Y * S.Z, Rzx = -U.Z * S.X, Rzy = -U.Z * S.Y, Rzz = -U.Z * S.Z + a, Xt = -U.X, Yt = -U.Y, Zt = -U.Z, Sx = b * S.X, Sy = b * S.Y, Sz = b * S.Z, Ss = GetPoi4Mult(S, U) }; Matrix4x4 mm1 = mm; Point4d poi1 = Poi4MultMat4ForPers(poi4, mm1); return poi1; }
    }
}
