/*
 * Gathers machining summary values for a set of CAM operations and validates them. It shows an NX
 * message box and returns false at the first problem. For each operation it reads the orient
 * geometry's MCS and walks the tool path events to find the lowest transformed Z, using CLSF
 * output when it meets a cycle event. It then opens a type-specific builder from GetOperBuilder to
 * read feed, speed, stock, cutter compensation and feature directions, and can check feed and
 * speed against limit rows keyed by part material. Speed, feed, stock, method name, note and label
 * hold the last operation's values, while time accumulates and minz keeps the minimum over all
 * operations.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;
using StringTable = Resources2.StringTable;

public partial class 后处理程式单FORNX12
{

    /// <summary>
    /// Returns true only when every operation in objs passes every check. The mode parameter is not
    /// read in the shown code. Outputs already written before a false return keep their partial
    /// values.
    /// </summary>
    public bool CheckNcOper(
            CAMObject[] objs,
            int mode,
            out double speedvalue,
            out double feedvalue,
            out double? minz,
            out double? ps,
            out double? fs,
            out double time,
            out string methodname,
            out bool cutcom,
            out string opernote,
            out int feanum,
            out string cujin,
            out int toolnumber,
            out int comnum)
    {
        // minz starts at double.MaxValue so that the first endpoint or CLSF Z found always
        // replaces it; if no motion or cycle is seen it stays at MaxValue.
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
        int confirmCount = 0;
        bool useNameList = false;
        toolnumber = 0;
        comnum = 0;

        // The integer parameters 1038 and 1041 are read from objs[0] only, so objs must hold at
        // least one element and the two results describe the first operation.
        UfSession.Param.AskIntValue(objs[0].Tag, 1038, out toolnumber);
        UfSession.Param.AskIntValue(objs[0].Tag, 1041, out comnum);

        // The name-list mode is on only when the switch setting exists and its value equals the
        // table string 8468; with the mode off, nameFragments and nameClasses are passed on but
        // never read.
        GetSetValue(ConfigPath, StringTable.Get(7484), out bool hasSwitch, out string switchValue);
        GetSetValues(ConfigPath, StringTable.Get(8456), out bool hasNameList, out List<string> nameFragments, out List<string> nameClasses);
        if (hasSwitch && switchValue == StringTable.Get(8468))
            useNameList = true;

        for (int i = 0; i < objs.Length; i++)
        {
            var c = objs[i];

            // Every operation needs orientation geometry; without it the loop stops with an error
            // and false, before any builder is opened for that operation.
            OrientGeometry[] orientGeomAry = null;
            GetOrientGeometries(c, out orientGeomAry);

            bool isOrientTo = orientGeomAry != null;
            if (!isOrientTo)
            {
                UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8962) + c.Name);
                return false;
            }

            // The builder is opened only to read the MCS. Its orientation matrix's Z row becomes
            // ZLb, the tool axis later compared with feature directions in ConfirmToolAxes.
            MillOrientGeomBuilder myBuilder = CamSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(orientGeomAry[0]);
            CartesianCoordinateSystem cartesianCoordinateSystem1 = myBuilder.Mcs;
            Matrix3x3 matr = cartesianCoordinateSystem1.Orientation.Element;
            Vector3d ZLb = new Vector3d();
            ZLb.X = matr.Zx;
            ZLb.Y = matr.Zy;
            ZLb.Z = matr.Zz;
            myBuilder.Destroy();

            // methodname takes the operation's parent in the machine tool view, so after the loop
            // it names the last operation's tool group.
            NXOpen.CAM.Operation oper = c as NXOpen.CAM.Operation;
            NCGroup toolGroup = oper.GetParent(CAMSetup.View.MachineTool);
            methodname = toolGroup.Name;
            bool timeComputed = false;
            NXOpen.CAM.Path toolPath = null;

            // A missing tool path is fatal, because the Z scan below and GetToolpathTime both
            // depend on it.
            if (!oper.AskPathExists())
            {
                UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8490) + oper.Name);
                return false;
            }

            toolPath = oper.GetPath();
            NXOpen.CAM.ObjectNotes ObjNote1 = workPart.CAMSetup.CreateObjectNotes(oper);
            // Only the first note entry is kept; with no notes, opernote keeps the value from the
            // previous operation, or "" for the first one.
            object[] noteValues = ObjNote1.Notes.GetText();
            if (noteValues.Length != 0)
            {
                opernote = (string)noteValues[0];
            }

            PathEvent go = toolPath.GetFirstEvent();
            //基准矩阵转角度
            double[] Angle = Tan_MAT_To_ABS(cartesianCoordinateSystem1);

            CamPathMotionType motionType = default(CamPathMotionType);
            CamPathMotionShapeType shapeType = default(CamPathMotionShapeType);
            // Only end points of linear, circular and helical motions are tested; start points and
            // the interior of arcs or helices are not.
            while (go != null)
            {
                CamPathToolpathEventType eventType = toolPath.GetToolpathEventType(go);
                if (eventType == CamPathToolpathEventType.Motion)
                {
                    toolPath.IsToolpathEventAMotion(go, out motionType, out shapeType);
                    if (shapeType == CamPathMotionShapeType.Linear)
                    {
                        PathLinearMotion linearMotion = toolPath.GetLinearMotion(go);
                        Point3d endPoint = XFpoint(linearMotion.EndPoint, Angle);
                        if (endPoint.Z < minz)
                            minz = endPoint.Z;
                    }
                    else if (shapeType == CamPathMotionShapeType.Circular)
                    {
                        PathCircularMotion circularMotion = toolPath.GetCircularMotion(go);
                        Point3d endPoint = XFpoint(circularMotion.EndPoint, Angle);
                        if (endPoint.Z < minz)
                            minz = endPoint.Z;
                    }
                    else if (shapeType == CamPathMotionShapeType.Helical)
                    {
                        PathHelixMotion helixMotion = toolPath.GetHelixMotion(go);
                        Point3d endPoint = XFpoint(helixMotion.EndPoint, Angle);
                        if (endPoint.Z < minz)
                            minz = endPoint.Z;
                    }
                }

                // On the first cycle event the Z is taken from a CLSF output of this operation
                // alone. The break then stops the event walk, so no later event is examined.
                // Example: with minz -5 so far and a CLSF minimum of -12, minz becomes -12.
                if (eventType == CamPathToolpathEventType.Cycle)
                {
                    CAMObject[] clsfObjects = new CAMObject[1];
                    clsfObjects[0] = oper;
                    string clsfFile = lastFilterText;
                    // The folder in lastFilterText is created when absent. The file is created or
                    // truncated with FileMode.Create and closed before OutputClsf writes to the
                    // same path.
                    if (!System.IO.Directory.Exists(clsfFile))
                        System.IO.Directory.CreateDirectory(clsfFile);
                    clsfFile = clsfFile + StringTable.Get(8502);
                    System.IO.FileStream clsfStream = new System.IO.FileStream(clsfFile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                    clsfStream.Close();
                    try
                    {
                        workPart.CAMSetup.OutputClsf(clsfObjects, StringTable.Get(8524), clsfFile, CAMSetup.OutputUnits.Metric);
                    }
                    catch (Exception ex)
                    {
                        UI.GetUI().NXMessageBox.Show(StringTable.Get(716), NXMessageBox.DialogType.Error, StringTable.Get(8542) + oper.Name + ex.ToString());
                        return false;
                    }
                    double clsfZmin = FindZminInClsf(clsfFile);
                    if (clsfZmin < minz)
                        minz = clsfZmin;
                    break;
                }

                go = go.GetNext();
            }

            if (oper == null)
            {
                UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8950));
                return false;
            }

            OperationBuilder operBuilder;
            int builderKind;
            int operType;
            // GetOperBuilder supplies the builder and the integer operType that chooses the branch
            // below; the branch casts decide which builder members can be read.
            GetOperBuilder(oper, out operBuilder, out builderKind, out operType);

            // A null builder is accepted only for operType 220. That case has no stock, so ps and
            // fs become null, cutcom is false, cujin gets a fixed label, and speed and feed come
            // from a separate feeds builder.
            if (operBuilder == null)
            {
                if (operType != 220)
                {
                    UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8934));
                    return false;
                }
                ps = null;
                fs = null;
                cujin = StringTable.Get(8926);
                cutcom = false;
                CAMObject[] objects1 = new CAMObject[1];
                objects1[0] = oper;
                ObjectsFeedsBuilder feedsBuilder = workPart.CAMSetup.CreateFeedsBuilder(objects1);
                speedvalue = feedsBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                feedvalue = feedsBuilder.FeedsBuilder.FeedCutBuilder.Value;
                feedsBuilder.Destroy();
            }
            else
            {
                // The hole branch estimates its own time and sets timeComputed so GetToolpathTime
                // is not added as well. Example: feature length 30, stepover 5, feed 100 gives
                // peckTime 30/5*0.02 = 0.12, and time grows by 0.3 + 0.12 = 0.42. A zero stepover
                // is replaced by 1 to avoid dividing by zero.
                if (operType == 3000)
                {
                    HoleMachiningBuilder holeBuilder = (HoleMachiningBuilder)operBuilder;
                    feedvalue = holeBuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = holeBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    double featureLength = GetDrillFeaturelen(holeBuilder);
                    double stepover = holeBuilder.Cycle.AxialStepover.DistanceBuilder.Value;
                    timeComputed = true;
                    double peckTime = featureLength / (stepover == 0 ? 1 : stepover) * 0.02;
                    time = time + (featureLength / feedvalue + peckTime);
                    ps = 0;
                    cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);
                    // GetDrillFeatureZz returns the feature direction vectors and sets feanum; the
                    // directions are then checked against the MCS Z axis.
                    GetDrillFeatureZz(holeBuilder, out Vector3d[] holeDirs, out feanum);
                    // confirmCount is shared by reference across all operations of this call, so
                    // user confirmations accumulate over the whole set.
                    if (!ConfirmToolAxes(holeDirs, ZLb, ref confirmCount, oper.Name))
                    {
                        holeBuilder.Destroy();
                        return false;
                    }
                    holeBuilder.Destroy();
                }
                else if (operType == 2700)
                {
                    // Cylinder milling reads part stock into ps, so GetRoughFinish can choose a
                    // label from the stock amount; cutcom is set for any nonzero CutcomType.
                    CylinderMillingBuilder cylinderBuilder = (CylinderMillingBuilder)operBuilder;
                    feedvalue = cylinderBuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = cylinderBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    ps = cylinderBuilder.CutParameters.PartStock.Value;
                    cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);
                    if (cylinderBuilder.NonCuttingBuilder.CutcomType != 0)
                        cutcom = true;
                    GetDrillFeatureZz(cylinderBuilder, out Vector3d[] cylinderDirs, out feanum);
                    if (!ConfirmToolAxes(cylinderDirs, ZLb, ref confirmCount, oper.Name))
                    {
                        cylinderBuilder.Destroy();
                        return false;
                    }
                    cylinderBuilder.Destroy();
                }
                else if (operType == 1700)
                {
                    // Thread milling uses ps = 0, so without a name-list match its label comes
                    // from the stock-zero path of GetRoughFinish.
                    ThreadMillingBuilder threadBuilder = operBuilder as ThreadMillingBuilder;
                    if (threadBuilder.NonCuttingBuilder.CutcomType != 0)
                        cutcom = true;
                    feedvalue = threadBuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = threadBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    GetDrillFeatureZz(threadBuilder, out Vector3d[] threadDirs, out feanum);
                    ps = 0;
                    cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);
                    if (!ConfirmToolAxes(threadDirs, ZLb, ref confirmCount, oper.Name))
                    {
                        threadBuilder.Destroy();
                        return false;
                    }
                    threadBuilder.Destroy();
                }
                else if (operType == 800)
                {
                    // For operType 800 only feed and speed are read, through an
                    // ObjectsFeedsBuilder on the operation itself rather than through operBuilder.
                    CAMObject[] feedObjects = new CAMObject[1];
                    feedObjects[0] = oper;
                    ps = 0;
                    cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);
                    ObjectsFeedsBuilder objectsFeedsBuilder = CamSetup.CreateFeedsBuilder(feedObjects);
                    feedvalue = objectsFeedsBuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = objectsFeedsBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    objectsFeedsBuilder.Destroy();
                }
                else if (operType == 261)
                {
                    // operType 261 may come as either a volume-based 2.5D builder or a face
                    // milling builder, so both casts are tried in turn. If neither matches, the
                    // stock, feed and speed values from the previous operation stay in place.
                    VolumeBased25DMillingOperationBuilder planarBuilder = operBuilder as VolumeBased25DMillingOperationBuilder;
                    if (planarBuilder != null)
                    {
                        if (planarBuilder.NonCuttingBuilder.CutcomType != 0)
                            cutcom = true;
                        ps = planarBuilder.CutParameters.PartStock.Value;
                        fs = planarBuilder.CutParameters.FloorStock.Value;
                        cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);

                        GeometrySetList geometryList = planarBuilder.Geometry.GeometryList;
                        GeometrySet geometrySet = geometryList.FindItem(0);
                        ScCollector collector = geometrySet.ScCollector;
                        TaggedObject[] geometryObjects = collector.GetObjects();
                        int objectCount = geometryObjects.Length;
                        double partStock = planarBuilder.CutParameters.PartStock.Value;
                        double wallStock = planarBuilder.CutParameters.WallStock.Value;
                        feedvalue = planarBuilder.FeedsBuilder.FeedCutBuilder.Value;
                        speedvalue = planarBuilder.FeedsBuilder.SpindleRpmBuilder.Value;

                        // When geometry set 0 holds objects and part stock differs from wall stock
                        // by at least 0.001, the program-order parent is named in a question.
                        // Example: part 0.3 and wall 0.1 differ by 0.2 and trigger it. A reply of
                        // 2 returns false; any other reply continues.
                        if (objectCount > 0 && !(Math.Abs(partStock - wallStock) < 0.001))
                        {
                            string programName = oper.GetParent(CAMSetup.View.ProgramOrder).Name;
                            int answer = UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Question, programName + StringTable.Get(8664));
                            if (answer == 2)
                            {
                                planarBuilder.Destroy();
                                return false;
                            }
                        }
                        planarBuilder.Destroy();
                    }
                    else
                    {
                        FaceMillingBuilder faceBuilder = operBuilder as FaceMillingBuilder;
                        if (faceBuilder != null)
                        {
                            if (faceBuilder.NonCuttingBuilder.CutcomType != 0)
                                cutcom = true;
                            ps = faceBuilder.CutParameters.PartStock.Value;
                            fs = faceBuilder.CutParameters.FloorStock.Value;
                            cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);
                            feedvalue = faceBuilder.FeedsBuilder.FeedCutBuilder.Value;
                            speedvalue = faceBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                            faceBuilder.Destroy();
                        }
                    }
                }
                else if (operType == 263)
                {
                    // A failed cast here is an error. The generic operBuilder is destroyed before
                    // returning, since no typed reference exists to destroy.
                    ZLevelMillingBuilder zlevelBuilder = operBuilder as ZLevelMillingBuilder;
                    if (zlevelBuilder == null)
                    {
                        UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8690) + oper.Name);
                        operBuilder.Destroy();
                        return false;
                    }
                    ps = zlevelBuilder.CutParameters.PartStock.Value;
                    fs = zlevelBuilder.CutParameters.FloorStock.Value;
                    cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);
                    if (zlevelBuilder.NonCuttingBuilder.CutcomType != 0)
                        cutcom = true;
                    feedvalue = zlevelBuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = zlevelBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    zlevelBuilder.Destroy();
                }
                else if (operType == 260)
                {
                    CavityMillingBuilder cavityBuilder = operBuilder as CavityMillingBuilder;
                    if (cavityBuilder == null)
                    {
                        UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8690) + oper.Name);
                        operBuilder.Destroy();
                        return false;
                    }
                    ps = cavityBuilder.CutParameters.PartStock.Value;
                    fs = cavityBuilder.CutParameters.FloorStock.Value;
                    cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);
                    if (cavityBuilder.NonCuttingBuilder.CutcomType != 0)
                        cutcom = true;
                    feedvalue = cavityBuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = cavityBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    cavityBuilder.Destroy();
                }
                else
                {
                    // Every other operType must yield a MillOperationBuilder. Its part and floor
                    // stock feed the label, and cutcom is not read in this branch.
                    MillOperationBuilder millBuilder = operBuilder as MillOperationBuilder;
                    if (millBuilder == null)
                    {
                        UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8690) + oper.Name);
                        operBuilder.Destroy();
                        return false;
                    }
                    ps = millBuilder.CutParameters.PartStock.Value;
                    fs = millBuilder.CutParameters.FloorStock.Value;
                    cujin = GetRoughFinish(oper.Name, operType, ps, useNameList, nameFragments, nameClasses);
                    feedvalue = millBuilder.FeedsBuilder.FeedCutBuilder.Value;
                    speedvalue = millBuilder.FeedsBuilder.SpindleRpmBuilder.Value;
                    millBuilder.Destroy();
                }

                // The limit check runs only when the option is on and isSheetSelected is still
                // true; it reads the limit rows from config each time it runs.
                if (CheckFeedLimits.Value && isSheetSelected)
                {
                    string partMaterial = CamSetup.GetPartMaterial();
                    string maxSpeed = "";
                    string minSpeed = "";
                    string maxFeed = "";
                    string minFeed = "";
                    GetSetValues(ConfigPath, StringTable.Get(8716), out bool hasLimits, out List<string> limitRows);
                    if (hasLimits)
                    {
                        Regex rowRegex = new Regex(StringTable.Get(4908));
                        bool matched = false;

                        // The first pass uses rows whose material group equals the part material.
                        // Each such row is checked in turn, so any failing row stops the method.
                        foreach (string row in limitRows)
                        {
                            Match rowMatch = rowRegex.Match(row);
                            if (!rowMatch.Success)
                                continue;
                            if (rowMatch.Groups[StringTable.Get(1638)].Value != partMaterial)
                                continue;

                            matched = true;
                            ReadLimits(rowRegex, row, ref maxSpeed, ref minSpeed, ref maxFeed, ref minFeed);

                            // Operation types 1700, 450 and 3000 are checked against fixed bounds
                            // instead of the row: feed 0.15 to 10000 and speed 50 to 20000. For
                            // example, a feed of 0.1 fails. Type 220 is exempt from the row
                            // limits.
                            if (operType == 1700 || operType == 450 || operType == 3000)
                            {
                                if (feedvalue < 0.15 || feedvalue > 10000 || speedvalue < 50 || speedvalue > 20000)
                                {
                                    UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8808) + oper.Name);
                                    return false;
                                }
                            }
                            else if (operType != 220)
                            {
                                // Limits are kept as strings and parsed here, so the row must have
                                // provided all four keys via ReadLimits.
                                if (feedvalue < double.Parse(minFeed) || feedvalue > double.Parse(maxFeed)
                                    || speedvalue < double.Parse(minSpeed) || speedvalue > double.Parse(maxSpeed))
                                {
                                    UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8808) + oper.Name);
                                    return false;
                                }
                            }
                        }

                        // When no row names the part material, a second pass uses rows whose
                        // material group equals table string 8828 and applies the same checks,
                        // this time without exempting type 220.
                        if (!matched)
                        {
                            foreach (string row in limitRows)
                            {
                                Match rowMatch = rowRegex.Match(row);
                                if (!rowMatch.Success)
                                    continue;
                                if (rowMatch.Groups[StringTable.Get(1638)].Value != StringTable.Get(8828))
                                    continue;

                                matched = true;
                                ReadLimits(rowRegex, row, ref maxSpeed, ref minSpeed, ref maxFeed, ref minFeed);

                                if (operType == 1700 || operType == 450 || operType == 3000)
                                {
                                    if (feedvalue < 0.15 || feedvalue > 10000 || speedvalue < 50 || speedvalue > 20000)
                                    {
                                        UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8808) + oper.Name);
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (feedvalue < double.Parse(minFeed) || feedvalue > double.Parse(maxFeed)
                                        || speedvalue < double.Parse(minSpeed) || speedvalue > double.Parse(maxSpeed))
                                    {
                                        UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Error, StringTable.Get(8808) + oper.Name);
                                        return false;
                                    }
                                }
                            }

                            // Finding no row in either pass only warns; the operation still
                            // passes.
                            if (!matched)
                            {
                                UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Warning, StringTable.Get(8846));
                            }
                        }
                    }
                    else
                    {
                        // Without any limit setting, isSheetSelected is cleared, so the check and
                        // its warning are skipped for later operations and later calls until the
                        // field is set again.
                        isSheetSelected = false;
                        UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Warning, StringTable.Get(8886));
                    }
                }
            }

            // Time accumulates across operations; only the hole branch replaces GetToolpathTime
            // with its own estimate.
            if (!timeComputed)
            {
                time = time + oper.GetToolpathTime();
            }
        }

        return true;
    }

    /// <summary>
    /// Chooses the rough or finish label in priority order: name fragments, then the name regex,
    /// then operation type, then part stock. names and values are parallel lists, and the first
    /// fragment contained in the name (case-sensitive) returns the value at the same index.
    /// </summary>
    private static string GetRoughFinish(string operName, int operType, double? partStock, bool useNameList, List<string> names, List<string> values)
    {
        if (useNameList)
        {
            for (int k = 0; k < names.Count; k++)
            {
                if (operName.Contains(names[k]))
                    return values[k];
            }

            // If no fragment matches, the text matched by the regex in table string 8558 is
            // returned as the label itself.
            Match nameMatch = new Regex(StringTable.Get(8558)).Match(operName);
            if (nameMatch.Success)
                return nameMatch.Value;
        }

        // Types 450 and 3000 always get one fixed label when the name list gives none, whatever
        // the stock.
        if (operType == 450 || operType == 3000)
            return StringTable.Get(8602);
        // Stock thresholds: 0.5 gives label 8608, 0.1 gives 8614, and 0 or a negative value gives
        // 8622. A null stock fails both lifted comparisons and also ends at 8622.
        if (partStock > 0.2)
            return StringTable.Get(8608);
        if (partStock > 0)
            return StringTable.Get(8614);
        return StringTable.Get(8622);
    }

    /// <summary>
    /// Each feature direction is expected to point opposite the tool axis: all component sums must
    /// be within 0.001 of zero. Example: axis (0,0,1) and feature (0,0,-1) pass, while feature
    /// (0,0,1) gives a Z sum of 2 and prompts the user.
    /// </summary>
    private static bool ConfirmToolAxes(Vector3d[] featureDirs, Vector3d toolAxis, ref int confirmCount, string operName)
    {
        for (int k = 0; k < featureDirs.Length; k++)
        {
            Vector3d dir = featureDirs[k];
            if (Math.Abs(dir.X + toolAxis.X) > 0.001 || Math.Abs(dir.Y + toolAxis.Y) > 0.001 || Math.Abs(dir.Z + toolAxis.Z) > 0.001)
            {
                int answer = UI.GetUI().NXMessageBox.Show(StringTable.Get(4882), NXMessageBox.DialogType.Question, StringTable.Get(8630) + operName + StringTable.Get(8646));
                // Any reply other than 1 rejects the operation. A reply of 1 counts one
                // confirmation and continues.
                if (answer != 1)
                    return false;
                confirmCount++;
                // After the second confirmation the loop breaks. Because confirmCount keeps
                // growing, each later call prompts at most once before breaking, and a rejection
                // still returns false.
                if (confirmCount > 1)
                    break;
            }
        }
        return true;
    }

    /// <summary>
    /// Scans every regex match in the row and copies each value group into the limit whose key it
    /// names. Unknown keys are ignored, a repeated key keeps its last value, and a missing key
    /// leaves that string unchanged.
    /// </summary>
    private static void ReadLimits(Regex rowRegex, string row, ref string maxSpeed, ref string minSpeed, ref string maxFeed, ref string minFeed)
    {
        foreach (Match item in rowRegex.Matches(row))
        {
            string key = item.Groups[StringTable.Get(5286)].Value;
            string value = item.Groups[StringTable.Get(1638)].Value;
            if (key == StringTable.Get(8732))
                maxSpeed = value;
            else if (key == StringTable.Get(8752))
                minSpeed = value;
            else if (key == StringTable.Get(8772))
                maxFeed = value;
            else if (key == StringTable.Get(8790))
                minFeed = value;
        }
    }
}
