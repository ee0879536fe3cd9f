/*
 * Gathers machining data for a set of NX CAM operations and checks each one before its values are
 * used, stopping with false at the first failed check. CheckNcOper walks every operation's
 * toolpath for its lowest Z and sums their times. It opens the operation builder that fits the
 * subtype to read feed, spindle speed, stock and cutter compensation. GetCutClass names a cut
 * class from name rules or stock, ConfirmDrillAxes asks the user about hole axes, and
 * CheckMaterialLimits checks speed and feed against configured limits via ReadLimits and
 * IsOutOfRange. The minimum Z and time cover all operations; most other outputs hold the last
 * operation's values.
 */
using System;
using System.Collections.Generic; //要用到List之用
using System.IO;
using System.Text.RegularExpressions;
using NXOpen; //操作NX的開發包

public partial class 后处理程式单FORNX1926
{
    #region 获取程式的NC加工方式
    /// <summary>
    /// 获取程式的NC加工方式
    /// </summary>
    public bool CheckNcOper(NXOpen.CAM.CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin, out int toolnumber, out int comnum)
    {
        // Passed by ref to every ConfirmDrillAxes call, so the count of axis confirmations runs
        // across all operations of one call.
        int confirmCount = 0;
        bool useNameRules = false;

        // minz starts at double.MaxValue so the first end point found lowers it; with no motion
        // and no system event in any path it is returned unchanged.
        minz = double.MaxValue;
        feedvalue = 0;
        speedvalue = 0;
        ps = 0;
        fs = 0;
        time = 0;
        methodname = "";
        cutcom = false;
        opernote = "";
        feanum = 0;
        cujin = "";
        toolnumber = 0;
        comnum = 0;

        // Tool and compensation numbers come only from the first object, so an empty array throws
        // here before any other check.
        UfSession.Param.AskIntValue(objs[0].Tag, 1038, out toolnumber);
        UfSession.Param.AskIntValue(objs[0].Tag, 1041, out comnum);

        bool ruleEnabled;
        string ruleMode;
        // Name rules are used only when the setting is enabled and its mode string equals the
        // expected value; otherwise GetCutClass goes straight to the subtype and stock rules.
        GetSetValue(ConfigKey, LookupString(7484), out ruleEnabled, out ruleMode);
        bool hasNameRules;
        List<string> nameKeys, nameClasses;
        GetSetValues(ConfigKey, LookupString(8456), out hasNameRules, out nameKeys, out nameClasses);
        if (ruleEnabled)
        {
            if (ruleMode == LookupString(8468)) useNameRules = true;
        }

        foreach (NXOpen.CAM.CAMObject selected in objs)
        {
            NXOpen.CAM.OrientGeometry[] mcsGroups;
            // Each operation must sit under a machine coordinate group; if none is found the whole
            // call fails naming the operation.
            CycMcs(selected, out mcsGroups);
            if (mcsGroups == null)
            {
                UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8962) + selected.Name);
                return false;
            }

