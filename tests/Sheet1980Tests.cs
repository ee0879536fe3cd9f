using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// 后处理程式单FORNX1980 through Main on a copy of samples/sheet1980.prt.xml, with the shipped dialog,
/// the sample user folder (settings file 678) and the sample postprocessor list. The NC folder the settings name
/// (PostNCPath) is relative to the part's folder, where HostRun runs.
/// </summary>
public class Sheet1980Tests
{
    readonly string part = HostRun.CopySample("sheet1980.prt.xml");
    readonly string user = HostRun.CopySampleFolder("user");
    readonly string dir;

    public Sheet1980Tests()
    {
        dir = Path.GetDirectoryName(part) + Path.DirectorySeparatorChar;
    }

    string Run(params string[] rest)
    {
        string post = Path.Combine(HostRun.Dir, "samples", "sheet12_post") + Path.DirectorySeparatorChar;
        return HostRun.Run(part, "后处理程式单FORNX1980", new[] { "--env", "UGII_USER_DIR=" + user, "--env", "UGII_CAM_POST_DIR=" + post }.Concat(rest).ToArray());
    }

    string[] NcFiles() { return Directory.GetFiles(dir, "*.nc", SearchOption.AllDirectories); }

    [Fact]
    public void Post_HidesTheDatumCsys_WritesTheGroupsNcFile_AndEchoesItToTheListingWindow()
    {
        string shown = Run("--nodes", "P1", "--save", "toggle25=1", "ok");
        Assert.Equal("1", (string)HostRun.Saved(part).Descendants("csys").Single().Attribute("blanked"));
        Assert.Equal(new[] { dir + "PostNCPath/sheet1980996P17884.nc" }, NcFiles());
        Assert.Contains("7890P17884.nc7896\nO0001 (P1)", shown.Replace("\r", "").Replace("%\n", ""));
    }

    [Fact]
    public void Checks_RefuseTheSubgroupWithTwoTools_AndStopAtTheGougedOperation()
    {
        Assert.Contains("[Error] 7764: 7778P2B", Run("--nodes", "P2", "ok"));
        Assert.Contains("[Error] 8006: System.Exception: ROUGH2发现碰撞，碰撞数量1请检查", Run("--nodes", "P2", "toggle16=1", "ok"));
        Assert.Empty(NcFiles());
    }

    [Fact]
    public void Checks_RefuseASubtype220OperationWhoseBuilderIsNoMillBuilder()
    {
        XDocument doc = XDocument.Load(part);
        doc.Descendants("operation").Single(o => (string)o.Attribute("name") == "FIN1").SetAttributeValue("subtype", "220");
        doc.Save(part);
        Assert.Contains("[Error] 4882: 8690FIN1", Run("--nodes", "P1", "toggle16=1", "ok"));
        Assert.Empty(NcFiles());
    }

    [Fact]
    public void Repeat_EndsWhereNoNcLineMatchesTheHiddenOffsetPattern()
    {
        string shown = Run("--nodes", "P1", "toggle23=1", "stringBlock2=T1 M06", "stringBlock=M05", "integerBlock_指令输出格式=3", "ok");
        Assert.Contains("[Error] 9156: 9328\n[Error] 7962: 7932", shown.Replace("\r", ""));
        Assert.Single(NcFiles());
    }

    [Fact]
    public void Copy_PutsTheNcFileInAFolderNamedAfterThePart()
    {
        // without PostNCPath the NC file is named after the code's fallback root, with no Windows separator in it
        File.WriteAllLines(user + "678", File.ReadAllLines(user + "678").Where(l => !l.Contains("PostNCPath")));
        Directory.CreateDirectory(dir + "out");
        Run("--nodes", "P1", "toggle26=1", "908.Path=" + dir + "out", "ok");
        Assert.True(File.Exists(dir + "out996sheet1980/<FALLBACK_ROOT>996P17884.nc"));
    }

    [Fact]
    public void ProcessTable2D_WritesTheGroupsRowAsNotes()
    {
        Run("--nodes", "P1", "--save", "press:button0", "point:0,100,0", "cancel");
        string[] notes = HostRun.Saved(part).Descendants("sheet").Descendants("note").Select(n => (string)n.Attribute("text")).ToArray();
        Assert.Equal(new[] { "P1", "D10", "1", "D10", "4000", "800", "-12.5", "16", "4" }, notes.Skip(notes.Length - 9));
    }

    [Fact]
    public void SetupSheet_NamesTheSheet_ThenEndsAtTheImageFontSetting_AndTheGroupIsStillPostedByName()
    {
        string shown = Run("--nodes", "P1", "--save", "toggle12=1", "enumeration2=6160", "ok");
        Assert.Contains("[Error] Error: System.FormatException", shown);
        Assert.Equal("P1", (string)HostRun.Saved(part).Descendants("sheet").Single().Attribute("name"));
        // the navigator holds groups and operations only: the sheet now named P1 is not picked in the next run
        foreach (string nc in NcFiles()) File.Delete(nc);
        Run("--nodes", "P1", "ok");
        Assert.Single(NcFiles());
    }

    [Fact]
    public void JobInfo_SubDialogHostRefusesWithoutALicence()
    {
        string shown = Run("--nodes", "P1", "toggle12=1", "ok");
        Assert.Contains("TypeInitializationException: The type initializer for 'SubDialogHost' threw an exception. ---> System.ComponentModel.LicenseException", shown);
    }

    [Fact]
    public void WithoutTheSettingsFileTheConstructorFailsAndResumesTheJournal()
    {
        File.Delete(user + "678");
        Assert.Contains("[Error] Block Styler: System.IO.FileNotFoundException", Run("--nodes", "P1"));
        Assert.False(NXOpen.Session.GetSession().JournalManager.PauseJournal);
    }
}
