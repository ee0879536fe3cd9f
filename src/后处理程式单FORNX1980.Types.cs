/*
 * Declares plain value-type records, nested in the partial class, that bundle NX CAM objects,
 * tools, geometry points and numeric extremes; they hold no logic, so any rules on their contents
 * come from the code that fills them.
 */
using System.Management;
using NXOpen;
using NXOpen.CAM;
using System.Windows.Forms;
using NXOpen.UF;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Being a struct, a copy is independent except for its array and object references, which stay
    /// shared; the nullable doubles let an unset value be told apart from zero.
    /// </summary>
    public struct MachiningGroup
    {
        public CAMObject group;
        public CAMObject[] opers;
        public Tool tool;
        public int toolnumber;
        public double speed;
        public double feed;
        public double? minz;
        public double? ps;
        public double? fs;
        public double time;
        public string methodname;
        public bool cutcom;
        public int cutcomnum;
        public string opernote;
        public int feanum;
        public string cujin;
    }

    public struct ToolOper
    {
        public CAMObject TOOL;
        public CAMObject Oper;
    }

    public struct MotionData
    {
        public double[] x_y;
        public double[] x_ny;

    }
    public struct Linepoint
    {
        public Point3d starpoint;
        public Point3d endpoint;
    }
    public struct IntAndDouble
    {
        public int item;
        public double num;
    }
    public struct MaxItem
    {
        public System.Collections.Generic.List<int[]> xmaxitem;
        public System.Collections.Generic.List<int[]> xminitem;
        public System.Collections.Generic.List<int[]> ymaxitem;
        public System.Collections.Generic.List<int[]> yminitem;
        public System.Collections.Generic.List<int[]> zmaxitem;
        public System.Collections.Generic.List<int[]> zminitem;
    }
    /// <summary>
    /// Holds six axis extremes alongside a MaxItem whose lists are null in a default instance, so
    /// they must be created before anything is added to them.
    /// </summary>
    public struct MaxXYZ
    {
        public double xmax;
        public double xmin;
        public double ymax;
        public double ymin;
        public double zmax;
        public double zmin;
        public MaxItem maxitem;
    }
}
