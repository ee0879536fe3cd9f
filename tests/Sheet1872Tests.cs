using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>后处理程式单FORNX1872 through its Main, with its shipped dialog 5660, on samples/sheet1872.prt.xml.</summary>
public class Sheet1872Tests
{
    const string Tool = "后处理程式单FORNX1872";

    /// <summary>
    /// Runs the tool with the sample user folder as the folder named by hidden 652 (settings file 678).
    /// </summary>
    static string Run(string part, params string[] actions)
    {
        return HostRun.Run(part, Tool, new[] { "--env", "652=" + HostRun.CopySampleFolder("user") }.Concat(actions).ToArray());
    }

    static XElement Sheet(string part) { return HostRun.Saved(part).Root.Element("drawing").Element("sheet"); }

    [Fact]
    public void PostsThePickedGroupToAnNcFileAndEchoesIt()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        string output = Run(part, "select:SelectObject=GR2", "toggle5=1", "toggle1=1", "list_box0.SelectedItems=MILL_3_AXIS");

        Assert.Contains("O0001 (GR2)", File.ReadAllText(Directory.GetFiles(Path.GetDirectoryName(part), "*GR2*.nc").Single()));
        Assert.Contains("(CHAMFER_D10 D10)", output);
    }

    [Fact]
    public void ChecksRefuseASubgroupWithTwoTools()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        string output = Run(part, "--nodes", "TWOTOOLS", "enumIsFinishRigidTap=1", "enumTemporaryHeight=1", "toggle5=1");

        Assert.Contains("[Error] 7764: 7778MIX", output);
        Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(part), "*.nc"));
    }

    [Fact]
    public void HidesDatumAndOtherCsysAndSavesTheWcsAtTheMcs()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        Run(part, "--nodes", "SHEET1872", "--save", "enumIsFinishRigidTap=1");

        XElement root = HostRun.Saved(part).Root;
        Assert.All(root.Elements("csys").Where(c => (string)c.Attribute("name") != "WCS_4"), c => Assert.Equal("1", (string)c.Attribute("blanked")));
        Assert.Equal("100 50 20", (string)root.Element("wcs").Attribute("origin"));
        Assert.Equal("100 50 20", (string)root.Elements("csys").Single(c => (string)c.Attribute("name") == "WCS_4").Attribute("origin"));
    }

    [Fact]
    public void RepeatStopsAtItsHiddenPatternAndTheNcIsCopied()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        string dir = Path.GetDirectoryName(part);
        Directory.CreateDirectory(Path.Combine(dir, "out"));
        string output = Run(part, "--nodes", "SHEET1872", "toggle5=1", "toggle2=1", "integer0=2", "workTxtPath=O0001", "workTaskID=M30",
            "toggle0=1", "folderSelection0.Path=" + Path.Combine(dir, "out"));

        Assert.Contains("[Error] 9156: 9328", output);
        Assert.Single(Directory.GetFiles(Path.Combine(dir, "out996sheet1872"), "*SHEET1872*.nc"));
    }

    [Fact]
    public void Writes2DProcessTableAtThePickedPoint()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        Run(part, "--nodes", "SHEET1872", "--save", "press:button0", "point:0,300,0", "cancel");

        XElement gr1 = Sheet(part).Elements("note").Single(n => (string)n.Attribute("text") == "GR1");
        Assert.Equal("0 280 0", (string)gr1.Attribute("origin"));
        Assert.Contains(Sheet(part).Elements("note"), n => (string)n.Attribute("text") == "-8.0" && (string)n.Attribute("origin") == "148 280 0");
    }

    [Fact]
    public void DrawsTheSetupSheetForTheStyleThatAsksNoJobInfo()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        Run(part, "--nodes", "SHEET1872", "--save", "enumCornerReduction=1", "enumPostStyle=6160");

        string[] notes = Sheet(part).Elements("note").Select(n => (string)n.Attribute("text")).ToArray();
        Assert.Equal(new[] { "SHEET1872", "11098" }, notes.Take(2));
        Assert.Contains("ROUGH ALL", notes);
        Assert.Contains("GR2", notes);
    }

    [Fact]
    public void JobInfoSubDialogIsRefusedByItsLicenceCheck()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        string output = Run(part, "--nodes", "SHEET1872", "enumCornerReduction=1");

        Assert.Contains("[Error] 716: System.TypeInitializationException: The type initializer for 'PartSettingsDialog'", output);
        Assert.Contains("LicenseException", output);
    }

    [Fact]
    public void WithoutTheSettingsFileTheConstructorFailsAndResumesTheJournal()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        string output = HostRun.Run(part, Tool, "--env", "652=" + Path.GetDirectoryName(part) + Path.DirectorySeparatorChar);

        Assert.Contains("[Error] 716: System.IO.FileNotFoundException", output);
        Assert.False(NXOpen.Session.GetSession().JournalManager.PauseJournal);
    }
}
