/*
 * Declares an arc record and a five-value int-backed enum numbered 0 to 4. The arc record holds a
 * centre, x and y axis directions, a radius, and start and end angles.
 */
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using BSPLINE;
using NXOpen.CAM;
using NXOpen.Features;

public partial class 刀轨编缉FORNX12
{
    #region
    // 添加公共结构，表示圆弧
    public struct Arcdate
    {
        public Point3d CENT;  // 中心
        public Vector3d x; // x 轴方向
        public Vector3d y; // y 轴方向
        public double rader; // 半径
        public double strang, endang; // 起始角度，结束角度
    }
    #endregion

    public enum Leastate : int
    {
        strreps = 0,
        approach = 1,
        Cut = 2,
        retract = 3,
        departure = 4,
    }
}
