/*
 * Supplies an exception type that carries only a message, and extension methods that return one
 * row of an NXOpen Matrix3x3 as a Vector3d. Each method copies that row's three fields into X, Y
 * and Z in order.
 */
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Linq.Expressions;
using System.Management;
using System.Windows.Forms.VisualStyles;

namespace BSPLINE
{
    public class SplineException2 : ApplicationException
    {
        public SplineException2(string msg) : base(msg)
        { }
    }

    public static class MatrixVectorExtensions
    {
        public static NXOpen.Vector3d Xvec(this Matrix3x3 mat3)
        {
            // The local is left unassigned, and it can be returned only because all three fields
            // are set before the return.
            NXOpen.Vector3d ma;
            ma.X = mat3.Xx;
            ma.Y = mat3.Xy;
            ma.Z = mat3.Xz;
            return ma;
        }

        public static NXOpen.Vector3d ExtractY(this Matrix3x3 mat3)
        {
            NXOpen.Vector3d ma;
            ma.X = mat3.Yx;
            ma.Y = mat3.Yy;
            ma.Z = mat3.Yz;
            return ma;
        }

        public static NXOpen.Vector3d Zvec(this Matrix3x3 mat3)
        {
            NXOpen.Vector3d ma;
            ma.X = mat3.Zx;
            ma.Y = mat3.Zy;
            ma.Z = mat3.Zz;
            return ma;
        }

    }
}
