/*
 * Drives a Block Styler dialog in NX CAM that names program groups in bulk, in one of three modes
 * chosen by the scene enumeration. "TOOL_PATH_LIST" creates a new group under PROGRAM with
 * numbered or lettered children. It then builds a macro file from a template plus the new group's
 * tree path, and plays it back. "主名称" renames the selected group and its sub-groups, or several
 * selected groups, to a base name plus suffixes. "自定义" appends further suffixed groups after the
 * last existing one. The constructor captures the session, work part and CAM group collection in
 * static fields. Every callback and helper below reads those fields, so the dialog must be
 * constructed before any callback runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Runtime.InteropServices;

using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using NXOpen.CAM;


[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class 程序组FORNX1926
{
    #region 不计入block成员的变量
    //-------------------------------------------------------------------
    static Session theSession;
    /// <summary>
    /// UF session, used for the journal state, the release query, navigator selection and navigator
    /// refresh.
    /// </summary>
    static UFSession theUfSession;
    static UI theUI;
    static Part workPart;
    /// <summary>
    /// CAM setup of the work part captured at construction. It is later used to tell groups from
    /// other CAM objects and to find the program-order root.
    /// </summary>
    static NXOpen.CAM.CAMSetup cam_setup;
    /// <summary>
    /// Group collection used to look up PROGRAM and to create new program groups.
    /// </summary>
    static NXOpen.CAM.NCGroupCollection ncgroups;
    //不计入block成员的变量
    private string theDlxFileName;
    private BlockDialog theDialog;
    //-------------------------------------------------------------------
    #endregion

    #region
    private NXOpen.BlockStyler.SelectObject selection_selectobjects;
    private NXOpen.BlockStyler.Enumeration changjing_enmuration;
    private NXOpen.BlockStyler.Enumeration ncjlname_enmuration;
    private NXOpen.BlockStyler.Group group;// Block类型: Group
    private NXOpen.BlockStyler.StringBlock name;// Block类型: String
    private NXOpen.BlockStyler.StringBlock separator;// Block类型: String
    private NXOpen.BlockStyler.IntegerBlock serialnumber_integer;// Block类型: Integer
    #endregion

    /// <summary>
    /// Directory prefix read from an environment variable. The template and the generated macro
    /// file path are built by plain string concatenation onto it.
    /// </summary>
    private string environmentPath;
    /// <summary>
    /// Scratch list filled by Get_ncgroupid and Cyc_for_get_programtree. It holds one 1-based
    /// counter per tree level.
    /// </summary>
    private List<int> treeIndexes;
    private string nxRelease;
    /// <summary>
    /// Selected groups as of the last RefreshFromSelection call. The "主名称" branch of apply_cb reads
    /// this cached array rather than the selection block.
    /// </summary>
    private NXOpen.CAM.NCGroup[] selectedGroups;

    /// <summary>
    /// All three imports bind the same native entry point in libugui.dll under different managed
    /// names. Each takes an ANSI-marshalled path to a macro file.
    /// </summary>
    [DllImport("libugui.dll", EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void MACRO_playback_from_usertool(string macroFile);
    [DllImport("libugui.dll", EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void MACRO_playback_from_usertool_cn(string macroFile);
    [DllImport("libugui.dll", EntryPoint = "?MACRO_playback_from_usertool@@YAXPEBD@Z", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void MACRO_playback_from_usertoolex(string macroFile);

    /// <summary>
    /// Wires the dialog callbacks before anything else touches theDialog. A failure anywhere in
    /// this constructor propagates to Main, which shows it in a message box.
    /// </summary>
    public 程序组FORNX1926()
    {
        try
        {
            //得到Session
            theSession = NXOpen.Session.GetSession();

            #region UFSession usertool使用时需要
            // The UF session must exist before the journal state is set and the release string is
            // read.
            theUfSession = UFSession.GetUFSession();
            //进入UG 后台之前加
            theUfSession.Ps.SetJournalState(0);
            theUfSession.UF.GetRelease(out nxRelease);
            #endregion

            theUI = UI.GetUI();

            #region 自定义界面
            theDlxFileName = "CodePath\\TALLEREN\\ixvera-cam-post\\NXAfterPost\\MelraRo\\程序组FORNX.dlx";
            // The dialog layout comes from the .dlx file at the fixed relative path above. If that
            // file is missing, CreateDialog fails and the constructor throws.
            theDialog = theUI.CreateDialog(theDlxFileName);
            theDialog.AddUpdateHandler(new BlockDialog.Update(update_cb));
            theDialog.AddApplyHandler(new BlockDialog.Apply(apply_cb));
            theDialog.AddOkHandler(new BlockDialog.Ok(ok_cb));
            theDialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
            theDialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));
            #endregion

            environmentPath = theSession.GetEnvironmentVariableValue(Resources2.StringTable.cCl7oumwfb(652));
            treeIndexes = new List<int>();

            //当前活动的part
            workPart = theSession.Parts.Work;
            //得到加工环境
            cam_setup = (NXOpen.CAM.CAMSetup)workPart.CAMSetup;
            // Assumes the work part has a CAM setup. Without one, reading CAMGroupCollection on
            // the cast result throws, and the tool never shows its dialog.
            ncgroups = cam_setup.CAMGroupCollection;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #region Main、库文件


    /// <summary>
    /// 程序主入口
    /// </summary>
    public static void Main()
    {
        程序组FORNX1926 theProgram = null;


        try
        {
            // Show blocks until the dialog closes. All renaming and creation happens inside the OK
            // and Apply callbacks during that call.
            theProgram = new 程序组FORNX1926();
            theProgram.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // Disposes the dialog even when construction or Show failed part way, as long as the
            // object itself was created.
            if (theProgram != null)
                theProgram.Dispose();
        }
    }

    //------------------------------------------------------------------------------
    // NX CALLS THIS METHOD TO DETERMINE THE UNLOAD OPTION FOR THIS LIBRARY
    //------------------------------------------------------------------------------
    public static int GetUnloadOption(string arg)
    {
        int unloadOption;
        // Tells NX to unload this library immediately after it finishes running, so the static
        // fields do not survive between runs.
        unloadOption = System.Convert.ToInt32(Session.LibraryUnloadOption.Immediately);
        return unloadOption;
    }
    /// <summary>
    /// NX卸载库文件时触发
    /// </summary>
    /// <param name="arg"></param>
    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    #endregion

    #region 自定义界面文件：Show、Dispose、Initialize、dialogShown、DialogUpdate、ok、apply
    /// <summary>
    /// 显示对话框
    /// </summary>
    /// <returns></returns>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        // Starts at zero, and nothing in this method assigns it afterwards.
        NXOpen.UIStyler.DialogResponse dialogResponse = 0;
        try
        {
            theDialog.Show();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return dialogResponse;
    }

    /// <summary>
    /// This method is called when a dialog is disposed using the Dispose method of BlockDialog.This method can be used to do any cleanup that may be necessary.
    /// </summary>
    public void Dispose()
    {
        // Nulling the field makes a second Dispose call do nothing.
        if (theDialog != null)
        {
            theDialog.Dispose();
            theDialog = null;
        }
    }


    //------------------------------------------------------------------------------
    // Callback Name: initialize_cb
    //------------------------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            // Block IDs must match the .dlx file exactly. The separator field is looked up under
            // the ID "seporator" as written there.
            selection_selectobjects = (NXOpen.BlockStyler.SelectObject)theDialog.TopBlock.FindBlock("spoints_0");

            group = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("Intermediate");

            changjing_enmuration = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("changjing_enmuration");
            ncjlname_enmuration = (NXOpen.BlockStyler.Enumeration)theDialog.TopBlock.FindBlock("ncjlname");


            name = (NXOpen.BlockStyler.StringBlock)this.theDialog.TopBlock.FindBlock("name");

            separator = (NXOpen.BlockStyler.StringBlock)this.theDialog.TopBlock.FindBlock("seporator");

            serialnumber_integer = (NXOpen.BlockStyler.IntegerBlock)this.theDialog.TopBlock.FindBlock("serialnumber_integer");
            selection_selectobjects.AddFilter(121, 160, -1);
            string[] r = { "TOOL_PATH_LIST", "主名称", "自定义" };
            // RetainValue is false, so the scene choice is not remembered between sessions.
            // RefreshFromSelection sets it each time the dialog opens.
            changjing_enmuration.RetainValue = false;
            changjing_enmuration.SetEnumMembers(r);


        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    /// <summary>
    /// 界面初始化方法
    /// </summary>
    public void dialogShown_cb()
    {
        try
        {
            // Reads the nodes currently selected in the Operation Navigator, so the dialog opens
            // with those groups already picked.
            theUfSession.UiOnt.AskSelectedNodes(out int cnt, out NXOpen.Tag[] theSelo);

            if (cnt > 0)
            {
                //查询出当前选中的组
                List<NXOpen.CAM.NCGroup> selectgroup = new List<NXOpen.CAM.NCGroup>();
                foreach (NXOpen.Tag tag in theSelo)
                {
                    NXOpen.CAM.CAMObject cAMObject = (NXOpen.CAM.CAMObject)NXObjectManager.Get(tag);
                    // Only groups are carried into the selection block. Selected operations are
                    // dropped.
                    if (cam_setup.IsGroup(cAMObject))
                        selectgroup.Add((NXOpen.CAM.NCGroup)cAMObject);
                }
                // Runs only when at least one navigator node was selected. Otherwise the selection
                // block keeps whatever state the dialog gave it.
                selection_selectobjects.SetSelectedObjects(selectgroup.ToArray());
            }

            // Runs even with an empty selection, so the scene falls back to "TOOL_PATH_LIST" and
            // the separator default is filled in.
            RefreshFromSelection();
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    // Callback Name: update_cb
    //------------------------------------------------------------------------------
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
            // Only a change to the selection block refreshes the name and scene. Edits to the
            // other blocks leave them untouched.
            if (block == selection_selectobjects)
            {
                RefreshFromSelection();
            }
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    /// <summary>
    /// 根据所选的组填写名称和场景
    /// </summary>
    private void RefreshFromSelection()
    {
        int cnt = selection_selectobjects.GetSelectedObjects().Length;
        // Every selected object is cast to NCGroup. Both dialogShown_cb and the block filter are
        // expected to supply only groups.
        selectedGroups = Array.ConvertAll(selection_selectobjects.GetSelectedObjects(), s => (NXOpen.CAM.NCGroup)s);

        // An empty separator is replaced by a default from the string table before any name is
        // split on it.
        if (separator.Value == "")
            separator.Value = Resources2.StringTable.cCl7oumwfb(1922);

        // With one group, the scene and name depend on its position. A last group in a non-root
        // parent suggests "自定义"; any other group suggests "主名称". If the group is PROGRAM itself,
        // the scene is "主名称" and the name field is left as it was.
        if (cnt == 1)
        {
            changjing_enmuration.ValueAsString = "主名称";
            NXOpen.CAM.NCGroup selectgroup = selectedGroups[0];
            string resultna = selectgroup.Name;

            if (resultna != "PROGRAM")
            {
                // Example for the last-group case, with separator "-": "1P_AB-3" is cut at the
                // last "-" to give "1P_AB", then "1P_" is removed, leaving "AB".
                if (IsLast(selectgroup))
                {
                    //判断分隔符是否存在
                    if (resultna.Contains(separator.Value))
                        resultna = resultna.Substring(0, resultna.LastIndexOf(separator.Value));

                    // Strips every occurrence of "1P_", not only a leading one.
                    resultna = resultna.Replace("1P_", "");
                    name.Value = resultna;
                    changjing_enmuration.ValueAsString = "自定义";
                }
                else
                {
                    // A group that is not last keeps its full name apart from the "1P_" removal.
                    // No separator splitting happens here.
                    resultna = resultna.Replace("1P_", "");
                    name.Value = resultna;
                    changjing_enmuration.ValueAsString = "主名称";
                }
            }
        }
        else if (cnt > 1)
        {
            changjing_enmuration.ValueAsString = "主名称";

            // With several groups, the first selected group's name seeds the name field, unless
            // any of them is PROGRAM. In that case the name field is left unchanged.
            if (selectedGroups.All(g => g.Name != "PROGRAM"))
            {
                string resultna = selectedGroups[0].Name;
                //判断分隔符是否存在
                if (resultna.Contains(separator.Value))
                    resultna = resultna.Substring(0, resultna.LastIndexOf(separator.Value));

                resultna = resultna.Replace("1P_", "");
                name.Value = resultna;
                changjing_enmuration.ValueAsString = "主名称";
            }
        }
        else
        {
            // No selection means a brand-new group is to be created, so the creation scene is
            // chosen.
            changjing_enmuration.ValueAsString = "TOOL_PATH_LIST";
        }
    }

    /// <summary>
    /// 应用
    /// </summary>
    /// <returns></returns>
    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            // The scene string chosen by RefreshFromSelection, or by the user, selects exactly one
            // of the three branches. An unknown value falls through to the navigator refresh only.
            if (changjing_enmuration.ValueAsString == "TOOL_PATH_LIST")
            {
                if (name.Value != null)
                {
                    NXOpen.CAM.NCGroup program_root = ncgroups.FindObject("PROGRAM");
                    // The duplicate check covers every group anywhere below PROGRAM, at any depth.
                    GetAllGroupName(out List<string> resultname);

                    // The name is checked before "1P_" is removed on the next line, so the check
                    // and the created name can differ.
                    if (!resultname.Contains(name.Value))
                    {
                        name.Value = name.Value.Replace("1P_", "");
                        // The parent is PROGRAM, and the group takes the name exactly as typed,
                        // without a default name.
                        NXOpen.CAM.NCGroup nCGroup = ncgroups.CreateProgram(program_root, Resources2.StringTable.cCl7oumwfb(1952), Resources2.StringTable.cCl7oumwfb(1978), NXOpen.CAM.NCGroupCollection.UseDefaultName.False, name.Value);

                        // A serial count of zero or less creates only the parent group.
                        if (serialnumber_integer.Value > 0)
                        {
                            // The naming style enumeration decides the suffix kind. If it matches
                            // the string-table entry, formatted numbers starting at 1 are used;
                            // otherwise letters from GetLetterSuffix are used.
                            bool sfsz = ncjlname_enmuration.ValueAsString == Resources2.StringTable.cCl7oumwfb(1996);
                            for (int i = 0; i < serialnumber_integer.Value; i++)
                            {
                                string suffix = sfsz ? string.Format(Resources2.StringTable.cCl7oumwfb(2004), i + 1) : GetLetterSuffix(i);
                                string childName = name.Value + separator.Value + suffix;

                                // Children are checked one at a time as they are created. On a
                                // clash, the parent and any earlier children already exist when
                                // the method returns 1.
                                if (resultname.Contains(childName))
                                {
                                    theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, childName + Resources2.StringTable.cCl7oumwfb(2020));
                                    return 1;
                                }

                                // Children go directly under the new parent. For example, with
                                // count 3 and letters they are name+sep+"A", "B" and "C", in that
                                // order.
                                ncgroups.CreateProgram(nCGroup, Resources2.StringTable.cCl7oumwfb(1952), Resources2.StringTable.cCl7oumwfb(1978), NXOpen.CAM.NCGroupCollection.UseDefaultName.False, childName);
                            }
                        }

                        //生成宏文件并回放
                        int[] ids = Get_ncgroupid(nCGroup);
                        // FileMode.Create empties an existing macro file of the same name. Closing
                        // it at once leaves a zero-length file for the appends below.
                        string macroFile = environmentPath + Resources2.StringTable.cCl7oumwfb(2048);
                        FileStream fileStream = new FileStream(macroFile, FileMode.Create);
                        fileStream.Close();

                        // Copies the template line by line into the macro file. The emptiness
                        // check follows the write, so an empty template still produces one empty
                        // line.
                        StreamReader reader = new StreamReader(environmentPath + Resources2.StringTable.cCl7oumwfb(2118), Encoding.Default);
                        StreamWriter writer = new StreamWriter(macroFile, true, Encoding.Default);
                        do
                        {
                            string line = reader.ReadLine();
                            writer.WriteLine(line);
                        }
                        while (!reader.EndOfStream);
                        writer.Close();

                        // After the template, one line is appended that embeds the new group's
                        // tree path from Get_ncgroupid, formatted by
                        // IntArrayExtensions2.ToString1.
                        StreamWriter idWriter = new StreamWriter(macroFile, true, Encoding.Default);
                        idWriter.WriteLine(Resources2.StringTable.cCl7oumwfb(2182) + IntArrayExtensions2.ToString1(ids) + Resources2.StringTable.cCl7oumwfb(2244));
                        idWriter.Close();

                        // Plays the assembled macro back, and does so only if the file exists.
                        ExecuteMacro1953(macroFile);
                    }
                    else
                    {
                        theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, name.Value + Resources2.StringTable.cCl7oumwfb(2020));
                        return 1;
                    }
                }
            }
            else if (changjing_enmuration.ValueAsString == "主名称")
            {
                // Reads the array cached by the last refresh, not the current contents of the
                // selection block.
                int len = selectedGroups.Length;

                if (len > 0)
                {
                    NXOpen.CAM.NCGroup selectgroup = selectedGroups[0];

                    // A single non-root group is renamed together with every sub-group beneath it,
                    // at any depth. The other path covers several groups, or PROGRAM alone.
                    if (len == 1 && selectgroup.Name != "PROGRAM")
                    {
                        // Sub-groups come back in depth-first order, so their suffixes follow the
                        // order of the navigator tree.
                        CycSonGroups(selectgroup, out NXOpen.CAM.CAMObject[] sonGroups);

                        List<NXOpen.CAM.CAMObject> ownGroups = new List<NXOpen.CAM.CAMObject>();
                        ownGroups.AddRange(sonGroups);
                        // The selected group itself joins its subtree, so its own current name is
                        // excluded from the clash list as well.
                        ownGroups.Add(selectgroup);

                        NXOpen.CAM.NCGroup program_root = ncgroups.FindObject("PROGRAM");
                        CycSonGroups(program_root, out NXOpen.CAM.CAMObject[] allGroups);

                        //其它组的名称
                        List<string> grp1 = new List<string>();
                        // Splits all groups into this subtree, whose current names may be reused,
                        // and everything else, whose names are collected into grp1 for clash
                        // checks.
                        foreach (NXOpen.CAM.CAMObject grp in allGroups)
                        {
                            if (ownGroups.Contains(grp))
                                ownGroups.Remove(grp);
                            else
                                grp1.Add(grp.Name);
                        }

                        // Only the new base name for the selected group is checked here. The
                        // suffixed names are checked in the loop below.
                        if (grp1.Contains(name.Value))
                        {
                            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, name.Value + Resources2.StringTable.cCl7oumwfb(2020));
                            return 1;
                        }

                        // This pre-check tests the suffixes of the naming style chosen below.
                        bool sfsz = ncjlname_enmuration.ValueAsString == Resources2.StringTable.cCl7oumwfb(1996);
                        for (int i = 0; i < sonGroups.Length; i++)
                        {
                            string sonName = name.Value + separator.Value + (sfsz ? string.Format(Resources2.StringTable.cCl7oumwfb(2004), i + 1) : GetLetterSuffix(i));
                            if (grp1.Contains(sonName))
                            {
                                theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, sonName + Resources2.StringTable.cCl7oumwfb(2020));
                                return 1;
                            }
                        }

                        //先改成临时名称，避免重名
                        selectgroup.SetName(Resources2.StringTable.cCl7oumwfb(2262));
                        // Temporary names are numbered 1, 2, 3 and so on, so no two sub-groups
                        // share one during the swap, and none collides with a target name.
                        int tempNo = 0;
                        foreach (NXOpen.CAM.CAMObject son in sonGroups)
                        {
                            tempNo++;
                            son.SetName(Resources2.StringTable.cCl7oumwfb(2262) + tempNo.ToString());
                        }

                        // Final names are set only after every group in the subtree holds a
                        // temporary name. This lets a group take a name that another group in the
                        // subtree held before.
                        selectgroup.SetName(name.Value);

                        // Index i maps to suffix i+1 for numbers or GetLetterSuffix(i) for
                        // letters. For example, two sub-groups become name+sep+"1" and
                        // name+sep+"2".
                        for (int i = 0; i < sonGroups.Length; i++)
                        {
                            string suffix = sfsz ? string.Format(Resources2.StringTable.cCl7oumwfb(2004), i + 1) : GetLetterSuffix(i);
                            sonGroups[i].SetName(name.Value + separator.Value + suffix);
                        }
                    }
                    else
                    {
                        // If the single selection is PROGRAM itself, this branch runs. The root is
                        // not among its own descendants, so Paixu returns nothing and no group is
                        // renamed.
                        NXOpen.CAM.NCGroup program_root = ncgroups.FindObject("PROGRAM");
                        CycSonGroups(program_root, out NXOpen.CAM.CAMObject[] allGroups);
                        NXOpen.CAM.CAMObject[] groups3 = selectedGroups.ToArray();

                        //其它组的名称
                        List<string> grp1 = new List<string>();
                        foreach (NXOpen.CAM.CAMObject grp in allGroups)
                        {
                            // Names of groups outside the selection make up the clash list. The
                            // selected groups may reuse each other's current names.
                            if (!groups3.Contains(grp))
                                grp1.Add(grp.Name);
                        }

                        // Reorders the selection into tree order, so suffixes follow the navigator
                        // rather than the order of clicks.
                        groups3 = Paixu(allGroups, groups3);

                        bool sfsz = ncjlname_enmuration.ValueAsString == Resources2.StringTable.cCl7oumwfb(1996);
                        // Every target name is checked before any group is touched, so a clash
                        // leaves all names as they were.
                        for (int i = 0; i < groups3.Length; i++)
                        {
                            string name3 = name.Value + separator.Value + (sfsz ? string.Format(Resources2.StringTable.cCl7oumwfb(2004), i + 1) : GetLetterSuffix(i));
                            if (grp1.Contains(name3))
                            {
                                theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, name3 + Resources2.StringTable.cCl7oumwfb(2020));
                                return 1;
                            }
                        }

                        //先改成临时名称，避免重名
                        int tempNo = 0;
                        // The two-phase rename lets, for example, a group named X-2 become X-1
                        // while another group that was X-1 becomes X-2.
                        foreach (NXOpen.CAM.CAMObject grp in groups3)
                        {
                            tempNo++;
                            grp.SetName(Resources2.StringTable.cCl7oumwfb(2262) + tempNo.ToString());
                        }

                        for (int i = 0; i < groups3.Length; i++)
                        {
                            string suffix = sfsz ? string.Format(Resources2.StringTable.cCl7oumwfb(2004), i + 1) : GetLetterSuffix(i);
                            string name3 = name.Value + separator.Value + suffix;

                            groups3[i].SetName(name3);
                        }
                    }
                }
            }
            else if (changjing_enmuration.ValueAsString == "自定义")
            {
                // This branch reads the selection block directly instead of the cached
                // selectedGroups.
                NXOpen.TaggedObject[] selected = selection_selectobjects.GetSelectedObjects();
                int len = selected.Length;
                // Only a single selection is handled here. Any other count skips creation and goes
                // straight to the navigator refresh.
                NXOpen.CAM.NCGroup selectgroup = len == 1 ? selected[0] as NXOpen.CAM.NCGroup : null;

                if (len == 1 && selectgroup.Name != "PROGRAM")
                {
                    CycSonGroups(selectgroup, out NXOpen.CAM.CAMObject[] sonGroups);

                    NXOpen.CAM.NCGroup program_root = ncgroups.FindObject("PROGRAM");
                    CycSonGroups(program_root, out NXOpen.CAM.CAMObject[] allGroups);

                    List<string> grp1 = new List<string>();
                    // Every group name under PROGRAM is a clash candidate, because this branch
                    // only creates groups and never renames any.
                    foreach (NXOpen.CAM.CAMObject grp in allGroups)
                    {
                        grp1.Add(((NXOpen.CAM.NCGroup)grp).Name);
                    }

                    Regex pattern = new Regex(Resources2.StringTable.cCl7oumwfb(2286));
                    bool sfsz = true;
                    int maxNumber = 0;
                    NXOpen.CAM.NCGroup parent;
                    string lastName;

                    // If the selected group has sub-groups, new groups go inside it after its last
                    // descendant. Otherwise they become siblings under its parent, continuing from
                    // the selected group's own name.
                    if (sonGroups.Length != 0)
                    {
                        parent = selectgroup;
                        lastName = sonGroups[sonGroups.Length - 1].Name;
                    }
                    else
                    {
                        parent = selectgroup.GetParent();
                        lastName = selectgroup.Name;
                    }

                    // The last name decides the style: a numeric match continues numbering,
                    // a letter match continues lettering, and a name with neither starts numbering from 1.
                    if (pattern.IsMatch(lastName))
                    {
                        // The numbering continues from the highest number found. That is the
                        // maximum over all sub-groups, or the single number in the selected
                        // group's name.
                        if (sonGroups.Length != 0)
                            maxNumber = GetGroupNameMaxNumber(sonGroups);
                        else
                            maxNumber = GetGroupNameMaxNumber((NXOpen.CAM.CAMObject)selectgroup);
                    }
                    else
                    {
                        // If the last name is not numeric, a letter pattern is tried. Its captured
                        // letter's ASCII code becomes the starting point, and the style switches
                        // to letters.
                        Match match = new Regex(Resources2.StringTable.cCl7oumwfb(2322)).Match(lastName);
                        if (match.Success)
                        {
                            // Only the first byte of the captured text counts. For a capture of
                            // "B", maxNumber becomes 66.
                            byte[] letter = Encoding.ASCII.GetBytes(match.Groups[Resources2.StringTable.cCl7oumwfb(2360)].Value);
                            maxNumber = letter[0];
                            sfsz = false;
                        }
                    }

                    // The numeric style builds new names from the selected group's name with its
                    // suffix stripped. The letter style below uses the name field instead.
                    string baseName = GetGroupNameWithoutNumber(selectgroup);

                    if (serialnumber_integer.Value > 0)
                    {
                        if (sfsz)
                        {
                            for (int i = 0; i < serialnumber_integer.Value; i++)
                            {
                                // Numbers continue past the maximum. For example, with maxNumber 3
                                // and a count of 2, the new suffixes format the numbers 4 and 5.
                                string newName = baseName + separator.Value + string.Format(Resources2.StringTable.cCl7oumwfb(2004), i + maxNumber + 1);

                                if (grp1.Contains(newName))
                                {
                                    theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(2390), NXMessageBox.DialogType.Error, newName + Resources2.StringTable.cCl7oumwfb(2370));
                                    return 1;
                                }

                                ncgroups.CreateProgram(parent, Resources2.StringTable.cCl7oumwfb(1952), Resources2.StringTable.cCl7oumwfb(1978), NXOpen.CAM.NCGroupCollection.UseDefaultName.False, newName);
                            }
                        }
                        else
                        {
                            // Starts at 1, so the first letter is the one after the last, e.g.
                            // last 'B' (66): 66 - 65 + 1 = 2 gives "C". It creates count
                            // groups.
                            for (int i = 1; i <= serialnumber_integer.Value; i++)
                            {
                                string newName = name.Value + separator.Value + GetLetterSuffix(maxNumber - 65 + i);

                                if (grp1.Contains(newName))
                                {
                                    theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, newName + Resources2.StringTable.cCl7oumwfb(2020));
                                    return 1;
                                }

                                ncgroups.CreateProgram(parent, Resources2.StringTable.cCl7oumwfb(1952), Resources2.StringTable.cCl7oumwfb(1978), NXOpen.CAM.NCGroupCollection.UseDefaultName.False, newName);
                            }
                        }
                    }
                }
            }

            // Refreshes the Operation Navigator so created or renamed groups show up. This is
            // skipped when a branch returns early with 1.
            theUfSession.UiOnt.Refresh();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }

        return errorCode;
    }
    /// <summary>
    /// 确定
    /// </summary>
    /// <returns></returns>
    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            // OK does exactly what Apply does and passes apply's error code through.
            errorCode = apply_cb();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());

        }

        return errorCode;
    }

    /// <summary>
    /// Looks up the property list of a block by its ID. On failure it shows the error and returns
    /// null.
    /// </summary>
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList propertyList = null;
        try
        {
            propertyList = theDialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return propertyList;
    }


    #region 工具方法

    /// <summary>
    /// 判断组是否为其上级组中的最后一个组
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public bool IsLast(NXOpen.CAM.NCGroup group)
    {
        bool isLast = false;
        // The parent is queried directly, which assumes the group is not the program root.
        NXOpen.CAM.NCGroup parent = group.GetParent();

        // A group directly under PROGRAM is never treated as last.
        if (parent.Name != "PROGRAM")
        {
            CycSonGroups(parent, out NXOpen.CAM.CAMObject[] members);
            // The comparison is by name against the final element of the parent's depth-first
            // subtree. A last child that has sub-groups of its own is therefore not reported as
            // last.
            if (group.Name == members[members.Length - 1].Name)
                isLast = true;
        }
        return isLast;
    }

    /// <summary>
    /// 获取程序根下所有组的名称
    /// </summary>
    /// <param name="groupnames"></param>
    public void GetAllGroupName(out List<string> groupnames)
    {
        // PROGRAM itself is not in the result, only its descendant groups.
        NXOpen.CAM.NCGroup program_root = ncgroups.FindObject("PROGRAM");
        CycSonGroups(program_root, out NXOpen.CAM.CAMObject[] groups);

        groupnames = new List<string>();
        foreach (NXOpen.CAM.CAMObject obj in groups)
        {
            NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)obj;
            groupnames.Add(group.Name);
        }
    }

    public void CycSonGroups(NXOpen.CAM.CAMObject obj, out NXOpen.CAM.CAMObject[] groups)
    {
        NXOpen.CAM.NCGroup po1 = obj as NXOpen.CAM.NCGroup;

        List<NXOpen.CAM.CAMObject> allm = new List<NXOpen.CAM.CAMObject>();

        // Collects descendant groups in pre-order, each group followed at once by its own
        // sub-groups. Operations are skipped, as are any groups below them.
        NXOpen.CAM.CAMObject[] members = po1.GetMembers();

        for (int i = 0; i < members.Length; i++)
        {
            NXOpen.CAM.CAMObject member = members[i];

            bool sfcz = cam_setup.IsGroup(member);

            if (sfcz)
            {
                allm.Add(member);

                // Recursion depth equals the nesting depth of the tree. A group with no sub-groups
                // yields an empty array.
                CycSonGroups(member, out NXOpen.CAM.CAMObject[] xiaj);
                allm.AddRange(xiaj);
            }


        }

        groups = allm.ToArray();
    }

    /// <summary>
    /// Like the other two wrappers, it returns false and plays nothing when the macro file does not
    /// exist.
    /// </summary>
    public static bool ExecuteMacro1926(string macroFile)
    {

        bool isMacroPlayback = false;
        if (System.IO.File.Exists(macroFile))
        {
            MACRO_playback_from_usertool(macroFile);
            isMacroPlayback = true;
        }
        return isMacroPlayback;
    }
    /// <summary>
    /// This is the wrapper apply_cb uses after writing the macro file.
    /// </summary>
    public static bool ExecuteMacro1953(string macroFile)
    {

        bool isMacroPlayback = false;
        if (System.IO.File.Exists(macroFile))
        {
            MACRO_playback_from_usertool_cn(macroFile);
            isMacroPlayback = true;
        }
        return isMacroPlayback;
    }
    public static bool ExecuteMacro1872(string macroFile)
    {

        bool isMacroPlayback = false;
        if (System.IO.File.Exists(macroFile))
        {
            MACRO_playback_from_usertoolex(macroFile);
            isMacroPlayback = true;
        }
        return isMacroPlayback;
    }

    /// <summary>
    /// 按程序树中的顺序排列所选的组
    /// </summary>
    /// <param name="groups"></param>
    /// <param name="selgroups"></param>
    /// <returns></returns>
    public NXOpen.CAM.CAMObject[] Paixu(NXOpen.CAM.CAMObject[] groups, NXOpen.CAM.CAMObject[] selgroups)
    {
        // Output order follows the groups argument (tree order), kept only where the group is also
        // in selgroups.
        List<NXOpen.CAM.CAMObject> cAMObjects = new List<NXOpen.CAM.CAMObject>();

        List<NXOpen.TaggedObject> tagged = new List<NXOpen.TaggedObject>();
        tagged.AddRange(selgroups);
        for (int i = 0; i < groups.Length; i++)
        {
            NXOpen.CAM.CAMObject item = groups[i];


            // Matching uses Equals against the selected objects, so the result does not depend on
            // names.
            bool result = tagged.Exists(s => s.Equals(item));

            if (!result)
            {
                continue;
            }

            cAMObjects.Add(item);
            // Each matched entry is removed once, so a group repeated in groups is emitted at most
            // as often as it was selected.
            tagged.Remove(item);


        }
        return cAMObjects.ToArray();
    }
    /// <summary>
    /// 获取工序组名中最大的序号
    /// </summary>
    /// <param name="groups"></param>
    /// <returns></returns>
    public int GetGroupNameMaxNumber(NXOpen.CAM.CAMObject[] groups)
    {
        // Starts at zero, so zero is returned for an empty array or when no name matches.
        int intend = 0;

        NXOpen.CAM.CAMObject[] camObjects = groups;

        for (int i = 0; i < camObjects.Length; i++)
        {
            NXOpen.CAM.CAMObject group = camObjects[i];

            // The separator text becomes part of the regex source in front of the string-table
            // pattern, so only names that carry it are counted.
            Regex pattern = new Regex(separator.Value + Resources2.StringTable.cCl7oumwfb(2286));
            Match match = pattern.Match(group.Name);

            bool suc = match.Success;

            if (!suc)

                continue;

            // The named capture group is parsed as an integer, and the largest value seen wins.
            // For example, suffixes 2, 7 and 5 give 7.
            int no = Convert.ToInt32(match.Groups[Resources2.StringTable.cCl7oumwfb(2360)].Value);
            bool b = no > intend;

            if (!b)
                continue;
            intend = no;
        }
        return intend;
    }
    /// <summary>
    /// 获取工序组名中的序号
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public int GetGroupNameMaxNumber(NXOpen.CAM.CAMObject group)
    {
        int num = 0;
        // Unlike the array overload, this pattern is not prefixed with the separator, and only one
        // name is examined.
        Regex pattern = new Regex(Resources2.StringTable.cCl7oumwfb(2400));

        Match match = pattern.Match(group.Name);

        bool suc = match.Success;

        if (suc)

        {
            int no = Convert.ToInt32(match.Groups[Resources2.StringTable.cCl7oumwfb(2360)].Value);
            if (no > num)
                num = no;
        }


        return num;
    }


    /// <summary>
    /// 获取去掉序号后的工序组名
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public string GetGroupNameWithoutNumber(NXOpen.CAM.NCGroup group)
    {

        // If neither pattern matches, the full name is returned unchanged.
        string result = group.Name;
        Regex pattern = new Regex(separator.Value + Resources2.StringTable.cCl7oumwfb(2286));

        Match match = pattern.Match(group.Name);

        bool isMatched = match.Success;

        if (isMatched)
        {
            // The cut falls one character before the captured suffix starts. For example, a
            // capture starting at index 5 keeps the first 4 characters, dropping the character
            // just before it as well.
            int number = match.Groups[Resources2.StringTable.cCl7oumwfb(2360)].Index - 1;
            result = group.Name.Substring(0, number);
        }
        else
        {
            // The letter-style pattern is tried only when the numeric one fails, with the same
            // one-character cut.
            pattern = new Regex(separator.Value + Resources2.StringTable.cCl7oumwfb(2322));
            Match match1 = pattern.Match(group.Name);
            bool isMatched1 = match1.Success;

            if (isMatched1)
            {
                int number1 = match1.Groups[Resources2.StringTable.cCl7oumwfb(2360)].Index - 1;
                result = group.Name.Substring(0, number1);
            }
        }

        return result;

    }

    /// <summary>
    /// 按序号生成字母后缀
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private static string GetLetterSuffix(int index)
    {
        // Maps a 0-based index to letters: 0 gives "A", 25 gives "Z", and 26 gives one repeat of
        // the string-table prefix followed by "A".
        string suffix = "";
        // One prefix copy is added per full 26. For example, index 55 gives two copies, then "D"
        // from 55 % 26 = 3.
        for (int count = (int)Math.Floor(index / 26d); count > 0; count--)
        {
            suffix = suffix + Resources2.StringTable.cCl7oumwfb(2042);
        }
        // 65 is the ASCII code of "A", so the final letter is always one of A to Z.
        return suffix + Convert.ToChar(65 + index % 26).ToString();
    }


    #endregion

    #endregion
    /// <summary>
    /// Returns the group's position in the program-order tree as 1-based indexes per level,
    /// starting with 1 for the root. For example, the second direct child of the root gives [1, 2].
    /// </summary>
    public int[] Get_ncgroupid(NXOpen.CAM.CAMObject group)
    {

        // The shared list is cleared on each call, so results from earlier calls do not leak into
        // this one.
        treeIndexes.Clear();
        // The root is taken from the program-order view of the CAM setup, which the path is
        // expressed against.
        NXOpen.CAM.NCGroup program = (NXOpen.CAM.NCGroup)cam_setup.GetRoot(NXOpen.CAM.CAMSetup.View.ProgramOrder);
        treeIndexes.Add(1);

        // If the target is the root itself, the result is just [1].
        bool SFSY = program == group;
        int[] result;
        if (!SFSY)
        {
            Cyc_for_get_programtree(program, group);
            result = treeIndexes.ToArray();
        }
        else
        {
            result = treeIndexes.ToArray();

        }


        return result;

    }

    public void Cyc_for_get_programtree(NXOpen.CAM.CAMObject obj, NXOpen.CAM.CAMObject group)
    {
        NXOpen.CAM.CAMObject[] objects = null;

        // A group contributes its direct members. An operation is treated as a list that holds
        // only itself.
        if (workPart.CAMSetup.IsGroup(obj))
        {
            NXOpen.CAM.NCGroup groupobj = (NXOpen.CAM.NCGroup)obj;

            objects = groupobj.GetMembers();
        }
        else if (workPart.CAMSetup.IsOperation(obj))
        {

            NXOpen.CAM.Operation operation = (NXOpen.CAM.Operation)obj;

            objects = new NXOpen.CAM.CAMObject[] { operation };
        }

        // Each level pushes a counter starting at 1 for its first member, which is advanced as
        // members are passed over.
        int ii = 1;
        treeIndexes.Add(ii);

        for (int i = 0; i < objects.Length; i++)

        {
            NXOpen.CAM.CAMObject obje = objects[i];

            if (workPart.CAMSetup.IsGroup(obje))
            {
                // When the target is found, the method returns with the counters still in place,
                // and they form the result path.
                bool SFCY = group == obje;
                if (SFCY)
                    return;

                // Example: root members are A (a group without the target) and B (the target). A's
                // level is pushed and then popped, leaving [1, 1]. The counter then advances to
                // [1, 2], and B matches.
                int depth = treeIndexes.Count;
                Cyc_for_get_programtree(obje, group);
                // Found below: the counters left by the call are the path, so this level stops too.
                if (treeIndexes.Count > depth)
                    return;
            }
            else
            {
                bool SFCY = group == obje;
                if (SFCY)
                    return;
            }

            // Advances to the next member after a non-matching operation, or after a group whose
            // subtree did not hold the target.
            treeIndexes[treeIndexes.Count - 1]++;


        }

        // The target was not at this level or below it, so this level's counter is dropped and the
        // caller's path is left as it was.
        treeIndexes.RemoveAt(treeIndexes.Count - 1);

    }
}
