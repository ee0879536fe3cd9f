/*
 * Runs an NX Block UI dialog that lists the tools used by the operations under a selected CAM
 * group, lets the user edit tool numbers as text lines, and writes them back to the tools and to a
 * plan file. A selection, mode, plan-file or toggle change rebuilds the shared `tools` dictionary
 * through FruseToolList, which takes numbers either from matching plan-file lines or from a
 * counter (`currentNumber`) kept between the start and end limits. Apply or OK parses each
 * displayed line and pushes its number into the matching tool through a type-specific builder. The
 * save buttons merge the displayed lines into the plan file through a temporary copy. Settings
 * such as name prefixes and the number range are read from the same file when the dialog is shown,
 * so `NXMPconfigpath` must point at a readable file before then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.CAM;
using System.Windows.Forms;
using NXOpen.BlockStyler;
using System.Text.RegularExpressions;
using System.IO;
using System.ComponentModel;
using System.Drawing;
/// <summary>
///    NX Block UI 引用类
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class 改刀号FORNX1953
{
    // class members
    private static Session theSession;
    private static UFSession theUfSession;
    private static Part workPart;
    private static CAMSetup theCAMSetup;
    private static NXOpen.UI theUI;
    public static ListingWindow ListingOutput;
        
    /// <summary>
    /// Resource name of the dialog layout, resolved from the string table in the constructor and
    /// passed to CreateDialog.
    /// </summary>
    private string theDlxFileName;
    private NXOpen.BlockStyler.BlockDialog theDialog; 
    private NXOpen.BlockStyler.Group mainGroup;// Block type: Group
    private NXOpen.BlockStyler.SelectObject selectProgram;// Block type: Select Object
    private NXOpen.BlockStyler.Enumeration modeEnum;// Block type: Enumeration
    private FileSelection planFileSelection;// Block type: File Selection
    private MultilineString toolListString;// Block type: Multiline String
    private NXOpen.BlockStyler.Button saveButton;// Block type: Button
    private NXOpen.BlockStyler.Button saveFilteredButton;// Block type: Button
    private NXOpen.BlockStyler.Group settingsGroup;// Block type: Group
    private NXOpen.BlockStyler.Toggle autoNumberToggle;// Block type: Toggle
    private MultilineString prefixListString;// Block type: Multiline String
    private IntegerBlock startNumberBlock;// Block type: Integer
    private IntegerBlock endNumberBlock;// Block type: Integer

    /// <summary>
    /// Path of the plan/settings file; it holds the environment-variable value plus a suffix, and
    /// it is replaced whenever the file selection block changes.
    /// </summary>
    private string NXMPconfigpath;
    /// <summary>
    /// Built from the same environment value with a different suffix; it is set once in the
    /// constructor.
    /// </summary>
    private string NXSYSconfigpath;
    /// <summary>
    /// Maps each listed tool to the number shown for it; FruseToolList fills it, CycSetToolNumber
    /// looks tools up by name among its keys, and the selection, mode, file and toggle callbacks
    /// clear it.
    /// </summary>
    private Dictionary<Tool, int> tools;
    /// <summary>
    /// Next number that auto-numbering hands out; it is reset to the start value by dialogShown_cb
    /// and by the selection, mode and toggle callbacks, and it only grows while a list is built.
    /// </summary>
    private int currentNumber;

    /// <summary>
    /// Runs the host, string-table and runtime start-up routines in this order, then has
    /// LicenseManager validate a type resolved from a runtime handle; a failed validation throws
    /// and the class cannot be used.
    /// </summary>
    static 改刀号FORNX1953()
    {
        InitializeHost();
        Resources2.StringTable.tmZ7eFaeQH();
        InitializeRuntime();
        ValidateLicenseType(GetTypeFromHandle(Constants.TokenResolver.BOH5nICkW3Rhd(33554608)));
    }

    //------------------------------------------------------------------------------
    //Constructor
    //------------------------------------------------------------------------------
    public 改刀号FORNX1953()
    {
        // License registration and validation run before any NX object is touched, so a missing
        // license stops construction early.
        RegisterLicense();
        ValidateLicense();
        try
        {  
            theSession = Session.GetSession();
            theUfSession = UFSession.GetUFSession();
            workPart = theSession.Parts.Work;
            theCAMSetup = workPart.CAMSetup;
            theUI = NXOpen.UI.GetUI();
            theUfSession.Ps.SetJournalState(0);
            ListingOutput = theSession.ListingWindow;

            // The dialog must be created before the handlers are attached, and all five handlers
            // must be attached before Show is called.
            this.theDlxFileName = Resources2.StringTable.cCl7oumwfb(5300);
            this.theDialog = theUI.CreateDialog(this.theDlxFileName);
            this.theDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
            this.theDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
            this.theDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
            this.theDialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
            this.theDialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));

            // The environment value is read first; the next line appends one suffix to build the
            // second path, and only then is the suffix for the plan path appended, so these three
            // steps must stay in this order.
            NXMPconfigpath = Environment.GetEnvironmentVariable(Resources2.StringTable.cCl7oumwfb(652));
            NXSYSconfigpath = NXMPconfigpath + LookupString(678);
            NXMPconfigpath += LookupString(3792);
            // Starts empty; the dictionary is filled only once a program group is selected.
            tools = new Dictionary<Tool, int>();
        }

        catch (System.Exception ex)
        {
            throw ex;
        }
    }
      
    /// <summary>
    /// Entry point called by NX: constructs the dialog, shows it, and always disposes it
    /// afterwards, even when construction or display fails.
    /// </summary>
    public static void Main()
    {
        改刀号FORNX1953 theApp = null;
        try
        {
            // Any exception from the constructor, including a license failure, is caught below and
            // shown in an error message box.
            theApp = new 改刀号FORNX1953();
            // The following method shows the dialog immediately
            theApp.Show();
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (theApp != null)
            {
                theApp.Dispose();
                theApp = null;
            }
        }
    }
    
    // ------------------------------------------------------------------------------
    //  Method Name: GetUnloadOption
    //  This method specifies how the assembly is unloaded within NX.
    // 
    //  NX will unload the assembly immediately after
    //  the execute method completes.
    // ------------------------------------------------------------------------------
    public static int GetUnloadOption(string arg)
    {
       // Unloading immediately means the static session fields are set again on every run.
       return System.Convert.ToInt32(Session.LibraryUnloadOption.Immediately);
    }
    //------------------------------------------------------------------------------
    // Following method cleanup any housekeeping chores that may be needed.
    // This method is automatically called by NX.
    //------------------------------------------------------------------------------
    public static void UnloadLibrary(string arg)
    {
       try
       {

       }
       catch (System.Exception ex)
       {
           theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
       }
    }

    //------------------------------------------------------------------------------
    //Shows the dialog used by this block example
    //------------------------------------------------------------------------------
    public NXOpen.UIStyler.DialogResponse Show()
    {
        // The value stays 0 whatever the dialog returns; errors are reported in a message box
        // instead of being thrown.
        NXOpen.UIStyler.DialogResponse resp = 0;
        try
        {
            this.theDialog.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return resp;
    }

    //------------------------------------------------------------------------------
    //Dialog Memeber Methods
    //------------------------------------------------------------------------------
    public void Dispose()
    {
        // Guarded so that a second call, or a call after a failed construction, does nothing.
        if(theDialog != null)
        {
            theDialog.Dispose();
            theDialog = null; 
        }
    }
    // Method name "Print" for print to listing window
    public void Print(string nxString)
    {
        // Opens the listing window on first use so that later WriteLine calls are shown to the
        // user.
        if (!ListingOutput.IsOpen)
        {
            ListingOutput.Open();
        }
        ListingOutput.WriteLine(nxString);
    }

    // ------------------------------------------------------------------------------
    //  Method Name: initialize_cb
    // ------------------------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            // Each block is looked up by an ID string from the table; a wrong ID gives null, and
            // the later use of that field throws inside a callback's catch.
            this.mainGroup = (NXOpen.BlockStyler.Group)this.theDialog.TopBlock.FindBlock(LookupString(792));
            this.selectProgram = (NXOpen.BlockStyler.SelectObject)this.theDialog.TopBlock.FindBlock(LookupString(1804));
            this.modeEnum = (Enumeration)this.theDialog.TopBlock.FindBlock(Resources2.StringTable.cCl7oumwfb(1828));
            this.planFileSelection = (FileSelection)this.theDialog.TopBlock.FindBlock(LookupString(1702));
            this.toolListString = (MultilineString)this.theDialog.TopBlock.FindBlock(LookupString(3850));
            this.saveButton = (NXOpen.BlockStyler.Button)this.theDialog.TopBlock.FindBlock(LookupString(2690));
            this.saveFilteredButton = (NXOpen.BlockStyler.Button)this.theDialog.TopBlock.FindBlock(LookupString(2708));
            this.settingsGroup = (NXOpen.BlockStyler.Group)this.theDialog.TopBlock.FindBlock(LookupString(2728));
            this.autoNumberToggle = (Toggle)this.theDialog.TopBlock.FindBlock(Resources2.StringTable.cCl7oumwfb(830));
            this.prefixListString = (MultilineString)this.theDialog.TopBlock.FindBlock(LookupString(1742));
            this.startNumberBlock = (IntegerBlock)this.theDialog.TopBlock.FindBlock(LookupString(1878));
            this.endNumberBlock = (IntegerBlock)this.theDialog.TopBlock.FindBlock(LookupString(3890));
            // Limits what the selection block accepts to one type/subtype pair; CycNcMembers casts
            // the first selected object to NCGroup, so the filter must keep admitting groups.
            this.selectProgram.AddFilter(121, 160, -1);
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    // ------------------------------------------------------------------------------
    // Callback Name: dialogShown_cb
    // This callback is executed just before the dialog launch. Thus any value set 
    // here will take precedence and dialog will be launched showing that value. 
    // ------------------------------------------------------------------------------
    public void dialogShown_cb()
    {
        try
        {
            // Shows the current plan path in the file block; later edits come back through
            // update_cb, which replaces NXMPconfigpath.
            this.planFileSelection.Path = NXMPconfigpath;
            bool hasPrefix;
            List<string> prefixValues, filtPrefixes;
            // Collects every value stored under one setting name and keeps only the parts whose
            // filter group equals a second key; these become the prefix lines used by IsThatTool.
            // If the file is absent, a warning is shown and the GetSetValue call that follows
            // throws, which leaves the catch below to report it.
            GetSetValues(NXMPconfigpath, LookupString(3912), LookupString(3924), out hasPrefix, out prefixValues, out filtPrefixes);
            bool hasStart, hasEnd;
            string startValue, endValue;
            GetSetValue(NXMPconfigpath, Resources2.StringTable.cCl7oumwfb(3932), out hasStart, out startValue);
            GetSetValue(NXMPconfigpath, LookupString(3948), out hasEnd, out endValue);
            // An empty list is shown when the setting is not found, which turns auto-numbering
            // off, because IsThatTool then never matches.
            prefixListString.SetValue(filtPrefixes.ToArray());
            if (hasStart)
            {
                // int.Parse throws on text that is not a number; the catch then skips the
                // remaining steps, so currentNumber keeps its old value.
                startNumberBlock.Value = int.Parse(startValue);
            }
            if (hasEnd)
            {
                endNumberBlock.Value = int.Parse(endValue);
            }
            // Auto-numbering starts from the start value as it stands after the file values are
            // applied.
            currentNumber = startNumberBlock.Value;
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }

    }

    // ------------------------------------------------------------------------------
    //  Method Name: apply_cb
    // ------------------------------------------------------------------------------
    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            // Nothing is changed when no group is selected, even if the text list holds lines.
            NXOpen.TaggedObject[] selectGroup = selectProgram.GetSelectedObjects();
            if (selectGroup.Length > 0)
            {
                // The UI is refreshed only after all tools are updated, so the navigator shows the
                // new numbers at once.
                CycSetToolNumber();
                theUfSession.UiOnt.Refresh();
            }
        }
        catch (System.Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
     
        return errorCode;
    }

    public List<Tool> GetOpersToolList(CAMObject[] objs) 
    {
        // This local list shadows the `tools` field; its order is the order in which each tool is
        // first met among the operations.
        List<Tool> tools = new List<Tool>();
        foreach (var item in objs)
        {
            // The cast requires every item to be an operation; CycNcMembers puts only operations
            // into the array it returns.
            NXOpen.CAM.Operation oper = (NXOpen.CAM.Operation)item;
            NCGroup group = oper.GetParent(CAMSetup.View.MachineTool);
            if (group != null)
            {
                Tool tool = (Tool)group;
                // Removes duplicates, so a tool used by five operations appears once.
                if (!tools.Contains(tool))
                {
                    tools.Add(tool);
                }
            }
        }
        return tools;
    }

    public void CycSetToolNumber()
    {
        // The same line pattern is used for plan-file lines and for displayed lines, so both share
        // one named group for the tool name and one for the number.
        Regex reg = new Regex(LookupString(3964));
        string[] temparr = toolListString.GetValue();
        for (int i = 0; i < temparr.Length; i++)
        {
            string line = temparr[i];
            Match mc = reg.Match(line);
            if (IsSuccess(mc))
            {
                Tool found = null;
                // Only tools already in the dictionary can be updated; a line whose name is not a
                // key is skipped without a message, and names are compared exactly.
                foreach (Tool t in tools.Keys)
                {
                    if (t.Name == mc.Groups[Resources2.StringTable.cCl7oumwfb(4324)].Value)
                    {
                        found = t;
                        break;
                    }
                }
                if (found != null)
                {
                    // The one parsed number is used as the tool number, the length-adjust register
                    // and the cutter-compensation register; for example a line carrying 7 sets all
                    // three to 7.
                    SetToolNumber(found, int.Parse(mc.Groups[LookupString(2360)].Value),
                        int.Parse(mc.Groups[LookupString(2360)].Value),
                        int.Parse(mc.Groups[LookupString(2360)].Value));
                }
            }
        }
    }

    public bool IsThatTool(string toolname, string[] list)
    {
        // Returns true when the name begins with any entry; an empty list gives false, and an
        // empty entry matches every name, because any string starts with an empty string.
        bool ret = false;
        foreach (var item in list)
        {
            if (toolname.StartsWith(item))
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    public void CycNcMembers(CAMObject obj, out CAMObject[] opers, out CAMObject[] groups)
    {
        // The object must be an NCGroup or the cast throws; operations and subgroups are collected
        // depth-first, and a subgroup's contents are added right after that subgroup.
        NCGroup groupin = (NCGroup)obj;
        List<CAMObject> groupout = new List<CAMObject>();
        List<CAMObject> operout = new List<CAMObject>();
        CAMObject[] listin = groupin.GetMembers();
        CAMObject[] groupsinner, opersinner;
        foreach (var item in listin)
        {
            if (theCAMSetup.IsOperation(item))
            {
                operout.Add(item);
            }
            else if (theCAMSetup.IsGroup(item))
            {
                groupout.Add(item);
                // Recursion ends at groups with no subgroups; the nested results are appended, so
                // a grandchild operation comes after the operations listed before its group.
                CycNcMembers(item, out opersinner, out groupsinner);
                operout.AddRange(opersinner);
                groupout.AddRange(groupsinner);
            }
        }
        opers = operout.ToArray();
        groups = groupout.ToArray();
    }
    public void SetToolNumber(Tool tool, int toolnum, int toolLenNum, int cutComNum)
    {
        // Each branch opens a builder for the existing tool, sets the values, commits and destroys
        // it; the builder must be destroyed after Commit or it stays alive in the session.
        NCGroupCollection collection = theCAMSetup.CAMGroupCollection;
        Tool.Types type; Tool.Subtypes subtype;
        tool.GetTypeAndSubtype(out type, out subtype);
        // Mill tools take all three values; the drill subtypes below take no cutter-compensation
        // value, so cutComNum is dropped for them.
        if (type == Tool.Types.Mill)
        {
            MillToolBuilder millBuilder = (MillToolBuilder)collection.CreateMillToolBuilder((CAMObject)tool);
            millBuilder.TlNumberBuilder.Value = toolnum;
            millBuilder.TlAdjRegBuilder.Value = toolLenNum;
            millBuilder.TlCutcomRegBuilder.Value = cutComNum;
            millBuilder.Commit();
            millBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.Drill)
        {
            DrillStdToolBuilder drillBuilder = collection.CreateDrillStdToolBuilder((CAMObject)tool);
            drillBuilder.TlNumberBuilder.Value = toolnum;
            drillBuilder.TlAdjRegBuilder.Value = toolLenNum;
            drillBuilder.Commit();
            drillBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.SpotDrill)
        {
            DrillSpotdrillToolBuilder spotBuilder = collection.CreateDrillSpotdrillToolBuilder((CAMObject)tool);
            spotBuilder.TlNumberBuilder.Value = toolnum;
            spotBuilder.TlAdjRegBuilder.Value = toolLenNum;
            spotBuilder.Commit();
            spotBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.Bore)
        {
            DrillBoreToolBuilder boreBuilder = collection.CreateDrillBoreToolBuilder((CAMObject)tool);
            boreBuilder.TlNumberBuilder.Value = toolnum;
            boreBuilder.TlAdjRegBuilder.Value = toolLenNum;
            boreBuilder.Commit();
            boreBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.Core)
        {
            DrillCoreToolBuilder coreBuilder = collection.CreateDrillCoreToolBuilder((CAMObject)tool);
            coreBuilder.TlNumberBuilder.Value = toolnum;
            coreBuilder.TlAdjRegBuilder.Value = toolLenNum;
            coreBuilder.Commit();
            coreBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.Reamer)
        {
            DrillReamerToolBuilder reamerBuilder = collection.CreateDrillReamerToolBuilder((CAMObject)tool);
            reamerBuilder.TlNumberBuilder.Value = toolnum;
            reamerBuilder.TlAdjRegBuilder.Value = toolLenNum;
            reamerBuilder.Commit();
            reamerBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.Tap)
        {
            DrillTapToolBuilder tapBuilder = collection.CreateDrillTapToolBuilder((CAMObject)tool);
            tapBuilder.TlNumberBuilder.Value = toolnum;
            tapBuilder.TlAdjRegBuilder.Value = toolLenNum;
            tapBuilder.Commit();
            tapBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.ThreadMill)
        {
            DrillThreadMillToolBuilder threadBuilder = collection.CreateDrillThreadMillToolBuilder((CAMObject)tool);
            threadBuilder.TlNumberBuilder.Value = toolnum;
            threadBuilder.TlAdjRegBuilder.Value = toolLenNum;
            threadBuilder.Commit();
            threadBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.CSink)
        {
            DrillCtskToolBuilder ctskBuilder = collection.CreateDrillCtskToolBuilder((CAMObject)tool);
            ctskBuilder.TlNumberBuilder.Value = toolnum;
            ctskBuilder.TlAdjRegBuilder.Value = toolLenNum;
            ctskBuilder.Commit();
            ctskBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill && subtype == Tool.Subtypes.ChamferBar)
        {
            DrillChamferBoringBarTool cbbtBuilder = collection.CreateDrillChamferBoringBarTool((CAMObject)tool);
            cbbtBuilder.TlNumberBuilder.Value = toolnum;
            cbbtBuilder.TlAdjRegBuilder.Value = toolLenNum;
            cbbtBuilder.Commit();
            cbbtBuilder.Destroy();
        }
        else if (type == Tool.Types.Drill)
        {
            // Drill subtypes without a branch are not changed; their type and subtype codes are
            // printed to the listing window instead.
            Print(LookupString(4336) + ((int)type).ToString() + LookupString(4352) + ((int)subtype).ToString());
        }
        else if (type == Tool.Types.Barrel)
        {
            BarrelToolBuilder barrelBuilder = collection.CreateBarrelToolBuilder((CAMObject)tool);
            barrelBuilder.TlNumberBuilder.Value = toolnum;
            barrelBuilder.TlAdjRegBuilder.Value = toolLenNum;
            barrelBuilder.TlCutcomRegBuilder.Value = cutComNum;
            barrelBuilder.Commit();
            barrelBuilder.Destroy();
        }
        else if (type == Tool.Types.Tcutter)
        {
            TToolBuilder tslotBuilder = collection.CreateTToolBuilder((CAMObject)tool);
            tslotBuilder.TlNumberBuilder.Value = toolnum;
            tslotBuilder.TlAdjRegBuilder.Value = toolLenNum;
            tslotBuilder.TlCutcomRegBuilder.Value = cutComNum;
            tslotBuilder.Commit();
            tslotBuilder.Destroy();
        }
        else if (type == Tool.Types.MillForm)
        {
            MillFormToolBuilder millformBuilder = collection.CreateMillFormToolBuilder((CAMObject)tool);
            millformBuilder.TlNumberBuilder.Value = toolnum;
            millformBuilder.TlAdjRegBuilder.Value = toolLenNum;
            millformBuilder.TlCutcomRegBuilder.Value = cutComNum;
            millformBuilder.Commit();
            millformBuilder.Destroy();
        }
        else
        {
            // Any other tool type is likewise left unchanged and reported with its type and
            // subtype codes.
            Print(LookupString(4362) + ((int)type).ToString() + LookupString(4352) + ((int)subtype).ToString());
        }
    }
    //------------------------------------------------------------------------------
    // Callback Name: update_cb
    // This callback is executed after a dialog control option is selected.
    //
    // This callback is executed when an object listed in the update order list is 
    // selected.
    // 
    // The argument block is the block that was activated.
    // ------------------------------------------------------------------------------
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        int errorCode = 0;
        try
        {
            // A selection change, like the mode and toggle changes, clears the numbers and
            // restarts the counter, so only tools of the current selection are listed.
            if (block == selectProgram)
            {
                // Without this reset the counter would continue from the last list, and numbers
                // assigned to the previous selection would be skipped.
                currentNumber = startNumberBlock.Value;
                tools.Clear();
                FruseToolList();
            }
            else if (block == this.modeEnum)
            {
                currentNumber = startNumberBlock.Value;
                tools.Clear();
                FruseToolList();
            }
            else if (block == this.planFileSelection)
            {
                // Switching files does not reset currentNumber, so auto-numbering continues from
                // where the last list stopped.
                NXMPconfigpath = planFileSelection.Path;
                tools.Clear();
                FruseToolList();
            }
            else if (block == this.autoNumberToggle)
            {
                currentNumber = startNumberBlock.Value;
                tools.Clear();
                FruseToolList();
            }
            else if (block == this.startNumberBlock)
            {
            }
            else if (block == this.endNumberBlock)
            {
            }
            else if (block == this.saveButton)
            {
                // Writes every parsed line into the plan file.
                CycSavevalue(NXMPconfigpath, toolListString.GetValue(), false);
            }
            else if (block == this.saveFilteredButton)
            {
                // The filtered save skips tools whose names start with one of the configured
                // prefixes, so auto-numbered tools are kept out of the file.
                CycSavevalue(NXMPconfigpath, toolListString.GetValue(), true);
            }
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    //------------------------------------------------------------------------------
    // This callback is executed when the OK button is clicked
    //------------------------------------------------------------------------------
    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            // apply_cb catches its own errors and returns 1, so this outer catch runs only if the
            // call itself fails.
            errorCode = apply_cb();
        }
        catch (System.Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    //------------------------------------------------------------------------------
    //  Method Name: GetBlockProperties
    // 
    //  Description: Method for returning the propertylist of a block
    //------------------------------------------------------------------------------
    public PropertyList GetBlockProperties(string blockID)
    {
        // Returns null when the block ID is unknown, after showing the error.
        PropertyList theProperties = null;
        try
        {
            theProperties = this.theDialog.GetBlockProperties(blockID);
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return theProperties;
    }
        
    /// <summary>
    /// Rebuilds the displayed list from the first selected group. The tools dictionary is not
    /// cleared here; the selection, mode, plan-file and toggle callbacks reset it.
    /// </summary>
    public void FruseToolList()
    {
        //列出筛选好的刀具
        toolListString.SetValue(new string[0]);
        NXOpen.TaggedObject[] selected = selectProgram.GetSelectedObjects();
        if (selected.Length == 0)
        {
            return;
        }
        // Only the first selected object is used, even when several are selected.
        CAMObject obj = (CAMObject)selected[0];
        CAMObject[] groups, opers;
        CycNcMembers(obj, out opers, out groups);
        List<Tool> toollist = GetOpersToolList(opers);
        // Counter for the non-plan mode; it restarts at 1 on every rebuild, unlike currentNumber.
        int toolnum = 1;
        int endnum = endNumberBlock.Value;
        foreach (Tool item in toollist)
        {
            // The mode string is compared for each tool; a mode other than this value numbers
            // tools 1, 2, 3 in the order of first use.
            if (modeEnum.ValueAsString == LookupString(4380))
            {
                int number;
                // Yields 0 when the plan has no line for this tool, and 0 means the tool has no
                // number yet.
                Get_Toolnumber(NXMPconfigpath, item.Name, out number);
                if (!tools.ContainsKey(item))
                {
                    // Only tools already listed are kept as they are; a tool whose number came
                    // from the plan keeps that number even if it falls outside the start–end
                    // range.
                    if (number == 0)
                    {
                        // Auto-numbering needs the toggle on, a name matching a prefix, and a
                        // counter still within the end limit; once the counter passes the end,
                        // further tools stay at 0.
                        bool autoNumber = autoNumberToggle.Value && IsThatTool(item.Name, prefixListString.GetValue()) && currentNumber <= endnum;
                        if (autoNumber)
                        {
                            // Skips a number that is already taken, but only once; for example,
                            // with start 50, end 52 and 50 already used, the tool gets 51 and the
                            // counter moves to 52; the next tool gets 52 without this check,
                            // because 52 is not below the end, and after that tools stay at 0.
                            if (currentNumber < endnum && tools.ContainsValue(currentNumber))
                            {
                                currentNumber++;
                            }
                            number = currentNumber;
                            currentNumber++;
                        }
                    }
                    // Adds the tool even when its number is still 0, so it appears in the list and
                    // can be edited by hand.
                    tools.Add(item, number);
                }
            }
            else
            {
                // The indexer overwrites numbers left from an earlier list instead of throwing on
                // a duplicate key as Add would.
                tools[item] = toolnum;
                toolnum++;
            }
        }

        string[] names = new string[tools.Count];
        int i = 0;
        foreach (KeyValuePair<Tool, int> pair in tools)
        {
            string name = pair.Key.Name;
            StringBuilder padding = new StringBuilder();
            // A tiny font is used only to measure the name; the resulting width decides how many
            // pad strings go between the name and the number.
            System.Drawing.Font font = new System.Drawing.Font(Resources2.StringTable.cCl7oumwfb(4392), 0.5f);
            System.Drawing.Size size = TextRenderer.MeasureText(name, font);
            // A name 12 units wide gets 8 pad strings; a width of 20 or more gives a count of 0 or
            // less, so no padding is added.
            int count = (int)Math.Round((double)(20 - size.Width));
            for (int j = 0; j < count; j++)
            {
                padding.Append(LookupString(1780));
            }
            // Each line is the tool name, the padding and the number, so it must still match the
            // line pattern that CycSetToolNumber and CycSavevalue apply.
            names[i] = pair.Key.Name + padding.ToString() + pair.Value.ToString();
            i++;
        }
        toolListString.SetValue(names);
    }
    /// <summary>
    /// Drops the found flag and keeps only the number, which is 0 when the tool is absent.
    /// </summary>
    public void Get_Toolnumber(string filename, string toolname, out int num)
    {
        int number;
        bool have;
        Get_Toolnumber_From_Plan(filename, toolname, out have, out number);
        num = number;
    }
    /// <summary>
    /// 读取计划文件找到指定刀具的刀号,没找到则为0
    /// </summary>
    /// <param name="file"></param>
    /// <param name="toolname"></param>
    public void Get_Toolnumber_From_Plan(string file, string toolname, out bool have, out int number)
    {
        // Defaults are set before the file is opened, so a tool that is absent gives false and 0;
        // a missing file makes the constructor throw instead.
        have = false;
        number = 0;
        //读取文件
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        string line;
        // The search stops at the first line whose name group equals the tool name, so for
        // duplicate lines the earliest one wins.
        Regex regex = new Regex(LookupString(3964));
        while ((line = sr.ReadLine()) != null)
        {
            Match m = regex.Match(line);
            if (IsSuccess(m))
            {
                string s = m.Groups[Resources2.StringTable.cCl7oumwfb(4324)].Value;
                if (s == toolname)
                {
                    // Convert.ToInt32 throws when the number group does not hold a valid integer,
                    // and the reader is then not closed.
                    number = Convert.ToInt32(m.Groups[LookupString(2360)].Value);
                    have = true;
                    break;
                }
            }
        }
        sr.Close();
    }

    public int Get_Toolnumber_From_Plan(string file, string toolname, out bool have, out string thatline)
    {
        //读取文件
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        string line;
        Regex regex = new Regex(LookupString(3964));
        // Counts every line read, matching or not, so the returned value is the zero-based line
        // index used by CycSavevalue to replace that line.
        int n = 0;
        while ((line = sr.ReadLine()) != null)
        {
            Match m = regex.Match(line);
            if (m.Success)
            {
                if (m.Groups[Resources2.StringTable.cCl7oumwfb(4324)].Value == toolname)
                {
                    have = true;
                    thatline = line;
                    sr.Close();
                    return n;
                }
            }
            n++;
        }
        // When the tool is absent, n equals the total line count, so no index in the file matches
        // it.
        thatline = "";
        have = false;
        sr.Close();
        return n; 
    }
    public int GetToolType(string file, string toolname, out bool have, out string thatline)
    {
        //读取文件
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        string line;
        // Uses a different pattern from the tool-line pattern; the whole match text, not a named
        // group, is compared with the key.
        Regex regex = new Regex(LookupString(4432));
        int n = 0;
        while ((line = sr.ReadLine()) != null)
        {
            Match m = regex.Match(line);
            if (m.Success)
            {
                // Returns the index of the first line whose match equals the key; CycSavevalue
                // inserts new lines in front of it so that tools of one kind stay together.
                if (m.Value == toolname)
                {
                    have = true;
                    thatline = line;
                    sr.Close();
                    return n;
                }
            }
            n++;
        }
        thatline = "";
        have = false;
        sr.Close();
        return n;
    }


    public void CycSavevalue(string path,string[] values, bool withlw)
    {
        // Lines that do not fit the pattern, such as blank ones, are skipped, so only tool lines
        // reach the file.
        Regex regex = new Regex(LookupString(3964));
        for (int i = 0; i < values.Length; i++)
        {
            string line = values[i];
            Match match = regex.Match(line);
            if (!IsSuccess(match))
            {
                continue;
            }
            string toolname = match.Groups[LookupString(4324)].Value;
            // The prefix list is read again for each line, so edits to it made in the dialog take
            // effect here.
            if (withlw && IsThatTool(toolname, prefixListString.GetValue()))
            {
                continue;
            }
            bool have; string value;
            // Returns the zero-based index of the existing line, or the line count when the tool
            // is absent.
            int toolnum = Get_Toolnumber_From_Plan(path, toolname, out have, out value);
            if (!have)
            {
                // Uses the second pattern to take a key from the new line; if it does not match,
                // the key is the empty string, which is passed on as is.
                Match typeMatch = new Regex(LookupString(4432)).Match(line);
                bool typeHave; string typeLine;
                int typeIndex = GetToolType(path, typeMatch.Value, out typeHave, out typeLine);
                if (!typeHave)
                {
                    // With no existing tool and no line of the same kind, the new line is appended
                    // at the end of the file.
                    StreamWriter sw = new StreamWriter(path, true, System.Text.Encoding.Default);
                    sw.WriteLine(line);
                    sw.Close();
                }
                else
                {
                    // Builds a temporary path by dropping the last four characters of the plan
                    // path and adding a suffix from the table; the path must have at least four
                    // characters.
                    string tempPath = path.Substring(0, path.Length - 4) + Resources2.StringTable.cCl7oumwfb(4450);
                    // FileMode.Create on the next line would also truncate the file, so the
                    // temporary file starts empty either way.
                    File.Create(tempPath).Close();
                    FileStream tempStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write);
                    StreamWriter writer = new StreamWriter(tempStream, System.Text.Encoding.Default);
                    FileStream planStream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    StreamReader reader = new StreamReader(planStream, System.Text.Encoding.Default);
                    string planLine = reader.ReadLine();
                    int n = 0;
                    while (planLine != null)
                    {
                        if (n == typeIndex)
                        {
                            // The rewritten line is written before the original line at typeIndex,
                            // so all existing lines are kept and the new one goes in front of
                            // them.
                            writer.WriteLine(Regex.Replace(line, LookupString(4468), LookupString(4486)));
                        }
                        writer.WriteLine(planLine);
                        planLine = reader.ReadLine();
                        n++;
                    }
                    writer.Flush();
                    writer.Close();
                    tempStream.Close();
                    reader.Close();
                    planStream.Close();
                    // The plan is replaced only after both streams are closed; an exception before
                    // this point leaves the plan unchanged and may leave the temporary file
                    // behind.
                    File.Copy(tempPath, path, true);
                    File.Delete(tempPath);
                }
            }
            else
            {
                // Same temporary-file scheme as above, but here the existing line is replaced
                // instead of a new one inserted.
                string tempPath = path.Substring(0, path.Length - 4) + LookupString(4450);
                File.Create(tempPath).Close();
                FileStream tempStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write);
                FileStream planStream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                StreamWriter writer = new StreamWriter(tempStream, System.Text.Encoding.Default);
                StreamReader reader = new StreamReader(planStream, System.Text.Encoding.Default);
                string planLine = reader.ReadLine();
                int n = 0;
                while (planLine != null)
                {
                    // Only the line at the index of the tool's first match is replaced, so later
                    // duplicate lines for the same tool stay as they were.
                    if (n == toolnum)
                    {
                        writer.WriteLine(Regex.Replace(line, LookupString(4468), LookupString(4486)));
                    }
                    else
                    {
                        writer.WriteLine(planLine);
                    }
                    planLine = reader.ReadLine();
                    n++;
                }
                writer.Flush();
                writer.Close();
                tempStream.Close();
                reader.Close();
                planStream.Close();
                File.Copy(tempPath, path, true);
                File.Delete(tempPath);
            }
        }
    }


    //-----------------------------------------------------------------------
    /// <summary>
    /// 读取设置文件中指定名称的值
    /// </summary>
    public void GetSetValue(string file, string setname, out bool have, out string value)
    {
        // Defaults are set first, so a setting that is absent gives false and an empty string.
        have = false;
        value = "";
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        Regex toolname = new Regex(LookupString(1222));
        string line = sr.ReadLine();
        // The first line is compared with a fixed header string from the table; on a mismatch the
        // file is reopened as UTF-16 and then as UTF-8, and the last reader is used even if its
        // header also differs.
        if (line != Resources2.StringTable.cCl7oumwfb(1600))
        {
            sr.Close();
            sr = new StreamReader(file, System.Text.Encoding.Unicode);
            line = sr.ReadLine();
            if (line != LookupString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, System.Text.Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        // Scanning starts at the first line already read, so the header itself is also tested
        // against the pattern.
        while (line != null)
        {
            Match m = toolname.Match(line);
            if (IsSuccess(m))
            {
                string s = m.Groups[LookupString(1626)].Value;
                if (s == setname)
                {
                    value = m.Groups[LookupString(1638)].Value;
                    have = true;
                    break;
                }
            }
            line = sr.ReadLine();
        }
        sr.Close();
    }
    /// <summary>
    /// 读取设置文件中指定名称的所有值
    /// </summary>
    public void GetSetValues(string file, string toolname, out bool have, out List<string> values)
    {
        // Unlike GetSetValue, this overload checks that the file exists and shows a warning
        // instead of throwing.
        have = false;
        values = new List<string>();
        if (!System.IO.File.Exists(file))
        {
            theUI.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Warning, LookupString(4894) + file);
            return;
        }
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        // Every matching line is collected, with no early break, so a setting that appears several
        // times gives several values in file order.
        Regex regex = new Regex(LookupString(4494));
        string line = sr.ReadLine();
        if (line != LookupString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, System.Text.Encoding.Unicode);
            line = sr.ReadLine();
            if (line != LookupString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, System.Text.Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        while (line != null)
        {
            Match m = regex.Match(line);
            if (IsSuccess(m))
            {
                string v = m.Groups[LookupString(1626)].Value;
                if (v == toolname)
                {
                    values.Add(m.Groups[LookupString(1638)].Value);
                    have = true;
                }
            }
            line = sr.ReadLine();
        }
        sr.Close();
    }
    /// <summary>
    /// 读取设置文件中指定名称的所有值,并按条件筛选
    /// </summary>
    public void GetSetValues(string file, string toolname, string filt, out bool have, out List<string> values, out List<string> filtvalues)
    {
        // Outputs are set before the existence check, so callers get empty lists, not null, when
        // the file is missing.
        have = false;
        values = new List<string>();
        filtvalues = new List<string>();
        if (!System.IO.File.Exists(file))
        {
            theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(4882), NXMessageBox.DialogType.Warning, LookupString(4894) + file);
            return;
        }
        StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
        Regex regex = new Regex(LookupString(4494));
        string line = sr.ReadLine();
        if (line != LookupString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, System.Text.Encoding.Unicode);
            line = sr.ReadLine();
            if (line != Resources2.StringTable.cCl7oumwfb(1600))
            {
                sr.Close();
                sr = new StreamReader(file, System.Text.Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        while (line != null)
        {
            Match m = regex.Match(line);
            if (m.Success)
            {
                string v = m.Groups[Resources2.StringTable.cCl7oumwfb(1626)].Value;
                if (v == toolname)
                {
                    values.Add(m.Groups[LookupString(1638)].Value);
                    have = true;
                }
            }
            line = sr.ReadLine();
        }
        sr.Close();
        // The filter runs only when at least one value was found, so filtvalues stays empty
        // otherwise.
        if (have)
        {
            // One value can yield several pieces: every match in it whose key group equals `filt`
            // adds its value group to the filtered list.
            Regex filtRegex = new Regex(LookupString(4908));
            MatchCollection ms;
            foreach (string item in values)
            {
                ms = filtRegex.Matches(item);
                if (ms.Count > 0)
                {
                    foreach (Match item1 in ms)
                    {
                        if (item1.Groups[LookupString(5286)].Value == filt)
                        {
                            filtvalues.Add(item1.Groups[Resources2.StringTable.cCl7oumwfb(1638)].Value);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 获取文件的编码类型
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public Encoding GetFileEncodeType(string filename)
    {
        // A missing file gives Encoding.Default instead of an exception.
        if (!File.Exists(filename))
        {
            return Encoding.Default;
        }
        Encoding r = null;
        FileStream fs = null;
        BinaryReader br = null;
        try
        {
            fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            br = new BinaryReader(fs);
            byte[] buffer = br.ReadBytes(2);
            // Reads the two-byte byte order mark: EF BB means UTF-8, FE FF big-endian UTF-16 and
            // FF FE little-endian UTF-16; other bytes from 239 up fall back to Default.
            if (buffer.Length != 0 && buffer[0] >= 239)
            {
                if (buffer[0] == 239 && buffer[1] == 187)
                {
                    r = Encoding.UTF8;
                }
                else if (buffer[0] == 254 && buffer[1] == 255)
                {
                    r = Encoding.BigEndianUnicode;
                }
                else if (buffer[0] == 255 && buffer[1] == 254)
                {
                    r = Encoding.Unicode;
                }
                else
                {
                    r = Encoding.Default;
                }
            }
            else if (buffer.Length != 0 && buffer[0] == 228 && buffer[1] == 189)
            {
                // A file that starts with these two bytes and has no byte order mark is also
                // treated as UTF-8.
                r = Encoding.UTF8;
            }
            else
            {
                r = Encoding.Default;
            }
        }
        catch (Exception)
        {
            // A one-byte file whose byte is 239 or more fails on buffer[1] and ends here with
            // Default, as does any read error.
            r = Encoding.Default;
        }
        finally
        {
            if (br != null)
            {
                br.Close();
            }
            if (fs != null)
            {
                fs.Close();
                fs.Dispose();
            }
        }
        return r;
    }

    /// <summary>
    /// Match derives from Group, so regex matches can be passed straight in.
    /// </summary>
    private static bool IsSuccess(System.Text.RegularExpressions.Group group)
    {
        return group.Success;
    }

    /// <summary>
    /// Returns the string-table entry for an ID; regex patterns, group names, block IDs and
    /// messages in this class all come through it.
    /// </summary>
    private static string LookupString(int id)
    {
        return Resources2.StringTable.cCl7oumwfb(id);
    }

    /// <summary>
    /// Called first in the instance constructor, before ValidateLicense.
    /// </summary>
    internal static void RegisterLicense()
    {
        Resources2.StringTable.tmZ7eFaeQH();
    }

    /// <summary>
    /// Runs the configuration host's module initializer; the constructor calls it right after
    /// RegisterLicense.
    /// </summary>
    internal static void ValidateLicense()
    {
        ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
    }

    /// <summary>
    /// First start-up step of the static constructor.
    /// </summary>
    internal static void InitializeHost()
    {
        Resources2.StringTable.xy17n3DDMt();
    }

    /// <summary>
    /// Third start-up step of the static constructor, run after the string table routine.
    /// </summary>
    internal static void InitializeRuntime()
    {
        LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
    }

    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
        // Turns the resolved handle into a Type for the license check.
        return Type.GetTypeFromHandle(handle);
    }

    internal static void ValidateLicenseType(Type type)
    {
        // LicenseManager.Validate throws LicenseException when no valid license is granted for the
        // type, which aborts loading the class.
        LicenseManager.Validate(type);
    }
}
