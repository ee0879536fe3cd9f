using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>后处理程式单FORNX1980 (issue 3), from its Main through the host, on samples/sheet1980.prt.xml.</summary>
public class Sheet1980Tests
{
    const string Sheet = "后处理程式单FORNX1980";

    /// <summary>Runs the tool in the part's folder (the NC folder is relative), with the user's settings file beside the part.</summary>
    static string Run(string part, params string[] actions)
    {
        string dir = Path.GetDirectoryName(part);
        File.Copy(Path.Combine(HostRun.Dir, "samples", "sheet1980_user", "678"), Path.Combine(dir, "678"), true);
        string cwd = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(dir);
        try
        {
            var args = new[] { "--env", "UGII_USER_DIR=" + dir + Path.DirectorySeparatorChar, "--save", "listBox1_操作列表.SelectedItems=MILL_3_AXIS" };
            return HostRun.Run(part, Sheet, args.Concat(actions).ToArray());
        }
        finally { Directory.SetCurrentDirectory(cwd); }
    }

    static string NcFile(string part, string group)
    {
        return Path.Combine(Path.GetDirectoryName(part), "PostNCPath", "sheet1980996" + group + "7884.nc");
    }

    [Fact]
    public void PostsTheGroupFromItsPathsAndEchoesTheNcFile()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        string output = Run(part, "select:selectObject0_后处理文件名=P1", "toggle25=1");
        string[] nc = File.ReadAllLines(NcFile(part, "P1"));
        Assert.Contains("G3 X90.0 Y50.0 Z-5.0 I0.0 J20.0", nc);
        Assert.Contains("G1 X0.0 Y0.0 Z-12.5 F800.0", nc);
        Assert.Equal(2, nc.Count(l => l == "T1 M06"));
        // the listing window echoes the file after its heading
        Assert.Contains("7890P17884.nc7896" + Environment.NewLine + "%" + Environment.NewLine + "O0001 (P1)", output);
        // datum coordinate systems are hidden before output
        Assert.Equal("1", (string)HostRun.Saved(part).Descendants("csys").Single().Attribute("blanked"));
    }

    [Fact]
    public void RefusesASubgroupWithTwoToolsAndPostsNothing()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        string output = Run(part, "select:selectObject0_后处理文件名=P2");
        Assert.Contains("[Error] 7764: 7778P2B", output);
        Assert.False(Directory.Exists(Path.Combine(Path.GetDirectoryName(part), "PostNCPath")) && Directory.GetFiles(Path.Combine(Path.GetDirectoryName(part), "PostNCPath")).Length > 0);
    }

    [Fact]
    public void AutoCheckStopsAtAGougedPath()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        string output = Run(part, "select:selectObject0_后处理文件名=P2", "toggle16=1");
        Assert.Contains("[Error] 8006: System.Exception: ROUGH2发现碰撞，碰撞数量1请检查", output);
        Assert.DoesNotContain("7778P2B", output);
    }

    [Fact]
    public void ProcessTableNotesComeFromTheGroupsOperations()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        Run(part, "select:selectObject0_后处理文件名=P1", "toggle28=0", "press:button0", "point:0,100,0");
        string[] notes = HostRun.Saved(part).Descendants("sheet").Descendants("note").Select(n => (string)n.Attribute("text")).ToArray();
        Assert.Equal("起始面", notes[0]);
        // the row: tool, its number, spindle speed and feed of the group's operations
        Assert.Contains("D10", notes);
        Assert.Contains("4000", notes);
        Assert.Contains("800", notes);
        // lowest Z read back from the CLSF written for the operations (FIN1 cuts at Z-12.5), and the
        // tool length from it: body top 0 - (-12.5) + 3, rounded up
        Assert.Contains("-12.5", notes);
        Assert.Contains("16", notes);
    }

    [Fact]
    public void SetupSheetStopsAtTheLicenceCheckedJobInfoDialog()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        string output = Run(part, "select:selectObject0_后处理文件名=P1", "toggle12=1");
        Assert.Contains("The type initializer for 'SubDialogHost' threw an exception", output);
        Assert.Contains("LicenseException", output);
        Assert.Empty(HostRun.Saved(part).Descendants("draftingview"));
    }

    [Fact]
    public void RepeatEndsAtTheMissingOffsetLine()
    {
        string part = HostRun.CopySample("sheet1980.prt.xml");
        string output = Run(part, "select:selectObject0_后处理文件名=P1", "toggle23=1", "stringBlock2=T1 M06", "stringBlock=M05", "integerBlock_指令输出格式=3");
        // the work-offset pattern is a hidden string: no line matches it, so no repeated file is made
        Assert.Contains("[Error] 9156: 9328", output);
        Assert.True(File.Exists(NcFile(part, "P1")));
    }
}
