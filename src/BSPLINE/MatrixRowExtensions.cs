/*
 * Copies one row of an NXOpen Matrix3x3 into a new Vector3d. Xvec reads the X row, RowY reads the
 * Y row and Zvec reads the Z row, each mapping the row's x, y and z entries to X, Y and Z in that
 * order.
 */
using NXOpen;
using NXOpen.UF;

namespace BSPLINE
{
    public static class MatrixRowExtensions
    {
        public static Vector3d Xvec(this Matrix3x3 mat3)
        {
            Vector3d b = default;
            b.X = mat3.Xx;
            b.Y = mat3.Xy;
            b.Z = mat3.Xz;
            return b;
        }

        public static Vector3d RowY(this Matrix3x3 mat3)
        {
            Vector3d b = default;
            b.X = mat3.Yx;
            b.Y = mat3.Yy;
            b.Z = mat3.Yz;
            return b;
        }

        public static Vector3d Zvec(this Matrix3x3 mat3)
        {
            Vector3d b = default;
            b.X = mat3.Zx;
            b.Y = mat3.Zy;
            b.Z = mat3.Zz;
            return b;
        }
    }
}
