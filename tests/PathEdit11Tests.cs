using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using NXOpen;
using NXOpen.BlockStyler;
using Xunit;

/// <summary>
/// 刀轨编缉FORNX11 (tool path edit for NX11): Main through the host, then each job through the
/// class's own callbacks on the sample operation. Its dialog file and block ids are hidden strings,
/// so the tool is set up as its constructor does but with tests/data/pathedit11.dlx, whose block ids
/// are the class's block field names; option values are the keys the string table hands back.
/// </summary>
public class PathEdit11Tests
{
    sealed class Tool
    {
        readonly 刀轨编缉FORNX11 tool = (刀轨编缉FORNX11)FormatterServices.GetUninitializedObject(typeof(刀轨编缉FORNX11));
        readonly BlockDialog dialog;
        readonly Part part;
        public readonly StringWriter Out = new StringWriter();

        public Tool(string partFile)
        {
            dialog = HostRun.SetUpTool(tool, partFile, Out, "pathedit11.dlx", "Dialog", "session", "UfSession", "UserInterface", "workPart", "camSetup", "listingWindow");
            part = Session.GetSession().Parts.Work;
            dialog.AddApplyHandler(tool.apply_cb);
            dialog.AddOkHandler(tool.ApplyAndClose);
            dialog.AddUpdateHandler(tool.update_cb);
            dialog.AddDialogShownHandler(tool.dialogShown_cb);
            ((Tree)dialog.TopBlock.FindBlock("loopTree")).SetOnSelectHandler(tool.OnSelectcallback);
        }

        /// <summary>Shows the dialog with these user actions (the tool keeps its state between shows).</summary>
        public Tool Show(params string[] actions)
        {
            foreach (string a in actions) Host.Actions.Enqueue(a);
            dialog.Show();
            return this;
        }

        /// <summary>Picks the operation: its path is loaded and its helper curves drawn.</summary>
        public Tool Load() { return Show("select:selectObject=CAV_ROUGH", "cancel"); }

        public XDocument Saved() { part.Save(); return XDocument.Load(part.FullPath); }
        /// <summary>The helper curves shown (not blanked).</summary>
        public XElement[] Curves { get { return Saved().Root.Elements("curves").Elements().Where(c => c.Attribute("blanked") == null).ToArray(); } }
        public string PickAllCurves { get { return "select:curveCollector=" + string.Join(",", Curves.Select(c => (string)c.Attribute("name"))); } }
        public Tree Tree { get { return (Tree)dialog.TopBlock.FindBlock("loopTree"); } }
        public Node[] Nodes { get { return Tree.GetNodes(); } }
        public XElement Operation(string name) { return Saved().Descendants("operation").Single(o => (string)o.Attribute("name") == name); }

        public static string[] Motions(XElement operation)
        {
            return operation.Element("path").Elements("motion").Select(m => (string)m.Attribute("type") + " " + (string)m.Attribute("x") + " " + (string)m.Attribute("y") + " " + (string)m.Attribute("z")).ToArray();
        }
    }

    static Tool Open() { return new Tool(HostRun.CopySample("pathedit11.prt.xml")); }

    [Fact]
    public void MainEndsWhereTheHiddenDialogNameIsNotFound()
    {
        string part = HostRun.CopySample("pathedit11.prt.xml");
        string output = HostRun.Run(part, "刀轨编缉FORNX11");
        Assert.Contains("[Error] 716: NXOpen.NXException: Dialog file not found: 2594", output);
    }

    [Fact]
    public void PickingTheOperationLoadsItsPathIntoCutsAreasAndLeadsWithHelperCurves()
    {
        Tool t = Open().Load();
        // rapids, engages (not the helical one) and departures get curves named by their event's index; three loop cuts, one area each
        Assert.Equal(new[] { "0", "7", "13", "19", "26", "3", "9", "15", "21", "6", "12", "18", "25", "31" }, t.Curves.Select(c => (string)c.Attribute("name")));
        Assert.Equal(new[] { "23142", "2818032201", "13142", "2818032201", "03142", "2818032203" }, t.Nodes.Select(n => n.DisplayText));
        Assert.Equal(31, Tool.Motions(t.Operation("CAV_ROUGH")).Length);
    }

