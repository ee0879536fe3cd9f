using System.Linq;
using System.Xml.Linq;
using BSPLINE;
using NXOpen;
using NXOpen.CAM;
using Xunit;

/// <summary>
/// 刀轨编缉FORNX12 (tool path edit for NX12): its static constructor checks the licence, so Main is
/// refused here; the coordinate math and the path-reversing rules its edits rest on are not behind
/// the check and are tested on their own.
/// </summary>
public class PathEdit12Tests
{
    [Fact]
    public void MainIsRefusedByTheLicenceCheckInTheStaticConstructor()
    {
        string output = HostRun.Run(HostRun.CopySample("pathedit12.prt.xml"), "刀轨编缉FORNX12");
        Assert.Contains("Main ended with TypeInitializationException", output);
        Assert.Contains("metadata token 33554503", output);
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
    public void McsToAbsoluteAndAbsoluteToMcsAreInverses()
    {
        // MCS at (10,20,5) turned 90 degrees about Z: its X axis is absolute Y
        CoordinateSystem mcs = Csys("10 20 5", "0 1 0 -1 0 0 0 0 1");
        Near(new Point3d(10, 23, 6), CoordinateMath.CysPoi3MultMat4(new Point3d(3, 0, 1), CoordinateMath.CysGetMat4McsToAbs(mcs)));
        Near(new Point3d(3, 0, 1), CoordinateMath.CysPoi3MultMat4(new Point3d(10, 23, 6), CoordinateMath.GetMat4AbsToMcs(mcs)));
    }

    [Fact]
    public void FrameFromXAndZTakesYAsZCrossXSoItIsRightHanded()
    {
        Matrix4 m = CoordinateMath.CysGetMat4ByXZ(Csys("0 0 0", "1 0 0 0 1 0 0 0 1"), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1));
        Near(new Point3d(1, 0, 0), CoordinateMath.CysPoi3MultMat4(new Point3d(0, 1, 0), m));
        Near(new Point3d(0, 1, 0), CoordinateMath.CysPoi3MultMat4(new Point3d(-1, 0, 0), m));
        Near(new Point3d(0, 0, 2), CoordinateMath.CysPoi3MultMat4(new Point3d(0, 0, 2), m));
    }

    static Path OpenPath()
    {
        NXOpen.Host.Reset();
        Session.GetSession().Parts.OpenWork(HostRun.CopySample("pathedit12.prt.xml"));
        return ((Operation)NXOpen.BlockStyler.HostSelection.ByName("LOOP")).GetPath();
    }

    static PathEvent Event(Path path, int index)
    {
        PathEvent e = path.GetFirstEvent();
        for (int i = 0; i < index; i++) e = e.GetNext();
        return e;
    }

    [Fact]
    public void ReversingAMoveEndsItAtItsOldStartMappedAndSwapsEntryForExit()
    {
        Path path = OpenPath();
        var approach = new 刀轨编缉FORNX12.EVENTLINE
        {
            pathevent = Event(path, 1),
            linepoi = new 刀轨编缉FORNX12.Linepoint { starpoint = new Point3d(0, 0, 50), endpoint = new Point3d(0, 0, 2), MotionType = CamPathMotionType.Approach, ShapeType = CamPathMotionShapeType.Linear },
        };
        Matrix4 shift = CoordinateMath.CysGetMat4McsToAbs(Csys("100 0 0", "1 0 0 0 1 0 0 0 1"));
        approach.Reave(shift, path);

        PathLinearMotion m = path.GetLinearMotion(Event(path, 1));
        Assert.Equal(CamPathMotionType.Departure, m.MotionType);
        Near(new Point3d(100, 0, 50), m.EndPoint);
        Assert.Equal(CamPathMotionType.Departure, approach.linepoi.MotionType);
        Near(new Point3d(0, 0, 2), approach.linepoi.starpoint);
        Near(new Point3d(0, 0, 50), approach.linepoi.endpoint);
        Assert.Equal(CamPathMotionType.Engage, path.GetLinearMotion(Event(path, 2)).MotionType);
    }

    [Fact]
    public void ReversingAnArcTurnsItTheOtherWayAndAnUnknownShapeStops()
    {
        Path path = OpenPath();
        var arc = new 刀轨编缉FORNX12.EVENTLINE
        {
            pathevent = Event(path, 4),
            linepoi = new 刀轨编缉FORNX12.Arcpoint { starpoint = new Point3d(40, 0, -5), endpoint = new Point3d(60, 20, -5), ShapeType = CamPathMotionShapeType.Circular },
        };
        arc.Reave(CoordinateMath.CysGetMat4ABS(), path);
        Assert.Equal(CamPathDir.Clockwise, path.GetCircularMotion(Event(path, 4)).Direction);
        Assert.Equal(CamPathDir.Clockwise, ((刀轨编缉FORNX12.Arcpoint)arc.linepoi).DIR);

        var odd = new 刀轨编缉FORNX12.EVENTLINE { pathevent = Event(path, 3), linepoi = new 刀轨编缉FORNX12.Linepoint() };
        Assert.Throws<System.Exception>(() => odd.Reave(CoordinateMath.CysGetMat4ABS(), path));
    }

    [Fact]
    public void PointsMatchWhenEachAxisIsWithinAThousandth()
    {
        Assert.True(new Point3d(0, 0, 0).IsApproximatelyEqual(new Point3d(0.0009, -0.0009, 0.0009)));
        Assert.False(new Point3d(0, 0, 0).IsApproximatelyEqual(new Point3d(0, 0.001, 0)));
    }
}
