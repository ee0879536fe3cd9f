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
    /// Runs the tool with one postprocessor installed and the current directory in the part's folder:
    /// the NC folder the code falls back to (its settings file is named by a hidden string, so not
    /// found) is a relative path.
    /// </summary>
    static string Run(string part, params string[] actions)
    {
        string cwd = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(Path.GetDirectoryName(part));
        string posts = Path.Combine(HostRun.Dir, "samples", "sheet12_post") + Path.DirectorySeparatorChar;
        try { return HostRun.Run(part, Tool, new[] { "--env", "UGII_CAM_POST_DIR=" + posts }.Concat(actions).ToArray()); }
        finally { Directory.SetCurrentDirectory(cwd); }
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
    public void HidesThePartsCoordinateSystemsBeforeOutput()
    {
        string part = HostRun.CopySample("sheet12.prt.xml");
        Run(part, "--save", "select:selectedNCgroup=O1001", "ok");

        XElement csys = HostRun.Saved(part).Root.Elements("csys").Single();
        Assert.Equal("1", (string)csys.Attribute("blanked"));
    }
}
