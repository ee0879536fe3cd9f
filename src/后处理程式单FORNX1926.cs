/*
 * Runs an NX Open BlockStyler dialog for CAM work. Main builds the dialog object and shows it,
 * then reads the public result fields (passed, mydone, togg08value, style) to decide whether to
 * open a second dialog through ProcessDialog before calling ApplyDialog. initialize_cb binds each
 * BlockStyler block to a field by looking up its name from the top block, so those fields can only
 * be used after that callback has run. Static fields hold the NX session handles shared by every
 * instance, and Dispose releases the dialog and resumes journaling. Exceptions in Main, Show and
 * initialize_cb are shown in an NX error message box instead of being passed on.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using NXOpen;
using NXOpen.UF;


[global::System.ComponentModel.LicenseProviderAttribute(typeof(Licensing.AppLicenseProvider))]
public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// The session-wide NX handles are static, so the static Main and every instance share one set.
    /// Print needs listingWindow, Dispose needs session, and the error paths need UserInterface.
    /// </summary>
    private static Session session;
    private static UFSession UfSession;
    private static Part workPart;
    private static NXOpen.CAM.CAMSetup CamSetup;
    private static UI UserInterface;
    private static ListingWindow listingWindow;
    private string Title;
    /// <summary>
    /// This is the BlockStyler dialog itself; the block fields below stay null until initialize_cb
    /// finds them under its top block.
    /// </summary>
    private NXOpen.BlockStyler.BlockDialog BlockDialog;
    private NXOpen.BlockStyler.Group MainGroup;
    private NXOpen.BlockStyler.ListBox OperationList;
    private NXOpen.BlockStyler.Group OptionsGroup;
    private NXOpen.BlockStyler.SelectObject GeometrySelector;
    private NXOpen.BlockStyler.StringBlock InfoText;
    private NXOpen.BlockStyler.StringBlock PathText;
    private NXOpen.BlockStyler.Separator TopSeparator;
    private NXOpen.BlockStyler.Separator BottomSeparator;
    private NXOpen.BlockStyler.Group SettingsGroup;
    private NXOpen.BlockStyler.FolderSelection OutputFolder;
    private NXOpen.BlockStyler.Group ToggleGroup;
    private NXOpen.BlockStyler.Toggle ToggleFirst;
    private NXOpen.BlockStyler.Toggle ToggleSecond;
    private NXOpen.BlockStyler.Toggle OptionToggle;
    private NXOpen.BlockStyler.Toggle OutputToggle;
    private NXOpen.BlockStyler.Toggle GroupSplitToggle;
    private NXOpen.BlockStyler.Toggle ToggleSixth;
    private NXOpen.BlockStyler.Toggle ToggleSeventh;
    private NXOpen.BlockStyler.Toggle OperationToggle;
    private NXOpen.BlockStyler.Toggle ToggleNinth;
    private NXOpen.BlockStyler.Toggle ToggleTenth;
    private NXOpen.BlockStyler.Enumeration SortMode;
    private NXOpen.BlockStyler.Button SubDialogButton;
    private NXOpen.BlockStyler.Toggle ToggleEleventh;
    private NXOpen.BlockStyler.Toggle ChildToggle;
    private NXOpen.BlockStyler.Toggle ApplyToggle;
    private NXOpen.BlockStyler.Toggle ToggleFourteenth;
    private NXOpen.BlockStyler.IntegerBlock Spacing;
    private NXOpen.BlockStyler.Enumeration OutputFormat;
    private NXOpen.BlockStyler.StringBlock FileNameText;
    private NXOpen.BlockStyler.StringBlock StatusText;
    private Dictionary<string, double> KeyWidths;
    /// <summary>
    /// These public selection lists are not filled anywhere in this class body; they hold groups,
    /// operation arrays and NC groups for whichever code populates them.
    /// </summary>
    public System.Collections.Generic.List<NXOpen.CAM.NCGroup> selobjs;
    public System.Collections.Generic.List<NXOpen.CAM.CAMObject[]> selopers;
    public System.Collections.Generic.List<NXOpen.CAM.NCGroup> selgroups;
    public NXOpen.CAM.CAMObject keygroup;
    /// <summary>
    /// Main reads togg08value, passed, mydone and style after the dialog closes to choose the apply
    /// path.
    /// </summary>
    public bool togg08value;
    public bool passed;
    /// <summary>
    /// Maps each orientation geometry to its list of OrientGroup entries.
    /// </summary>
    public Dictionary<NXOpen.CAM.OrientGeometry, System.Collections.Generic.List<OrientGroup>> seeldic;
    /// <summary>
    /// Maps each NC group to an array of NC groups.
    /// </summary>
    public Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]> selgroupdic;
    private string ConfigFile;
    private string ConfigKey;
    private bool IsDirty;
    public bool mydone;
    public string style;
    public double PageYmin;
    /// <summary>
    /// This is a static slot for a dialog instance, and it starts as null.
    /// </summary>
    static 后处理程式单FORNX1926 Instance = null;
    /// <summary>
    /// Binds a native entry in libugui.dll that plays back a macro file, passing the path as an
    /// ANSI string with the C calling convention.
    /// </summary>
    [DllImport("libugui.dll", EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    private static extern void PlaybackMacro(string macroFile);
    public static void Main()
    {
        后处理程式单FORNX1926 dialog = null;
        try
        {
            dialog = new 后处理程式单FORNX1926();
            // This call blocks until the dialog is closed, and the result fields are read only
            // after it returns.
            ShowDialog(dialog);
            // When passed is false, neither branch runs and nothing is applied.
            if (dialog.passed)
            {
                // The sub-dialog path needs mydone and togg08value to be true and style to differ
                // from string table entry 6160. For example, with both flags true and any other
                // style, Show_SubDialog runs and then ApplyDialog runs.
                bool showSubDialog = dialog.mydone && dialog.togg08value && dialog.style != (string)LookupString(6160);
                if (showSubDialog)
                {
                    DialogArgs args = default(DialogArgs);
                    ProcessDialog.Show_SubDialog(ref args);
                    // style is written after the sub-dialog returns, so the dialog's style
                    // replaces whatever the sub-dialog left in that member.
                    args.style = dialog.style;
                    ApplyDialog(dialog, args);
                }
                else
                {
                    // The direct path uses the same flags, but style must equal entry 6160 read
                    // through cCl7oumwfb. ApplyDialog then gets default args with only style set.
                    // If either flag is false, nothing is applied.
                    bool applyDirectly = dialog.mydone && dialog.togg08value && dialog.style == (string)Resources2.StringTable.cCl7oumwfb(6160);
                    if (applyDirectly)
                    {
                        DialogArgs args = default(DialogArgs);
                        args.style = dialog.style;
                        ApplyDialog(dialog, args);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ((NXMessageBox)GetNXMessageBox(UserInterface)).Show((string)LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // This runs on both success and failure, so the dialog object is disposed even when
            // showing or applying throws.
            if (dialog != null)
                DisposeDialog(dialog);
            dialog = null;
        }
    }
    public static int GetUnloadOption(string arg)
    {
        // Explicitly tells NX to keep the library loaded until it is unloaded on request, rather
        // than right after Main returns.
        return Convert.ToInt32(Session.LibraryUnloadOption.Explicitly);
    }
    /// <summary>
    /// NX calls this on unload; the try block holds no work, so nothing is released here.
    /// </summary>
    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (Exception ex)
        {
            ShowMessageBox(GetNXMessageBox(UserInterface), Resources2.StringTable.cCl7oumwfb(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            // This blocks until the user closes the dialog, and any failure is shown as an error
            // message and then swallowed.
            BlockDialog.Show();
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show((string)LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        // It returns 0 whatever happened, so the result does not tell callers whether showing
        // failed.
        return 0;
    }
    public void Dispose()
    {
        // Journal pausing is switched off before the dialog is released.
        SetPauseJournal(session.JournalManager, false);
        if (BlockDialog != null)
        {
            DisposeObject2(BlockDialog);
            // Nulling the field makes a second Dispose call skip the disposal step.
            BlockDialog = null;
        }
    }
    public void Print(string nxString)
    {
        // The listing window is opened on first use, so every line is written to an open window.
        if (!listingWindow.IsOpen)
            listingWindow.Open();
        WriteListingLine(listingWindow, nxString);
    }
    public void initialize_cb()
    {
        try
        {
            // Each lookup finds a block by a name from the string table and casts it to the
            // field's type. A missing block or a wrong type throws and jumps to the catch, leaving
            // every later field in this list null.
            MainGroup = (NXOpen.BlockStyler.Group)FindBlock13(GetTopBlock(BlockDialog), LookupString(792));
            OperationList = (NXOpen.BlockStyler.ListBox)FindBlock13(GetTopBlock(BlockDialog), LookupString(808));
            OptionsGroup = (NXOpen.BlockStyler.Group)FindBlock13(GetTopBlock(BlockDialog), LookupString(2728));
            GeometrySelector = (NXOpen.BlockStyler.SelectObject)BlockDialog.TopBlock.FindBlock((string)LookupString(1804));
            InfoText = (NXOpen.BlockStyler.StringBlock)FindBlock13(BlockDialog.TopBlock, LookupString(968));
            PathText = (NXOpen.BlockStyler.StringBlock)FindBlock13(GetTopBlock(BlockDialog), LookupString(1858));
            TopSeparator = (NXOpen.BlockStyler.Separator)FindBlock13(GetTopBlock(BlockDialog), LookupString(5702));
            BottomSeparator = (NXOpen.BlockStyler.Separator)FindBlock13(BlockDialog.TopBlock, LookupString(5726));
            OutputToggle = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), Resources2.StringTable.cCl7oumwfb(888));
            GroupSplitToggle = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), LookupString(5752));
            ToggleFirst = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), Resources2.StringTable.cCl7oumwfb(830));
            OutputFolder = (NXOpen.BlockStyler.FolderSelection)FindBlock13(GetTopBlock(BlockDialog), Resources2.StringTable.cCl7oumwfb(908));
            ToggleGroup = (NXOpen.BlockStyler.Group)FindBlock13(BlockDialog.TopBlock, LookupString(5774));
            ToggleSecond = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), LookupString(848));
            ToggleSixth = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), Resources2.StringTable.cCl7oumwfb(5790));
            SettingsGroup = (NXOpen.BlockStyler.Group)FindBlock13(GetTopBlock(BlockDialog), LookupString(5810));
            OptionToggle = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), LookupString(868));
            OperationToggle = (NXOpen.BlockStyler.Toggle)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(BlockDialog)).FindBlock((string)LookupString(5826));
            ToggleSeventh = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), LookupString(5846));
            ToggleNinth = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), Resources2.StringTable.cCl7oumwfb(5866));
            ToggleTenth = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), Resources2.StringTable.cCl7oumwfb(5886));
            SortMode = (NXOpen.BlockStyler.Enumeration)FindBlock13(GetTopBlock(BlockDialog), LookupString(1842));
            SubDialogButton = (NXOpen.BlockStyler.Button)FindBlock13(GetTopBlock(BlockDialog), LookupString(2690));
            ToggleEleventh = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), LookupString(5906));
            ChildToggle = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), LookupString(5926));
            ApplyToggle = (NXOpen.BlockStyler.Toggle)FindBlock13(BlockDialog.TopBlock, Resources2.StringTable.cCl7oumwfb(5948));
            ToggleFourteenth = (NXOpen.BlockStyler.Toggle)FindBlock13(GetTopBlock(BlockDialog), LookupString(5970));
            Spacing = (NXOpen.BlockStyler.IntegerBlock)FindBlock13(BlockDialog.TopBlock, LookupString(1878));
            OutputFormat = (NXOpen.BlockStyler.Enumeration)FindBlock13(GetTopBlock(BlockDialog), LookupString(1828));
            FileNameText = (NXOpen.BlockStyler.StringBlock)FindBlock13(GetTopBlock(BlockDialog), LookupString(5992));
            StatusText = (NXOpen.BlockStyler.StringBlock)FindBlock13(GetTopBlock(BlockDialog), LookupString(6012));
            // Adds a selection filter to GeometrySelector. Because it is the last step, it is
            // skipped if any lookup above threw.
            AddSelectFilter(GeometrySelector, 121, 160, -1);
        }
        catch (Exception ex)
        {
            // The error is reported but not rethrown, so initialize_cb returns normally with some
            // fields possibly unbound.
            ShowMessageBox(GetNXMessageBox(UserInterface), LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
}
