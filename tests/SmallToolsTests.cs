using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>程序组FORNX1926, 打开部件文件夹 and 打开NC文件夹, each from its Main through the host.</summary>
public class SmallToolsTests
{
    const string ProGroup = "程序组FORNX1926";

    static string[] Children(string part, string group)
    {
        XElement g = HostRun.Saved(part).Descendants("program").Single(e => (string)e.Attribute("name") == group);
        return g.Elements("program").Select(e => (string)e.Attribute("name")).ToArray();
    }

    [Fact]
    public void CreatesAGroupWithLetteredChildrenUnderProgram()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        string user = HostRun.CopySampleFolder("user");
        HostRun.Run(part, ProGroup, "--env", "652=" + user, "--save", "name=DRILL", "seporator=-", "serialnumber_integer=3");
        Assert.Contains("DRILL", Children(part, "PROGRAM"));
        Assert.Equal(new[] { "DRILL-A", "DRILL-B", "DRILL-C" }, Children(part, "DRILL"));
        // The macro 2048 is the template 2118 and a line selecting the new group by its tree path 1, 2, 5
        // (prefix 2182, separator 1780, suffix 2244: hidden strings).
        Assert.Equal(File.ReadAllLines(user + "2118").Concat(new[] { "2182" + "1" + "1780" + "2" + "1780" + "5" + "2244" }), File.ReadAllLines(user + "2048"));
    }

    [Fact]
    public void RefusesAChildNameThatAlreadyExists()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        string env = Path.GetDirectoryName(part) + Path.DirectorySeparatorChar;
        string output = HostRun.Run(part, ProGroup, "--env", "652=" + env, "--save", "name=OP", "seporator=-", "serialnumber_integer=3");
        Assert.Contains("[Error] Block Styler: OP-B2020", output);
        Assert.Equal(new[] { "OP-A" }, Children(part, "OP"));
        Assert.Single(HostRun.Saved(part).Descendants("program"), e => (string)e.Attribute("name") == "OP-B");
    }

    [Fact]
    public void RenamesSelectedGroupsInTreeOrder()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        HostRun.Run(part, ProGroup, "--nodes", "FIN2,FIN1", "--save", "seporator=-", "name=FINISH");
        Assert.Equal(new[] { "ROUGH", "FINISH-A", "FINISH-B", "OP-B" }, Children(part, "PROGRAM"));
    }

    [Fact]
    public void RenamesOneGroupAndAllGroupsBelowIt()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        HostRun.Run(part, ProGroup, "--nodes", "ROUGH", "--save", "seporator=-", "name=R1");
        Assert.Equal(new[] { "R1-A", "R1-B" }, Children(part, "R1"));
    }

    [Fact]
    public void RenameRefusesAClashBeforeAnyGroupIsRenamed()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        string output = HostRun.Run(part, ProGroup, "--nodes", "FIN1,FIN2", "--save", "seporator=-", "name=ROUGH");
        Assert.Contains("[Error] Block Styler: ROUGH-A2020", output);
        Assert.Equal(new[] { "ROUGH", "FIN1", "FIN2", "OP-B" }, Children(part, "PROGRAM"));
    }

    [Fact]
    public void RenameOfOneGroupRefusesALetteredChildNameInUse()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        string output = HostRun.Run(part, ProGroup, "--nodes", "ROUGH", "--save", "seporator=-", "name=OP");
        Assert.Contains("[Error] Block Styler: OP-B2020", output);
        Assert.Equal(new[] { "ROUGH-A", "ROUGH-B" }, Children(part, "ROUGH"));
    }

    [Fact]
    public void AppendsSiblingsAfterTheLastGroup()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        HostRun.Run(part, ProGroup, "--save", "seporator=-", "select:spoints_0=ROUGH-B", "serialnumber_integer=3");
        // The number and letter patterns are hidden strings and match nothing, so the groups are numbered from 1
        // with the hidden format 2004, which has no placeholder.
        Assert.Equal(new[] { "ROUGH-A", "ROUGH-B", "ROUGH-B-2004", "ROUGH-B-2004", "ROUGH-B-2004" }, Children(part, "ROUGH"));
    }

    [Fact]
    public void OpenNcFolderIsRefusedByTheLicenceCheck()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        string output = HostRun.Run(part, "打开NC文件夹");
        Assert.Contains("Main ended with TypeInitializationException", output);
        Assert.Contains("LicenseException", output);
    }

    /// <summary>Runs in its own host process: the COM step throws on Opendoc's thread, which ends the process.</summary>
    [Fact]
    public void OpenPartFolderEndsAtTheShellWindowsComClass()
    {
        string part = HostRun.CopySample("progroup.prt.xml");
        var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(HostRun.Dir, "NXHost.exe") + "\" \"" + Path.Combine(HostRun.Dir, "CamTools.dll") + "\" \"" + part + "\" 打开部件文件夹")
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process p = Process.Start(psi))
        {
            p.StandardOutput.ReadToEnd();
            string err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            Assert.NotEqual(0, p.ExitCode);
            Assert.Contains("PlatformNotSupportedException", err);
            Assert.Contains("打开部件文件夹.Opendoc", err);
        }
    }
}
