/*
 * Runs the dialog's apply step for an NX CAM part. For each orientation geometry it checks the
 * selected program groups and builds a list of MachiningGroup rows holding group, operations,
 * tool, speeds, feeds, stock, time and notes. When the posting toggle is on, it postprocesses the
 * groups to files and can then print, transform, link and copy those files. Its inputs are fields
 * set elsewhere in the class: selopers, selgroupdic, passed and the dialog blocks. The geometries
 * from Getmcs and the entries of selgroupdic are walked together by position. Rows end up in
 * seeldic keyed by geometry, and a geometry met again has its rows appended to its existing entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NXOpen;
using NXOpen.CAM;

public partial class 后处理程式单FORNX1980
{
    //------------------------------------------------------------------------------
    //回调例程: apply_cb
    //
    //说明:应用回调
    //------------------------------------------------------------------------------
    public int apply_cb()
    {
        // errorCode changes only in the catch block. Every failed check inside the try returns 1
        // directly, so a return of 1 can leave seeldic holding rows for the geometries processed
        // before the failure, and leaves mydone unset.
        int errorCode = 0;
        // seeldic is handed to ClearOrientGeometryGroups before any geometry is processed. The
        // rows built in this run are added to it at the end of each pass of the loop below.
        ClearOrientGeometryGroups(seeldic);
        try
        {
            // orientGeometries is filled by Getmcs from the selected operations. The loop below
            // indexes it in step with selgroupdic, so both must hold the same number of entries in
            // the same order, or ElementAt throws and the catch returns 1.
            NXOpen.CAM.OrientGeometry[] orientGeometries;
            passed = Getmcs(selopers, out orientGeometries);
            // With the auto toggle on, GoveCheck's result replaces the value Getmcs gave, so in
            // that case only GoveCheck decides whether processing starts with passed true.
            bool autoCheck = GetToggleValue(autoToggle);
            if (autoCheck)
            {
                passed = GoveCheck(selopers);
            }

            // The features and coordinate systems of the work part are read once here, before
            // either loop blanks anything.
            NXOpen.Features.Feature[] features = (NXOpen.Features.Feature[])ToFeatureArray(GetBasePartFeatures(workPart));
            NXOpen.CoordinateSystem[] coordinateSystems = (NXOpen.CoordinateSystem[])ToCoordinateSystemArray(GetBasePartCoordinateSystems(workPart));
            foreach (NXOpen.Features.Feature feature in features)
            {
                // A feature counts as a datum coordinate system only when its type string equals
                // the decoded string. Both sides are cast to string, so == is an exact,
                // case-sensitive comparison.
                bool isCsysFeature = (string)GetFeatureType(feature) == (string)DecodeString(7678);
                if (isCsysFeature)
                {
                    // A DatumCsysBuilder is created on each matching feature only to reach its
                    // CartesianCoordinateSystem, which is then blanked.
                    NXOpen.Features.DatumCsysBuilder csysBuilder = (NXOpen.Features.DatumCsysBuilder)CreateDatumCsysBuilder5(GetBasePartFeatures(workPart), feature);
                    NXOpen.CartesianCoordinateSystem csys = (NXOpen.CartesianCoordinateSystem)GetDatumCsys(csysBuilder);
                    BlankDisplayable(csys);
                }
            }

            // Every coordinate system of the part that is still shown is blanked as well. Ones
            // already blanked are skipped, so running this step twice changes nothing more.
            foreach (NXOpen.CoordinateSystem coordinateSystem in coordinateSystems)
            {
                bool visible = !IsObjectBlanked(coordinateSystem);
                if (visible)
                {
                    coordinateSystem.Blank();
                }
            }

            // handled lists the geometries that already have an entry in seeldic. A geometry met
            // for the first time takes the else branch, which adds a new key. A repeated one takes
            // this first branch and appends with AddRange, because Dictionary.Add would throw on a
            // key that is already present.
            List<NXOpen.CAM.OrientGeometry> handled = new List<NXOpen.CAM.OrientGeometry>();
            for (int index = 0; index < orientGeometries.Length; index++)
            {
                // Example: orientGeometries [A, B, A] sends index 0 and index 1 to the else branch
                // and index 2 to this branch, whose rows go on the end of A's existing list.
                if (handled.Contains(orientGeometries[index]))
                {
                    List<MachiningGroup> groups = new List<MachiningGroup>();
                    // The group entry is taken by position, so index 2 is paired with the third
                    // key/value pair of selgroupdic. The key is the top group and the value holds
                    // its selected subgroups. keygroup and togg08value are fields and keep the
                    // values of the last index reached.
                    KeyValuePair<NCGroup, NCGroup[]> entry = selgroupdic.ElementAt(index);
                    keygroup = entry.Key;
                    togg08value = saveToggle.Value;
                    // In auto mode a failed name check on the subgroups asks the user a question.
                    // Only an answer of 2 clears passed; any other answer lets processing go on.
                    if (GetToggleValue(autoToggle))
                    {
                        if (!CheckNcName(entry.Value))
                        {
                            int answer = ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(4882), NXMessageBox.DialogType.Question, DecodeString(7702));
                            if (answer == 2)
                            {
                                passed = false;
                            }
                        }
                    }
                    // passed is a field and is not reset for each index. Once it is false, whether
                    // set here or before the loop, this index and every later one show the message
                    // and are skipped with continue, and the method still returns 0.
                    if (!passed)
                    {
                        ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(7962), NXMessageBox.DialogType.Error, DecodeString(8006));
                        continue;
                    }

                    // The eighth toggle counts only when it is enabled and the expanded options
                    // toggle is on. Otherwise it is taken as unchecked, which turns off both
                    // per-subgroup posting and linking below.
                    bool eighthChecked;
                    if (IsBlockEnabled(eighthToggle) && GetToggleValue(expandOptionsToggle))
                    {
                        eighthChecked = eighthToggle.Value;
                    }
                    else
                    {
                        eighthChecked = false;
                    }

                    // When the list box is disabled, the first item of its list is used as the
                    // postprocessor name. An empty list then throws on the index and the catch
                    // returns 1.
                    string postName;
                    if (listBox.Enable)
                    {
                        postName = (string)GetListBoxSelectedItemString(listBox);
                    }
                    else
                    {
                        postName = (string)((object[])GetListBoxItems(listBox))[0];
                    }

                    List<CAMObject> outputGroups = new List<CAMObject>();
                    bool configEnabled;
                    string configValue;
                    // configEnabled and configValue are read from the setting named by the decoded
                    // key. Below they choose between one row per operation and one row per
                    // subgroup or tool block.
                    GetSetValue(ConfigKey, (string)DecodeString(7724), out configEnabled, out configValue);

                    // A non-empty value means subgroups were selected under keygroup, and each
                    // becomes one or more rows. The empty case further down works on keygroup's
                    // own operations instead.
                    if (entry.Value.Length != 0)
                    {
                        // The first row of every list carries only keygroup and no operations or
                        // data, acting as a header for the rows after it. counted totals the
                        // operations covered by the subgroups and is checked after the loop.
                        MachiningGroup parent = default(MachiningGroup);
                        parent.group = keygroup;
                        groups.Add(parent);
                        int counted = 0;
                        foreach (NCGroup subGroup in entry.Value)
                        {
                            CAMObject[] opers, members;
                            // A subgroup that holds both operations and member groups is rejected.
                            // passed is cleared, the subgroup's name is shown in the error and the
                            // method returns 1, so no later index is processed.
                            CycNcMembers(subGroup, out opers, out members);
                            if (opers.Length != 0 && members.Length != 0)
                            {
                                passed = false;
                                ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(5628), NXMessageBox.DialogType.Error, ConcatTwoStrings(DecodeString(7742), GetNxObjectName(subGroup)));
                                return 1;
                            }
                            NXOpen.CAM.Tool[] tools;
                            // The subgroup's tools are gathered, then CheckNcOpertools must accept
                            // its operations before any row is built. A false result returns 1
                            // with no message from this method.
                            CycTools(subGroup, out tools);
                            passed = CheckNcOpertools(opers);
                            if (!passed)
                            {
                                return 1;
                            }
                            // Every tool of the subgroup must equal the first one. Example: tools
                            // [T1, T1, T2] passes the first two entries and fails at T2, showing
                            // the subgroup name and returning 1. An empty tools array skips the
                            // loop, and the rows below then keep a null tool.
                            foreach (NXOpen.CAM.Tool tool in tools)
                            {
                                if (!tool.Equals(tools[0]))
                                {
                                    ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(7764), NXMessageBox.DialogType.Error, string.Concat((string)DecodeString(7778), subGroup.Name));
                                    return 1;
                                }
                            }

                            // One row per operation needs both the setting enabled and its value
                            // equal to the decoded string; otherwise the whole subgroup gets a
                            // single row in the else part.
                            if (configEnabled && IsStringEqual(configValue, DecodeString(6760)))
                            {
                                int number = 0;
                                foreach (CAMObject oper in opers)
                                {
                                    CAMObject[] single = new CAMObject[1];
                                    single[0] = oper;
                                    double speed, feed, time;
                                    double? minZ, partStock, floorStock;
                                    string methodName, operNote, cutIn;
                                    bool cutCom;
                                    int featureNumber, toolNumber, cutComNumber;
                                    // With auto on, CheckNcOper is used; otherwise CycNcOper. Both
                                    // take the one-element array with index 0, fill the same out
                                    // values and return whether to go on. A false result returns 1
                                    // at once.
                                    if (GetToggleValue(autoToggle))
                                    {
                                        passed = CheckNcOper(single, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    else
                                    {
                                        passed = CycNcOper(single, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    // One is added per operation here, so a subgroup of n
                                    // operations adds n to counted.
                                    counted += 1;
                                    MachiningGroup item = default(MachiningGroup);
                                    // Only the first row of a subgroup carries the group. Later
                                    // rows keep the default null group, so the group shows once in
                                    // the document. Each row stores only its own operation.
                                    if (number == 0)
                                    {
                                        item.group = subGroup;
                                    }
                                    // Each row gets its own new one-element array, so no two rows
                                    // share an operations array.
                                    item.opers = single;
                                    item.speed = speed;
                                    item.feed = feed;
                                    item.minz = minZ;
                                    item.ps = partStock;
                                    item.fs = floorStock;
                                    item.time = time;
                                    item.methodname = methodName;
                                    item.cutcom = cutCom;
                                    item.opernote = operNote;
                                    item.feanum = featureNumber;
                                    item.cujin = cutIn;
                                    // Tool, tool number and compensation number are stored only
                                    // when the subgroup has a tool. With no tool, tool stays null
                                    // and both numbers keep the default 0.
                                    if (tools.Length != 0)
                                    {
                                        item.tool = tools[0];
                                        item.toolnumber = toolNumber;
                                        item.cutcomnum = cutComNumber;
                                    }
                                    groups.Add(item);
                                    number++;
                                }
                            }
                            else
                            {
                                double speed, feed, time;
                                double? minZ, partStock, floorStock;
                                string methodName, operNote, cutIn;
                                bool cutCom;
                                int featureNumber, toolNumber, cutComNumber;
                                // A single call covers the whole operations array of the subgroup,
                                // and the values it returns fill the one row built for that
                                // subgroup.
                                if (autoToggle.Value)
                                {
                                    passed = CheckNcOper(opers, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                }
                                else
                                {
                                    passed = CycNcOper(opers, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                }
                                if (!passed)
                                {
                                    return 1;
                                }
                                // counted grows by the full size of the subgroup. Example:
                                // subgroups of 3 and 2 operations give counted 5, which is
                                // compared below with the number of operations found under
                                // keygroup.
                                counted += opers.Length;
                                MachiningGroup item = default(MachiningGroup);
                                item.group = subGroup;
                                item.opers = opers;
                                item.speed = speed;
                                item.feed = feed;
                                item.minz = minZ;
                                item.ps = partStock;
                                item.fs = floorStock;
                                item.time = time;
                                item.methodname = methodName;
                                item.cutcom = cutCom;
                                item.opernote = operNote;
                                item.feanum = featureNumber;
                                item.cujin = cutIn;
                                if (tools.Length != 0)
                                {
                                    item.tool = tools[0];
                                    item.toolnumber = toolNumber;
                                    item.cutcomnum = cutComNumber;
                                }
                                // A subgroup with no operations, such as one holding only member
                                // groups, adds no row, though its count of 0 has still been added
                                // to counted.
                                if (item.opers.Length != 0)
                                {
                                    groups.Add(item);
                                }
                            }

                            // With the fourth toggle or the eighth option on, each subgroup that
                            // HaveOper accepts is posted on its own. With both off, only keygroup
                            // is posted, and it is added after the loop.
                            if (GetToggleValue(fourthToggle) | eighthChecked)
                            {
                                if (HaveOper(subGroup))
                                {
                                    outputGroups.Add(subGroup);
                                }
                            }
                        }

                        CAMObject[] allOpers;
                        // In auto mode every operation under keygroup must lie in one of the
                        // selected subgroups. Example: keygroup holds 6 operations and the
                        // subgroups cover 4, so 4 < 6 shows the error and returns 1. A count equal
                        // to or above the total passes.
                        CycNcOpers(keygroup, out allOpers);
                        if (GetToggleValue(autoToggle))
                        {
                            if (counted < allOpers.Length)
                            {
                                userInterface.NXMessageBox.Show((string)DecodeString(5628), NXMessageBox.DialogType.Error, (string)DecodeString(7810));
                                return 1;
                            }
                        }
                        // keygroup is queued for posting only when it holds operations. An empty
                        // keygroup with per-subgroup posting off leaves outputGroups empty, and
                        // the check further down then returns 1.
                        if (!(GetToggleValue(fourthToggle) | eighthChecked))
                        {
                            if (allOpers.Length != 0)
                            {
                                outputGroups.Add(keygroup);
                            }
                        }
                    }
                    else
                    {
                        // With no subgroups selected, keygroup's own operations are read. An empty
                        // keygroup gets only the header row and nothing to post.
                        MachiningGroup parent = default(MachiningGroup);
                        parent.group = keygroup;
                        groups.Add(parent);
                        CAMObject[] opers;
                        CycNcOpers(keygroup, out opers);
                        if (opers.Length != 0)
                        {
                            List<ToolOper> toolOpers;
                            // CycToolsOper gives keygroup's operations paired with their tools, in
                            // the order it returns them. Both branches below follow that order,
                            // and the tool-block grouping depends on it.
                            CycToolsOper(keygroup, out toolOpers);
                            CAMObject currentTool = null;
                            // In this path only the setting's value decides whether each operation
                            // gets its own row; configEnabled is not read here.
                            if (IsStringEqual(configValue, DecodeString(6760)))
                            {
                                foreach (ToolOper toolOper in toolOpers)
                                {
                                    // operList and single both hold just this operation. single
                                    // feeds CheckNcOper or CycNcOper, and operList feeds the tool
                                    // check and the row.
                                    List<CAMObject> operList = new List<CAMObject>();
                                    operList.Add(toolOper.Oper);
                                    CAMObject[] single = new CAMObject[1];
                                    single[0] = toolOper.Oper;
                                    double speed, feed, time;
                                    double? minZ, partStock, floorStock;
                                    string methodName, operNote, cutIn;
                                    bool cutCom;
                                    int featureNumber, toolNumber, cutComNumber;
                                    if (GetToggleValue(autoToggle))
                                    {
                                        passed = CheckNcOper(single, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    else
                                    {
                                        passed = CycNcOper(single, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    // The tool check runs after the operation check, so an
                                    // operation that fails the first check returns before its tool
                                    // is looked at.
                                    passed = CheckNcOpertools(operList.ToArray());
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    // Rows in this path carry a null group, which leaves keygroup
                                    // on the header row alone, and they take the tool from the
                                    // pair rather than from a subgroup.
                                    MachiningGroup item = default(MachiningGroup);
                                    item.group = null;
                                    item.opers = (CAMObject[])ToCamObjectArray(operList);
                                    item.tool = (NXOpen.CAM.Tool)toolOper.TOOL;
                                    item.toolnumber = toolNumber;
                                    item.cutcomnum = cutComNumber;
                                    item.speed = speed;
                                    item.feed = feed;
                                    item.minz = minZ;
                                    item.ps = partStock;
                                    item.fs = floorStock;
                                    item.time = time;
                                    item.methodname = methodName;
                                    item.cutcom = cutCom;
                                    item.opernote = operNote;
                                    item.feanum = featureNumber;
                                    item.cujin = cutIn;
                                    groups.Add(item);
                                }
                            }
                            else
                            {
                                // toolBlocks groups runs of consecutive operations that share a
                                // tool; each dictionary holds one tool key and its operations.
                                // Example: tools T1, T1, T2, T1 give three blocks: T1 with two
                                // operations, T2 with one, then T1 with one. A tool that returns
                                // after another tool starts a new block.
                                List<Dictionary<CAMObject, List<CAMObject>>> toolBlocks = new List<Dictionary<CAMObject, List<CAMObject>>>();
                                foreach (ToolOper toolOper in toolOpers)
                                {
                                    // currentTool starts null, so the first pair always opens a
                                    // block. After that, a tool that differs from currentTool
                                    // under == opens the next block and becomes the new
                                    // currentTool.
                                    if (currentTool == null)
                                    {
                                        Dictionary<CAMObject, List<CAMObject>> block = new Dictionary<CAMObject, List<CAMObject>>();
                                        currentTool = toolOper.TOOL;
                                        List<CAMObject> blockOpers = new List<CAMObject>() { toolOper.Oper };
                                        block.Add(toolOper.TOOL, blockOpers);
                                        toolBlocks.Add(block);
                                    }
                                    else if (currentTool == toolOper.TOOL)
                                    {
                                        // The same tool as the previous pair appends the operation
                                        // to the last block, found by that tool as its key.
                                        toolBlocks[toolBlocks.Count - 1][toolOper.TOOL].Add(toolOper.Oper);
                                    }
                                    else
                                    {
                                        Dictionary<CAMObject, List<CAMObject>> block = new Dictionary<CAMObject, List<CAMObject>>();
                                        List<CAMObject> blockOpers = new List<CAMObject>() { toolOper.Oper };
                                        block.Add(toolOper.TOOL, blockOpers);
                                        currentTool = toolOper.TOOL;
                                        toolBlocks.Add(block);
                                    }
                                }

                                // Each block holds exactly one key, so First() gives its tool and
                                // its operations. The operations of a block are checked together
                                // with one call and produce one row.
                                foreach (Dictionary<CAMObject, List<CAMObject>> block in toolBlocks)
                                {
                                    KeyValuePair<CAMObject, List<CAMObject>> first = block.First();
                                    CAMObject[] blockOpers = (CAMObject[])ToCamObjectArray(first.Value);
                                    double speed, feed, time;
                                    double? minZ, partStock, floorStock;
                                    string methodName, operNote, cutIn;
                                    bool cutCom;
                                    int featureNumber, toolNumber, cutComNumber;
                                    if (GetToggleValue(autoToggle))
                                    {
                                        passed = CheckNcOper(blockOpers, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    else
                                    {
                                        passed = CycNcOper(blockOpers, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    passed = CheckNcOpertools(blockOpers);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    MachiningGroup item = default(MachiningGroup);
                                    item.group = null;
                                    item.opers = blockOpers;
                                    item.tool = (NXOpen.CAM.Tool)first.Key;
                                    item.toolnumber = toolNumber;
                                    item.cutcomnum = cutComNumber;
                                    item.speed = speed;
                                    item.feed = feed;
                                    item.minz = minZ;
                                    item.ps = partStock;
                                    item.fs = floorStock;
                                    item.time = time;
                                    item.methodname = methodName;
                                    item.cutcom = cutCom;
                                    item.opernote = operNote;
                                    item.feanum = featureNumber;
                                    item.cujin = cutIn;
                                    groups.Add(item);
                                }
                            }
                            // In this path keygroup is posted as one unit, whichever row layout
                            // was used.
                            outputGroups.Add(keygroup);
                        }
                    }

                    // An empty outputGroups means nothing with operations was found to post. The
                    // method returns 1 here even when the posting toggle is off.
                    if (outputGroups.Count == 0)
                    {
                        ((NXMessageBox)GetNxMessageBox(userInterface)).Show((string)DecodeString(7764), NXMessageBox.DialogType.Error, (string)DecodeString(7838));
                        return 1;
                    }

                    // With the posting toggle on, GetPostNcPath must give a non-empty path;
                    // otherwise its value is shown in the error and the method returns 1.
                    if (GetToggleValue(eleventhToggle))
                    {
                        string postPath = GetPostNcPath();
                        if (IsNullOrEmptyString(postPath))
                        {
                            ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(7764), NXMessageBox.DialogType.Error, ConcatTwoStrings(DecodeString(7850), postPath));
                            return 1;
                        }
                        // In this branch, more than one output group is enough to also post
                        // keygroup as a whole, before the separate files. The file name joins five
                        // parts: postPath, a decoded string, keygroup's name, another decoded
                        // string and the infoText value.
                        if (GetCamObjectListCount(outputGroups) > 1)
                        {
                            string wholeFile = (string)ConcatStringArray(new string[] { postPath, (string)DecodeString(996), (string)GetNxObjectName(keygroup), (string)DecodeString(7884), (string)GetStringBlockValue(infoText) });
                            SetOutputBallCenter(GetPartCamSetup(workPart), false);
                            CAMObject[] whole = new CAMObject[1];
                            whole[0] = keygroup;
                            PostprocessWithSetting4(GetPartCamSetup(workPart), whole, postName, wholeFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                        }

                        // Each output group is posted on its own to a file named in the same way,
                        // with the group's name in place of keygroup's. Ball-center output is
                        // switched off before every call. outputFiles keeps the names in posting
                        // order for the steps below.
                        List<string> outputFiles = new List<string>();
                        foreach (CAMObject outputGroup in outputGroups)
                        {
                            string outputFile = (string)ConcatStringArray(new string[] { postPath, (string)DecodeString(996), outputGroup.Name, (string)DecodeString(7884), infoText.Value });
                            outputFiles.Add(outputFile);
                            SetOutputBallCenter(GetPartCamSetup(workPart), false);
                            CAMObject[] single = new CAMObject[1];
                            single[0] = outputGroup;
                            PostprocessWithSetting4(workPart.CAMSetup, single, postName, outputFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                            // With the rapid toggle on, a header line is printed and then every
                            // line of the file just written, read with the default encoding. A
                            // file that cannot be opened throws into the catch, which returns 1.
                            if (GetToggleValue(rapidToggle))
                            {
                                Print((string)ConcatStringArray(new string[] { (string)DecodeString(7890), (string)GetNxObjectName(outputGroup), (string)DecodeString(7884), (string)GetStringBlockValue(infoText), (string)DecodeString(7896) }));
                                using (StreamReader reader = new StreamReader(outputFile, (Encoding)GetDefaultEncoding()))
                                {
                                    string line = (string)ReadLineFromReader(reader);
                                    while (line != null)
                                    {
                                        Print(line);
                                        line = (string)ReadLineFromReader(reader);
                                    }
                                }
                            }
                        }

                        // linkedFile stays empty unless the linking step below runs. An empty
                        // value later means the separate files are copied instead of one linked
                        // file.
                        string linkedFile = "";
                        if (GetToggleValue(expandOptionsToggle))
                        {
                            // modeIndex is 0 unless the selected enumeration string equals one of
                            // two decoded strings, giving 1 or 2. It is passed unchanged to
                            // ChuanChengXu.
                            string outputName = (string)GetStringBlockValue(outputNameText);
                            string fourthText = (string)GetStringBlockValue(fourthStringBlock);
                            int copyCount = GetIntegerBlockValue(integerBlock);
                            string mode = (string)GetEnumerationValueString(modeSelector);
                            int modeIndex = 0;
                            int result = 0;
                            if (IsStringEqual(mode, DecodeString(7902)))
                            {
                                modeIndex = 1;
                            }
                            else if (mode == (string)DecodeString(7916))
                            {
                                modeIndex = 2;
                            }
                            // A copy count of 1 or less is rejected before any file is touched,
                            // and the method returns 1.
                            if (copyCount <= 1)
                            {
                                ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(7932), NXMessageBox.DialogType.Error, DecodeString(7946));
                                return 1;
                            }
                            // ChuanChengXu runs on each output file in posting order, and the loop
                            // stops at the first result of 1. result then holds the value from the
                            // last file that ran.
                            foreach (string file in outputFiles)
                            {
                                result = ChuanChengXu(file, outputName, fourthText, copyCount, modeIndex);
                                if (result == 1)
                                {
                                    break;
                                }
                            }
                            // A nonzero result only shows a message and processing goes on. With a
                            // zero result and the eighth option checked, LianChengXu gets
                            // keygroup's name, all output files and both texts, and the string it
                            // returns becomes linkedFile.
                            if (result != 0)
                            {
                                ((NXMessageBox)GetNxMessageBox(userInterface)).Show((string)DecodeString(7962), NXMessageBox.DialogType.Error, (string)DecodeString(7932));
                            }
                            else if (eighthChecked)
                            {
                                linkedFile = LianChengXu((string)GetNxObjectName(keygroup), outputFiles.ToArray(), outputName, fourthText);
                            }
                        }

                        if (GetToggleValue(alignToggle))
                        {
                            // The part is saved without components before any copying, so a copy
                            // of the part file taken below reflects the saved state.
                            string folder = (string)GetFolderSelectionPath(outputFolder);
                            workPart.Save(BasePart.SaveComponents.False, BasePart.CloseAfterSave.False);
                            // When IsUdrive accepts the folder, files go straight into it and the
                            // part file is not copied. Otherwise they go into a subfolder named
                            // after the part, if the folder exists or its path is valid.
                            if (IsUdrive(folder))
                            {
                                // A non-empty linkedFile is copied alone; otherwise every posted
                                // file is copied. All copies pass the same decoded third argument.
                                if (IsStringNotEqual(linkedFile, ""))
                                {
                                    CopyFolder(linkedFile, folder, (string)DecodeString(986));
                                }
                                else
                                {
                                    foreach (string file in outputFiles)
                                    {
                                        CopyFolder(file, folder, (string)DecodeString(986));
                                    }
                                }
                            }
                            else if (DirectoryExists(folder) || CheckPathValid(folder))
                            {
                                // The subfolder path joins the folder, a decoded string and the
                                // part's name. With the footer toggle on, the part's own file is
                                // copied into it before the NC files.
                                string partFolder = string.Concat(folder, (string)DecodeString(996), workPart.Name);
                                if (footerToggle.Value)
                                {
                                    CopyFolder((string)GetBasePartFullPath(workPart), partFolder, (string)DecodeString(986));
                                }
                                // As in the other folder case, a linked file replaces the separate
                                // files in the copy.
                                if (IsStringNotEqual(linkedFile, ""))
                                {
                                    CopyFolder(linkedFile, partFolder, (string)DecodeString(986));
                                }
                                else
                                {
                                    foreach (string file in outputFiles)
                                    {
                                        CopyFolder(file, partFolder, (string)DecodeString(986));
                                    }
                                }
                            }
                            else
                            {
                                ((NXMessageBox)GetNxMessageBox(userInterface)).Show((string)DecodeString(7978), NXMessageBox.DialogType.Error, (string)DecodeString(7988));
                            }
                        }
                    }

                    // AddRange appends this pass's rows, header row included, to the list already
                    // stored for the repeated geometry. handled already holds it, so nothing is
                    // added to handled here.
                    seeldic[orientGeometries[index]].AddRange(groups);
                }
                else
                {
                    // First time for this geometry. The same steps as the branch above run, and at
                    // the end the rows are stored under a new key. Comments below note where this
                    // branch differs.
                    List<MachiningGroup> groups = new List<MachiningGroup>();
                    KeyValuePair<NCGroup, NCGroup[]> entry = selgroupdic.ElementAt(index);
                    keygroup = entry.Key;
                    // togg08value is read through GetToggleValue here, and like keygroup it keeps
                    // the value of the last index reached.
                    togg08value = GetToggleValue(saveToggle);
                    // In auto mode the user is asked again when the name check fails, and only an
                    // answer of 2 clears passed.
                    if (GetToggleValue(autoToggle))
                    {
                        if (!CheckNcName(entry.Value))
                        {
                            int answer = ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(4882), NXMessageBox.DialogType.Question, DecodeString(7702));
                            if (answer == 2)
                            {
                                passed = false;
                            }
                        }
                    }
                    // A geometry skipped here gets no seeldic entry and is not put in handled, so
                    // a later index with the same geometry is treated as new and also comes
                    // through this branch.
                    if (!passed)
                    {
                        ShowMessageBox(userInterface.NXMessageBox, DecodeString(7962), NXMessageBox.DialogType.Error, DecodeString(8006));
                        continue;
                    }

                    bool eighthChecked;
                    // Again the eighth toggle counts only when it is enabled and expanded options
                    // are on; otherwise per-subgroup posting and linking are off.
                    if (IsBlockEnabled(eighthToggle) && expandOptionsToggle.Value)
                    {
                        eighthChecked = GetToggleValue(eighthToggle);
                    }
                    else
                    {
                        eighthChecked = false;
                    }

                    string postName;
                    // The list box's enabled state is read through IsBlockEnabled here. When
                    // disabled, the first item is used, and an empty list throws into the catch.
                    if (IsBlockEnabled(listBox))
                    {
                        postName = (string)GetListBoxSelectedItemString(listBox);
                    }
                    else
                    {
                        postName = (string)((object[])GetListBoxItems(listBox))[0];
                    }

                    List<CAMObject> outputGroups = new List<CAMObject>();
                    bool configEnabled;
                    string configValue;
                    // The same setting is read again for this index, so a change between indexes
                    // would be seen here.
                    GetSetValue(ConfigKey, (string)DecodeString(7724), out configEnabled, out configValue);

                    if (entry.Value.Length != 0)
                    {
                        MachiningGroup parent = default(MachiningGroup);
                        parent.group = keygroup;
                        // The header row holds only keygroup, and counted starts at 0 for this
                        // geometry.
                        groups.Add(parent);
                        int counted = 0;
                        foreach (NCGroup subGroup in entry.Value)
                        {
                            CAMObject[] opers, members;
                            CycNcMembers(subGroup, out opers, out members);
                            // As above, a subgroup with both operations and member groups clears
                            // passed, shows its name and returns 1.
                            if (opers.Length != 0 && members.Length != 0)
                            {
                                passed = false;
                                userInterface.NXMessageBox.Show((string)DecodeString(5628), NXMessageBox.DialogType.Error, (string)ConcatTwoStrings(DecodeString(7742), GetNxObjectName(subGroup)));
                                return 1;
                            }
                            NXOpen.CAM.Tool[] tools;
                            CycTools(subGroup, out tools);
                            // The tool check on the subgroup's operations must pass before any row
                            // is built for it.
                            passed = CheckNcOpertools(opers);
                            if (!passed)
                            {
                                return 1;
                            }
                            // Every tool must equal the first. Example: tools [T2, T2] passes;
                            // tools [T2, T3] fails at T3 and returns 1. No tools means the rows
                            // below keep a null tool.
                            foreach (NXOpen.CAM.Tool tool in tools)
                            {
                                if (!tool.Equals(tools[0]))
                                {
                                    userInterface.NXMessageBox.Show((string)DecodeString(7764), NXMessageBox.DialogType.Error, (string)ConcatTwoStrings(DecodeString(7778), subGroup.Name));
                                    return 1;
                                }
                            }

                            // Per-operation rows again need the setting enabled and its value
                            // equal to the decoded string.
                            if (configEnabled && configValue == (string)DecodeString(6760))
                            {
                                int number = 0;
                                foreach (CAMObject oper in opers)
                                {
                                    CAMObject[] single = new CAMObject[1];
                                    single[0] = oper;
                                    double speed, feed, time;
                                    double? minZ, partStock, floorStock;
                                    string methodName, operNote, cutIn;
                                    bool cutCom;
                                    int featureNumber, toolNumber, cutComNumber;
                                    // CheckNcOper in auto mode, CycNcOper otherwise, each given
                                    // this one operation at index 0.
                                    if (GetToggleValue(autoToggle))
                                    {
                                        passed = CheckNcOper(single, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    else
                                    {
                                        passed = CycNcOper(single, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    // One is added per operation here, so a subgroup of n
                                    // operations adds n to counted.
                                    counted += 1;
                                    MachiningGroup item = default(MachiningGroup);
                                    // Only the first row of a subgroup carries the group. Later
                                    // rows keep the default null group, so the group shows once in
                                    // the document. Each row stores only its own operation.
                                    if (number == 0)
                                    {
                                        item.group = subGroup;
                                    }
                                    item.opers = single;
                                    item.speed = speed;
                                    item.feed = feed;
                                    item.minz = minZ;
                                    item.ps = partStock;
                                    item.fs = floorStock;
                                    item.time = time;
                                    item.methodname = methodName;
                                    item.cutcom = cutCom;
                                    item.opernote = operNote;
                                    item.feanum = featureNumber;
                                    item.cujin = cutIn;
                                    // As before, the tool and its two numbers are set only when
                                    // the subgroup has a tool.
                                    if (tools.Length != 0)
                                    {
                                        item.tool = tools[0];
                                        item.toolnumber = toolNumber;
                                        item.cutcomnum = cutComNumber;
                                    }
                                    groups.Add(item);
                                    number++;
                                }
                            }
                            else
                            {
                                double speed, feed, time;
                                double? minZ, partStock, floorStock;
                                string methodName, operNote, cutIn;
                                bool cutCom;
                                int featureNumber, toolNumber, cutComNumber;
                                // One call covers the whole subgroup, and its values fill the
                                // subgroup's single row.
                                if (GetToggleValue(autoToggle))
                                {
                                    passed = CheckNcOper(opers, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                }
                                else
                                {
                                    passed = CycNcOper(opers, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                }
                                if (!passed)
                                {
                                    return 1;
                                }
                                // Example: subgroups of 4, 0 and 2 operations give counted 6; the
                                // empty one adds nothing and produces no row.
                                counted += opers.Length;
                                MachiningGroup item = default(MachiningGroup);
                                item.group = subGroup;
                                item.opers = opers;
                                item.speed = speed;
                                item.feed = feed;
                                item.minz = minZ;
                                item.ps = partStock;
                                item.fs = floorStock;
                                item.time = time;
                                item.methodname = methodName;
                                item.cutcom = cutCom;
                                item.opernote = operNote;
                                item.feanum = featureNumber;
                                item.cujin = cutIn;
                                if (tools.Length != 0)
                                {
                                    item.tool = tools[0];
                                    item.toolnumber = toolNumber;
                                    item.cutcomnum = cutComNumber;
                                }
                                if (item.opers.Length != 0)
                                {
                                    groups.Add(item);
                                }
                            }

                            // Per-subgroup posting again depends on the fourth toggle or the
                            // eighth option, and only subgroups that HaveOper accepts are queued.
                            if (GetToggleValue(fourthToggle) | eighthChecked)
                            {
                                if (HaveOper(subGroup))
                                {
                                    outputGroups.Add(subGroup);
                                }
                            }
                        }

                        CAMObject[] allOpers;
                        // All operations under keygroup are read to compare against counted.
                        CycNcOpers(keygroup, out allOpers);
                        // In auto mode counted must reach the number of operations under keygroup.
                        // Example: 3 covered of 5 shows the error and returns 1.
                        if (autoToggle.Value)
                        {
                            if (counted < allOpers.Length)
                            {
                                ((NXMessageBox)GetNxMessageBox(userInterface)).Show((string)DecodeString(5628), NXMessageBox.DialogType.Error, (string)DecodeString(7810));
                                return 1;
                            }
                        }
                        // With per-subgroup posting off, keygroup is queued only when it holds
                        // operations.
                        if (!(GetToggleValue(fourthToggle) | eighthChecked))
                        {
                            if (allOpers.Length != 0)
                            {
                                outputGroups.Add(keygroup);
                            }
                        }
                    }
                    else
                    {
                        // With no subgroups, the header row is added and keygroup's own operations
                        // are read; an empty keygroup leaves nothing to post.
                        MachiningGroup parent = default(MachiningGroup);
                        parent.group = keygroup;
                        groups.Add(parent);
                        CAMObject[] opers;
                        CycNcOpers(keygroup, out opers);
                        if (opers.Length != 0)
                        {
                            List<ToolOper> toolOpers;
                            // The operation and tool pairs come in the order CycToolsOper gives,
                            // which decides how tool blocks form below.
                            CycToolsOper(keygroup, out toolOpers);
                            CAMObject currentTool = null;
                            // In this path too only configValue is compared, without
                            // configEnabled.
                            if (configValue == (string)DecodeString(6760))
                            {
                                foreach (ToolOper toolOper in toolOpers)
                                {
                                    List<CAMObject> operList = new List<CAMObject>();
                                    operList.Add(toolOper.Oper);
                                    CAMObject[] single = new CAMObject[1];
                                    single[0] = toolOper.Oper;
                                    double speed, feed, time;
                                    double? minZ, partStock, floorStock;
                                    string methodName, operNote, cutIn;
                                    bool cutCom;
                                    int featureNumber, toolNumber, cutComNumber;
                                    if (autoToggle.Value)
                                    {
                                        passed = CheckNcOper(single, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    else
                                    {
                                        passed = CycNcOper(single, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    // The tool check runs after the operation check, on the same
                                    // single operation.
                                    passed = CheckNcOpertools((CAMObject[])ToCamObjectArray(operList));
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    MachiningGroup item = default(MachiningGroup);
                                    // Unlike the repeated-geometry branch, per-operation rows here
                                    // carry keygroup as their group, so keygroup appears on the
                                    // header row and on each of these rows.
                                    item.group = keygroup;
                                    item.opers = (CAMObject[])ToCamObjectArray(operList);
                                    item.tool = (NXOpen.CAM.Tool)toolOper.TOOL;
                                    item.toolnumber = toolNumber;
                                    item.cutcomnum = cutComNumber;
                                    item.speed = speed;
                                    item.feed = feed;
                                    item.minz = minZ;
                                    item.ps = partStock;
                                    item.fs = floorStock;
                                    item.time = time;
                                    item.methodname = methodName;
                                    item.cutcom = cutCom;
                                    item.opernote = operNote;
                                    item.feanum = featureNumber;
                                    item.cujin = cutIn;
                                    groups.Add(item);
                                }
                            }
                            else
                            {
                                // Consecutive operations with the same tool merge into one block.
                                // Example: T1, T2, T2 gives a T1 block of one operation and a T2
                                // block of two.
                                List<Dictionary<CAMObject, List<CAMObject>>> toolBlocks = new List<Dictionary<CAMObject, List<CAMObject>>>();
                                foreach (ToolOper toolOper in toolOpers)
                                {
                                    // A null currentTool means the first pair, which always opens
                                    // a block.
                                    if (currentTool == null)
                                    {
                                        Dictionary<CAMObject, List<CAMObject>> block = new Dictionary<CAMObject, List<CAMObject>>();
                                        currentTool = toolOper.TOOL;
                                        List<CAMObject> blockOpers = new List<CAMObject>() { toolOper.Oper };
                                        block.Add(toolOper.TOOL, blockOpers);
                                        toolBlocks.Add(block);
                                    }
                                    else if (currentTool == toolOper.TOOL)
                                    {
                                        // The operation joins the last block under its tool key.
                                        toolBlocks[toolBlocks.Count - 1][toolOper.TOOL].Add(toolOper.Oper);
                                    }
                                    else
                                    {
                                        Dictionary<CAMObject, List<CAMObject>> block = new Dictionary<CAMObject, List<CAMObject>>();
                                        List<CAMObject> blockOpers = new List<CAMObject>() { toolOper.Oper };
                                        block.Add(toolOper.TOOL, blockOpers);
                                        currentTool = toolOper.TOOL;
                                        toolBlocks.Add(block);
                                    }
                                }

                                foreach (Dictionary<CAMObject, List<CAMObject>> block in toolBlocks)
                                {
                                    // The single key of each block gives the tool stored on its
                                    // row.
                                    KeyValuePair<CAMObject, List<CAMObject>> first = block.First();
                                    CAMObject[] blockOpers = (CAMObject[])ToCamObjectArray(first.Value);
                                    double speed, feed, time;
                                    double? minZ, partStock, floorStock;
                                    string methodName, operNote, cutIn;
                                    bool cutCom;
                                    int featureNumber, toolNumber, cutComNumber;
                                    if (GetToggleValue(autoToggle))
                                    {
                                        passed = CheckNcOper(blockOpers, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    else
                                    {
                                        passed = CycNcOper(blockOpers, 0, out speed, out feed, out minZ, out partStock, out floorStock, out time, out methodName, out cutCom, out operNote, out featureNumber, out cutIn, out toolNumber, out cutComNumber);
                                    }
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    passed = CheckNcOpertools(blockOpers);
                                    if (!passed)
                                    {
                                        return 1;
                                    }
                                    MachiningGroup item = default(MachiningGroup);
                                    // Tool-block rows here keep a null group, as in the other
                                    // branch.
                                    item.group = null;
                                    item.opers = blockOpers;
                                    item.tool = (NXOpen.CAM.Tool)first.Key;
                                    item.toolnumber = toolNumber;
                                    item.cutcomnum = cutComNumber;
                                    item.speed = speed;
                                    item.feed = feed;
                                    item.minz = minZ;
                                    item.ps = partStock;
                                    item.fs = floorStock;
                                    item.time = time;
                                    item.methodname = methodName;
                                    item.cutcom = cutCom;
                                    item.opernote = operNote;
                                    item.feanum = featureNumber;
                                    item.cujin = cutIn;
                                    groups.Add(item);
                                }
                            }
                            // keygroup is posted as one unit whenever it held operations.
                            outputGroups.Add(keygroup);
                        }
                    }

                    // No group to post returns 1 here, whether or not posting is on.
                    if (GetCamObjectListCount(outputGroups) == 0)
                    {
                        ((NXMessageBox)GetNxMessageBox(userInterface)).Show((string)DecodeString(7764), NXMessageBox.DialogType.Error, (string)DecodeString(7838));
                        return 1;
                    }

                    if (GetToggleValue(eleventhToggle))
                    {
                        // The NC path must be non-empty before anything is posted.
                        string postPath = GetPostNcPath();
                        if (IsNullOrEmptyString(postPath))
                        {
                            ((NXMessageBox)GetNxMessageBox(userInterface)).Show((string)DecodeString(7764), NXMessageBox.DialogType.Error, string.Concat((string)DecodeString(7850), postPath));
                            return 1;
                        }

                        // Here keygroup is posted as a whole only when there is more than one
                        // output group, the clear toggle is shown and it is checked. In the
                        // repeated-geometry branch the first condition alone is enough.
                        bool postWhole;
                        if (GetCamObjectListCount(outputGroups) > 1 && IsBlockShown(clearToggle))
                        {
                            postWhole = GetToggleValue(clearToggle);
                        }
                        else
                        {
                            postWhole = false;
                        }
                        if (postWhole)
                        {
                            // The whole-group file name is built from the same five parts as in
                            // the branch above.
                            string wholeFile = (string)ConcatStringArray(new string[] { postPath, (string)DecodeString(996), (string)GetNxObjectName(keygroup), (string)DecodeString(7884), (string)GetStringBlockValue(infoText) });
                            SetOutputBallCenter(GetPartCamSetup(workPart), false);
                            CAMObject[] whole = new CAMObject[1];
                            whole[0] = keygroup;
                            PostprocessWithSetting4(workPart.CAMSetup, whole, postName, wholeFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                        }

                        // Each output group is posted to its own file, and outputFiles records the
                        // names in order for transforming, linking and copying.
                        List<string> outputFiles = new List<string>();
                        foreach (CAMObject outputGroup in outputGroups)
                        {
                            string outputFile = (string)ConcatStringArray(new string[] { postPath, (string)DecodeString(996), (string)GetNxObjectName(outputGroup), (string)DecodeString(7884), infoText.Value });
                            outputFiles.Add(outputFile);
                            SetOutputBallCenter(GetPartCamSetup(workPart), false);
                            CAMObject[] single = new CAMObject[1];
                            single[0] = outputGroup;
                            PostprocessWithSetting4(GetPartCamSetup(workPart), single, postName, outputFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
                            // With the rapid toggle on, the file just written is echoed line by
                            // line after a header; a read failure throws into the catch.
                            if (rapidToggle.Value)
                            {
                                Print((string)ConcatStringArray(new string[] { (string)DecodeString(7890), (string)GetNxObjectName(outputGroup), (string)DecodeString(7884), (string)GetStringBlockValue(infoText), (string)DecodeString(7896) }));
                                using (StreamReader reader = new StreamReader(outputFile, (Encoding)GetDefaultEncoding()))
                                {
                                    string line = (string)ReadLineFromReader(reader);
                                    while (line != null)
                                    {
                                        Print(line);
                                        line = (string)ReadLineFromReader(reader);
                                    }
                                }
                            }
                        }

                        // linkedFile stays empty unless LianChengXu runs below.
                        string linkedFile = "";
                        if (expandOptionsToggle.Value)
                        {
                            string outputName = outputNameText.Value;
                            string fourthText = (string)GetStringBlockValue(fourthStringBlock);
                            int copyCount = GetIntegerBlockValue(integerBlock);
                            // modeIndex is 0, 1 or 2 from the selected enumeration string, checked
                            // against two decoded strings.
                            string mode = (string)GetEnumerationValueString(modeSelector);
                            int modeIndex = 0;
                            int result = 0;
                            if (mode == (string)DecodeString(7902))
                            {
                                modeIndex = 1;
                            }
                            else if (IsStringEqual(mode, DecodeString(7916)))
                            {
                                modeIndex = 2;
                            }
                            // A copy count of 1 or less stops the method with 1 before any file is
                            // processed.
                            if (copyCount <= 1)
                            {
                                ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(7932), NXMessageBox.DialogType.Error, DecodeString(7946));
                                return 1;
                            }
                            // The loop ends early only on a result of 1, and the test after it
                            // sees the last result.
                            foreach (string file in outputFiles)
                            {
                                result = ChuanChengXu(file, outputName, fourthText, copyCount, modeIndex);
                                if (result == 1)
                                {
                                    break;
                                }
                            }
                            // A nonzero result shows a message only. A zero result with the eighth
                            // option checked runs LianChengXu, whose return value becomes
                            // linkedFile.
                            if (result != 0)
                            {
                                ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(7962), NXMessageBox.DialogType.Error, DecodeString(7932));
                            }
                            else if (eighthChecked)
                            {
                                linkedFile = LianChengXu((string)GetNxObjectName(keygroup), (string[])ToStringArray(outputFiles), outputName, fourthText);
                            }
                        }

                        if (alignToggle.Value)
                        {
                            string folder = (string)GetFolderSelectionPath(outputFolder);
                            // The part is saved through SavePart before copying, without
                            // components and without closing.
                            SavePart(workPart, BasePart.SaveComponents.False, BasePart.CloseAfterSave.False);
                            // An accepted folder from IsUdrive receives the files directly, and
                            // the part file is not copied.
                            if (IsUdrive(folder))
                            {
                                if (IsStringNotEqual(linkedFile, ""))
                                {
                                    CopyFolder(linkedFile, folder, (string)DecodeString(986));
                                }
                                else
                                {
                                    foreach (string file in outputFiles)
                                    {
                                        CopyFolder(file, folder, (string)DecodeString(986));
                                    }
                                }
                            }
                            else if (DirectoryExists(folder) || CheckPathValid(folder))
                            {
                                // The part subfolder joins the folder, a decoded string and the
                                // part name, here through ConcatThreeStrings.
                                string partFolder = (string)ConcatThreeStrings(folder, DecodeString(996), workPart.Name);
                                // With the footer toggle on, the part file at its full path is
                                // copied first.
                                if (GetToggleValue(footerToggle))
                                {
                                    CopyFolder(workPart.FullPath, partFolder, (string)DecodeString(986));
                                }
                                // A linked file replaces the separate files in the copy; otherwise
                                // each posted file is copied.
                                if (linkedFile != "")
                                {
                                    CopyFolder(linkedFile, partFolder, (string)DecodeString(986));
                                }
                                else
                                {
                                    foreach (string file in outputFiles)
                                    {
                                        CopyFolder(file, partFolder, (string)DecodeString(986));
                                    }
                                }
                            }
                            else
                            {
                                // A folder that neither IsUdrive accepts nor exists nor has a
                                // valid path gets only an error message, and processing goes on.
                                ShowMessageBox(GetNxMessageBox(userInterface), DecodeString(7978), NXMessageBox.DialogType.Error, DecodeString(7988));
                            }
                        }
                    }

                    // Add creates the entry for this geometry and handled records it, so a later
                    // index with the same geometry appends instead of adding a duplicate key.
                    seeldic.Add(orientGeometries[index], groups);
                    handled.Add(orientGeometries[index]);
                }
            }

            // mydone is set only when the loop finishes without a return or an exception; skipped
            // indexes do not prevent it.
            mydone = true;
        }
        catch (Exception ex)
        {
            // Any exception from NX calls, file reading or indexing is shown with its full text,
            // and the result becomes 1.
            errorCode = 1;
            ShowMessageBox(userInterface.NXMessageBox, DecodeString(8006), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }
}
