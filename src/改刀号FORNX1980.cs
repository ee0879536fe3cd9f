/*
 * Runs an NX Block Styler dialog that lists the cutting tools used by the operations under one
 * selected CAM group, gives each tool a number, writes those numbers into the tools and can store
 * them in a text plan file. The constructor reads the session, work part and CAM setup into static
 * fields and registers the callbacks. initialize_cb binds the block fields, and then
 * dialogShown_cb loads settings from the plan file. update_cb rebuilds the tool list through
 * FruseToolList whenever the selection, mode, file or toggle changes, and the two buttons write
 * the listed lines back to the plan through CycSavevalue. apply_cb and ok_cb parse the list text
 * again and pass each number to SetToolNumber, while tooltohave, Maxtoolnumber and savefilename
 * carry state between all these steps.
 */
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.ComponentModel;

/// <summary>
/// Together with the static constructor, this ties use of the class to Licensing.AppLicenseProvider
/// through LicenseManager.Validate.
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class 改刀号FORNX1980
{
    //Class members
    private static Session theSession = null;
    /// <summary>
    /// These session handles are static, so Main's catch block and every instance share them; they
    /// are filled only by the constructor.
    /// </summary>
    private static UFSession theUfSession = null;
    private static Part workPart = null;
    private static CAMSetup camSetup = null;
    private static UI theUI = null;

    /// <summary>
    /// The listing window is opened lazily by Print, which reports tool types that SetToolNumber
    /// does not handle.
    /// </summary>
    public static ListingWindow lw = null;

    private string theDlxFileName;
    private BlockDialog theDialog;
    private NXOpen.BlockStyler.Group group0;// Block type: Group
    private SelectObject select0;// Block type: SelectObject
    private Enumeration modeEnum;// Block type: Enumeration
    private FileSelection file_sel0;// Block type: File Selection
    private MultilineString multiline0;// Block type: Multiline String
    private Button button0;// Block type: Button
    private Button button1;// Block type: Button
    private NXOpen.BlockStyler.Group group1;// Block type: Group
    private Toggle toggle0;// Block type: Toggle
    private MultilineString multiline1;// Block type: Multiline String
    private IntegerBlock Present_Line;// Block type: Integer
    private IntegerBlock print_toolnum;// Block type: Integer
    /// <summary>
    /// This is the path of the plan text file. The constructor sets it, file_sel0 changes it in
    /// update_cb, and dialogShown_cb, FruseToolList and CycSavevalue all read from it.
    /// </summary>
    string savefilename = "";
    string replacename = "";
     /// <summary>
     /// Maps each listed tool to its number. FruseToolList fills it, update_cb clears it before
     /// each rebuild, and CycSetToolNumber searches it by tool name, so only tools from the last
     /// rebuild can be renumbered.
     /// </summary>
     Dictionary<Tool, int> tooltohave = new Dictionary<Tool, int>();
    /// <summary>
    /// This is the next candidate number for automatic assignment in plan mode. It is reset from
    /// Present_Line.Value when the dialog is shown and when the selection, mode or toggle changes,
    /// and it advances each time FruseToolList hands out a number.
    /// </summary>
    int Maxtoolnumber = 0;

    static 改刀号FORNX1980()
    {
        // LicenseManager.Validate throws when no license is granted, so the type initializer fails
        // and no instance of the class can be created.
        LicenseManager.Validate(typeof(改刀号FORNX1980));
    }

    //------------------------------------------------------------------------------
    //Constructor for NX Styler class
    //------------------------------------------------------------------------------
    internal 改刀号FORNX1980()
    {
        // Failures here are only reported, so the constructor can return with theDialog still
        // null; Show then fails on it and reports that as well.
        try
        {
            theSession = Session.GetSession();
           

            theUfSession = UFSession.GetUFSession();
            theUI = UI.GetUI();
            // An open work part with a CAM setup is required; without one, the exception is caught
            // below and the dialog is never created.
            workPart = theSession.Parts.Work;
            camSetup = workPart.CAMSetup;
            lw = theSession.ListingWindow;
            // The plan path is the APPDATA folder joined directly to a resource string, with no
            // separator added, so any separator must come from that string.
            savefilename = System.Environment.GetEnvironmentVariable("appdata") + GetString(3792);

            theDlxFileName = "改刀号FORNX1980.dlx";
            // NX looks up the .dlx layout by this file name; the block IDs used in initialize_cb
            // must exist in that layout.
            theDialog = theUI.CreateDialog(theDlxFileName);
            // Registration of callback functions
            theDialog.AddApplyHandler(new BlockDialog.Apply(apply_cb));
            theDialog.AddOkHandler(new BlockDialog.Ok(ok_cb));
            theDialog.AddUpdateHandler(new BlockDialog.Update(update_cb));
            // NX runs initialize_cb before dialogShown_cb, and both run before any update_cb. The
            // block fields bound in initialize_cb must therefore be ready before the later
            // callbacks read them.
            theDialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
            theDialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    //Entry point of the dialog
    //------------------------------------------------------------------------------
    public static void Main()
    {
        改刀号FORNX1980 the改刀号FORNX1980 = null;
        // Show blocks until the dialog closes, so the finally block disposes the dialog only after
        // the user has finished with it.
        try
        {
            the改刀号FORNX1980 = new 改刀号FORNX1980();
            the改刀号FORNX1980.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (the改刀号FORNX1980 != null)
                the改刀号FORNX1980.Dispose();
            the改刀号FORNX1980 = null;
        }
    }

    public static int GetUnloadOption(string arg)
    {
        // Asks NX to unload the library as soon as Main returns, so the static fields start empty
        // on each run.
        return System.Convert.ToInt32(Session.LibraryUnloadOption.Immediately);
    }

    public static void UnloadLibrary(string arg)
    {
    }

    //------------------------------------------------------------------------------
    //This method shows the dialog on the screen
    //------------------------------------------------------------------------------
    public NXOpen.UIStyler.DialogResponse Show()
    {
        
        // The finally block sets resp to 0, so the method returns 0 whatever happens in the
        // dialog.
        NXOpen.UIStyler.DialogResponse resp=0;
        try
        {
            theDialog.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            resp = 0;
        }
        return resp;
    }

    //------------------------------------------------------------------------------
    //Method Name: Dispose
    //------------------------------------------------------------------------------
    public void Dispose()
    {
        // The null check and reset let Dispose be called more than once.
        if (theDialog != null)
        {
            theDialog.Dispose();
            theDialog = null;
        }
    }

    //------------------------------------------------------------------------------
    //Method Name: Print
    //------------------------------------------------------------------------------
    public void Print(string nxString)
    {
        // Opens the listing window on first use so that WriteLine has a visible target.
        if (!lw.IsOpen)
        {
            lw.Open();
        }
        lw.WriteLine(nxString);
    }

    private static string GetString(int id)
    {
        // Every regex pattern, group name, file suffix and message text below comes from this
        // lookup by numeric ID.
        return Resources2.StringTable.cCl7oumwfb(id);
    }

    //------------------------------------------------------------------------------
    //---------------------Block UI Styler Callback Functions--------------------------
    //------------------------------------------------------------------------------

    //------------------------------------------------------------------------------
    //This callback is executed just before the dialog launch. Thus any value set 
    //here will take precedence and dialog will be launched showing that value. 
    //------------------------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            group0 = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("group0");
            file_sel0 = (FileSelection)theDialog.TopBlock.FindBlock("file_sel0");
            multiline0 = (MultilineString)((CompositeBlock)theDialog.TopBlock).FindBlock("multiline0");
            button0 = (Button)theDialog.TopBlock.FindBlock("button0");
            button1 = (Button)theDialog.TopBlock.FindBlock("button1");
            group1 = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("group1");
            toggle0 = (Toggle)theDialog.TopBlock.FindBlock("toggle0");
            multiline1 = (MultilineString)theDialog.TopBlock.FindBlock("multiline1");
            Present_Line = (IntegerBlock)theDialog.TopBlock.FindBlock("Present_Line");
            // The field print_toolnum is bound to the block with ID "Maxtoolnumber"; it holds the
            // upper limit for automatic numbering, not the running counter.
            print_toolnum = (IntegerBlock)theDialog.TopBlock.FindBlock("Maxtoolnumber");
            select0 = (SelectObject)theDialog.TopBlock.FindBlock("select0");
            // Limits what select0 accepts. FruseToolList later casts the first selected object to
            // CAMObject, and CycNcMembers casts it to NCGroup.
            select0.AddFilter(121, 160, -1);
            modeEnum = (Enumeration)theDialog.TopBlock.FindBlock("enum0");
        }
        catch (Exception ex)
        {
           theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    //Callback Name: dialogShown_cb
    //This callback is executed just before the dialog launch. This free form callback API provides advantage of specifying  
    //the value to be displayed in the dialog in realtime. 
    //----------------------------------------------------------------------------
    public void dialogShown_cb()
    {
        try
        {
            // The path field displays the default plan path that the constructor built.
            file_sel0.Path = savefilename;

            bool havetool;
            List<string> toolvalues;
            List<string> filtvalues;
            // Reads from the plan every value stored under the first key. From each value, it
            // keeps the parts labelled with the second key, and those become the prefix list in
            // multiline1 that IsThatTool and CycSavevalue check tool names against.
            GetSetValues(savefilename, GetString(3912), GetString(3924), out havetool, out toolvalues, out filtvalues);
            bool havepresent;
            string presentvalue;
            // If the plan file is missing, GetSetValue returns have = false without a message. The
            // block values then keep their layout defaults, whereas GetSetValues above has already
            // warned about the missing file.
            GetSetValue(savefilename, GetString(3932), out havepresent, out presentvalue);
            bool havemax;
            string maxvalue;
            GetSetValue(savefilename, GetString(3948), out havemax, out maxvalue);

            multiline1.SetValue(filtvalues.ToArray());
            if (havepresent)
            {
                // int.Parse throws on text that is not an integer. The catch block below then
                // reports the error and skips the remaining steps, including the reset of
                // Maxtoolnumber.
                Present_Line.Value = int.Parse(presentvalue);
            }
            if (havemax)
            {
                print_toolnum.Value = int.Parse(maxvalue);
            }
            // The counter always starts from the Present_Line block, whether or not the file
            // supplied a value for it.
            Maxtoolnumber = Present_Line.Value;
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    //Callback Name: apply_cb
    //------------------------------------------------------------------------------
    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            bool have_select;
                // With nothing selected, Apply does nothing and still returns success.
                var saveStuff = select0.GetSelectedObjects();
                have_select = saveStuff.Length > 0;
                if (have_select)
                {
                    // Uses the tooltohave map from the last list rebuild together with the current
                    // text of multiline0. After the builders commit, the operation navigator is
                    // refreshed so the new numbers show.
                    CycSetToolNumber();
                    theUfSession.UiOnt.Refresh();
                }
            
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }
    //------------------------------------------------------------------------------
    //Callback Name: GetOpersToolList
    //根据Ops组，筛选出各个不同的刀具
    //------------------------------------------------------------------------------
    public List<Tool> GetOpersToolList(CAMObject[] objs)
    {
        List<Tool> tools = new List<Tool>();
        foreach (CAMObject obj in objs)
        {
            // The cast requires every object passed in to be an operation, which is true of the
            // first output of CycNcMembers.
            Operation a = (Operation)obj;
            // In the machine tool view, the parent of an operation is the tool it uses, and the
            // result is cast to Tool.
            var parent = a.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);
            if (parent != null)
            {
                var tool = (Tool)parent;
                // Duplicates are dropped, so each tool appears once, in the order its first
                // operation was met.
                if (!tools.Contains(tool))
                {
                    tools.Add(tool);
                }
            }
        }

        return tools;
    }
    //------------------------------------------------------------------------------
    //Callback Name: CycSetToolNumber
    //Function: 按列表文本给刀具设置刀号
    //------------------------------------------------------------------------------
    public void CycSetToolNumber()
    {
       // The pattern must define the named groups ToolName and ToolNumber; lines that do not
       // match, such as blank lines, are skipped.
       Regex toolnamematch = new Regex(GetString(3964));
        string[] lines = multiline0.GetValue();
        Match match;
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i];
            match = toolnamematch.Match(line);
            if (!match.Success)
            {
                continue;
            }

            Tool thattool = null;
            // The first tool in the map with exactly this name wins. Names in the text that belong
            // to no listed tool are ignored.
            foreach (Tool tool in tooltohave.Keys)
            {
                if (tool.Name == match.Groups["ToolName"].Value)
                {
                    thattool = tool;
                    break;
                }
            }
            if (thattool != null)
            {
                // The same number goes into the tool number and both registers. For example, a
                // line whose ToolNumber group captures 7 sets the tool number, length register and
                // cutcom register all to 7, and int.Parse throws if the captured digits overflow
                // an int.
                SetToolNumber(thattool, int.Parse(match.Groups["ToolNumber"].Value), int.Parse(match.Groups["ToolNumber"].Value), int.Parse(match.Groups["ToolNumber"].Value));
            }
        }
    }
    //------------------------------------------------------------------------------
    //Callback Name: IsThatTool
    //Function: 判断刀具和已知刀具参数是否一致
    //------------------------------------------------------------------------------
    public bool IsThatTool(string toolname, String[] list)
    {
        bool result = false;
        // Returns true as soon as the name starts with any entry. An empty list gives false, while
        // an empty string in the list matches every name.
        foreach (var prefix in list)
        {
            if (toolname.StartsWith(prefix))
            {
                result = true;
                break;
            }
        }

        return result;
    }
    //------------------------------------------------------------------------------
    //Callback Name: CycNcMembers
    //Function: 循环之前选择组的成员,0层操作组，1层父组，2层子操作组
    //------------------------------------------------------------------------------
    public void CycNcMembers(CAMObject obj,out CAMObject[] opers,out CAMObject[] groups)
    {
        // The cast throws unless obj is an NCGroup.
        var thatgroup = (NCGroup)obj;
        List<CAMObject> list3 = new List<CAMObject>();
        List <CAMObject> list4 = new List<CAMObject>();
        // Walks the group depth first. Operations at every depth go into opers, and every nested
        // group goes into groups, each one followed by its own descendant groups. For example, a
        // group holding operation A and subgroup S, where S holds operation B, gives opers [A, B]
        // and groups [S].
        CAMObject[] list1 = thatgroup.GetMembers();
        CAMObject[] list2;
        CAMObject[] list5;
        for (int i = 0; i < list1.Length; i++)
        {
            var obj1 = list1[i];
            if (camSetup.IsOperation(obj1))
            {
                list4.Add(obj1);
            }
            else if (camSetup.IsGroup(obj1))
            {
                list3.Add(obj1);
                // The recursion has no depth limit and ends only at groups that have no subgroups.
                // Members that are neither operations nor groups are left out.
                CycNcMembers(obj1,out list2,out list5);
                list4.AddRange(list2);
                list3.AddRange(list5);
            }
        }
        opers = list4.ToArray();
        groups = list3.ToArray();
    }
    //------------------------------------------------------------------------------
    //Callback Name: SetToolNumber
    //------------------------------------------------------------------------------
    public void SetToolNumber(Tool tool,int toolnum,int toolLenNum,int cutComNum)
    {
            NCGroupCollection groups = camSetup.CAMGroupCollection;
            Tool.Types type;
            Tool.Subtypes subtype;
            tool.GetTypeAndSubtype(out type, out subtype);
            // Each tool type needs its own builder class. The values take effect only on Commit,
            // and Destroy then releases the builder.
            switch (type)
            {

                // Milling-type tools (Mill, T, Barrel, MillForm) get the tool number, the length
                // adjust register and the cutter compensation register.
                case Tool.Types.Mill:
                    {
                        MillToolBuilder builder2 = groups.CreateMillToolBuilder(tool);
                        builder2.TlNumberBuilder.Value = toolnum;
                        builder2.TlAdjRegBuilder.Value = toolLenNum;
                        builder2.TlCutcomRegBuilder.Value = cutComNum;
                        builder2.Commit();
                        builder2.Destroy();
                        break;
                    }
                case Tool.Types.T:
                    {
                        TToolBuilder builder0 = groups.CreateTToolBuilder(tool);
                        builder0.TlNumberBuilder.Value = toolnum;
                        builder0.TlAdjRegBuilder.Value = toolLenNum;
                        builder0.TlCutcomRegBuilder.Value = cutComNum;
                        builder0.Commit();
                        builder0.Destroy();

                        break;
                    }
                case Tool.Types.Barrel:
                    {
                        BarrelToolBuilder builder3 = groups.CreateBarrelToolBuilder(tool);
                        builder3.TlNumberBuilder.Value = toolnum;
                        builder3.TlAdjRegBuilder.Value = toolLenNum;
                        builder3.TlCutcomRegBuilder.Value = cutComNum;
                        builder3.Commit();
                        builder3.Destroy();

                        break;
                    }
                case Tool.Types.MillForm:
                    {
                        MillFormToolBuilder builder4 = groups.CreateMillFormToolBuilder(tool);
                        builder4.TlNumberBuilder.Value = toolnum;
                        builder4.TlAdjRegBuilder.Value = toolLenNum;
                        builder4.TlCutcomRegBuilder.Value = cutComNum;
                        builder4.Commit();
                        builder4.Destroy();
                        break;
                    }
                case Tool.Types.Drill:
                    // Drill subtypes set only the tool number and the length adjust register, so
                    // cutComNum is not used for them.
                    switch (subtype)
                    {
                        case Tool.Subtypes.DrillStd:
                            DrillStdToolBuilder builder5 = groups.CreateDrillStdToolBuilder(tool);
                            builder5.TlNumberBuilder.Value = toolnum;
                            builder5.TlAdjRegBuilder.Value = toolLenNum;
                            builder5.Commit();
                            builder5.Destroy();
                            break;
                        case Tool.Subtypes.DrillCore:
                            DrillCoreToolBuilder builder6 = groups.CreateDrillCoreToolBuilder(tool);
                            builder6.TlNumberBuilder.Value = toolnum;
                            builder6.TlAdjRegBuilder.Value = toolLenNum;
                            builder6.Commit();
                            builder6.Destroy();
                            break;
                        case Tool.Subtypes.DrillTap:
                            DrillTapToolBuilder builder7 = groups.CreateDrillTapToolBuilder(tool);
                            builder7.TlNumberBuilder.Value = toolnum;
                            builder7.TlAdjRegBuilder.Value = toolLenNum;
                            builder7.Commit();
                            builder7.Destroy();
                            break;
                        case Tool.Subtypes.DrillBore:
                            DrillBoreToolBuilder builder8 = groups.CreateDrillBoreToolBuilder(tool);
                            builder8.TlNumberBuilder.Value = toolnum;
                            builder8.TlAdjRegBuilder.Value=toolLenNum;
                            builder8.Commit();
                            builder8.Destroy();
                            break;
                        case Tool.Subtypes.DrillSpotdrill:
                            DrillSpotdrillToolBuilder builder9 = groups.CreateDrillSpotdrillToolBuilder(tool);
                            builder9.TlNumberBuilder.Value = toolnum;
                            builder9.TlAdjRegBuilder.Value=toolLenNum;
                            builder9.Commit();
                            builder9.Destroy();
                            break;
                        case Tool.Subtypes.DrillReam:
                            DrillReamerToolBuilder builder10 = groups.CreateDrillReamerToolBuilder(tool);
                            builder10.TlNumberBuilder.Value = toolnum;
                            builder10.TlAdjRegBuilder.Value=toolLenNum;
                            builder10.Commit();
                            builder10.Destroy();
                            break;
                        case Tool.Subtypes.DrillCountersink:
                            DrillCtskToolBuilder builder13 = groups.CreateDrillCtskToolBuilder(tool);
                            builder13.TlNumberBuilder.Value = toolnum;
                            builder13.TlAdjRegBuilder.Value=toolLenNum;
                            builder13.Commit();
                            builder13.Destroy();
                            break;
                        case Tool.Subtypes.DrillThreadMill:
                            DrillThreadMillToolBuilder builder11 = groups.CreateDrillThreadMillToolBuilder(tool);
                            builder11.TlNumberBuilder.Value = toolnum;
                            builder11.TlAdjRegBuilder.Value=toolLenNum;
                            builder11.Commit();
                            builder11.Destroy();
                            break;
                        case Tool.Subtypes.DrillChamferBoringBar:
                            DrillChamferBoringBarTool builder12 = groups.CreateDrillChamferBoringBarTool(tool);
                            builder12.TlNumberBuilder.Value = toolnum;
                            builder12.TlAdjRegBuilder.Value=toolLenNum;
                            builder12.Commit();
                            builder12.Destroy();
                            break;
                        default:
                            // A drill subtype with no matching case is printed as its integer type
                            // and subtype codes, and the tool is left unchanged.
                            Print(GetString(4336) + ((int)type).ToString() + GetString(4352) + ((int)subtype).ToString());
                            break;
                    }

                    break;
                default:
                    // Any other tool type is also only reported to the listing window, and its
                    // numbers stay as they were.
                    Print(GetString(4362) + ((int)type).ToString() + GetString(4352) + ((int)subtype).ToString());
                    break;
            }

    }
    //------------------------------------------------------------------------------
    //Callback Name: update_cb
    //------------------------------------------------------------------------------
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        int errorCode = 0;
        try
        {
            if (block == select0)
            {
                // Changing the selection clears the list and restarts the counter, so only tools
                // of the current selection are listed.
                Maxtoolnumber = Present_Line.Value;
                tooltohave.Clear();
                FruseToolList();
            }
            else if (block == modeEnum)
            {
                // Changing the mode switches FruseToolList between sequential numbering and plan
                // lookup, so the map is rebuilt from scratch.
                Maxtoolnumber = Present_Line.Value;
                tooltohave.Clear();
                FruseToolList();
            }
            else if (block == file_sel0)
            {
                // The new file is used for every later read and write. Unlike the other rebuild
                // branches, this one does not reset Maxtoolnumber, so automatic numbering
                // continues from its current value.
                savefilename=file_sel0.Path;
                tooltohave.Clear();
                FruseToolList();
            }
            else if (block == toggle0)
            {
                // Turning automatic numbering on or off changes which tools receive a new number,
                // so the list is rebuilt.
                Maxtoolnumber = Present_Line.Value;
                tooltohave.Clear();
                FruseToolList();
            }
            else if (block == button0)
            {
                // Writes every parsed line of the list into the plan file.
                CycSavevalue(savefilename, multiline0.GetValue(), false);
            }
            else if (block == button1)
            {
                // Same as the first button, except that tools whose names start with a prefix from
                // multiline1 are left out of the file.
                CycSavevalue(savefilename, multiline0.GetValue(), true);
            }
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        // errorCode is never changed, so update_cb always reports success, even after an error has
        // been shown.
        return errorCode;
    }
    //------------------------------------------------------------------------------
    //Callback Name: ok_cb
    //------------------------------------------------------------------------------
    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            // OK performs the same work as Apply and returns its code. apply_cb catches its own
            // errors, so it returns 1 rather than throwing.
            errorCode=apply_cb();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    //------------------------------------------------------------------------------
    //Function Name: GetBlockProperties
    //Description: Returns the propertylist of the specified BlockID
    //------------------------------------------------------------------------------
    public PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList theDlxBlockProperties = null;
        try
        {
            // On failure, the error is shown and null is returned, so callers must check for null.
            theDlxBlockProperties = theDialog.GetBlockProperties(blockID);

        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }

        return theDlxBlockProperties;
    }
    public void FruseToolList()//获取新的刀具列表与旧的进行保留比较
    {
        var template = new String[] { };
        // The list is cleared first, so an empty selection leaves it empty.
        multiline0.SetValue(template);
        NXOpen.TaggedObject[] selected = select0.GetSelectedObjects();

        bool need = selected.Length > 0;
        if (!need)
        {
            return;
        }
        // Only the first selected object is used; any further selections are ignored.
        CAMObject obj = (CAMObject)selected[0];
        CAMObject[] list1;
        CAMObject[] list2;
        CycNcMembers(obj, out list1, out list2);
        List<Tool> tools = GetOpersToolList(list1);

        int index = 1;
        // This is the upper limit for automatic numbers, read from the block bound in
        // initialize_cb.
        int maxnumber = print_toolnum.Value;
        int intBuf;
        foreach (Tool t in tools)
        {
            // In any mode but the plan mode, tools are simply numbered 1, 2, 3 in the order they
            // were found. A tool already present in tooltohave has its number overwritten.
            if (modeEnum.ValueAsString != GetString(4380))
            {
                tooltohave[t] = index;
                index++;
                continue;
            }
            // Plan mode reads the plan file once for each tool, and a missing file throws into
            // update_cb's catch. A result of 0 means either that the name was not found or that it
            // is listed with 0.
            Get_Toolnumber(savefilename, t.Name, out intBuf);
            // A tool kept from an earlier rebuild keeps its earlier number and does not use up a
            // new one.
            if (tooltohave.ContainsKey(t))
            {
                continue;
            }
            // A tool gets an automatic number only if it has none in the plan, the toggle is on,
            // its name starts with a prefix from multiline1 and the counter has not passed the
            // limit. Once the counter passes maxnumber, every later tool of this kind stays at 0.
            if (intBuf == 0 && toggle0.Value && IsThatTool(t.Name, multiline1.GetValue()) && Maxtoolnumber <= maxnumber)
            {
                // Steps over every number already in use, up to the maximum.
                while (Maxtoolnumber < maxnumber && tooltohave.ContainsValue(Maxtoolnumber))
                {
                    Maxtoolnumber++;
                }
                intBuf = Maxtoolnumber;
                Maxtoolnumber++;
            }
            // Add cannot fail on a duplicate key, because tools already in the map were skipped
            // above.
            tooltohave.Add(t, intBuf);
        }

        //文本格式
        var template2 = new string[tooltohave.Count];
        int j = 0;
        foreach (var pair in tooltohave)
        {
            StringBuilder sb = new StringBuilder();
            System.Drawing.Font font14 = new System.Drawing.Font("PB(4)", 0.5f);
            // The name's rendered width in this font decides how much padding goes between the
            // name and the number.
            System.Drawing.Size size14 = System.Windows.Forms.TextRenderer.MeasureText(pair.Key.Name, font14);//计算文本的高度和宽度

            // Padding is round(20 - width) spaces. For example, a width of 14 gives 6 spaces, and
            // a width of 20 or more gives none, because the loop does not run for zero or negative
            // counts.
            double Width = 20 - size14.Width;
            int NcCount = (int)Math.Round(Width);
            for (int i = 0; i < NcCount; i++)
            {
                sb.Append(" ");
            }
            // Each line is the tool name, then the padding, then the number. CycSetToolNumber and
            // CycSavevalue read these lines back with the resource pattern, so the two formats
            // have to agree.
            template2[j] = pair.Key.Name + sb.ToString() + pair.Value.ToString();
            j++;
        }
        multiline0.SetValue(template2);
    }
    //------------------------------------------------------------------------------
    //  循环得到新的刀号 
    //------------------------------------------------------------------------------
    public void Get_Toolnumber(string filename,string toolname,out int num)
    {
        int intBuf;
        bool wasexits;
        // Drops the found flag, so callers cannot tell a missing entry from one stored as 0.
        Get_Toolnumber_From_Plan(filename, toolname, out wasexits, out intBuf);
        num = intBuf;
    }

    public void Get_Toolnumber_From_Plan(string file, string toolname, out bool have, out int number)
    {
        have = false;
        number = 0;
        // The plan is read only as Encoding.Default here, without the fallback of GetSetValue, and
        // a missing file throws.
        StreamReader reader = new StreamReader(@file, Encoding.Default);
        Regex reg = new Regex(GetString(3964));
        Match match;
        string toolnametxt;
        string line = reader.ReadLine();
        while (line != null)
        {
            // Only the first line whose ToolName group equals the name exactly is used, and
            // int.Parse throws if its ToolNumber group does not fit an int.
            match = reg.Match(line);
            if (match.Success)
            {
                toolnametxt = match.Groups["ToolName"].Value;
                if (toolnametxt == toolname)
                {
                    number = int.Parse(match.Groups["ToolNumber"].Value);
                    have = true;
                    break;
                }
            }
            line = reader.ReadLine();
        }
        reader.Close();
    }

    /// <summary>
    /// Returns the zero-based index of the first line naming the tool. If there is none, it returns
    /// the file's line count. For a 4-line file with the tool on the third line the result is 2,
    /// and with no match it is 4, which no line index reaches.
    /// </summary>
    public int Get_Toolnumber_From_Plan(string file, string toolname, out bool have, out string thatline)
    {
        have = false;
        thatline = "";
        StreamReader reader = new StreamReader(@file, Encoding.Default);
        Regex reg = new Regex(GetString(3964));
        Match match;
        string line = reader.ReadLine();
        int num = 0;
        while (line != null)
        {
            match = reg.Match(line);
            if (match.Success && match.Groups["ToolName"].Value == toolname)
            {
                have = true;
                thatline = line;
                break;
            }
            line = reader.ReadLine();
            num++;
        }
        reader.Close();
        return num;
    }
    //------------------------------------------------------------------------------
    //  查找刀具类型所在行 
    //------------------------------------------------------------------------------
    public int GetToolType(string file,string toolname,out bool have, out string thatline)
    {
        have = false;
        thatline = "";
        StreamReader reader = new StreamReader(@file,Encoding.Default);
        Regex reg = new Regex(@"^(?<ToolName>T\d\d.*?)\x20\|");
        Match match = null;
        string line = reader.ReadLine();
        int num = 0;
        while (line != null)
        {
            match = reg.Match(line);
            // The comparison uses the whole match, including the closing " |", so callers must
            // pass a value that the same pattern produced. An empty name never matches, because
            // every successful match is at least five characters long.
            if (match.Success && match.Value == toolname)
            {
                have = true;
                thatline = line;
                break;
            }
            line = reader.ReadLine();
            num++;
        }
        reader.Close();

        return num;
    }
    //------------------------------------------------------------------------------
    //  循环附加改刀后刀路文件 
    //------------------------------------------------------------------------------
    public void CycSavevalue(string path,string[] values,bool withlw)//修改保存值后调用写入文本的函数
    {
        // Each entry is handled on its own, and every change rewrites the whole plan file. Later
        // entries therefore see the edits made by earlier ones.
        Regex reg = new Regex(GetString(3964));
        Match match;
        for (int i = 0; i < values.Length; i++)
        {
            string textmatch = values[i];
            match = reg.Match(textmatch);
            if (!match.Success)
            {
                continue;
            }
            string toolname = match.Groups["ToolName"].Value;
            // When skip is requested, tools whose names start with any prefix from multiline1 are
            // not written.
            bool skip = withlw && IsThatTool(toolname, multiline1.GetValue());
            if (skip)
            {
                continue;
            }

            bool have0;
            string thatlin;
            // have is the line index of the tool in the plan, or the line count when have0 is
            // false.
            int have = Get_Toolnumber_From_Plan(path, toolname, out have0, out thatlin);
            // The temporary file replaces the last four characters of the path. For example,
            // plan.txt becomes planSave.txt, and a path shorter than four characters makes
            // Substring throw.
            string SaveFilePath = path.Substring(0, path.Length - 4) + "Save.txt";//最后储存的文件
            if (!have0)
            {
                Regex typereg = new Regex(@"^(?<ToolName>T\d\d.*?)\x20\|");
                Match typematch = typereg.Match(textmatch);
                bool hastooleType;
                string typeline;
                // A tool that is not in the plan is placed under the header line whose leading
                // T-number part matches its own.
                int type = GetToolType(path, typematch.Value, out hastooleType, out typeline);
                if (!hastooleType)
                {
                    // With no matching header, the raw line is appended to the end of the file,
                    // without the bracket replacement used in the other two branches.
                    StreamWriter appender = new StreamWriter(path, true, Encoding.Default);
                    appender.WriteLine(textmatch);
                    appender.Close();
                    continue;
                }

                // File.Create and then FileMode.Create both leave an empty temporary file, ready
                // to receive the rewritten plan.
                FileStream fs3 = File.Create(SaveFilePath);
                fs3.Close();
                FileStream fs4 = new FileStream(SaveFilePath, FileMode.Create, FileAccess.Write);
                StreamWriter swriter = new StreamWriter(fs4, Encoding.Default);
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);//打开目标文件
                StreamReader sr = new StreamReader(fs, Encoding.Default);//指定txt文件的编码类型，防止出现乱码
                string filestr = sr.ReadLine();
                int num = 0;
                while (filestr != null)
                {
                    // The new line is written just before the header line, so it becomes the first
                    // entry in that section, and all original lines follow.
                    if (num == type)
                    {
                        // Every bracketed part of the list line is replaced by a resource string
                        // before it is stored.
                        swriter.WriteLine(Regex.Replace(textmatch, @"\[([^\]]*)\]", GetString(4486)));
                    }
                    swriter.WriteLine(filestr);
                    filestr = sr.ReadLine();
                    num++;
                }
                swriter.Flush();
                swriter.Close();
                fs4.Close();
                sr.Close();
                fs.Close();
                // The rewritten copy replaces the plan, and the file is always written back as
                // Encoding.Default, whatever encoding it was read in.
                File.Copy(SaveFilePath, path, true);
                File.Delete(SaveFilePath);
            }
            else
            {
                FileStream fs3 = File.Create(SaveFilePath);
                fs3.Close();
                FileStream fs2 = new FileStream(SaveFilePath, FileMode.Create, FileAccess.Write);
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);//打开目标文件
                StreamWriter swriter2 = new StreamWriter(fs2, Encoding.Default);
                StreamReader sr = new StreamReader(fs, Encoding.Default);//指定txt文件的编码类型，防止出现乱码
                string filestr = sr.ReadLine();
                int num = 0;
                while (filestr != null)
                {
                    // An existing entry is replaced in place, and the line count stays the same.
                    if (num == have)
                    {
                        swriter2.WriteLine(Regex.Replace(textmatch, @"\[([^\]]*)\]", GetString(4486)));
                    }
                    else
                    {
                        swriter2.WriteLine(filestr);
                    }
                    filestr = sr.ReadLine();
                    num++;
                }
                swriter2.Flush();
                swriter2.Close();
                fs2.Close();
                sr.Close();
                fs.Close();
                File.Copy(SaveFilePath, path, true);
                File.Delete(SaveFilePath);
            }
        }
    }
    //------------------------------------------------------------------------------
    // 读取文档设定值  
    //------------------------------------------------------------------------------
    public void GetSetValue(string file,string setname,out bool have,out string value)
    {
        have = false;
        value = "";
        if (!File.Exists(file))
        {
            // A missing file returns have = false and an empty value without any message.
            return;
        }
        StreamReader reader = new StreamReader(file, Encoding.Default);
        // The pattern's name and value groups are themselves named by resource strings, so the
        // group names stay in step with the pattern text.
        Regex reg = new Regex(GetString(1222));
        string line = reader.ReadLine();
        // The plan is expected to start with a header line. If the first line does not
        // match as ANSI, it is re-read as UTF-16 and then UTF-8, and with UTF-8 the search starts
        // even when the header still does not match.
        if (line != GetString(1600))
        {
            reader.Close();
            reader = new StreamReader(file, Encoding.Unicode);
            line = reader.ReadLine();
            if (line != GetString(1600))
            {
                reader.Close();
                reader = new StreamReader(file, Encoding.UTF8);
                line = reader.ReadLine();
            }
        }
        Match match;
        while (line != null)
        {
            // The first line read is tested too, and only the first matching setting is returned.
            match = reg.Match(line);
            if (match.Success && match.Groups[GetString(1626)].Value == setname)
            {
                value = match.Groups[GetString(1638)].Value;
                have = true;
                break;
            }
            line = reader.ReadLine();
        }
        reader.Close();
    }
    public void GetSetValues(string file, string toolname, out bool have, out List<string> values)
    {
        have = false;
        //utf-8保存的记事本文件：UTF-8
        //utf-16保存的记事本文件：Unicode
        //ANSI保存的记事本文件：Default
        values = new List<string>();
        // Unlike GetSetValue, a missing file here raises a warning box before returning empty
        // results.
        if (!File.Exists(file))
        {
            theUI.NXMessageBox.Show("文件打开失败：", NXMessageBox.DialogType.Warning, GetString(4894) + @file);
            return;
        }
        StreamReader reader = new StreamReader(file, Encoding.Default);
        Regex reg = new Regex(GetString(4494));
        string line = reader.ReadLine();
        if (line != GetString(1600))
        {
            reader.Close();
            reader = new StreamReader(file, Encoding.Unicode);
            line = reader.ReadLine();
            if (line != GetString(1600))
            {
                reader.Close();
                reader = new StreamReader(file, Encoding.UTF8);
                line = reader.ReadLine();
            }
        }
        Match match;
        while (line != null)
        {
            match = reg.Match(line);
            // Every matching line is collected in file order, not only the first.
            if (match.Success && match.Groups[GetString(1626)].Value == toolname)
            {
                values.Add(match.Groups[GetString(1638)].Value);
                have = true;
            }
            line = reader.ReadLine();
        }
        reader.Close();
    }

    /// <summary>
    /// Does what the four-argument GetSetValues does, then splits each collected value into
    /// labelled parts and keeps the parts whose label equals filt.
    /// </summary>
    public void GetSetValues(string file, string toolname, string filt,out bool have, out List<string> values,out List<string> filtvalues)
    {
        have = false;
        values = new List<string>();
        filtvalues = new List<string>();
        if (!File.Exists(file))
        {
            theUI.NXMessageBox.Show("文件打开失败：", NXMessageBox.DialogType.Warning, GetString(4894) + @file);
            return;
        }
        StreamReader reader = new StreamReader(file, Encoding.Default);
        Regex reg = new Regex(GetString(4494));
        string line = reader.ReadLine();
        if (line != GetString(1600))
        {
            reader.Close();
            reader = new StreamReader(file, Encoding.Unicode);
            line = reader.ReadLine();
            if (line != GetString(1600))
            {
                reader.Close();
                reader = new StreamReader(file, Encoding.UTF8);
                line = reader.ReadLine();
            }
        }
        Match match;
        while (line != null)
        {
            match = reg.Match(line);
            if (match.Success && match.Groups[GetString(1626)].Value == toolname)
            {
                values.Add(match.Groups[GetString(1638)].Value);
                have = true;
            }
            line = reader.ReadLine();
        }
        reader.Close();

        // When no setting matched, values is empty and filtvalues stays empty.
        if (have)
        {
            Regex regex = new Regex(GetString(4908));
            foreach (string value in values)
            {
                MatchCollection mcs = regex.Matches(value);
                if (mcs.Count > 0)
                {
                    foreach (Match mc in mcs)
                    {
                        // One value can give several entries, one for each part carrying the filt
                        // label.
                        if (mc.Groups[GetString(5286)].Value == filt)
                        {
                            filtvalues.Add(mc.Groups[GetString(1638)].Value);
                        }
                    }
                }
            }
        }
    }
    #region 文件编码检测
    /// <summary>
    /// Guesses a file's encoding from its first two bytes. A missing file, an empty file and any
    /// read error all fall back to Encoding.Default.
    /// </summary>
    public Encoding GetFileEncodeType(string filename)
    {
        bool failback;
        Encoding enType;
        FileStream fs = null;
        BinaryReader br = null;
        if (!File.Exists(filename))
        {
            return Encoding.Default;
        }
        byte[] bytes;
        try
        {
            fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            br = new BinaryReader(fs);

            bytes = br.ReadBytes(2);
            // Only a first byte of 239 or more can start one of the byte order marks checked
            // below.
            failback = bytes.Length > 0 && bytes[0] >= 239;
            if (failback)
            {
                // EF BB means UTF-8 with a byte order mark, FE FF means big-endian UTF-16, and FF
                // FE means little-endian UTF-16.
                if (bytes[0] == 239 && bytes[1] == 187)
                {
                    enType = Encoding.UTF8;
                }
                else if (bytes[0] == 254 && bytes[1] == 255)
                {
                    enType = Encoding.BigEndianUnicode;
                }
                else if (bytes[0] == 255 && bytes[1] == 254)
                {
                    enType = Encoding.Unicode;
                }
                else
                {
                    enType = Encoding.Default;
                }
            }
            else if (bytes.Length > 0 && bytes[0] == 228 && bytes[1] == 189)
            {
                enType = Encoding.UTF8;
            }
            else
            {
                enType = Encoding.Default;
            }
        }
        catch
        {
            // A one-byte file whose byte passes either test above makes bytes[1] throw. That error
            // lands here, and the result is Encoding.Default.
            enType = Encoding.Default;
        }
        finally
        {
            // The reader and the stream are closed whether detection succeeded or failed.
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
        return enType;
        #endregion
    }

    /// <summary>
    /// A nested exception type with a message constructor, under the same license check as the
    /// outer class; its static constructor validates before first use.
    /// </summary>
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class LicenseException : ApplicationException
    {
        static LicenseException()
        {
            LicenseManager.Validate(typeof(LicenseException));
        }

        public LicenseException(string msg) : base(msg)
        {

        }
    }
}
