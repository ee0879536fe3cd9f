using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NXOpen;
using NXOpen.CAM;
using Xunit;
using Path = System.IO.Path;

/// <summary>后处理程式单FORNX11 (issue 6): the start through the host, and the work methods that need no dialog block.</summary>
public class Sheet11Tests : IDisposable
{
    const string Tool = "后处理程式单FORNX11";
    readonly string savedTmp = Environment.GetEnvironmentVariable("UGII_TMP_DIR");

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("UGII_TMP_DIR", savedTmp);
        Host.Out = Console.Out;
    }

    /// <summary>A copy of the sample part and, beside it, a UGII_TMP_DIR folder holding the sample bookmarks.</summary>
    static string Sample(out string tmp)
    {
        string part = HostRun.CopySample("sheet11.prt.xml");
        tmp = Path.Combine(Path.GetDirectoryName(part), "tmp") + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(tmp);
        File.Copy(Path.Combine(HostRun.Dir, "samples", "sheet11.bookmarks"), tmp + "bookmarks");
        return part;
    }

    /// <summary>The tool on the sample part as Main makes it (its dialog file is found); messages go to output.</summary>
    static 后处理程式单FORNX11 Open(string part, string tmp, StringWriter output)
    {
        Host.Reset();
        Host.Out = output;
        Host.PluginDirectory = HostRun.Dir;
        Environment.SetEnvironmentVariable("UGII_TMP_DIR", tmp);
        Session.GetSession().Parts.OpenWork(part);
        return new 后处理程式单FORNX11();
    }

    static CAMObject[] Opers(后处理程式单FORNX11 sheet, string group)
    {
        CAMObject[] opers;
        sheet.CycNcOpers(Session.GetSession().Parts.Work.CAMSetup.CAMGroupCollection.FindObject(group), out opers);
        return opers;
    }

    [Fact]
    public void Start_RunsMainThroughTheHost_UntilTheHiddenBlockNamesStopIt()
    {
        string tmp;
        string part = Sample(out tmp);
        string shown = HostRun.Run(part, Tool, "--env", "UGII_TMP_DIR=" + tmp);
        // initialize_cb finds no block (their ids are hidden strings): the first use of one fails
        // and is shown; OK then runs apply_cb, which finds no program group selected.
        Assert.Contains("NullReferenceException", shown);
        Assert.Contains("initialize_cb", shown);
        Assert.Contains("无效程式组", shown);

        // Without the bookmarks file the constructor fails and Main shows it.
        File.Delete(tmp + "bookmarks");
        shown = HostRun.Run(part, Tool, "--env", "UGII_TMP_DIR=" + tmp);
        Assert.Contains("FileNotFoundException", shown);
        Assert.DoesNotContain("initialize_cb", shown);
    }

    [Fact]
    public void CycNcOper_GathersTimeFeedsToolAndNotesOfTheOperations()
    {
        string tmp;
        string part = Sample(out tmp);
        // DRILL_D6 (in GR2) has no tool path here.
        XDocument doc = XDocument.Load(part);
        doc.Descendants("operation").Single(o => (string)o.Attribute("name") == "DRILL_D6").Element("path").Remove();
        doc.Save(part);
        var output = new StringWriter();
        后处理程式单FORNX11 sheet = Open(part, tmp, output);

        double speed, feed, time;
        double? minz, ps, fs;
        string method, note, cujin;
        bool cutcom;
        int feanum, toolnumber, comnum;
        Assert.True(sheet.CycNcOper(Opers(sheet, "GR1"), 0, out speed, out feed, out minz, out ps, out fs, out time, out method, out cutcom, out note, out feanum, out cujin, out toolnumber, out comnum));
        Assert.Equal(4.0, time, 6);                 // summed over ROUGH_D10 and FLOOR_D10
        Assert.Equal(3500, speed);                   // the last operation's speed and feed
        Assert.Equal(800, feed);
        Assert.Equal("D10", method);
        Assert.Equal(1, toolnumber);
        Assert.Equal(1, comnum);
        Assert.Equal("ROUGH ALL", note);             // the notes of the operation that has some

        // An operation without a tool path is skipped, and the lowest Z is then unknown.
        Assert.True(sheet.CycNcOper(Opers(sheet, "GR2"), 0, out speed, out feed, out minz, out ps, out fs, out time, out method, out cutcom, out note, out feanum, out cujin, out toolnumber, out comnum));
        Assert.Null(minz);
        Assert.Equal(0.4, time, 6);                  // CHAMFER_D10 only
    }

    [Fact]
    public void CycTools_ListsTheToolOfEachOperation_SoAGroupWithTwoToolsIsSeen()
    {
        string tmp;
        string part = Sample(out tmp);
        后处理程式单FORNX11 sheet = Open(part, tmp, new StringWriter());
        NCGroupCollection groups = Session.GetSession().Parts.Work.CAMSetup.CAMGroupCollection;

        Tool[] tools;
        sheet.CycTools(groups.FindObject("GR1"), out tools);
        Assert.Equal(new[] { "D10", "D10" }, tools.Select(t => t.Name));
        Assert.True(tools.All(t => t.Equals(tools[0])));

        sheet.CycTools(groups.FindObject("GR2"), out tools);
        Assert.Equal(new[] { "DR6", "D10" }, tools.Select(t => t.Name));
        Assert.False(tools.All(t => t.Equals(tools[0])));
    }

    [Fact]
    public void ConfigReader_FindsSetLinesByKey_TheValueGroupIsAHiddenName()
    {
        string tmp;
        Sample(out tmp);
        bool have;
        string value;
        后处理程式单FORNX11.GetSetValue(tmp + "bookmarks", "style", out have, out value);
        Assert.True(have);
        Assert.Equal("", value);                      // the value's group is named by a hidden string
        后处理程式单FORNX11.GetSetValue(tmp + "bookmarks", "Text1", out have, out value);
        Assert.True(have);
        后处理程式单FORNX11.GetSetValue(tmp + "bookmarks", "nokey", out have, out value);
        Assert.False(have);
    }

    [Fact]
    public void NcRepeatAndJoin_RunOnPostedNc_UntilTheirHiddenPatterns()
    {
        string tmp;
        string part = Sample(out tmp);
        var output = new StringWriter();
        后处理程式单FORNX11 sheet = Open(part, tmp, output);
        string nc = Path.Combine(Path.GetDirectoryName(part), "GR1.nc");
        Session.GetSession().Parts.Work.CAMSetup.PostprocessWithSetting(Opers(sheet, "GR1"), "MILL_3_AXIS", nc,
            CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);

        // The blocks the two read are looked up by hidden strings; blocks of a small dialog stand in.
        string dlx = Path.Combine(tmp, "blocks.dlx");
        File.WriteAllText(dlx, "<dialog><block id=\"print\" type=\"Toggle\" Value=\"0\"/><block id=\"footer\" type=\"String\" Value=\".nc\"/></dialog>");
        NXOpen.BlockStyler.CompositeBlock top = UI.GetUI().CreateDialog(dlx).TopBlock;
        FieldInfo Field(string name) => typeof(后处理程式单FORNX11).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        Field("PrintToggle").SetValue(sheet, top.FindBlock("print"));
        Field("GroupPrintToggle").SetValue(sheet, top.FindBlock("print"));
        Field("FooterText").SetValue(sheet, top.FindBlock("footer"));

        // The repeat splits the NC into head, body and tail at the start and end lines, then needs
        // the body's marker line, whose pattern is a hidden string: it stops there.
        Assert.Equal(1, sheet.ChuanChengXu(nc, "O0001", "M30", 2, 0));
        Assert.Contains("9328", output.ToString());

        // The join reads each group's repeated NC (named with hidden separators): there is none.
        string cwd = Environment.CurrentDirectory;
        Environment.CurrentDirectory = tmp;
        try { Assert.Throws<FileNotFoundException>(() => sheet.LianChengXu("SHEET11", new[] { nc }, "O0001", "M30")); }
        finally { Environment.CurrentDirectory = cwd; }
    }
}
