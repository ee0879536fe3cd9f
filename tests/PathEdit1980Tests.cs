using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using BSPLINE;
using NXOpen;
using NXOpen.BlockStyler;
using Xunit;

/// <summary>
/// 刀轨编缉FORNX1980 (tool path edit for NX1980): Main through the host; the path jobs stop at the
/// licence check of the nested Loopcut, so what runs is the apply (gouge report, path drawn as
/// curves) and the math they rest on. Its dialog file and block ids are hidden strings, so the tool
/// is set up as its constructor does but with tests/data/pathedit1980.dlx, whose block ids are the
/// class's block field names.
/// </summary>
public class PathEdit1980Tests
{
    sealed class Tool
    {
        readonly 刀轨编缉FORNX1980 tool = (刀轨编缉FORNX1980)FormatterServices.GetUninitializedObject(typeof(刀轨编缉FORNX1980));
        readonly BlockDialog dialog;
        readonly Part part;
        public readonly StringWriter Out = new StringWriter();

        public Tool(string partFile)
        {
            dialog = HostRun.SetUpTool(tool, partFile, Out, "pathedit1980.dlx", "dialog", "session", "UfSession", "UserInterface", "workPart", "camSetup", "listingWindow");
            part = Session.GetSession().Parts.Work;
            dialog.AddApplyHandler(tool.apply_cb);
            dialog.AddOkHandler(tool.HandleOk);
            dialog.AddUpdateHandler(tool.update_cb);
            dialog.AddDialogShownHandler(tool.dialogShown_cb);
            ((Tree)dialog.TopBlock.FindBlock("operationTree")).SetOnSelectHandler(tool.OnSelectcallback);
        }

        public Tool Show(params string[] actions)
        {
            foreach (string a in actions) Host.Actions.Enqueue(a);
            dialog.Show();
            return this;
        }

        /// <summary>Picks the operation: its path, tool and MCS are taken, then ShowPath meets the licence check.</summary>
        public Tool Pick() { return Show("select:selectionBlock=POCKET", "cancel"); }

        public XDocument Saved() { part.Save(); return XDocument.Load(part.FullPath); }
        public XElement Operation { get { return Saved().Descendants("operation").Single(o => (string)o.Attribute("name") == "POCKET"); } }
        public XElement[] Curves { get { return Saved().Root.Elements("curves").Elements().ToArray(); } }
    }

    static Tool Open() { return new Tool(HostRun.CopySample("pathedit1980.prt.xml")); }

    [Fact]
    public void MainEndsWhereTheHiddenDialogNameIsNotFound()
    {
        string part = HostRun.CopySample("pathedit1980.prt.xml");
        string output = HostRun.Run(part, "刀轨编缉FORNX1980");
        Assert.Contains("[Error] 716: NXOpen.NXException: Dialog file not found: 2594", output);
    }

    [Fact]
    public void PickingTheOperationIsRefusedWhereShowPathFirstMakesALoopCut()
    {
        Tool t = Open().Pick();
        string output = t.Out.ToString();
        Assert.Contains("[Error] 716: System.TypeInitializationException", output);
        Assert.Contains("刀轨编缉FORNX1980+Loopcut", output);
        Assert.Contains("LicenseException", output);
        Assert.Empty(t.Curves);
    }

    [Fact]
    public void ApplyRunsTheGougeCheckAndReportsTheStoredGouges()
    {
        Tool t = Open().Pick();
        t.Show("ok");
        Assert.Contains("[Error] 提示: *** The path for the operation contains 3 gouges and cannot be applied.", t.Out.ToString());
        Assert.Equal("1", (string)t.Operation.Attribute("gougechecked"));
        Assert.Empty(t.Curves);
    }

