using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using NXOpen;
using NXOpen.CAM;
using Xunit;
using Path = System.IO.Path;

/// <summary>后处理程式单FORNX1872 (issue 7): the start through the host, and the work methods behind the dialog.</summary>
public class Sheet1872Tests : IDisposable
{
    const string Tool = "后处理程式单FORNX1872";
    readonly string cwd = Environment.CurrentDirectory;

    public void Dispose()
    {
        Environment.CurrentDirectory = cwd;
        Host.Out = Console.Out;
    }

    static void Set(object sheet, string field, object value)
    {
        typeof(后处理程式单FORNX1872).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(sheet, value);
    }

    /// <summary>
    /// The tool on the sample part as far as its constructor gets: it runs to the dialog named by a
    /// hidden string, which stops it; the test then gives it what the rest of the constructor sets
    /// (the work folder and settings file, under the part's folder here, and the NX selection).
    /// The current folder is the part's, where the relative output paths of hidden names go.
    /// </summary>
    static 后处理程式单FORNX1872 Open(string part, StringWriter output, params string[] selected)
    {
        Host.Reset();
        Host.Out = output;
        Host.PluginDirectory = HostRun.Dir;
        Session.GetSession().Parts.OpenWork(part);
        string dir = Path.GetDirectoryName(part) + Path.DirectorySeparatorChar;
        Environment.CurrentDirectory = dir;
        var sheet = (后处理程式单FORNX1872)FormatterServices.GetUninitializedObject(typeof(后处理程式单FORNX1872));
        var ex = Assert.Throws<TargetInvocationException>(() => typeof(后处理程式单FORNX1872).GetConstructor(Type.EmptyTypes).Invoke(sheet, null));
        Assert.Contains("Dialog file not found: 5660", ex.InnerException.Message);
        File.WriteAllText(dir + "settings", "settings\n");
        Set(sheet, "OutputFilePath", dir + "work" + Path.DirectorySeparatorChar);
        Set(sheet, "ConfigPath", dir + "settings");
        Set(sheet, "selobjs", selected.Select(n => NXOpen.BlockStyler.HostSelection.ByName(n)).ToList());
        return sheet;
    }

    /// <summary>The dialog's blocks the methods read (their ids are hidden strings): blocks of a small dialog of the test's own.</summary>
    static void Blocks(后处理程式单FORNX1872 sheet, string part, params string[] blocks)
    {
        string dlx = Path.Combine(Path.GetDirectoryName(part), "blocks.dlx");
        File.WriteAllText(dlx, "<dialog>" + string.Concat(blocks.Select(b => b.Split(new[] { '=' }, 3)).Select(b =>
            "<block id=\"" + b[0] + "\" type=\"" + b[1] + "\" " + b[2] + "/>")) + "</dialog>");
        NXOpen.BlockStyler.CompositeBlock top = UI.GetUI().CreateDialog(dlx).TopBlock;
        foreach (string b in blocks) Set(sheet, b.Split('=')[0], top.FindBlock(b.Split('=')[0]));
    }

    static CAMObject[] Opers(后处理程式单FORNX1872 sheet, string group)
    {
        CAMObject[] opers, groups;
        sheet.CycNcMembers(Session.GetSession().Parts.Work.CAMSetup.CAMGroupCollection.FindObject(group), out opers, out groups);
        return opers;
    }

