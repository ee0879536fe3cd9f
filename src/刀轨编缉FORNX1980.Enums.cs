/*
 * Declares, inside the partial class, an enum naming stages of a move and a struct grouping a
 * centre point, two vectors and three doubles.
 */
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using System.Management;
using System.Windows.Forms;

public partial class 刀轨编缉FORNX1980
{
    public enum Leastate
    {
        /// <summary>
        /// Values are fixed at 0 through 4, so integer casts to and from Leastate keep these
        /// numbers.
        /// </summary>
        strreps = 0,//道路开始
        approach = 1,//进刀
        Cut = 2,//切削
        retract = 3,
        departure = 4//动作到 退刀
    }
    //----------------------------

    #region
    public struct Arcdate
    {
        public Point3d CENT;
        public Vector3d x;
        public Vector3d y;

        public double rader;
        public double strang;
        public double endang;
    }
    #endregion
}
