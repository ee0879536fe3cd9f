/*
 * Runs the dialog's apply step for the first selected CAM group. It validates the group's
 * operations, moves the work coordinate system to the machining orientation they use, and fills
 * ghseelgroups with GroupInfo records that describe each program. It then posts one or more CAM
 * objects with the chosen postprocessor into files under GetPostNcPath. Depending on the dialog
 * toggles, it can echo those files with Print, pass them through ChuanChengXu and LianChengXu, and
 * copy the results to a chosen folder. Failures show a message box and return 1, and an exception
 * is caught and reported the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Features;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Returns 1 on a validation failure, a posting-setup failure or an exception, and 0 otherwise.
    /// A 0 is also returned when the user cancels at the name check or when a later toggle ends the
    /// run early. The only 0 returned without setting mydone is the one for an empty selection.
    /// </summary>
    public int apply_cb()
    {
        // Cleared first so that records from an earlier apply never mix with this run; it is
        // refilled below in program order.
        ghseelgroups.Clear();

        try
        {
            // Only the first selected object is used. With nothing selected the method falls
            // through to return 0 without touching the part.
            if (GetTaggedObjectCount(selobjs) > 0)
            {
                fistselecedObj = (CAMObject)selobjs[0];
                togg08value = replaceExisting.Value;

                CAMObject[] opers, subgroups;
                // The opers and subgroups of the selected group drive everything below. If
                // subgroups exist there is one program per child group; if none exist there is one
                // record per operation of the selected group itself.
                CycNcMembers(fistselecedObj, out opers, out subgroups);
                passed = true;

                if (includeToggle.Value && !CheckNcName(subgroups))
                {
                    // Subgroup names are checked only when includeToggle is on. If the check fails
                    // the user is asked, and a reply of 2 sets passed to false, which leads to the
                    // error message and a return of 0 below.
                    int answer = nxUi.NXMessageBox.Show((string)GetResourceString(8094), NXMessageBox.DialogType.Question, (string)GetResourceString(7702));
                    if (answer == 2)
                    {
                        passed = false;
                    }
                }

                OrientGeometry orientGeometry = null;
                if (passed)
                {
                    // The WCS and coordinate systems below are only changed when Getmcs succeeds.
                    passed = Getmcs(opers, out orientGeometry);
                }

                if (passed)
                {
                    // This snapshot is taken before the WCS moves and before datum coordinate
                    // systems are blanked. The cleanup loop below walks this array, not the live
                    // collection.
                    CoordinateSystem[] coordinateSystems = WorkPart.CoordinateSystems.ToArray();
                    List<CoordinateSystem> csysToDelete = new List<CoordinateSystem>();

                    // The builder is used only to read the MCS of orientGeometry. The WCS is set
                    // to that origin and orientation, and the builder is destroyed straight
                    // afterwards without being committed.
                    MillOrientGeomBuilder orientBuilder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(orientGeometry);
                    CartesianCoordinateSystem mcs = orientBuilder.Mcs;
                    Matrix3x3 matrix = mcs.Orientation.Element;
                    WorkPart.WCS.SetOriginAndMatrix(mcs.Origin, matrix);
                    orientBuilder.Destroy();

                    Feature[] features = WorkPart.Features.ToArray();
                    foreach (Feature feature in features)
                    {
                        // Each feature whose type equals this resource string has its coordinate
                        // system hidden through a datum csys builder.
                        if (feature.FeatureType == (string)GetResourceString(7678))
                        {
                            DatumCsysBuilder datumBuilder = WorkPart.Features.CreateDatumCsysBuilder(feature);
                            CartesianCoordinateSystem datumCsys = datumBuilder.Csys;
                            datumCsys.Blank();
                        }
                    }

                    // Each snapshot coordinate system that is still visible is either queued for
                    // deletion, when its JournalIdentifier matches the resource pattern, or
                    // blanked. The matching ones are removed and the rest stay in the part but
                    // hidden.
                    foreach (CoordinateSystem csys in coordinateSystems)
                    {
                        if (!csys.IsBlanked)
                        {
                            if (Regex.IsMatch(csys.JournalIdentifier, (string)GetResourceString(11228)))
                            {
                                csysToDelete.Add(csys);
                            }
                            else
                            {
                                csys.Blank();
                            }
                        }
                    }

                    // Deletion is queued on the update manager rather than done inside the loop.
                    // Save then stores the WCS, which has already been moved to the MCS.
                    nxSession.UpdateManager.AddObjectsToDeleteList(csysToDelete.ToArray());
                    WorkPart.WCS.Save();
                }

                // Reached when the name check was declined or Getmcs failed. The run is marked
                // done and returns 0 even though nothing is posted.
                if (!passed)
                {
                    nxUi.NXMessageBox.Show((string)GetResourceString(7962), NXMessageBox.DialogType.Error, (string)GetResourceString(8006));
                    mydone = true;
                    return 0;
                }

                // mergePrograms is true only when reverseToggle is enabled, addFooterToggle is on,
                // and reverseToggle itself is checked. It later makes each child group post to its
                // own file and lets LianChengXu join those files.
                bool mergePrograms = false;
                if (IsBlockEnabled(reverseToggle) && addFooterToggle.Value)
                {
                    mergePrograms = reverseToggle.Value;
                }

                string postName;
                // When listBox is disabled, the first listed postprocessor is used. An empty list
                // would throw here and land in the catch block.
                if (IsBlockEnabled(listBox))
                {
                    postName = listBox.SelectedItemString;
                }
                else
                {
                    postName = listBox.GetListItems()[0];
                }

                List<CAMObject> postObjects = new List<CAMObject>();

                if (subgroups.Length != 0)
                {
                    // Subgroup path: the first record is a header that carries only the selected
                    // group, and the records for each child group follow it.
                    GroupInfo groupHeader = new GroupInfo();
                    groupHeader.group = fistselecedObj;
                    ghseelgroups.Add(groupHeader);

                    int countedOpers = 0;
                    bool configured;
                    string configValue;
                    // This setting, read from ConfigPath, chooses for every child between one
                    // record per operation and one record for the whole child.
                    GetSetValue(ConfigPath, (string)GetResourceString(7724), out configured, out configValue);

                    foreach (CAMObject child in subgroups)
                    {
                        CAMObject[] childOpers, childGroups;
                        CycNcMembers(child, out childOpers, out childGroups);

                        // A child may hold operations or further groups but not both. A child with
                        // both aborts the whole run.
                        if (childOpers.Length != 0 && childGroups.Length != 0)
                        {
                            passed = false;
                            nxUi.NXMessageBox.Show((string)GetResourceString(5628), NXMessageBox.DialogType.Error, (string)GetResourceString(7742) + child.Name);
                            return 1;
                        }

                        Tool[] tools;
                        // CheckNcOpertools supplies the tool number stored on this child's
                        // records. Every tool found under the child must equal the first one, so a
                        // child that uses two different tools is rejected.
                        CycTools(child, out tools);
                        int toolNumber;
                        passed = CheckNcOpertools(childOpers, out toolNumber);
                        if (!passed)
                        {
                            return 1;
                        }

                        foreach (Tool tool in tools)
                        {
                            if (!tool.Equals(tools[0]))
                            {
                                nxUi.NXMessageBox.Show((string)GetResourceString(7764), NXMessageBox.DialogType.Error, (string)GetResourceString(7778) + child.Name);
                                return 1;
                            }
                        }

                        // Per-operation mode: each operation is checked on its own, with
                        // CheckNcOper when includeToggle is on and CycNcOper otherwise, and gets
                        // its own GroupInfo.
                        if (configured && configValue == (string)GetResourceString(6760))
                        {
                            int index = 0;
                            foreach (CAMObject oper in childOpers)
                            {
                                CAMObject[] single = new CAMObject[1];
                                single[0] = oper;

                                double speed, feed, time;
                                double? minZ, plungeSpeed, finishSpeed;
                                string methodName, operNote, cujin;
                                bool cutcom;
                                int feaNum;
                                if (includeToggle.Value)
                                {
                                    passed = CheckNcOper(single, 0, out speed, out feed, out minZ, out plungeSpeed, out finishSpeed, out time, out methodName, out cutcom, out operNote, out feaNum, out cujin);
                                }
                                else
                                {
                                    passed = CycNcOper(single, 0, out speed, out feed, out minZ, out plungeSpeed, out finishSpeed, out time, out methodName, out cutcom, out operNote, out feaNum, out cujin);
                                }
                                if (!passed)
                                {
                                    return 1;
                                }

                                // One is added per operation here, so countedOpers grows by n
                                // for a child with n operations.
                                countedOpers += 1;

                                GroupInfo info = new GroupInfo();
                                // Only the first record of a child carries the group. Example: a
                                // child with three operations yields three records, the first with
                                // child as group and the other two with no group assigned.
                                if (index == 0)
                                {
                                    info.group = child;
                                }
                                info.opers = single;
                                info.speed = speed;
                                info.feed = feed;
                                info.MinZ = minZ;
                                info.PlungeSpeed = plungeSpeed;
                                info.FinishSpeed = finishSpeed;
                                info.time = time;
                                info.methodname = methodName;
                                info.cutcom = cutcom;
                                info.opernote = operNote;
                                info.feanum = feaNum;
                                info.cujin = cujin;
                                // When no tools were found, the tool and tool number fields are
                                // left unassigned.
                                if (tools.Length != 0)
                                {
                                    info.tool = tools[0];
                                    info.toolnumber = toolNumber;
                                }
                                ghseelgroups.Add(info);
                                index++;
                            }
                        }
                        else
                        {
                            // Whole-child mode: all of the child's operations are passed together
                            // with index 0, and one record holds them all. A child with no
                            // operations adds no record.
                            double speed, feed, time;
                            double? minZ, plungeSpeed, finishSpeed;
                            string methodName, operNote, cujin;
                            bool cutcom;
                            int feaNum;
                            if (includeToggle.Value)
                            {
                                passed = CheckNcOper(childOpers, 0, out speed, out feed, out minZ, out plungeSpeed, out finishSpeed, out time, out methodName, out cutcom, out operNote, out feaNum, out cujin);
                            }
                            else
                            {
                                passed = CycNcOper(childOpers, 0, out speed, out feed, out minZ, out plungeSpeed, out finishSpeed, out time, out methodName, out cutcom, out operNote, out feaNum, out cujin);
                            }
                            if (!passed)
                            {
                                return 1;
                            }

                            // Adds the same amount as the per-operation branch: the child's
                            // operation count.
                            countedOpers += childOpers.Length;

                            GroupInfo info = new GroupInfo();
                            info.group = child;
                            info.opers = childOpers;
                            info.speed = speed;
                            info.feed = feed;
                            info.MinZ = minZ;
                            info.PlungeSpeed = plungeSpeed;
                            info.FinishSpeed = finishSpeed;
                            info.time = time;
                            info.methodname = methodName;
                            info.cutcom = cutcom;
                            info.opernote = operNote;
                            info.feanum = feaNum;
                            info.cujin = cujin;
                            if (tools.Length != 0)
                            {
                                info.tool = tools[0];
                                info.toolnumber = toolNumber;
                            }
                            if (info.opers.Length != 0)
                            {
                                ghseelgroups.Add(info);
                            }
                        }

                        // With either flag set, each child for which HaveOper is true becomes a
                        // separate post object instead of the selected group being posted once.
                        if (sameAsToggle.Value | mergePrograms)
                        {
                            if (HaveOper(child))
                            {
                                postObjects.Add(child);
                            }
                        }
                    }

                    // Catches operations that no child covers. Example: opers.Length 5 with
                    // children holding 2 and 2 gives 4 < 5, and the run aborts.
                    if (countedOpers < opers.Length)
                    {
                        nxUi.NXMessageBox.Show((string)GetResourceString(5628), NXMessageBox.DialogType.Error, (string)GetResourceString(7810));
                        return 1;
                    }

                    // Otherwise the selected group is posted once as a whole, provided it has any
                    // operations.
                    if (!(sameAsToggle.Value | mergePrograms) && opers.Length != 0)
                    {
                        postObjects.Add(fistselecedObj);
                    }
                }
                else
                {
                    CycNcMembers(fistselecedObj, out _, out _);

                    // No-subgroup path: each operation from CycToolsOper becomes its own record,
                    // with the selected group as group and the tool paired with that operation.
                    // Each passes the same operation and tool-number checks as above, and the
                    // selected group is then posted once.
                    if (opers.Length != 0)
                    {
                        List<ToolOper> toolOpers;
                        CycToolsOper(fistselecedObj, out toolOpers);

                        foreach (ToolOper toolOper in toolOpers)
                        {
                            List<CAMObject> operList = new List<CAMObject>();
                            operList.Add(toolOper.Oper);
                            CAMObject[] single = new CAMObject[1];
                            single[0] = toolOper.Oper;

                            double speed, feed, time;
                            double? minZ, plungeSpeed, finishSpeed;
                            string methodName, operNote, cujin;
                            bool cutcom;
                            int feaNum;
                            if (includeToggle.Value)
                            {
                                passed = CheckNcOper(single, 0, out speed, out feed, out minZ, out plungeSpeed, out finishSpeed, out time, out methodName, out cutcom, out operNote, out feaNum, out cujin);
                            }
                            else
                            {
                                passed = CycNcOper(single, 0, out speed, out feed, out minZ, out plungeSpeed, out finishSpeed, out time, out methodName, out cutcom, out operNote, out feaNum, out cujin);
                            }
                            if (!passed)
                            {
                                return 1;
                            }

                            int toolNumber;
                            passed = CheckNcOpertools(operList.ToArray(), out toolNumber);
                            if (!passed)
                            {
                                return 1;
                            }

                            GroupInfo info = new GroupInfo();
                            info.group = fistselecedObj;
                            info.opers = operList.ToArray();
                            info.tool = (Tool)toolOper.TOOL;
                            info.toolnumber = toolNumber;
                            info.speed = speed;
                            info.feed = feed;
                            info.MinZ = minZ;
                            info.PlungeSpeed = plungeSpeed;
                            info.FinishSpeed = finishSpeed;
                            info.time = time;
                            info.methodname = methodName;
                            info.cutcom = cutcom;
                            info.opernote = operNote;
                            info.feanum = feaNum;
                            info.cujin = cujin;
                            ghseelgroups.Add(info);
                        }

                        postObjects.Add(fistselecedObj);
                    }
                }

                // This list is empty when no child had an operation, or when the selected group
                // had none, so there is nothing to post.
                if (postObjects.Count == 0)
                {
                    nxUi.NXMessageBox.Show((string)GetResourceString(7764), NXMessageBox.DialogType.Error, (string)GetResourceString(7838));
                    return 1;
                }

                // With includeCommentsToggle off, the run ends here. ghseelgroups and the
                // coordinate-system changes are kept, but no NC file is written.
                if (!includeCommentsToggle.Value)
                {
                    mydone = true;
                    return 0;
                }

                string postNcPath = GetPostNcPath();
                if (string.IsNullOrEmpty(postNcPath))
                {
                    nxUi.NXMessageBox.Show((string)GetResourceString(7764), NXMessageBox.DialogType.Error, (string)GetResourceString(7850) + postNcPath);
                    return 1;
                }

                List<string> outputFiles = new List<string>();
                foreach (CAMObject postObject in postObjects)
                {
                    // The output path is postNcPath, a separator resource, the object's name,
                    // another resource and the text of commentBlock. Two post objects with the
                    // same name would therefore write to the same file.
                    string outputFile = string.Concat(new string[] { postNcPath, (string)GetResourceString(996), postObject.Name, (string)GetResourceString(7884), commentBlock.Value });
                    outputFiles.Add(outputFile);
                    // Ball-centre output is switched off before every post. Units, warnings and
                    // tool review all follow the postprocessor's own settings.
                    WorkPart.CAMSetup.OutputBallCenter = false;

                    CAMObject[] postGroup = new CAMObject[1];
                    postGroup[0] = postObject;
                    WorkPart.CAMSetup.PostprocessWithSetting(postGroup, postName, outputFile, CAMSetup.OutputUnits.PostDefined, CAMSetup.PostprocessSettingsOutputWarning.PostDefined, CAMSetup.PostprocessSettingsReviewTool.PostDefined);

                    // A heading line is printed, followed by every line of the posted file, which
                    // is read back with the system default encoding.
                    if (addHeaderToggle.Value)
                    {
                        Print(string.Concat(new string[] { (string)GetResourceString(7890), postObject.Name, (string)GetResourceString(7884), commentBlock.Value, (string)GetResourceString(7896) }));
                        using (StreamReader reader = new StreamReader(outputFile, Encoding.Default))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                Print(line);
                            }
                        }
                    }
                }

                string mergedFile = "";
                if (addFooterToggle.Value)
                {
                    string filterName = filterNameBlock.Value;
                    string pathText = pathBlock.Value;
                    int count = countBlock.Value;
                    string mode = modeEnum.ValueAsString;
                    int modeIndex = 0;
                    int status = 0;

                    if (mode == (string)GetResourceString(7902))
                    {
                        modeIndex = 1;
                    }
                    else if (mode == (string)GetResourceString(7916))
                    {
                        modeIndex = 2;
                    }

                    // count must be above 1. This check runs after the files are already posted,
                    // so failing it leaves them on disk and returns 1.
                    if (count <= 1)
                    {
                        nxUi.NXMessageBox.Show((string)GetResourceString(7932), NXMessageBox.DialogType.Error, (string)GetResourceString(7946));
                        return 1;
                    }

                    // ChuanChengXu runs on each posted file in turn, and the loop stops at the
                    // first status of 1. Only the final status is tested afterwards, so a value
                    // other than 0 or 1 from an earlier file does not stop the run.
                    foreach (string file in outputFiles)
                    {
                        status = ChuanChengXu(file, filterName, pathText, count, modeIndex);
                        if (status == 1)
                        {
                            break;
                        }
                    }

                    if (status == 0)
                    {
                        // Merging happens only when the final status is 0 and mergePrograms is on.
                        // LianChengXu receives the selected group's name and all output files.
                        if (mergePrograms)
                        {
                            mergedFile = LianChengXu(fistselecedObj.Name, outputFiles.ToArray(), filterName, pathText);
                        }
                    }
                    else
                    {
                        // After this message the run does not return. It continues to the copy
                        // step with no merged file.
                        nxUi.NXMessageBox.Show((string)GetResourceString(7962), NXMessageBox.DialogType.Error, (string)GetResourceString(7932));
                    }
                }

                // The copy step runs only when includeSubfolders is on.
                if (!includeSubfolders.Value)
                {
                    mydone = true;
                    return 0;
                }

                string targetFolder = (string)GetFolderSelectionPath(folderSelector);
                // IsUdrive targets receive the files directly. Any other target gets them in a
                // subfolder named after the work part.
                if (IsUdrive(targetFolder))
                {
                    if (mergedFile != "")
                    {
                        CopyFolder(mergedFile, targetFolder, (string)GetResourceString(986));
                    }
                    else
                    {
                        foreach (string file in outputFiles)
                        {
                            CopyFolder(file, targetFolder, (string)GetResourceString(986));
                        }
                    }
                }
                else
                {
                    // A folder that does not exist is accepted only if InvokeHelperCheck returns
                    // true. Otherwise the run ends with a message but still returns 0.
                    if (!Directory.Exists(targetFolder) && !InvokeHelperCheck(targetFolder))
                    {
                        nxUi.NXMessageBox.Show((string)GetResourceString(7978), NXMessageBox.DialogType.Error, (string)GetResourceString(7988));
                        mydone = true;
                        return 0;
                    }

                    string partFolder = targetFolder + (string)GetResourceString(996) + WorkPart.Name;
                    // mergedFile stays empty unless LianChengXu ran and returned a path. When it
                    // holds a path, only the merged file is copied instead of the separate
                    // outputs.
                    if (mergedFile != "")
                    {
                        CopyFolder(mergedFile, partFolder, (string)GetResourceString(986));
                    }
                    else
                    {
                        foreach (string file in outputFiles)
                        {
                            CopyFolder(file, partFolder, (string)GetResourceString(986));
                        }
                    }
                }

                mydone = true;
            }
        }
        catch (Exception ex)
        {
            // The exception is reported with its full text and the method returns 1. Part changes
            // made earlier, such as the moved WCS or the blanked coordinate systems, are not
            // reverted here.
            nxUi.NXMessageBox.Show((string)GetResourceString(716), NXMessageBox.DialogType.Error, ex.ToString());
            return 1;
        }
        return 0;
    }
}
