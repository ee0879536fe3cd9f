using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>后处理程式单FORNX12 through its Main, as NX starts it, on samples/sheet12.prt.xml.</summary>
public class Sheet12Tests
{
    const string Tool = "后处理程式单FORNX12";

    /// <summary>
    /// Runs the tool with one postprocessor installed, a copy of the sample user folder as the folder
    /// named by environment variable 652 (settings file 678, template 6126).
    /// </summary>
    static string Run(string part, params string[] actions)
    {
        string posts = Path.Combine(HostRun.Dir, "samples", "sheet12_post") + Path.DirectorySeparatorChar;
        string[] env = { "--env", "UGII_CAM_POST_DIR=" + posts, "--env", "652=" + HostRun.CopySampleFolder("user") };
        return HostRun.Run(part, Tool, env.Concat(actions).ToArray());
    }

    [Fact]
    public void PostsTheSelectedGroupAndEchoesItsNcText()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        string output = Run(part, "select:selectedNCgroup=O1001", "ok");

        string nc = Directory.GetFiles(Path.GetDirectoryName(part)).Single(f => Path.GetFileName(f).Contains("O1001"));
        string text = File.ReadAllText(nc);
        Assert.Contains("(CAVITY_MILL D10)", text);
        Assert.Contains("(ZLEVEL_PROFILE D6)", text);
        Assert.Contains("G1 X90.0 Y50.0 Z-2.0", output);
    }

    [Fact]
    public void RefusesAToolWithTCodeZeroWhenToolNumbersAreChecked()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        string output = Run(part, "select:selectedNCgroup=O2002", "NCGROUPPOSTMTOPAUSE=1", "ok");

        Assert.Contains("T代码为0，请先修改再转换", output);
        Assert.DoesNotContain(Directory.GetFiles(Path.GetDirectoryName(part)), f => Path.GetFileName(f).Contains("O2002"));
    }

    [Fact]
    public void HidesTheDatumCoordinateSystemsBeforeOutput()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        Run(part, "--save", "select:selectedNCgroup=O1001", "ok");

        XElement csys = HostRun.Saved(part).Root.Elements("csys").Single();
        Assert.Equal("1", (string)csys.Attribute("blanked"));
    }

    [Fact]
    public void RepeatingTheNcBodyEndsWhereItLooksForTheHiddenToolLinePattern()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        string output = Run(part, "select:selectedNCgroup=O1001", "updagdadagdasdsstop=0", "multiple_excute=1",
            "NCGROUPDAMAXSEL=3", "NCGROUPPOSTMLISTOUTPT=1", "ok");

        // ChuanChengXu finds no line matching the tool-line pattern (string 9292) in the body and
        // refuses; apply_cb then reports it and joins nothing.
        Assert.Contains("[Error] 9156: 9328", output);
        Assert.Contains("[Error] 7962: 7932", output);
        Assert.Single(Directory.GetFiles(Path.GetDirectoryName(part), "*O1001*"));
    }

    [Fact]
    public void CopiesTheNcFileToTheChosenFolder()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        string folder = Path.Combine(Path.GetDirectoryName(part), "out");
        Directory.CreateDirectory(folder);
        Run(part, "select:selectedNCgroup=O1001", "updagdadagdasdsstop=0", "POSTSEEEDETIAL=1", "CURRENTNCDADARECTORYDALL.Path=" + folder, "ok");

        // The part's subfolder is joined to the folder by string 996.
        Assert.Single(Directory.GetFiles(folder + "996sheet12"), f => f.Contains("O1001"));
    }

    [Fact]
    public void SetsTheMcsFixtureOffsetWhenTheUserAgrees()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        XDocument doc = XDocument.Load(part);
        doc.Descendants("geometry").Single(g => (string)g.Attribute("name") == "MCS_MILL").SetAttributeValue("fixture", "2");
        doc.Save(part);
        string output = Run(part, "--save", "select:selectedNCgroup=O1001", "updagdadagdasdsstop=0", "ok", "answer:1");

        Assert.Contains("坐标系偏置值设置错误：2->应为：1", output);
        Assert.Equal("1", (string)HostRun.Saved(part).Descendants("geometry").Single(g => (string)g.Attribute("name") == "MCS_MILL").Attribute("fixture"));
    }

    [Fact]
    public void ChecksRefuseAPointToPointOperationWhoseHoleMakingBuilderIsNoMillBuilder()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        XDocument doc = XDocument.Load(part);
        doc.Descendants("operation").Single(o => (string)o.Attribute("name") == "ZLEVEL_PROFILE").SetAttributeValue("subtype", "450");
        doc.Save(part);
        string output = Run(part, "select:selectedNCgroup=O1001", "exelcellpostFOROPER=1", "updagdadagdasdsstop=0", "ok");

        Assert.Contains("[Error] 4882: 8690ZLEVEL_PROFILE", output);
        Assert.DoesNotContain(Directory.GetFiles(Path.GetDirectoryName(part)), f => Path.GetFileName(f).Contains("O1001"));
    }

    [Fact]
    public void WritesTheProcessTableAsNotesFromTheGroupsOperations()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        Run(part, "--save", "select:selectedNCgroup=O1001", "exelcellpostFOROPER=1", "press:NCGROUPPOSTBtDA", "cancel");

        string[] notes = HostRun.Saved(part).Descendants("note").Select(n => (string)n.Attribute("text")).Where(t => t != null).ToArray();
        Assert.Contains("刀具名", notes);
        Assert.Contains("O1001B", notes);
        Assert.Contains("-12.50", notes);
        Assert.Contains("G41", notes);

        // one row per subgroup (CycNcOper): speed, cut feed, lowest Z and depth from the CLSF and cutter compensation (UF parameter 230) of its operation
        part = HostRun.CopySample("sheet12.prt.xml");
        Run(part, "--save", "select:selectedNCgroup=O1001", "press:NCGROUPPOSTBtDA", "cancel");
        notes = HostRun.Saved(part).Descendants("note").Select(n => (string)n.Attribute("text")).ToArray();
        Assert.Equal(new[] { "O1001A", "D10", "1", "D10", "3000", "1500" }, notes.SkipWhile(t => t != "O1001A").Take(6));
        Assert.Equal(new[] { "O1001B", "D6", "2", "D6", "6000", "2000", "-12.50", "16" }, notes.SkipWhile(t => t != "O1001B").Take(8));
        Assert.Equal("G41", notes.Last());
    }

    [Fact]
    public void CancelAtTheTextHeightDrawsNo2DProcessTable()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        Run(part, "--save", "select:selectedNCgroup=O1001", "press:NCGROUPPOSTBtDA", "point:10,20,0", "answer:2", "cancel");
        Assert.DoesNotContain(HostRun.Saved(part).Descendants("note"), n => n.Attribute("origin") != null);
    }

    [Fact]
    public void ShowsTheJobInfoDialogThenFindsNoStyleForTheSetupSheet()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        string output = Run(part, "--save", "select:selectedNCgroup=O1001", "updagdadagdasdsstop=0", "NCGROUPPOSTDAGE=1", "POSTSEEEDMODE=6116", "ok", "ok");

        // imformation runs on its shipped dialog 10872; the style block is disabled and its setting
        // (5684) is not read, so no template sheet is made and sheelFist finds no current sheet.
        Assert.Contains("block POSTSEEEDMODE is disabled", output);
        Assert.DoesNotContain("[Error] 716", output);
        Assert.Contains("[Error] Error: System.NullReferenceException", output);
        Assert.Empty(HostRun.Saved(part).Descendants("sheet"));
    }

    [Fact]
    public void RefusesASubgroupHoldingTwoTools()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        string output = Run(part, "select:selectedNCgroup=O3003", "ok");

        Assert.Contains("[Error] 7764: 7778O3003A", output);
        Assert.DoesNotContain(Directory.GetFiles(Path.GetDirectoryName(part)), f => f.Contains("O3003"));
    }

    [Fact]
    public void TakesTheGroupSelectedInTheNavigator()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        string output = Run(part, "--nodes", "O1001", "ok");

        Assert.Contains("(ZLEVEL_PROFILE D6)", output);
        Assert.Single(Directory.GetFiles(Path.GetDirectoryName(part), "*O1001*"));
    }

    [Theory]
    [InlineData("select:selectedNCgroup=O1001A1,O1001")]
    [InlineData("--nodes", "O1001A1,O1001")]
    public void AGroupWhoseGrandparentIsAlsoPickedIsPostedWithThatGrandparentOnly(params string[] pick)
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        // O1001A's operation moves one level down, into O1001A1, so O1001 is its grandparent.
        XDocument doc = HostRun.Saved(part);
        XElement a = doc.Descendants("program").Single(e => (string)e.Attribute("name") == "O1001A");
        XElement a1 = new XElement("program", new XAttribute("name", "O1001A1"), new XAttribute("subtype", "10"), a.Elements());
        a.RemoveNodes();
        a.Add(a1);
        doc.Save(part);
        Run(part, pick.Concat(new[] { "ok" }).ToArray());

        Assert.Equal(new[] { "768996O10017884.nc" }, Directory.GetFiles(Path.GetDirectoryName(part), "*.nc").Select(Path.GetFileName));
    }
}
