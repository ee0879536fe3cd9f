/*
 * Defines an exception type that only passes its message to ApplicationException, and extension
 * methods on NXOpen's Matrix3x3 that each copy three components into a new Vector3d. No state is
 * shared and the methods do not depend on each other, so they can be called in any order.
 */
using System;
using NXOpen;
using NXOpen.UF;

namespace BSPLINE
{
    #region 异常处理
    public class BSplineException2 : ApplicationException
    {
        public BSplineException2(string msg)
            : base(msg)
        {
        }
    }
    #endregion

    #region 自定义的扩张类
    public static class MatrixColumnExtensions
    {
        /// <summary>
        /// Copies Xx, Xy and Xz into X, Y and Z in that order, so an identity matrix yields (1, 0,
        /// 0).
        /// </summary>
        public static Vector3d Xvec(this Matrix3x3 mat3)
        {
            Vector3d Xvec = new Vector3d();
            Vector3d mat3Xvec = new Vector3d();
            mat3Xvec.X = mat3.Xx;
            mat3Xvec.Y = mat3.Xy;
            mat3Xvec.Z = mat3.Xz;
            Xvec = mat3Xvec;
            return Xvec;
        }

        /// <summary>
        /// Same pattern using Yx, Yy and Yz, so an identity matrix yields (0, 1, 0).
        /// </summary>
        public static Vector3d GetYColumn(this Matrix3x3 mat3)
        {
            Vector3d Yvec = new Vector3d();
            Vector3d mat3Yvec = new Vector3d();
            mat3Yvec.X = mat3.Yx;
            mat3Yvec.Y = mat3.Yy;
            mat3Yvec.Z = mat3.Yz;
            Yvec = mat3Yvec;
            return Yvec;
        }

        public static Vector3d Zvec(this Matrix3x3 mat3)
        {
            Vector3d Zvec = new Vector3d();
            Vector3d mat3Zvec = new Vector3d();
            mat3Zvec.X = mat3.Zx;
            mat3Zvec.Y = mat3.Zy;
            mat3Zvec.Z = mat3.Zz;
            Zvec = mat3Zvec;
            return Zvec;
        }
    }
    #endregion
}
