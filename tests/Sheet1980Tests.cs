using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using NXOpen;
using NXOpen.CAM;
using Xunit;
using Path = System.IO.Path;

/// <summary>
/// 后处理程式单FORNX1980 (issue 3) on samples/sheet1980.prt.xml: Main through the host, which ends where the
/// constructor's settings file (named by hidden string 678) is not found; then the tool as its constructor makes
/// it, driven through its own callbacks and work methods.
/// </summary>
public class Sheet1980Tests : IDisposable
{
    const string Sheet = "后处理程式单FORNX1980";
    readonly string savedUserDir = Environment.GetEnvironmentVariable("UGII_USER_DIR");

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("UGII_USER_DIR", savedUserDir);
        Host.Out = Console.Out;
    }

    /// <summary>
    /// The tool on the part, made by its own constructor's code run on an uninitialized object: it sets everything
    /// up to its settings read, which throws (no file under the hidden name). The fields it sets after that read
    /// take the values the code gives them when a setting is not found (Get_set: null style).
    /// </summary>
    static 后处理程式单FORNX1980 Open(string part, StringWriter output)
    {
        Host.Reset();
        Host.Out = output;
        Host.PluginDirectory = HostRun.Dir;
        Environment.SetEnvironmentVariable("UGII_USER_DIR", Path.GetDirectoryName(part) + Path.DirectorySeparatorChar);
        Session.GetSession().Parts.OpenWork(part);
        var sheet = (后处理程式单FORNX1980)FormatterServices.GetUninitializedObject(typeof(后处理程式单FORNX1980));
        var e = Assert.Throws<TargetInvocationException>(() => typeof(后处理程式单FORNX1980).GetConstructor(Type.EmptyTypes).Invoke(sheet, null));
        Assert.IsType<FileNotFoundException>(e.InnerException);
        sheet.style = null;
        sheet.passed = true;
        sheet.PageYmin = 0.0;
        return sheet;
    }

    /// <summary>Shows the tool's dialog (its own Show) with these user actions.</summary>
    static void Show(后处理程式单FORNX1980 sheet, params string[] actions)
    {
        foreach (string a in actions) Host.Actions.Enqueue(a);
        sheet.Show();
    }

    [Fact]
    public void Start_MainEndsWhereTheSettingsFileNamedByAHiddenStringIsNotFound()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        string dir = Path.GetDirectoryName(part) + Path.DirectorySeparatorChar;
        string shown = HostRun.Run(part, Sheet, "--env", "UGII_USER_DIR=" + dir);
        Assert.Contains("[Error] Block Styler: System.IO.FileNotFoundException: Could not find file \"" + dir + "678\"", shown);
        Assert.Contains("后处理程式单FORNX1980..ctor", shown);
        Assert.DoesNotContain("initialize_cb", shown);
    }

    [Fact]
    public void PickProcessTableAndApply_EachEndAtTheirFirstSettingsRead()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        var output = new StringWriter();
        后处理程式单FORNX1980 sheet = Open(part, output);
        Show(sheet, "select:selectObject0_后处理文件名=P1", "toggle25=1", "press:button0", "point:0,100,0", "ok");
        string shown = output.ToString();
        // the pick gathers the group, then reads the NC folder from the settings (update_cb's box)
        Assert.Contains("[Error] 提示: System.IO.FileNotFoundException", shown);
        Assert.Equal(new[] { "P1" }, sheet.selgroupdic.Keys.Select(g => g.Name));
        // button0: getsels stops at Getmcs's settings read; after the pick Text2D finds no table (empty seeldic)
        Assert.Contains("[Error] 716: System.IO.FileNotFoundException", shown);
        Assert.Contains("[Error] 提示: System.ArgumentOutOfRangeException", shown);
        // OK: apply_cb stops at its first step (Getmcs reads the settings), before the datum csys are hidden
        // and anything is checked or posted; mydone stays false, so Main would not go on to the sheet.
        Assert.Contains("[Error] 8006: System.IO.FileNotFoundException", shown);
        Assert.False(sheet.mydone);
        Session.GetSession().Parts.Work.Save();
        XDocument saved = HostRun.Saved(part);
        Assert.Null(saved.Descendants("csys").Single().Attribute("blanked"));
        Assert.Empty(saved.Descendants("sheet").Descendants("note"));
        Assert.DoesNotContain("%", shown);
    }

    [Fact]
    public void Checks_TwoToolsInASubgroupAreSeen_AndTheGougedOperationStopsTheGougeCheck()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        后处理程式单FORNX1980 sheet = Open(part, new StringWriter());
        Show(sheet, "select:selectObject0_后处理文件名=P2", "cancel");
        // apply_cb would refuse P2B for its two tools (7764/7778), but it is stopped before
        Tool[] tools;
        sheet.CycTools(Session.GetSession().Parts.Work.CAMSetup.CAMGroupCollection.FindObject("P2B"), out tools);
        Assert.Equal(new[] { "DR5", "D10" }, tools.Select(t => t.Name));
        // the auto check's gouge check on the operations the pick gathered
        Exception e = Assert.Throws<Exception>(() => sheet.GoveCheck(sheet.selopers));
        Assert.Equal("ROUGH2发现碰撞，碰撞数量1请检查", e.Message);
    }

    [Fact]
    public void Repeat_SplitsThePostedNc_ThenStopsAtTheHiddenOffsetPattern()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        var output = new StringWriter();
        后处理程式单FORNX1980 sheet = Open(part, output);
        Show(sheet, "cancel");
        string nc = Path.Combine(Path.GetDirectoryName(part), "P1.nc");
        CAMSetup setup = Session.GetSession().Parts.Work.CAMSetup;
        setup.PostprocessWithSetting(new CAMObject[] { setup.CAMGroupCollection.FindObject("P1") }, "MILL_3_AXIS", nc,
            CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
        // head up to T1 M06, body up to M05; no body line matches the work-offset pattern (hidden 9292)
        Assert.Equal(1, sheet.ChuanChengXu(nc, "T1 M06", "M05", 3, 0));
        Assert.Contains("[Error] 9156: 9328", output.ToString());
        Assert.Single(Directory.GetFiles(Path.GetDirectoryName(part), "*.nc"));
    }
}