    [Fact]
    public void ApplyWithTheToggleDrawsEveryMotionAfterTheFirstAsACurveNamedByItsEvent()
    {
        Tool t = Open().Pick();
        t.Show("checkToggle=1", "ok");
        XElement[] curves = t.Curves;
        // the MCS is turned and shifted: the path goes into it and back, so the curves lie on the motions
        Assert.Equal(new[] { "7 40 10 2 40 10 50", "1 0 0 50 0 0 2", "4 0 0 -4 30 0 -4", "6 40 10 -4 40 10 2" },
            curves.Where(c => c.Name == "line").Select(c => (string)c.Attribute("name") + " " + (string)c.Attribute("start") + " " + (string)c.Attribute("end")));
        XElement arc = curves.Single(c => c.Name == "arc");
        Assert.Equal(new[] { "5", "30 10 -4", "10" }, new[] { (string)arc.Attribute("name"), (string)arc.Attribute("center"), (string)arc.Attribute("radius") });
        XElement helix = curves.Single(c => c.Name == "spline");
        Assert.Equal(new[] { "2", "3" }, new[] { (string)helix.Attribute("turns"), (string)helix.Attribute("pitch") });
        Assert.Equal("3", (string)helix.Element("attribute").Attribute("value"));
    }

    static CoordinateSystem Csys(string origin, string matrix)
    {
        return new CoordinateSystem(new XElement("csys", new XAttribute("origin", origin), new XAttribute("matrix", matrix)));
    }

    static string S(Point3d p) { return Math.Round(p.X, 9) + " " + Math.Round(p.Y, 9) + " " + Math.Round(p.Z, 9); }
    static string S(Vector3d v) { return Math.Round(v.X, 9) + " " + Math.Round(v.Y, 9) + " " + Math.Round(v.Z, 9); }

    [Fact]
    public void TheMcsMatricesTakePointsOutOfTheFrameAndBack()
    {
        CoordinateSystem mcs = Csys("10 5 0", "0 1 0 -1 0 0 0 0 1");
        Point3d local = new Point3d(1, 2, 3);
        Point3d abs = CoordinateSystemUtils.CysPoi3MultMat4(local, CoordinateSystemUtils.CysGetMat4McsToAbs(mcs));
        Assert.Equal("8 6 3", S(abs));
        Assert.Equal(S(CoordinateSystemUtils.CysGetPoiAbsFromCyc(mcs, local)), S(abs));
        Assert.Equal("1 2 3", S(CoordinateSystemUtils.CysPoi3MultMat4(abs, CoordinateSystemUtils.GetMat4AbsToMcs(mcs))));
        Assert.Equal("1 2 3", S(CoordinateSystemUtils.CysGetRelPointFromCyc(mcs, abs)));
    }

    [Fact]
    public void TheFrameOfAnArcHasItsYAxisAsZCrossX()
    {
        // in the absolute frame, a point comes out as its dot products with X, Z x X and Z
        Matrix4x4 m = CoordinateSystemUtils.CysGetMat4ByXZ(Csys("0 0 0", "1 0 0 0 1 0 0 0 1"), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1));
        Assert.Equal("2 -1 3", S(CoordinateSystemUtils.CysPoi3MultMat4(new Point3d(1, 2, 3), m)));
    }

    [Fact]
    public void AVectorIsDecomposedAlongTheRowsOfAnObliqueBasis()
    {
        // rows X (1,0,0), Y (1,1,0), Z (0,0,1): (5,3,4) = 2X + 3Y + 4Z
        Matrix3x3 basis = new Matrix3x3 { Xx = 1, Yx = 1, Yy = 1, Zz = 1 };
        Assert.Equal("1 1 0", S(basis.ExtractY()));
        Assert.Equal("2 3 4", S(GeometryMath2.VecDecomposition(new Vector3d(5, 3, 4), basis)));
    }

    [Fact]
    public void SegmentsMeetWhereTheyCrossOrOverlap()
    {
        Point3d[] at;
        Assert.Equal(1, 刀轨编缉FORNX1980.FindIntersection3D(new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(5, -5, 0), new Point3d(5, 5, 0), out at));
        Assert.Equal("5 0 0", S(at[0]));
        // the second segment starts above the first and runs away from it
        Assert.Equal(0, 刀轨编缉FORNX1980.FindIntersection3D(new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(5, 1, 0), new Point3d(5, 5, 0), out at));
        // collinear: the overlap's two ends
        Assert.Equal(2, 刀轨编缉FORNX1980.FindIntersection3D(new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(5, 0, 0), new Point3d(20, 0, 0), out at));
        Assert.Equal(new[] { "5 0 0", "10 0 0" }, at.Select(S));
    }
}
