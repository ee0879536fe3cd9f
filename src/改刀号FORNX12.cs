/*
 * Builds an NX CAM dialog that gives the tools used under a selected CAM group their tool numbers,
 * then writes those numbers into the tools. When the selection or an option changes, update_cb
 * resets the shared hashtool dictionary and the toolnumber counter and calls FruseToolList.
 * FruseToolList walks the group recursively, collects the distinct tools and numbers them, either
 * by list position or from the text file at filename. It shows one "name, padding, number" line
 * per tool in a multiline box. Apply and OK parse those lines back with the same regex and push
 * each number through a type-specific tool builder. Two buttons write the lines back into the
 * file, replacing or inserting one line per tool.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// The LicenseProvider attribute tells LicenseManager.Validate, called from the static constructor,
/// which provider to ask for this type; Validate throws LicenseException when no valid license is
/// granted.
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class 改刀号FORNX12
{
    /// <summary>
    /// The static session handles are reassigned by every constructor call and are read by instance
    /// methods and by the static UnloadLibrary.
    /// </summary>
    private static NXOpen.Session theSession;
    private static UFSession theUfSession;
    private static NXOpen.Part workPart;
    private static CAMSetup camSetup;
    private static NXOpen.UI theUI;
    /// <summary>
    /// Print writes to this listing window; SetToolNumber uses it to report tool types it cannot
    /// handle.
    /// </summary>
    public static ListingWindow Listing;
    /// <summary>
    /// Path of the Block Styler layout, taken from the string table and passed to CreateDialog in
    /// the constructor.
    /// </summary>
    private string theDlxFileName;
    private NXOpen.BlockStyler.BlockDialog theDialog;
    private NXOpen.BlockStyler.Group Group;
    /// <summary>
    /// The block fields stay null until initialize_cb looks them up by ID, so the later callbacks
    /// depend on NX running initialize_cb first.
    /// </summary>
    private SelectObject selectobject1;
    private Enumeration OtEnumPlane;
    private FileSelection selection0;
    private MultilineString OtMultilineOprNames;
    private NXOpen.BlockStyler.Button LfTransfer;
    private NXOpen.BlockStyler.Button PvLoadSheetr;
    private NXOpen.BlockStyler.Group Group0;
    private Toggle ToOperInSel;
    private MultilineString OtMultilineToolNames;
    private IntegerBlock ItBegNum;
    private IntegerBlock ItSpcNum;
    /// <summary>
    /// Starts as the APPDATA folder plus a string-table suffix and is replaced by the
    /// file-selection path in update_cb. The same file is read as the settings source, read as the
    /// tool-number plan, and rewritten by CycSavevalue.
    /// </summary>
    private string filename; // 全局字符串
    private string selectfile;
    /// <summary>
    /// Cleared before each refill in update_cb, so its keys are only the tools of the current
    /// selection. CycSetToolNumber looks tools up by name among these keys.
    /// </summary>
    private Dictionary<NXOpen.CAM.Tool, int> hashtool; // 用于储存工具和刀号的哈希表（序号刀具列表字典）
    /// <summary>
    /// Next number for unlisted tools whose names match a prefix. update_cb resets it to ItBegNum,
    /// FruseToolList increments it, and FruseToolList stops handing out numbers once it passes
    /// ItSpcNum.
    /// </summary>
    private int toolnumber; // 起始刀号

    /// <summary>
    /// Runs once, before the type is first used. If LicenseManager.Validate throws here, type
    /// initialization fails and every later use of the class throws TypeInitializationException.
    /// </summary>
    static 改刀号FORNX12()
    {
        Resources2.StringTable.xy17n3DDMt();
        Resources2.StringTable.tmZ7eFaeQH();
        LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
        ValidateLicense(GetTypeOf(Constants.TokenResolver.BOH5nICkW3Rhd(33554605)));
    }

    /// <summary>
    /// The runtime and license calls come before anything touches the NX session. The callbacks are
    /// registered here, before Show, so NX can invoke them while the dialog is open.
    /// </summary>
    public 改刀号FORNX12()
    {
        InitializeRuntime();
        CheckLicense();
        theSession = NXOpen.Session.GetSession();
        theUfSession = UFSession.GetUFSession();
        workPart = theSession.Parts.Work;
        camSetup = workPart.CAMSetup;
        theUI = NXOpen.UI.GetUI();
        theUfSession.Ps.SetJournalState(0); // 中断日志
        Listing = theSession.ListingWindow;
        theDlxFileName = GetString(5300);
        theDialog = theUI.CreateDialog(theDlxFileName);
        theDialog.AddApplyHandler(new BlockDialog.Apply(apply_cb));
        theDialog.AddOkHandler(new BlockDialog.Ok(ok_cb));
        theDialog.AddUpdateHandler(new BlockDialog.Update(update_cb));
        theDialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
        theDialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));
        // If APPDATA is not set this returns null, and the concatenations below then yield just
        // the string-table suffixes, because C# treats a null operand as an empty string.
        filename = System.Environment.GetEnvironmentVariable("appdata");
        selectfile = filename + GetString(678);
        filename = filename + GetString(3792);
        hashtool = new Dictionary<NXOpen.CAM.Tool, int>();
    }
    /// <summary>
    /// Entry point NX calls. The dialog is disposed in finally whether Show succeeds or throws, and
    /// any exception is shown in a message box rather than passed back to NX.
    /// </summary>
    public static void Main()
    {
        改刀号FORNX12 dialog = null;
        try
        {
            dialog = new 改刀号FORNX12();
            dialog.Show();
        }
        catch (Exception ex)
        {
            UI.GetUI().NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (dialog != null)
                dialog.Dispose();
            dialog = null;
        }
    }
    /// <summary>
    /// Tells NX to unload this library as soon as Main returns.
    /// </summary>
    public static int GetUnloadOption(string arg)
    {
        return Convert.ToInt32(NXOpen.Session.LibraryUnloadOption.Immediately);
    }
    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    /// <summary>
    /// Errors from showing the dialog are reported in a message box; the method returns 0 in every
    /// case.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            theDialog.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }
    /// <summary>
    /// Nulling the field after Dispose makes a second call a no-op.
    /// </summary>
    public void Dispose()
    {
        if (theDialog != null)
            theDialog.Dispose();
        theDialog = null;
    }
    /// <summary>
    /// Opens the listing window on first use so that WriteLine has a visible target.
    /// </summary>
    public void Print(string nxString) // 输出窗口
    {
        if (!Listing.IsOpen) Listing.Open(); Listing.WriteLine(nxString);
    }

    // 回调函数
    public void initialize_cb()
    {
        try
        {
            // The block IDs must match those in the layout file. A block of a different type makes
            // the cast throw InvalidCastException, which the catch below reports, and the fields
            // after it stay null.
            Group = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("Group");
            selectobject1 = (SelectObject)theDialog.TopBlock.FindBlock("SelectObject1");
            OtEnumPlane = (Enumeration)theDialog.TopBlock.FindBlock("OtEnumPlane");
            selection0 = (FileSelection)theDialog.TopBlock.FindBlock("selection0");
            OtMultilineOprNames = (MultilineString)theDialog.TopBlock.FindBlock("OtMultilineOprNames");
            LfTransfer = (NXOpen.BlockStyler.Button)theDialog.TopBlock.FindBlock("LfTransfer");
            PvLoadSheetr = (NXOpen.BlockStyler.Button)theDialog.TopBlock.FindBlock("PvLoadSheetr");
            Group0 = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("Group0");
            ToOperInSel = (Toggle)theDialog.TopBlock.FindBlock("ToOperInSel");
            OtMultilineToolNames = (MultilineString)theDialog.TopBlock.FindBlock("OtMultilineToolNames");
            ItBegNum = (IntegerBlock)theDialog.TopBlock.FindBlock("ItBegNum");
            ItSpcNum = (IntegerBlock)theDialog.TopBlock.FindBlock("ItSpcNum");
            // Limits what SelectObject1 accepts. FruseToolList later casts the first selected
            // object to a CAM group, so the filter must keep other objects out.
            selectobject1.AddFilter(121, 160, -1);
        }
        catch (Exception ex)
        {
            UI.GetUI().NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    public void dialogShown_cb()
    {
        try
        {
            // Shows the current file in the file selector, then reads the settings from that same
            // file.
            selection0.Path = filename;
            // Only the filtered values are used: they become the name-prefix list that IsThatTool
            // later reads back from OtMultilineToolNames. If the file does not exist, this call
            // warns and returns empty lists, and the StreamReader in GetSetValue on the next line
            // then throws, which the catch below reports.
            GetSetValues(filename, "Operation", GetString(3924), out bool first, out List<string> strs, out List<string> filtstrs);
            GetSetValue(filename, "Toolbg", out bool firs, out string ss);
            GetSetValue(filename, "Inopers", out bool first1, out string str1);
            OtMultilineToolNames.SetValue(filtstrs.ToArray());
            if (firs)
            {
                // int.Parse throws FormatException on a non-numeric setting; the catch reports it,
                // and ItBegNum keeps its layout default.
                int anindex = int.Parse(ss);
                ItBegNum.Value = anindex;
            }
            if (first1)
            {
                ItSpcNum.Value = int.Parse(str1);
            }
            // The counter is seeded only after the start-number setting may have replaced the
            // block value, so numbering begins at the saved start.
            toolnumber = ItBegNum.Value;
        }
        catch (Exception ex)
        {
            UI.GetUI().NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            // The selection only decides whether anything happens. The numbers come from the text
            // box lines, not from the selected objects.
            NXOpen.TaggedObject[] NcGroups = selectobject1.GetSelectedObjects(); // 选取工序节点
            if (NcGroups.Length != 0)
            {
                // Reads the lines currently in the box, so any edits the user made to the numbers
                // are applied instead of the values stored in hashtool.
                CycSetToolNumber(); // 改刀号
                // Refreshes the operation navigator so the new tool numbers appear there.
                theUfSession.UiOnt.Refresh();
            }
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            // A non-zero result tells Block Styler that the apply failed. Tools committed before
            // the exception keep their new numbers.
            return errorCode;
        }
        return errorCode;
    }
    // 获取工序所使用的刀具（不重复）
    public List<NXOpen.CAM.Tool> GetOpersToolList(NXOpen.CAM.CAMObject[] objs)
    {
        // Every element of objs is cast to Operation, so callers must pass operations only;
        // CycNcMembers returns groups in a separate array for this reason.
        List<NXOpen.CAM.Tool> toollist = new List<NXOpen.CAM.Tool>();
        foreach (NXOpen.CAM.CAMObject obj in objs)
        {
            NXOpen.CAM.Operation operation = (NXOpen.CAM.Operation)obj;
            // The parent in the machine-tool view is the tool holding the operation. If that
            // parent is not a Tool, the as-cast gives null and the operation is skipped.
            NXOpen.CAM.NCGroup parent = operation.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);
            NXOpen.CAM.Tool tool = parent as NXOpen.CAM.Tool;
            if (tool != null)
            {
                // List.Contains removes repeats while keeping the order in which tools are first
                // met. For example, op1 and op3 both using T1 and op2 using T2 give [T1, T2].
                if (!toollist.Contains(tool))
                    toollist.Add(tool);
            }
        }
        return toollist;
    }
    // 按列表中的刀号给刀具改刀号
    public void CycSetToolNumber()
    {
        // Each line is parsed with the same plan regex used for the file. Lines that do not match
        // are skipped.
        Regex reg = new Regex(GetString(3964));
        string[] oprname = OtMultilineOprNames.GetValue();
        for (int i = 0; i < oprname.Length; i++)
        {
            string str = oprname[i];
            Match m = reg.Match(str);
            if (!m.Success) continue;
            NXOpen.CAM.NCGroup tool = null;
            // 遍历刀具列表，找到名称相同的刀具
            var ie = hashtool.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                if (ie.Current.Name == m.Groups[GetString(4324)].Value)
                {
                    tool = ie.Current;
                    break;
                }
            }
            // 最后如果存在这把刀具，给这把刀具改刀号
            if (tool != null)
            {
                // One parsed number feeds the tool number, the length register and the
                // cutter-compensation register alike. For example, a line whose num group is 5
                // gives SetToolNumber(tool, 5, 5, 5). int.Parse throws on an out-of-range value,
                // which aborts the remaining lines through apply_cb's catch.
                SetToolNumber((NXOpen.CAM.Tool)tool, int.Parse(m.Groups["num"].Value), int.Parse(m.Groups["num"].Value), int.Parse(m.Groups["num"].Value));
            }
        }
    }
    // 判断是否是所需工具
    public bool IsThatTool(string toolname, string[] list)
    {
        // Returns true when toolname starts with any entry in list. For example, prefixes {"D",
        // "R"} match "D10" and not "B6". An empty entry matches every name, because StartsWith("")
        // is true, and an empty list matches nothing.
        string[] n = list;
        bool have = false;
        for (int i = 0; i < n.Length; i++)
        {
            string strr = n[i];
            bool has = toolname.StartsWith(strr);
            if (has)
            {
                have = true;
            }
        }
        return have;
    }
    // 遍历NcGroup里的工序和子组
    public void CycNcMembers(NXOpen.CAM.CAMObject obj, out NXOpen.CAM.CAMObject[] opers, out NXOpen.CAM.CAMObject[] groups)
    {
        // The cast throws InvalidCastException if obj is not a group. Members that are neither
        // operations nor groups are dropped.
        NXOpen.CAM.NCGroup NcGroup = (NXOpen.CAM.NCGroup)obj;
        List<NXOpen.CAM.CAMObject> listgrp = new List<NXOpen.CAM.CAMObject>();
        List<NXOpen.CAM.CAMObject> listops = new List<NXOpen.CAM.CAMObject>();
        NXOpen.CAM.CAMObject[] members = NcGroup.GetMembers();
        foreach (NXOpen.CAM.CAMObject member in members)
        {
            bool isop = camSetup.IsOperation(member);
            bool isgrp = camSetup.IsGroup(member);
            if (isop)
            {
                listops.Add(member);
            }
            else if (isgrp)
            {
                listgrp.Add(member);
                // Depth-first recursion. For group A holding op1 and subgroup B, where B holds
                // op2, the result is opers [op1, op2] and groups [B]. The starting group itself is
                // never placed in groups.
                CycNcMembers(member, out NXOpen.CAM.CAMObject[] subops, out NXOpen.CAM.CAMObject[] subgrps);
                listops.AddRange(subops);
                listgrp.AddRange(subgrps);
            }
        }
        opers = listops.ToArray();
        groups = listgrp.ToArray();
    }
    // 给刀具改刀号
    public void SetToolNumber(NXOpen.CAM.Tool tool, int toolnum, int toolLenNum, int cutComNum)
    {
        // Each supported tool kind gets its own builder, and the builder is committed and then
        // destroyed. If Commit throws, Destroy is skipped and the exception goes to the caller.
        NXOpen.CAM.NCGroupCollection theCAMGroupCollection = camSetup.CAMGroupCollection;
        NXOpen.CAM.Tool.Types type;
        NXOpen.CAM.Tool.Subtypes subtype;
        tool.GetTypeAndSubtype(out type, out subtype);
        // Mill, Barrel, T and MillForm tools set all three numbers. The drill subtypes below set
        // only the tool number and the length register, so cutComNum has no effect on them.
        if (type == NXOpen.CAM.Tool.Types.Mill)
        {
            NXOpen.CAM.MillToolBuilder theBuilder = theCAMGroupCollection.CreateMillToolBuilder(tool);
            theBuilder.TlNumberBuilder.Value = toolnum;
            theBuilder.TlAdjRegBuilder.Value = toolLenNum;
            theBuilder.TlCutcomRegBuilder.Value = cutComNum;
            theBuilder.Commit();
            theBuilder.Destroy();
        }
        else if (type == NXOpen.CAM.Tool.Types.Drill)
        {
            if (subtype == NXOpen.CAM.Tool.Subtypes.Standard)
            {
                NXOpen.CAM.DrillStdToolBuilder theBuilder = theCAMGroupCollection.CreateDrillStdToolBuilder(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else if (subtype == NXOpen.CAM.Tool.Subtypes.Bore)
            {
                NXOpen.CAM.DrillBoreToolBuilder theBuilder = theCAMGroupCollection.CreateDrillBoreToolBuilder(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else if (subtype == NXOpen.CAM.Tool.Subtypes.Spotdrill)
            {
                NXOpen.CAM.DrillSpotdrillToolBuilder theBuilder = theCAMGroupCollection.CreateDrillSpotdrillToolBuilder(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else if (subtype == NXOpen.CAM.Tool.Subtypes.Core)
            {
                NXOpen.CAM.DrillCoreToolBuilder theBuilder = theCAMGroupCollection.CreateDrillCoreToolBuilder(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else if (subtype == NXOpen.CAM.Tool.Subtypes.Reamer)
            {
                NXOpen.CAM.DrillReamerToolBuilder theBuilder = theCAMGroupCollection.CreateDrillReamerToolBuilder(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else if (subtype == NXOpen.CAM.Tool.Subtypes.Tap)
            {
                NXOpen.CAM.DrillTapToolBuilder theBuilder = theCAMGroupCollection.CreateDrillTapToolBuilder(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else if (subtype == NXOpen.CAM.Tool.Subtypes.ThreadMill)
            {
                NXOpen.CAM.DrillThreadMillToolBuilder theBuilder = theCAMGroupCollection.CreateDrillThreadMillToolBuilder(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else if (subtype == NXOpen.CAM.Tool.Subtypes.Ctsk)
            {
                NXOpen.CAM.DrillCtskToolBuilder theBuilder = theCAMGroupCollection.CreateDrillCtskToolBuilder(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else if (subtype == NXOpen.CAM.Tool.Subtypes.ChamferBoringBar)
            {
                NXOpen.CAM.DrillChamferBoringBarTool theBuilder = theCAMGroupCollection.CreateDrillChamferBoringBarTool(tool);
                theBuilder.TlNumberBuilder.Value = toolnum;
                theBuilder.TlAdjRegBuilder.Value = toolLenNum;
                theBuilder.Commit();
                theBuilder.Destroy();
            }
            else
            {
                // Drill subtypes without a matching branch are only reported in the listing
                // window, with the numeric type and subtype codes; no exception is raised and the
                // tool keeps its old numbers.
                Print("不是钻孔排程类" + ((int)type).ToString() + GetString(4352) + ((int)subtype).ToString());
            }
        }
        else if (type == NXOpen.CAM.Tool.Types.Barrel)
        {
            NXOpen.CAM.BarrelToolBuilder theBuilder = theCAMGroupCollection.CreateBarrelToolBuilder(tool);
            theBuilder.TlNumberBuilder.Value = toolnum;
            theBuilder.TlAdjRegBuilder.Value = toolLenNum;
            theBuilder.TlCutcomRegBuilder.Value = cutComNum;
            theBuilder.Commit();
            theBuilder.Destroy();
        }
        else if (type == NXOpen.CAM.Tool.Types.T)
        {
            NXOpen.CAM.TToolBuilder theBuilder = theCAMGroupCollection.CreateTToolBuilder(tool);
            theBuilder.TlNumberBuilder.Value = toolnum;
            theBuilder.TlAdjRegBuilder.Value = toolLenNum;
            theBuilder.TlCutcomRegBuilder.Value = cutComNum;
            theBuilder.Commit();
            theBuilder.Destroy();
        }
        else if (type == NXOpen.CAM.Tool.Types.MillForm)
        {
            NXOpen.CAM.MillFormToolBuilder theBuilder = theCAMGroupCollection.CreateMillFormToolBuilder(tool);
            theBuilder.TlNumberBuilder.Value = toolnum;
            theBuilder.TlAdjRegBuilder.Value = toolLenNum;
            theBuilder.TlCutcomRegBuilder.Value = cutComNum;
            theBuilder.Commit();
            theBuilder.Destroy();
        }
        else
        {
            // Any other tool type is reported the same way and left unchanged.
            Print("不是加工中心刀排程类" + ((int)type).ToString() + GetString(4352) + ((int)subtype).ToString());
        }
    }
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        int errorCode = 0;
        try
        {
            // Each flag compares the changed block with a stored field by reference, and at most
            // one branch runs per event.
            bool nSelectobject1 = block == selectobject1;
            bool nEnumPlane = block == OtEnumPlane;
            bool nselection0 = block == selection0;
            bool nToolChoice = block == ToOperInSel;
            bool nLfTransfer = block == LfTransfer;
            bool nPvLoadSheetr = block == PvLoadSheetr;
            if (nSelectobject1)
            {
                // Changing the selection clears the dictionary and restarts the counter, so only
                // tools from the current selection are listed.
                toolnumber = ItBegNum.Value;
                hashtool.Clear();
                FruseToolList();// 刷新刀具列表
            }
            else if (nEnumPlane)
            {
                toolnumber = ItBegNum.Value;
                hashtool.Clear();
                FruseToolList();
            }
            else if (nselection0)
            {
                // Choosing a new file switches the plan source and rebuilds the list, but unlike
                // the other branches it does not reset the counter.
                filename = selection0.Path;
                hashtool.Clear();
                FruseToolList();
            }
            else if (nToolChoice)
            {
                toolnumber = ItBegNum.Value;
                hashtool.Clear();
                FruseToolList();
            }
            else if (nLfTransfer)
            {
                // Saves every displayed line into the file, overwriting or inserting one line per
                // tool.
                CycSavevalue(filename, OtMultilineOprNames.GetValue(), false);
            }
            else if (nPvLoadSheetr)
            {
                // Saves the same lines but skips tools whose names match a prefix in the tool-name
                // list.
                CycSavevalue(filename, OtMultilineOprNames.GetValue(), true);
            }
        }
        catch (Exception ex)
        {
            UI.GetUI().NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        // errorCode is never changed in this method, so every update event returns 0, including
        // those that hit the catch.
        return errorCode;
    }
    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            // OK runs the same work as Apply and returns its result.
            errorCode = apply_cb();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            UI.GetUI().NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList dialogData = null;
        try
        {
            // Returns the property list for a block ID. On failure it shows the error and returns
            // null, so callers must check for null.
            dialogData = theDialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
            return null;
        }
        return dialogData;
    }
    /// <summary>
    /// 刷新刀具列表
    /// </summary>
    public void FruseToolList()
    {
        string[] str1 = new string[0];
        // Clearing the box first means an empty selection leaves it empty rather than showing
        // stale lines.
        OtMultilineOprNames.SetValue(str1);
        NXOpen.TaggedObject[] allobj = selectobject1.GetSelectedObjects();
        if (allobj.Length > 0)
        {
            // Only the first selected object is used, and it must be a CAM group for CycNcMembers'
            // cast to succeed.
            NXOpen.CAM.CAMObject parent = (NXOpen.CAM.CAMObject)allobj[0];
            NXOpen.CAM.CAMObject[] objlist;
            NXOpen.CAM.CAMObject[] skipgroups;
            CycNcMembers(parent, out objlist, out skipgroups);
            List<NXOpen.CAM.Tool> toollist = GetOpersToolList(objlist);
            int j = 1;
            // ItSpcNum caps the counter: once toolnumber passes it, unlisted tools keep number 0.
            int numindex = ItSpcNum.Value;                 // 累积变量
            // The enumeration's display text chooses the mode. With this option, numbers come from
            // the file; otherwise, tools are numbered by their position in the list.
            bool opreinsel = OtEnumPlane.ValueAsString == "在工序内获取";
            foreach (NXOpen.CAM.Tool tool in toollist)
            {
                if (opreinsel)
                {
                    int toolnum;
                    // Gives 0 when the file has no line for this tool; the file must exist, or
                    // StreamReader throws.
                    Get_Toolnumber(filename, ((NXOpen.NXObject)tool).Name, out toolnum);
                    if (!hashtool.ContainsKey(tool))
                    {
                        if (toolnum == 0)
                        {
                            bool toolinsel = ToOperInSel.Value;      //是否在选择工序内获取
                            // Worked example, with start 1, limit 3, and the file giving ToolA 1.
                            // ToolB (not in the file, prefix matches) sees counter 1, which is
                            // below 3 and already used, so the counter moves to 2; ToolB gets 2
                            // and the counter becomes 3. ToolC gets 3, since 3 < 3 is false and no
                            // skip happens, and the counter becomes 4. ToolD fails 4 <= 3 and
                            // keeps 0.
                            bool pipei1 = toolinsel && IsThatTool(tool.Name, OtMultilineToolNames.GetValue()) && toolnumber <= numindex;
                            if (pipei1)
                            {
                                // Only one step past a used value is taken, so two consecutive
                                // used values can still yield a duplicate number.
                                bool pipei2 = toolnumber < numindex && hashtool.ContainsValue(toolnumber);
                                if (pipei2) toolnumber++;
                                toolnum = toolnumber;
                                toolnumber++;
                            }
                        }
                        hashtool.Add(tool, toolnum);
                    }
                }
                else
                {
                    // Position numbering is 1-based and follows GetOpersToolList's first-seen
                    // order.
                    if (!hashtool.ContainsKey(tool)) hashtool.Add(tool, j);
                    j++;
                }
            }
            string[] arr = new string[hashtool.Count];
            int a = 0;
            var d = hashtool.GetEnumerator();
            while (d.MoveNext())
            {
                string toolname = d.Current.Key.Name;
                StringBuilder space = new StringBuilder();
                // The font family comes from the string table and uses a 0.5-point size;
                // MeasureText returns the rendered width of the name in pixels.
                System.Drawing.Font font = new System.Drawing.Font(GetString(4392), 0.5f);
                System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(toolname, font);
                // Pads toward a width of 20. For example, a measured width of 14 gives 6 padding
                // strings, while a width of 20 or more gives none, since the loop does not run for
                // zero or negative counts.
                int spacecount = (int)Math.Round((double)(20 - size.Width));
                for (int k = 0; k < spacecount; k++)
                {
                    space.Append(GetString(1780));
                }
                // This line format must still match the plan regex in CycSetToolNumber and
                // CycSavevalue, or those lines will be skipped later.
                arr[a] = d.Current.Key.Name + space.ToString() + d.Current.Value.ToString();
                a++;
            }
            OtMultilineOprNames.SetValue(arr);
        }
    }
    /// <summary>
    /// Discards the found flag. A result of 0 means either that no line matched or that the file
    /// stores 0 for that tool.
    /// </summary>
    public void Get_Toolnumber(string filename, string toolname, out int num)
    {
        int numm = 0;
        bool all;
        Get_Toolnumber_From_Plan(filename, toolname, out all, out numm);
        num = numm;
    }
    /// <summary>
    /// Scans the file line by line, and the first line whose name group equals toolname supplies
    /// the number. Convert.ToInt32 throws on a non-numeric num group.
    /// </summary>
    public void Get_Toolnumber_From_Plan(string file, string toolname, out bool have, out int number) // 得到刀号
    {
        have = false;
        number = 0; // 没有得到刀号返回0
        System.IO.StreamReader sr = new StreamReader(file, Encoding.Default);
        Regex aRe = new Regex(GetString(3964)); // 将字符串转化为正则式
        string line = sr.ReadLine(); // 一行一行往下读
        while (line != null)
        {
            Match nnn = aRe.Match(line);
            if (nnn.Success)
            {
                bool isequal = nnn.Groups[GetString(4324)].Value == toolname;
                if (isequal)
                {
                    number = Convert.ToInt32(nnn.Groups["num"].Value);
                    have = true;
                    break;
                }
            }
            line = sr.ReadLine();
        }
        sr.Close();
    }
    /// <summary>
    /// 从plan中获取刀具所在的行
    /// </summary>
    /// <param name="file">Plan文件位置</param>
    /// <param name="toolname">刀具名称</param>
    /// <param name="have">是否获取到值</param>
    /// <param name="thatline">找到的行</param>
    /// <returns>该行在文件中的行号</returns>
    public int Get_Toolnumber_From_Plan(string file, string toolname, out bool have, out string thatline) // 得到刀号
    {
        // Returns the zero-based index of the first matching line. For example, a match on the
        // third line gives 2. When nothing matches, the result equals the total line count and
        // have stays false.
        have = false;
        thatline = "";
        StreamReader streamReader = new StreamReader(file, Encoding.Default);
        Regex aRe = new Regex(GetString(3964)); // 将字符串转化为正则式
        string line = streamReader.ReadLine(); // 一行一行往下读
        int numm = 0;
        while (line != null)
        {
            Match tn = aRe.Match(line);
            if (tn.Success)
            {
                bool isequal = tn.Groups[GetString(4324)].Value == toolname;
                if (isequal)
                {
                    have = true;
                    thatline = line;
                    break;
                }
            }
            line = streamReader.ReadLine();
            numm++;
        }
        streamReader.Close();
        return numm;
    }
    /// <summary>
    /// 获取刀具类型所在的行
    /// </summary>
    /// <param name="file">plan文件位置</param>
    /// <param name="toolname">刀具名称</param>
    /// <param name="have">是否获取到值</param>
    /// <param name="thatline">找到的行</param>
    /// <returns>该行在文件中的行号</returns>
    public int GetToolType(string file, string toolname, out bool have, out string thatline)
    {
        // Works like the line-index overload of Get_Toolnumber_From_Plan, but uses the tool-type
        // regex and compares the whole match text with toolname instead of a named group.
        have = false;
        thatline = "";
        StreamReader streamReader = new StreamReader(file, Encoding.Default);
        Regex aRe = new Regex(GetString(4432)); // 将字符串转化为正则式
        string line = streamReader.ReadLine(); // 一行一行往下读
        int numm = 0;
        while (line != null)
        {
            Match tn = aRe.Match(line);
            if (tn.Success)
            {
                if (tn.Value == toolname)
                {
                    have = true;
                    thatline = line;
                    break;
                }
            }
            line = streamReader.ReadLine();
            numm++;
        }
        streamReader.Close();
        return numm;
    }

    /// <summary>
    /// 将要设置的值逐行存进文件里，如果要存入的刀具已存在则覆盖
    /// </summary>
    /// <param name="path">文件名（包含路径）</param>
    /// <param name="values">存入的值</param>
    /// <param name="withlw">是否跳过工具列表中的刀具</param>
    public void CycSavevalue(string path, string[] values, bool withlw)
    {
        // Every value is handled on its own and the file is reread each time, so later lines see
        // the changes written for earlier ones.
        Regex aRr = new Regex(GetString(3964));
        for (int i = 0; i < values.Length; i++)
        {
            string str = values[i];
            Match m = aRr.Match(str); // 将字符串转化为正则式
            if (!m.Success) continue;
            string toolname = m.Groups[GetString(4324)].Value;
            bool containregex = withlw && IsThatTool(toolname, OtMultilineToolNames.GetValue());
            if (containregex) continue;
            // numb is the zero-based index of the tool's existing line; CycSavevalue uses it only
            // when have is true.
            int numb = Get_Toolnumber_From_Plan(path, toolname, out bool have, out string thatline);
            if (!have)
            {
                Regex aRe = new Regex(GetString(4432));
                Match n = aRe.Match(str);
                // When the tool has no line of its own, the new line goes next to the first line
                // of the same type, found by the match text of the type regex.
                int typeline = GetToolType(path, n.Value, out bool havetype, out string typethatline);
                if (!havetype)
                {
                    // 文件中没有同类刀具，追加到文件末尾
                    StreamWriter appendWriter = new StreamWriter(path, true, Encoding.Default);
                    // The appended line is written exactly as given, without the Regex.Replace
                    // applied in the two rewrite branches.
                    appendWriter.WriteLine(str);
                    appendWriter.Close();
                }
                else
                {
                    // 插入到同类刀具所在行之前
                    string tempfile = path.Substring(0, path.Length - 4) + GetString(4450);
                    System.IO.File.Create(tempfile).Close();
                    FileStream tempStream = new FileStream(tempfile, FileMode.Create, FileAccess.Write);
                    StreamWriter writer = new StreamWriter(tempStream, Encoding.Default);
                    FileStream sourceStream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    StreamReader reader = new StreamReader(sourceStream, Encoding.Default);
                    string line = reader.ReadLine();
                    int linenum = 0;
                    while (line != null)
                    {
                        // The new line is written before the type line, so the type line and
                        // everything after it shift down by one.
                        if (linenum == typeline)
                        {
                            writer.WriteLine(Regex.Replace(str, GetString(4468), GetString(4486)));
                        }
                        writer.WriteLine(line);
                        line = reader.ReadLine();
                        linenum++;
                    }
                    writer.Flush();
                    writer.Close();
                    tempStream.Close();
                    // Both files are closed before File.Copy, so the temporary file is fully
                    // flushed and the source file is not held open while it is overwritten.
                    reader.Close();
                    sourceStream.Close();
                    System.IO.File.Copy(tempfile, path, true);
                    System.IO.File.Delete(tempfile);
                }
            }
            else
            {
                // 覆盖该刀具所在的行
                string tempfile = path.Substring(0, path.Length - 4) + GetString(4450);
                System.IO.File.Create(tempfile).Close();
                FileStream tempStream = new FileStream(tempfile, FileMode.Create, FileAccess.Write);
                FileStream sourceStream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                StreamWriter writer = new StreamWriter(tempStream, Encoding.Default);
                StreamReader reader = new StreamReader(sourceStream, Encoding.Default);
                string line = reader.ReadLine();
                int linenum = 0;
                while (line != null)
                {
                    // Only the line at index numb is replaced; every other line is copied through
                    // unchanged, so the line count stays the same.
                    if (linenum == numb)
                    {
                        writer.WriteLine(Regex.Replace(str, GetString(4468), GetString(4486)));
                    }
                    else
                    {
                        writer.WriteLine(line);
                    }
                    line = reader.ReadLine();
                    linenum++;
                }
                writer.Flush();
                writer.Close();
                tempStream.Close();
                reader.Close();
                sourceStream.Close();
                System.IO.File.Copy(tempfile, path, true);
                System.IO.File.Delete(tempfile);
            }
        }
    }
    /// <summary>
    /// 获取某个设置，是否获取到，获取到时，返回参数 
    /// </summary>
    /// <param name="file">文件位置</param>
    /// <param name="setname">要设置的变量名称</param>
    /// <param name="have">是否找到该变量</param>
    /// <param name="value">变量的值</param>
    public void GetSetValue(string file, string setname, out bool have, out string value)
    {
        // The first line decides the encoding: if it differs from the string-table marker under
        // the ANSI code page, the file is reopened as UTF-16, and then as UTF-8 if it still
        // differs. UTF-8 is used as the last resort without checking the marker again.
        have = false;
        value = "";
        StreamReader streamReader = new StreamReader(file, Encoding.Default);
        Regex regex = new Regex(GetString(1222));
        string value1 = streamReader.ReadLine();
        if (value1 != GetString(1600))
        {
            streamReader.Close();
            streamReader = new StreamReader(file, Encoding.Unicode);
            value1 = streamReader.ReadLine();
            if (value1 != GetString(1600))
            {
                streamReader.Close();
                streamReader = new StreamReader(file, Encoding.UTF8);
                value1 = streamReader.ReadLine();
            }
        }
        // The first line already read takes part in matching. The first line whose SetName group
        // equals setname wins.
        while (value1 != null)
        {
            System.Text.RegularExpressions.Match match = regex.Match(value1);
            if (match.Success)
            {
                if (match.Groups["SetName"].Value == setname)
                {
                    value = match.Groups["Value"].Value;
                    have = true;
                    break;
                }
            }
            value1 = streamReader.ReadLine();
        }
        streamReader.Close();
    }
    /// <summary>
    /// 获取设置变量（多值）
    /// </summary>
    /// <param name="file">文件位置</param>
    /// <param name="toolname">变量名称</param>
    /// <param name="have">是否得到值</param>
    /// <param name="values">值（多值时推荐使用）</param>
    public void GetSetValues(string file, string toolname, out bool have, out List<string> values)
    {
        // Unlike GetSetValue, this overload checks that the file exists, warning and returning
        // empty lists if it does not. It keeps every matching value in file order instead of
        // stopping at the first.
        have = false;
        values = new List<string>();
        bool fileexists = System.IO.File.Exists(file);
        if (!fileexists)
        {
            theUI.NXMessageBox.Show("GH Tools", NXOpen.NXMessageBox.DialogType.Warning, "打不开文件:" + file);
            return;
        }
        StreamReader streamReader = new StreamReader(file, Encoding.Default);
        Regex regex = new Regex(GetString(4494));
        string value = streamReader.ReadLine();
        if (value != GetString(1600))
        {
            streamReader.Close();
            streamReader = new StreamReader(file, Encoding.Unicode);
            value = streamReader.ReadLine();
            if (value != GetString(1600))
            {
                streamReader.Close();
                streamReader = new StreamReader(file, Encoding.UTF8);
                value = streamReader.ReadLine();
            }
        }
        while (value != null)
        {
            System.Text.RegularExpressions.Match match = regex.Match(value);
            if (match.Success)
            {
                if (match.Groups["SetName"].Value == toolname)
                {
                    values.Add(match.Groups["Value"].Value);
                    have = true;
                }
            }
            value = streamReader.ReadLine();
        }
        streamReader.Close();
    }
    /// <summary>
    /// 获取设置变量（多值+过滤）
    /// </summary>
    /// <param name="file">文件位置</param>
    /// <param name="toolname">变量名</param>
    /// <param name="filt">过滤器（列表名）</param>
    /// <param name="have">是否获取到值</param>
    /// <param name="values">所有值</param>
    /// <param name="filtvalues">满足过滤器的值</param>
    public void GetSetValues(string file, string toolname, string filt, out bool have, out List<string> values, out List<string> filtvalues)
    {
        // Does the same as the four-argument overload, then runs a second regex over each
        // collected value and keeps the Value group of every match whose list-name group equals
        // filt.
        have = false;
        values = new List<string>();
        filtvalues = new List<string>();
        if (!System.IO.File.Exists(file))
        {
            theUI.NXMessageBox.Show("GH Tools", NXOpen.NXMessageBox.DialogType.Warning, "打不开文件:" + file);
            return;
        }
        StreamReader streamReader = new StreamReader(file, Encoding.Default);
        Regex regex = new Regex(GetString(4494));
        string str1 = streamReader.ReadLine();
        if (str1 != GetString(1600))
        {
            streamReader.Close();
            streamReader = new StreamReader(file, Encoding.Unicode);
            str1 = streamReader.ReadLine();
            if (str1 != GetString(1600))
            {
                streamReader.Close();
                streamReader = new StreamReader(file, Encoding.UTF8);
                str1 = streamReader.ReadLine();
            }
        }
        while (str1 != null)
        {
            System.Text.RegularExpressions.Match match = regex.Match(str1);
            if (match.Success)
            {
                if (match.Groups["SetName"].Value == toolname)
                {
                    values.Add(match.Groups["Value"].Value);
                    have = true;
                }
            }
            str1 = streamReader.ReadLine();
        }
        streamReader.Close();
        if (have)
        {
            Regex filtregex = new Regex(GetString(4908));
            foreach (string str2 in values)
            {
                // A single value can produce several filter matches, and each one that passes the
                // comparison is added, so filtvalues can hold more entries than values.
                MatchCollection matches = filtregex.Matches(str2);
                if (matches.Count > 0)
                {
                    foreach (System.Text.RegularExpressions.Match filtmatch in matches)
                    {
                        if (filtmatch.Groups[GetString(5286)].Value == filt)
                        {
                            filtvalues.Add(filtmatch.Groups["Value"].Value);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 获取文件编码格式
    /// </summary>
    /// <param name="filename">文件路径</param>
    /// <returns></returns>
    public System.Text.Encoding GetFileEncodeType(string filename)
    {
        // Inspects only the first two bytes. EF BB is read as UTF-8, FE FF as big-endian UTF-16
        // and FF FE as little-endian UTF-16; any other first byte of 239 or more falls back to the
        // default encoding.
        if (!System.IO.File.Exists(filename))
            return Encoding.Default;
        System.Text.Encoding encoding = null;
        FileStream fileStream = null;
        BinaryReader binaryReader = null;
        try
        {
            fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            binaryReader = new BinaryReader(fileStream);
            byte[] numArray = binaryReader.ReadBytes(2);
            if (numArray.Length != 0 && numArray[0] >= 239)
            {
                // For a one-byte file, reading numArray[1] throws IndexOutOfRangeException, and
                // the catch then returns the default encoding.
                if (numArray[0] == 239 && numArray[1] == 187)
                    encoding = Encoding.UTF8;
                else if (numArray[0] == 254 && numArray[1] == 255)
                    encoding = Encoding.BigEndianUnicode;
                else if (numArray[0] == 255 && numArray[1] == 254)
                    encoding = Encoding.Unicode;
                else
                    encoding = Encoding.Default;
            }
            else if (numArray.Length != 0 && numArray[0] == 228 && numArray[1] == 189)
            {
                // The other two-byte pair checked in the else-if branch is also treated as UTF-8.
                encoding = Encoding.UTF8;
            }
            else
            {
                encoding = Encoding.Default;
            }
        }
        catch (Exception)
        {
            encoding = Encoding.Default;
        }
        finally
        {
            if (binaryReader != null)
                binaryReader.Close();
            if (fileStream != null)
            {
                fileStream.Close();
                fileStream.Dispose();
            }
        }
        return encoding;
    }

    /// <summary>
    /// This and CheckLicense are thin wrappers that the instance constructor calls before using the
    /// NX session.
    /// </summary>
    internal static void InitializeRuntime()
    {
        Resources2.StringTable.tmZ7eFaeQH();
    }
    internal static void CheckLicense()
    {
        ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
    }
    /// <summary>
    /// Looks up a string-table entry by number. The cast throws InvalidCastException if the entry
    /// is not a string.
    /// </summary>
    internal static string GetString(int id)
    {
        return (string)Resources2.StringTable.cCl7oumwfb(id);
    }
    internal static Type GetTypeOf(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }
    /// <summary>
    /// LicenseManager.Validate throws LicenseException if the type's provider grants no valid
    /// license.
    /// </summary>
    internal static void ValidateLicense(Type type)
    {
        LicenseManager.Validate(type);
    }

    /// <summary>
    /// An exception type that carries a message; its static constructor runs the same helper and
    /// license sequence as the outer class.
    /// </summary>
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class ToolNumberException : ApplicationException
    {
        /// <summary>
        /// The message goes to ApplicationException first, and the helper calls run afterwards in
        /// the constructor body.
        /// </summary>
        public ToolNumberException(string msg) : base(msg)
        {
            InitializeLicense();
            ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
        }
        /// <summary>
        /// As in the outer class, a LicenseException here fails type initialization, and later uses
        /// of ToolNumberException then throw TypeInitializationException.
        /// </summary>
        static ToolNumberException()
        {
            CheckRuntime();
            InitializeLicense();
            InitializeRuntime();
            ValidateType(Type.GetTypeFromHandle(GetTypeHandle(33554606)));
        }
        internal static void InitializeLicense()
        {
            Resources2.StringTable.tmZ7eFaeQH();
        }
        internal static void CheckRuntime()
        {
            Resources2.StringTable.xy17n3DDMt();
        }
        internal static void InitializeRuntime()
        {
            LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
        }
        /// <summary>
        /// Resolves a metadata token to a runtime type handle, which the static constructor
        /// converts to a Type for validation.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return Constants.TokenResolver.BOH5nICkW3Rhd(token);
        }
        internal static void ValidateType(Type type)
        {
            LicenseManager.Validate(type);
        }
    }
}
