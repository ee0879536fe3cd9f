/*
 * Runs an NX BlockStyler dialog for posting CAM groups and, optionally, producing a program sheet.
 * Main builds the dialog object. Its constructor stores the session, work part, CAM setup and UI
 * in static fields, loads the layout, registers the callbacks and reads the saved style. Show runs
 * the dialog, and initialize_cb binds each named block to a typed field. After the dialog closes,
 * Main checks flags on the same object, may collect job info, and passes the combined data to
 * apply. Dispose runs in a finally block.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Management;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// Binds a native export of the NX UI library by its exact decorated name. The path string is
    /// marshalled as ANSI and called with the cdecl convention.
    /// </summary>
    [DllImport("libugui.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z")]
    private static extern void MacroPlaybackFromUsertool(string macroPath);

    public static void Main()
    {
        // Declared outside the try so the finally block can reach it. If the constructor throws,
        // it stays null, nothing is disposed, and the catch shows the error.
        后处理程式单FORNX12 dialog = null;
        try
        {
            dialog = new 后处理程式单FORNX12();
            dialog.Show();
            // As in the other versions, the job-info dialog comes after the program-sheet dialog
            // closes, and only for a finished run with the sheet option on; its answers and the
            // chosen style then make the sheet.
            if (dialog.passed && dialog.mydone && dialog.togg08value)
            {
                // Starts at the type's default value and may be filled by Show_SubDialog through
                // ref. style is assigned afterwards, so the choice from the main dialog is what
                // reaches apply.
                DialogData data = default(DialogData);
                // For the one style named by this resource string, the job-info dialog is skipped
                // and apply receives data with only style set here.
                if (dialog.style != Resources2.StringTable.GetString(6160))
                {
                    imformation.Show_SubDialog(ref data);
                }
                data.style = dialog.style;
                dialog.apply(data);
            }
        }
        catch (Exception ex)
        {
            // Catches errors from construction or apply. Errors raised while the dialog runs are
            // caught inside Show and never arrive here.
            theUI.NXMessageBox.Show("Error", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (dialog != null)
                dialog.Dispose();
            dialog = null;
        }
    }

    public static int GetUnloadOption(string arg)
    {
        //Unloads the image immediately after execution within NX
        return (int)NXOpen.Session.LibraryUnloadOption.Immediately;
    }

    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Error", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// These handles are static, so every instance shares them and each constructor call overwrites
    /// them.
    /// </summary>
    private static NXOpen.Session NxSession;
    private static UFSession UfSession;
    private static NXOpen.Part workPart;
    private static NXOpen.CAM.CAMSetup CamSetup;

    private static UI theUI;
    private static ListingWindow ListingWindow;
    string OutputText = null;
    Dictionary<String, double> ColumnWidths = null;
    public List<NXOpen.CAM.NCGroup> selobjs;
    public List<NXOpen.CAM.CAMObject[]> selopers;
    public List<NXOpen.CAM.NCGroup> selgroups;
    public NXOpen.CAM.CAMObject keygroup;
    /// <summary>
    /// Main tests togg08value, passed and mydone after the dialog closes, and all three must be
    /// true before the sheet step runs. The constructor sets passed true at its end and mydone
    /// false.
    /// </summary>
    public bool togg08value = false;
    public bool passed = false;
    /// <summary>
    /// The constructor creates both maps empty. seeldic keys lists of toolpath groups by an
    /// orientation geometry, and selgroupdic maps one NC group to an array of groups.
    /// </summary>
    public Dictionary<OrientGeometry, List<ToolpathGroup>> seeldic = null;
    public Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]> selgroupdic = null;
    string lastFilterText = null;
    string ConfigPath = null;
    bool isSheetSelected = false;
    public bool mydone = false;
    public string style = null;
    public double PageYmin = 0;
    private static 后处理程式单FORNX12 instance;
    /// <summary>
    /// Block fields stay null until initialize_cb binds them by block name, so the constructor
    /// can't use them.
    /// </summary>
    private NXOpen.BlockStyler.BlockDialog BlockDialog;
    private NXOpen.BlockStyler.Group MainGroup;
    private NXOpen.BlockStyler.ListBox PostList;
    private NXOpen.BlockStyler.Group OptionsGroup;
    private NXOpen.BlockStyler.SelectObject GroupSelector;
    private NXOpen.BlockStyler.StringBlock NcFolderText;
    private NXOpen.BlockStyler.StringBlock ExtensionText;
    private NXOpen.BlockStyler.Separator instructionSeparator;
    private NXOpen.BlockStyler.Separator mainSeparator;
    private NXOpen.BlockStyler.Group OutputGroup;
    private NXOpen.BlockStyler.FolderSelection OutputFolder;
    private NXOpen.BlockStyler.Group AdvancedGroup;
    private NXOpen.BlockStyler.Toggle CopyToFolder;
    private NXOpen.BlockStyler.Toggle EchoNc;
    private NXOpen.BlockStyler.Toggle RepeatNc;
    private NXOpen.BlockStyler.Toggle PostSubgroups;
    private NXOpen.BlockStyler.Toggle PostGroupFile;
    private NXOpen.BlockStyler.Toggle CheckFeedLimits;
    private NXOpen.BlockStyler.Toggle RunChecks;
    private NXOpen.BlockStyler.Toggle JoinNc;
    private NXOpen.BlockStyler.Toggle CheckToolNumbers;
    private NXOpen.BlockStyler.Toggle MakeSheet;
    private NXOpen.BlockStyler.Enumeration StyleChoice;
    private NXOpen.BlockStyler.Button RunButton;
    private NXOpen.BlockStyler.Toggle PostNc;
    private NXOpen.BlockStyler.Toggle UseDrawingNames;
    private NXOpen.BlockStyler.Toggle UseSpindleNames;
    private NXOpen.BlockStyler.Toggle CopyPartFile;
    private NXOpen.BlockStyler.IntegerBlock RepeatCount;
    private NXOpen.BlockStyler.Enumeration RepeatMode;
    private NXOpen.BlockStyler.StringBlock StartMarkerText;
    private NXOpen.BlockStyler.StringBlock EndMarkerText;

    public 后处理程式单FORNX12()
    {
        try
        {
            // If Work is null, reading CAMSetup throws and the exception leaves the constructor,
            // so Main never shows the dialog.
            NxSession = NXOpen.Session.GetSession();
            UfSession = UFSession.GetUFSession();
            workPart = NxSession.Parts.Work;
            CamSetup = workPart.CAMSetup;
            theUI = UI.GetUI();
            ListingWindow = NxSession.ListingWindow;

            seeldic = new Dictionary<OrientGeometry, List<ToolpathGroup>>();

            // Every block name looked up in initialize_cb must exist in this layout.
            BlockDialog = theUI.CreateDialog("后处理程式单FORNX12.dlx");
            // Every callback is registered before Show, which runs them.
            BlockDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
            BlockDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(OkCallback));
            BlockDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
            BlockDialog.AddFilterHandler(new NXOpen.BlockStyler.BlockDialog.Filter(filter_cb));
            BlockDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
            BlockDialog.AddDialogShownHandler(new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));

            // The collections are created before Show, so callbacks that run during Show find them
            // non-null.
            ColumnWidths = new Dictionary<string, double>();
            selobjs = new List<NXOpen.CAM.NCGroup>();
            selopers = new List<NXOpen.CAM.CAMObject[]>();
            selgroups = new List<NXOpen.CAM.NCGroup>();
            selgroupdic = new Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]>();

            // The work files of the NC repeat and join and the settings file sit under one
            // environment folder, as in the job-info dialog.
            string rootPath = NxSession.GetEnvironmentVariableValue(Resources2.StringTable.GetString(652));
            // Uses plain concatenation with no separator inserted, so rootPath and each resource
            // string together must form the full path.
            lastFilterText = rootPath + Resources2.StringTable.GetString(1670);
            ConfigPath = rootPath + Resources2.StringTable.GetString(678);
            mydone = false;
            // Get_set assigns style through its out parameter, given the settings path and a key.
            // Main later compares style with a resource string to decide whether the job-info
            // dialog appears.
            Get_set(ConfigPath, Resources2.StringTable.GetString(5684), out style);
            // Reached only after every step above has succeeded. Any earlier failure is rethrown
            // to Main, which then never reads this flag.
            passed = true;
            PageYmin = 0;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            // Returns only when the dialog closes. The registered callbacks run before that.
            BlockDialog.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Error", NXMessageBox.DialogType.Error, ex.ToString());
        }
        // Always returns 0, including after a caught error, and Main does not read the value.
        return 0;
    }

    public void Dispose()
    {
        if (BlockDialog != null)
        {
            // Nulling the field makes a second Dispose call do nothing.
            BlockDialog.Dispose();
            BlockDialog = null;
        }
    }

    public void Print(string nxString)
    {
        // Opens the listing window only when it is closed, then appends the text as one line.
        if (!ListingWindow.IsOpen)
            ListingWindow.Open();
        ListingWindow.WriteLine(nxString);
    }

    //=============================================回调
    public void initialize_cb()
    {

        try
        {

            // Each block is cast to the type the layout should hold. A wrong type throws
            // InvalidCastException, the catch shows it, and every field after that lookup stays
            // null.
            MainGroup = (NXOpen.BlockStyler.Group)BlockDialog.TopBlock.FindBlock("Group04");
            PostList = (NXOpen.BlockStyler.ListBox)BlockDialog.TopBlock.FindBlock("list_box1");
            OptionsGroup = (NXOpen.BlockStyler.Group)BlockDialog.TopBlock.FindBlock("Group05");
            GroupSelector = (NXOpen.BlockStyler.SelectObject)BlockDialog.TopBlock.FindBlock("selectedNCgroup");
            NcFolderText = (NXOpen.BlockStyler.StringBlock)BlockDialog.TopBlock.FindBlock("String2");
            ExtensionText = (NXOpen.BlockStyler.StringBlock)BlockDialog.TopBlock.FindBlock("String00");
            instructionSeparator = (NXOpen.BlockStyler.Separator)BlockDialog.TopBlock.FindBlock("INSTRUCTIONSDA@1");
            mainSeparator = (NXOpen.BlockStyler.Separator)BlockDialog.TopBlock.FindBlock("SEPARATORDA");
            PostSubgroups = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("SPITHREESDA@1");
            PostGroupFile = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("PSCUSTOMRAZEMsda");
            CopyToFolder = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("POSTSEEEDETIAL");
            OutputFolder = (NXOpen.BlockStyler.FolderSelection)BlockDialog.TopBlock.FindBlock("CURRENTNCDADARECTORYDALL");
            AdvancedGroup = (NXOpen.BlockStyler.Group)BlockDialog.TopBlock.FindBlock("updaAgusdadadaodgroup");
            EchoNc = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("updagdadagdasdsstop");
            CheckFeedLimits = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("posteexelsadmin");
            OutputGroup = (NXOpen.BlockStyler.Group)BlockDialog.TopBlock.FindBlock("Group1");
            RepeatNc = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("multiple_excute");
            JoinNc = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("NCGROUPPOSTMLISTOUTPT");
            RunChecks = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("exelcellpostFOROPER");
            CheckToolNumbers = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("NCGROUPPOSTMTOPAUSE");
            MakeSheet = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("NCGROUPPOSTDAGE");
            StyleChoice = (NXOpen.BlockStyler.Enumeration)BlockDialog.TopBlock.FindBlock("POSTSEEEDMODE");
            RunButton = (NXOpen.BlockStyler.Button)BlockDialog.TopBlock.FindBlock("NCGROUPPOSTBtDA");
            PostNc = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("NCGROUPPOSTMLISTOUTPTOP");
            UseDrawingNames = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("POSTSEEEDETAIDA");
            UseSpindleNames = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("PSCUSTOMRAZEMsda11");
            CopyPartFile = (NXOpen.BlockStyler.Toggle)BlockDialog.TopBlock.FindBlock("createandpostNCgroupSELDA@1");
            RepeatCount = (NXOpen.BlockStyler.IntegerBlock)BlockDialog.TopBlock.FindBlock("NCGROUPDAMAXSEL");
            RepeatMode = (NXOpen.BlockStyler.Enumeration)BlockDialog.TopBlock.FindBlock("POSTTABENCODEDAD");
            StartMarkerText = (NXOpen.BlockStyler.StringBlock)BlockDialog.TopBlock.FindBlock("calcingtimesdagsEdfdstreeD");
            EndMarkerText = (NXOpen.BlockStyler.StringBlock)BlockDialog.TopBlock.FindBlock("calcingtimesdagsEdfdstreeDaaa");
            // Limits the group selector to objects that match the given type, subtype and detail
            // arguments. This call runs last, so it is skipped if any lookup above fails, and it
            // also throws if the selector was not found.
            GroupSelector.AddFilter(121, 160, -1);
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Error", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
}
