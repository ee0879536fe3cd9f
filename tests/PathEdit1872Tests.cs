using System;
using System.Linq;
using System.Xml.Linq;
using BSPLINE;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using Xunit;

/// <summary>
/// 刀轨编缉FORNX1872 (tool path edit for NX1872): Main with the shipped dialog 2594; loading an operation
/// is refused by the licence check of BSPLINE.CoordinateSystemMath2, apply's gouge report is not behind
/// it. Then the rules of the math in VectorMath and PathExtensions that is not behind the check.
/// </summary>
public class PathEdit1872Tests
{
    [Fact]
    public void LoadIsRefusedByTheLicenceApplyReportsTheGougesAndItsPathTransformIsRefused()
    {
        string output = HostRun.Run(HostRun.CopySample("pathedit11.prt.xml"), "刀轨编缉FORNX1872", "select:1804=CAV_ROUGH", "830=1", "ok");
        Assert.Contains("[Error] 716: System.TypeInitializationException: The type initializer for 'BSPLINE.CoordinateSystemMath2' threw an exception. ---> System.TypeLoadException: metadata token 33554550", output);
        // the gouge check runs on the picked operation: its 2 stored gouges between hidden strings 2786 and 2796
        Assert.Contains("[Error] 716: 278622796", output);
        // with the toggle on, apply goes on to draw the path, which needs the coordinate math
        Assert.Contains("[Error] 2806: System.TypeInitializationException: The type initializer for 'BSPLINE.CoordinateSystemMath2'", output);
    }

    static void Near(double x, double y, double z, Point4d p)
    {
        Assert.Equal(x, p.X, 9);
        Assert.Equal(y, p.Y, 9);
        Assert.Equal(z, p.Z, 9);
    }

    static void Near(double x, double y, double z, Vector3d v) { Near(x, y, z, new Point4d(v.X, v.Y, v.Z, 0)); }

    [Fact]
    public void TheTranslationRowMovesPointsButNotDirections()
    {
        var m = new Matrix4x4 { Rxx = 1, Ryy = 1, Rzz = 1, Sx = 10, Sy = 20, Sz = 30, Ss = 1 };
        Point4d point = VectorMath.Poi4MultMat4(new Point4d(1, 2, 3, 1), m);
        Near(11, 22, 33, point);
        Assert.Equal(1, point.W);
        Near(1, 2, 3, VectorMath.Poi4MultMat4(new Point4d(1, 2, 3, 0), m));
        Near(11, 22, 33, VectorMath.Poi4Translation(new Point4d(1, 2, 3, 1), new Vector3d(10, 20, 30)));
    }

