/*
 * Declares nested types of the partial class: a struct grouping a point, two vectors and three
 * doubles, and an int enum.
 */
using NXOpen;
using NXOpen.UF;
using NXOpen.Machining;
using NXOpen.Drawings;
using NXOpen.Utilities;
using NXOpen.Base;
using System.Windows.Forms;

public partial class 刀轨编缉FORNX1872
{

    #region 全局变量
    public struct Arcdate
    {
        public NXOpen.Point3d CENT;
        public NXOpen.Vector3d AxisX;
        public NXOpen.Vector3d AxisY;
        public double rader;
        public double strang;
        public double endang;
    }
    /// <summary>
    /// Members get the default values 0 to 4 in declaration order, so strreps is 0 and departure is
    /// 4.
    /// </summary>
    public enum Leastate : int
    {
        strreps,
        approach,
        Cut,
        retract,
        departure,
    }
    #endregion
}
