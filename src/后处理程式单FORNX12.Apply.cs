/*
 * Runs the dialog's apply step for a CAM post-processing tool. It first collects the coordinate
 * systems behind the selected operations, passes the work part's datum and plain coordinate
 * systems through BlankCsys, and then, for each collected coordinate system, builds a list of
 * ToolpathGroup entries holding cutting data and posts NC files. apply_cb pairs the i-th entry of
 * allcsyss with the i-th entry of selgroupdic, gathers operation data through CheckNcOper or
 * CycNcOper, chooses which groups to post, and can then echo, repeat, merge and copy the files.
 * The entries go into the shared seeldic dictionary keyed by coordinate system, and later
 * occurrences of the same system are appended to the first list. Fields such as passed, keygroup
 * and togg08value are written here for other members to read, and mydone is set once the loop
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.Utilities;
using NXOpen.CAM;
using NXOpen.UF;
using System.Windows.Forms;
using NXOpen.Features;
using System.Linq;

public partial class 后处理程式单FORNX12
{
    //------------------------------------------------------------------------------
    //Represents dialog's apply callback
    //------------------------------------------------------------------------------
    public int apply_cb()
    {
        // errorCode changes from 0 only in the catch block; the early exits inside the loop return
        // 1 directly and never pass through it.
        int errorCode = 0;
        // seeldic is emptied first, so it only holds entries from this apply. An early return or
        // an exception leaves it holding the coordinate systems completed before that point.
        seeldic.Clear();
        try
        {
            // This true does not survive: the Getmcs result below replaces it before anything
            // reads passed.
            passed = true;
            OrientGeometry[] allcsyss;
            // passed is overwritten here and, when the checks are on, again by GoveCheck, so
            // only the last check's result reaches the per-csys loop.
            passed = Getmcs(selopers, out allcsyss);
            // With the checks on, GoveCheck runs on the same selected operations after Getmcs has
            // filled allcsyss.
            if (RunChecks.Value)
            {
                passed = GoveCheck(selopers);
            }
            // ToArray gives fixed arrays, so the two loops below go over the features and
            // coordinate systems that existed when they were taken.
            NXOpen.Features.Feature[] features = ((NXOpen.BasePart)workPart).Features.ToArray();
            NXOpen.CoordinateSystem[] allmcss = workPart.CoordinateSystems.ToArray();
            // Each datum csys feature gets a builder so its CartesianCoordinateSystem can be
            // reached and handed to BlankCsys.
            for (int j = 0; j < features.Length; j++)
            {
                NXOpen.Features.Feature myFeature = features[j];
                // Only features whose FeatureType equals this fixed string from the resource table
                // are opened with a datum csys builder; every other feature is skipped.
                if (myFeature.FeatureType == Resources2.StringTable.cCl7oumwfb(7678))
                {
                    NXOpen.Features.DatumCsysBuilder mycsysBuilder = workPart.Features.CreateDatumCsysBuilder(myFeature);
                    // The cast throws if the builder's Csys is not a CartesianCoordinateSystem,
                    // and that exception ends the apply through the catch with code 1.
                    NXOpen.CartesianCoordinateSystem mymcs = (NXOpen.CartesianCoordinateSystem)mycsysBuilder.Csys;
                    // BlankCsys is called for every matching feature, with no IsCsysBlanked test
                    // as in the second loop.
                    BlankCsys(mymcs);
                }
            }
            // This second pass covers the part's own coordinate system collection, separately from
            // the datum features handled above.
            for (int k = 0; k < allmcss.Length; k++)
            {
                // A plain coordinate system is only processed when IsCsysBlanked returns
                // false for it.
                if (!IsCsysBlanked(allmcss[k]))
                {
                    // The same BlankCsys call as in the feature loop, here only for systems that
                    // IsCsysBlanked rejects.
                    BlankCsys(allmcss[k]);
                }
            }

            // csyss records the coordinate systems whose first pass completed. A system that
            // appears again in allcsyss takes the else branch, and its groups are appended to the
            // existing seeldic list instead of being added again, which would throw on the
            // duplicate key.
            List<OrientGeometry> csyss = new List<OrientGeometry>();
            // allcsyss and selgroupdic are walked in step by index i, so selgroupdic must hold at
            // least as many entries as allcsyss, in matching order. A shorter dictionary makes
            // ElementAt throw, and the catch returns 1.
            for (int i = 0; i < allcsyss.Length; i++)
            {
                // csyss gains a system only at the end of this branch. A system whose first pass
                // ended in continue is therefore processed by this branch again the next time it
                // appears.
                if (!csyss.Contains(allcsyss[i]))
                {
                    // groups collects this system's entries in order: a header entry for the
                    // parent group, then one entry per subgroup, operation or tool batch.
                    List<ToolpathGroup> groups = new List<ToolpathGroup>();
                    // ElementAt enumerates the dictionary from its start on every call, so the
                    // lookup takes longer as i grows.
                    KeyValuePair<NCGroup, NCGroup[]> selection = selgroupdic.ElementAt(i);
                    // keygroup is a field set before any helper runs, and it names the parent
                    // group for the group file, the merge and the file names in this iteration.
                    keygroup = selection.Key;
                    // The sheet toggle is copied into a field for every csys because other
                    // members read togg08value rather than the control.
                    togg08value = MakeSheet.Value;
                    // The name check runs only when the checks toggle is on; otherwise selected
                    // subgroup names are not examined.
                    if (RunChecks.Value)
                    {
                        // CheckNcName examines the selected subgroups. When it fails, the user is
                        // asked a question.
                        if (!CheckNcName(selection.Value))
                        {
                            int answer = theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(4882), NXMessageBox.DialogType.Question, Resources2.StringTable.cCl7oumwfb(7702));
                            // A return of 2 from the question dialog marks this system as failed;
                            // any other answer leaves passed as it was.
                            if (answer == 2)
                            {
                                passed = false;
                            }
                        }
                    }
                    // Nothing in the loop before this test sets passed to true. Once it is false,
                    // whether from Getmcs, GoveCheck or the question above, this system and every
                    // later one is skipped here with the same error message and is not added to
                    // seeldic.
                    if (!passed)
                    {
                        theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(7962), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(8006));
                        // continue moves to the next coordinate system without posting anything;
                        // csyss is not updated for this one.
                        continue;
                    }
                    // The join counts only when the join toggle is enabled and the
                    // repeat is on. Otherwise both flags fall back to false.
                    bool repeatOn = JoinNc.Enable ? RepeatNc.Value : false;
                    // Example: JoinNc enabled and checked with RepeatNc on gives joinOn true;
                    // JoinNc disabled gives false for both flags, whatever RepeatNc holds.
                    bool joinOn = repeatOn ? JoinNc.Value : false;
                    // When PostList is enabled, the first selected item names the post; otherwise
                    // the first listed item is used. An empty array here throws
                    // IndexOutOfRangeException, which the catch turns into code 1.
                    string postName = PostList.Enable ? PostList.GetSelectedItemStrings()[0] : PostList.GetListItems()[0];
                    // outputGroups holds the groups that are each posted to their own NC file
                    // further down. If it is still empty after entry building, the apply returns
                    // 1.
                    List<CAMObject> outputGroups = new List<CAMObject>();
                    bool hasSetValue;
                    string setValue;
                    // GetSetValue reads one setting from the configuration at ConfigPath.
                    // hasSetValue reports whether it was found, and setValue is later compared
                    // with a fixed string to choose one entry per operation.
                    GetSetValue(ConfigPath, (string)NGRDQTbfqJXL3QE6PLpB(7724), out hasSetValue, out setValue);

                    // A non-empty subgroup selection builds entries subgroup by subgroup. An empty
                    // selection builds them from the parent group's own operations, grouped by
                    // tool.
                    if (selection.Value.Length != 0)
                    {
                        // The first entry in groups sets only the parent group; every other field
                        // keeps its default value.
                        ToolpathGroup parentEntry = default(ToolpathGroup);
                        parentEntry.group = keygroup;
                        groups.Add(parentEntry);
                        // coveredCount adds up the operations taken from each selected subgroup,
                        // and the total is compared with the parent's operation count after the
                        // loop.
                        int coveredCount = 0;
                        // Subgroups are handled in the order of the selection array, and their
                        // entries appear in groups in that order.
                        NCGroup[] subgroups = selection.Value;
                        for (int g = 0; g < subgroups.Length; g++)
                        {
                            NCGroup subgroup = subgroups[g];
                            CAMObject[] opers;
                            CAMObject[] others;
                            // CycNcMembers splits the subgroup's members into operations and other
                            // objects. A subgroup holding both kinds stops the whole apply with
                            // code 1, even though earlier systems may already have been posted.
                            CycNcMembers(subgroup, out opers, out others);
                            if (opers.Length != 0 && others.Length != 0)
                            {
                                passed = false;
                                theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(5628), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(7742) + subgroup.Name);
                                return 1;
                            }
                            Tool[] tools;
                            // CycTools fills tools for the subgroup before CheckNcOpertools
                            // examines its operations.
                            CycTools(subgroup, out tools);
                            // A false result from CheckNcOpertools returns 1 without any message
                            // from this method.
                            passed = CheckNcOpertools(opers);
                            if (!passed)
                            {
                                return 1;
                            }
                            // Every tool must equal tools[0]. For example, tools T1, T1, T2 fail
                            // at index 2 and the apply returns 1. An empty array skips the loop
                            // and leaves the entry's tool unset below.
                            for (int t = 0; t < tools.Length; t++)
                            {
                                if (!((object)tools[t]).Equals((object)tools[0]))
                                {
                                    theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(7764), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(7778) + subgroup.Name);
                                    return 1;
                                }
                            }
                            // perOperation is true only when the setting was found and equals the
                            // fixed string; a missing setting always gives one entry for the whole
                            // subgroup.
                            bool perOperation = hasSetValue ? setValue == (string)NGRDQTbfqJXL3QE6PLpB(6760) : false;
                            if (perOperation)
                            {
                                // Each operation becomes its own one-element entry, with its own
                                // speed, feed, time and other values from the check call.
                                for (int o = 0; o < opers.Length; o++)
                                {
                                    // The one-element array lets CheckNcOper and CycNcOper work on
                                    // a single operation with the same signature they use for a
                                    // whole subgroup.
                                    CAMObject[] single = new CAMObject[] { opers[o] };
                                    double speed, feed, time;
                                    double? minz, ps, fs;
                                    string methodname, opernote, cujin;
                                    bool cutcom;
                                    int feanum, toolnumber, cutcomnum;
                                    // With the checks on, CheckNcOper fills the output values;
                                    // otherwise CycNcOper fills them. Both receive 0 as the second
                                    // argument, and a false result returns 1 below.
                                    if (RunChecks.Value)
                                        passed = CheckNcOper(single, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    else
                                        passed = CycNcOper(single, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    // coveredCount grows by one per pass here, so a subgroup with
                                    // three operations adds 3 over three passes.
                                    coveredCount += single.Length;
                                    ToolpathGroup entry = default(ToolpathGroup);
                                    // Only the entry at index 0 names the subgroup; the rest keep
                                    // the default null group.
                                    if (o == 0)
                                    {
                                        entry.group = subgroup;
                                    }
                                    entry.opers = single;
                                    entry.speed = speed;
                                    entry.feed = feed;
                                    entry.minz = minz;
                                    entry.ps = ps;
                                    entry.fs = fs;
                                    entry.time = time;
                                    entry.methodname = methodname;
                                    entry.cutcom = cutcom;
                                    entry.opernote = opernote;
                                    entry.feanum = feanum;
                                    entry.cujin = cujin;
                                    // Tool, tool number and cutter compensation number are set
                                    // only when the subgroup has a tool; otherwise they stay at
                                    // their defaults of null and 0.
                                    if (tools.Length != 0)
                                    {
                                        entry.tool = tools[0];
                                        entry.toolnumber = toolnumber;
                                        entry.cutcomnum = cutcomnum;
                                    }
                                    // Each operation's entry is added at once, so a later failure
                                    // leaves groups partly filled, but groups is then never stored
                                    // because the method returns.
                                    groups.Add(entry);
                                }
                            }
                            else
                            {
                                // The whole subgroup goes into one call, so the returned values
                                // describe all of its operations together and a single entry is
                                // made.
                                double speed, feed, time;
                                double? minz, ps, fs;
                                string methodname, opernote, cujin;
                                bool cutcom;
                                int feanum, toolnumber, cutcomnum;
                                if (RunChecks.Value)
                                    passed = CheckNcOper(opers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                else
                                    passed = CycNcOper(opers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                if (!passed)
                                {
                                    return 1;
                                }
                                // The full operation count of the subgroup is added in one step,
                                // for example 4 for a subgroup with four operations.
                                coveredCount += opers.Length;
                                ToolpathGroup entry = default(ToolpathGroup);
                                // Unlike the per-operation path, this single entry always names
                                // its subgroup.
                                entry.group = subgroup;
                                entry.opers = opers;
                                entry.speed = speed;
                                entry.feed = feed;
                                entry.minz = minz;
                                entry.ps = ps;
                                entry.fs = fs;
                                entry.time = time;
                                entry.methodname = methodname;
                                entry.cutcom = cutcom;
                                entry.opernote = opernote;
                                entry.feanum = feanum;
                                entry.cujin = cujin;
                                if (tools.Length != 0)
                                {
                                    entry.tool = tools[0];
                                    entry.toolnumber = toolnumber;
                                    entry.cutcomnum = cutcomnum;
                                }
                                // A subgroup without operations gives no entry here, although the
                                // member, tool and operation checks above have already run on it.
                                if (entry.opers.Length != 0)
                                {
                                    groups.Add(entry);
                                }
                            }
                            // When subgroup output or the join is chosen, every subgroup that
                            // has operations is posted to its own file instead of the parent.
                            if ((PostSubgroups.Value | joinOn) && HaveOper(subgroup))
                            {
                                // A subgroup without operations is not posted, even when subgroup
                                // output is on.
                                outputGroups.Add(subgroup);
                            }
                        }
                        CAMObject[] allOpers;
                        // CycNcOpers returns every operation under the parent, which is the total
                        // that the selected subgroups must cover.
                        CycNcOpers(keygroup, out allOpers);
                        // With the checks on, every operation under the parent must have
                        // been counted in a selected subgroup. Otherwise the apply ends with 1.
                        if (RunChecks.Value && coveredCount < allOpers.Length)
                        {
                            theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(5628), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(7810));
                            return 1;
                        }
                        // Example: the parent has 6 operations, and both subgroup output and the
                        // join are off. Only the parent goes into outputGroups, so all 6
                        // operations end up in one file. With either toggle on, the parent itself
                        // is not posted.
                        if (!(PostSubgroups.Value | joinOn) && allOpers.Length != 0)
                        {
                            outputGroups.Add(keygroup);
                        }
                    }
                    else
                    {
                        // With no subgroups selected, the parent header entry is added even when
                        // the parent has no operations; outputGroups then stays empty and the
                        // check after this block returns 1.
                        ToolpathGroup groupEntry = default(ToolpathGroup);
                        groupEntry.group = keygroup;
                        groups.Add(groupEntry);
                        CAMObject[] groupOpers;
                        CycNcOpers(keygroup, out groupOpers);
                        if (groupOpers.Length != 0)
                        {
                            List<ToolOper> toolOpers;
                            // CycToolsOper gives operation and tool pairs for the parent, and
                            // their order decides how the batches below are formed.
                            CycToolsOper(keygroup, out toolOpers);
                            // Unlike the subgroup path, this choice reads setValue alone, without
                            // consulting hasSetValue.
                            if (setValue == (string)NGRDQTbfqJXL3QE6PLpB(6760))
                            {
                                // Each pair becomes its own entry. The same CheckNcOper or
                                // CycNcOper call is made first, then CheckNcOpertools, and a false
                                // result from either returns 1.
                                foreach (ToolOper toolOper in toolOpers)
                                {
                                    List<CAMObject> operList = new List<CAMObject>();
                                    operList.Add(toolOper.Oper);
                                    CAMObject[] single = new CAMObject[] { toolOper.Oper };
                                    double speed, feed, time;
                                    double? minz, ps, fs;
                                    string methodname, opernote, cujin;
                                    bool cutcom;
                                    int feanum, toolnumber, cutcomnum;
                                    if (RunChecks.Value)
                                        passed = CheckNcOper(single, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    else
                                        passed = CycNcOper(single, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    passed = CheckNcOpertools(operList.ToArray());
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    ToolpathGroup entry = default(ToolpathGroup);
                                    // In this first-pass branch, each per-operation entry names
                                    // the parent group.
                                    entry.group = keygroup;
                                    entry.opers = operList.ToArray();
                                    // The tool comes from the pair and is cast to Tool; a TOOL
                                    // value of another type makes the cast throw and the catch
                                    // return 1.
                                    entry.tool = (Tool)toolOper.TOOL;
                                    entry.toolnumber = toolnumber;
                                    entry.cutcomnum = cutcomnum;
                                    entry.speed = speed;
                                    entry.feed = feed;
                                    entry.minz = minz;
                                    entry.ps = ps;
                                    entry.fs = fs;
                                    entry.time = time;
                                    entry.methodname = methodname;
                                    entry.cutcom = cutcom;
                                    entry.opernote = opernote;
                                    entry.feanum = feanum;
                                    entry.cujin = cujin;
                                    groups.Add(entry);
                                }
                            }
                            else
                            {
                                // Consecutive pairs with the same tool, compared by reference,
                                // share one batch, and a tool that comes back later starts a new
                                // batch. Example: tools T1, T1, T2, T1 give three batches holding
                                // 2, 1 and 1 operations.
                                CAMObject lastTool = null;
                                // Each dictionary in toolBatches gets exactly one key, the batch's
                                // tool, when it is created.
                                List<Dictionary<CAMObject, List<CAMObject>>> toolBatches = new List<Dictionary<CAMObject, List<CAMObject>>>();
                                foreach (ToolOper toolOper in toolOpers)
                                {
                                    // lastTool is null only before the first pair, so the first
                                    // pair always opens a batch.
                                    if ((object)lastTool == null)
                                    {
                                        Dictionary<CAMObject, List<CAMObject>> batch = new Dictionary<CAMObject, List<CAMObject>>();
                                        lastTool = toolOper.TOOL;
                                        batch.Add(toolOper.TOOL, new List<CAMObject> { toolOper.Oper });
                                        toolBatches.Add(batch);
                                    }
                                    else if ((object)lastTool == (object)toolOper.TOOL)
                                    {
                                        // Only the newest batch can have lastTool as its key, so
                                        // appending to the last dictionary is enough.
                                        toolBatches[toolBatches.Count - 1][toolOper.TOOL].Add(toolOper.Oper);
                                    }
                                    else
                                    {
                                        // A change of tool closes the previous batch; lastTool
                                        // moves to the new tool so the following pairs are
                                        // compared with it.
                                        Dictionary<CAMObject, List<CAMObject>> batch = new Dictionary<CAMObject, List<CAMObject>>();
                                        batch.Add(toolOper.TOOL, new List<CAMObject> { toolOper.Oper });
                                        lastTool = toolOper.TOOL;
                                        toolBatches.Add(batch);
                                    }
                                }
                                // Batches are turned into entries in the order they were formed,
                                // which follows the order of toolOpers.
                                foreach (Dictionary<CAMObject, List<CAMObject>> batch in toolBatches)
                                {
                                    // batch.First() returns the batch's single tool together with
                                    // its operation list.
                                    KeyValuePair<CAMObject, List<CAMObject>> first = batch.First();
                                    CAMObject[] batchOpers = first.Value.ToArray();
                                    double speed, feed, time;
                                    double? minz, ps, fs;
                                    string methodname, opernote, cujin;
                                    bool cutcom;
                                    int feanum, toolnumber, cutcomnum;
                                    if (RunChecks.Value)
                                        passed = CheckNcOper(batchOpers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    else
                                        passed = CycNcOper(batchOpers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    // CheckNcOpertools runs on the batch after the data call, and
                                    // a false result returns 1 just like the data check.
                                    passed = CheckNcOpertools(batchOpers);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    ToolpathGroup entry = default(ToolpathGroup);
                                    // Batch entries carry no group; in this path the parent
                                    // appears only in the header entry added above.
                                    entry.group = null;
                                    entry.opers = batchOpers;
                                    // The batch's key is cast to Tool and, like the pair's tool
                                    // above, throws if it is another type.
                                    entry.tool = (Tool)first.Key;
                                    entry.toolnumber = toolnumber;
                                    entry.cutcomnum = cutcomnum;
                                    entry.speed = speed;
                                    entry.feed = feed;
                                    entry.minz = minz;
                                    entry.ps = ps;
                                    entry.fs = fs;
                                    entry.time = time;
                                    entry.methodname = methodname;
                                    entry.cutcom = cutcom;
                                    entry.opernote = opernote;
                                    entry.feanum = feanum;
                                    entry.cujin = cujin;
                                    groups.Add(entry);
                                }
                            }
                            // In this path the parent is the only output group, so one NC file is
                            // posted for it.
                            outputGroups.Add(keygroup);
                        }
                    }
                    // outputGroups is empty when nothing with operations was chosen for posting.
                    // The apply then stops with 1, and this system is not stored in seeldic.
                    if (outputGroups.Count == 0)
                    {
                        theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(7764), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(7838));
                        return 1;
                    }

                    // With posting off, the entries are still stored in seeldic below, but no file
                    // is written, repeated, merged or copied.
                    if (PostNc.Value)
                    {
                        // GetPostNcPath gives the output folder for the NC files, and a null or
                        // empty result stops the apply with 1.
                        string postPath = GetPostNcPath();
                        if (string.IsNullOrEmpty(postPath))
                        {
                            theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(7764), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(7850) + postPath);
                            return 1;
                        }
                        bool groupFileWanted = false;
                        // The extra whole-group file is made only when more than one file is being
                        // posted and the group-file toggle is both enabled and checked.
                        if (outputGroups.Count > 1 && PostGroupFile.Enable)
                        {
                            groupFileWanted = PostGroupFile.Value;
                        }
                        if (groupFileWanted)
                        {
                            // Each file path is the post folder, a separator, the group name, a
                            // fixed suffix string and the extension text, in that order.
                            string groupFile = string.Concat(new string[] { postPath, (string)NGRDQTbfqJXL3QE6PLpB(996), keygroup.Name, (string)NGRDQTbfqJXL3QE6PLpB(7884), ExtensionText.Value });
                            // OutputBallCenter is switched off before every PostprocessWithSetting
                            // call. Units, output warnings and tool review are all left as the
                            // post defines them.
                            workPart.CAMSetup.OutputBallCenter = false;
                            CAMObject[] groupObjects = new CAMObject[] { keygroup };
                            // The whole-group file is posted before the separate files and is not
                            // added to ncFiles, so the echo, repeat, merge and copy steps never
                            // see it.
                            workPart.CAMSetup.PostprocessWithSetting(groupObjects, postName, groupFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                        }
                        // ncFiles keeps each posted file's path in the order of outputGroups; the
                        // echo, repeat, merge and copy steps all go through this list.
                        List<string> ncFiles = new List<string>();
                        foreach (CAMObject outputGroup in outputGroups)
                        {
                            // Each name uses the output group's own name, so two output groups
                            // with the same name write to the same path.
                            string ncFile = string.Concat(new string[] { postPath, (string)NGRDQTbfqJXL3QE6PLpB(996), outputGroup.Name, (string)NGRDQTbfqJXL3QE6PLpB(7884), ExtensionText.Value });
                            ncFiles.Add(ncFile);
                            workPart.CAMSetup.OutputBallCenter = false;
                            CAMObject[] postObjects = new CAMObject[] { outputGroup };
                            workPart.CAMSetup.PostprocessWithSetting(postObjects, postName, ncFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                            // With echo on, a header line is printed, then the file is read back
                            // line by line with the system's default encoding and each line is
                            // printed.
                            if (EchoNc.Value)
                            {
                                Print(string.Concat(new string[] { (string)NGRDQTbfqJXL3QE6PLpB(7890), outputGroup.Name, (string)NGRDQTbfqJXL3QE6PLpB(7884), ExtensionText.Value, Resources2.StringTable.cCl7oumwfb(7896) }));
                                // The using block closes the file before the next group is posted
                                // or the file is changed by the repeat step.
                                using (StreamReader sr = new StreamReader(ncFile, System.Text.Encoding.Default))
                                {
                                    string line;
                                    while ((line = sr.ReadLine()) != null)
                                    {
                                        Print(line);
                                    }
                                }
                            }
                        }
                        // mergedFile stays empty unless a merge runs, and the copy step tests it
                        // to choose between copying the merged file and copying the separate
                        // files.
                        string mergedFile = "";
                        if (RepeatNc.Value)
                        {
                            string startMarker = StartMarkerText.Value;
                            string endMarker = EndMarkerText.Value;
                            int repeatCount = RepeatCount.Value;
                            // The repeat mode is read as the chosen item's text and matched
                            // against two fixed strings.
                            string repeatChoice = RepeatMode.ValueAsString;
                            // repeatMode is 0 for an unrecognised choice, 1 for the first listed
                            // string and 2 for the second.
                            int repeatMode = 0;
                            // result starts at 0, so if ChuanChengXu returns 0 for every file the
                            // merge test below passes.
                            int result = 0;
                            if (repeatChoice == Resources2.StringTable.cCl7oumwfb(7902))
                            {
                                repeatMode = 1;
                            }
                            else if (repeatChoice == (string)NGRDQTbfqJXL3QE6PLpB(7916))
                            {
                                repeatMode = 2;
                            }
                            // A repeat count of 1 or less is refused before any file is changed.
                            if (repeatCount <= 1)
                            {
                                theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(7932), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(7946));
                                return 1;
                            }
                            // ChuanChengXu processes each posted file with the markers, the count
                            // and the mode. Only a return of 1 stops the loop, and result keeps
                            // the value returned for the last file processed.
                            foreach (string ncFile in ncFiles)
                            {
                                result = ChuanChengXu(ncFile, startMarker, endMarker, repeatCount, repeatMode);
                                if (result == 1)
                                {
                                    break;
                                }
                            }
                            // Files are merged only if every file was processed without error and
                            // the join is on. In every other case mergedFile stays empty and
                            // the separate files are copied.
                            if (result == 0)
                            {
                                if (joinOn)
                                {
                                    // LianChengXu joins every posted file under the parent's name
                                    // and returns the merged file's path, which replaces the
                                    // separate files in the copy step.
                                    mergedFile = LianChengXu(keygroup.Name, ncFiles.ToArray(), startMarker, endMarker);
                                }
                            }
                            else
                            {
                                // This error message does not stop the apply; the method goes on
                                // to the copy step.
                                theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(7962), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(7932));
                            }
                        }
                        // Copying only happens inside the posting branch, so it needs posting on
                        // as well as this toggle.
                        if (CopyToFolder.Value)
                        {
                            string outputFolder = OutputFolder.Path;
                            // The work part is saved, without its components and left open, before
                            // anything is copied, so a copied part file holds the current state.
                            workPart.Save(BasePart.SaveComponents.False, BasePart.CloseAfterSave.False);
                            // When IsUdrive accepts the folder, the NC files go straight into it
                            // and the part file is never copied. Otherwise the folder must exist
                            // or UrlResponds must accept it.
                            if (IsUdrive(outputFolder))
                            {
                                if (mergedFile != "")
                                {
                                    CopyFolder(mergedFile, outputFolder, (string)NGRDQTbfqJXL3QE6PLpB(986));
                                }
                                else
                                {
                                    foreach (string ncFile in ncFiles)
                                    {
                                        CopyFolder(ncFile, outputFolder, (string)NGRDQTbfqJXL3QE6PLpB(986));
                                    }
                                }
                            }
                            else if (Directory.Exists(outputFolder) || UrlResponds(outputFolder))
                            {
                                // The destination here is a folder named after the work part
                                // inside the output folder, joined with a fixed separator string.
                                string partFolder = string.Concat(outputFolder, Resources2.StringTable.cCl7oumwfb(996), workPart.Name);
                                if (CopyPartFile.Value)
                                {
                                    // With CopyPartFile on, the saved part file is copied into the
                                    // same part folder as the NC files.
                                    CopyFolder(workPart.FullPath, partFolder, (string)NGRDQTbfqJXL3QE6PLpB(986));
                                }
                                if (mergedFile != "")
                                {
                                    CopyFolder(mergedFile, partFolder, (string)NGRDQTbfqJXL3QE6PLpB(986));
                                }
                                else
                                {
                                    foreach (string ncFile in ncFiles)
                                    {
                                        CopyFolder(ncFile, partFolder, (string)NGRDQTbfqJXL3QE6PLpB(986));
                                    }
                                }
                            }
                            else
                            {
                                // When neither test accepts the folder, only a message is shown;
                                // the system is still stored in seeldic and the loop carries on.
                                theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(7978), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(7988));
                            }
                        }
                    }
                    // The system is added to seeldic and csyss only after posting and copying are
                    // done for it, so a return of 1 anywhere above leaves it out of both.
                    seeldic.Add(allcsyss[i], groups);
                    csyss.Add(allcsyss[i]);
                }
                else
                {
                    // A coordinate system seen before repeats the same steps with this index's
                    // selgroupdic entry, but its groups are appended to the list stored on the
                    // first pass.
                    List<ToolpathGroup> groups = new List<ToolpathGroup>();
                    KeyValuePair<NCGroup, NCGroup[]> selection = selgroupdic.ElementAt(i);
                    keygroup = selection.Key;
                    // togg08value is refreshed from MakeSheet here as well, though its value does
                    // not change within the apply.
                    togg08value = MakeSheet.Value;
                    if (RunChecks.Value)
                    {
                        if (!CheckNcName(selection.Value))
                        {
                            int answer = theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(4882), NXMessageBox.DialogType.Question, (string)NGRDQTbfqJXL3QE6PLpB(7702));
                            if (answer == 2)
                            {
                                passed = false;
                            }
                        }
                    }
                    // The same passed test applies here, so a failure on any earlier system also
                    // skips this one with the error message.
                    if (!passed)
                    {
                        theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(7962), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(8006));
                        continue;
                    }
                    bool repeatOn = JoinNc.Enable ? RepeatNc.Value : false;
                    bool joinOn = repeatOn ? JoinNc.Value : false;
                    string postName = PostList.Enable ? PostList.GetSelectedItemStrings()[0] : PostList.GetListItems()[0];
                    List<CAMObject> outputGroups = new List<CAMObject>();
                    bool hasSetValue;
                    string setValue;
                    GetSetValue(ConfigPath, (string)NGRDQTbfqJXL3QE6PLpB(7724), out hasSetValue, out setValue);

                    // From here on, entry building follows the first-pass branch step for step,
                    // using the same toggles and the same setting.
                    if (selection.Value.Length != 0)
                    {
                        ToolpathGroup parentEntry = default(ToolpathGroup);
                        parentEntry.group = keygroup;
                        groups.Add(parentEntry);
                        int coveredCount = 0;
                        NCGroup[] subgroups = selection.Value;
                        for (int g = 0; g < subgroups.Length; g++)
                        {
                            NCGroup subgroup = subgroups[g];
                            CAMObject[] opers;
                            CAMObject[] others;
                            CycNcMembers(subgroup, out opers, out others);
                            // A subgroup holding both operations and other objects stops the apply
                            // with 1, after earlier systems have already been posted.
                            if (opers.Length != 0 && others.Length != 0)
                            {
                                passed = false;
                                theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(5628), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(7742) + subgroup.Name);
                                return 1;
                            }
                            Tool[] tools;
                            CycTools(subgroup, out tools);
                            passed = CheckNcOpertools(opers);
                            if (!passed)
                            {
                                return 1;
                            }
                            // As in the first pass, every tool in the subgroup must equal
                            // tools[0], or the apply returns 1.
                            for (int t = 0; t < tools.Length; t++)
                            {
                                if (!((object)tools[t]).Equals((object)tools[0]))
                                {
                                    theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(7764), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(7778) + subgroup.Name);
                                    return 1;
                                }
                            }
                            // One entry per operation is chosen only when the setting was found
                            // and matches the fixed string.
                            bool perOperation = hasSetValue ? setValue == (string)NGRDQTbfqJXL3QE6PLpB(6760) : false;
                            if (perOperation)
                            {
                                for (int o = 0; o < opers.Length; o++)
                                {
                                    CAMObject[] single = new CAMObject[] { opers[o] };
                                    double speed, feed, time;
                                    double? minz, ps, fs;
                                    string methodname, opernote, cujin;
                                    bool cutcom;
                                    int feanum, toolnumber, cutcomnum;
                                    if (RunChecks.Value)
                                        passed = CheckNcOper(single, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    else
                                        passed = CycNcOper(single, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    coveredCount += single.Length;
                                    ToolpathGroup entry = default(ToolpathGroup);
                                    // Only the first per-operation entry names the subgroup, as in
                                    // the first pass.
                                    if (o == 0)
                                    {
                                        entry.group = subgroup;
                                    }
                                    entry.opers = single;
                                    entry.speed = speed;
                                    entry.feed = feed;
                                    entry.minz = minz;
                                    entry.ps = ps;
                                    entry.fs = fs;
                                    entry.time = time;
                                    entry.methodname = methodname;
                                    entry.cutcom = cutcom;
                                    entry.opernote = opernote;
                                    entry.feanum = feanum;
                                    entry.cujin = cujin;
                                    if (tools.Length != 0)
                                    {
                                        entry.tool = tools[0];
                                        entry.toolnumber = toolnumber;
                                        entry.cutcomnum = cutcomnum;
                                    }
                                    groups.Add(entry);
                                }
                            }
                            else
                            {
                                double speed, feed, time;
                                double? minz, ps, fs;
                                string methodname, opernote, cujin;
                                bool cutcom;
                                int feanum, toolnumber, cutcomnum;
                                if (RunChecks.Value)
                                    passed = CheckNcOper(opers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                else
                                    passed = CycNcOper(opers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                if (!passed)
                                {
                                    return 1;
                                }
                                coveredCount += opers.Length;
                                ToolpathGroup entry = default(ToolpathGroup);
                                entry.group = subgroup;
                                entry.opers = opers;
                                entry.speed = speed;
                                entry.feed = feed;
                                entry.minz = minz;
                                entry.ps = ps;
                                entry.fs = fs;
                                entry.time = time;
                                entry.methodname = methodname;
                                entry.cutcom = cutcom;
                                entry.opernote = opernote;
                                entry.feanum = feanum;
                                entry.cujin = cujin;
                                if (tools.Length != 0)
                                {
                                    entry.tool = tools[0];
                                    entry.toolnumber = toolnumber;
                                    entry.cutcomnum = cutcomnum;
                                }
                                // Empty subgroups add no entry, but their checks have still run.
                                if (entry.opers.Length != 0)
                                {
                                    groups.Add(entry);
                                }
                            }
                            // Subgroups with operations are posted separately when subgroup output
                            // or the join is on.
                            if ((PostSubgroups.Value | joinOn) && HaveOper(subgroup))
                            {
                                outputGroups.Add(subgroup);
                            }
                        }
                        CAMObject[] allOpers;
                        CycNcOpers(keygroup, out allOpers);
                        // With the checks on, the selected subgroups must cover every operation
                        // under the parent, or the apply returns 1.
                        if (RunChecks.Value && coveredCount < allOpers.Length)
                        {
                            theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(5628), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(7810));
                            return 1;
                        }
                        // The parent is posted as a whole only when neither subgroup output nor
                        // the join is on.
                        if (!(PostSubgroups.Value | joinOn) && allOpers.Length != 0)
                        {
                            outputGroups.Add(keygroup);
                        }
                    }
                    else
                    {
                        // With no subgroups selected, the parent header entry is added before its
                        // operations are counted.
                        ToolpathGroup groupEntry = default(ToolpathGroup);
                        groupEntry.group = keygroup;
                        groups.Add(groupEntry);
                        CAMObject[] groupOpers;
                        CycNcOpers(keygroup, out groupOpers);
                        if (groupOpers.Length != 0)
                        {
                            List<ToolOper> toolOpers;
                            CycToolsOper(keygroup, out toolOpers);
                            // As in the first pass, this choice reads setValue without consulting
                            // hasSetValue.
                            if (setValue == (string)NGRDQTbfqJXL3QE6PLpB(6760))
                            {
                                foreach (ToolOper toolOper in toolOpers)
                                {
                                    List<CAMObject> operList = new List<CAMObject>();
                                    operList.Add(toolOper.Oper);
                                    CAMObject[] single = new CAMObject[] { toolOper.Oper };
                                    double speed, feed, time;
                                    double? minz, ps, fs;
                                    string methodname, opernote, cujin;
                                    bool cutcom;
                                    int feanum, toolnumber, cutcomnum;
                                    if (RunChecks.Value)
                                        passed = CheckNcOper(single, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    else
                                        passed = CycNcOper(single, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    passed = CheckNcOpertools(operList.ToArray());
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    ToolpathGroup entry = default(ToolpathGroup);
                                    // In this branch each per-operation entry has a null group,
                                    // whereas the first pass names the parent there; the header
                                    // entry added above still names the parent.
                                    entry.group = null;
                                    entry.opers = operList.ToArray();
                                    entry.tool = (Tool)toolOper.TOOL;
                                    entry.toolnumber = toolnumber;
                                    entry.cutcomnum = cutcomnum;
                                    entry.speed = speed;
                                    entry.feed = feed;
                                    entry.minz = minz;
                                    entry.ps = ps;
                                    entry.fs = fs;
                                    entry.time = time;
                                    entry.methodname = methodname;
                                    entry.cutcom = cutcom;
                                    entry.opernote = opernote;
                                    entry.feanum = feanum;
                                    entry.cujin = cujin;
                                    groups.Add(entry);
                                }
                            }
                            else
                            {
                                // The same run-of-equal-tools batching as the first pass: a tool
                                // that comes back after another tool starts a new batch.
                                CAMObject lastTool = null;
                                List<Dictionary<CAMObject, List<CAMObject>>> toolBatches = new List<Dictionary<CAMObject, List<CAMObject>>>();
                                foreach (ToolOper toolOper in toolOpers)
                                {
                                    if ((object)lastTool == null)
                                    {
                                        Dictionary<CAMObject, List<CAMObject>> batch = new Dictionary<CAMObject, List<CAMObject>>();
                                        lastTool = toolOper.TOOL;
                                        batch.Add(toolOper.TOOL, new List<CAMObject> { toolOper.Oper });
                                        toolBatches.Add(batch);
                                    }
                                    else if ((object)lastTool == (object)toolOper.TOOL)
                                    {
                                        toolBatches[toolBatches.Count - 1][toolOper.TOOL].Add(toolOper.Oper);
                                    }
                                    else
                                    {
                                        Dictionary<CAMObject, List<CAMObject>> batch = new Dictionary<CAMObject, List<CAMObject>>();
                                        batch.Add(toolOper.TOOL, new List<CAMObject> { toolOper.Oper });
                                        lastTool = toolOper.TOOL;
                                        toolBatches.Add(batch);
                                    }
                                }
                                foreach (Dictionary<CAMObject, List<CAMObject>> batch in toolBatches)
                                {
                                    // Each batch holds one tool key, which First returns together
                                    // with its operations.
                                    KeyValuePair<CAMObject, List<CAMObject>> first = batch.First();
                                    CAMObject[] batchOpers = first.Value.ToArray();
                                    double speed, feed, time;
                                    double? minz, ps, fs;
                                    string methodname, opernote, cujin;
                                    bool cutcom;
                                    int feanum, toolnumber, cutcomnum;
                                    if (RunChecks.Value)
                                        passed = CheckNcOper(batchOpers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    else
                                        passed = CycNcOper(batchOpers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    passed = CheckNcOpertools(batchOpers);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    ToolpathGroup entry = default(ToolpathGroup);
                                    entry.group = null;
                                    entry.opers = batchOpers;
                                    entry.tool = (Tool)first.Key;
                                    entry.toolnumber = toolnumber;
                                    entry.cutcomnum = cutcomnum;
                                    entry.speed = speed;
                                    entry.feed = feed;
                                    entry.minz = minz;
                                    entry.ps = ps;
                                    entry.fs = fs;
                                    entry.time = time;
                                    entry.methodname = methodname;
                                    entry.cutcom = cutcom;
                                    entry.opernote = opernote;
                                    entry.feanum = feanum;
                                    entry.cujin = cujin;
                                    groups.Add(entry);
                                }
                            }
                            // The parent is the single output group for this path.
                            outputGroups.Add(keygroup);
                        }
                    }
                    // With nothing to post, the apply stops with 1, and these groups are not
                    // appended to seeldic.
                    if (outputGroups.Count == 0)
                    {
                        theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(7764), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(7838));
                        return 1;
                    }

                    if (PostNc.Value)
                    {
                        string postPath = GetPostNcPath();
                        if (string.IsNullOrEmpty(postPath))
                        {
                            theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(7764), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(7850) + postPath);
                            return 1;
                        }
                        // Here the whole-group file is posted whenever there is more than one
                        // output group, without reading PostGroupFile.
                        if (outputGroups.Count > 1)
                        {
                            string groupFile = string.Concat(new string[] { postPath, (string)NGRDQTbfqJXL3QE6PLpB(996), keygroup.Name, (string)NGRDQTbfqJXL3QE6PLpB(7884), ExtensionText.Value });
                            workPart.CAMSetup.OutputBallCenter = false;
                            CAMObject[] groupObjects = new CAMObject[] { keygroup };
                            workPart.CAMSetup.PostprocessWithSetting(groupObjects, postName, groupFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                        }
                        List<string> ncFiles = new List<string>();
                        foreach (CAMObject outputGroup in outputGroups)
                        {
                            string ncFile = string.Concat(new string[] { postPath, (string)NGRDQTbfqJXL3QE6PLpB(996), outputGroup.Name, (string)NGRDQTbfqJXL3QE6PLpB(7884), ExtensionText.Value });
                            ncFiles.Add(ncFile);
                            // OutputBallCenter is switched off again before each separate file is
                            // posted.
                            workPart.CAMSetup.OutputBallCenter = false;
                            CAMObject[] postObjects = new CAMObject[] { outputGroup };
                            workPart.CAMSetup.PostprocessWithSetting(postObjects, postName, ncFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                            // Echo prints a header and then every line of the posted file, read
                            // with the default encoding.
                            if (EchoNc.Value)
                            {
                                Print(string.Concat(new string[] { (string)NGRDQTbfqJXL3QE6PLpB(7890), outputGroup.Name, (string)NGRDQTbfqJXL3QE6PLpB(7884), ExtensionText.Value, Resources2.StringTable.cCl7oumwfb(7896) }));
                                using (StreamReader sr = new StreamReader(ncFile, System.Text.Encoding.Default))
                                {
                                    string line;
                                    while ((line = sr.ReadLine()) != null)
                                    {
                                        Print(line);
                                    }
                                }
                            }
                        }
                        string mergedFile = "";
                        // The repeat step uses the same markers, count and mode mapping as the
                        // first pass.
                        if (RepeatNc.Value)
                        {
                            string startMarker = StartMarkerText.Value;
                            string endMarker = EndMarkerText.Value;
                            int repeatCount = RepeatCount.Value;
                            string repeatChoice = RepeatMode.ValueAsString;
                            int repeatMode = 0;
                            int result = 0;
                            if (repeatChoice == Resources2.StringTable.cCl7oumwfb(7902))
                            {
                                repeatMode = 1;
                            }
                            else if (repeatChoice == (string)NGRDQTbfqJXL3QE6PLpB(7916))
                            {
                                repeatMode = 2;
                            }
                            // A repeat count of 1 or less stops the apply with 1 after the files
                            // have already been posted.
                            if (repeatCount <= 1)
                            {
                                theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(7932), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(7946));
                                return 1;
                            }
                            foreach (string ncFile in ncFiles)
                            {
                                // Only a return of 1 from ChuanChengXu stops the loop; result
                                // keeps the value returned for the last file processed.
                                result = ChuanChengXu(ncFile, startMarker, endMarker, repeatCount, repeatMode);
                                if (result == 1)
                                {
                                    break;
                                }
                            }
                            if (result == 0)
                            {
                                if (joinOn)
                                {
                                    // The merge again uses the parent's name for the merged file.
                                    mergedFile = LianChengXu(keygroup.Name, ncFiles.ToArray(), startMarker, endMarker);
                                }
                            }
                            else
                            {
                                theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(7962), NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(7932));
                            }
                        }
                        if (CopyToFolder.Value)
                        {
                            string outputFolder = OutputFolder.Path;
                            // The part is saved before copying, as in the first pass.
                            workPart.Save(BasePart.SaveComponents.False, BasePart.CloseAfterSave.False);
                            // The same three-way destination choice follows: a drive accepted by
                            // IsUdrive, an existing or responding folder with a per-part
                            // subfolder, or an error message.
                            if (IsUdrive(outputFolder))
                            {
                                if (mergedFile != "")
                                {
                                    CopyFolder(mergedFile, outputFolder, (string)NGRDQTbfqJXL3QE6PLpB(986));
                                }
                                else
                                {
                                    foreach (string ncFile in ncFiles)
                                    {
                                        CopyFolder(ncFile, outputFolder, Resources2.StringTable.cCl7oumwfb(986));
                                    }
                                }
                            }
                            else if (Directory.Exists(outputFolder) || UrlResponds(outputFolder))
                            {
                                // The per-part folder is the output folder, a fixed separator and
                                // the work part's name.
                                string partFolder = string.Concat(outputFolder, Resources2.StringTable.cCl7oumwfb(996), workPart.Name);
                                if (CopyPartFile.Value)
                                {
                                    CopyFolder(workPart.FullPath, partFolder, Resources2.StringTable.cCl7oumwfb(986));
                                }
                                if (mergedFile != "")
                                {
                                    CopyFolder(mergedFile, partFolder, Resources2.StringTable.cCl7oumwfb(986));
                                }
                                else
                                {
                                    foreach (string ncFile in ncFiles)
                                    {
                                        CopyFolder(ncFile, partFolder, (string)NGRDQTbfqJXL3QE6PLpB(986));
                                    }
                                }
                            }
                            else
                            {
                                // A rejected folder only shows a message, and the groups are still
                                // appended below.
                                theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(7978), NXMessageBox.DialogType.Error, (string)NGRDQTbfqJXL3QE6PLpB(7988));
                            }
                        }
                    }
                    // The indexer finds the list stored on the first pass, because csyss only
                    // holds systems that reached the seeldic Add. This pass's header entry is
                    // appended too, so the list can hold more than one parent header.
                    seeldic[allcsyss[i]].AddRange(groups);
                }
            }
            // Set only when every coordinate system was handled; with feed rates on, Main then
            // makes the sheet with the job info.
            mydone = true;
        }
        catch (Exception ex)
        {
            // Any exception from the loops, such as a failed cast, an out-of-range ElementAt or a
            // file read error, ends up here; errorCode becomes 1 and the exception text is shown.
            errorCode = 1;
            theUI.NXMessageBox.Show((string)NGRDQTbfqJXL3QE6PLpB(8006), NXMessageBox.DialogType.Error, ex.ToString());
        }
        // 0 means the loop ran to its end; the early returns inside the loop give 1 without
        // reaching this line.
        return errorCode;
    }
    //--------------------
}
