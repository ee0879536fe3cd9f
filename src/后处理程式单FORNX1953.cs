/*
 * Shows an NX Block Styler dialog for CAM post-processing and, after it closes, may hand its state
 * to a follow-up operation dialog. The constructor takes the NX session objects, loads the dialog
 * layout and registers the callbacks, then reads a style value from a settings file under the user
 * directory. Main builds the dialog and shows it. Afterwards it reads the passed, mydone,
 * togg08value and style fields to choose whether to open a sub dialog before calling ApplyDialog.
 * initialize_cb binds each block field to its layout id, so the other callbacks depend on it
 * having run first.
 */
using System;
using System.IO;
using System.Management;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.CSharp;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using NXOpen;
using NXOpen.Positioning;
using NXOpen.Tooling;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.CAM;
using Path = System.IO.Path;
using NXOpen.UIStyler;

[System.ComponentModel.LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// Session-level NX handles are static and shared by every instance; each constructor call
    /// assigns them again, and the static Main catch block uses nxUi.
    /// </summary>
    private static NXOpen.Session NxSession;
    private static NXOpen.UF.UFSession ufSession;
    private static NXOpen.Part workPart;
    private static NXOpen.CAM.CAMSetup CamSetup;
    private static NXOpen.UI nxUi;
    private static NXOpen.ListingWindow listingWindow;
    private string dialogTitle;
    private NXOpen.BlockStyler.BlockDialog blockDialog;
    private NXOpen.BlockStyler.Group mainGroup;
    private NXOpen.BlockStyler.ListBox PostNameList;
    private NXOpen.BlockStyler.Group outputGroup;
    private NXOpen.BlockStyler.SelectObject NodeSelector;
    private NXOpen.BlockStyler.StringBlock PrimaryTextBlock;
    private NXOpen.BlockStyler.StringBlock SecondaryTextBlock;
    private NXOpen.BlockStyler.Separator SeparatorTop;
    private NXOpen.BlockStyler.Separator SeparatorBottom;
    private NXOpen.BlockStyler.Group folderGroup;
    private NXOpen.BlockStyler.FolderSelection OutputFolder;
    private NXOpen.BlockStyler.Group toggleGroup;
    private NXOpen.BlockStyler.Toggle ToggleGroupOne;
    private NXOpen.BlockStyler.Toggle ToggleSkipEmpty;
    private NXOpen.BlockStyler.Toggle DetailToggle;
    private NXOpen.BlockStyler.Toggle SkipToggle;
    private NXOpen.BlockStyler.Toggle ResetToggle;
    private NXOpen.BlockStyler.Toggle ToggleTrackOrder;
    private NXOpen.BlockStyler.Toggle optionToggle;
    private NXOpen.BlockStyler.Toggle AutoToggle;
    private NXOpen.BlockStyler.Toggle OptionToggle;
    private NXOpen.BlockStyler.Toggle ToggleKeepWorkpiece;
    private NXOpen.BlockStyler.Enumeration PauseEnumeration;
    private NXOpen.BlockStyler.Button ApplyButton;
    private NXOpen.BlockStyler.Toggle pageBreakToggle;
    private NXOpen.BlockStyler.Toggle SecondaryToggle;
    private NXOpen.BlockStyler.Toggle ConfirmToggle;
    private NXOpen.BlockStyler.Toggle summaryToggle;
    private NXOpen.BlockStyler.IntegerBlock CountBlock;
    private NXOpen.BlockStyler.Enumeration ModeEnumeration;
    private NXOpen.BlockStyler.StringBlock SuffixBlock;
    private NXOpen.BlockStyler.StringBlock PrefixBlock;
    /// <summary>
    /// Starts empty in the constructor; it maps a string key to an offset value.
    /// </summary>
    private Dictionary<string, double> pageOffsets;
    public List<NXOpen.CAM.NCGroup> selobjs;
    public List<NXOpen.CAM.CAMObject[]> selopers;
    public List<NXOpen.CAM.NCGroup> selgroups;
    public NXOpen.CAM.CAMObject keygroup;
    public bool togg08value;
    public bool passed;
    /// <summary>
    /// Holds lists of OperationGroup entries per orientation geometry; created empty in the
    /// constructor.
    /// </summary>
    public Dictionary<NXOpen.CAM.OrientGeometry, List<后处理程式单FORNX1953.OperationGroup>> seeldic;
    /// <summary>
    /// Maps an NC group to an array of groups; created empty in the constructor.
    /// </summary>
    public Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]> selgroupdic;
    /// <summary>
    /// Despite its name, this holds a full XML file path built in the constructor, not a folder.
    /// </summary>
    private string outputDirectory;
    private string SettingName;
    private bool isBusy;
    /// <summary>
    /// Main runs the follow-up dialog only when this is true; the constructor resets it to false.
    /// </summary>
    public bool mydone;
    /// <summary>
    /// Filled from the settings file in the constructor; Main compares it with SubDialogStyle to
    /// decide whether a sub dialog is shown.
    /// </summary>
    public string style;
    public double PageYmin;
    private int plfl;

    /// <summary>
    /// Computed once when the type is first used and compared by value against style in Main.
    /// </summary>
    private static readonly string SubDialogStyle = GetString(6160);

    /// <summary>
    /// Binds a C++-mangled export of libugui.dll with the cdecl convention, so the macro name is
    /// passed as an ANSI string.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libugui.dll", EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    static extern void PlaybackMacroFromUserTool(string macName);
    
    public 后处理程式单FORNX1953()
    {
        try
        {
            // The helper results are cast to concrete NX types, so a helper that returns another
            // type throws InvalidCastException here.
            NxSession = (NXOpen.Session)GetSession();
            ufSession = (NXOpen.UF.UFSession)GetUFSession();
            workPart = (NXOpen.Part)GetWorkPart(GetParts(NxSession));
            CamSetup = workPart.CAMSetup;
            nxUi = (NXOpen.UI)GetUI();
            listingWindow = (NXOpen.ListingWindow)GetListingWindow(NxSession);
            // Journal pausing is turned on for the dialog's lifetime; Dispose turns it off again.
            SetPauseJournal(GetJournalManager(NxSession), true);
            seeldic = new Dictionary<NXOpen.CAM.OrientGeometry, List<后处理程式单FORNX1953.OperationGroup>>();
            // The layout file name must match the .dlx file that holds the block ids looked up in
            // initialize_cb.
            blockDialog = (NXOpen.BlockStyler.BlockDialog)CreateDialog12(nxUi, "后处理程式单FORNX1953.dlx");
            AddApplyHandler11(blockDialog, new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
            blockDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
            AddUpdateHandler7(blockDialog, new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
            AddFilterHandler3(blockDialog, new NXOpen.BlockStyler.BlockDialog.Filter(filter_cb));
            blockDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
            AddDialogShownHandler10(blockDialog, new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
            pageOffsets = new Dictionary<string, double>();
            selobjs = new List<NXOpen.CAM.NCGroup>();
            selopers = new List<NXOpen.CAM.CAMObject[]>();
            selgroups = new List<NXOpen.CAM.NCGroup>();
            selgroupdic = new Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]>();
            string temppath = NxSession.GetEnvironmentVariableValue("UGII_USER_DIR");
            // The environment value is joined without a separator, so it must already end with a
            // path separator for the file to land inside that folder.
            outputDirectory = temppath + "shexml_NX9_12.xml";
            SettingName = temppath + GetString(678);
            isBusy = true;
            mydone = false;
            // Reads one setting from the settings path into style through an out parameter.
            Get_set(SettingName, GetString(5684), out style);
            // Starts true; Main skips the follow-up only if something sets it to false before the
            // dialog closes.
            passed = true;
            PageYmin = 0.0;
        }
        catch (Exception ex)
        {
            // Rethrows to the caller, so a failed construction reaches Main's catch and is shown
            // in a message box.
            throw ex;
        }
    }

    public static void Main () 
    {
        后处理程式单FORNX1953 thisDialog = null;
        try
        {
            thisDialog = new 后处理程式单FORNX1953();
            // Show returns only after the dialog closes, so the fields read below hold the state
            // the callbacks left behind.
            thisDialog.Show();
            bool pass = thisDialog.passed;
            if (pass == true)
            {
                // Needs all three conditions. If style differs from SubDialogStyle, a sub dialog
                // is shown first and fills dialog through the ref parameter before style is copied
                // into it.
                if (thisDialog.mydone && thisDialog.togg08value && thisDialog.style != SubDialogStyle)
                {
                    IOperationHandler dialog = default(IOperationHandler);
                    ProcessDialog2.Show_SubDialog(ref dialog);
                    dialog.style = thisDialog.style;
                    ApplyDialog(thisDialog, dialog);
                }
                else if (thisDialog.mydone && thisDialog.togg08value && thisDialog.style == SubDialogStyle)
                {
                    IOperationHandler dialog = default(IOperationHandler);
                    dialog.style = thisDialog.style;
                    ApplyDialog(thisDialog, dialog);
                }
            }
        }
        catch (Exception exception)
        {
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, exception.ToString());
        }
        finally
        {
            // Runs even after an exception, so the journal pause set in the constructor is always
            // cleared when the object was created.
            if (thisDialog != null)
                thisDialog.Dispose();
            thisDialog = null;
        }
    } 

    public static int GetUnloadOption(string arg)
    {        int unloadOption = 0;
        unloadOption = System.Convert.ToInt32(Session.LibraryUnloadOption.Immediately);//卸载库时，立刻卸载。
        return unloadOption; }

    public static void UnloadLibrary(string arg)
    {try{}
   catch (Exception ex)
   { nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());}
}

    //------------------------------------------------------------------------------
    //Show
    //------------------------------------------------------------------------------
    public NXOpen.UIStyler.DialogResponse Show()
    {
        // Stays 0 because the dialog's response is never assigned to it. Main reads the instance
        // fields instead of this return value.
        NXOpen.UIStyler.DialogResponse result = 0;
        try
        {
            blockDialog.Show();
        }
        catch (Exception ex)
        {
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }        return result;
    }
    //------------------------------------------------------------------------------
    //Dispose
    //------------------------------------------------------------------------------
    public void Dispose()
    { SetPauseJournal(GetJournalManager(NxSession), false);
        // Clearing the reference after disposing keeps a second Dispose call from disposing the
        // dialog twice.
        if (blockDialog != null)
            blockDialog.Dispose();
        blockDialog = null; }
    //------------------------------------------------------------------------------
    //----------------------------------------------------------------------------
    // Following methods are used to write to the listing device(Window or File) 
    //---------------------------------------------------------------------------- 
    public void Print(string nxString)
    {
        // Opens the listing window only on first use, so repeated Print calls append to the same
        // open window.
        if (!listingWindow.IsOpen)
        {
            listingWindow.Open();
        }
        listingWindow.WriteLine(nxString);
    }

    //------------------------------------------------------------------------------
    //---------------------Block UI Styler Programmer Methods---------------------
    //
    //Following methods are used as callback methods for particular block properties
    //------------------------------------------------------------------------------
    //------------------------------------------------------------------------------
    //Callback Name: initialize_cb
    //------------------------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            // Each lookup uses a block id from the .dlx layout. A wrong id or a block of another
            // kind makes the cast throw, and that is reported through the catch below.
            mainGroup = (NXOpen.BlockStyler.Group)blockDialog.TopBlock.FindBlock("Group0");

            PostNameList = (NXOpen.BlockStyler.ListBox)blockDialog.TopBlock.FindBlock("机台选择");

            outputGroup = (NXOpen.BlockStyler.Group)blockDialog.TopBlock.FindBlock("Group");

            NodeSelector = (NXOpen.BlockStyler.SelectObject)blockDialog.TopBlock.FindBlock("SelectObject0");

            PrimaryTextBlock = (NXOpen.BlockStyler.StringBlock)blockDialog.TopBlock.FindBlock("String0");

            SecondaryTextBlock = (NXOpen.BlockStyler.StringBlock)blockDialog.TopBlock.FindBlock("String1");

            SeparatorTop = (NXOpen.BlockStyler.Separator)blockDialog.TopBlock.FindBlock("Separator0");

            SeparatorBottom = (NXOpen.BlockStyler.Separator)blockDialog.TopBlock.FindBlock("Separator");

            folderGroup = (NXOpen.BlockStyler.Group)blockDialog.TopBlock.FindBlock("Group1");

            OutputFolder = (NXOpen.BlockStyler.FolderSelection)blockDialog.TopBlock.FindBlock("输出目录");

            toggleGroup = (NXOpen.BlockStyler.Group)blockDialog.TopBlock.FindBlock("Group2");

            ToggleGroupOne = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("Toggle0");
            // ToggleSkipEmpty and pageBreakToggle use the same block id, so both fields refer to
            // one toggle block.
            ToggleSkipEmpty = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("机床坐标定义");
            DetailToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("定坐标");
            SkipToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("机床坐标对零点定义");
            
            ResetToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("来料尺寸测量");
            ToggleTrackOrder = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("Toggle01");
            optionToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("停机确认高度");
            AutoToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("安装件测量");
            OptionToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("安全高度");
            ToggleKeepWorkpiece = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("超级凿铣");
            PauseEnumeration = (NXOpen.BlockStyler.Enumeration)blockDialog.TopBlock.FindBlock("事故暂停");

            ApplyButton = (NXOpen.BlockStyler.Button)blockDialog.TopBlock.FindBlock("刷新");
            pageBreakToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("机床坐标定义");
            SecondaryToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("超级进给");
            ConfirmToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("超级提刀");
            summaryToggle = (NXOpen.BlockStyler.Toggle)blockDialog.TopBlock.FindBlock("合并检查点");

            CountBlock = (NXOpen.BlockStyler.IntegerBlock)blockDialog.TopBlock.FindBlock("整数");

            ModeEnumeration = (NXOpen.BlockStyler.Enumeration)blockDialog.TopBlock.FindBlock("切削液");

            SuffixBlock = (NXOpen.BlockStyler.StringBlock)blockDialog.TopBlock.FindBlock("文本信息字符");

            // This is the last lookup; the selection filter below needs NodeSelector, which is
            // bound above.
            PrefixBlock = (NXOpen.BlockStyler.StringBlock)blockDialog.TopBlock.FindBlock("String2");

            // Add filter for specific object type and subtype.
            this.NodeSelector.AddFilter(121, 160, -1);
        }
        catch (Exception ex)
        {
            // Errors are shown and not rethrown, so the dialog still opens with any blocks not yet
            // found left null.
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }    }
    //------------------------------------------------------------------------------
}
