/*
 * Builds and runs an NX Block UI Styler dialog for CAM post-processing, then hands the user's
 * choice to a settings-application step. The constructor caches NX session handles in static
 * fields, pauses journaling, creates the dialog from a resource-named file, registers its
 * callbacks, records the current selection, and resolves output and config paths. Main shows the
 * dialog and, once it closes, decides from mydone, togg08value and style whether to collect extra
 * settings before calling apply. Dispose must run on every exit path, because it is what resumes
 * journaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using System.ComponentModel;
using System.Resources;
using System.Runtime.InteropServices;
using System.Management;
using NXOpen.Utilities;
using NXOpen.CAM;

[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Static, so every instance shares these handles, and the last constructor run overwrites
    /// them.
    /// </summary>
    private static Session nxSession;
    private static UFSession ufSession;
    private static Part WorkPart;
    private static NXOpen.CAM.CAMSetup camSetup;
    private static UI nxUi;
    private static ListingWindow listingWindow;
    private string dialogFileName;
    private NXOpen.BlockStyler.BlockDialog blockDialog;
    private NXOpen.BlockStyler.Group listGroup;
    private NXOpen.BlockStyler.ListBox listBox;
    private NXOpen.BlockStyler.Group optionsGroup;
    private NXOpen.BlockStyler.SelectObject objectSelector;
    private NXOpen.BlockStyler.StringBlock firstText;
    private NXOpen.BlockStyler.StringBlock commentBlock;
    private NXOpen.BlockStyler.Separator firstSeparator;
    private NXOpen.BlockStyler.Separator bottomSeparator;
    private NXOpen.BlockStyler.Group folderGroup;
    private NXOpen.BlockStyler.FolderSelection folderSelector;
    private NXOpen.BlockStyler.Group toggleGroup;
    private NXOpen.BlockStyler.Toggle includeSubfolders;
    private NXOpen.BlockStyler.Toggle addHeaderToggle;
    private NXOpen.BlockStyler.Toggle addFooterToggle;
    private NXOpen.BlockStyler.Toggle sameAsToggle;
    private NXOpen.BlockStyler.Toggle overwriteToggle;
    private NXOpen.BlockStyler.Toggle includeToggle;
    private NXOpen.BlockStyler.Toggle reverseToggle;
    private NXOpen.BlockStyler.Toggle openAfterWrite;
    private NXOpen.BlockStyler.Toggle replaceExisting;
    private NXOpen.BlockStyler.Enumeration machineEnum;
    private NXOpen.BlockStyler.Button actionButton;
    private NXOpen.BlockStyler.Toggle includeCommentsToggle;
    private NXOpen.BlockStyler.Toggle includeToolsToggle;
    private NXOpen.BlockStyler.Toggle includeTimeToggle;
    private NXOpen.BlockStyler.IntegerBlock countBlock;
    private NXOpen.BlockStyler.Enumeration modeEnum;
    private NXOpen.BlockStyler.StringBlock filterNameBlock;
    private NXOpen.BlockStyler.StringBlock pathBlock;
    private List<double> positionList;
    private List<double> ColumnWidths;
    private List<string> ColumnLabels;
    public List<TaggedObject> selobjs;
    /// <summary>
    /// Public flags and results that Main reads after Show returns.
    /// </summary>
    public CAMObject fistselecedObj;
    public bool togg08value;
    /// <summary>
    /// Becomes true only at the end of a constructor that completed without throwing.
    /// </summary>
    public bool passed;
    public List<后处理程式单FORNX1872.GroupInfo> ghseelgroups;
    private string OutputFilePath;
    private string ConfigPath;
    private bool isInitialized;
    public bool mydone;
    public string style;

    /// <summary>
    /// Native Cdecl entry in libugui.dll, bound by its exported entry-point name, that takes one
    /// ANSI string argument.
    /// </summary>
    [DllImport("libugui.dll", EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void PlaybackFromUserTool(string jrn_fname);

    public 后处理程式单FORNX1872()
    {
        ClearSettings();
        RunStartup();
        bool journalPaused = false;
        try
        {
            nxSession = Session.GetSession();
            ufSession = UFSession.GetUFSession();
            WorkPart = nxSession.Parts.Work;
            camSetup = WorkPart.CAMSetup;
            nxUi = UI.GetUI();
            listingWindow = nxSession.ListingWindow;
            // Journaling stays paused for the whole life of the dialog. The flag on the next line
            // records this, so the catch block knows whether Dispose is needed to resume it.
            SetJournalPaused(GetJournalManager(nxSession), true);
            journalPaused = true;
            ghseelgroups = new List<后处理程式单FORNX1872.GroupInfo>();

            dialogFileName = (string)GetResourceString(5660);
            // The dialog layout file name comes from a resource string. Handlers must be
            // registered before Show, or the dialog will not call them.
            blockDialog = nxUi.CreateDialog(dialogFileName);
            blockDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
            blockDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(OnOkClicked));
            blockDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
            blockDialog.AddFilterHandler(new NXOpen.BlockStyler.BlockDialog.Filter(filter_cb));
            blockDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
            blockDialog.AddDialogShownHandler(new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));

            // Each width is the gap between neighbouring positions, for example 42.4 - 1.5 = 40.9
            // and 208.6 - 193 = 15.6. This gives 13 boundaries for the 12 widths and 12 labels, so
            // changing one width means shifting every later position.
            positionList = new List<double>() { 1.5, 42.4, 63.4, 71.4, 84.3, 104.8, 115.5, 126.2, 140d, 152.3, 181d, 193d, 208.6 };
            ColumnWidths = new List<double>() { 40.9, 21d, 8d, 12.9, 20.5, 10.7, 10.7, 13.8, 12.3, 28.7, 12d, 15.6 };
            ColumnLabels = new List<string>()
            {
                (string)GetResourceString(11098), (string)GetResourceString(11110), (string)GetResourceString(7468),
                (string)GetResourceString(7484), (string)GetResourceString(7492), (string)GetResourceString(7520),
                (string)GetResourceString(7544), (string)GetResourceString(7552), (string)GetResourceString(7574),
                (string)GetResourceString(7582), (string)GetResourceString(6324), (string)GetResourceString(7600)
            };

            selobjs = new List<TaggedObject>();

            // Copies whatever was already selected in NX, in selection order, before the dialog
            // can change the selection.
            for (int n = 0; n < nxUi.SelectionManager.GetNumSelectedObjects(); n++)
            {
                selobjs.Add(nxUi.SelectionManager.GetSelectedTaggedObject(n));
            };

            string rootPath = nxSession.GetEnvironmentVariableValue((string)GetResourceString(652));
            // Both paths hang off the same environment-variable root; only the resource suffixes
            // differ.
            OutputFilePath = string.Concat(rootPath, (string)GetResourceString(1670));
            ConfigPath = rootPath + (string)GetResourceString(678);
            isInitialized = true;
            mydone = false;

            string savedStyle;
            // Reads the saved style from the config file through an out parameter, so the dialog
            // opens with the last-used style.
            Get_set(ConfigPath, (string)GetResourceString(5684), out savedStyle);
            style = savedStyle;
            passed = true;
        }
        catch (Exception ex)
        {
            // Undo the journal pause only if it actually happened, then rethrow so the caller sees
            // the failure.
            if (journalPaused)
            {
                Dispose();
            }
            throw ex;
        }
    }

    public static void Main()
    {
        后处理程式单FORNX1872 theCustomDialog = null;
        try
        {
            try
            {
                theCustomDialog = new 后处理程式单FORNX1872();
                theCustomDialog.Show();

                // Nothing is applied unless the user finished the dialog (mydone) and togg08value
                // is set. Style then picks the branch: any style other than the resource 6160
                // value first opens the part-settings sub-dialog.
                if (theCustomDialog.passed)
                {
                    bool askSettings = theCustomDialog.mydone && theCustomDialog.togg08value
                        && theCustomDialog.style != (string)GetResourceString(6160);
                    if (askSettings)
                    {
                        DialogParams settings = default(DialogParams);
                        PartSettingsDialog.Show_SubDialog(ref settings);
                        // Style is written after the sub-dialog returns, so the dialog's style
                        // always overrides whatever the sub-dialog set.
                        settings.style = theCustomDialog.style;
                        theCustomDialog.apply(settings);
                    }
                    else
                    {
                        bool applyDirect = theCustomDialog.mydone && theCustomDialog.togg08value
                            && theCustomDialog.style == (string)GetResourceString(6160);
                        // The matching style skips the sub-dialog and applies default parameters
                        // carrying only the style.
                        if (applyDirect)
                        {
                            DialogParams settings = default(DialogParams);
                            settings.style = theCustomDialog.style;
                            theCustomDialog.apply(settings);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from construction, display or apply are shown in an NX error box rather
                // than propagated.
                nxUi.NXMessageBox.Show((string)GetResourceString(716), NXMessageBox.DialogType.Error, ex.ToString());
            }
        }
        finally
        {
            if (theCustomDialog != null)
            {
                // Runs even after an error, so journaling is always resumed when an instance
                // exists.
                theCustomDialog.Dispose();
                theCustomDialog = null;
            }
        }
    }

    public static int GetUnloadOption(string arg)
    {
        // Tells NX to unload this library as soon as Main returns.
        return (int)Session.LibraryUnloadOption.Immediately;
    }

    public static void UnloadLibrary(string arg)
    {
    }

    //显示并运行本窗口
    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            // Control returns here when the dialog closes; the callbacks run in the meantime.
            blockDialog.Show();
        }
        catch (Exception ex)
        {
            nxUi.NXMessageBox.Show((string)GetResourceString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        // The response is always 0 whatever happened, so callers learn the outcome from the flags,
        // not from this value.
        return 0;
    }

    //释放窗口
    public void Dispose()
    {
        // Resumes journaling on every call. Nulling blockDialog afterwards makes a repeated call
        // skip the dialog disposal.
        SetJournalPaused(GetJournalManager(nxSession), false);

        if (blockDialog != null)
        {
            blockDialog.Dispose();
            blockDialog = null;
        }
    }

    public void Print(string nxString)
    {
        // Opens the listing window on first use, so Print can be called at any time.
        if (!listingWindow.IsOpen)
        {
            listingWindow.Open();
        }
        listingWindow.WriteLine(nxString);
    }
}
