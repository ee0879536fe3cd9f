/*
 * Runs the dialog's apply action for the selected CAM groups. It hides coordinate systems in the
 * work part, checks each selected group, and builds a list of OperationGroup records holding
 * cutting data for each machine coordinate system. When the matching toggles are set, it also
 * posts the groups to NC files, renumbers or merges those files, and copies them to an output
 * folder. mcslist from Getmcs and the entries of selgroupdic are walked in step by index, so the
 * i-th selected group belongs to mcslist[i]. Results build up in the shared seeldic, keyed by MCS,
 * and a repeated MCS appends to the list made by its first pass. A failed check shows a message
 * and returns 1, while a full pass returns 0 and sets mydone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Features;
using NXOpen.Assemblies;
using NXOpen.CAM;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// Returns 0 when the loop finishes, with some groups possibly skipped, and 1 when a check
    /// fails or the catch block runs. The early returns of 1 skip both mydone = true and the rest
    /// of the loop. seeldic then keeps whatever entries earlier indexes had already added.
    /// </summary>
    public int apply_cb()
    {
        // rc changes only in the catch block. Every other failure path returns the literal 1
        // directly and never touches rc.
        int rc = 0;
        // seeldic is cleared so each apply starts empty. Otherwise the seeldic.Add further down
        // could hit a key left from an earlier run and throw.
        seeldic.Clear();

        //添加异常捕捉
        try
        {
            // passed is an instance field that the whole method shares. It starts true here and is
            // then replaced by each check's result.
            passed = true;
            NXOpen.CAM.OrientGeometry[] mcslist;
            // Getmcs fills mcslist with one MCS per selected entry. Its result goes into passed,
            // but GoveCheck overwrites it when optionToggle is on, so in that case only
            // GoveCheck's outcome is kept.
            passed = Getmcs(selopers, out mcslist);
            if (optionToggle.Value)
            {
                passed = GoveCheck(selopers);
            }

            // Features and coordinate systems are read once, before any posting, so the blanking
            // below runs whether or not the later checks pass.
            NXOpen.Features.Feature[] seekfeas = (NXOpen.Features.Feature[])ToFeatureArray(GetFeatures(workPart));
            NXOpen.CoordinateSystem[] setNcsystem = (NXOpen.CoordinateSystem[])ToCsysArray(GetCoordinateSystems(workPart));

            //隐藏附加坐标系
            foreach (NXOpen.Features.Feature ncfea in seekfeas)
            {
                // Only features whose FeatureType equals the text returned by GetString(7678) are
                // handled. Every other feature is skipped.
                if (ncfea.FeatureType != (string)GetString(7678)) continue;
                NXOpen.Features.DatumCsysBuilder datumCsysBuilder1;
                // A builder is opened on each matching feature only to reach its coordinate system
                // through GetCsys. That coordinate system is then blanked.
                datumCsysBuilder1 = (NXOpen.Features.DatumCsysBuilder)CreateDatumCsysBuilder4(GetFeatures(workPart), ncfea);
                NXOpen.CartesianCoordinateSystem cartesianCoordinateSystem1;
                cartesianCoordinateSystem1 = (NXOpen.CartesianCoordinateSystem)GetCsys(datumCsysBuilder1);
                BlankObject(cartesianCoordinateSystem1);
            }
            // A second pass blanks every coordinate system in the part's collection that is still
            // visible. The IsBlanked test avoids calling BlankObject on objects that are already
            // hidden.
            foreach (NXOpen.CoordinateSystem ncmillCSYS in setNcsystem)
            {
                if (!IsBlanked(ncmillCSYS)) BlankObject(ncmillCSYS);
            }

            // Holds the MCS objects whose first pass reached the end of the loop body. A later
            // index with the same MCS goes to the append branch. An MCS whose first pass hit
            // continue is never added here, so its next index runs the first branch again.
            List<NXOpen.CAM.OrientGeometry> Findmcslist = new List<NXOpen.CAM.OrientGeometry>();

            // These variables are shared by every CheckNcOper and CycNcOper call below. Being out
            // arguments, each call must assign all of them. Their values are copied into an
            // OperationGroup right after each call, before the next call overwrites them.
            double speed, feed, time;
            double? minz, plungeSpeed, finishSpeed;
            string methodName, operNote, cuJin;
            bool cutCom;
            int feaNum, toolNumber, cutComNum;

            // One iteration per entry in mcslist. Each iteration reads selgroupdic at the same
            // index, so both collections must stay in the same order.
            for (int i = 0; i < mcslist.Length; i++)
            {
                // Contains searches the list, so a repeated MCS is found even when its indexes are
                // not next to each other.
                if (!Findmcslist.Contains(mcslist[i]))
                {
                    List<OperationGroup> ncgroups = new List<OperationGroup>();
                    // ElementAt(i) walks the dictionary's enumeration order up to index i. If
                    // selgroupdic has fewer entries than mcslist, LINQ throws
                    // ArgumentOutOfRangeException, which the outer catch turns into a return value
                    // of 1.
                    KeyValuePair<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]> kvp = selgroupdic.ElementAt(i);
                    // keygroup and togg08value are instance fields, not locals. After these lines
                    // they hold the current group and the keep-workpiece toggle for any code that
                    // reads them.
                    keygroup = kvp.Key;
                    togg08value = ToggleKeepWorkpiece.Value;

                    if (optionToggle.Value)
                    {
                        // CheckNcName checks the selected member groups. When it fails, the user
                        // is asked a question, and an answer of 2 marks the run as failed. Any
                        // other answer keeps passed as it was.
                        if (!CheckNcName(kvp.Value))
                        {
                            int answer = nxUi.NXMessageBox.Show((string)GetString(4882), NXOpen.NXMessageBox.DialogType.Question, (string)GetString(7702));
                            if (answer == 2) passed = false;
                        }
                    }
                    // passed is not reset at the top of each iteration. A false value from Getmcs,
                    // GoveCheck or an earlier answer makes this index and every later one show the
                    // error and skip. continue also skips the seeldic and Findmcslist updates.
                    if (!passed)
                    {
                        nxUi.NXMessageBox.Show((string)GetString(7962), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(8006));
                        continue;
                    }

                    // detailflag is true only when AutoToggle is enabled and DetailToggle is
                    // checked, and autoflag also needs AutoToggle checked. Example: AutoToggle
                    // disabled but checked gives false for both. AutoToggle enabled and checked
                    // with DetailToggle checked gives true for both.
                    bool detailflag = AutoToggle.Enable ? DetailToggle.Value : false;
                    bool autoflag = detailflag ? AutoToggle.Value : false;

                    string postname;
                    // When the post list is enabled, the selected postprocessor name is used.
                    // Otherwise the first item of the list is used, so the list must hold at least
                    // one item.
                    if (PostNameList.Enable)
                    { postname = (string)GetSelectedItemString(PostNameList); }
                    else
                    { postname = PostNameList.GetListItems()[0]; }

                    List<NXOpen.CAM.CAMObject> outobjs = new List<NXOpen.CAM.CAMObject>();
                    bool setflag;
                    string setvalue;
                    // Reads the setting named by GetString(7724) from SettingName. setflag and
                    // setvalue decide below whether records are made per operation or per member.
                    GetSetValue(SettingName, (string)GetString(7724), out setflag, out setvalue);

                    // A non-empty kvp.Value means subgroups of keygroup were selected, and each
                    // one becomes a member record. An empty array sends the group to the branch
                    // that splits its operations by tool.
                    if (kvp.Value.Length != 0)
                    {
                        // The head record carries only the group. Its other fields keep their
                        // defaults (null, 0 or false) and mark where this group's records begin in
                        // ncgroups.
                        OperationGroup headgroup = default(OperationGroup);
                        headgroup.group = keygroup;
                        ncgroups.Add(headgroup);

                        // opercount totals the operations found through the members, so it can be
                        // compared with the group's own operation count after the loop.
                        int opercount = 0;
                        foreach (NXOpen.CAM.CAMObject member in kvp.Value)
                        {
                            NXOpen.CAM.CAMObject[] opers;
                            NXOpen.CAM.CAMObject[] others;
                            // CycNcMembers splits the member's contents into operations and other
                            // objects. A member holding both kinds is rejected, and the whole
                            // apply ends with 1.
                            CycNcMembers(member, out opers, out others);
                            if (opers.Length != 0 && others.Length != 0)
                            {
                                passed = false;
                                nxUi.NXMessageBox.Show((string)GetString(5628), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7742) + member.Name);
                                return 1;
                            }

                            NXOpen.CAM.Tool[] tools;
                            // CheckNcOpertools validates the tools of the member's operations
                            // before any cutting data is read. A false result ends the apply.
                            CycTools(member, out tools);
                            passed = CheckNcOpertools(opers);
                            if (!passed) return 1;

                            // Every tool must equal tools[0], so a member may use only one tool.
                            // Example: tools [T1, T1, T2] fails on the third item. An empty tools
                            // array passes because the loop body never runs.
                            foreach (NXOpen.CAM.Tool tool in tools)
                            {
                                if (!tool.Equals(tools[0]))
                                {
                                    nxUi.NXMessageBox.Show((string)GetString(7764), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7778) + member.Name);
                                    return 1;
                                }
                            }

                            // Per-operation mode needs both the flag and the matching value from
                            // GetString(6760). Otherwise the member is summarised as one record.
                            if (setflag && setvalue == (string)GetString(6760))
                            {
                                //按单个操作输出
                                for (int j = 0; j < opers.Length; j++)
                                {
                                    // Wrapping opers[j] in a one-element array makes the cutting
                                    // data describe that single operation.
                                    NXOpen.CAM.CAMObject[] oneoper = new NXOpen.CAM.CAMObject[1];
                                    oneoper[0] = opers[j];
                                    // CheckNcOper runs when optionToggle is on and CycNcOper runs
                                    // otherwise. Both fill the same outputs from start index 0. A
                                    // false result from either ends the apply with 1.
                                    if (optionToggle.Value)
                                    { passed = CheckNcOper(oneoper, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    else
                                    { passed = CycNcOper(oneoper, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    if (!passed) return 1;

                                    // opercount feeds the coverage check after the member loop. It
                                    // is incremented inside this loop, so it grows by one operation
                                    // on every pass.
                                    opercount += oneoper.Length;
                                    OperationGroup opergroup = default(OperationGroup);
                                    // The member is set only on the first operation's record, so
                                    // it appears once before its operations. Later records for the
                                    // same member have a null group.
                                    if (j == 0) opergroup.group = member;
                                    // Each record stores the member's full opers array, while
                                    // speed, feed and the other values come from opers[j] alone.
                                    opergroup.opers = opers;
                                    opergroup.speed = speed;
                                    opergroup.feed = feed;
                                    opergroup.minz = minz;
                                    opergroup.PlungeSpeed = plungeSpeed;
                                    opergroup.FinishSpeed = finishSpeed;
                                    opergroup.time = time;
                                    opergroup.methodname = methodName;
                                    opergroup.cutcom = cutCom;
                                    opergroup.opernote = operNote;
                                    opergroup.feanum = feaNum;
                                    opergroup.cujin = cuJin;
                                    // Tool fields are filled only when the member has a tool.
                                    // Otherwise tool stays null and toolnumber and cutcomnum stay
                                    // 0.
                                    if (tools.Length != 0)
                                    {
                                        opergroup.tool = tools[0];
                                        opergroup.toolnumber = toolNumber;
                                        opergroup.cutcomnum = cutComNum;
                                    }
                                    ncgroups.Add(opergroup);
                                }
                            }
                            else
                            {
                                // Whole-member mode reads one set of cutting data over all of the
                                // member's operations and makes a single record for the member.
                                if (optionToggle.Value)
                                { passed = CheckNcOper(opers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                else
                                { passed = CycNcOper(opers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                if (!passed) return 1;

                                // Adds the member's whole operation count at once. Example:
                                // members with 2 and 3 operations give an opercount of 5.
                                opercount += opers.Length;
                                OperationGroup membergroup = default(OperationGroup);
                                membergroup.group = member;
                                membergroup.opers = opers;
                                membergroup.speed = speed;
                                membergroup.feed = feed;
                                membergroup.minz = minz;
                                membergroup.PlungeSpeed = plungeSpeed;
                                membergroup.FinishSpeed = finishSpeed;
                                membergroup.time = time;
                                membergroup.methodname = methodName;
                                membergroup.cutcom = cutCom;
                                membergroup.opernote = operNote;
                                membergroup.feanum = feaNum;
                                membergroup.cujin = cuJin;
                                if (tools.Length != 0)
                                {
                                    membergroup.tool = tools[0];
                                    membergroup.toolnumber = toolNumber;
                                    membergroup.cutcomnum = cutComNum;
                                }
                                // A member with no operations still passes the checks above but
                                // adds no record.
                                if (membergroup.opers.Length != 0) ncgroups.Add(membergroup);
                            }

                            // With SkipToggle or autoflag set, each member that has operations is
                            // posted as its own object. On two bools, | gives the same result as
                            // ||, although both sides are always evaluated.
                            if (SkipToggle.Value | autoflag)
                            {
                                if (HaveOper(member)) outobjs.Add(member);
                            }
                        }

                        NXOpen.CAM.CAMObject[] groupopers;
                        // groupopers lists every operation under keygroup. It is used for the
                        // coverage check and to decide whether keygroup itself is output.
                        CycNcOpers(keygroup, out groupopers);
                        // Only with optionToggle on, every operation of the group must be reached
                        // through the selected members. Example: a group with 6 operations whose
                        // members hold 4 gives 4 < 6, so an error is shown and the apply returns
                        // 1.
                        if (optionToggle.Value && opercount < groupopers.Length)
                        {
                            nxUi.NXMessageBox.Show((string)GetString(5628), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7810));
                            return 1;
                        }
                        // Otherwise keygroup is posted as one object, and only if it has
                        // operations. outobjs therefore holds either the members or the group,
                        // never both.
                        if (!(SkipToggle.Value | autoflag))
                        {
                            if (groupopers.Length != 0) outobjs.Add(keygroup);
                        }
                    }
                    else
                    {
                        // A group with no selected members still gets a head record, so its
                        // records in ncgroups start the same way as in the member branch.
                        OperationGroup headgroup = default(OperationGroup);
                        headgroup.group = keygroup;
                        ncgroups.Add(headgroup);

                        NXOpen.CAM.CAMObject[] groupopers;
                        CycNcOpers(keygroup, out groupopers);
                        // A group without operations adds only the head record and nothing to
                        // outobjs. That leads to the zero-count error further down.
                        if (groupopers.Length != 0)
                        {
                            List<ToolOper> tooloperlist;
                            // CycToolsOper returns operation and tool pairs in list order. The
                            // merging below joins only pairs that are next to each other in that
                            // order.
                            CycToolsOper(keygroup, out tooloperlist);
                            NXOpen.CAM.CAMObject lasttool = null;

                            // This test compares setvalue alone and does not look at setflag.
                            if (setvalue == (string)GetString(6760))
                            {
                                foreach (ToolOper tooloper in tooloperlist)
                                {
                                    List<NXOpen.CAM.CAMObject> operlist = new List<NXOpen.CAM.CAMObject>();
                                    operlist.Add(tooloper.Oper);
                                    lasttool = tooloper.TOOL;
                                    NXOpen.CAM.CAMObject[] oneoper = new NXOpen.CAM.CAMObject[1];
                                    oneoper[0] = tooloper.Oper;
                                    if (optionToggle.Value)
                                    { passed = CheckNcOper(oneoper, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    else
                                    { passed = CycNcOper(oneoper, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    if (!passed) return 1;
                                    // The single operation's tool is validated after its cutting
                                    // data is read. A false result from either call ends the
                                    // apply.
                                    passed = CheckNcOpertools(operlist.ToArray());
                                    if (!passed) return 1;

                                    OperationGroup toolgroup = default(OperationGroup);
                                    // Each per-operation record here carries keygroup as its
                                    // group, along with its own tool and cutting data.
                                    toolgroup.group = keygroup;
                                    toolgroup.opers = operlist.ToArray();
                                    // TOOL is typed as CAMObject and is cast to Tool. The cast
                                    // throws, and the catch returns 1, if it holds any other kind
                                    // of object.
                                    toolgroup.tool = (NXOpen.CAM.Tool)tooloper.TOOL;
                                    toolgroup.toolnumber = toolNumber;
                                    toolgroup.cutcomnum = cutComNum;
                                    toolgroup.speed = speed;
                                    toolgroup.feed = feed;
                                    toolgroup.minz = minz;
                                    toolgroup.PlungeSpeed = plungeSpeed;
                                    toolgroup.FinishSpeed = finishSpeed;
                                    toolgroup.time = time;
                                    toolgroup.methodname = methodName;
                                    toolgroup.cutcom = cutCom;
                                    toolgroup.opernote = operNote;
                                    toolgroup.feanum = feaNum;
                                    toolgroup.cujin = cuJin;
                                    ncgroups.Add(toolgroup);
                                }
                            }
                            else
                            {
                                //相邻同刀具的操作合并
                                List<Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>>> toolruns = new List<Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>>>();
                                // Builds runs of neighbouring operations that share a tool.
                                // Example: tools A, A, B, A give three runs, A with two
                                // operations, then B with one, then A with one. The last A is not
                                // joined to the first run because B comes between them.
                                foreach (ToolOper tooloper in tooloperlist)
                                {
                                    // lasttool is null only before the first pair, which always
                                    // starts the first run.
                                    if (lasttool == null)
                                    {
                                        Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>> firstrun = new Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>>();
                                        lasttool = tooloper.TOOL;
                                        List<NXOpen.CAM.CAMObject> runopers = new List<NXOpen.CAM.CAMObject>() { tooloper.Oper };
                                        firstrun.Add(tooloper.TOOL, runopers);
                                        toolruns.Add(firstrun);
                                    }
                                    else if (lasttool == tooloper.TOOL)
                                    {
                                        // The same tool as the previous pair extends the newest
                                        // run. That run's dictionary already has this tool as its
                                        // only key.
                                        toolruns[toolruns.Count - 1][tooloper.TOOL].Add(tooloper.Oper);
                                    }
                                    else
                                    {
                                        // A change of tool starts a new run dictionary and makes
                                        // this pair's tool the one to compare against.
                                        Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>> nextrun = new Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>>();
                                        List<NXOpen.CAM.CAMObject> runopers = new List<NXOpen.CAM.CAMObject>() { tooloper.Oper };
                                        nextrun.Add(tooloper.TOOL, runopers);
                                        lasttool = tooloper.TOOL;
                                        toolruns.Add(nextrun);
                                    }
                                }

                                // Each run dictionary holds exactly one key, so First() gives that
                                // run's tool and its operations.
                                foreach (Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>> toolrun in toolruns)
                                {
                                    KeyValuePair<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>> runitem = toolrun.First();
                                    NXOpen.CAM.CAMObject[] runopers = runitem.Value.ToArray();
                                    // Cutting data is read across all of the run's operations, and
                                    // then their tools are checked. A failure from either ends the
                                    // apply.
                                    if (optionToggle.Value)
                                    { passed = CheckNcOper(runopers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    else
                                    { passed = CycNcOper(runopers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    if (!passed) return 1;
                                    passed = CheckNcOpertools(runopers);
                                    if (!passed) return 1;

                                    OperationGroup rungroup = default(OperationGroup);
                                    // Run records have no group, because the head record above
                                    // already names keygroup.
                                    rungroup.group = null;
                                    rungroup.opers = runopers;
                                    rungroup.tool = (NXOpen.CAM.Tool)runitem.Key;
                                    rungroup.toolnumber = toolNumber;
                                    rungroup.cutcomnum = cutComNum;
                                    rungroup.speed = speed;
                                    rungroup.feed = feed;
                                    rungroup.minz = minz;
                                    rungroup.PlungeSpeed = plungeSpeed;
                                    rungroup.FinishSpeed = finishSpeed;
                                    rungroup.time = time;
                                    rungroup.methodname = methodName;
                                    rungroup.cutcom = cutCom;
                                    rungroup.opernote = operNote;
                                    rungroup.feanum = feaNum;
                                    rungroup.cujin = cuJin;
                                    ncgroups.Add(rungroup);
                                }
                            }
                            // In this branch keygroup is always the single object to post, because
                            // any group without operations was left out above.
                            outobjs.Add(keygroup);
                        }
                    }

                    // Nothing to post means an error and a return of 1. This covers groups without
                    // operations and members that all lack operations.
                    if (GetCamObjectCount(outobjs) == 0)
                    {
                        nxUi.NXMessageBox.Show((string)GetString(7764), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7838));
                        return 1;
                    }

                    // Posting, merging and copying happen only when pageBreakToggle is set.
                    // Without it, only the records are collected.
                    if (pageBreakToggle.Value)
                    {
                        // An empty NC path stops the apply before any file is written.
                        string ncpath = GetPostNcPath();
                        if (IsNullOrEmptyString(ncpath))
                        {
                            nxUi.NXMessageBox.Show((string)GetString(7764), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7850) + ncpath);
                            return 1;
                        }

                        bool resetflag = false;
                        // resetflag can be true only when more than one object is output and the
                        // ResetToggle block is shown. It then takes the toggle's value.
                        if (GetCamObjectCount(outobjs) > 1 && IsBlockShown(ResetToggle))
                        {
                            resetflag = ResetToggle.Value;
                        }
                        if (resetflag)
                        {
                            //整组输出
                            string groupfile = string.Concat(new string[] { ncpath, (string)GetString(996), keygroup.Name, (string)GetString(7884), SecondaryTextBlock.Value });
                            // The combined file for the whole group is named by joining ncpath,
                            // GetString(996), the group's name, GetString(7884) and the text of
                            // SecondaryTextBlock. Ball-center output is switched off before each
                            // post.
                            SetOutputBallCenter(workPart.CAMSetup, false);
                            NXOpen.CAM.CAMObject[] groupobjs = new NXOpen.CAM.CAMObject[1];
                            groupobjs[0] = keygroup;
                            // Output units, warning handling and tool review are all left to the
                            // postprocessor named by postname.
                            workPart.CAMSetup.PostprocessWithSetting(groupobjs, postname, groupfile, NXOpen.CAM.CAMSetup.OutputUnits.PostDefined, NXOpen.CAM.CAMSetup.PostprocessSettingsOutputWarning.PostDefined, NXOpen.CAM.CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                        }

                        // ncfiles keeps the per-object paths in outobjs order. Renumbering,
                        // merging and copying below use these paths, and the combined group file
                        // is not among them.
                        List<string> ncfiles = new List<string>();
                        foreach (NXOpen.CAM.CAMObject outobj in outobjs)
                        {
                            // Each object gets its own file, named with the same pattern as the
                            // group file but using the object's name. Two objects with the same
                            // name would therefore write to the same path.
                            string ncfile = string.Concat(new string[] { ncpath, (string)GetString(996), outobj.Name, (string)GetString(7884), SecondaryTextBlock.Value });
                            ncfiles.Add(ncfile);
                            SetOutputBallCenter(workPart.CAMSetup, false);
                            NXOpen.CAM.CAMObject[] oneobj = new NXOpen.CAM.CAMObject[1];
                            oneobj[0] = outobj;
                            workPart.CAMSetup.PostprocessWithSetting(oneobj, postname, ncfile, NXOpen.CAM.CAMSetup.OutputUnits.PostDefined, NXOpen.CAM.CAMSetup.PostprocessSettingsOutputWarning.PostDefined, NXOpen.CAM.CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                            // When ToggleSkipEmpty is set, a header line and then each line of the
                            // new file are printed. The file is read with Encoding.Default. If the
                            // file is missing, StreamReader throws and the outer catch returns 1.
                            if (ToggleSkipEmpty.Value)
                            {
                                Print(string.Concat(new string[] { (string)GetString(7890), outobj.Name, (string)GetString(7884), SecondaryTextBlock.Value, (string)GetString(7896) }));
                                using (StreamReader reader = new StreamReader(ncfile, Encoding.Default))
                                {
                                    string line;
                                    while ((line = reader.ReadLine()) != null)
                                    {
                                        Print(line);
                                    }
                                }
                            }
                        }

                        // mergefile stays empty unless the automatic merge runs and succeeds. An
                        // empty value makes the copy step below copy each NC file.
                        string mergefile = "";
                        // This reads DetailToggle.Value directly, not detailflag, so renumbering
                        // runs even when AutoToggle is disabled.
                        if (DetailToggle.Value)
                        {
                            string suffix = SuffixBlock.Value;
                            string prefix = PrefixBlock.Value;
                            int count = CountBlock.Value;
                            string mode = (string)GetEnumerationValue(ModeEnumeration);
                            int modeindex = 0;
                            int mergeresult = 0;
                            // modeindex is 0 unless the selected mode text matches
                            // GetString(7902), which gives 1, or GetString(7916), which gives 2.
                            if (mode == (string)GetString(7902))
                            { modeindex = 1; }
                            else if (mode == (string)GetString(7916))
                            { modeindex = 2; }

                            // A count of 1 or less is refused with an error before any file is
                            // processed.
                            if (count <= 1)
                            {
                                nxUi.NXMessageBox.Show((string)GetString(7932), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7946));
                                return 1;
                            }
                            // ChuanChengXu runs for each file, and the loop stops only when a
                            // result is 1. Example: results 0, 2, 0 end with mergeresult 0, so the
                            // merge goes ahead. Results 0, 1 stop at the second file with an
                            // error. With no files, mergeresult stays 0.
                            foreach (string ncfile in ncfiles)
                            {
                                mergeresult = ChuanChengXu(ncfile, suffix, prefix, count, modeindex);
                                if (mergeresult == 1) break;
                            }
                            // Only a final result of 0 together with autoflag joins all files into
                            // one merged file, using the group name, suffix and prefix.
                            if (mergeresult == 0)
                            {
                                if (autoflag)
                                {
                                    mergefile = LianChengXu(keygroup.Name, (string[])ConvertStringListToArray(ncfiles), suffix, prefix);
                                }
                            }
                            else
                            {
                                // A processing failure shows a message but does not return.
                                // Copying still goes ahead with mergefile left empty.
                                nxUi.NXMessageBox.Show((string)GetString(7962), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7932));
                            }
                        }

                        // The part is saved before anything is copied, so the part file copied
                        // under summaryToggle holds the current state.
                        if (ToggleGroupOne.Value)
                        {
                            string outfolder = (string)GetFolderPath(OutputFolder);
                            SavePart(workPart, NXOpen.BasePart.SaveComponents.False, NXOpen.BasePart.CloseAfterSave.False);
                            // For a target accepted by IsUdrive, files go straight into outfolder
                            // with no per-part subfolder. The merged file replaces the separate NC
                            // files when it exists.
                            if (IsUdrive(outfolder))
                            {
                                if (mergefile != "")
                                {
                                    CopyFolder(mergefile, outfolder, (string)GetString(986));
                                }
                                else
                                {
                                    foreach (string ncfile in ncfiles)
                                    {
                                        CopyFolder(ncfile, outfolder, (string)GetString(986));
                                    }
                                }
                            }
                            else if (DirectoryExists(outfolder) || EvaluateHelperCheck(outfolder))
                            {
                                // Otherwise the files go to a subfolder named after the part,
                                // joined with GetString(996). This happens when the folder exists
                                // or EvaluateHelperCheck accepts the path.
                                string partfolder = outfolder + (string)GetString(996) + workPart.Name;
                                // summaryToggle also copies the part's own file into the part
                                // subfolder.
                                if (summaryToggle.Value)
                                {
                                    CopyFolder((string)GetPartFullPath(workPart), partfolder, (string)GetString(986));
                                }
                                if (mergefile != "")
                                {
                                    CopyFolder(mergefile, partfolder, (string)GetString(986));
                                }
                                else
                                {
                                    foreach (string ncfile in ncfiles)
                                    {
                                        CopyFolder(ncfile, partfolder, (string)GetString(986));
                                    }
                                }
                            }
                            else
                            {
                                // A target that passes no test only shows a message. The apply
                                // does not return, so seeldic is still updated for this MCS.
                                nxUi.NXMessageBox.Show((string)GetString(7978), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7988));
                            }
                        }
                    }

                    // Each MCS is added to seeldic first and then recorded in Findmcslist. Because
                    // of that order, Add never meets a key that is already present during this
                    // run.
                    seeldic.Add(mcslist[i], ncgroups);
                    Findmcslist.Add(mcslist[i]);
                }
                else
                {
                    // A repeated MCS runs the same steps, but its records go into addgroups, which
                    // is appended to the list from the first pass.
                    List<OperationGroup> addgroups = new List<OperationGroup>();
                    KeyValuePair<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]> kvp = selgroupdic.ElementAt(i);
                    keygroup = kvp.Key;
                    togg08value = ToggleKeepWorkpiece.Value;

                    if (optionToggle.Value)
                    {
                        if (!CheckNcName(kvp.Value))
                        {
                            int answer = nxUi.NXMessageBox.Show((string)GetString(4882), NXOpen.NXMessageBox.DialogType.Question, (string)GetString(7702));
                            if (answer == 2) passed = false;
                        }
                    }
                    if (!passed)
                    {
                        nxUi.NXMessageBox.Show((string)GetString(7962), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(8006));
                        continue;
                    }

                    // The same flag rules apply: autoflag can be true only when detailflag is
                    // true.
                    bool detailflag = AutoToggle.Enable ? DetailToggle.Value : false;
                    bool autoflag = detailflag ? AutoToggle.Value : false;

                    string postname;
                    if (PostNameList.Enable)
                    { postname = (string)GetSelectedItemString(PostNameList); }
                    else
                    { postname = PostNameList.GetListItems()[0]; }

                    List<NXOpen.CAM.CAMObject> outobjs = new List<NXOpen.CAM.CAMObject>();
                    bool setflag;
                    string setvalue;
                    GetSetValue(SettingName, (string)GetString(7724), out setflag, out setvalue);

                    // As in the first pass, selected subgroups become member records, and an empty
                    // selection splits the group by tool.
                    if (kvp.Value.Length != 0)
                    {
                        OperationGroup headgroup = default(OperationGroup);
                        headgroup.group = keygroup;
                        addgroups.Add(headgroup);

                        int opercount = 0;
                        foreach (NXOpen.CAM.CAMObject member in kvp.Value)
                        {
                            NXOpen.CAM.CAMObject[] opers;
                            NXOpen.CAM.CAMObject[] others;
                            CycNcMembers(member, out opers, out others);
                            // A member mixing operations and other objects still ends the whole
                            // apply, even though this MCS already has records in seeldic.
                            if (opers.Length != 0 && others.Length != 0)
                            {
                                passed = false;
                                nxUi.NXMessageBox.Show((string)GetString(5628), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7742) + member.Name);
                                return 1;
                            }

                            NXOpen.CAM.Tool[] tools;
                            CycTools(member, out tools);
                            passed = CheckNcOpertools(opers);
                            if (!passed) return 1;

                            foreach (NXOpen.CAM.Tool tool in tools)
                            {
                                if (!tool.Equals(tools[0]))
                                {
                                    nxUi.NXMessageBox.Show((string)GetString(7764), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7778) + member.Name);
                                    return 1;
                                }
                            }

                            // Per-operation records again set the member only on the first one.
                            if (setflag && setvalue == (string)GetString(6760))
                            {
                                //按单个操作输出
                                for (int j = 0; j < opers.Length; j++)
                                {
                                    NXOpen.CAM.CAMObject[] oneoper = new NXOpen.CAM.CAMObject[1];
                                    oneoper[0] = opers[j];
                                    if (optionToggle.Value)
                                    { passed = CheckNcOper(oneoper, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    else
                                    { passed = CycNcOper(oneoper, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    if (!passed) return 1;

                                    opercount += oneoper.Length;
                                    OperationGroup opergroup = default(OperationGroup);
                                    if (j == 0) opergroup.group = member;
                                    opergroup.opers = opers;
                                    opergroup.speed = speed;
                                    opergroup.feed = feed;
                                    opergroup.minz = minz;
                                    opergroup.PlungeSpeed = plungeSpeed;
                                    opergroup.FinishSpeed = finishSpeed;
                                    opergroup.time = time;
                                    opergroup.methodname = methodName;
                                    opergroup.cutcom = cutCom;
                                    opergroup.opernote = operNote;
                                    opergroup.feanum = feaNum;
                                    opergroup.cujin = cuJin;
                                    if (tools.Length != 0)
                                    {
                                        opergroup.tool = tools[0];
                                        opergroup.toolnumber = toolNumber;
                                        opergroup.cutcomnum = cutComNum;
                                    }
                                    addgroups.Add(opergroup);
                                }
                            }
                            else
                            {
                                if (optionToggle.Value)
                                { passed = CheckNcOper(opers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                else
                                { passed = CycNcOper(opers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                if (!passed) return 1;

                                opercount += opers.Length;
                                OperationGroup membergroup = default(OperationGroup);
                                membergroup.group = member;
                                membergroup.opers = opers;
                                membergroup.speed = speed;
                                membergroup.feed = feed;
                                membergroup.minz = minz;
                                membergroup.PlungeSpeed = plungeSpeed;
                                membergroup.FinishSpeed = finishSpeed;
                                membergroup.time = time;
                                membergroup.methodname = methodName;
                                membergroup.cutcom = cutCom;
                                membergroup.opernote = operNote;
                                membergroup.feanum = feaNum;
                                membergroup.cujin = cuJin;
                                if (tools.Length != 0)
                                {
                                    membergroup.tool = tools[0];
                                    membergroup.toolnumber = toolNumber;
                                    membergroup.cutcomnum = cutComNum;
                                }
                                if (membergroup.opers.Length != 0) addgroups.Add(membergroup);
                            }

                            if (SkipToggle.Value | autoflag)
                            {
                                if (HaveOper(member)) outobjs.Add(member);
                            }
                        }

                        NXOpen.CAM.CAMObject[] groupopers;
                        CycNcOpers(keygroup, out groupopers);
                        // The coverage check is the same: fewer operations reached through members
                        // than in the group returns 1 when optionToggle is on.
                        if (optionToggle.Value && opercount < groupopers.Length)
                        {
                            nxUi.NXMessageBox.Show((string)GetString(5628), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7810));
                            return 1;
                        }
                        if (!(SkipToggle.Value | autoflag))
                        {
                            if (groupopers.Length != 0) outobjs.Add(keygroup);
                        }
                    }
                    else
                    {
                        OperationGroup headgroup = default(OperationGroup);
                        headgroup.group = keygroup;
                        addgroups.Add(headgroup);

                        NXOpen.CAM.CAMObject[] groupopers;
                        CycNcOpers(keygroup, out groupopers);
                        if (groupopers.Length != 0)
                        {
                            List<ToolOper> tooloperlist;
                            CycToolsOper(keygroup, out tooloperlist);
                            NXOpen.CAM.CAMObject lasttool = null;

                            // setvalue alone again picks per-operation records for a group without
                            // selected members.
                            if (setvalue == (string)GetString(6760))
                            {
                                foreach (ToolOper tooloper in tooloperlist)
                                {
                                    List<NXOpen.CAM.CAMObject> operlist = new List<NXOpen.CAM.CAMObject>();
                                    operlist.Add(tooloper.Oper);
                                    lasttool = tooloper.TOOL;
                                    NXOpen.CAM.CAMObject[] oneoper = new NXOpen.CAM.CAMObject[1];
                                    oneoper[0] = tooloper.Oper;
                                    if (optionToggle.Value)
                                    { passed = CheckNcOper(oneoper, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    else
                                    { passed = CycNcOper(oneoper, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    if (!passed) return 1;
                                    passed = CheckNcOpertools(operlist.ToArray());
                                    if (!passed) return 1;

                                    OperationGroup toolgroup = default(OperationGroup);
                                    // Per-operation records in this branch have a null group and
                                    // rely on the head record for keygroup.
                                    toolgroup.group = null;
                                    toolgroup.opers = operlist.ToArray();
                                    toolgroup.tool = (NXOpen.CAM.Tool)tooloper.TOOL;
                                    toolgroup.toolnumber = toolNumber;
                                    toolgroup.cutcomnum = cutComNum;
                                    toolgroup.speed = speed;
                                    toolgroup.feed = feed;
                                    toolgroup.minz = minz;
                                    toolgroup.PlungeSpeed = plungeSpeed;
                                    toolgroup.FinishSpeed = finishSpeed;
                                    toolgroup.time = time;
                                    toolgroup.methodname = methodName;
                                    toolgroup.cutcom = cutCom;
                                    toolgroup.opernote = operNote;
                                    toolgroup.feanum = feaNum;
                                    toolgroup.cujin = cuJin;
                                    addgroups.Add(toolgroup);
                                }
                            }
                            else
                            {
                                //相邻同刀具的操作合并
                                List<Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>>> toolruns = new List<Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>>>();
                                // Runs are built the same way, joining only neighbouring
                                // operations that share a tool.
                                foreach (ToolOper tooloper in tooloperlist)
                                {
                                    if (lasttool == null)
                                    {
                                        Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>> firstrun = new Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>>();
                                        lasttool = tooloper.TOOL;
                                        List<NXOpen.CAM.CAMObject> runopers = new List<NXOpen.CAM.CAMObject>() { tooloper.Oper };
                                        firstrun.Add(tooloper.TOOL, runopers);
                                        toolruns.Add(firstrun);
                                    }
                                    else if (lasttool == tooloper.TOOL)
                                    {
                                        toolruns[toolruns.Count - 1][tooloper.TOOL].Add(tooloper.Oper);
                                    }
                                    else
                                    {
                                        Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>> nextrun = new Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>>();
                                        List<NXOpen.CAM.CAMObject> runopers = new List<NXOpen.CAM.CAMObject>() { tooloper.Oper };
                                        nextrun.Add(tooloper.TOOL, runopers);
                                        lasttool = tooloper.TOOL;
                                        toolruns.Add(nextrun);
                                    }
                                }

                                foreach (Dictionary<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>> toolrun in toolruns)
                                {
                                    KeyValuePair<NXOpen.CAM.CAMObject, List<NXOpen.CAM.CAMObject>> runitem = toolrun.First();
                                    NXOpen.CAM.CAMObject[] runopers = runitem.Value.ToArray();
                                    if (optionToggle.Value)
                                    { passed = CheckNcOper(runopers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    else
                                    { passed = CycNcOper(runopers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodName, out cutCom, out operNote, out feaNum, out cuJin, out toolNumber, out cutComNum); }
                                    if (!passed) return 1;
                                    passed = CheckNcOpertools(runopers);
                                    if (!passed) return 1;

                                    OperationGroup rungroup = default(OperationGroup);
                                    rungroup.group = null;
                                    rungroup.opers = runopers;
                                    rungroup.tool = (NXOpen.CAM.Tool)runitem.Key;
                                    rungroup.toolnumber = toolNumber;
                                    rungroup.cutcomnum = cutComNum;
                                    rungroup.speed = speed;
                                    rungroup.feed = feed;
                                    rungroup.minz = minz;
                                    rungroup.PlungeSpeed = plungeSpeed;
                                    rungroup.FinishSpeed = finishSpeed;
                                    rungroup.time = time;
                                    rungroup.methodname = methodName;
                                    rungroup.cutcom = cutCom;
                                    rungroup.opernote = operNote;
                                    rungroup.feanum = feaNum;
                                    rungroup.cujin = cuJin;
                                    addgroups.Add(rungroup);
                                }
                            }
                            // keygroup is the only object posted for a group split by tool.
                            outobjs.Add(keygroup);
                        }
                    }

                    if (GetCamObjectCount(outobjs) == 0)
                    {
                        nxUi.NXMessageBox.Show((string)GetString(7764), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7838));
                        return 1;
                    }

                    // Posting for a repeated MCS follows the same path and file naming.
                    if (pageBreakToggle.Value)
                    {
                        string ncpath = GetPostNcPath();
                        if (IsNullOrEmptyString(ncpath))
                        {
                            nxUi.NXMessageBox.Show((string)GetString(7764), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7850) + ncpath);
                            return 1;
                        }

                        // Here the combined group file is written whenever more than one object is
                        // output. ResetToggle is not read.
                        if (GetCamObjectCount(outobjs) > 1)
                        {
                            //整组输出
                            string groupfile = string.Concat(new string[] { ncpath, (string)GetString(996), keygroup.Name, (string)GetString(7884), SecondaryTextBlock.Value });
                            SetOutputBallCenter(workPart.CAMSetup, false);
                            NXOpen.CAM.CAMObject[] groupobjs = new NXOpen.CAM.CAMObject[1];
                            groupobjs[0] = keygroup;
                            workPart.CAMSetup.PostprocessWithSetting(groupobjs, postname, groupfile, NXOpen.CAM.CAMSetup.OutputUnits.PostDefined, NXOpen.CAM.CAMSetup.PostprocessSettingsOutputWarning.PostDefined, NXOpen.CAM.CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                        }

                        List<string> ncfiles = new List<string>();
                        foreach (NXOpen.CAM.CAMObject outobj in outobjs)
                        {
                            string ncfile = string.Concat(new string[] { ncpath, (string)GetString(996), outobj.Name, (string)GetString(7884), SecondaryTextBlock.Value });
                            ncfiles.Add(ncfile);
                            SetOutputBallCenter(workPart.CAMSetup, false);
                            NXOpen.CAM.CAMObject[] oneobj = new NXOpen.CAM.CAMObject[1];
                            oneobj[0] = outobj;
                            workPart.CAMSetup.PostprocessWithSetting(oneobj, postname, ncfile, NXOpen.CAM.CAMSetup.OutputUnits.PostDefined, NXOpen.CAM.CAMSetup.PostprocessSettingsOutputWarning.PostDefined, NXOpen.CAM.CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                            // Echoing to the listing again reads each new file with
                            // Encoding.Default.
                            if (ToggleSkipEmpty.Value)
                            {
                                Print(string.Concat(new string[] { (string)GetString(7890), outobj.Name, (string)GetString(7884), SecondaryTextBlock.Value, (string)GetString(7896) }));
                                using (StreamReader reader = new StreamReader(ncfile, Encoding.Default))
                                {
                                    string line;
                                    while ((line = reader.ReadLine()) != null)
                                    {
                                        Print(line);
                                    }
                                }
                            }
                        }

                        string mergefile = "";
                        // Renumbering again depends on DetailToggle.Value, and merging depends on
                        // autoflag.
                        if (DetailToggle.Value)
                        {
                            string suffix = SuffixBlock.Value;
                            string prefix = PrefixBlock.Value;
                            int count = CountBlock.Value;
                            string mode = (string)GetEnumerationValue(ModeEnumeration);
                            int modeindex = 0;
                            int mergeresult = 0;
                            if (mode == (string)GetString(7902))
                            { modeindex = 1; }
                            else if (mode == (string)GetString(7916))
                            { modeindex = 2; }

                            if (count <= 1)
                            {
                                nxUi.NXMessageBox.Show((string)GetString(7932), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7946));
                                return 1;
                            }
                            // As above, only a result of 1 stops the loop, and the last result
                            // decides whether the merge runs.
                            foreach (string ncfile in ncfiles)
                            {
                                mergeresult = ChuanChengXu(ncfile, suffix, prefix, count, modeindex);
                                if (mergeresult == 1) break;
                            }
                            if (mergeresult == 0)
                            {
                                if (autoflag)
                                {
                                    mergefile = LianChengXu(keygroup.Name, (string[])ConvertStringListToArray(ncfiles), suffix, prefix);
                                }
                            }
                            else
                            {
                                nxUi.NXMessageBox.Show((string)GetString(7962), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7932));
                            }
                        }

                        if (ToggleGroupOne.Value)
                        {
                            string outfolder = (string)GetFolderPath(OutputFolder);
                            SavePart(workPart, NXOpen.BasePart.SaveComponents.False, NXOpen.BasePart.CloseAfterSave.False);
                            // The target folder tests are the same, except that IsUrlAvailable is
                            // the fallback test for the part subfolder path.
                            if (IsUdrive(outfolder))
                            {
                                if (mergefile != "")
                                {
                                    CopyFolder(mergefile, outfolder, (string)GetString(986));
                                }
                                else
                                {
                                    foreach (string ncfile in ncfiles)
                                    {
                                        CopyFolder(ncfile, outfolder, (string)GetString(986));
                                    }
                                }
                            }
                            else if (DirectoryExists(outfolder) || IsUrlAvailable(outfolder))
                            {
                                string partfolder = outfolder + (string)GetString(996) + workPart.Name;
                                if (summaryToggle.Value)
                                {
                                    CopyFolder((string)GetPartFullPath(workPart), partfolder, (string)GetString(986));
                                }
                                if (mergefile != "")
                                {
                                    CopyFolder(mergefile, partfolder, (string)GetString(986));
                                }
                                else
                                {
                                    foreach (string ncfile in ncfiles)
                                    {
                                        CopyFolder(ncfile, partfolder, (string)GetString(986));
                                    }
                                }
                            }
                            else
                            {
                                // An invalid target only shows a message, and the records are
                                // still appended below.
                                nxUi.NXMessageBox.Show((string)GetString(7978), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(7988));
                            }
                        }
                    }

                    // The key is already present, because Findmcslist holds only MCS objects added
                    // to seeldic. The appended records begin with this group's own head record.
                    seeldic[mcslist[i]].AddRange(addgroups);
                }
            }

            // mydone is set only when every index has been handled without an early return or an
            // exception.
            mydone = true;
        }
        catch (System.Exception ex)
        {
            // Any exception ends the loop, sets rc to 1 and shows the full exception text. Records
            // added before the failure stay in seeldic.
            rc = 1;
            nxUi.NXMessageBox.Show((string)GetString(8006), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }

        return rc;
    }
}
