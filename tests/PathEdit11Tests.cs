using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// 刀轨编缉FORNX11 (tool path edit for NX11): each job through Main with the shipped dialog 2594, on a
/// copy of the sample whose operation CAV_ROUGH is picked first (its path loaded, helper curves drawn).
/// </summary>
public class PathEdit11Tests
{
    /// <summary>The helper curves drawn on load, named by event index: rapids, linear engages, departures.</summary>
    const string AllCurves = "select:2614=0,7,13,19,26,3,9,15,21,6,12,18,25,31";

    static string Run(out XDocument saved, params string[] actions)
    {
        string part = HostRun.CopySample("pathedit11.prt.xml");
        string output = HostRun.Run(part, "刀轨编缉FORNX11", new[] { "--save", "select:1804=CAV_ROUGH" }.Concat(actions).ToArray());
        saved = HostRun.Saved(part);
        return output;
    }

    static XElement Operation(XDocument part, string name) { return part.Descendants("operation").Single(o => (string)o.Attribute("name") == name); }
    static string[] Motions(XElement op) { return op.Element("path").Elements("motion").Select(m => (string)m.Attribute("type") + " " + (string)m.Attribute("x") + " " + (string)m.Attribute("y") + " " + (string)m.Attribute("z")).ToArray(); }
    static string[] Shown(XDocument part) { return part.Root.Elements("curves").Elements().Where(c => c.Attribute("blanked") == null).Select(c => (string)c.Attribute("name")).ToArray(); }

    [Fact]
    public void LoadingDrawsTheRapidsEngagesAndDeparturesAsCurves()
    {
        XDocument part;
        Assert.DoesNotContain("[Error]", Run(out part, "cancel"));
        Assert.Equal(new[] { "0", "7", "13", "19", "26", "3", "9", "15", "21", "6", "12", "18", "25", "31" }, Shown(part));
    }

    [Fact]
    public void PickingOneCurveOrOneTreeNodeSelectsNothingWhileTheirNamePatternAndIconAreHidden()
    {
        XDocument part;
        Assert.DoesNotContain("[Error]", Run(out part, "1842=2818", "select:2614=7,9", "select:2642=2818032203", "1828=2842", "press:2690", "cancel"));
        Assert.Equal(31, Motions(Operation(part, "CAV_ROUGH")).Length);
    }

    [Fact]
    public void AlternatingReversesEveryOtherOneWayPassAndLinksThePassesLow()
    {
        XDocument part;
        Run(out part, "1842=2818", AllCurves, "1828=2842", "press:2690", "cancel");
        string[] m = Motions(Operation(part, "CAV_ROUGH"));
        Assert.Equal(new[] { "Retract 40 0 2", "Traversal 40 4 2", "Engage 40 4 -5", "Cut 0 4 -5", "Retract 0 4 2", "Traversal 0 8 2", "Engage 0 8 -5", "Cut 40 8 -5" }, m.Skip(4).Take(8));
        Assert.Equal(27, m.Length);
    }

    [Fact]
    public void AlternatingLinksEveryPassWhenThePassesLeaveWithoutARetract()
    {
        string part = HostRun.CopySample("pathedit11.prt.xml");
        XDocument doc = XDocument.Load(part);
        doc.Descendants("motion").Where(m => (string)m.Attribute("type") == "Retract").Remove();
        doc.Save(part);
        HostRun.Run(part, "刀轨编缉FORNX11", "--save", "select:1804=CAV_ROUGH", "1842=2818", "select:2614=0,6,11,16,22,3,8,13,18,5,10,15,21,26", "1828=2842", "press:2690", "cancel");
        string[] m = Motions(Operation(HostRun.Saved(part), "CAV_ROUGH"));
        Assert.Contains("Traversal 0 8 2", m);
        Assert.DoesNotContain("Rapid 0 8 50", m);
    }

    [Fact]
    public void ReorderingPutsTheNearestLoopCutNext()
    {
        XDocument part;
        Run(out part, "1828=2852", "press:2690", "cancel");
        Assert.Equal(new[] { "Rapid 0 0 50", "Rapid 0 4 50", "Rapid 0 8 50", "Rapid 50 -30 50", "Rapid 100 0 50" }, Motions(Operation(part, "CAV_ROUGH")).Where(x => x.StartsWith("Rapid")));
        Assert.Empty(Shown(part));
    }

    [Fact]
    public void DeletingAllPickedRegionsRemovesTheirMotionsAndCurves()
    {
        XDocument part;
        Run(out part, "1842=2818", AllCurves, "1828=2860", "press:2690", "cancel");
        XElement op = Operation(part, "CAV_ROUGH");
        Assert.Empty(Motions(op));
        Assert.Equal("coolant_on", (string)op.Element("path").Element("event").Attribute("name"));
        Assert.Empty(Shown(part));
    }

    [Fact]
    public void SplittingByTimeMakesApprovedTimedCopiesAndMovesTheSourceAfterGroup3228()
    {
        XDocument part;
        Assert.DoesNotContain("[Error]", Run(out part, "1828=2742", "2672=5", "1878=1", "press:2690", "cancel"));
        XElement[] copies = part.Descendants("operation").Where(o => ((string)o.Attribute("name")).StartsWith("CAV_ROUGH_COPY")).ToArray();
        Assert.Equal(new[] { 2.275, 9.304, 8.155 }, copies.Select(o => Math.Round((double)o.Attribute("time"), 3)));
        Assert.All(copies, c => Assert.Equal("1", (string)c.Attribute("approved")));
        Assert.Equal(13, Motions(copies[2]).Length);
        Assert.Equal("CAV_ROUGH", (string)part.Descendants("program").Single(g => (string)g.Attribute("name") == "3228").ElementsAfterSelf().Single().Attribute("name"));
    }

    [Fact]
    public void SplittingLiftsACopyOfOneLeadThatEndsBelowTheSafeHeight()
    {
        string part = HostRun.CopySample("pathedit11.prt.xml");
        XDocument doc = XDocument.Load(part);
        doc.Descendants("motion").Where(m => (string)m.Attribute("type") == "Departure").Remove();
        doc.Save(part);
        HostRun.Run(part, "刀轨编缉FORNX11", "--save", "select:1804=CAV_ROUGH", "1828=2742", "2672=3", "1878=0", "press:2690", "cancel");
        Assert.Equal("Departure 40 0 50", Motions(Operation(HostRun.Saved(part), "CAV_ROUGH_COPY")).Last());
    }

    [Fact]
    public void ApplyDeletesTheHelperCurvesAndReportsTheGouges()
    {
        XDocument part;
        Assert.Contains("[Error] 716: 有过切:22796", Run(out part, "ok"));
        Assert.Empty(Shown(part));
        Assert.Equal("1", (string)Operation(part, "CAV_ROUGH").Attribute("gougechecked"));
    }

    [Fact]
    public void ApplyWithTheToggleDrawsEveryMotionAfterTheFirstAsACurve()
    {
        XDocument part;
        Run(out part, "830=1", "ok");
        XElement[] curves = part.Root.Element("curves").Elements().ToArray();
        Assert.Equal(30, curves.Length);
        XElement arc = curves.Single(c => c.Name == "arc");
        Assert.Equal("23", (string)arc.Attribute("name"));
        Assert.Equal("120 20 -5", (string)arc.Attribute("center"));
        Assert.Equal("28", (string)curves.Single(c => c.Name == "spline").Element("attribute").Attribute("value"));
    }
}
