using System;
using System.Linq;
using System.Xml.Linq;
using NXOpen;
using NXOpen.BlockStyler;
using Xunit;

/// <summary>
/// 刀轨编缉FORNX1953 (tool path edit for NX1953): Main with the shipped dialog 2594; loading a path
/// reaches the licence-checked nested classes, apply is not behind them. Then the BSPLINE math not
/// behind the check.
/// </summary>
public class PathEdit1953Tests
{
    [Fact]
    public void LoadIsRefusedByTheLoopClassesApplyReportsGougesAndDrawsThePathUntilTheHiddenHelixName()
    {
        string part = HostRun.CopySample("pathedit11.prt.xml");
        string output = HostRun.Run(part, "刀轨编缉FORNX1953", "--save", "select:1804=CAV_ROUGH", "830=1", "ok");
        Assert.Contains("[Error] 716: System.TypeInitializationException: The type initializer for 'Loopcut' threw an exception. ---> System.TypeLoadException: metadata token 33554554", output);
        Assert.Contains("[Error] 716: 278622796", output);
        Assert.Contains("[Error] 2806: NXOpen.NXException: No object found with this name: 3116", output);
        XElement[] curves = HostRun.Saved(part).Root.Element("curves").Elements().ToArray();
        // every motion after the first: 28 lines named by event index, the arc, then the helix's spline
        Assert.Equal(28, curves.Count(c => c.Name == "line"));
        Assert.Equal("120 20 -5", (string)curves.Single(c => (string)c.Attribute("name") == "23").Attribute("center"));
        Assert.Equal("45 -30 -5", (string)curves.Single(c => c.Name == "spline").Attribute("csys"));
    }

    [Fact]
    public void ApplyWithTheToggleDrawsAFullCircleCutAsACircleNamedByItsEvent()
    {
        string part = HostRun.CopySample("pathedit11.prt.xml");
        XDocument doc = XDocument.Load(part);
        // the arc cut ends where it starts (120 0 -5): a full circle about 120 20 -5
        XElement arc = doc.Descendants("motion").Single(m => (string)m.Attribute("shape") == "Circular");
        arc.SetAttributeValue("x", "120");
        arc.SetAttributeValue("y", "0");
        doc.Save(part);
        HostRun.Run(part, "刀轨编缉FORNX1953", "--save", "select:1804=CAV_ROUGH", "830=1", "ok");
        XElement circle = HostRun.Saved(part).Root.Element("curves").Elements().Single(c => (string)c.Attribute("name") == "23");
        Assert.Equal("arc", circle.Name.LocalName);
        Assert.Equal("120 20 -5", (string)circle.Attribute("center"));
        Assert.Equal(2 * Math.PI, (double)circle.Attribute("end") - (double)circle.Attribute("start"), 9);
    }

    static CoordinateSystem Csys(string origin, string matrix)
    {
        return new CartesianCoordinateSystem(new XElement("csys", new XAttribute("origin", origin), new XAttribute("matrix", matrix)));
    }

    static void Near(Point3d expected, Point3d actual)
    {
        Assert.Equal(expected.X, actual.X, 9);
        Assert.Equal(expected.Y, actual.Y, 9);
        Assert.Equal(expected.Z, actual.Z, 9);
    }

    [Fact]
    public void McsMatricesMapPointsBothWaysAndAreInverses()
    {
        // MCS at (10,20,5) turned 90 degrees about Z: its X axis is absolute Y
        CoordinateSystem mcs = Csys("10 20 5", "0 1 0 -1 0 0 0 0 1");
        Matrix4x4 toAbs = BSPLINE.CoordinateSystemTransforms.CysGetMat4McsToAbs(mcs);
        Matrix4x4 toMcs = BSPLINE.CoordinateSystemTransforms.GetMat4AbsToMcs(mcs);
        Near(new Point3d(10, 23, 6), BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(new Point3d(3, 0, 1), toAbs));
        Near(new Point3d(3, 0, 1), BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(new Point3d(10, 23, 6), toMcs));
        Near(new Point3d(0, 0, 0), BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(new Point3d(10, 20, 5), toMcs));
    }

