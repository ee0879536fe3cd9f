/*
 * Runs a block dialog inside an NX CAM session that creates, renames or extends program groups
 * under the NC_PROGRAM root. The constructor builds the session handles and registers the
 * callbacks. dialogShown_cb and update_cb read the selected groups, store them in dialog_groups,
 * and fill in 子程序 and the mode field 转到程序组. apply_cb then does one of three things, depending on
 * the mode: it creates a new group with child groups and plays back a generated macro, it renames
 * a selected subtree or set of groups in sequence, or it adds more sequence-named groups after the
 * highest existing one. CycSonGroups supplies the depth-first group lists that every mode uses for
 * name-clash checks and ordering.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The dialog wrapper: Main builds one instance, shows it modally and disposes it, while the NX
/// callbacks below do all the work on the instance fields.
/// </summary>
public class 程序组FORNX11
{
    // class members
    private static Session mySession;
    /// <summary>
    /// The static session handles are assigned afresh by each constructor call and are shared by
    /// every method, including the static Main and UnloadLibrary error paths.
    /// </summary>
    private static UFSession theUFSession;
    private static UI theUI;
    private static Part myWorkPart;
    private static CAMSetup camsetup;
    private static NCGroupCollection ncgroupcollection;
    /// <summary>
    /// The name of the layout file that CreateDialog loads; it is resolved by NX, not by this
    /// class.
    /// </summary>
    private string theDlxFileName;
    private BlockDialog theDialog;
    private NXOpen.BlockStyler.SelectObject group1;
    /// <summary>
    /// The mode selector; apply_cb compares its string value against the three literals that
    /// initialize_cb sets as its members.
    /// </summary>
    private NXOpen.BlockStyler.Enumeration 转到程序组;
    private NXOpen.BlockStyler.Enumeration 排列样式;
    private NXOpen.BlockStyler.Group group;
    /// <summary>
    /// 子程序, 前缀 and 分隔 are read in apply_cb and SequenceName to build new group names as 子程序 + 前缀 +
    /// suffix, with 分隔 giving the number of groups to add.
    /// </summary>
    private StringBlock 子程序;
    private StringBlock 前缀;
    private IntegerBlock 分隔;
    //以下参数总必要
    string environmentPath;
    /// <summary>
    /// A working stack of 1-based indexes that Get_ncgroupid and Cyc_for_get_programtree share; it
    /// only holds a meaningful value right after Get_ncgroupid returns.
    /// </summary>
    List<int> groupidno;
    string nxRelease;
    /// <summary>
    /// A snapshot of the group1 selection, taken in dialogShown_cb and update_cb; the rename mode
    /// of apply_cb reads it instead of querying group1 again.
    /// </summary>
    NCGroup[] dialog_groups;

    //头文件声明待生成参数
    #region
        [DllImport("libugui.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?MACRO_playback_from_usertool@@YAXPBD@Z")]
        private static extern void ufsusr(string path);
        /// <summary>
        /// These five imports bind to two native entry points: ufsusr and ufsusr815 share the first
        /// one, while MACRO1926, MACRO1953 and MACRO1882 share the second; each takes the path of a
        /// macro file to play back.
        /// </summary>
        [DllImport("libugui.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z")]
        private static extern void MACRO1926(string path);
        [DllImport("libugui.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?MACRO_playback_from_usertool@@YAXPBD@Z")]
        private static extern void ufsusr815(string path);
        [DllImport("libugui.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z")]
        private static extern void MACRO1953(string path);
        [DllImport("libugui.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z")]
        private static extern void MACRO1882(string path);
    #endregion

        //对话框构建代码
    public 程序组FORNX11()
    {
        // The order matters here: the work part and its CAMSetup must exist before the group
        // collection is read, and the handlers must be registered before Show is called.
        try
        {
            mySession = Session.GetSession();
            theUFSession = UFSession.GetUFSession();
            theUFSession.Ps.SetJournalState(0);
            theUI = UI.GetUI();
            myWorkPart = mySession.Parts.Work;
            camsetup = myWorkPart.CAMSetup;
            ncgroupcollection = camsetup.CAMGroupCollection;
            // The constructor loads a layout file whose name differs from the class name.
            theDlxFileName = ("程序组FORNX12.dlx");
            theDialog = theUI.CreateDialog(theDlxFileName);
            theDialog.AddApplyHandler(new BlockDialog.Apply(apply_cb));
            theDialog.AddOkHandler(new BlockDialog.Ok(ok_cb));
            theDialog.AddUpdateHandler(new BlockDialog.Update(update_cb));
            theDialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
            theDialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));
            // environmentPath is later used as a plain string prefix for both the macro template
            // path and the generated macro path, so the variable value must end in a way that
            // makes the concatenation a valid path.
            environmentPath = mySession.GetEnvironmentVariableValue(GetString(652));
            groupidno = new List<int>();
            theUFSession.UF.GetRelease(out nxRelease);
        }
        catch (Exception ex)
        {
            // The exception is rethrown so that Main's catch shows it, and then Main's finally
            // disposes whatever was built.
            throw ex;
        }
    }

    //class members
    public static void Main()
    {
        // theProgram starts as null so that the finally block disposes only an instance that was
        // actually constructed.
        程序组FORNX11 theProgram = null;
        try
        {
            theProgram = new 程序组FORNX11();
            theProgram.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (theProgram != null)
                theProgram.Dispose();
        }
    }

    /// <summary>
    /// NX calls this to decide when to unload the assembly; Immediately means that no state
    /// survives between runs.
    /// </summary>
    public static int GetUnloadOption(string arg)
    {
        // Unloads the image immediately after execution within NX
        return (int)Session.LibraryUnloadOption.Immediately;
    }

    //------------------------------------------------------------------------------
    //Unloads the library
    //------------------------------------------------------------------------------
    public static void UnloadLibrary(string arg)
    {
        // The try block is empty, so this method does nothing apart from its error wrapper.
        try
        {
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    //对话框代码部分
    #region
    /// <summary>
    ///Called when the dialog is opened
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        // Show blocks until the dialog closes, and the return value is 0 on both paths.
        try
        {
            theDialog.Show();
            return 0;
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;  // The default return value
    }

    public void Dispose()
    {
        // The null check and reset make repeated Dispose calls harmless.
        if (theDialog != null)
        {
            theDialog.Dispose();
            theDialog = null;
        }
    }

    //------------------------------------------------------------------------------
    //---------------------Block UI Styler Callback Functions--------------------------
    //------------------------------------------------------------------------------

    public void initialize_cb()
    {
        // NX calls this before the dialog appears, so every block field used by the later
        // callbacks is bound here; a lookup ID that does not match the layout leaves that field
        // null.
        try
        {
            // The filter arguments are passed through to NX as they stand.
            group1 = (NXOpen.BlockStyler.SelectObject)theDialog.TopBlock.FindBlock("group1");
            group1.AddFilter(121, 160, -1);

            // The position of each string matters: mode 0 creates a new group, mode 1 renames in
            // sequence, and mode 2 appends to an existing sequence. The callbacks and apply_cb
            // match these strings exactly.
            string[] Menus = new string[3];
            Menus[0] = "转到程序组";
            Menus[1] = "根据被选择点的顺序排列";
            Menus[2] = "根据孔加工数量由多到少排列";
            转到程序组 = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("direction");
            转到程序组.SetEnumMembers(Menus);
            // RetainValue false keeps the mode from being saved between sessions, so it is always
            // derived from the selection when the dialog is shown.
            转到程序组.RetainValue = false;

            排列样式 = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("field");

            group = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("更多");

            子程序 = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock(("tdc_text"));

            前缀 =(NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("tsc_text");
            分隔 = (NXOpen.BlockStyler.IntegerBlock)theDialog.TopBlock.FindBlock(("start"));
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// Runs once after the dialog is visible. It copies the navigator selection into group1 and
    /// then applies the same selection-to-mode logic as update_cb.
    /// </summary>
    public void dialogShown_cb()
    {
        try
        {
            int nodeCount = 0;
            NXOpen.Tag[] selectedTags;
            // Operations and groups can both be selected in the navigator, so the loop below keeps
            // only the tags that CAMSetup reports as groups.
            theUFSession.UiOnt.AskSelectedNodes(out nodeCount, out selectedTags);
            if (nodeCount > 0)
            {
                //把导航器中选中的程序组带入选择框
                List<NCGroup> selectedgroups = new List<NCGroup>();
                for (int i = 0; i < selectedTags.Length; i++)
                {
                    CAMObject nXObject1 = (CAMObject)NXObjectManager.Get(selectedTags[i]);
                    if (camsetup.IsGroup(nXObject1))
                    {
                        selectedgroups.Add((NCGroup)nXObject1);
                    }
                }
                // The selected groups are set only when the navigator had some selection, so an
                // earlier group1 value otherwise stays as it was.
                group1.SetSelectedObjects(selectedgroups.ToArray());
            }

            int selectedcount = group1.GetSelectedObjects().Length;
            // Every selected object is cast to NCGroup, which relies on the selection filter
            // allowing only groups.
            dialog_groups = Array.ConvertAll<TaggedObject, NCGroup>(group1.GetSelectedObjects(), delegate (TaggedObject s) { return (NCGroup)s; });
            // An empty 前缀 is replaced by a default from the string table, because the prefix is
            // later used in substring searches and regex patterns.
            if (前缀.Value == "")
            {
                前缀.Value = GetString(1922);
            }

            // With one selection, mode 1 is the default. When the group is the last one in its
            // parent's depth-first list, mode 2 is chosen instead and 子程序 becomes the name cut
            // before the last 前缀. For example, with the name "P_3" and the prefix "_", LastIndexOf
            // gives 1 and 子程序 becomes "P".
            if (selectedcount == 1)
            {
                转到程序组.ValueAsString = "根据被选择点的顺序排列";
                NCGroup selgroup;
                selgroup = dialog_groups[0];
                string selgroup_name = selgroup.Name;
                if (selgroup_name != "NC_PROGRAM")
                {
                    // IsLast compares only names, so two groups with the same name in one parent
                    // subtree both count as last.
                    bool islast = IsLast(selgroup);
                    if (islast)
                    {
                        if (selgroup_name.Contains(前缀.Value))
                        {
                            selgroup_name = selgroup_name.Substring(0, selgroup_name.LastIndexOf(前缀.Value));
                        }
                        // The literal root name is removed from any group name that contains it,
                        // so 子程序 never carries the root name forward into new names.
                        selgroup_name = selgroup_name.Replace("NC_PROGRAM", "");
                        子程序.Value = selgroup_name;
                        转到程序组.ValueAsString = "根据孔加工数量由多到少排列";
                    }
                    else
                    {
                        selgroup_name = selgroup_name.Replace("NC_PROGRAM", "");
                        子程序.Value = selgroup_name;
                        转到程序组.ValueAsString = "根据被选择点的顺序排列";
                    }
                }
            }
            else if (selectedcount > 1)
            {
                转到程序组.ValueAsString = "根据被选择点的顺序排列";
                // Even though its name suggests otherwise, this test only checks that the root
                // group is not among the selected groups; the base name is then taken from the
                // first selected group only.
                bool issamegroup = dialog_groups.All(s => s.Name != "NC_PROGRAM");
                if (issamegroup)
                {
                    string groupstring = dialog_groups[0].Name;
                    if (groupstring.Contains(前缀.Value))
                    {
                        groupstring = groupstring.Substring(0, groupstring.LastIndexOf(前缀.Value));
                    }
                    groupstring = groupstring.Replace("NC_PROGRAM", "");
                    子程序.Value = groupstring;
                    转到程序组.ValueAsString = "根据被选择点的顺序排列";
                }
            }
            else
            {
                // With nothing selected, the mode falls back to creating a new group.
                转到程序组.ValueAsString = "转到程序组";
            }
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// The result is true only when the parent is not NC_PROGRAM and the group's name equals that
    /// of the final entry in the parent's depth-first group list. A last child that has subgroups
    /// of its own therefore gives false, because its descendants come after it in that list.
    /// </summary>
    public bool IsLast(NCGroup group)
    {

        bool islast;
        islast = false;
        NCGroup parentl = group.GetParent();
        bool _isnotrootgroup;
        _isnotrootgroup = parentl.Name != "NC_PROGRAM";
        if (_isnotrootgroup)
        {
            CAMObject[] CycSonGroups1;
            CycSonGroups(parentl, out CycSonGroups1);
            bool isele;
            // CycSonGroups(parentl) always contains at least the group itself, so indexing the
            // last element does not run past an empty array here.
            isele = group.Name == CycSonGroups1[CycSonGroups1.Length - 1].Name;
            if (isele)
            {
                islast = true;
            }

        }

        return islast;
    }

    /// <summary>
    /// Returns the names of every group below NC_PROGRAM at any depth, in depth-first order,
    /// without the root itself; apply_cb uses it as the set of names already taken.
    /// </summary>
    public void GetAllGroupName(out List<string> groupnames)
    {
        CAMObject[] childrenname11, childrenname12;
        // FindObject looks up the root by its literal name, so the method depends on a group with
        // exactly that name existing.
        NCGroup selgroups = (NCGroup)ncgroupcollection.FindObject("NC_PROGRAM");
        CycSonGroups(selgroups, out childrenname11);
        groupnames = new List<string>();
        childrenname12 = childrenname11;
        NCGroup grp = null;
        for (int i = 0; i < childrenname12.Length; i++)
        {
            grp = (NCGroup)childrenname12[i];
            groupnames.Add(grp.Name);
        }
    }

    /// <summary>
    /// Builds a path of 1-based positions from the program-order root down to group; the root
    /// itself maps to [1].
    /// </summary>
    public int[] Get_ncgroupid(CAMObject group)
    {
        NCGroup parent = null;
        groupidno.Clear();
        // The stack is cleared first because groupidno is an instance field that the previous call
        // may have left filled.
        parent = camsetup.GetRoot(CAMSetup.View.ProgramOrder);
        groupidno.Add(1);
        // The comparison is by reference, so the shortcut applies only when the same wrapper
        // object is passed.
        bool ismatch = ((object)parent == (object)group);
        if (ismatch)
        {
            return groupidno.ToArray();
        }
        else
        {
            Cyc_for_get_programtree(parent, group);
            return groupidno.ToArray();
        }
    }

    /// <summary>
    /// 递归获取目标在程序树中的位置编号
    /// </summary>
    /// <param name="obj"></param>
    public void Cyc_for_get_programtree(CAMObject obj, CAMObject group)
    {
        // Each call pushes a 1 for its own level, advances it for every member passed, and pops it
        // when the level ends without a match; on a match it returns and leaves that level's index
        // in place. For example, if root members are [X, Y, target] and X and Y hold no match, the
        // result is [1, 3], because the recursion into X or Y pushes and pops its own entry.
        CAMObject[] _child00 = null;
        if (myWorkPart.CAMSetup.IsGroup(obj))
        {
            NCGroup ncgroup = (NCGroup)obj;
            _child00 = ncgroup.GetMembers();
        }
        else
        {
            if (myWorkPart.CAMSetup.IsOperation(obj))
            {
                _child00 = new CAMObject[1];
                Operation op = (Operation)obj;
                _child00[0] = op;
            }
        }
        // The level's slot is pushed before the loop, so a match on the first member records index
        // 1.
        groupidno.Add(1);
        for (int i = 0; i <= _child00.Length - 1; i++)
        {
            CAMObject target = _child00[i];
            // Members are compared by reference, the same way Get_ncgroupid compares the root.
            bool ismatch = (object)target == (object)group;
            if (ismatch)
            {
                return;
            }
            if (myWorkPart.CAMSetup.IsGroup(target))
            {
                Cyc_for_get_programtree(target, group);
            }
            // The index advances only after the possible recursion, so a nested search works on
            // its own deeper slot.
            groupidno[groupidno.Count - 1]++;
        }
        // The slot is popped only when no member matched, so the depth stays the same for the
        // caller's next sibling.
        groupidno.RemoveAt(groupidno.Count - 1);
    }

    /// <summary>
    /// Only changes to group1 are handled, and the logic repeats the selection rules in
    /// dialogShown_cb. The method always returns 0, so NX never treats an update as failed.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
            if (block == group1)
            {
                int selectedcount = group1.GetSelectedObjects().Length;
                dialog_groups = Array.ConvertAll<TaggedObject, NCGroup>(group1.GetSelectedObjects(), delegate (TaggedObject s) { return (NCGroup)s; });
                if (前缀.Value == "")
                {
                    前缀.Value = GetString(1922);
                }

                if (selectedcount == 1)
                {
                    转到程序组.ValueAsString = "根据被选择点的顺序排列";
                    NCGroup _seldialog_groups_1 = dialog_groups[0];
                    string selgroup_name = _seldialog_groups_1.Name;
                    bool newname = selgroup_name != "NC_PROGRAM";
                    if (newname)
                    {
                        bool islast = IsLast(_seldialog_groups_1);

                        if (islast)
                        {
                            if (selgroup_name.Contains(前缀.Value))
                            {
                                selgroup_name = selgroup_name.Substring(0, selgroup_name.LastIndexOf(前缀.Value));
                            }
                            selgroup_name = selgroup_name.Replace("NC_PROGRAM", "");
                            子程序.Value = selgroup_name;
                            转到程序组.ValueAsString = "根据孔加工数量由多到少排列";
                        }
                        else
                        {
                            selgroup_name = selgroup_name.Replace("NC_PROGRAM", "");
                            子程序.Value = selgroup_name;
                            转到程序组.ValueAsString = "根据被选择点的顺序排列";
                        }
                    }
                }
                else if (selectedcount > 1)
                {
                    转到程序组.ValueAsString = "根据被选择点的顺序排列";
                    bool issamegroup = dialog_groups.All(s => s.Name != "NC_PROGRAM");
                    if (issamegroup)
                    {
                        string gp1 = dialog_groups[0].Name;
                        if (gp1.Contains(前缀.Value))
                        {
                            gp1 = gp1.Substring(0, gp1.LastIndexOf(前缀.Value));
                        }
                        gp1 = gp1.Replace("NC_PROGRAM", "");
                        子程序.Value = gp1;
                        转到程序组.ValueAsString = "根据被选择点的顺序排列";
                    }
                }
                else
                {
                    转到程序组.ValueAsString = "转到程序组";
                }
            }
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }

        return 0;
    }

    /// <summary>
    /// Returns 0 on success and 1 when a name clash or exception stops the work. The result is also
    /// ok_cb's result, so a 1 keeps the dialog open on OK.
    /// </summary>
    public int apply_cb()
    {
        int errorCode = 0;

        try
        {
            // Mode 0 creates a new top-level group named 子程序 and optionally gives it 分隔 children,
            // then selects it in the navigator through a generated macro.
            bool changeprogramtrue = 转到程序组.ValueAsString == "转到程序组";
            if (changeprogramtrue)
            {
                // Clash checks use groupnames as they stood before any group was created in this
                // call.
                if (子程序.Value != null)
                {
                    NCGroup ncprogram = (NCGroup)ncgroupcollection.FindObject("NC_PROGRAM");
                    List<string> groupnames;
                    GetAllGroupName(out groupnames);
                    if (groupnames.Contains(子程序.Value))
                    {
                        theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, 子程序.Value + GetString(2020));
                        return 1;
                    }
                    // The root name is stripped after the clash check, so the name that was
                    // checked can differ from the name that is created.
                    子程序.Value = 子程序.Value.Replace("NC_PROGRAM", "");
                    // The type and subtype strings passed to CreateProgram come from the string
                    // table and are the same for every group created in this class.
                    NCGroup _createprogram = (NCGroup)ncgroupcollection.CreateProgram(ncprogram, GetString(1952), GetString(1978), NCGroupCollection.UseDefaultName.False, 子程序.Value);
                    if (分隔.Value > 0)
                    {
                        if (排列样式.ValueAsString == GetString(1996))
                        {
                            // When the numeric style is chosen, the children get suffixes 1..分隔
                            // formatted by a table format string. A clash found partway ends the
                            // loop, and groups already created in this call stay.
                            for (int i = 0; i < 分隔.Value; i++)
                            {
                                string newname = 子程序.Value + 前缀.Value + string.Format(GetString(2004), i + 1);
                                if (groupnames.Contains(newname))
                                {
                                    theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, newname + GetString(2020));
                                    return 1;
                                }
                                ncgroupcollection.CreateProgram(_createprogram, GetString(1952), GetString(1978), NCGroupCollection.UseDefaultName.False, newname);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < 分隔.Value; i++)
                            {
                                // Letter suffixes: kk = floor(i/26) copies of a table string are
                                // followed by 'A' + i%26. For example, i = 0 gives "A", i = 25
                                // gives "Z", and i = 27 gives one copy followed by "B".
                                int kk = (int)Math.Floor(i / 26d);
                                string letters = "";
                                while (kk > 0)
                                {
                                    letters = letters + GetString(2042);
                                    kk--;
                                }
                                letters = letters + Convert.ToChar(65 + i % 26).ToString();
                                string newname = 子程序.Value + 前缀.Value + letters;
                                if (groupnames.Contains(newname))
                                {
                                    theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, newname + GetString(2020));
                                    return 1;
                                }
                                ncgroupcollection.CreateProgram(_createprogram, GetString(1952), GetString(1978), NCGroupCollection.UseDefaultName.False, newname);
                            }
                        }
                    }

                    //生成宏文件并选中新建的程序组
                    int[] groupid = Get_ncgroupid(_createprogram);
                    // The path of the macro built below; FileMode.Create empties any earlier file
                    // before lines are appended.
                    string macrofile = environmentPath + GetString(2048);
                    FileStream macrostream = new FileStream(macrofile, FileMode.Create);
                    macrostream.Close();
                    // The template is copied line by line. The do/while runs once even for an
                    // empty template, and in that case writes a single empty line.
                    StreamReader reader = new StreamReader(environmentPath + GetString(2118), Encoding.Default);
                    StreamWriter writer = new StreamWriter(macrofile, true, Encoding.Default);
                    do
                    {
                        string line = reader.ReadLine();
                        writer.WriteLine(line);
                    }
                    while (!reader.EndOfStream);
                    writer.Close();
                    StreamWriter idwriter = new StreamWriter(macrofile, true, Encoding.Default);
                    // The last macro line wraps the position path from Get_ncgroupid, so the macro
                    // can address the new group by its place in the program tree.
                    idwriter.WriteLine(GetString(2182) + IntArrayExtensions.ToString1(groupid) + GetString(2244));
                    idwriter.Close();
                    // The macro is played back only if the file exists; the boolean result is not
                    // checked.
                    ExecuteMacro1953(macrofile);
                }
            }
            else if (转到程序组.ValueAsString == "根据被选择点的顺序排列")
            {
                // Mode 1 renames groups into one sequence and uses the dialog_groups snapshot from
                // the last show or update.
                int selectedcount = dialog_groups.Length;
                if (selectedcount > 0)
                {
                    NCGroup firstgroup = dialog_groups[0];
                    // A single non-root selection renames that group to 子程序 and its descendant
                    // groups to SequenceName(0..n-1) in depth-first order.
                    bool issinglegroup = selectedcount == 1 && firstgroup.Name != "NC_PROGRAM";
                    if (issinglegroup)
                    {
                        CAMObject[] songroups;
                        // othernames collects the names outside the selected subtree; ownlist
                        // members are removed as they are met so that each object is counted once.
                        CycSonGroups(firstgroup, out songroups);
                        List<CAMObject> ownlist = new List<CAMObject>();
                        ownlist.AddRange(songroups);
                        ownlist.Add(firstgroup);
                        NCGroup ncprogram = (NCGroup)ncgroupcollection.FindObject("NC_PROGRAM");
                        CAMObject[] allgroups;
                        CycSonGroups(ncprogram, out allgroups);
                        List<string> othernames = new List<string>();
                        for (int i = 0; i < allgroups.Length; i++)
                        {
                            CAMObject item = allgroups[i];
                            if (ownlist.Contains(item))
                            {
                                ownlist.Remove(item);
                            }
                            else
                            {
                                othernames.Add(item.Name);
                            }
                        }

                        // Both the parent name and every planned child name are checked against
                        // names outside the subtree before anything is renamed, so a clash leaves
                        // all names unchanged.
                        if (othernames.Contains(子程序.Value))
                        {
                            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, 子程序.Value + GetString(2020));
                            return 1;
                        }
                        for (int i = 0; i < songroups.Length; i++)
                        {
                            string newname = SequenceName(i);
                            if (othernames.Contains(newname))
                            {
                                theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, newname + GetString(2020));
                                return 1;
                            }
                        }

                        //先改为临时名字，避免重名
                        firstgroup.SetName(GetString(2262));
                        int tempno = 0;
                        foreach (CAMObject item in songroups)
                        {
                            tempno++;
                            item.SetName(GetString(2262) + tempno.ToString());
                        }
                        // The temporary pass frees every old name in the subtree first, so a
                        // descendant can take a name that a sibling or the parent held a moment
                        // before.
                        firstgroup.SetName(子程序.Value);

                        for (int i = 0; i < songroups.Length; i++)
                        {
                            songroups[i].SetName(SequenceName(i));
                        }
                    }
                    else
                    {
                        // Several selected groups, or the root alone, are renamed by SequenceName
                        // in their depth-first tree order, whatever order they were picked in.
                        NCGroup ncprogram = (NCGroup)ncgroupcollection.FindObject("NC_PROGRAM");
                        CAMObject[] allgroups;
                        CycSonGroups(ncprogram, out allgroups);
                        CAMObject[] selectedgroups = dialog_groups.ToArray();
                        List<string> othernames = new List<string>();
                        for (int i = 0; i < allgroups.Length; i++)
                        {
                            CAMObject item = allgroups[i];
                            // Every unselected group's name blocks the new names, while the names
                            // of selected groups are free to be reused.
                            if (!selectedgroups.Contains(item))
                            {
                                othernames.Add(item.Name);
                            }
                        }
                        // ExcludeSelected keeps only selected groups found below the root, so
                        // selecting only NC_PROGRAM renames nothing.
                        selectedgroups = ExcludeSelected(allgroups, selectedgroups);

                        for (int i = 0; i < selectedgroups.Length; i++)
                        {
                            if (othernames.Contains(SequenceName(i)))
                            {
                                theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, SequenceName(i) + GetString(2020));
                                return 1;
                            }
                        }

                        //先改为临时名字，避免重名
                        int tempno = 0;
                        // The temporary names are numbered from 1 in the same order as the final
                        // names.
                        foreach (CAMObject item in selectedgroups)
                        {
                            tempno++;
                            item.SetName(GetString(2262) + tempno.ToString());
                        }

                        for (int i = 0; i < selectedgroups.Length; i++)
                        {
                            selectedgroups[i].SetName(SequenceName(i));
                        }
                    }
                }
            }
            else if (转到程序组.ValueAsString == "根据孔加工数量由多到少排列")
            {
                // Mode 2 extends an existing sequence; it reads group1 directly, not
                // dialog_groups.
                TaggedObject[] selectedobjects = group1.GetSelectedObjects();
                int selectedcount = group1.GetSelectedObjects().Length;
                // The null guard covers an empty selection, and the && in the next test keeps
                // selgroup.Name from being read in that case.
                NCGroup selgroup = selectedcount > 0 ? selectedobjects[0] as NCGroup : null;
                if (selectedcount == 1 && selgroup.Name != "NC_PROGRAM")
                {
                    CAMObject[] songroups;
                    CycSonGroups(selgroup, out songroups);
                    NCGroup ncprogram = (NCGroup)ncgroupcollection.FindObject("NC_PROGRAM");
                    CAMObject[] allgroups;
                    CycSonGroups(ncprogram, out allgroups);
                    List<string> groupnames = new List<string>();
                    for (int i = 0; i < allgroups.Length; i++)
                    {
                        NCGroup grp = (NCGroup)allgroups[i];
                        groupnames.Add(grp.Name);
                    }

                    // The numeric test is made against the last descendant's name, or against the
                    // group's own name when it has no subgroups.
                    Regex numberre = new Regex(GetString(2286));
                    bool isnumber = true;
                    int maxnumber = 0;
                    NCGroup parentgroup;
                    // With subgroups, new groups are added inside the selected group; without
                    // them, the selected group is treated as one item of a sequence and new groups
                    // go beside it under its parent.
                    if (songroups.Length != 0)
                    {
                        parentgroup = selgroup;
                        // For numbered names, maxnumber is the highest number among all
                        // descendants that match 前缀 plus the numeric pattern, not only the last
                        // one.
                        if (numberre.IsMatch(songroups[songroups.Length - 1].Name))
                        {
                            maxnumber = GetGroupNameMaxNumber(songroups);
                        }
                        else
                        {
                            Regex letterre = new Regex(GetString(2322));
                            Match lettermatch = letterre.Match(songroups[songroups.Length - 1].Name);
                            if (lettermatch.Success)
                            {
                                // For lettered names, maxnumber holds the ASCII code of the first
                                // character of the named capture, for example 67 for "C".
                                byte[] letterbytes = Encoding.ASCII.GetBytes(lettermatch.Groups[GetString(2360)].Value);
                                maxnumber = letterbytes[0];
                                isnumber = false;
                            }
                        }
                    }
                    else
                    {
                        parentgroup = selgroup.GetParent();
                        if (numberre.IsMatch(selgroup.Name))
                        {
                            maxnumber = GetGroupNameMaxNumber((CAMObject)selgroup);
                        }
                        else
                        {
                            Regex letterre = new Regex(GetString(2322));
                            Match lettermatch = letterre.Match(selgroup.Name);
                            if (lettermatch.Success)
                            {
                                byte[] letterbytes = Encoding.ASCII.GetBytes(lettermatch.Groups[GetString(2360)].Value);
                                maxnumber = letterbytes[0];
                                isnumber = false;
                            }
                        }
                    }
                    // The base name comes from the selected group with its trailing prefix and
                    // suffix removed.
                    string groupnamestr = GetGroupNameWithoutNumber(selgroup);

                    if (分隔.Value > 0)
                    {
                        if (isnumber)
                        {
                            for (int i = 0; i < 分隔.Value; i++)
                            {
                                // Numbering continues after the maximum. For example, maxnumber 3
                                // and 分隔 2 give suffixes 4 and 5.
                                string newname = groupnamestr + 前缀.Value + string.Format(GetString(2004), i + maxnumber + 1);
                                if (groupnames.Contains(newname))
                                {
                                    theUI.NXMessageBox.Show(GetString(2390), NXMessageBox.DialogType.Error, newname + GetString(2370));
                                    return 1;
                                }
                                // New numbered groups are created under parentgroup.
                                ncgroupcollection.CreateProgram(parentgroup, GetString(1952), GetString(1978), NCGroupCollection.UseDefaultName.False, newname);
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= 分隔.Value; i++)
                            {
                                // letterno is the 0-based position after the current letter. For
                                // example, a last letter 'C' (67) with 分隔 2 gives letterno 3 and
                                // 4, so the suffixes are 'D' and 'E'.
                                int letterno = maxnumber - 65 + i;
                                int kk = (int)Math.Floor(letterno / 26d);
                                string letters = "";
                                while (kk > 0)
                                {
                                    letters = letters + GetString(2042);
                                    kk--;
                                }
                                letters = letters + Convert.ToChar(65 + letterno % 26).ToString();
                                // The lettered names are built from 子程序, while the numbered branch
                                // uses groupnamestr.
                                string newname = 子程序.Value + 前缀.Value + letters;
                                if (groupnames.Contains(newname))
                                {
                                    theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, newname + GetString(2020));
                                    return 1;
                                }
                                ncgroupcollection.CreateProgram(parentgroup, GetString(1952), GetString(1978), NCGroupCollection.UseDefaultName.False, newname);
                            }
                        }
                    }
                }
            }

            // The navigator is refreshed only on paths that reach the end; the early returns of 1
            // skip the refresh.
            theUFSession.UiOnt.Refresh();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }

        return errorCode;
    }

    /// <summary>
    /// OK runs the same work as Apply, and the code returned here decides whether the dialog
    /// closes.
    /// </summary>
    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            errorCode = apply_cb();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    /// <summary>
    /// Passes the call to the dialog, and returns null after showing any error.
    /// </summary>
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        try
        {
            return theDialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Message", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return null;
    }
    #endregion

    //增加需要调用的方法
    public void CycSonGroups(CAMObject obj, out CAMObject[] groups)
    {
        // Builds a pre-order, depth-first list of all groups below obj, leaving out obj and all
        // operations. For example, members [G1 (which holds op and G1a), op, G2] give [G1, G1a,
        // G2]. obj must be an NCGroup.
        List<CAMObject> newList;
        NCGroup selobj = obj as NCGroup;
        newList = new List<CAMObject>();
        CAMObject[] _child00;
        _child00 = selobj.GetMembers();

        //再次分组调用自身。
        foreach (CAMObject item in _child00)
        {
            // Only groups are recursed into, so operations never add entries or depth.
            if (camsetup.IsGroup(item))
            {
                newList.Add(item);
                CAMObject[] children;
                CycSonGroups(item, out children);
                newList.AddRange(children);
            }
        }

        groups = newList.ToArray();
    }

    /// <summary>
    /// 执行宏文件
    /// </summary>
    /// <param name="macroFile"></param>
    /// <returns></returns>
    public static bool ExecuteMacro1926(string macroFile)
    {
        // Each ExecuteMacro method returns false without calling native code when the file is
        // missing, and true after playback has been started.
        bool match1926nian = false;
        bool isExists = File.Exists(macroFile);
        if (isExists)
        {
            MACRO1926(macroFile);
            match1926nian = true;
        }
        return match1926nian;
    }

    public static bool ExecuteMacro1953(string macroFile)
    {
        bool match1953nian = false;
        bool isExists = File.Exists(macroFile);
        if (isExists)
        {
            MACRO1953(macroFile);
            match1953nian = true;
        }
        return match1953nian;
    }

    /// <summary>
    /// This method calls the MACRO1882 import, which has the same entry point as MACRO1953.
    /// </summary>
    public static bool ExecuteMacro1872(string macroFile)
    {
        bool found1872nian = false;
        bool isExists = File.Exists(macroFile);
        if (isExists)
        {
            MACRO1882(macroFile);
            found1872nian = true;
        }
        return found1872nian;
    }

    /// <summary>
    /// 排序列表
    /// </summary>
    public CAMObject[] ExcludeSelected(CAMObject[] groups, CAMObject[] selgroups)
    {
        // Returns the items of selgroups that also appear in groups, in groups' order; each match
        // is consumed once, and any selected item not in groups is dropped.
        CAMObject[] returnx;
        List<CAMObject> orderedList = new List<CAMObject>();
        List<TaggedObject> newList = new List<TaggedObject>();
        newList.AddRange(selgroups);
        int j;
        for (j = 0; j < groups.Length; j++)
        {
            CAMObject tar = groups[j];
            // Matching uses Equals on the wrapper objects, not names.
            bool k = newList.Exists(s => s.Equals(tar));
            if (k)
            {
                orderedList.Add(tar);
                newList.Remove(tar);
            }
        }
        returnx = orderedList.ToArray();
        return returnx;
    }

    /// <summary>
    /// 获取程序列表最大编号
    /// </summary>
    /// <returns></returns>
    public int GetGroupNameMaxNumber(CAMObject[] groups)
    {
        // Returns the highest integer captured by the named group over all names that match 前缀
        // plus the numeric pattern, or 0 if none match.
        int maxnumber = 0, groupNameMaxNumber;

        for (int i = 0; i < groups.Length; i++)
        {
            CAMObject item = groups[i];
            // 前缀 is inserted into the pattern as regex text without escaping, so regex
            // metacharacters in it act as pattern syntax.
            Regex groupre = new Regex(前缀.Value + GetString(2286));//分隔
            Match groupmatch = groupre.Match(item.Name);
            if (groupmatch.Success)
            {
                // If the captured text does not fit an int, Convert.ToInt32 throws, and apply_cb's
                // catch reports the error.
                int groupid = Convert.ToInt32(groupmatch.Groups[GetString(2360)].Value);
                bool matchfinal = groupid > maxnumber;
                maxnumber = matchfinal ? groupid : maxnumber;
            }
        }
        groupNameMaxNumber = maxnumber;

        return groupNameMaxNumber;
    }

    /// <summary>
    /// 获取程序组名字中的编号
    /// </summary>
    /// <returns></returns>
    public int GetGroupNameMaxNumber(CAMObject group)
    {
        // Matches a single name against a pattern without 前缀 and returns its captured number, or
        // 0; the comparison with the starting value 0 only ever keeps that one number.
        int maxnumber = 0;

        {
            Regex groupre = new Regex(GetString(2400));
            Match groupmatch = groupre.Match(group.Name);
            if (groupmatch.Success)
            {
                int groupid = Convert.ToInt32(groupmatch.Groups[GetString(2360)].Value);
                bool test1;
                test1 = groupid > maxnumber;
                maxnumber = test1 ? groupid : maxnumber;
            }
        }

        return maxnumber;
    }

    /// <summary>
    /// 获取去掉编号后的程序组名字
    /// </summary>
    /// <param name="group"></param>
    public string GetGroupNameWithoutNumber(NCGroup group)
    {
        // Cuts the name one character before the named capture, so a one-character prefix directly
        // before the number or letter is removed too. For example, a capture starting at index 4
        // leaves the first 3 characters.
        string groupstring;
        Regex groupre = new Regex(前缀.Value + GetString(2286));//分隔
        Match groupmatch = groupre.Match(group.Name);
        if (groupmatch.Success)
        {
            int groupendid = groupmatch.Groups[GetString(2360)].Index - 1;
            groupstring = group.Name.Substring(0, groupendid);
        }
        else
        {
            // If the numeric form does not match, the letter form is tried, and a name matching
            // neither is returned whole.
            Regex fronnt = new Regex(前缀.Value + GetString(2322));//分隔
            Match fronntmatch = fronnt.Match(group.Name);

            if (fronntmatch.Success)
            {
                int grouprendid = fronntmatch.Groups[GetString(2360)].Index - 1;
                groupstring = group.Name.Substring(0, grouprendid);

            }
            else
            {
                groupstring = group.Name;

            }
        }
        return groupstring;
    }

    /// <summary>
    /// Gives the i-th name of a sequence built on 子程序 and 前缀: the numeric style uses i + 1 through
    /// the table format string, and the letter style uses the same repeat-then-letter scheme as
    /// apply_cb.
    /// </summary>
    private string SequenceName(int i)
    {
        if (排列样式.ValueAsString == GetString(1996))
        {
            return 子程序.Value + 前缀.Value + string.Format(GetString(2004), i + 1);
        }
        string letters = "";
        for (int kk = (int)Math.Floor(i / 26d); kk > 0; kk--)
        {
            letters = letters + GetString(2042);
        }
        return 子程序.Value + 前缀.Value + letters + Convert.ToChar(65 + i % 26).ToString();
    }

    /// <summary>
    /// Every GetString id in this class selects a stored string, such as a type name, file name,
    /// regex pattern, format or message text, from the resource string table.
    /// </summary>
    private static string GetString(int id)
    {
        return Resources2.StringTable.cCl7oumwfb(id);
    }
}
