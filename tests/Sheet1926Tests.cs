using System;
using Xunit;

/// <summary>后处理程式单FORNX1926: the class and its job-info sub-dialog check the licence in their static constructors.</summary>
public class Sheet1926Tests
{
    [Fact]
    public void Start_MainIsRefusedByTheLicenceCheck()
    {
        string part = HostRun.CopySample("sheet1926.prt.xml");
        string output = HostRun.Run(part, "后处理程式单FORNX1926", "--nodes", "PART1");
        // The static constructor checks the licence of a type named by a metadata token of the
        // original build, which Constants.TokenResolver does not resolve: the check refuses.
        Assert.Contains("Main ended with TypeInitializationException", output);
        Assert.Contains("caused by TypeLoadException: metadata token 33554677", output);
    }

    [Fact]
    public void JobInfoSubDialog_IsLockedTheSameWay()
    {
        DialogArgs args = default(DialogArgs);
        var e = Assert.Throws<TypeInitializationException>(() => ProcessDialog.Show_SubDialog(ref args));
        Assert.IsType<System.ComponentModel.LicenseException>(e.InnerException);
    }
}
