using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>工件摆正 (workpiece alignment) through the host, on samples/align.prt.xml: a 100 x 40 x 20 block lying turned away from the origin.</summary>
public class AlignTests
{
    /// <summary>The body's box in the saved part, as "x[min,max] y[min,max] z[min,max]" to 3 decimals.</summary>
    static string Box(string part, string body = "BLOCK1")
    {
        XElement b = HostRun.Saved(part).Root.Elements("body").Single(e => (string)e.Attribute("name") == body);
        double[][] pts = b.Descendants("edge").SelectMany(e => new[] { "start", "end" }.Select(a => NXOpen.Model.Doubles((string)e.Attribute(a)))).ToArray();
        return string.Join(" ", "xyz".Select((c, i) => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}[{1:0.000},{2:0.000}]",
            c, pts.Min(p => p[i]) + 0.0, pts.Max(p => p[i]) + 0.0)).Select(s => s.Replace("-0.000", "0.000")));
    }

    static string Point(string part, string name)
    {
        XElement p = HostRun.Saved(part).Root.Elements("point").Single(e => (string)e.Attribute("name") == name);
        return string.Join(" ", NXOpen.Model.Doubles((string)p.Attribute("xyz")).Select(d => (d + 0.0).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture).Replace("-0.000", "0.000")));
    }

    [Fact]
    public void PickingAFaceSquaresTheBodyWithItsTopCentreAtTheOrigin()
    {
        string part = HostRun.CopySample("align.prt.xml");
        HostRun.Run(part, "工件摆正FORNX12", "--save", "select:Face_1=TOP");
        // The picked face's normal is Z, the longest edge X, the face's centre the origin.
        Assert.Equal("x[-50.000,50.000] y[-20.000,20.000] z[-20.000,0.000]", Box(part));
    }

    [Fact]
    public void APointButtonMovesThatBoxPointToTheOriginAndExtraObjectsMoveAlong()
    {
        string part = HostRun.CopySample("align.prt.xml");
        HostRun.Run(part, "工件摆正FORNX11", "--save", "select:selectNXObject1=P1", "select:faceCollector1=TOP", "press:摆正");
        Assert.Equal("x[0.000,100.000] y[0.000,40.000] z[-20.000,0.000]", Box(part));
        Assert.Equal("100.000 40.000 10.000", Point(part, "P1"));
    }

    [Fact]
    public void TheRotateButtonTurnsTheBodyAQuarterTurnAboutZ()
    {
        string part = HostRun.CopySample("align.prt.xml");
        HostRun.Run(part, "工件摆正FORNX12", "--save", "select:Face_1=TOP", "press:BUT4");
        Assert.Equal("x[-20.000,20.000] y[-50.000,50.000] z[-20.000,0.000]", Box(part));
    }

    [Fact]
    public void ButtonsBeforeAFacePickMoveNothingAndOkReportsTheMissingBody()
    {
        string part = HostRun.CopySample("align.prt.xml");
        string before = Box(part);
        string output = HostRun.Run(part, "工件摆正FORNX11", "--save", "press:摆正", "press:确定坐标方向", "ok");
        Assert.Equal(before, Box(part));
        Assert.Contains("[Error] Block Styler: System.NullReferenceException", output);
    }

    [Theory]
    [InlineData("工件摆正FORNX11", "faceCollector1")]
    [InlineData("工件摆正FORNX12", "Face_1")]
    [InlineData("工件摆正FORNX1872", "5338")]
    public void InAnAssemblyThePickWaveLinksTheComponentsBodyNamedByItsAttributeAndSquaresTheLink(string tool, string faceBlock)
    {
        // The component whose attribute titled 5574 (hidden) holds the picked body's name is linked.
        string part = HostRun.CopySampleFolder("alignasm") + "alignasm.prt.xml";
        HostRun.Run(part, tool, "--save", "select:" + faceBlock + "=TOP");
        Assert.Equal("LINKED_BODY(1)", (string)HostRun.Saved(part).Root.Elements("body").Single(e => (string)e.Attribute("name") == "WORKPIECE").Attribute("feature"));
        Assert.Equal("x[-50.000,50.000] y[-20.000,20.000] z[-20.000,0.000]", Box(part, "WORKPIECE"));
    }

    [Theory]
    [InlineData("工件摆正FORNX11", "faceCollector1")]
    [InlineData("工件摆正FORNX12", "Face_1")]
    [InlineData("工件摆正FORNX1872", "5338")]
    public void InAnAssemblyWhoseComponentHasNoNameAttributeThePickedBodyIsSquaredAsItIs(string tool, string faceBlock)
    {
        string part = HostRun.CopySampleFolder("alignasm") + "alignasm.prt.xml";
        XDocument doc = HostRun.Saved(part);
        doc.Descendants("attribute").Remove();
        doc.Save(part);
        HostRun.Run(part, tool, "--save", "select:" + faceBlock + "=TOP");
        Assert.Equal("x[-50.000,50.000] y[0.000,0.000] z[0.000,0.000]", Box(part));
    }

    [Fact]
    public void FORNX1872SquaresTurnsAndMovesACornerToTheOriginWithItsHiddenNamedDialog()
    {
        string part = HostRun.CopySample("align.prt.xml");
        HostRun.Run(part, "工件摆正FORNX1872", "--save", "select:1804=P1", "select:5338=TOP", "press:5406", "press:5366");
        Assert.Equal("x[0.000,40.000] y[0.000,100.000] z[-20.000,0.000]", Box(part));
        Assert.Equal("40.000 0.000 10.000", Point(part, "P1"));
    }

    [Fact]
    public void FORNX1953IsRefusedByTheLicenceCheckInItsStaticConstructor()
    {
        string output = HostRun.Run(HostRun.CopySample("align.prt.xml"), "工件摆正FORNX1953");
        Assert.Contains("Main ended with TypeInitializationException", output);
    }
}
