using System;
using System.Linq;
using System.Xml.Linq;
using BSPLINE;
using NXOpen;
using Xunit;

/// <summary>
/// 刀轨编缉FORNX1980 (tool path edit for NX1980): Main with the shipped dialog 2594; the path jobs stop
/// at the licence check of the nested Loopcut, so what runs is the apply (gouge report, path drawn as
/// curves) and the math they rest on.
/// </summary>
public class PathEdit1980Tests
{
    [Fact]
    public void LoadIsRefusedByTheLicenceApplyReportsTheGougesAndDrawsEveryMotionAfterTheFirst()
    {
        string part = HostRun.CopySample("pathedit1980.prt.xml");
        string output = HostRun.Run(part, "刀轨编缉FORNX1980", "--save", "select:1804=POCKET", "830=1", "ok");
        Assert.Contains("[Error] 716: System.TypeInitializationException: The type initializer for 'Loopcut' threw an exception. ---> System.ComponentModel.LicenseException", output);
        Assert.Contains("[Error] 提示: *** The path for the operation contains 3 gouges and cannot be applied.", output);
        XElement[] curves = HostRun.Saved(part).Root.Element("curves").Elements().ToArray();
        // the MCS is turned and shifted: the path goes into it and back, so the curves lie on the motions
        Assert.Equal(new[] { "7 40 10 2 40 10 50", "1 0 0 50 0 0 2", "4 0 0 -4 30 0 -4", "6 40 10 -4 40 10 2" },
            curves.Where(c => c.Name == "line").Select(c => (string)c.Attribute("name") + " " + (string)c.Attribute("start") + " " + (string)c.Attribute("end")));
        XElement arc = curves.Single(c => c.Name == "arc");
        Assert.Equal(new[] { "5", "30 10 -4", "10" }, new[] { (string)arc.Attribute("name"), (string)arc.Attribute("center"), (string)arc.Attribute("radius") });
        XElement helix = curves.Single(c => c.Name == "spline");
        Assert.Equal(new[] { "2", "3", "3" }, new[] { (string)helix.Attribute("turns"), (string)helix.Attribute("pitch"), (string)helix.Element("attribute").Attribute("value") });
    }

    [Fact]
    public void ApplyDrawsAFullCircleCutAsACircleNamedByItsEvent()
    {
        string part = HostRun.CopySample("pathedit1980.prt.xml");
        XDocument doc = XDocument.Load(part);
        // the arc cut ends where it starts (30 0 -4): a full circle about 30 10 -4
        XElement arc = doc.Descendants("motion").Single(m => (string)m.Attribute("shape") == "Circular");
        arc.SetAttributeValue("x", "30");
        arc.SetAttributeValue("y", "0");
        doc.Save(part);
        HostRun.Run(part, "刀轨编缉FORNX1980", "--save", "select:1804=POCKET", "830=1", "ok");
        XElement circle = HostRun.Saved(part).Root.Element("curves").Elements().Single(c => (string)c.Attribute("name") == "5");
        Assert.Equal("arc", circle.Name.LocalName);
        Assert.Equal("30 10 -4", (string)circle.Attribute("center"));
        Assert.Equal(2 * Math.PI, (double)circle.Attribute("end") - (double)circle.Attribute("start"), 9);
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
        // a short second segment that stops 4 before the first
        Assert.Equal(0, 刀轨编缉FORNX1980.FindIntersection3D(new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(5, -8, 0), new Point3d(5, -4, 0), out at));
        // collinear: the overlap's two ends
        Assert.Equal(2, 刀轨编缉FORNX1980.FindIntersection3D(new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(5, 0, 0), new Point3d(20, 0, 0), out at));
        Assert.Equal(new[] { "5 0 0", "10 0 0" }, at.Select(S));
    }
}
