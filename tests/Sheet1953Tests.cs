using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// 后处理程式单FORNX1953 from Main through the host. Its settings file is named by a hidden string
/// (UGII_USER_DIR + key 678), so every job ends at the code's own error path when it first reads it.
/// </summary>
public class Sheet1953Tests
{
    [Fact]
    public void PostOutputEndsAtTheHiddenSettingsFileAndWritesNothing()
    {
        string part = HostRun.CopySample("sheet1953.prt.xml");
        string dir = Path.GetDirectoryName(part);
        string output = HostRun.Run(part, "后处理程式单FORNX1953", "--nodes", "P1", "--env", "UGII_USER_DIR=" + dir + Path.DirectorySeparatorChar, "--save");
        // dialogShown_cb (the NC path) and apply_cb (Getmcs) both stop at the missing settings file.
        Assert.Contains("[Error] 716: System.IO.FileNotFoundException", output);
        Assert.Contains("[Error] 8006: System.IO.FileNotFoundException", output);
        Assert.Contains(Path.Combine(dir, "678"), output);
        Assert.DoesNotContain("Main ended with", output);
        // Nothing was posted, and the coordinate systems were not hidden (that step follows Getmcs).
        Assert.DoesNotContain(Directory.GetFiles(dir), f => !f.EndsWith(".prt.xml"));
        Assert.Null(HostRun.Saved(part).Root.Element("csys").Attribute("blanked"));
    }

    [Fact]
    public void ProcessTableButtonEndsAtTheSettingsFileBeforeAnyNote()
    {
        string part = HostRun.CopySample("sheet1953.prt.xml");
        string output = HostRun.Run(part, "后处理程式单FORNX1953", "--nodes", "P2", "press:刷新", "cancel", "--save");
        // getsels -> Getmcs reads the settings file; the table then finds no rows and is not drawn.
        Assert.Contains("at 后处理程式单FORNX1953.getsels", output);
        Assert.Contains("at 后处理程式单FORNX1953.Sheel2D", output);
        Assert.Null(HostRun.Saved(part).Root.Element("drawing"));
    }
}
