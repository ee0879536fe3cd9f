using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>程序组FORNX1926, 打开部件文件夹 and 打开NC文件夹 (issue 2), each from its Main through the host.</summary>
public class SmallToolsTests
{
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