    [Fact]
    public void PickingSingleCurvesOrTreeNodesSelectsNothingWhileTheirNamePatternAndIconAreHidden()
    {
        Tool t = Open().Load();
        string[] before = Tool.Motions(t.Operation("CAV_ROUGH"));
        t.Show("ModeEnumeration=2818", "select:curveCollector=7,9", "cancel");
        t.Tree.SelectNodes(t.Nodes, true, true);
        t.Show("optionEnum=2842", "press:firstButton", "cancel");
        Assert.Equal(before, Tool.Motions(t.Operation("CAV_ROUGH")));
        Assert.DoesNotContain("[Error]", t.Out.ToString());
    }

    [Fact]
    public void AlternatingReversesEveryOtherOneWayPassAndLinksThePassesLow()
    {
        Tool t = Open().Load();
        t.Show("ModeEnumeration=2818", t.PickAllCurves, "optionEnum=2842", "press:firstButton", "cancel");
        string[] m = Tool.Motions(t.Operation("CAV_ROUGH"));
        Assert.Equal(new[] { "Retract 40 0 2", "Traversal 40 4 2", "Engage 40 4 -5", "Cut 0 4 -5", "Retract 0 4 2", "Traversal 0 8 2", "Engage 0 8 -5", "Cut 40 8 -5" }, m.Skip(4).Take(8));
        Assert.Equal(27, m.Length);
    }

    [Fact]
    public void ReorderingPutsTheNearestLoopCutNext()
    {
        Tool t = Open().Load();
        t.Show("optionEnum=2852", "press:firstButton", "cancel");
        Assert.Equal(new[] { "Rapid 0 0 50", "Rapid 0 4 50", "Rapid 0 8 50", "Rapid 50 -30 50", "Rapid 100 0 50" }, Tool.Motions(t.Operation("CAV_ROUGH")).Where(x => x.StartsWith("Rapid")));
        Assert.Empty(t.Curves);
    }

    [Fact]
    public void DeletingAllPickedRegionsRemovesTheirMotionsAndCurves()
    {
        Tool t = Open().Load();
        t.Show("ModeEnumeration=2818", t.PickAllCurves, "optionEnum=2860", "press:firstButton", "cancel");
        XElement op = t.Operation("CAV_ROUGH");
        Assert.Empty(Tool.Motions(op));
        Assert.Equal("coolant_on", (string)op.Element("path").Element("event").Attribute("name"));
        Assert.Empty(t.Curves);
        Assert.Equal(3, t.Nodes.Length);
    }

    [Fact]
    public void SplittingByTimeMakesTimedCopiesThenStopsAtTheHiddenGroupName()
    {
        Tool t = Open().Load();
        t.Show("optionEnum=2742", "distanceBlock=5", "countBlock=1", "press:firstButton", "cancel");
        Assert.Contains("[Error] 716: NXOpen.NXException: No object found with this name: 3228", t.Out.ToString());
        XElement[] copies = t.Saved().Descendants("operation").Where(o => ((string)o.Attribute("name")).StartsWith("CAV_ROUGH_COPY")).ToArray();
        Assert.Equal(new[] { 2.275, 9.304, 8.155 }, copies.Select(o => Math.Round((double)o.Attribute("time"), 3)));
        Assert.Equal(13, Tool.Motions(copies[2]).Length);
        Assert.Null(t.Operation("CAV_ROUGH").Attribute("time"));
    }

    [Fact]
    public void ApplyDeletesTheHelperCurvesAndReportsTheGouges()
    {
        Tool t = Open().Load();
        t.Show("ok");
        Assert.Contains("[Error] 716: 有过切:22796", t.Out.ToString());
        Assert.Empty(t.Curves);
        Assert.Equal("1", (string)t.Operation("CAV_ROUGH").Attribute("gougechecked"));
    }

    [Fact]
    public void ApplyWithTheToggleDrawsEveryMotionAfterTheFirstAsACurve()
    {
        Tool t = Open().Load();
        t.Show("enableToggle=1", "ok");
        XElement[] curves = t.Curves;
        Assert.Equal(30, curves.Length);
        XElement arc = curves.Single(c => c.Name == "arc");
        Assert.Equal("23", (string)arc.Attribute("name"));
        Assert.Equal("120 20 -5", (string)arc.Attribute("center"));
        XElement helix = curves.Single(c => c.Name == "spline");
        Assert.Equal("28", (string)helix.Element("attribute").Attribute("value"));
    }
}
