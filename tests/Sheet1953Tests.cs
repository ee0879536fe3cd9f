using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// 后处理程式单FORNX1953 from Main through the host, with its shipped dialogs and the sample user
/// folder (settings file 678, template 6126) as UGII_USER_DIR and as the template folder (variable 652).
/// </summary>
public class Sheet1953Tests
{
    /// <summary>A copy of the sample part in a new folder; returns the folder.</summary>
    static string Copy() { return Path.GetDirectoryName(HostRun.CopySample("sheet1953.prt.xml")) + Path.DirectorySeparatorChar; }

    /// <summary>Runs on the copy in dir.</summary>
    static string Run(string dir, params string[] actions)
    {
        string user = HostRun.CopySampleFolder("user");
        var args = new List<string> { "--env", "UGII_USER_DIR=" + user, "--env", "652=" + user, "--env", "SETTINGS_DIR=" + dir, "--save" };
        args.AddRange(actions);
        return HostRun.Run(dir + "sheet1953.prt.xml", "后处理程式单FORNX1953", args.ToArray());
    }

    static string Saved(string dir) { return File.ReadAllText(dir + "sheet1953.prt.xml"); }

    [Fact]
    public void ChecksPassPostsTheGroupEchoesItAndHidesTheDatumCsys()
    {
        string dir = Copy();
        string output = Run(dir, "--nodes", "P1", "停机确认高度=1", "Toggle01=1");
        // The feed limits are a setting the hidden line pattern does not find: the check warns and goes on.
        Assert.Contains("[Warning] 4882: 8886", output);
        Assert.Contains("7890P178847896", output);
        Assert.Contains("G1 X40.0 Y10.0 Z-8.0", output);
        Assert.Contains("(FINISH D10)", File.ReadAllText(dir + "768996P17884"));
        Assert.Contains("blanked=\"1\"", Saved(dir));
    }

    [Fact]
    public void GougeCheckStopsOutput()
    {
        string dir = Copy();
        string output = Run(dir, "--nodes", "P2", "停机确认高度=1");
        Assert.Contains("[Error] 8006: System.Exception: FACE碰撞1处，程式无法后处理", output);
        Assert.False(File.Exists(dir + "768996P2B7884"));
    }

    [Fact]
    public void GroupWithTwoToolsIsRefused()
    {
        string dir = Copy();
        string output = Run(dir, "--nodes", "P2");
        Assert.Contains("[Error] 7764: 7778P2B", output);
        Assert.False(File.Exists(dir + "768996P2A7884"));
    }

    [Fact]
    public void SubgroupsNumbered9And10PassTheNameCheck()
    {
        string dir = Copy();
        string part = dir + "sheet1953.prt.xml";
        File.WriteAllText(part, File.ReadAllText(part).Replace("\"P2A\"", "\"9A\"").Replace("\"P2B\"", "\"10A\"").Replace(" gouges=\"1\"", ""));
        string output = Run(dir, "--nodes", "P2", "停机确认高度=1");
        // The name check passes without its question; the subgroup with two tools is refused after it.
        Assert.DoesNotContain("[Question] 4882: 7702", output);
        Assert.Contains("[Error] 7764: 777810A", output);
    }

    [Fact]
    public void RepeatEndsAtTheHiddenOffsetPatternAndTheNcFileIsCopied()
    {
        string dir = Copy();
        string output = Run(dir, "--nodes", "P1", "定坐标=1", "文本信息字符=T1 M06", "String2=M05", "Toggle0=1", "输出目录.Path=" + dir.TrimEnd(Path.DirectorySeparatorChar));
        Assert.Contains("[Error] 9156: 9328\n[Error] 7962: 7932", output.Replace("\r", ""));
        Assert.True(File.Exists(dir.TrimEnd(Path.DirectorySeparatorChar) + "996sheet1953/768996P17884"));
    }

    [Fact]
    public void ProcessTableButtonWritesTheNotes()
    {
        string dir = Copy();
        Run(dir, "--nodes", "P1", "press:刷新", "point:0,0,0", "cancel");
        string saved = Saved(dir);
        Assert.Contains("text=\"P1\" origin=\"0 -10 0\"", saved);
        Assert.Contains("text=\"-8.00\"", saved);
    }

    [Fact]
    public void CancelAtTheTextHeightDrawsNoProcessTable()
    {
        string dir = Copy();
        Run(dir, "--nodes", "P1", "press:刷新", "point:0,0,0", "answer:2", "cancel");
        Assert.DoesNotContain("text=\"P1\"", Saved(dir));
    }

    [Fact]
    public void JobInfoDialogThenSetupSheetFromTheTemplateEndsAtTheHiddenTableHeight()
    {
        string dir = Copy();
        string output = Run(dir, "--nodes", "P1", "事故暂停=6116");
        // ProcessDialog2 reads $SETTINGS_DIR\settings.xml (not in this folder: its reader warns).
        Assert.Contains("[Warning] 4882: 4894" + dir + "\\settings.xml", output);
        Assert.Contains("<sheet name=\"P1\" template=", Saved(dir));
        Assert.Contains("FormatException", output);
        Assert.Contains("at 后处理程式单FORNX1953.sheelFist", output);
    }
}
