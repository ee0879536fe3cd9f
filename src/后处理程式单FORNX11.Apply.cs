/*
 * Runs the dialog's apply step for NX CAM post-processing: for each selected program group it
 * checks the operations, collects rows of cutting data per operation, per subgroup or per run of
 * one tool, and can post the groups to NC files, repeat or join those files and copy them to an
 * output folder. apply_cb walks selgroupdic and the orientation array from Getmcs in step, so
 * entry i of each must describe the same group. Rows are gathered into lists keyed by orientation
 * in seeldic, and seellist records which orientations already have a list. When SetupSheetToggle
 * is set, apply is called once after all groups. The method returns 0 on success and 1 when a
 * check fails or an exception is caught; a failed check returns at once and leaves the rows of
 * earlier groups in seeldic.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;

public partial class 后处理程式单FORNX11
{
  /// <summary>
  /// result stays 0 unless the catch block runs, because every early exit inside try returns 1
  /// directly. A group skipped with continue does not change the result, so if every group is
  /// skipped the method still returns 0.
  /// </summary>
  public int apply_cb()
  {
    int result;
    // ClearOrientGroups runs on seeldic before any rows are added. The loop below decides whether
    // an orientation is new by looking in seellist, which starts empty, and not by looking in
    // seeldic.
    ClearOrientGroups(seeldic);
    result = 0;

    try
    {
      // passed starts true here and is then overwritten by each check that follows. Nothing inside
      // the group loop sets it back to true.
      passed = true;
      // These outputs are filled by CheckNcOper or CycNcOper and reused for every row. Each row
      // copies them right after the call that set them, so a row never mixes values from two
      // calls.
      double speed, feed, time;
      double? minz, plungeSpeed, feedSpeed;
      string methodname, opernote, cujin;
      bool cutcom;
      int feanum, toolnumber, cutcomnum;

      //准备数据，各类刀路与坐标系一一对应
      OrientGeometry[] mcss;
      // mcss is read by index alongside selgroupdic.ElementAt(i), so both must hold the same
      // number of entries in the same order. The result of Getmcs is overwritten below when
      // CheckToggle is on.
      passed = Getmcs(selopers, out mcss);
      if (CheckToggle.Value)
      {
        passed = GoveCheck(selopers);
      }
      // Features and coordinate systems of the work part are read once, before any group is
      // handled, so the hiding below applies to the whole part and not to each group.
      NXOpen.Features.Feature[] feats = (NXOpen.Features.Feature[])ToFeatureArray(GetFeatures(workPart));
      CoordinateSystem[] csys = (CoordinateSystem[])ToCoordinateSystemArray(GetCoordinateSystems(workPart));

      //隐藏基准坐标系
      foreach (NXOpen.Features.Feature keyf in feats)
      {
        // For a feature whose type matches the looked-up string, a DatumCsysBuilder is created on
        // that feature and the builder's Csys is blanked.
        if (AreStringsEqual(GetFeatureType(keyf), LookupString(7678)))
        {
          NXOpen.Features.DatumCsysBuilder DCsys = (NXOpen.Features.DatumCsysBuilder)CreateDatumCsys(workPart.Features, keyf);
          BlankObject(DCsys.Csys);
        }
      }
      // Every coordinate system found that is not yet blanked is blanked here, so none of them
      // stays shown after these two loops.
      foreach (CoordinateSystem keycsys in csys)
      {
        if (!IsObjectBlanked(keycsys))
        {
          BlankObject(keycsys);
        }
      }

      // seellist holds the orientations already handled in this run. Example: mcss = [A, B, A]
      // creates a list for A, creates one for B, then appends the third group's rows to A's list.
      List<OrientGeometry> seellist = new List<OrientGeometry>();
      for (int i = 0; i < mcss.Length; i++)
      {
        // Two groups share a seeldic list only when their OrientGeometry values compare equal
        // under Contains.
        if (seellist.Contains(mcss[i]))
        {
          List<OperationGroup> otherdata = new List<OperationGroup>();
          KeyValuePair<NCGroup, NCGroup[]> groupPair = selgroupdic.ElementAt(i);
          // keygroup and togg08value are fields and not locals, so after the loop they hold the
          // values of the last group that was reached.
          keygroup = groupPair.Key;
          togg08value = GetToggleValue(SetupSheetToggle);
          if (CheckToggle.Value && !CheckNcName(groupPair.Value))
          {
            // An answer of 2 marks the run as failed. Any other answer lets the group go on even
            // though the name check failed.
            if (((NXMessageBox)GetMessageBox(nxUi)).Show((string)LookupString(4882), NXMessageBox.DialogType.Question, (string)LookupString(7702)) == 2)
            {
              passed = false;
            }
          }
          // passed is not reset for each group. A false value from Getmcs, from GoveCheck or from
          // an earlier group's answer therefore makes this index and every later one skip with the
          // same error message.
          if (!passed)
          {
            ShowMessageBox(GetMessageBox(nxUi), LookupString(7962), NXMessageBox.DialogType.Error, LookupString(8006));
            continue;
          }

          bool ncArea = false;
          // Joining programs into one area only applies when the block is enabled and RepeatToggle
          // is on. Otherwise ncArea stays false whatever GroupOutputToggle holds.
          if (IsBlockEnabled(GroupOutputToggle) && GetToggleValue(RepeatToggle))
          {
            ncArea = GetToggleValue(GroupOutputToggle);
          }
          string postName;
          // With OutputList disabled, the first item of the list is used. An empty list makes the
          // [0] index throw, and the catch block then reports it.
          if (IsBlockEnabled(OutputList))
          {
            postName = (string)GetSelectedItemString(OutputList);
          }
          else
          {
            postName = (string)((object[])GetListBoxItems(OutputList))[0];
          }
          // exportGroups lists the CAM objects to post, each to its own file. Subgroups or the key
          // group are added according to the split and join settings below.
          List<CAMObject> exportGroups = new List<CAMObject>();
          bool setValue;
          string setString;
          // setValue and setString are read from the settings at bookmarksPath under a looked-up
          // key. They choose between one row per operation and one row per subgroup or per tool
          // run below.
          GetSetValue(bookmarksPath, (string)LookupString(7724), out setValue, out setString);

          // A group with subgroups yields a header row and then rows for each subgroup. A group
          // without subgroups yields a header row and then rows per operation or per tool run.
          if (groupPair.Value.Length != 0)
          {
            // This header row carries only the key group; all of its cutting values stay at their
            // defaults.
            otherdata.Add(new OperationGroup { group = keygroup });
            int countedOpers = 0;
            foreach (NCGroup subGroup in groupPair.Value)
            {
              CAMObject[] opers;
              CAMObject[] otherObjects;
              // A subgroup may hold operations or other members, but not both. Mixing them aborts
              // the whole apply with 1.
              CycNcMembers(subGroup, out opers, out otherObjects);
              if (opers.Length != 0 && otherObjects.Length != 0)
              {
                passed = false;
                ShowMessageBox(GetMessageBox(nxUi), LookupString(5628), NXMessageBox.DialogType.Error, ConcatStrings(LookupString(7742), GetObjectName(subGroup)));
                return 1;
              }
              Tool[] tools;
              CycTools(subGroup, out tools);
              passed = CheckNcOpertools(opers);
              if (!passed)
              {
                return 1;
              }
              // Every tool found in the subgroup must equal tools[0], so a subgroup with two
              // different tools stops the apply. An empty tools array passes this loop, and its
              // rows then get no tool.
              foreach (Tool tool in tools)
              {
                if (!tool.Equals(tools[0]))
                {
                  ShowMessageBox(GetMessageBox(nxUi), LookupString(7764), NXMessageBox.DialogType.Error, string.Concat((string)LookupString(7778), (string)GetObjectName(subGroup)));
                  return 1;
                }
              }

              // Per-operation rows need both setValue and a matching setString here, while the
              // branch without subgroups checks setString alone.
              if (setValue && AreStringsEqual(setString, LookupString(6760)))
              {
                for (int d = 0; d < opers.Length; d++)
                {
                  // Wrapping the single operation in a one-element array lets the same CheckNcOper
                  // and CycNcOper calls serve both row modes.
                  CAMObject[] oneOper = new CAMObject[] { opers[d] };
                  // CheckToggle picks CheckNcOper over CycNcOper. Both fill the same outputs, and
                  // a false result from either stops the apply.
                  if (GetToggleValue(CheckToggle))
                  {
                    passed = CheckNcOper(oneOper, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  else
                  {
                    passed = CycNcOper(oneOper, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  if (!passed)
                  {
                    return 1;
                  }
                  // This adds 1 on every iteration, so each operation is counted once for the
                  // completeness check further down.
                  countedOpers += oneOper.Length;
                  OperationGroup ij = default(OperationGroup);
                  // Only the first row of a subgroup carries the subgroup, so a non-null group
                  // marks where each subgroup's rows begin.
                  if (d == 0)
                  {
                    ij.group = subGroup;
                  }
                  // Each row stores only the single operation checked in this iteration, from
                  // which speed, feed and the other values also come.
                  ij.opers = oneOper;
                  ij.speed = speed;
                  ij.feed = feed;
                  ij.minz = minz;
                  ij.PlungeSpeed = plungeSpeed;
                  ij.FeedSpeed = feedSpeed;
                  ij.time = time;
                  ij.methodname = methodname;
                  ij.cutcom = cutcom;
                  ij.opernote = opernote;
                  ij.feanum = feanum;
                  ij.cujin = cujin;
                  // toolnumber and cutcomnum are copied only together with a tool; without a tool
                  // they keep their default values.
                  if (tools.Length != 0)
                  {
                    ij.tool = tools[0];
                    ij.toolnumber = toolnumber;
                    ij.cutcomnum = cutcomnum;
                  }
                  otherdata.Add(ij);
                }
              }
              else
              {
                // In this mode a single call receives all operations of the subgroup, and the one
                // row built from it stands for the whole subgroup.
                if (CheckToggle.Value)
                {
                  passed = CheckNcOper(opers, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                }
                else
                {
                  passed = CycNcOper(opers, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                }
                if (!passed)
                {
                  return 1;
                }
                // Example: subgroups holding 3 and 2 operations give countedOpers 5. If the key
                // group holds 6, the check below fails when CheckToggle is on.
                countedOpers += opers.Length;
                OperationGroup fs = default(OperationGroup);
                fs.group = subGroup;
                fs.opers = opers;
                fs.speed = speed;
                fs.feed = feed;
                fs.minz = minz;
                fs.PlungeSpeed = plungeSpeed;
                fs.FeedSpeed = feedSpeed;
                fs.time = time;
                fs.methodname = methodname;
                fs.cutcom = cutcom;
                fs.opernote = opernote;
                fs.feanum = feanum;
                fs.cujin = cujin;
                if (tools.Length != 0)
                {
                  fs.tool = tools[0];
                  fs.toolnumber = toolnumber;
                  fs.cutcomnum = cutcomnum;
                }
                // An empty subgroup passes the checks above but adds no row.
                if (fs.opers.Length != 0)
                {
                  otherdata.Add(fs);
                }
              }
              // In split or joined mode each non-empty subgroup is posted as its own file.
              // Otherwise only the key group is posted once, as handled below.
              if ((GetToggleValue(SplitGroupsToggle) | ncArea) && HaveOper(subGroup))
              {
                exportGroups.Add(subGroup);
              }
            }
            CAMObject[] allOpers;
            CycNcOpers(keygroup, out allOpers);
            // allOpers counts the operations under the key group. With CheckToggle on, counting
            // fewer across the subgroups stops the apply; with it off, the difference is ignored.
            if (CheckToggle.Value && countedOpers < allOpers.Length)
            {
              ShowMessageBox(GetMessageBox(nxUi), LookupString(5628), NXMessageBox.DialogType.Error, LookupString(7810));
              return 1;
            }
            // In the default mode the key group is posted as one file, and only if it holds
            // operations.
            if (!(GetToggleValue(SplitGroupsToggle) | ncArea) && allOpers.Length != 0)
            {
              exportGroups.Add(keygroup);
            }
          }
          else
          {
            otherdata.Add(new OperationGroup { group = keygroup });
            CAMObject[] groupOpers;
            CycNcOpers(keygroup, out groupOpers);
            if (groupOpers.Length != 0)
            {
              List<ToolOper> toolOpers;
              // CycToolsOper pairs each operation of the key group with its tool in list order.
              // The grouping into runs below depends on that order.
              CycToolsOper(keygroup, out toolOpers);
              // Unlike the subgroup path, setValue is not consulted here; setString alone decides
              // the row mode.
              if (AreStringsEqual(setString, LookupString(6760)))
              {
                foreach (ToolOper toolOper in toolOpers)
                {
                  List<CAMObject> operList = new List<CAMObject>();
                  operList.Add(toolOper.Oper);
                  CAMObject[] oneOper = new CAMObject[] { toolOper.Oper };
                  if (GetToggleValue(CheckToggle))
                  {
                    passed = CheckNcOper(oneOper, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  else
                  {
                    passed = CycNcOper(oneOper, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  if (!passed)
                  {
                    return 1;
                  }
                  // Here each single operation is checked by CheckNcOpertools after its values are
                  // read. The subgroup path checks the whole subgroup before reading any values.
                  passed = CheckNcOpertools(operList.ToArray());
                  if (!passed)
                  {
                    return 1;
                  }
                  OperationGroup kj = default(OperationGroup);
                  // Rows here carry no group, because the header row added above already carries
                  // the key group.
                  kj.group = null;
                  kj.opers = operList.ToArray();
                  kj.tool = (Tool)toolOper.TOOL;
                  kj.toolnumber = toolnumber;
                  kj.cutcomnum = cutcomnum;
                  kj.speed = speed;
                  kj.feed = feed;
                  kj.minz = minz;
                  kj.PlungeSpeed = plungeSpeed;
                  kj.FeedSpeed = feedSpeed;
                  kj.time = time;
                  kj.methodname = methodname;
                  kj.cutcom = cutcom;
                  kj.opernote = opernote;
                  kj.feanum = feanum;
                  kj.cujin = cujin;
                  otherdata.Add(kj);
                }
              }
              else
              {
                //按刀具分组
                List<Dictionary<CAMObject, List<CAMObject>>> selotdicarr = new List<Dictionary<CAMObject, List<CAMObject>>>();
                // Consecutive operations with the same tool form one run, and each run is a
                // one-entry dictionary kept in order. Example: tools A, A, B, A give three runs: A
                // with two operations, B with one, and A with one. A appears twice because runs
                // split at each change of tool and are never merged.
                CAMObject lastTool = null;
                foreach (ToolOper toolOper in toolOpers)
                {
                  if (lastTool == null)
                  {
                    Dictionary<CAMObject, List<CAMObject>> selotdic = new Dictionary<CAMObject, List<CAMObject>>();
                    lastTool = toolOper.TOOL;
                    selotdic.Add(toolOper.TOOL, new List<CAMObject>() { toolOper.Oper });
                    selotdicarr.Add(selotdic);
                  }
                  else if (lastTool == toolOper.TOOL)
                  {
                    // The current run is always the last dictionary in the list, and its single
                    // key is lastTool.
                    selotdicarr[selotdicarr.Count - 1][toolOper.TOOL].Add(toolOper.Oper);
                  }
                  else
                  {
                    Dictionary<CAMObject, List<CAMObject>> selotdic = new Dictionary<CAMObject, List<CAMObject>>();
                    selotdic.Add(toolOper.TOOL, new List<CAMObject>() { toolOper.Oper });
                    lastTool = toolOper.TOOL;
                    selotdicarr.Add(selotdic);
                  }
                }
                foreach (Dictionary<CAMObject, List<CAMObject>> selotdic in selotdicarr)
                {
                  // Each dictionary holds exactly one tool, so First() gives that tool and its
                  // operations.
                  KeyValuePair<CAMObject, List<CAMObject>> toolEntry = selotdic.First();
                  CAMObject[] toolOpersArray = toolEntry.Value.ToArray();
                  if (CheckToggle.Value)
                  {
                    passed = CheckNcOper(toolOpersArray, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  else
                  {
                    passed = CycNcOper(toolOpersArray, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  if (!passed)
                  {
                    return 1;
                  }
                  passed = CheckNcOpertools(toolOpersArray);
                  if (!passed)
                  {
                    return 1;
                  }
                  OperationGroup lo = default(OperationGroup);
                  lo.group = null;
                  lo.opers = toolOpersArray;
                  lo.tool = (Tool)toolEntry.Key;
                  lo.toolnumber = toolnumber;
                  lo.cutcomnum = cutcomnum;
                  lo.speed = speed;
                  lo.feed = feed;
                  lo.minz = minz;
                  lo.PlungeSpeed = plungeSpeed;
                  lo.FeedSpeed = feedSpeed;
                  lo.time = time;
                  lo.methodname = methodname;
                  lo.cutcom = cutcom;
                  lo.opernote = opernote;
                  lo.feanum = feanum;
                  lo.cujin = cujin;
                  otherdata.Add(lo);
                }
              }
              // The key group is posted once for all of these rows, whichever row mode was used.
              exportGroups.Add(keygroup);
            }
          }

          // When there is nothing to post, the apply stops with 1. This happens for a group with
          // no subgroups and no operations, or in split mode when no subgroup holds operations.
          if (exportGroups.Count == 0)
          {
            ShowMessageBox(GetMessageBox(nxUi), LookupString(7764), NXMessageBox.DialogType.Error, LookupString(7838));
            return 1;
          }

          //导出刀轨
          if (ExportToggle.Value)
          {
            // Everything from here runs only when ExportToggle is set. Without it, the rows are
            // still stored for this orientation.
            string postPath = GetPostNcPath();
            // An empty post path stops the apply before any file is written.
            if (IsNullOrEmptyString(postPath))
            {
              ((NXMessageBox)GetMessageBox(nxUi)).Show((string)LookupString(7764), NXMessageBox.DialogType.Error, string.Concat((string)LookupString(7850), postPath));
              return 1;
            }
            // In this branch, when GetCamObjectCount reports more than one export group, the whole
            // key group is also posted to its own file, in addition to the per-group files.
            if (GetCamObjectCount(exportGroups) > 1)
            {
              // The combined path follows the same pattern as the per-group files below, using the
              // key group's name.
              string allPath = string.Concat(new string[] { postPath, (string)LookupString(996), keygroup.Name, (string)LookupString(7884), (string)GetStringBlockValue(ExtensionText) });
              // Ball-center output is switched off before each PostprocessWithSettings call.
              SetOutputBallCenter(GetCamSetup(workPart), false);
              CAMObject[] allObjects = new CAMObject[] { keygroup };
              PostprocessWithSettings(GetCamSetup(workPart), allObjects, postName, allPath, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
            }
            List<string> postFiles = new List<string>();
            // Each export group is posted to a path built from postPath, two looked-up strings,
            // the group's name and the ExtensionText value. The paths are kept in postFiles for
            // the repeat, join and copy steps.
            foreach (CAMObject exportGroup in exportGroups)
            {
              string postFile = (string)ConcatStringArray(new string[] { postPath, (string)LookupString(996), (string)GetObjectName(exportGroup), (string)LookupString(7884), (string)GetStringBlockValue(ExtensionText) });
              postFiles.Add(postFile);
              SetOutputBallCenter(workPart.CAMSetup, false);
              CAMObject[] exportObjects = new CAMObject[] { exportGroup };
              PostprocessWithSettings(GetCamSetup(workPart), exportObjects, postName, postFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
              // With EchoNcToggle set, a heading is printed and then every line of the file just
              // written, read with the default encoding.
              if (EchoNcToggle.Value)
              {
                Print((string)ConcatStringArray(new string[] { (string)LookupString(7890), exportGroup.Name, (string)LookupString(7884), ExtensionText.Value, (string)LookupString(7896) }));
                using (StreamReader reader = new StreamReader(postFile, (Encoding)GetDefaultEncoding()))
                {
                  string line;
                  while ((line = (string)ReadLineFrom(reader)) != null)
                  {
                    Print(line);
                  }
                }
              }
            }

            // joinedFile stays empty unless the join below runs. The copy step uses it to choose
            // between the joined file and the separate files.
            string joinedFile = "";
            // RepeatToggle turns on the repeat step for each posted file, which uses start and end
            // strings, a count and a format type.
            if (RepeatToggle.Value)
            {
              string startNc = (string)GetStringBlockValue(StartNcText);
              string endNc = (string)GetStringBlockValue(EndNcText);
              int count = GetIntegerBlockValue(CountBlock);
              string format = (string)GetEnumerationValue(FormatMode);
              // formatType is 0 unless FormatMode matches one of two looked-up strings, which give
              // 1 and 2.
              int formatType = 0;
              int transferResult = 0;
              if (AreStringsEqual(format, LookupString(7902)))
              {
                formatType = 1;
              }
              else if (format == (string)LookupString(7916))
              {
                formatType = 2;
              }
              // A count of 1 or less stops the apply with 1, even though the files above have
              // already been posted.
              if (count <= 1)
              {
                ((NXMessageBox)GetMessageBox(nxUi)).Show((string)LookupString(7932), NXMessageBox.DialogType.Error, (string)LookupString(7946));
                return 1;
              }
              // transferResult keeps the value from the last file handled. A result of 1 stops the
              // loop, so the later files are left untouched. With no files, transferResult stays
              // 0.
              foreach (string postFile in postFiles)
              {
                transferResult = ChuanChengXu(postFile, startNc, endNc, count, formatType);
                if (transferResult == 1)
                {
                  break;
                }
              }
              // The files are joined into joinedFile, under the key group's name, only when the
              // last result is 0 and ncArea is set. A nonzero result shows an error but does not
              // stop the apply.
              if (transferResult == 0)
              {
                if (ncArea)
                {
                  joinedFile = LianChengXu((string)GetObjectName(keygroup), postFiles.ToArray(), startNc, endNc);
                }
              }
              else
              {
                ((NXMessageBox)GetMessageBox(nxUi)).Show((string)LookupString(7962), NXMessageBox.DialogType.Error, (string)LookupString(7932));
              }
            }

            // The part is saved before any copy, whichever destination is used.
            if (GetToggleValue(CopyToFolderToggle))
            {
              string outputDir = (string)GetFolderPath(OutputFolder);
              SavePart(workPart, BasePart.SaveComponents.False, BasePart.CloseAfterSave.False);
              // For an outputDir that IsUdrive accepts, the files go straight into outputDir and
              // the part file is not copied. Otherwise they go into a subfolder named after the
              // part.
              if (IsUdrive(outputDir))
              {
                if (AreStringsNotEqual(joinedFile, ""))
                {
                  CopyFolder(joinedFile, outputDir, (string)LookupString(986));
                }
                else
                {
                  foreach (string postFile in postFiles)
                  {
                    CopyFolder(postFile, outputDir, (string)LookupString(986));
                  }
                }
              }
              else if (Directory.Exists(outputDir) || IsUrlReachable(outputDir))
              {
                string partDir = (string)ConcatThreeStrings(outputDir, LookupString(996), workPart.Name);
                // CopyPartToggle adds the part file itself, located through GetFullPath.
                if (GetToggleValue(CopyPartToggle))
                {
                  CopyFolder((string)GetFullPath(workPart), partDir, (string)LookupString(986));
                }
                // When a joined file exists, only that file is copied and not the separate files
                // it was built from.
                if (AreStringsNotEqual(joinedFile, ""))
                {
                  CopyFolder(joinedFile, partDir, (string)LookupString(986));
                }
                else
                {
                  foreach (string postFile in postFiles)
                  {
                    CopyFolder(postFile, partDir, (string)LookupString(986));
                  }
                }
              }
              else
              {
                // An unreachable folder shows an error but does not stop the apply, and the rows
                // are still stored below.
                ShowMessageBox(GetMessageBox(nxUi), LookupString(7978), NXMessageBox.DialogType.Error, LookupString(7988));
              }
            }
          }
          // The rows are appended to the list that the first index of this orientation created, so
          // one orientation can gather rows from several groups.
          seeldic[mcss[i]].AddRange(otherdata);
        }
        else
        {
          // seldata becomes the new list for mcss[i] once this group is done. It is stored even
          // when ExportToggle is off.
          List<OperationGroup> seldata = new List<OperationGroup>();
          KeyValuePair<NCGroup, NCGroup[]> groupPair = selgroupdic.ElementAt(i);
          keygroup = groupPair.Key;
          togg08value = GetToggleValue(SetupSheetToggle);
          if (GetToggleValue(CheckToggle) && !CheckNcName(groupPair.Value))
          {
            // This branch repeats the one above for a coordinate system that is met for the first
            // time. The differences are that rows are added with seeldic.Add, and that the
            // combined file is posted only when CombinedFileToggle is shown and set.
            if (nxUi.NXMessageBox.Show((string)LookupString(4882), NXMessageBox.DialogType.Question, (string)LookupString(7702)) == 2)
            {
              passed = false;
            }
          }
          // A false passed skips this index here too. The orientation is then not added to
          // seellist, so a later index with the same orientation creates the list instead of
          // appending to it.
          if (!passed)
          {
            ((NXMessageBox)GetMessageBox(nxUi)).Show((string)LookupString(7962), NXMessageBox.DialogType.Error, (string)LookupString(8006));
            continue;
          }

          bool ncArea = false;
          if (IsBlockEnabled(GroupOutputToggle) && GetToggleValue(RepeatToggle))
          {
            ncArea = GetToggleValue(GroupOutputToggle);
          }
          string postName;
          if (IsBlockEnabled(OutputList))
          {
            postName = OutputList.SelectedItemString;
          }
          else
          {
            postName = (string)((object[])GetListBoxItems(OutputList))[0];
          }
          List<CAMObject> exportGroups = new List<CAMObject>();
          bool setValue;
          string setString;
          GetSetValue(bookmarksPath, (string)LookupString(7724), out setValue, out setString);

          // From here the checks and rows follow the first branch step by step; only the row list
          // and a few call forms differ.
          if (groupPair.Value.Length != 0)
          {
            seldata.Add(new OperationGroup { group = keygroup });
            int countedOpers = 0;
            foreach (NCGroup subGroup in groupPair.Value)
            {
              CAMObject[] opers;
              CAMObject[] otherObjects;
              CycNcMembers(subGroup, out opers, out otherObjects);
              if (opers.Length != 0 && otherObjects.Length != 0)
              {
                passed = false;
                ShowMessageBox(GetMessageBox(nxUi), LookupString(5628), NXMessageBox.DialogType.Error, ConcatStrings(LookupString(7742), GetObjectName(subGroup)));
                return 1;
              }
              Tool[] tools;
              CycTools(subGroup, out tools);
              passed = CheckNcOpertools(opers);
              if (!passed)
              {
                return 1;
              }
              foreach (Tool tool in tools)
              {
                if (!tool.Equals(tools[0]))
                {
                  ((NXMessageBox)GetMessageBox(nxUi)).Show((string)LookupString(7764), NXMessageBox.DialogType.Error, string.Concat((string)LookupString(7778), (string)GetObjectName(subGroup)));
                  return 1;
                }
              }

              if (setValue && AreStringsEqual(setString, LookupString(6760)))
              {
                for (int d = 0; d < opers.Length; d++)
                {
                  CAMObject[] oneOper = new CAMObject[] { opers[d] };
                  if (GetToggleValue(CheckToggle))
                  {
                    passed = CheckNcOper(oneOper, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  else
                  {
                    passed = CycNcOper(oneOper, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  if (!passed)
                  {
                    return 1;
                  }
                  // As above, this adds 1 on each per-operation iteration.
                  countedOpers += oneOper.Length;
                  OperationGroup pk = default(OperationGroup);
                  if (d == 0)
                  {
                    pk.group = subGroup;
                  }
                  pk.opers = oneOper;
                  pk.speed = speed;
                  pk.feed = feed;
                  pk.minz = minz;
                  pk.PlungeSpeed = plungeSpeed;
                  pk.FeedSpeed = feedSpeed;
                  pk.time = time;
                  pk.methodname = methodname;
                  pk.cutcom = cutcom;
                  pk.opernote = opernote;
                  pk.feanum = feanum;
                  pk.cujin = cujin;
                  if (tools.Length != 0)
                  {
                    pk.tool = tools[0];
                    pk.toolnumber = toolnumber;
                    pk.cutcomnum = cutcomnum;
                  }
                  seldata.Add(pk);
                }
              }
              else
              {
                if (GetToggleValue(CheckToggle))
                {
                  passed = CheckNcOper(opers, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                }
                else
                {
                  passed = CycNcOper(opers, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                }
                if (!passed)
                {
                  return 1;
                }
                countedOpers += opers.Length;
                OperationGroup vs = default(OperationGroup);
                vs.group = subGroup;
                vs.opers = opers;
                vs.speed = speed;
                vs.feed = feed;
                vs.minz = minz;
                vs.PlungeSpeed = plungeSpeed;
                vs.FeedSpeed = feedSpeed;
                vs.time = time;
                vs.methodname = methodname;
                vs.cutcom = cutcom;
                vs.opernote = opernote;
                vs.feanum = feanum;
                vs.cujin = cujin;
                if (tools.Length != 0)
                {
                  vs.tool = tools[0];
                  vs.toolnumber = toolnumber;
                  vs.cutcomnum = cutcomnum;
                }
                if (vs.opers.Length != 0)
                {
                  seldata.Add(vs);
                }
              }
              if ((GetToggleValue(SplitGroupsToggle) | ncArea) && HaveOper(subGroup))
              {
                exportGroups.Add(subGroup);
              }
            }
            CAMObject[] allOpers;
            CycNcOpers(keygroup, out allOpers);
            if (GetToggleValue(CheckToggle) && countedOpers < allOpers.Length)
            {
              ShowMessageBox(GetMessageBox(nxUi), LookupString(5628), NXMessageBox.DialogType.Error, LookupString(7810));
              return 1;
            }
            if (!(GetToggleValue(SplitGroupsToggle) | ncArea) && allOpers.Length != 0)
            {
              exportGroups.Add(keygroup);
            }
          }
          else
          {
            seldata.Add(new OperationGroup { group = keygroup });
            CAMObject[] groupOpers;
            CycNcOpers(keygroup, out groupOpers);
            if (groupOpers.Length != 0)
            {
              List<ToolOper> toolOpers;
              CycToolsOper(keygroup, out toolOpers);
              // setString alone picks per-operation rows here as well.
              if (AreStringsEqual(setString, LookupString(6760)))
              {
                foreach (ToolOper toolOper in toolOpers)
                {
                  List<CAMObject> operList = new List<CAMObject>();
                  operList.Add(toolOper.Oper);
                  CAMObject[] oneOper = new CAMObject[] { toolOper.Oper };
                  if (GetToggleValue(CheckToggle))
                  {
                    passed = CheckNcOper(oneOper, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  else
                  {
                    passed = CycNcOper(oneOper, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  if (!passed)
                  {
                    return 1;
                  }
                  passed = CheckNcOpertools(operList.ToArray());
                  if (!passed)
                  {
                    return 1;
                  }
                  OperationGroup vj = default(OperationGroup);
                  // Each per-operation row here carries keygroup as its group, whereas the
                  // matching rows in the first branch leave group null.
                  vj.group = keygroup;
                  vj.opers = operList.ToArray();
                  vj.tool = (Tool)toolOper.TOOL;
                  vj.toolnumber = toolnumber;
                  vj.cutcomnum = cutcomnum;
                  vj.speed = speed;
                  vj.feed = feed;
                  vj.minz = minz;
                  vj.PlungeSpeed = plungeSpeed;
                  vj.FeedSpeed = feedSpeed;
                  vj.time = time;
                  vj.methodname = methodname;
                  vj.cutcom = cutcom;
                  vj.opernote = opernote;
                  vj.feanum = feanum;
                  vj.cujin = cujin;
                  seldata.Add(vj);
                }
              }
              else
              {
                //按刀具分组
                List<Dictionary<CAMObject, List<CAMObject>>> selotdicarr = new List<Dictionary<CAMObject, List<CAMObject>>>();
                // Runs are formed as in the first branch, splitting at each change of tool in list
                // order.
                CAMObject lastTool = null;
                foreach (ToolOper toolOper in toolOpers)
                {
                  if (lastTool == null)
                  {
                    Dictionary<CAMObject, List<CAMObject>> selotdic = new Dictionary<CAMObject, List<CAMObject>>();
                    lastTool = toolOper.TOOL;
                    selotdic.Add(toolOper.TOOL, new List<CAMObject>() { toolOper.Oper });
                    selotdicarr.Add(selotdic);
                  }
                  else if (lastTool == toolOper.TOOL)
                  {
                    selotdicarr[selotdicarr.Count - 1][toolOper.TOOL].Add(toolOper.Oper);
                  }
                  else
                  {
                    Dictionary<CAMObject, List<CAMObject>> selotdic = new Dictionary<CAMObject, List<CAMObject>>();
                    selotdic.Add(toolOper.TOOL, new List<CAMObject>() { toolOper.Oper });
                    lastTool = toolOper.TOOL;
                    selotdicarr.Add(selotdic);
                  }
                }
                foreach (Dictionary<CAMObject, List<CAMObject>> selotdic in selotdicarr)
                {
                  KeyValuePair<CAMObject, List<CAMObject>> toolEntry = selotdic.First();
                  CAMObject[] toolOpersArray = toolEntry.Value.ToArray();
                  if (CheckToggle.Value)
                  {
                    passed = CheckNcOper(toolOpersArray, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  else
                  {
                    passed = CycNcOper(toolOpersArray, 0, out speed, out feed, out minz, out plungeSpeed, out feedSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                  }
                  if (!passed)
                  {
                    return 1;
                  }
                  passed = CheckNcOpertools(toolOpersArray);
                  if (!passed)
                  {
                    return 1;
                  }
                  OperationGroup sp = default(OperationGroup);
                  sp.group = null;
                  sp.opers = toolOpersArray;
                  sp.tool = (Tool)toolEntry.Key;
                  sp.toolnumber = toolnumber;
                  sp.cutcomnum = cutcomnum;
                  sp.speed = speed;
                  sp.feed = feed;
                  sp.minz = minz;
                  sp.PlungeSpeed = plungeSpeed;
                  sp.FeedSpeed = feedSpeed;
                  sp.time = time;
                  sp.methodname = methodname;
                  sp.cutcom = cutcom;
                  sp.opernote = opernote;
                  sp.feanum = feanum;
                  sp.cujin = cujin;
                  seldata.Add(sp);
                }
              }
              exportGroups.Add(keygroup);
            }
          }

          if (GetCamObjectCount(exportGroups) == 0)
          {
            ShowMessageBox(GetMessageBox(nxUi), LookupString(7764), NXMessageBox.DialogType.Error, LookupString(7838));
            return 1;
          }

          //导出刀轨
          if (ExportToggle.Value)
          {
            string postPath = GetPostNcPath();
            if (IsNullOrEmptyString(postPath))
            {
              nxUi.NXMessageBox.Show((string)LookupString(7764), NXMessageBox.DialogType.Error, (string)ConcatStrings(LookupString(7850), postPath));
              return 1;
            }
            // outputAll needs more than one export group and a shown CombinedFileToggle. With a
            // single export group the toggle is not read at all.
            bool outputAll = false;
            if (exportGroups.Count > 1 && CombinedFileToggle.Show)
            {
              outputAll = CombinedFileToggle.Value;
            }
            if (outputAll)
            {
              // The combined file is named after keygroup, so it sits in postPath beside the
              // per-group files.
              string allPath = (string)ConcatStringArray(new string[] { postPath, (string)LookupString(996), keygroup.Name, (string)LookupString(7884), (string)GetStringBlockValue(ExtensionText) });
              ((CAMSetup)GetCamSetup(workPart)).OutputBallCenter = false;
              CAMObject[] allObjects = new CAMObject[] { keygroup };
              PostprocessWithSettings(workPart.CAMSetup, allObjects, postName, allPath, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
            }
            List<string> postFiles = new List<string>();
            foreach (CAMObject exportGroup in exportGroups)
            {
              string postFile = string.Concat(new string[] { postPath, (string)LookupString(996), (string)GetObjectName(exportGroup), (string)LookupString(7884), (string)GetStringBlockValue(ExtensionText) });
              postFiles.Add(postFile);
              SetOutputBallCenter(GetCamSetup(workPart), false);
              CAMObject[] exportObjects = new CAMObject[] { exportGroup };
              ((CAMSetup)GetCamSetup(workPart)).PostprocessWithSetting(exportObjects, postName, postFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);
              if (GetToggleValue(EchoNcToggle))
              {
                Print(string.Concat(new string[] { (string)LookupString(7890), (string)GetObjectName(exportGroup), (string)LookupString(7884), ExtensionText.Value, (string)LookupString(7896) }));
                using (StreamReader reader = new StreamReader(postFile, (Encoding)GetDefaultEncoding()))
                {
                  string line;
                  while ((line = (string)ReadLineFrom(reader)) != null)
                  {
                    Print(line);
                  }
                }
              }
            }

            string joinedFile = "";
            if (RepeatToggle.Value)
            {
              string startNc = (string)GetStringBlockValue(StartNcText);
              string endNc = EndNcText.Value;
              int count = CountBlock.Value;
              string format = FormatMode.ValueAsString;
              int formatType = 0;
              int transferResult = 0;
              if (AreStringsEqual(format, LookupString(7902)))
              {
                formatType = 1;
              }
              else if (format == (string)LookupString(7916))
              {
                formatType = 2;
              }
              if (count <= 1)
              {
                ShowMessageBox(GetMessageBox(nxUi), LookupString(7932), NXMessageBox.DialogType.Error, LookupString(7946));
                return 1;
              }
              foreach (string postFile in postFiles)
              {
                transferResult = ChuanChengXu(postFile, startNc, endNc, count, formatType);
                if (transferResult == 1)
                {
                  break;
                }
              }
              if (transferResult == 0)
              {
                if (ncArea)
                {
                  joinedFile = LianChengXu((string)GetObjectName(keygroup), (string[])ToStringArray(postFiles), startNc, endNc);
                }
              }
              else
              {
                ShowMessageBox(GetMessageBox(nxUi), LookupString(7962), NXMessageBox.DialogType.Error, LookupString(7932));
              }
            }

            if (CopyToFolderToggle.Value)
            {
              string outputDir = (string)GetFolderPath(OutputFolder);
              SavePart(workPart, BasePart.SaveComponents.False, BasePart.CloseAfterSave.False);
              if (IsUdrive(outputDir))
              {
                if (AreStringsNotEqual(joinedFile, ""))
                {
                  CopyFolder(joinedFile, outputDir, (string)LookupString(986));
                }
                else
                {
                  foreach (string postFile in postFiles)
                  {
                    CopyFolder(postFile, outputDir, (string)LookupString(986));
                  }
                }
              }
              else if (DirectoryExists(outputDir) || IsUrlReachable(outputDir))
              {
                // The part's name comes through GetObjectName here, where the first branch reads
                // workPart.Name.
                string partDir = (string)ConcatThreeStrings(outputDir, LookupString(996), GetObjectName(workPart));
                if (GetToggleValue(CopyPartToggle))
                {
                  CopyFolder((string)GetFullPath(workPart), partDir, (string)LookupString(986));
                }
                if (AreStringsNotEqual(joinedFile, ""))
                {
                  CopyFolder(joinedFile, partDir, (string)LookupString(986));
                }
                else
                {
                  foreach (string postFile in postFiles)
                  {
                    CopyFolder(postFile, partDir, (string)LookupString(986));
                  }
                }
              }
              else
              {
                ShowMessageBox(nxUi.NXMessageBox, LookupString(7978), NXMessageBox.DialogType.Error, LookupString(7988));
              }
            }
          }
          // The new list is stored under mcss[i] and the orientation is marked as seen, so later
          // indices with the same orientation take the appending branch.
          seeldic.Add(mcss[i], seldata);
          seellist.Add(mcss[i]);
        }
      }

      // After all groups, apply is called once with an Ioforstrings holding style, but only when
      // SetupSheetToggle is set. It runs even if some groups were skipped.
      if (GetToggleValue(SetupSheetToggle))
      {
        Ioforstrings io = default(Ioforstrings);
        io.style = style;
        apply(io);
      }
    }
    catch (Exception ex)
    {
      // Any exception inside the loop, such as a failed cast or file read, ends the whole apply
      // here with result 1 and shows the exception text. Rows already stored in seeldic are kept.
      result = 1;
      ShowMessageBox(nxUi.NXMessageBox, LookupString(8006), NXMessageBox.DialogType.Error, ex.ToString());
    }
    return result;
  }
}