    [Fact]
    public void Start_RunsMainThroughTheHost_UntilTheHiddenDialogNameStopsIt()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        string shown = HostRun.Run(part, Tool, "--nodes", "SHEET1872");
        Assert.Contains("[Error] 716: NXOpen.NXException: Dialog file not found: 5660", shown);
        Assert.Contains("后处理程式单FORNX1872..ctor", shown);
    }

    [Fact]
    public void PartSettingsDialog_IsRefusedByTheLicenceCheck()
    {
        DialogParams settings = default(DialogParams);
        Assert.Throws<TypeInitializationException>(() => PartSettingsDialog.Show_SubDialog(ref settings));
    }

    [Fact]
    public void CycNcOper_GathersTimeFeedsStockAndTheLowestZOfTheClsf()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        后处理程式单FORNX1872 sheet = Open(part, new StringWriter());

        double speed, feed, time;
        double? minz, ps, fs;
        string method, note, cujin;
        bool cutcom;
        int feanum;
        Assert.True(sheet.CycNcOper(Opers(sheet, "GR1"), 0, out speed, out feed, out minz, out ps, out fs, out time, out method, out cutcom, out note, out feanum, out cujin));
        Assert.Equal(4.0, time, 6);                  // ROUGH_D10 and FLOOR_D10
        Assert.Equal(-8.0, minz.Value, 6);           // the lowest Z (third GOTO field) of the two paths' CLSF
        Assert.Equal(3500, speed);                   // the last operation's speed, feed and stock
        Assert.Equal(800, feed);
        Assert.Equal(0.0, ps.Value, 6);
        Assert.Equal("D10", method);
        Assert.True(cutcom);                         // ROUGH_D10 has cutter compensation
        Assert.Equal("ROUGH ALL", note);
    }

    [Fact]
    public void Apply_AlignsTheWcsToTheMcs_BlanksTheOtherCsys_AndSavesTheWcs()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        var output = new StringWriter();
        后处理程式单FORNX1872 sheet = Open(part, output, "SHEET1872");
        Blocks(sheet, part, "replaceExisting=Toggle=Value=\"0\"", "includeToggle=Toggle=Value=\"0\"", "reverseToggle=Toggle=Value=\"0\"",
            "addFooterToggle=Toggle=Value=\"0\"", "sameAsToggle=Toggle=Value=\"0\"", "includeCommentsToggle=Toggle=Value=\"0\"",
            "listBox=ListBox=ListItems=\"MILL_3_AXIS\" SelectedItems=\"MILL_3_AXIS\"");

        // With comment output off, apply ends after the checks and the WCS work: nothing is posted.
        Assert.True(sheet.apply_cb() == 0, output.ToString());
        Assert.True(sheet.mydone);
        Part work = Session.GetSession().Parts.Work;
        Assert.Equal(new Point3d(100, 50, 20).ToString(), work.WCS.CoordinateSystem.Origin.ToString());
        Assert.Equal(-1.0, work.WCS.CoordinateSystem.Orientation.Element.Yx, 6);
        CoordinateSystem[] csys = work.CoordinateSystems.ToArray();
        // The visible CSYS_TOP is blanked, not deleted: the pattern of those to delete is a hidden string.
        Assert.True(csys.Single(c => c.Name == "CSYS_TOP").IsBlanked);
        // The WCS is saved as a new coordinate system at the MCS.
        Assert.Equal(new Point3d(100, 50, 20).ToString(), csys.Single(c => c.Name.StartsWith("WCS_")).Origin.ToString());
        // Each sub-group is gathered with its operations' values, after a header entry for the selected group.
        Assert.Equal(new[] { "SHEET1872", "GR1", "GR2" }, sheet.ghseelgroups.Select(g => g.group.Name));
        Assert.Equal(0.4, sheet.ghseelgroups[2].time, 6);
        Assert.DoesNotContain("[Error]", output.ToString());
    }

    [Fact]
    public void Apply_PostsTheSelectedGroupToAnNcFile_AndEchoesIt()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        var output = new StringWriter();
        后处理程式单FORNX1872 sheet = Open(part, output, "SHEET1872");
        Blocks(sheet, part, "replaceExisting=Toggle=Value=\"0\"", "includeToggle=Toggle=Value=\"0\"", "reverseToggle=Toggle=Value=\"0\"",
            "addFooterToggle=Toggle=Value=\"0\"", "sameAsToggle=Toggle=Value=\"0\"", "includeCommentsToggle=Toggle=Value=\"1\"",
            "addHeaderToggle=Toggle=Value=\"1\"", "includeSubfolders=Toggle=Value=\"0\"", "commentBlock=String=Value=\".nc\"",
            "listBox=ListBox=ListItems=\"MILL_3_AXIS\" SelectedItems=\"MILL_3_AXIS\"");

        Assert.True(sheet.apply_cb() == 0, output.ToString());
        // The NC folder is named by hidden strings: the file goes under that relative name in the current folder.
        string nc = Directory.GetFiles(Path.GetDirectoryName(part), "*SHEET1872*.nc").Single();
        Assert.Contains("O0001 (SHEET1872)", File.ReadAllText(nc));
        Assert.Contains("(POST MILL_3_AXIS)", output.ToString());
        Assert.Contains("(CHAMFER_D10 D10)", output.ToString());
    }

    [Fact]
    public void Apply_CopiesTheNcToTheChosenFolder_WhileAUsbDriveCheckEndsAtWmi()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        string target = Path.Combine(Path.GetDirectoryName(part), "out");
        Directory.CreateDirectory(target);
        var output = new StringWriter();
        后处理程式单FORNX1872 sheet = Open(part, output, "SHEET1872");
        string[] blocks = { "replaceExisting=Toggle=Value=\"0\"", "includeToggle=Toggle=Value=\"0\"", "reverseToggle=Toggle=Value=\"0\"",
            "addFooterToggle=Toggle=Value=\"0\"", "sameAsToggle=Toggle=Value=\"0\"", "includeCommentsToggle=Toggle=Value=\"1\"",
            "addHeaderToggle=Toggle=Value=\"0\"", "includeSubfolders=Toggle=Value=\"1\"", "commentBlock=String=Value=\".nc\"",
            "listBox=ListBox=ListItems=\"MILL_3_AXIS\" SelectedItems=\"MILL_3_AXIS\"", "folderSelector=FolderSelection=Path=\"" + target + "\"" };
        Blocks(sheet, part, blocks);

        // A folder that is no drive root gets the NC in a folder named after the part; the separator
        // is a hidden string, so that folder is the chosen one's name, the key and the part name.
        Assert.True(sheet.apply_cb() == 0, output.ToString());
        string copied = Directory.GetDirectories(Path.GetDirectoryName(part), "out*").Single(d => d != target);
        Assert.EndsWith("sheet1872", copied);
        Assert.Single(Directory.GetFiles(copied, "*SHEET1872*.nc"));

        // A drive root that is not removable is looked up among the optical drives through WMI,
        // which Mono does not implement: apply shows the failure and stays open.
        blocks[blocks.Length - 1] = "folderSelector=FolderSelection=Path=\"E:\\NC\"";
        Blocks(sheet, part, blocks);
        Assert.Equal(1, sheet.apply_cb());
        Assert.Contains("NotImplementedException", output.ToString());
        Assert.Contains("GetListDisk", output.ToString());
    }

    [Fact]
    public void NcRepeatAndJoin_RunOnPostedNc_UntilTheirHiddenPatterns()
    {
        string part = HostRun.CopySample("sheet1872.prt.xml");
        var output = new StringWriter();
        后处理程式单FORNX1872 sheet = Open(part, output);
        string nc = Path.Combine(Path.GetDirectoryName(part), "GR1.nc");
        Session.GetSession().Parts.Work.CAMSetup.PostprocessWithSetting(Opers(sheet, "GR1"), "MILL_3_AXIS", nc,
            CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
        Blocks(sheet, part, "includeToolsToggle=Toggle=Value=\"0\"", "includeTimeToggle=Toggle=Value=\"0\"", "commentBlock=String=Value=\".nc\"");

        // The repeat splits the NC into head, body and tail at the start and end lines, then needs
        // the body's marker line, whose pattern is a hidden string: it stops there.
        Assert.Equal(1, sheet.ChuanChengXu(nc, "O0001", "M30", 2, 0));
        Assert.Contains("9328", output.ToString());
        Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(part), "work", "9024")));

        // The join reads each group's repeated NC (named with hidden separators): there is none.
        Assert.Throws<FileNotFoundException>(() => sheet.LianChengXu("SHEET1872", new[] { nc }, "O0001", "M30"));
    }
}
