/*
 * Gathers machining data for a set of CAM operations and checks it before output. It returns false
 * as soon as a check fails or the user declines a prompt. CheckNcOper walks each operation's tool
 * path to find the lowest Z, and falls back to a CLSF file when the path holds a cycle event. It
 * then opens the operation's builder to read feed, speed, stock, cutter compensation and feature
 * axes according to the operation type. Its local functions share the method's locals.
 * Per-operation outputs such as feed and speed keep the last operation's values, while minz and
 * time accumulate over all of them.
 */
using NXOpen;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// The mode parameter is not read in the shown body. objs must hold at least one item, because
    /// objs[0] is read before the loop starts.
    /// </summary>
    public bool CheckNcOper(NXOpen.CAM.CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin, out int toolnumber, out int comnum)
    {
        // Set once, before the loop, from the name-rule settings. When true, each branch first
        // tries MatchCutTypeByName and only falls back to GetStockCategory if no rule matches.
        bool useNameRules;
        // Counts how many axis mismatches the user has accepted. It is shared by every
        // ConfirmFeatureAxes call across all objects, so it is never reset per operation.
        int confirmCount;
        bool nameRulesEnabled;
        string nameRulesMode;
        bool hasNameRules;
        // Parallel lists filled from the settings: nameKeys[i] is the substring searched for in
        // the operation name, and nameValues[i] is the cut type returned for it. nameValues must
        // be at least as long as nameKeys.
        List<string> nameKeys;
        List<string> nameValues;
        // Holds the operation currently being processed, so the local MatchCutTypeByName can read
        // its name.
        NXOpen.CAM.CAMObject camObject = null;
        NXOpen.CAM.Operation operation = null;
        // Z direction of the current object's MCS. It must be set before ConfirmFeatureAxes runs,
        // because that function compares feature axes against it.
        NXOpen.Vector3d zAxis = new NXOpen.Vector3d();
        // Filled as strings by ReadLimits and parsed only in the range checks. They are cleared
        // before each settings lookup so that limits from a previous object do not carry over.
        string maxSpeed = "";
        string minSpeed = "";
        string maxFeed = "";
        string minFeed = "";

        // minz starts at double.MaxValue so that the first motion end point always replaces it. If
        // no motion or cycle event is found in any path, it comes back as double.MaxValue.
        minz = double.MaxValue;
        feedvalue = 0d;
        speedvalue = 0d;
        ps = 0d;
        fs = 0d;
        time = 0d;
        methodname = "";
        cutcom = false;
        opernote = "";
        feanum = 0;
        cujin = "";
        confirmCount = 0;
        useNameRules = false;
        toolnumber = 0;
        comnum = 0;
        ((NXOpen.UF.UFParam)GetUfParam(ufSession)).AskIntValue(GetTag(objs[0]), 1038, out toolnumber);
        ufSession.Param.AskIntValue(GetTag(objs[0]), 1041, out comnum);
        // Name rules apply only when the setting is enabled and its mode text equals the expected
        // string; otherwise useNameRules stays false for the whole call.
        GetSetValue(SettingName, (string)GetString(7484), out nameRulesEnabled, out nameRulesMode);
        GetSetValues(SettingName, (string)GetString(8456), out hasNameRules, out nameKeys, out nameValues);
        if (nameRulesEnabled && IsEqualString(nameRulesMode, GetString(8468)))
        {
            useNameRules = true;
        }

        for (int i = 0; i < objs.Length; i++)
        {
            camObject = objs[i];
            NXOpen.CAM.OrientGeometry[] orientGeometries;
            // CycMcs returns the orientation geometries for the object. A null result ends the
            // whole check with an error naming the operation.
            CycMcs(camObject, out orientGeometries);
            if (orientGeometries == null)
            {
                ShowMessageBox(nxUi.NXMessageBox, GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8962), GetName(camObject)));
                return false;
            }

            // Only the first orientation geometry is used. Its MCS matrix supplies zAxis from the
            // Zx, Zy and Zz row, and the builder is destroyed once the matrix has been read.
            NXOpen.CAM.MillOrientGeomBuilder orientBuilder = (NXOpen.CAM.MillOrientGeomBuilder)BuildMillOrientGeomBuilder(GetCamGroupCollection(CamSetup), orientGeometries[0]);
            NXOpen.CartesianCoordinateSystem mcs = (NXOpen.CartesianCoordinateSystem)GetOrientMcs(orientBuilder);
            NXOpen.Matrix3x3 orientation = GetMatrixElement(GetOrientation(mcs));
            zAxis = new NXOpen.Vector3d(orientation.Zx, orientation.Zy, orientation.Zz);
            orientBuilder.Destroy();

            operation = camObject as NXOpen.CAM.Operation;
            // methodname takes the name of the operation's parent in the MachineTool view, so it
            // is overwritten by each object in turn.
            NXOpen.CAM.NCGroup toolGroup = (NXOpen.CAM.NCGroup)GetOperationParent(operation, NXOpen.CAM.CAMSetup.View.MachineTool);
            methodname = (string)GetName(toolGroup);
            bool timeFromCycle = false;
            // An operation without a generated path cannot be scanned for Z, so the check stops
            // here with an error.
            if (!((NXOpen.CAM.CAMObject)operation).AskPathExists())
            {
                ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8490), GetName(operation)));
                return false;
            }

            NXOpen.CAM.Path path = ((NXOpen.CAM.CAMObject)operation).GetPath();
            NXOpen.CAM.ObjectNotes notes = (NXOpen.CAM.ObjectNotes)CreateCamObjectNotes(workPart.CAMSetup, operation);
            // Only the first line of the operation's notes is kept. When the notes are empty,
            // opernote keeps its previous value.
            if (((Array)GetNotesText(notes.Notes)).Length != 0)
            {
                opernote = notes.Notes.GetText()[0];
            }

            NXOpen.CAM.PathEvent pathEvent = (NXOpen.CAM.PathEvent)GetPathFirstEvent(path);
            // Built once per object from that object's MCS, and passed to XFpoint for every end
            // point before its Z is compared.
            double[] toAbsolute = Tan_MAT_To_ABS(mcs);
            // Walks the path events in order from the first one. The loop ends at the last event,
            // or at the first cycle event, which is handled through the CLSF file instead.
            while (true)
            {
                NXOpen.CAM.CamPathToolpathEventType eventType = GetPathEventToolpathType(path, pathEvent);
                if (eventType == NXOpen.CAM.CamPathToolpathEventType.Motion)
                {
                    NXOpen.CAM.CamPathMotionType motionType;
                    NXOpen.CAM.CamPathMotionShapeType motionShape;
                    path.IsToolpathEventAMotion(pathEvent, out motionType, out motionShape);
                    // Only the end point of each linear, circular or helical move is compared, so
                    // minz is the lowest end point reached, not the lowest point along an arc.
                    if (motionShape == NXOpen.CAM.CamPathMotionShapeType.Linear)
                    {
                        NXOpen.CAM.PathLinearMotion linearMotion = (NXOpen.CAM.PathLinearMotion)GetPathLinearMotion(path, pathEvent);
                        NXOpen.Point3d linearEnd = XFpoint(GetLinearMotionEndPoint(linearMotion), toAbsolute);
                        if (linearEnd.Z < minz)
                        {
                            minz = linearEnd.Z;
                        }
                    }
                    else if (motionShape == NXOpen.CAM.CamPathMotionShapeType.Circular)
                    {
                        NXOpen.CAM.PathCircularMotion circularMotion = path.GetCircularMotion(pathEvent);
                        NXOpen.Point3d circularEnd = XFpoint(GetLinearMotionEndPoint(circularMotion), toAbsolute);
                        if (circularEnd.Z < minz)
                        {
                            minz = circularEnd.Z;
                        }
                    }
                    else if (motionShape == NXOpen.CAM.CamPathMotionShapeType.Helical)
                    {
                        NXOpen.CAM.PathHelixMotion helixMotion = (NXOpen.CAM.PathHelixMotion)GetPathHelixMotion(path, pathEvent);
                        NXOpen.Point3d helixEnd = XFpoint(GetLinearMotionEndPoint(helixMotion), toAbsolute);
                        if (helixEnd.Z < minz)
                        {
                            minz = helixEnd.Z;
                        }
                    }
                }

                // A cycle event's depth is not available from the motion events here. The
                // operation is therefore written alone to a CLSF file, and that file is scanned
                // for its minimum Z.
                if (eventType == NXOpen.CAM.CamPathToolpathEventType.Cycle)
                {
                    NXOpen.CAM.CAMObject[] clsfObjects = new NXOpen.CAM.CAMObject[1];
                    clsfObjects[0] = operation;
                    string clsfFile = outputDirectory;
                    if (!Directory.Exists(clsfFile))
                    {
                        CreateDirectoryPath(clsfFile);
                    }

                    clsfFile = (string)ConcatStrings(clsfFile, GetString(8502));
                    // Opening with FileMode.Create and closing at once creates the file, or
                    // empties an existing one, before the CLSF output is written to that path.
                    FileStream clsfStream = new FileStream(clsfFile, FileMode.Create, FileAccess.ReadWrite);
                    CloseStream(clsfStream);
                    try
                    {
                        WriteClsfOutput(GetCamSetup(workPart), clsfObjects, GetString(8524), clsfFile, NXOpen.CAM.CAMSetup.OutputUnits.Metric);
                    }
                    catch (Exception ex)
                    {
                        // A failure while writing the CLSF aborts the whole check and shows the
                        // exception text together with the operation name.
                        ShowMessageBox(GetNXMessageBox(nxUi), GetString(716), NXMessageBox.DialogType.Error, ConcatThreeStrings(GetString(8542), GetName(operation), ex.ToString()));
                        return false;
                    }

                    double clsfMinZ = FindZminInClsf(clsfFile);
                    if (clsfMinZ < minz)
                    {
                        minz = clsfMinZ;
                    }

                    // After a cycle has been handled, no further events of this path are examined;
                    // the CLSF scan stands in for them.
                    break;
                }

                if (IsPathLastEvent(path, pathEvent))
                {
                    break;
                }

                pathEvent = (NXOpen.CAM.PathEvent)GetNextPathEvent(pathEvent);
            }

            if (operation == null)
            {
                ShowMessageBox(nxUi.NXMessageBox, GetString(4882), NXMessageBox.DialogType.Error, GetString(8950));
                return false;
            }

            NXOpen.CAM.OperationBuilder builder;
            int builderKind;
            int operationType;
            // builderKind is not used afterwards. operationType selects which branch below reads
            // the parameters.
            GetOperBuilder(operation, out builder, out builderKind, out operationType);

            // A null builder is accepted only for type 220. In that case stock is reported as
            // null, and feed and speed come from an ObjectsFeedsBuilder created just for this
            // operation.
            if (builder == null)
            {
                if (operationType != 220)
                {
                    ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, GetString(8934));
                    return false;
                }

                ps = null;
                fs = null;
                cujin = (string)GetString(8926);
                cutcom = false;
                NXOpen.CAM.CAMObject[] feedObjects = new NXOpen.CAM.CAMObject[1];
                feedObjects[0] = operation;
                NXOpen.CAM.ObjectsFeedsBuilder objectsFeeds = (NXOpen.CAM.ObjectsFeedsBuilder)CreateFeedsBuilderFor(GetCamSetup(workPart), feedObjects);
                speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(objectsFeeds.FeedsBuilder));
                feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(objectsFeeds.FeedsBuilder));
                DestroyBuilder(objectsFeeds);
            }
            else
            {
                // The type 3000 branch treats the builder as a HoleMachiningBuilder. It also
                // computes its own time, so the toolpath time is not added for this operation.
                if (operationType == 3000)
                {
                    NXOpen.CAM.HoleMachiningBuilder holeBuilder = (NXOpen.CAM.HoleMachiningBuilder)builder;
                    feedvalue = ((NXOpen.CAM.InheritableFeedBuilder)GetFeedCutBuilder(GetHoleFeedsBuilder(holeBuilder))).Value;
                    speedvalue = ((NXOpen.CAM.InheritableDoubleBuilder)GetSpindleRpmBuilder(GetHoleFeedsBuilder(holeBuilder))).Value;
                    double holeLength = GetDrillFeaturelen(holeBuilder);
                    double axialStep = GetInheritableDoubleValue(GetStepoverDistanceBuilder(GetCycleAxialStepover(GetCycleTable(holeBuilder))));
                    timeFromCycle = true;
                    // A zero axial step is replaced by 1 to avoid dividing by zero. For example, a
                    // hole length of 30, a step of 5 and a feed of 100 add 30/100 + 30/5*0.02 =
                    // 0.3 + 0.12 = 0.42 to time. With a step of 0 the peck term becomes 30*0.02 =
                    // 0.6.
                    double peckTime = holeLength / (axialStep == 0d ? 1d : axialStep) * 0.02;
                    time = time + (holeLength / feedvalue + peckTime);
                    if (!useNameRules || !MatchCutTypeByName(out cujin))
                    {
                        cujin = GetStockCategory(operationType, ps);
                    }

                    NXOpen.Vector3d[] holeAxes;
                    // Returns one axis per drilled feature along with the feature count in feanum.
                    // Every axis must then pass ConfirmFeatureAxes, or the builder is destroyed
                    // and the check fails.
                    GetDrillFeatureZz(holeBuilder, out holeAxes, out feanum);
                    if (!ConfirmFeatureAxes(holeAxes))
                    {
                        holeBuilder.Destroy();
                        return false;
                    }

                    DestroyBuilder(holeBuilder);
                }
                else if (operationType == 2700)
                {
                    NXOpen.CAM.CylinderMillingBuilder cylinderBuilder = (NXOpen.CAM.CylinderMillingBuilder)builder;
                    feedvalue = GetInheritableFeedValue(((NXOpen.CAM.FeedsBuilder)GetHoleFeedsBuilder(cylinderBuilder)).FeedCutBuilder);
                    speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetHoleFeedsBuilder(cylinderBuilder)));
                    // ps is set from the part stock before the cut type is chosen, so
                    // GetStockCategory can classify this operation by that value.
                    ps = ((NXOpen.CAM.InheritableDoubleBuilder)GetPartStock(GetCuttingParameters(cylinderBuilder))).Value;
                    if (!useNameRules || !MatchCutTypeByName(out cujin))
                    {
                        cujin = GetStockCategory(operationType, ps);
                    }

                    // Any nonzero cutter-compensation type sets cutcom. Nothing in these branches
                    // sets it back to false except the type 220 path.
                    if ((int)GetHoleCutcomType(GetHoleNonCuttingBuilder(cylinderBuilder)) != 0)
                    {
                        cutcom = true;
                    }

                    NXOpen.Vector3d[] cylinderAxes;
                    GetDrillFeatureZz(cylinderBuilder, out cylinderAxes, out feanum);
                    if (!ConfirmFeatureAxes(cylinderAxes))
                    {
                        cylinderBuilder.Destroy();
                        return false;
                    }

                    DestroyBuilder(cylinderBuilder);
                }
                else if (operationType == 1700)
                {
                    NXOpen.CAM.ThreadMillingBuilder threadBuilder = builder as NXOpen.CAM.ThreadMillingBuilder;
                    if ((int)GetHoleCutcomType(((NXOpen.CAM.HoleMachiningBuilder)threadBuilder).NonCuttingBuilder) != 0)
                    {
                        cutcom = true;
                    }

                    feedvalue = ((NXOpen.CAM.InheritableFeedBuilder)GetFeedCutBuilder(GetHoleFeedsBuilder(threadBuilder))).Value;
                    speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetHoleFeedsBuilder(threadBuilder)));
                    NXOpen.Vector3d[] threadAxes;
                    GetDrillFeatureZz(threadBuilder, out threadAxes, out feanum);
                    // Stock is forced to 0 for this type. Unless a name rule matches,
                    // GetStockCategory therefore returns the category for zero stock.
                    ps = 0d;
                    fs = 0d;
                    if (!useNameRules || !MatchCutTypeByName(out cujin))
                    {
                        cujin = GetStockCategory(operationType, ps);
                    }

                    if (!ConfirmFeatureAxes(threadAxes))
                    {
                        threadBuilder.Destroy();
                        return false;
                    }

                    DestroyBuilder(threadBuilder);
                }
                else if (operationType == 800)
                {
                    NXOpen.CAM.CAMObject[] feedObjects = new NXOpen.CAM.CAMObject[1];
                    feedObjects[0] = operation;
                    // The cut type is chosen before feed and speed are read, using whatever ps
                    // holds at this point, because this branch does not read stock.
                    if (!useNameRules || !MatchCutTypeByName(out cujin))
                    {
                        cujin = GetStockCategory(operationType, ps);
                    }

                    NXOpen.CAM.ObjectsFeedsBuilder objectsFeeds = (NXOpen.CAM.ObjectsFeedsBuilder)CreateFeedsBuilderFor(CamSetup, feedObjects);
                    feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetObjectsFeedsBuilder(objectsFeeds)));
                    speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetObjectsFeedsBuilder(objectsFeeds)));
                    DestroyBuilder(builder);
                }
                else if (operationType == 261)
                {
                    // Type 261 is tried first as a VolumeBased25DMillingOperationBuilder and then
                    // as a FaceMillingBuilder. If it is neither, no values are read for this
                    // operation.
                    NXOpen.CAM.VolumeBased25DMillingOperationBuilder volumeBuilder = builder as NXOpen.CAM.VolumeBased25DMillingOperationBuilder;
                    if (volumeBuilder != null)
                    {
                        if ((int)GetPlanarCutcomType(GetPlanarNonCuttingBuilder(volumeBuilder)) != 0)
                        {
                            cutcom = true;
                        }

                        ps = GetInheritableDoubleValue(GetPartStock(((NXOpen.CAM.MillOperationBuilder)volumeBuilder).CutParameters));
                        fs = GetInheritableDoubleValue(GetFloorStock(GetMillCutParameters(volumeBuilder)));
                        if (!useNameRules || !MatchCutTypeByName(out cujin))
                        {
                            cujin = GetStockCategory(operationType, ps);
                        }

                        NXOpen.CAM.GeometrySetList wallList = ((NXOpen.CAM.FaceMillingBuilder)volumeBuilder).WallGeometry.GeometryList;
                        NXOpen.CAM.GeometrySet wallSet = (NXOpen.CAM.GeometrySet)FindGeometrySetItem(wallList, 0);
                        NXOpen.ScCollector wallCollector = (NXOpen.ScCollector)GetGeometrySetCollector(wallSet);
                        NXOpen.TaggedObject[] wallObjects = (NXOpen.TaggedObject[])GetCollectorObjects(wallCollector);
                        int wallCount = wallObjects.Length;
                        double partStock = GetInheritableDoubleValue(((NXOpen.CAM.CutParameters)((NXOpen.CAM.MillOperationBuilder)volumeBuilder).CutParameters).PartStock);
                        double wallStock = GetInheritableDoubleValue(((NXOpen.CAM.MillCutParameters)GetMillCutParameters(volumeBuilder)).WallStock);
                        feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(((NXOpen.CAM.MillOperationBuilder)volumeBuilder).FeedsBuilder));
                        speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetMillFeedsBuilder(volumeBuilder)));
                        // The prompt appears only when wall geometry is present and part stock
                        // differs from wall stock by 0.001 or more. For example, part 0.2 and wall
                        // 0.1 differ by 0.1 and trigger it. A reply of 2 ends the check; any other
                        // reply continues.
                        if (wallCount > 0 && !(AbsoluteValue(partStock - wallStock) < 0.001))
                        {
                            string programName = (string)GetName(GetOperationParent(operation, NXOpen.CAM.CAMSetup.View.ProgramOrder));
                            int stockReply = ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Question, ConcatStrings(programName, GetString(8664)));
                            if (stockReply == 2)
                            {
                                DestroyBuilder(volumeBuilder);
                                return false;
                            }
                        }

                        DestroyBuilder(volumeBuilder);
                    }
                    else
                    {
                        NXOpen.CAM.FaceMillingBuilder faceBuilder = builder as NXOpen.CAM.FaceMillingBuilder;
                        if (faceBuilder != null)
                        {
                            if ((int)GetPlanarCutcomType(GetPlanarNonCuttingBuilder(faceBuilder)) != 0)
                            {
                                cutcom = true;
                            }

                            ps = GetInheritableDoubleValue(GetPartStock(GetMillCutParameters(faceBuilder)));
                            fs = GetInheritableDoubleValue(GetFloorStock(GetMillCutParameters(faceBuilder)));
                            if (!useNameRules || !MatchCutTypeByName(out cujin))
                            {
                                cujin = GetStockCategory(operationType, ps);
                            }

                            feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetMillFeedsBuilder(faceBuilder)));
                            speedvalue = ((NXOpen.CAM.InheritableDoubleBuilder)GetSpindleRpmBuilder(GetMillFeedsBuilder(faceBuilder))).Value;
                            DestroyBuilder(faceBuilder);
                        }
                    }
                }
                else if (operationType == 263)
                {
                    NXOpen.CAM.ZLevelMillingBuilder zlevelBuilder = builder as NXOpen.CAM.ZLevelMillingBuilder;
                    // For types 263 and 260 the builder must have the expected class. A mismatch
                    // is reported as an error and ends the check after the builder is destroyed.
                    if (zlevelBuilder == null)
                    {
                        ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8690), GetName(operation)));
                        DestroyBuilder(builder);
                        return false;
                    }

                    ps = GetInheritableDoubleValue(GetPartStock(GetMillCutParameters(zlevelBuilder)));
                    fs = GetInheritableDoubleValue(GetFloorStock(GetMillCutParameters(zlevelBuilder)));
                    if (!useNameRules || !MatchCutTypeByName(out cujin))
                    {
                        cujin = GetStockCategory(operationType, ps);
                    }

                    if (((NXOpen.CAM.PlanarOperationBuilder)zlevelBuilder).NonCuttingBuilder.CutcomType != 0)
                    {
                        cutcom = true;
                    }

                    feedvalue = GetInheritableFeedValue(((NXOpen.CAM.FeedsBuilder)GetMillFeedsBuilder(zlevelBuilder)).FeedCutBuilder);
                    speedvalue = GetInheritableDoubleValue(((NXOpen.CAM.FeedsBuilder)GetMillFeedsBuilder(zlevelBuilder)).SpindleRpmBuilder);
                    DestroyBuilder(zlevelBuilder);
                }
                else if (operationType == 260)
                {
                    NXOpen.CAM.CavityMillingBuilder cavityBuilder = builder as NXOpen.CAM.CavityMillingBuilder;
                    if (cavityBuilder == null)
                    {
                        ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8690), GetName(operation)));
                        DestroyBuilder(builder);
                        return false;
                    }

                    ps = GetInheritableDoubleValue(GetPartStock(GetMillCutParameters(cavityBuilder)));
                    fs = GetInheritableDoubleValue(GetFloorStock(GetMillCutParameters(cavityBuilder)));
                    if (!useNameRules || !MatchCutTypeByName(out cujin))
                    {
                        cujin = GetStockCategory(operationType, ps);
                    }

                    if (((NXOpen.CAM.NcmPlanarBuilder)GetPlanarNonCuttingBuilder(cavityBuilder)).CutcomType != 0)
                    {
                        cutcom = true;
                    }

                    feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetMillFeedsBuilder(cavityBuilder)));
                    speedvalue = GetInheritableDoubleValue(((NXOpen.CAM.FeedsBuilder)GetMillFeedsBuilder(cavityBuilder)).SpindleRpmBuilder);
                    DestroyBuilder(cavityBuilder);
                }
                else
                {
                    // Any other type must at least be a MillOperationBuilder, from which part
                    // stock, floor stock, feed and speed are read.
                    NXOpen.CAM.MillOperationBuilder millBuilder = builder as NXOpen.CAM.MillOperationBuilder;
                    if (millBuilder == null)
                    {
                        ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8690), operation.Name));
                        builder.Destroy();
                        return false;
                    }

                    ps = GetInheritableDoubleValue(((NXOpen.CAM.CutParameters)GetMillCutParameters(millBuilder)).PartStock);
                    fs = ((NXOpen.CAM.MillCutParameters)GetMillCutParameters(millBuilder)).FloorStock.Value;
                    if (!useNameRules || !MatchCutTypeByName(out cujin))
                    {
                        cujin = GetStockCategory(operationType, ps);
                    }

                    feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetMillFeedsBuilder(millBuilder)));
                    speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetMillFeedsBuilder(millBuilder)));
                    millBuilder.Destroy();
                }

                // The feed and speed range check runs only while the toggle is on and isBusy is
                // true. Clearing isBusy below therefore turns it off for every later object in
                // this call.
                if (GetToggleValue(ToggleTrackOrder) && isBusy)
                {
                    string material = (string)GetCamPartMaterial(CamSetup);
                    maxSpeed = "";
                    minSpeed = "";
                    maxFeed = "";
                    minFeed = "";
                    bool hasLimits;
                    List<string> limitLines;
                    GetSetValues(SettingName, (string)GetString(8716), out hasLimits, out limitLines);
                    if (!hasLimits)
                    {
                        isBusy = false;
                        ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Warning, GetString(8886));
                    }
                    else
                    {
                        // The pattern is applied to each settings line. Its named groups give the
                        // material, the limit kind and the limit value that ReadLimits assigns.
                        Regex limitPattern = new Regex((string)GetString(4908));
                        bool limitsFound = false;
                        // The first pass looks for a line whose material group equals the part
                        // material. Each matching line is parsed and checked, so when several
                        // lines match, the operation must satisfy all of them.
                        foreach (string line in limitLines)
                        {
                            Match lineMatch = (Match)RegexMatch(limitPattern, line);
                            if (!lineMatch.Success)
                            {
                                continue;
                            }

                            if ((string)GetCaptureValue(((GroupCollection)GetMatchGroups(lineMatch))[(string)GetString(1638)]) != material)
                            {
                                continue;
                            }

                            limitsFound = true;
                            ReadLimits(limitPattern, line);
                            // Types 1700, 450 and 3000 ignore the parsed limits and use fixed
                            // bounds instead. Feed must lie between 0.15 and 10000 and speed
                            // between 50 and 20000, with the bounds themselves allowed.
                            if (operationType == 1700 || operationType == 450 || operationType == 3000)
                            {
                                if (feedvalue < 0.15 || feedvalue > 10000d || speedvalue < 50d || speedvalue > 20000d)
                                {
                                    ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8808), GetName(operation)));
                                    return false;
                                }
                            }
                            else if (operationType != 220)
                            {
                                // A value equal to a bound passes, because only strictly lower or
                                // strictly higher values fail.
                                if (feedvalue < ParseDouble(minFeed) || feedvalue > ParseDouble(maxFeed) || speedvalue < ParseDouble(minSpeed) || speedvalue > ParseDouble(maxSpeed))
                                {
                                    ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8808), operation.Name));
                                    return false;
                                }
                            }
                        }

                        // When no line names the part material, a second pass applies the lines
                        // whose material group equals one fixed fallback string, using the same
                        // checks.
                        if (!limitsFound)
                        {
                            foreach (string line in limitLines)
                            {
                                Match lineMatch = (Match)RegexMatch(limitPattern, line);
                                if (!IsGroupSuccessful(lineMatch))
                                {
                                    continue;
                                }

                                if (!IsEqualString(GetCaptureValue(GetGroupByName(lineMatch.Groups, GetString(1638))), GetString(8828)))
                                {
                                    continue;
                                }

                                limitsFound = true;
                                ReadLimits(limitPattern, line);
                                if (operationType == 1700 || operationType == 450 || operationType == 3000)
                                {
                                    if (feedvalue < 0.15 || feedvalue > 10000d || speedvalue < 50d || speedvalue > 20000d)
                                    {
                                        ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8808), GetName(operation)));
                                        return false;
                                    }
                                }
                                else if (feedvalue < ParseDouble(minFeed) || feedvalue > ParseDouble(maxFeed) || speedvalue < ParseDouble(minSpeed) || speedvalue > ParseDouble(maxSpeed))
                                {
                                    ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(GetString(8808), GetName(operation)));
                                    return false;
                                }
                            }

                            // The warning only reports that neither the material nor the fallback
                            // line was found. The operation is still accepted.
                            if (!limitsFound)
                            {
                                ShowMessageBox(nxUi.NXMessageBox, GetString(4882), NXMessageBox.DialogType.Warning, GetString(8846));
                            }
                        }
                    }
                }
            }

            // Operations outside the type 3000 branch add their toolpath time, so time accumulates
            // across all objects.
            if (!timeFromCycle)
            {
                time = time + GetOperationToolpathTime(operation);
            }
        }

        return true;

        // Types 450 and 3000 always get one fixed category. Otherwise stock decides: 0.3 gives the
        // first stock category, 0.1 the second, and 0, a negative value or null the last, because
        // a lifted comparison with null is false.
        string GetStockCategory(int kind, double? stock)
        {
            if (kind == 450 || kind == 3000)
            {
                return (string)GetString(8602);
            }

            if (stock > 0.2)
            {
                return (string)GetString(8608);
            }

            if (stock > 0d)
            {
                return (string)GetString(8614);
            }

            return (string)GetString(8622);
        }

        // Keys are tried in list order and the first one contained in the operation name wins.
        // Only when no key matches is the regex read from the settings tried on the name, and its
        // captured value is returned.
        bool MatchCutTypeByName(out string cutType)
        {
            for (int keyIndex = 0; keyIndex < GetStringListCount(nameKeys); keyIndex++)
            {
                if (StringContains(GetName(camObject), nameKeys[keyIndex]))
                {
                    cutType = nameValues[keyIndex];
                    return true;
                }
            }

            Match nameMatch = (Match)RegexMatch(new Regex((string)GetString(8558)), GetName(camObject));
            if (IsGroupSuccessful(nameMatch))
            {
                cutType = (string)GetCaptureValue(nameMatch);
                return true;
            }

            cutType = null;
            return false;
        }

        // An axis passes when each of its components added to the matching zAxis component is
        // within 0.001 of zero, meaning it points opposite the MCS Z. For example, zAxis (0,0,1)
        // and axis (0,0,-1) pass, while (0,0,1) sums to 2 and prompts. A reply other than 1
        // rejects.
        bool ConfirmFeatureAxes(NXOpen.Vector3d[] featureAxes)
        {
            for (int axisIndex = 0; axisIndex < featureAxes.Length; axisIndex++)
            {
                NXOpen.Vector3d featureAxis = featureAxes[axisIndex];
                if (AbsoluteValue(featureAxis.X + zAxis.X) > 0.001 || AbsoluteValue(featureAxis.Y + zAxis.Y) > 0.001 || AbsoluteValue(featureAxis.Z + zAxis.Z) > 0.001)
                {
                    int axisReply = ShowMessageBox(GetNXMessageBox(nxUi), GetString(4882), NXMessageBox.DialogType.Question, ConcatThreeStrings(GetString(8630), GetName(operation), GetString(8646)));
                    if (axisReply != 1)
                    {
                        return false;
                    }

                    // Once the shared count exceeds 1, the remaining axes in this array are not
                    // checked. A later call still prompts at its first mismatch before breaking.
                    confirmCount++;
                    if (confirmCount > 1)
                    {
                        break;
                    }
                }
            }

            return true;
        }

        // Every match of the pattern in the line is visited. The kind group selects which of
        // maxSpeed, minSpeed, maxFeed or minFeed receives the value group, and a later match of
        // the same kind overwrites an earlier one.
        void ReadLimits(Regex pattern, string limitLine)
        {
            foreach (Match limitMatch in pattern.Matches(limitLine))
            {
                object limitKind = GetCaptureValue(GetGroupByName(GetMatchGroups(limitMatch), GetString(5286)));
                string limitValue = (string)GetCaptureValue(GetGroupByName(GetMatchGroups(limitMatch), GetString(1638)));
                if (IsEqualString(limitKind, GetString(8732)))
                {
                    maxSpeed = limitValue;
                }
                else if (IsEqualString(limitKind, GetString(8752)))
                {
                    minSpeed = limitValue;
                }
                else if (IsEqualString(limitKind, GetString(8772)))
                {
                    maxFeed = limitValue;
                }
                else if (IsEqualString(limitKind, GetString(8790)))
                {
                    minFeed = limitValue;
                }
            }
        }
    }
}