    [Fact]
    public void AFrameFromXAndZTakesYAsZCrossXAndAVectorSplitsIntoItsAxes()
    {
        Matrix4x4 m = BSPLINE.CoordinateSystemTransforms.CysGetMat4ByXZ(Csys("7 7 7", "1 0 0 0 1 0 0 0 1"), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1));
        Near(new Point3d(1, 0, 0), BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(new Point3d(0, 1, 0), m));
        Near(new Point3d(0, 1, 0), BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(new Point3d(-1, 0, 0), m));
        Near(new Point3d(0, 0, 2), BSPLINE.CoordinateSystemTransforms.CysPoi3MultMat4(new Point3d(0, 0, 2), m));

        // axes X=(0,1,0) Y=(-1,0,0) Z=(0,0,1): v = 2X + 3Y - Z
        var frame = new Matrix3x3 { Xy = 1, Yx = -1, Zz = 1 };
        Vector3d parts = BSPLINE.PointVectorMath.VecDecomposition(new Vector3d(-3, 2, -1), frame);
        Near(new Point3d(2, 3, -1), new Point3d(parts.X, parts.Y, parts.Z));
    }

    static NXOpen.CAM.PathEvent Event(NXOpen.CAM.Path path, int index)
    {
        NXOpen.CAM.PathEvent e = path.GetFirstEvent();
        for (int i = 0; i < index; i++) e = e.GetNext();
        return e;
    }

    [Fact]
    public void ReversingAMoveEndsItAtItsOldStartAndSwapsEntryForExitOrTurnsTheArc()
    {
        Host.Reset();
        Session.GetSession().Parts.OpenWork(HostRun.CopySample("pathedit11.prt.xml"));
        NXOpen.CAM.Path path = ((NXOpen.CAM.Operation)HostSelection.ByName("CAV_ROUGH")).GetPath();
        Matrix4x4 abs = BSPLINE.CoordinateSystemTransforms.CysGetMat4ABS();

        var engage = new 刀轨编缉FORNX1953.EVENTLINE
        {
            pathevent = Event(path, 3),
            linepoi = new 刀轨编缉FORNX1953.Linepoint { starpoint = new Point3d(0, 0, 2), endpoint = new Point3d(0, 0, -5), type = NXOpen.CAM.CamPathMotionType.Engage, shap = NXOpen.CAM.CamPathMotionShapeType.Linear },
        };
        engage.Reave(abs, path);
        NXOpen.CAM.PathLinearMotion m = path.GetLinearMotion(Event(path, 3));
        Assert.Equal(NXOpen.CAM.CamPathMotionType.Retract, m.MotionType);
        Near(new Point3d(0, 0, 2), m.EndPoint);
        Assert.Equal(NXOpen.CAM.CamPathMotionType.Retract, engage.linepoi.type);
        Near(new Point3d(0, 0, -5), engage.linepoi.starpoint);

        var arc = new 刀轨编缉FORNX1953.EVENTLINE
        {
            pathevent = Event(path, 23),
            linepoi = new 刀轨编缉FORNX1953.Arcpoint { starpoint = new Point3d(120, 0, -5), endpoint = new Point3d(140, 20, -5), type = NXOpen.CAM.CamPathMotionType.Cut, shap = NXOpen.CAM.CamPathMotionShapeType.Circular },
        };
        arc.Reave(abs, path);
        Assert.Equal(NXOpen.CAM.CamPathDir.Clockwise, path.GetCircularMotion(Event(path, 23)).Direction);
        Near(new Point3d(120, 0, -5), path.GetCircularMotion(Event(path, 23)).EndPoint);
        Assert.Equal(NXOpen.CAM.CamPathDir.Clockwise, ((刀轨编缉FORNX1953.Arcpoint)arc.linepoi).DIR);

        var odd = new 刀轨编缉FORNX1953.EVENTLINE { pathevent = Event(path, 4), linepoi = new 刀轨编缉FORNX1953.Linepoint() };
        Assert.Throws<Exception>(() => odd.Reave(abs, path));
    }
}