            NXOpen.CAM.MillOrientGeomBuilder orientBuilder = CamSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcsGroups[0]);
            NXOpen.CartesianCoordinateSystem Wcs_csys = orientBuilder.Mcs;
            // The Z-axis elements of the MCS orientation are kept in cordinate, and
            // ConfirmDrillAxes compares hole axes against them.
            NXOpen.Matrix3x3 mcsOrientation = Wcs_csys.Orientation.Element;
            NXOpen.Vector3d cordinate = default(NXOpen.Vector3d);
            cordinate.X = mcsOrientation.Zx;
            cordinate.Y = mcsOrientation.Zy;
            cordinate.Z = mcsOrientation.Zz;
            // The builder is destroyed once the MCS has been read.
            orientBuilder.Destroy();

            NXOpen.CAM.Operation operation = selected as NXOpen.CAM.Operation;
            // Reassigned on every pass, so the caller gets the machine-tool parent of the last
            // operation.
            methodname = operation.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool).Name;
            bool timeFromCycle = false;
            NXOpen.CAM.Path toolpath = null;

            // Without a generated path there is nothing to scan, so the call fails.
            if (!operation.AskPathExists())
            {
                UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8490) + operation.Name);
                return false;
            }
            toolpath = operation.GetPath();

            NXOpen.CAM.ObjectNotes notes = workPart.CAMSetup.CreateObjectNotes(operation);
            // Only the first note line is kept, and an operation without notes leaves the value
            // from the previous operation.
            if (notes.Notes.GetText().Length != 0)
            {
                opernote = notes.Notes.GetText()[0];
            }

            // Walks the path events in order, keeping the lowest Z of linear, circular and helical
            // end points after XFpoint maps them with the values from Tan_MAT_To_ABS; start points
            // are not checked.
            NXOpen.CAM.PathEvent RapidEevent = toolpath.GetFirstEvent();
            double[] WC = Tan_MAT_To_ABS(Wcs_csys);
            while (true)
            {
                NXOpen.CAM.CamPathToolpathEventType RapidEevent_Type = toolpath.GetToolpathEventType(RapidEevent);
                if (RapidEevent_Type == NXOpen.CAM.CamPathToolpathEventType.Motion)
                {
                    NXOpen.CAM.CamPathMotionType m_Type;
                    NXOpen.CAM.CamPathMotionShapeType m_shapeType;
                    toolpath.IsToolpathEventAMotion(RapidEevent, out m_Type, out m_shapeType);

                    if (m_shapeType == NXOpen.CAM.CamPathMotionShapeType.Linear)
                    {
                        NXOpen.CAM.PathLinearMotion _lineaclass = toolpath.GetLinearMotion(RapidEevent);
                        NXOpen.Point3d toolEndpoint = XFpoint(_lineaclass.EndPoint, WC);

                        if (toolEndpoint.Z < minz)
                        {
                            minz = toolEndpoint.Z;
                        }
                    }
                    else if (m_shapeType == NXOpen.CAM.CamPathMotionShapeType.Circular)
                    {
                        NXOpen.CAM.PathCircularMotion _circleclass = toolpath.GetCircularMotion(RapidEevent);
                        NXOpen.Point3d toolEndpoint = XFpoint(_circleclass.EndPoint, WC);

                        if (toolEndpoint.Z < minz)
                        {
                            minz = toolEndpoint.Z;
                        }
                    }
                    else if (m_shapeType == NXOpen.CAM.CamPathMotionShapeType.Helical)
                    {
                        NXOpen.CAM.PathHelixMotion _helixclass = toolpath.GetHelixMotion(RapidEevent);
                        NXOpen.Point3d toolEndpoint = XFpoint(_helixclass.EndPoint, WC);

                        if (toolEndpoint.Z < minz)
                        {
                            minz = toolEndpoint.Z;
                        }
                    }
                }

                // At the first system event the operation is written out as a CLSF file, its Z
                // minimum is merged in, and the event walk stops.
                if (RapidEevent_Type == NXOpen.CAM.CamPathToolpathEventType.System)
                {
                    NXOpen.CAM.CAMObject[] clsfObjects = new NXOpen.CAM.CAMObject[1];
                    clsfObjects[0] = operation;
                    string clsfPath = ConfigFile;
                    if (!System.IO.Directory.Exists(clsfPath))
                    {
                        System.IO.Directory.CreateDirectory(clsfPath);
                    }
                    clsfPath += LookupString(8502);
                    // Opening with FileMode.Create and closing at once creates the file, or cuts
                    // an existing one to zero length, before OutputClsf writes to that path.
                    FileStream clsfStream = new FileStream(clsfPath, FileMode.Create, FileAccess.ReadWrite);
                    clsfStream.Close();
                    try
                    {
                        workPart.CAMSetup.OutputClsf(clsfObjects, LookupString(8524), clsfPath, NXOpen.CAM.CAMSetup.OutputUnits.Metric);
                    }
                    catch (Exception ex)
                    {
                        UserInterface.NXMessageBox.Show(LookupString(716), NXMessageBox.DialogType.Error, LookupString(8542) + operation.Name + ex);
                        return false;
                    }

                    // Both minima are combined, so the result is the lower of the path scan and
                    // the file scan.
                    double clsfMinZ = FindZminInClsf(clsfPath);
                    if (clsfMinZ < minz)
                    {
                        minz = clsfMinZ;
                    }
                    break;
                }

                if (toolpath.IsLastEvent(RapidEevent)) break;
                RapidEevent = RapidEevent.GetNext();
            }

            if (operation == null)
            {
                UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8950));
                return false;
            }

            NXOpen.CAM.OperationBuilder operBuilder;
            int operType;
            int subtype;
            // The builder type and subtype returned here pick the branch below.
            GetOperBuilder(operation, out operBuilder, out operType, out subtype);

            // A missing builder is allowed only for subtype 220; any other subtype fails.
            if (operBuilder == null)
            {
                if (subtype != 220)
                {
                    UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8934));
                    return false;
                }

                // This case has no stock values, so ps and fs are null, the cut class is fixed,
                // cutter compensation is off, and speed and feed come from a feeds builder. No
                // limit check runs on this path.
                ps = null;
                fs = null;
                cujin = LookupString(8926);
                cutcom = false;
                NXOpen.CAM.CAMObject[] feedObjects = new NXOpen.CAM.CAMObject[1];
                feedObjects[0] = operation;
                NXOpen.CAM.ObjectsFeedsBuilder _feedBuilder = workPart.CAMSetup.CreateFeedsBuilder(feedObjects);
                speedvalue = _feedBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                feedvalue = _feedBuilder.FeedsBuilder.FeedCutBuilder.Value;
                _feedBuilder.Destroy();
            }
            else
            {
                NXOpen.Vector3d[] checkpoint;
                // For subtype 3000 time comes from the hole data and not from the toolpath time
                // read further down.
                if (subtype == 3000)
                {
                    NXOpen.CAM.HoleMachiningBuilder _ZMachiningbuilder = (NXOpen.CAM.HoleMachiningBuilder)operBuilder;
                    feedvalue = _ZMachiningbuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = _ZMachiningbuilder.FeedsBuilder.SpindleRpmBuilder.Value;

                    double cycleparum1d = GetDrillFeaturelen(_ZMachiningbuilder);
                    double cycleparum2d = _ZMachiningbuilder.CycleTable.AxialStepover.DistanceBuilder.Value;
                    timeFromCycle = true;
                    ps = 0;
                    // The step count times 0.02 is added to the feed time; a step of 0 counts as
                    // 1. Example: length 30, step 5, feed 100 gives 30/100 + 30/5*0.02 = 0.3 +
                    // 0.12 = 0.42.
                    double stepTime = cycleparum1d / (cycleparum2d == 0d ? 1d : cycleparum2d) * 0.02;
                    time = time + (cycleparum1d / feedvalue + stepTime);

                    cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                    // Reads the feature axes and count, then asks about any axis that does not run
                    // opposite to the MCS Z axis; a refusal destroys the builder and fails.
                    GetDrillFeatureZz(_ZMachiningbuilder, out checkpoint, out feanum);
                    if (!ConfirmDrillAxes(checkpoint, cordinate, operation.Name, ref confirmCount))
                    {
                        _ZMachiningbuilder.Destroy();
                        return false;
                    }
                    _ZMachiningbuilder.Destroy();
                }
                else if (subtype == 2700)
                {
                    NXOpen.CAM.CylinderMillingBuilder _cylinderbuilder = (NXOpen.CAM.CylinderMillingBuilder)operBuilder;
                    feedvalue = _cylinderbuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = _cylinderbuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    ps = _cylinderbuilder.CuttingParameters.PartStock.Value;

                    cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                    if (_cylinderbuilder.NonCuttingBuilder.CutcomType != 0) cutcom = true;

                    // The same axis check as the hole branch, applied to the cylinder milling
                    // features.
                    GetDrillFeatureZz(_cylinderbuilder, out checkpoint, out feanum);
                    if (!ConfirmDrillAxes(checkpoint, cordinate, operation.Name, ref confirmCount))
                    {
                        _cylinderbuilder.Destroy();
                        return false;
                    }
                    _cylinderbuilder.Destroy();
                }
                else if (subtype == 1700)
                {
                    NXOpen.CAM.ThreadMillingBuilder _threadbuilder = operBuilder as NXOpen.CAM.ThreadMillingBuilder;
                    if (_threadbuilder.NonCuttingBuilder.CutcomType != 0) cutcom = true;
                    feedvalue = _threadbuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = _threadbuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    GetDrillFeatureZz(_threadbuilder, out checkpoint, out feanum);
                    ps = 0;

                    cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                    if (!ConfirmDrillAxes(checkpoint, cordinate, operation.Name, ref confirmCount))
                    {
                        _threadbuilder.Destroy();
                        return false;
                    }
                    _threadbuilder.Destroy();
                }
                else if (subtype == 800)
                {
                    // Only speed and feed are read here, through a separate feeds builder; part
                    // stock is fixed at 0 for the cut class.
                    ps = 0;
                    NXOpen.CAM.CAMObject[] feedObjects = new NXOpen.CAM.CAMObject[1];
                    feedObjects[0] = operation;

                    cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                    NXOpen.CAM.ObjectsFeedsBuilder _feedBuilder = CamSetup.CreateFeedsBuilder(feedObjects);
                    feedvalue = _feedBuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = _feedBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    operBuilder.Destroy();
                }
                else if (subtype == 261)
                {
                    // Subtype 261 is read through the volume-based builder when the cast works,
                    // else through the face milling builder; if both casts fail, the values from
                    // earlier steps stay as they were.
                    NXOpen.CAM.VolumeBased25DMillingOperationBuilder _volumebuilder = operBuilder as NXOpen.CAM.VolumeBased25DMillingOperationBuilder;
                    if (_volumebuilder != null)
                    {
                        if (_volumebuilder.NonCuttingBuilder.CutcomType != 0) cutcom = true;
                        ps = _volumebuilder.CutParameters.PartStock.Value;
                        fs = _volumebuilder.CutParameters.FloorStock.Value;

                        cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                        NXOpen.CAM.GeometrySet geometrySet = (NXOpen.CAM.GeometrySet)_volumebuilder.CutVolumeGeometry.GeometryList.FindItem(0);
                        NXOpen.TaggedObject[] geometryObjects = geometrySet.ScCollector.GetObjects();
                        double partStock = _volumebuilder.CutParameters.PartStock.Value;
                        double wallStock = _volumebuilder.CutParameters.WallStock.Value;
                        feedvalue = _volumebuilder.FeedsBuilder.FeedCutBuilder.Value;
                        speedvalue = _volumebuilder.FeedsBuilder.SpindleRpmBuilder.Value;

                        // The user is asked only when cut volume geometry exists and part and wall
                        // stock differ by 0.001 or more. Example: part 0.2 and wall 0.1 ask, part
                        // 0.2 and wall 0.2 do not.
                        if (geometryObjects.Length > 0 && !(Math.Abs(partStock - wallStock) < 0.001))
                        {
                            string programName = operation.GetParent(NXOpen.CAM.CAMSetup.View.ProgramOrder).Name;
                            int answer = UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Question, programName + LookupString(8664));
                            // An answer of 2 stops the whole call; any other answer continues.
                            if (answer == 2)
                            {
                                _volumebuilder.Destroy();
                                return false;
                            }
                        }
                        _volumebuilder.Destroy();
                    }
                    else
                    {
                        NXOpen.CAM.FaceMillingBuilder _FaceMillingbuilder = operBuilder as NXOpen.CAM.FaceMillingBuilder;
                        if (_FaceMillingbuilder != null)
                        {
                            if (_FaceMillingbuilder.NonCuttingBuilder.CutcomType != 0) cutcom = true;
                            ps = _FaceMillingbuilder.CutParameters.PartStock.Value;
                            fs = _FaceMillingbuilder.CutParameters.FloorStock.Value;

                            cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                            feedvalue = _FaceMillingbuilder.FeedsBuilder.FeedCutBuilder.Value;
                            speedvalue = _FaceMillingbuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                            _FaceMillingbuilder.Destroy();
                        }
                    }
                }
                else if (subtype == 263)
                {
                    // Subtypes 263 and 260 must cast to their own builder types; a failed cast
                    // fails the call after destroying the builder.
                    NXOpen.CAM.ZLevelMillingBuilder _ZMillingbuilder = operBuilder as NXOpen.CAM.ZLevelMillingBuilder;
                    if (_ZMillingbuilder == null)
                    {
                        UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8690) + operation.Name);
                        operBuilder.Destroy();
                        return false;
                    }
                    ps = _ZMillingbuilder.CutParameters.PartStock.Value;
                    fs = _ZMillingbuilder.CutParameters.FloorStock.Value;

                    cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                    if (_ZMillingbuilder.NonCuttingBuilder.CutcomType != 0) cutcom = true;
                    feedvalue = _ZMillingbuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = _ZMillingbuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    _ZMillingbuilder.Destroy();
                }
                else if (subtype == 260)
                {
                    NXOpen.CAM.CavityMillingBuilder _CavityMillingbuilder = operBuilder as NXOpen.CAM.CavityMillingBuilder;
                    if (_CavityMillingbuilder == null)
                    {
                        UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8690) + operation.Name);
                        operBuilder.Destroy();
                        return false;
                    }
                    ps = _CavityMillingbuilder.CutParameters.PartStock.Value;
                    fs = _CavityMillingbuilder.CutParameters.FloorStock.Value;

                    cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                    if (_CavityMillingbuilder.NonCuttingBuilder.CutcomType != 0) cutcom = true;
                    feedvalue = _CavityMillingbuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = _CavityMillingbuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    _CavityMillingbuilder.Destroy();
                }
                else
                {
                    // Every other subtype must be a MillOperationBuilder. This branch does not set
                    // the cutter compensation flag.
                    NXOpen.CAM.MillOperationBuilder _MillOperationbuilder = operBuilder as NXOpen.CAM.MillOperationBuilder;
                    if (_MillOperationbuilder == null)
                    {
                        UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8690) + operation.Name);
                        operBuilder.Destroy();
                        return false;
                    }
                    ps = _MillOperationbuilder.CutParameters.PartStock.Value;
                    fs = _MillOperationbuilder.CutParameters.FloorStock.Value;

                    cujin = GetCutClass(selected.Name, subtype, ps, useNameRules, nameKeys, nameClasses);

                    feedvalue = _MillOperationbuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = _MillOperationbuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    _MillOperationbuilder.Destroy();
                }

                // Runs after every builder branch except the null-builder case, using the speed
                // and feed just read.
                if (!CheckMaterialLimits(subtype, speedvalue, feedvalue, operation.Name))
                {
                    return false;
                }
            }

            // Operations whose time did not come from hole data add the toolpath time that NX
            // reports, so time is a sum over all operations.
            if (!timeFromCycle)
            {
                time = time + operation.GetToolpathTime();
            }
        }

        return true;
    }
    #endregion

    /// <summary>
    /// Picks the cut class text. With name rules on, the first key in list order contained in the
    /// operation name wins, then a configured regex match; otherwise subtype and part stock decide.
    /// </summary>
    private string GetCutClass(string operName, int subtype, double? partStock, bool useNameRules, List<string> nameKeys, List<string> nameClasses)
    {
        if (useNameRules)
        {
            // nameKeys and nameClasses are read as parallel lists, index i of one going with index
            // i of the other. Example: keys "A" then "AB" give the class for "A" on a name "XAB",
            // since the first match returns.
            for (int i = 0; i < nameKeys.Count; i++)
            {
                if (operName.Contains(nameKeys[i]))
                {
                    return nameClasses[i];
                }
            }

            // The whole matched text, not a group, becomes the class.
            Match nameMatch = new Regex(LookupString(8558)).Match(operName);
            if (nameMatch.Success)
            {
                return nameMatch.Value;
            }
        }

        // Subtypes 450 and 3000 get a fixed class whatever the stock.
        if (subtype == 450 || subtype == 3000) return LookupString(8602);
        // Lifted comparisons with a null stock are false, so null falls through to the last class.
        // Example: 0.3 gives the first stock class, 0.1 the second, 0 or below the last.
        if (partStock > 0.2) return LookupString(8608);
        if (partStock > 0d) return LookupString(8614);
        return LookupString(8622);
    }

    /// <summary>
    /// Returns false only when the user refuses an axis; true when every axis matches or is
    /// accepted.
    /// </summary>
    private bool ConfirmDrillAxes(NXOpen.Vector3d[] axes, NXOpen.Vector3d mcsZ, string operName, ref int confirmCount)
    {
        foreach (NXOpen.Vector3d axis in axes)
        {
            // An axis passes when it is the negated MCS Z within 0.001 per component. Example: MCS
            // Z (0,0,1) and axis (0,0,-1) sum to zero and pass; axis (0,0,1) sums to 2 and
            // prompts.
            if (Math.Abs(axis.X + mcsZ.X) > 0.001 || Math.Abs(axis.Y + mcsZ.Y) > 0.001 || Math.Abs(axis.Z + mcsZ.Z) > 0.001)
            {
                int answer = UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Question, LookupString(8630) + operName + LookupString(8646));
                // Only an answer of 1 accepts; any other value fails the caller's check.
                if (answer != 1)
                {
                    return false;
                }
                // Once more than one confirmation has been counted, the first accepted mismatch
                // ends the loop, so each later call asks at most once.
                confirmCount++;
                if (confirmCount > 1)
                {
                    break;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Checks speed and feed against the limit lines for the part material, falling back to the
    /// lines for a default material name. It fails only on an out-of-range value and warns when no
    /// lines fit.
    /// </summary>
    private bool CheckMaterialLimits(int subtype, double speedvalue, double feedvalue, string operName)
    {
        // With the toggle off or IsDirty false the check is skipped.
        if (!(ToggleSixth.Value && IsDirty))
        {
            return true;
        }

        string material = CamSetup.GetPartMaterial();
        string maxSpeed = "";
        string minSpeed = "";
        string maxFeed = "";
        string minFeed = "";
        bool hasLimits;
        List<string> limitLines;
        GetSetValues(ConfigKey, LookupString(8716), out hasLimits, out limitLines);
        // When no limit list is configured, IsDirty is cleared, so later calls skip the check
        // until it is set again, and the user gets one warning.
        if (!hasLimits)
        {
            IsDirty = false;
            UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Warning, LookupString(8886));
            return true;
        }

        Regex limitRegex = new Regex(LookupString(4908));
        bool materialFound = false;
        // Lines that do not match, or whose material group differs from the part material, are
        // skipped; every matching line is checked.
        foreach (string line in limitLines)
        {
            Match lineMatch = limitRegex.Match(line);
            if (!lineMatch.Success || lineMatch.Groups[LookupString(1638)].Value != material)
            {
                continue;
            }

            materialFound = true;
            ReadLimits(limitRegex, line, ref maxSpeed, ref minSpeed, ref maxFeed, ref minFeed);
            // Subtype 220 is not range-checked against the material's own lines.
            if (subtype != 220 && IsOutOfRange(subtype, speedvalue, feedvalue, maxSpeed, minSpeed, maxFeed, minFeed))
            {
                UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8808) + operName);
                return false;
            }
        }

        // The default material lines are used only when no line names the part material, and here
        // every subtype is checked.
        if (!materialFound)
        {
            foreach (string line in limitLines)
            {
                Match lineMatch = limitRegex.Match(line);
                if (!lineMatch.Success || lineMatch.Groups[LookupString(1638)].Value != LookupString(8828))
                {
                    continue;
                }

                materialFound = true;
                ReadLimits(limitRegex, line, ref maxSpeed, ref minSpeed, ref maxFeed, ref minFeed);
                if (IsOutOfRange(subtype, speedvalue, feedvalue, maxSpeed, minSpeed, maxFeed, minFeed))
                {
                    UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8808) + operName);
                    return false;
                }
            }
        }

        // No line for the part material or the default gives a warning but still passes.
        if (!materialFound)
        {
            UserInterface.NXMessageBox.Show(LookupString(4882), NXMessageBox.DialogType.Warning, LookupString(8846));
        }
        return true;
    }

    /// <summary>
    /// Reads every match in the line as a key and value pair and stores the value under the limit
    /// it names. Keys it does not know are ignored, and limits not found keep the value they came
    /// in with, even one from an earlier matching line.
    /// </summary>
    private void ReadLimits(Regex limitRegex, string line, ref string maxSpeed, ref string minSpeed, ref string maxFeed, ref string minFeed)
    {
        foreach (Match item in limitRegex.Matches(line))
        {
            string key = item.Groups[LookupString(5286)].Value;
            string value = item.Groups[LookupString(1638)].Value;
            if (key == LookupString(8732))
            {
                maxSpeed = value;
            }
            else if (key == LookupString(8752))
            {
                minSpeed = value;
            }
            else if (key == LookupString(8772))
            {
                maxFeed = value;
            }
            else if (key == LookupString(8790))
            {
                minFeed = value;
            }
        }
    }

    /// <summary>
    /// True when feed or speed lies outside its bounds; values equal to a bound are inside.
    /// </summary>
    private bool IsOutOfRange(int subtype, double speedvalue, double feedvalue, string maxSpeed, string minSpeed, string maxFeed, string minFeed)
    {
        // Subtypes 1700, 450 and 3000 use fixed bounds and ignore the configured ones. Example:
        // feed 0.1 or speed 25000 is out of range.
        if (subtype == 1700 || subtype == 450 || subtype == 3000)
        {
            return feedvalue < 0.15 || feedvalue > 10000d || speedvalue < 50d || speedvalue > 20000d;
        }
        // The configured strings are parsed with double.Parse, so a limit left empty throws a
        // FormatException here. Example: min feed "100" with feed 80 returns true.
        return feedvalue < double.Parse(minFeed) || feedvalue > double.Parse(maxFeed) || speedvalue < double.Parse(minSpeed) || speedvalue > double.Parse(maxSpeed);
    }
}
