using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>程序组FORNX11 (program groups) and the three 改刀号 (tool numbers) versions, run through the host.</summary>
public class ToolNumberTests
{
    static string[] ProgramNames(string part)
    {
        return HostRun.Saved(part).Descendants("program").Select(e => (string)e.Attribute("name")).ToArray();
    }

    [Fact]
    public void CreatesGroupWithNumberedOrLetteredChildrenThenStopsAtTheLicenceCheckBehindTheMacrosIdLine()
    {
        string part = HostRun.CopySample("progroup11.prt.xml");
        string output = HostRun.Run(part, "程序组FORNX11", "--env", "652=" + HostRun.CopySampleFolder("user"), "--save", "direction=转到程序组", "tdc_text=NEWG", "tsc_text=_", "start=2");
        XElement created = HostRun.Saved(part).Descendants("program").Single(e => (string)e.Attribute("name") == "NEWG");
        Assert.Equal("NC_PROGRAM", (string)created.Parent.Attribute("name"));
        Assert.Equal(new[] { "NEWG_A", "NEWG_B" }, created.Elements("program").Select(e => (string)e.Attribute("name")));
        // The macro's id line is joined by IntArrayExtensions, whose static constructor checks the licence.
        Assert.Contains("TypeInitializationException: The type initializer for 'IntArrayExtensions' threw", output);
    }

    [Fact]
    public void ExistingNameIsRefusedAndNothingIsCreated()
    {
        string part = HostRun.CopySample("progroup11.prt.xml");
        string output = HostRun.Run(part, "程序组FORNX11", "--save", "direction=转到程序组", "tdc_text=ROUGH", "start=2");
        Assert.Contains("[Error] Message: ROUGH2020", output);
        Assert.Equal(1, ProgramNames(part).Count(n => n == "ROUGH"));
    }

    [Fact]
    public void RenamesSelectedGroupsInTreeOrderNotPickOrder()
    {
        string part = HostRun.CopySample("progroup11.prt.xml");
        HostRun.Run(part, "程序组FORNX11", "--save", "select:group1=FINISH_B,FINISH_A", "direction=根据被选择点的顺序排列", "tdc_text=FIN", "tsc_text=_");
        string[] names = ProgramNames(part);
        Assert.Equal(new[] { "FIN_A", "FIN_B" }, names.Where(n => n.StartsWith("FIN")));
        Assert.DoesNotContain("FINISH_A", names);
    }

    [Fact]
    public void RenameRefusesANameUsedOutsideTheSelection()
    {
        string part = HostRun.CopySample("progroup11.prt.xml");
        string output = HostRun.Run(part, "程序组FORNX11", "--save", "select:group1=ROUGH", "direction=根据被选择点的顺序排列", "tdc_text=FINISH_A");
        Assert.Contains("FINISH_A2020", output);
        Assert.Contains("ROUGH", ProgramNames(part));
    }

    [Fact]
    public void RenameRefusesAClashBeforeAnyGroupIsRenamed()
    {
        string part = HostRun.CopySample("progroup11.prt.xml");
        string output = HostRun.Run(part, "程序组FORNX11", "--save", "select:group1=PROGRAM,FINISH_B", "direction=根据被选择点的顺序排列", "tdc_text=FINISH", "tsc_text=_");
        Assert.Contains("[Error] Message: FINISH_A2020", output);
        Assert.Equal(new[] { "NC_PROGRAM", "PROGRAM", "ROUGH", "ROUGH_1", "ROUGH_2", "FINISH_A", "FINISH_B" }, ProgramNames(part));
    }

    [Fact]
    public void AppendsSiblingGroupsBesideTheSelectedGroup()
    {
        string part = HostRun.CopySample("progroup11.prt.xml");
        HostRun.Run(part, "程序组FORNX11", "--save", "select:group1=ROUGH_2", "direction=根据孔加工数量由多到少排列", "tsc_text=_", "start=2");
        XElement rough = HostRun.Saved(part).Descendants("program").Single(e => (string)e.Attribute("name") == "ROUGH");
        Assert.Equal(4, rough.Elements("program").Count());
    }

    [Fact]
    public void ToolNumberVersionsAreLockedByTheLicenceCheck()
    {
        string part = HostRun.CopySample("progroup11.prt.xml");
        foreach (string tool in new[] { "改刀号FORNX12", "改刀号FORNX1953", "改刀号FORNX1980" })
            Assert.Contains("Main ended with TypeInitializationException", HostRun.Run(part, tool));
    }
}
