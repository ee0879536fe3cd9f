/*
 * Runs an NX CAM Block Styler dialog and the step that follows it. The constructor pauses
 * journaling, caches session-wide handles, builds the dialog from its layout file, registers its
 * callbacks, creates empty selection collections and reads a style value from a settings file
 * under the user directory. Main builds the dialog, shows it, and only when passed, mydone and
 * togg08value are all true after it closes hands a DialogState to ApplyOperationFilter. Dispose
 * resumes journaling and releases the dialog, and runs both in Main's finally block and when the
 * constructor fails.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.UIStyler;
using NXOpen.CAM;
using NXOpen.BlockStyler;
using System.Windows.Forms;
using NXOpen.Drawings;
using System.Management;
using System.Text.RegularExpressions;

[System.ComponentModel.LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 后处理程式单FORNX1980
{
    //class members
    private static Session session;
    /// <summary>
    /// These static handles, together with session above, are assigned only in the constructor, so
    /// Dispose and Print depend on a constructor having run first.
    /// </summary>
    private static NXOpen.UF.UFSession ufSession;
    private static Part workPart;
    private static CAMSetup CamSetup;
    private static UI userInterface;
    private static ListingWindow listingWindow;
    /// <summary>
    /// Layout file name passed to UI.CreateDialog in the constructor.
    /// </summary>
    private string dialogFile = "后处理程式单FORNX1980.3.0.0.159.1551394879.dlx";
    private NXOpen.BlockStyler.BlockDialog BlockDialog;
    private NXOpen.BlockStyler.Group mainGroup;
    private NXOpen.BlockStyler.ListBox listBox;
    private NXOpen.BlockStyler.Group selectionGroup;
    private NXOpen.BlockStyler.SelectObject objectSelector;
    private NXOpen.BlockStyler.StringBlock firstStringBlock;
    private NXOpen.BlockStyler.StringBlock infoText;
    private NXOpen.BlockStyler.Separator firstSeparator;
    private NXOpen.BlockStyler.Separator bottomSeparator;
    private NXOpen.BlockStyler.Group folderGroup;
    private NXOpen.BlockStyler.FolderSelection outputFolder;
    private NXOpen.BlockStyler.Group optionsGroup;
    private NXOpen.BlockStyler.Toggle alignToggle;
    private NXOpen.BlockStyler.Toggle rapidToggle;
    private NXOpen.BlockStyler.Toggle expandOptionsToggle;
    private NXOpen.BlockStyler.Toggle fourthToggle;
    private NXOpen.BlockStyler.Toggle clearToggle;
    private NXOpen.BlockStyler.Toggle sixthToggle;
    private NXOpen.BlockStyler.Toggle autoToggle;
    private NXOpen.BlockStyler.Toggle eighthToggle;
    private NXOpen.BlockStyler.Toggle checkToggle;
    private NXOpen.BlockStyler.Toggle saveToggle;
    private NXOpen.BlockStyler.Enumeration firstEnumeration;
    private NXOpen.BlockStyler.Button actionButton;
    private NXOpen.BlockStyler.Toggle eleventhToggle;
    private NXOpen.BlockStyler.Toggle pageBreakToggle;
    private NXOpen.BlockStyler.Toggle headerToggle;
    private NXOpen.BlockStyler.Toggle footerToggle;
    private NXOpen.BlockStyler.IntegerBlock integerBlock;
    private NXOpen.BlockStyler.Enumeration modeSelector;
    private NXOpen.BlockStyler.StringBlock outputNameText;
    private NXOpen.BlockStyler.StringBlock fourthStringBlock;
    private Dictionary<string, double> Segments;
    
    /// <summary>
    /// The selection collections start empty in the constructor and are public, so code running
    /// after Show can read what the dialog gathered.
    /// </summary>
    public List<NXOpen.CAM.NCGroup> selobjs;
    public List<NXOpen.CAM.CAMObject[]> selopers;
    public List<NXOpen.CAM.NCGroup> selgroups;
    public CAMObject keygroup;
    /// <summary>
    /// Main continues past Show only when this flag, passed and mydone are all true.
    /// </summary>
    public Boolean togg08value;
    private string configPath;
    public Boolean passed;
    public Dictionary<OrientGeometry, List<后处理程式单FORNX1980.MachiningGroup>> seeldic;
    public Dictionary<NCGroup, NCGroup[]> selgroupdic;
    private string ConfigKey;
    private bool initialized;
    /// <summary>
    /// The constructor sets this to false, so Main takes its post-dialog step only if it is set to
    /// true after construction.
    /// </summary>
    public Boolean mydone;
    
    /// <summary>
    /// Filled from the settings file in the constructor and copied into the DialogState that Main
    /// builds.
    /// </summary>
    public string style;
    public double PageYmin;
    #region "Batch Mode Support"

    [System.Runtime.InteropServices.DllImport("libugui.dll", EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void MACRO_playback_from_usertool(string p0);

    #endregion

    public 后处理程式单FORNX1980()
    {
        #region "Batch Support"
        // Records whether journaling was paused, so the catch block calls Dispose only when there
        // is a pause to undo.
        bool journalPaused = false;
        try
        {
            session = Session.GetSession();
            ufSession = UFSession.GetUFSession();
            workPart = session.Parts.Work;
            CamSetup = workPart.CAMSetup;

            userInterface = UI.GetUI();

            listingWindow = session.ListingWindow;

            // Journaling stays paused until Dispose runs.
            SetJournalPaused(session.JournalManager, true);
            journalPaused = true;

            seeldic = new Dictionary<OrientGeometry, List<后处理程式单FORNX1980.MachiningGroup>>();

            // The handlers are attached before Show so that the dialog can call them while it is
            // open.
            BlockDialog = userInterface.CreateDialog(dialogFile);
            BlockDialog.AddApplyHandler(this.apply_cb);
            BlockDialog.AddOkHandler(this.ok_cb);
            BlockDialog.AddUpdateHandler(this.update_cb);
            BlockDialog.AddFilterHandler(this.filter_cb);
            BlockDialog.AddInitializeHandler(this.initialize_cb);
            BlockDialog.AddDialogShownHandler(this.dialogShown_cb);

            Segments = new Dictionary<string, double>();
            selobjs = new List<NXOpen.CAM.NCGroup>();
            selopers = new List<NXOpen.CAM.CAMObject[]>();
            selgroups = new List<NXOpen.CAM.NCGroup>();
            selgroupdic = new Dictionary<NCGroup, NCGroup[]>();

            // Both configPath and ConfigKey are built from this user directory value.
            string temppath = session.GetEnvironmentVariableValue("UGII_USER_DIR");
            // The file name is joined with a path separator when the UGII_USER_DIR value does
            // not end with one.
            configPath = System.IO.Path.Combine(temppath, "shexml_NX9_12.xml");
            // This is a plain concatenation, so unlike configPath no separator is added between
            // the directory and the appended text.
            ConfigKey = temppath + (string)DecodeString(678);

            this.initialized = true;
            this.mydone = false;
            // Get_set fills style through an out parameter.
            Get_set(ConfigKey, (string)DecodeString(5684), out style);
            passed = true;
            PageYmin = 0.0;
        }
        catch (System.Exception ex)
        {
            if (journalPaused)
            {
                Dispose();
            }
            throw ex;
        }
        #endregion
    }

    #region "Batch Mode External API"

    // Entry point for execution from Gui and NonGui Mode 
    public static void Main()
    {

        后处理程式单FORNX1980 theDialog = null;

        try
        {
            theDialog = new 后处理程式单FORNX1980();

            theDialog.Show();

            // If any of the three flags is false, no state is built and the method goes straight
            // to Dispose in finally.
            if (theDialog.passed && theDialog.mydone && theDialog.togg08value)
            {
                // When style differs from the decoded text, the sub dialog fills subState by
                // reference. Its style field is then overwritten, so the style from the main
                // dialog always wins.
                if (theDialog.style != (string)DecodeString(6160))
                {
                    DialogState subState = default(DialogState);
                    SubDialogHost.Show_SubDialog(ref subState);
                    subState.style = theDialog.style;
                    ApplyOperationFilter(theDialog, subState);
                }
                else
                {
                    // Without the sub dialog, the state keeps its default contents and only its
                    // style is set.
                    DialogState defaultState = default(DialogState);
                    defaultState.style = theDialog.style;
                    ApplyOperationFilter(theDialog, defaultState);
                }
            }
        }
        catch (System.Exception ex)
        {
            userInterface.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // Dispose runs even after an error, so journaling is resumed in every case where the
            // dialog was built.
            if (theDialog != null)
                theDialog.Dispose();
            theDialog = null;
        }
    }
    #endregion

    #region "Unload Handler"

    // unload option is specified in dll.   
    // The unload option has no affect if Terminate method in theDialog class is written.
    public static int GetUnloadOption(string arg)
    {
        //Unloads the image immediately after execution within NX
        return (int)Session.LibraryUnloadOption.Immediately;
    }

    #endregion
    //------------------------------------------------------------------------------
    //Unloads the dialog
    //------------------------------------------------------------------------------    

    public static void UnloadLibrary(string arg)
    {
        try
        {
            // When using the styler dialog, cleanup is done in the Dispose method of the dialog class
            // application related cleanup code should be in this function
        }
        catch (System.Exception ex)
        {
            userInterface.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    //Shows the dialog
    //------------------------------------------------------------------------------
    public NXOpen.UIStyler.DialogResponse Show()
    {
        // response is never reassigned, so Show returns 0. Main reads the outcome from passed,
        // mydone and togg08value.
        NXOpen.UIStyler.DialogResponse response = 0;

        try
        {
            // Errors raised while the dialog runs are shown in a message box here and are not
            // passed on to the caller.
            BlockDialog.Show();
        }
        catch (System.Exception ex)
        {
            userInterface.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }

        return response;
    }
    //------------------------------------------------------------------------------
    //Disposes the dialog
    //------------------------------------------------------------------------------
    public void Dispose()
    {
        // Resuming journaling undoes the pause set in the constructor.
        SetJournalPaused(session.JournalManager, false);

        // Setting the field to null after disposal makes a second Dispose call skip the dialog
        // release.
        if (BlockDialog != null)
        {
            BlockDialog.Dispose();
            BlockDialog = null;
        }
    }

    // 显示在信息题目窗上
    public void Print(String nxString)
    {
        // The listing window is opened on first use, so callers can print without opening it
        // themselves.
        if (!listingWindow.IsOpen)
        {
            listingWindow.Open();
        }
        listingWindow.WriteLine(nxString);
    }
}