    [Fact]
    public void RotationsAndCrossProductsAreRightHanded()
    {
        Near(0, 1, 0, VectorMath.Poi4RotateByZ(new Point4d(1, 0, 0, 1), 90));
        Near(0, 0, 1, VectorMath.Poi4RotateByX(new Point4d(0, 1, 0, 1), 90));
        Near(1, 0, 0, VectorMath.Poi4RotateByY(new Point4d(0, 0, 1, 1), 90));
        Near(0, 0, 1, VectorMath.VecCrossVec(new Vector3d(1, 0, 0), new Vector3d(0, 1, 0)));
        Near(0, 0, 1, VectorMath.Poi4CrossProduct(new Point4d(1, 0, 0, 1), new Point4d(0, 1, 0, 1)));
        Assert.Equal(1, VectorMath.VecMixedProduct(new Vector3d(1, 0, 0), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1)), 9);
        // (x × y) × x = z × x = y
        Near(0, 1, 0, VectorMath.VecDoubleCross(new Vector3d(1, 0, 0), new Vector3d(0, 1, 0), new Vector3d(1, 0, 0)));
    }

    [Fact]
    public void PerpendicularIn2DTurnsAQuarterInThePlaneTheSelectorNames()
    {
        Vector3d v = new Vector3d(1, 2, 3);
        Near(-2, 1, 3, VectorMath.VecPerp2D(v, 1));
        Near(-3, 2, 1, VectorMath.VecPerp2D(v, 2));
        Near(1, -3, 2, VectorMath.VecPerp2D(v, 3));
        Near(0, 0, 0, VectorMath.VecPerp2D(v, 4));
        // the unit vector along c × v
        Near(0, 0, -1, VectorMath.VecPerp3D(new Vector3d(2, 0, 0), new Vector3d(0, 3, 0)));
    }

    [Fact]
    public void DecompositionGivesTheCoordinatesInARightHandedUnitFrame()
    {
        // frame turned 90 degrees about Z: X axis along absolute Y, Y axis along -X
        var frame = new Matrix3x3 { Xx = 0, Xy = 1, Xz = 0, Yx = -1, Yy = 0, Yz = 0, Zx = 0, Zy = 0, Zz = 1 };
        Near(2, -1, 3, VectorMath.VecDecomposition(new Vector3d(1, 2, 3), frame));
        Assert.Equal(1, VectorMath.VecMolHei(VectorMath.VecStandard(new Vector3d(3, 4, 12))), 9);
        // from end to start
        Near(-1, -2, -3, VectorMath.VecGetFromPoiToPoi(new Point3d(0, 0, 0), new Point3d(1, 2, 3)));
    }

    [Fact]
    public void ScalingMirroringAndProjectingKeepTheirPlaneOrCentre()
    {
        Point4d origin = new Point4d(0, 0, 0, 1);
        Point4d up = new Point4d(0, 0, 1, 0);
        Near(3, 0, 0, VectorMath.Poi4Scale(new Point4d(2, 0, 0, 1), new Point4d(1, 0, 0, 1), 2));
        // scale 0 along the normal projects onto the plane z = 1; scale 1 changes nothing
        Near(1, 2, 1, VectorMath.Poi4ScaleNu(new Point4d(1, 2, 5, 1), new Point4d(0, 0, 1, 1), up, 0));
        Near(1, 2, 5, VectorMath.Poi4ScaleNu(new Point4d(1, 2, 5, 1), new Point4d(0, 0, 1, 1), up, 1));
        // mirror plane through (0,1,0) with normal Z × X = Y
        Near(1, -1, 2, VectorMath.Poi4MirrorByZd(new Point4d(1, 3, 2, 1), new Point4d(0, 1, 0, 1), up, new Point4d(1, 0, 0, 0)));
        Near(1, 2, 0, VectorMath.Poi4ProjectorQu(new Point4d(1, 2, 5, 1), origin, up));
        Near(0, -5, 0, VectorMath.Poi4ProjectorSlan(new Point4d(0, 0, 5, 1), origin, up, new Point4d(0, 1, 1, 0)));
        // from the eye at (0,0,10) through (1,0,5) to the plane z = 0
        Near(2, 0, 0, VectorMath.Poi4ProjectorPers(new Point4d(1, 0, 5, 1), origin, up, new Point4d(0, 0, 10, 1)));
        // shear: height above the plane times tan 45 added along X
        Near(6, 2, 5, VectorMath.Poi4Pattern(new Point4d(1, 2, 5, 1), origin, up, new Point4d(1, 0, 0, 0), 45));
    }

    static NXOpen.CAM.Path OpenPath()
    {
        Host.Reset();
        Session.GetSession().Parts.OpenWork(HostRun.CopySample("pathedit11.prt.xml"));
        return ((Operation)NXOpen.BlockStyler.HostSelection.ByName("CAV_ROUGH")).GetPath();
    }

    static PathEvent Event(NXOpen.CAM.Path path, int index)
    {
        PathEvent e = path.GetFirstEvent();
        for (int i = 0; i < index; i++) e = e.GetNext();
        return e;
    }

    [Fact]
    public void TurningAMoveIntoADepartureReplacesItsEventAndEndsItAtItsStart()
    {
        NXOpen.CAM.Path path = OpenPath();
        PathEvent old = Event(path, 1);
        var approach = new 刀轨编缉FORNX1872.EVENTLINE
        {
            pathevent = old,
            linepoi = new 刀轨编缉FORNX1872.Linepoint { starpoint = new Point3d(0, 0, 50), endpoint = new Point3d(0, 0, 2), MotionType = CamPathMotionType.Approach, ShapeType = CamPathMotionShapeType.Linear },
        };
        approach.ReaveToDeparture(path);

        Assert.NotSame(old, approach.pathevent);
        Assert.Same(Event(path, 1), approach.pathevent);
        PathLinearMotion m = path.GetLinearMotion(approach.pathevent);
        Assert.Equal(CamPathMotionType.Departure, m.MotionType);
        Assert.Equal(CamPathMotionType.Departure, approach.linepoi.MotionType);
        Assert.Equal(50, m.EndPoint.Z);
        Assert.Equal(50, approach.linepoi.endpoint.Z);
        Assert.Equal(2, approach.linepoi.starpoint.Z);
        Assert.Equal(31, path.NumberOfToolpathEvents);
    }

    [Fact]
    public void ALineTurnedIntoAnApproachIsRecordedAsAnApproach()
    {
        NXOpen.CAM.Path path = OpenPath();
        var line = new 刀轨编缉FORNX1872.EVENTLINE
        {
            pathevent = Event(path, 6),
            linepoi = new 刀轨编缉FORNX1872.Linepoint { starpoint = new Point3d(40, 0, 2), endpoint = new Point3d(40, 0, 50), MotionType = CamPathMotionType.Departure, ShapeType = CamPathMotionShapeType.Linear },
        };
        line.ReaveToAppro(path);

        Assert.Equal(CamPathMotionType.Approach, path.GetLinearMotion(line.pathevent).MotionType);
        Assert.Equal(CamPathMotionType.Approach, line.linepoi.MotionType);
    }

    [Fact]
    public void TurningAnArcIntoAnApproachReversesItsDirectionAndSwapsItsEnds()
    {
        NXOpen.CAM.Path path = OpenPath();
        var arc = new 刀轨编缉FORNX1872.Arcpoint { starpoint = new Point3d(120, 0, -5), endpoint = new Point3d(140, 20, -5), MotionType = CamPathMotionType.Cut, ShapeType = CamPathMotionShapeType.Circular, DIR = CamPathDir.CounterClockwise };
        var line = new 刀轨编缉FORNX1872.EVENTLINE { pathevent = Event(path, 23), linepoi = arc };
        line.ReaveToAppro(path);

        PathCircularMotion m = path.GetCircularMotion(line.pathevent);
        Assert.Equal(CamPathMotionType.Approach, m.MotionType);
        Assert.Equal(CamPathDir.Clockwise, m.Direction);
        Assert.Equal(120, m.EndPoint.X);
        Assert.Equal(CamPathDir.Clockwise, arc.DIR);
        Assert.Equal(140, arc.starpoint.X);
        Assert.Equal(120, arc.endpoint.X);
    }

    [Fact]
    public void AMoveOfUnknownShapeIsRejectedBeforeThePathOrTheCoordinateMathIsTouched()
    {
        NXOpen.CAM.Path path = OpenPath();
        var line = new 刀轨编缉FORNX1872.EVENTLINE { pathevent = Event(path, 1), linepoi = new 刀轨编缉FORNX1872.Linepoint { ShapeType = CamPathMotionShapeType.Undefined } };
        Assert.StartsWith("Wrong Shap Type", Assert.Throws<Exception>(() => line.ReaveToDeparture(path)).Message);
        Assert.StartsWith("Wrong Shap Type", Assert.Throws<Exception>(() => line.ReaveToAppro(path)).Message);
        Assert.StartsWith("Wrong Shap Type", Assert.Throws<Exception>(() => line.Reave(new NXOpen.Matrix4x4(), path)).Message);
        Assert.Same(Event(path, 1), line.pathevent);
        Assert.Equal(31, path.NumberOfToolpathEvents);
        // a line without cached points is left alone
        var empty = new 刀轨编缉FORNX1872.EVENTLINE { pathevent = Event(path, 1) };
        Assert.Same(empty, empty.Reave(new NXOpen.Matrix4x4(), path));
    }

    [Fact]
    public void PointsAreTheSameWithinAThousandthOnEachAxis()
    {
        Point3d p = new Point3d(10, 20, 30);
        Assert.True(p.IsSamePoint(new Point3d(10.0009, 19.9991, 30.0009)));
        Assert.False(p.IsSamePoint(new Point3d(10.0011, 20, 30)));
        Assert.False(p.IsSamePoint(new Point3d(10, 20, 29.9989)));
        // a box, not a sphere: each axis within the tolerance though the distance exceeds it
        Assert.True(p.IsSamePoint(new Point3d(10.0008, 20.0008, 30.0008)));
    }
}
