/*
 * Plain data classes that model an edited toolpath as a tree: a LoopArea holds LoopLea blocks, and
 * each LoopLea splits its motion into EVENTLINE lists for the lead-in moves, approach, cuts,
 * departure and inner moves. Each EVENTLINE carries its geometry as a Linepoint, or as an Arcpoint
 * or Helixpoint subclass. Back-references from EVENTLINE to LoopLea and from LoopLea to LoopArea
 * let code walk up the tree. Small matcher classes hold a target value for predicate comparisons.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Collections.Generic;

public partial class 刀轨编缉FORNX1980
{
    public partial class AreaLea
    {
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))] 
    public class LeaGroup
    {
        public int stritm;
        public int enditm;
        public List<刀轨编缉FORNX1980.LoopLea> leas;
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class LoopArea
    {
        public Point3d stapoi;
        public Point3d endpoi;
        public List<刀轨编缉FORNX1980.LoopLea> leas;
        public 刀轨编缉FORNX1980.Loopcut loopcut;
        public int key;
        public NXOpen.BlockStyler.Node node;
        public List<刀轨编缉FORNX1980.EVENTLINE> evens;
        public double time;
    }
    //每一个残铜块
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class LoopLea
    {
        public Point3d stapoi;
        public Point3d endpoi;
        //连接start的空刀
        public List<刀轨编缉FORNX1980.EVENTLINE> strreps;
        //approach
        public 刀轨编缉FORNX1980.EVENTLINE approach;
        //铜块切削路径
        public List<刀轨编缉FORNX1980.EVENTLINE> cuts;
        //departure
        public List<刀轨编缉FORNX1980.EVENTLINE> departure;
        //连接里面所有点的空刀
        public List<刀轨编缉FORNX1980.EVENTLINE> leaevens;
        /// <summary>
        /// Back-reference to the owning area; it and EVENTLINE.lea are plain fields that nothing
        /// here keeps in step, so moving a block between areas means updating both sides by hand.
        /// </summary>
        public 刀轨编缉FORNX1980.LoopArea area;
        public bool side;
        public double time;

        /// <summary>
        /// The four lists start empty so callers can Add to them at once; approach and area stay
        /// null until assigned.
        /// </summary>
        public LoopLea()
        {
            strreps = new List<EVENTLINE>();
            cuts = new List<EVENTLINE>();
            departure = new List<EVENTLINE>();
            leaevens = new List<EVENTLINE>();
        }
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class EVENTLINE
    {
        /// <summary>
        /// Back-reference to the block that owns this line, or null if never set.
        /// </summary>
        public 刀轨编缉FORNX1980.LoopLea lea;

        public NXOpen.CAM.PathEvent pathevent;
        //线
        public 刀轨编缉FORNX1980.Linepoint linepoi;

        public NXOpen.Curve curve;
        //编号
        public int num;

        public double feedvalue;
    }

    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class Linepoint
    {
        public Point3d starpoint;
        public Point3d endpoint;
        public CamPathMotionType type;
        public CamPathMotionShapeType shap;
        /// <summary>
        /// New segments count as non-feed moves until this is set.
        /// </summary>
        public bool feed = false;
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class Arcpoint : 刀轨编缉FORNX1980.Linepoint
    {
        public Point3d CENT;
        public double Radius;
        public CamPathDir DIR;
        public Vector3d ZVEC;
        public 刀轨编缉FORNX1980.Arcdate date;
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]

    public class Helixpoint : 刀轨编缉FORNX1980.Linepoint
    {
        public Point3d CENT;
        public double Radius;
        public CamPathDir DIR;
        public Vector3d ZVEC;
        public double NUM;
    }

    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    private sealed class AreaMatcher
    {
        public LoopArea Area3;

        /// <summary>
        /// LoopArea defines no == operator here, so this compares references and only the same
        /// instance matches, not an equal copy; MatchesCurrentArea does the same test.
        /// </summary>
        internal bool MatchesArea(AreaLea s) => s.Area == Area3;

        internal bool MatchesCurrentArea(AreaLea s) => s.Area == Area3;
    }

    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    private sealed class CutContainer
    {
        public List<Loopcut> LoopCuts;
    }

    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    private sealed partial class IndexCursor
    {
        public int Target;

        /// <summary>
        /// Fits a Predicate&lt;int&gt; delegate, such as one passed to List&lt;int&gt;.FindIndex,
        /// with Target set first.
        /// </summary>
        internal bool MatchesTarget(int s) => s == Target;
    }
}
