/*
 * Declares an arc record and a stage enum inside a partial class, plus a BSPLINE namespace holding
 * an exception type and Matrix3x3 extensions. Each extension copies one row of the matrix into a
 * new Vector3d.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using System.Management;

public partial class 刀轨编缉FORNX1953
{
    public struct Arcdate
    {
        public NXOpen.Point3d CENT;
        public NXOpen.Vector3d XDirection;
        public NXOpen.Vector3d YDirection;
        public double rader;
        public double strang;
        public double endang;
    } //圆弧段

    public enum Leastate
    {
        strreps,
        approach,
        Cut,
        retract,
        departure,
    }
}
namespace BSPLINE
{
    /// <summary>
    /// EXCEPTION THROWN ON EVALUATION ERRORS
    /// </summary>
    public class BsplineException : System.ApplicationException
    {
        /// <summary>
        /// Only forwards the message to the base exception; it adds no fields.
        /// </summary>
        public BsplineException(string msg) : base(msg)
        { }
    }
    /// <summary>
    /// 延申矩阵向量功能
    /// </summary>
    public static class BsplineExtensions
    {
        /// <summary>
        /// Builds the vector from the matrix's Xx, Xy and Xz components in that order.
        /// </summary>
        public static Vector3d Xvec(this Matrix3x3 mat3)
        {
            Vector3d vec = new Vector3d();
            vec.X = mat3.Xx;
            vec.Y = mat3.Xy;
            vec.Z = mat3.Xz;
            return vec;

        }

        /// <summary>
        /// Takes the Yx, Yy and Yz components, matching Xvec and Zvec.
        /// </summary>
        public static Vector3d YAxis(this Matrix3x3 mat3)
        {
            Vector3d vec = new Vector3d();
            vec.X = mat3.Yx;
            vec.Y = mat3.Yy;
            vec.Z = mat3.Yz;
            return vec;

        }
        /// <summary>
        /// Takes the Zx, Zy and Zz components.
        /// </summary>
        public static Vector3d Zvec(this Matrix3x3 mat3)
        {
            Vector3d vec = new Vector3d();
            vec.X = mat3.Zx;
            vec.Y = mat3.Zy;
            vec.Z = mat3.Zz;
            return vec;

        }
    }
}
