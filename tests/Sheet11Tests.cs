using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>后处理程式单FORNX11 through its Main, with its shipped dialog, on samples/sheet11.prt.xml.</summary>
public class Sheet11Tests
{
    const string Tool = "后处理程式单FORNX11";

    /// <summary>
    /// Runs the tool on a copy of the sample part, with the sample bookmarks in UGII_TMP_DIR (the
    /// part's folder) and one postprocessor installed; the part is saved.
    /// </summary>
    static string Run(out string part, params string[] actions)
    {
        part = HostRun.CopySample("sheet11.prt.xml");
        string dir = Path.GetDirectoryName(part) + Path.DirectorySeparatorChar;
        File.Copy(Path.Combine(HostRun.Dir, "samples", "sheet11.bookmarks"), dir + "bookmarks");
        string samples = Path.Combine(HostRun.Dir, "samples") + Path.DirectorySeparatorChar;
        return HostRun.Run(part, Tool, new[] { "--env", "UGII_TMP_DIR=" + dir, "--env", "UGII_CAM_POST_DIR=" + samples + "sheet12_post/",
            "--save" }.Concat(actions).ToArray());
    }

    static string[] NcFiles(string part) { return Directory.GetFiles(Path.GetDirectoryName(part), "*.nc"); }

    [Fact]
    public void PostsTheSelectedGroupAndEchoesIt()
    {
        string part;
        string output = Run(out part, "select:1804=SHEET11", "5906=1", "848=1");

        string nc = NcFiles(part).Single();
        Assert.Equal("768996SHEET117884.nc", Path.GetFileName(nc));
        Assert.Contains("(DRILL_D6 DR6)", File.ReadAllText(nc));
        Assert.Contains("7890SHEET117884.nc7896", output);
        Assert.Contains("G3 X40.0 Y20.0 Z-5.0 I0.0 J10.0", output);
    }

    [Fact]
    public void TakesTheGroupsSelectedInTheNavigator()
    {
        string part;
        Run(out part, "--nodes", "SHEET11", "5906=1");
        Assert.Equal("768996SHEET117884.nc", Path.GetFileName(NcFiles(part).Single()));
    }

    [Fact]
    public void PostsAGroupWithoutSubGroupsByItsToolRuns()
    {
        string part;
        Run(out part, "select:1804=GR1", "5906=1");
        Assert.Equal("768996GR17884.nc", Path.GetFileName(NcFiles(part).Single()));
    }

    [Fact]
    public void ChecksRefuseAGougedPathAndAGroupWithTwoTools()
    {
        string part;
        string output = Run(out part, "select:1804=MIXED", "5906=1", "5846=1");
        Assert.Contains("CHAMFER_D10\n待刀路检验\n数目为1", output.Replace("\r", ""));

        output = Run(out part, "select:1804=MIXED", "5906=1");
        Assert.Contains("[Error] 7764: 7778GR3", output);
        Assert.Empty(NcFiles(part));
    }

    [Fact]
    public void HidesDatumAndOtherCoordinateSystems()
    {
        string part;
        Run(out part, "select:1804=SHEET11");
        Assert.All(HostRun.Saved(part).Root.Elements("csys"), c => Assert.Equal("1", (string)c.Attribute("blanked")));
    }

    [Fact]
    public void RepeatEndsAtTheHiddenMarkerPattern()
    {
        string part;
        string output = Run(out part, "select:1804=SHEET11", "5906=1", "868=1", "1878=2", "5992=O0001", "6012=M30");
        Assert.Contains("[Error] 9156: 9328", output);
        Assert.Contains("[Error] 7962: 7932", output);
        Assert.Single(NcFiles(part));
    }

    [Fact]
    public void CopiesTheNcFileBesideTheChosenFolder()
    {
        string part;
        string folder = Path.Combine(Path.GetTempPath(), "camtools-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Run(out part, "select:1804=SHEET11", "5906=1", "830=1", "908.Path=" + folder);
        Assert.True(File.Exists(Path.Combine(folder + "996sheet11", "768996SHEET117884.nc")));

        string output = Run(out part, "select:1804=SHEET11", "5906=1", "830=1", @"908.Path=E:\nc");
        Assert.Contains("[Error] 8006: System.NotImplementedException", output);
    }

    [Fact]
    public void Draws2DProcessTableAtThePickedPoint()
    {
        string part;
        Run(out part, "select:1804=SHEET11", "press:2690", "point:10,20,0", "cancel");
        string[] notes = HostRun.Saved(part).Descendants("note").Where(n => n.Attribute("origin") != null)
            .Select(n => (string)n.Attribute("text") + "@" + (string)n.Attribute("origin")).ToArray();
        Assert.Contains("10022@10 20 0", notes);
        Assert.Contains("GR1@10 0 0", notes);
        Assert.Contains("DR6@45 -10 0", notes);
    }

    [Fact]
    public void CancelAtTheTextHeightDrawsNo2DProcessTable()
    {
        string part;
        Run(out part, "select:1804=SHEET11", "press:2690", "point:10,20,0", "answer:2", "cancel");
        Assert.DoesNotContain(HostRun.Saved(part).Descendants("note"), n => n.Attribute("origin") != null);
    }

    [Fact]
    public void SetupSheetFindsNoStyleAndEndsInSheelFist()
    {
        string part;
        string output = Run(out part, "select:1804=SHEET11", "1842=MO", "5886=1");
        // The style block is disabled and the style setting reads empty: no template sheet is made.
        Assert.Contains("block 1842 is disabled", output);
        Assert.Contains("[Error] 716: System.NullReferenceException", output);
        Assert.Contains("at 后处理程式单FORNX11.sheelFist", output);
    }

    [Fact]
    public void WithoutTheBookmarksFileTheConstructorFails()
    {
        string part = HostRun.CopySample("sheet11.prt.xml");
        string output = HostRun.Run(part, Tool, "--env", "UGII_TMP_DIR=" + Path.GetDirectoryName(part) + "/");
        Assert.Contains("[Error] Block Styler: System.IO.FileNotFoundException", output);
    }
}
