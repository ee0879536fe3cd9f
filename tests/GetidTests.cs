using System;
using Xunit;

/// <summary>Getid, the menu's entry: not activated here, so it prints the activation messages and returns.</summary>
public class GetidTests
{
    [Fact]
    public void NotActivatedPrintsTheMessagesAndMachineIdWithoutLaunchingATool()
    {
        string part = HostRun.CopySample("progroup11.prt.xml");
        string[] lines = HostRun.Run(part, "Getid", "--args", "344").Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(4, lines.Length);
        Assert.Equal("0", lines[0]);
        Assert.Equal(new[] { "18", "82" }, new[] { lines[2], lines[3] });
        // the machine id for activation
        Assert.NotEmpty(lines[1]);
    }
}
