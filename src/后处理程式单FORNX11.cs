/*
 * Sets up an NX Block Styler dialog, along with the CAM group and operation selections, saved
 * style and layout values that its callbacks work on. Main constructs the instance. The
 * constructor caches the NX session, work part, CAM setup and UI in static fields, turns on the
 * log file, loads the dialog and registers its callbacks, then reads the saved style. Show
 * displays the dialog, and Main's finally block calls Dispose, which releases the dialog and turns
 * logging back off. Print writes lines to the listing window, opening it first when needed.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen.UIStyler;
using NXOpen.Utilities;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;
//--------------------------------（一般capp卡片打印for nx11）----------------
[System.ComponentModel.LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 后处理程式单FORNX11
{
    public List<NXOpen.CAM.NCGroup> selobjs;
    public List<NXOpen.CAM.CAMObject[]> selopers;
    public List<NXOpen.CAM.NCGroup> selgroups;
    public NXOpen.CAM.CAMObject keygroup;
    public bool togg08value;
    public bool passed;
    /// <summary>
    /// Created empty in the constructor. Each orient geometry key maps to a list of operation
    /// groups.
    /// </summary>
    public Dictionary<OrientGeometry, List<OperationGroup>> seeldic;
    public Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]> selgroupdic;
    public bool mydone;
    public string style;
    public double PageYmin;
    Dictionary<string, double> segments;

    /// <summary>
    /// These are static, so each construction overwrites them for every instance. Main's error
    /// handler can use nxUi without holding an instance.
    /// </summary>
    private static Session nxSession = null;
    private static UFSession ufSession = null;
    private static Part workPart = null;
    private static CAMSetup camSetup = null;
    private static UI nxUi = null;
    private static ListingWindow listingWindow = null;
    private string clsfPath;// 工作目录
    private string bookmarksPath;// 书签目录
    private bool limitCheckOn;
    private string dialogFileName;
    private NXOpen.BlockStyler.BlockDialog blockDialog;

    // internal variables

    private NXOpen.BlockStyler.Group SettingsGroup;

    private NXOpen.BlockStyler.ListBox OutputList;

    private NXOpen.BlockStyler.Group PreviewGroup;

    private NXOpen.BlockStyler.SelectObject objectSelector;

    private NXOpen.BlockStyler.StringBlock NcFolderText;

    private NXOpen.BlockStyler.StringBlock ExtensionText;

    private NXOpen.BlockStyler.Separator TopSeparator;

    private NXOpen.BlockStyler.Separator BottomSeparator;

    private NXOpen.BlockStyler.Group FolderGroup;

    private NXOpen.BlockStyler.FolderSelection OutputFolder;

    private NXOpen.BlockStyler.Group OptionsGroup;

    private NXOpen.BlockStyler.Toggle CopyToFolderToggle;

    private NXOpen.BlockStyler.Toggle EchoNcToggle;

    private NXOpen.BlockStyler.Toggle RepeatToggle;

    private NXOpen.BlockStyler.Toggle SplitGroupsToggle;

    private NXOpen.BlockStyler.Toggle CombinedFileToggle;

    private NXOpen.BlockStyler.Toggle LimitCheckToggle;

    private NXOpen.BlockStyler.Toggle CheckToggle;

    private NXOpen.BlockStyler.Toggle GroupOutputToggle;

    private NXOpen.BlockStyler.Toggle ToolNumberCheckToggle;

    private NXOpen.BlockStyler.Toggle SetupSheetToggle;

    private NXOpen.BlockStyler.Enumeration StyleChoice;

    private NXOpen.BlockStyler.Button ProcessTableButton;

    private NXOpen.BlockStyler.Toggle ExportToggle;

    private NXOpen.BlockStyler.Toggle SkipLinesToggle;

    private NXOpen.BlockStyler.Toggle StripTextToggle;

    private NXOpen.BlockStyler.Toggle CopyPartToggle;

    private NXOpen.BlockStyler.IntegerBlock CountBlock;

    private NXOpen.BlockStyler.Enumeration FormatMode;

    private NXOpen.BlockStyler.StringBlock StartNcText;
    private NXOpen.BlockStyler.StringBlock EndNcText;


    // Class Methods

    public 后处理程式单FORNX11()
    {
        try
        {
            nxSession = Session.GetSession();
            ufSession = UFSession.GetUFSession();

            workPart = nxSession.Parts.Work;
            camSetup = workPart.CAMSetup;

            nxUi = UI.GetUI();
            // Instance is assigned before the dialog is created, so it already refers to this
            // object when the callbacks registered below run.
            Instance = this;

            listingWindow = nxSession.ListingWindow;

            // Dispose sets this back to false, so logging stays on only while the dialog object is
            // alive.
            nxSession.LogFile.LogEnabled = true;

            seeldic = new Dictionary<OrientGeometry, List<OperationGroup>>();

            dialogFileName = "后处理程式单FORNX11.cs";
            // The dialog layout is loaded by the name held in dialogFileName.
            blockDialog = nxUi.CreateDialog(dialogFileName);

            // Registration of callback functions
            blockDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
            // All six callbacks (apply, OK, update, filter, initialize and dialog-shown) are
            // registered before Show is called, so each is in place when the dialog first opens.
            blockDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
            blockDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
            blockDialog.AddFilterHandler(new NXOpen.BlockStyler.BlockDialog.Filter(filter_cb));
            blockDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
            blockDialog.AddDialogShownHandler(new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));

            segments = new Dictionary<string, double>();
            selobjs = new List<NXOpen.CAM.NCGroup>();
            selopers = new List<NXOpen.CAM.CAMObject[]>();
            selgroups = new List<NXOpen.CAM.NCGroup>();
            selgroupdic = new Dictionary<NCGroup, NCGroup[]>();

            // Both folder names are appended directly to this value with no separator added. If
            // the variable is unset, the C# concatenation treats the null as empty and the paths
            // become just the bare names.
            string myinstalldir = Environment.GetEnvironmentVariable("UGII_TMP_DIR");
            clsfPath = myinstalldir + "后处理卡片";
            bookmarksPath = myinstalldir + "bookmarks";

            limitCheckOn = true;
            mydone = false;
            string savedStyle;
            // Get_set fills savedStyle through its out parameter, using the bookmarks path and the
            // key "style". That value becomes the current style.
            Get_set(bookmarksPath, "style", out savedStyle);
            style = savedStyle;
            passed = true;
            // The minimum page Y value starts at zero for each new dialog instance.
            PageYmin = 0;
        }
        catch (Exception ex)
        {
            // The exception passes up to Main's catch, which shows it. theDialog is still null at
            // that point, so the finally block skips Dispose.
            throw ex;
        }
    }

    // External API to play back a user tool macro
    [DllImport("libugui.dll", EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void PlaybackUserToolMacro(string fileName);

    public static void Main()
    {
        // The variable is declared outside the try so that the finally block can dispose whatever
        // was constructed.
        后处理程式单FORNX11 theDialog = null;
        try
        {
            theDialog = new 后处理程式单FORNX11();
            theDialog.Show();
        }
        catch (Exception ex)
        {
            // Errors from construction or showing end here and are reported in an NX error message
            // box titled Block Styler.
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (theDialog != null)
                theDialog.Dispose();
            theDialog = null;
        }
    }

    public static int GetUnloadOption(string arg)
    {
        //Unloads the image immediately after execution within NX
        int unloadOption = System.Convert.ToInt32(Session.LibraryUnloadOption.Immediately);
        return unloadOption;
    }

    public static void UnloadLibrary(string arg) //unload
    {
        try
        {

        }
        catch (Exception ex)
        {
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    public NXOpen.UIStyler.DialogResponse Show()
    {
        NXOpen.UIStyler.DialogResponse dialogResponse = 0;
        try
        {
            blockDialog.Show();
        }
        catch (Exception ex)
        {
            // Errors raised while the dialog is showing are reported in a message box and are not
            // propagated to the caller.
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return dialogResponse;
    }
    public void Dispose()
    {
        nxSession.LogFile.LogEnabled = false;
        if (blockDialog != null)
        {
            blockDialog.Dispose();
        }

        // Clearing the reference means a second Dispose call skips blockDialog.Dispose.
        blockDialog = null;
    }

    // Printing to the Listing Window

    public void Print(string nxString)
    {
        // The listing window is opened only when it is closed, so repeated Print calls keep adding
        // to the same window.
        if (listingWindow.IsOpen == false)
            listingWindow.Open();
        listingWindow.WriteLine(nxString);
    }
}
