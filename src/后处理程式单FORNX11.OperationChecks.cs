/*
 * Checks a set of CAM operations and gathers per-operation figures: spindle speed, cut feed,
 * lowest absolute Z, part and floor stock, cutter compensation, note text, feature count, a cut
 * stock label and a summed time estimate. For each object, CheckNcOper reads the MCS and walks the
 * toolpath, then opens the operation builder that matches the subtype to read feeds and stock. It
 * calls ResolveCutStock for the label and ConfirmHoleAxes to question hole axes that do not oppose
 * MCS Z. When the limit check is on, ReadRuleLimits pulls speed and feed limits from setting rules
 * that match the part material, and IsOutsideLimits compares the values against them. A failed
 * check shows a message box and returns false at once; the limitCheckOn field and the
 * confirmedCount counter carry state from one operation to the next.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Returns true only when every object passes. Speed, feed, ps, fs, methodname and opernote are
    /// overwritten on each pass, so on success they hold the last object's values. minz is the
    /// lowest Z over all objects, and time is summed over them. objs must hold at least one
    /// element, because objs[0] is read before the loop.
    /// </summary>
    public bool CheckNcOper(CAMObject[] objs,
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
        // minz starts at double.MaxValue so that the first end point found always replaces it; if
        // no motion or cutter location Z is found, it stays at double.MaxValue.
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
        // confirmedCount is passed by ref to ConfirmHoleAxes for every hole-type operation, so the
        // number of confirmed axis questions carries over from one operation to the next within
        // this call.
        int confirmedCount = 0;
        bool matchNames = false;
        toolnumber = 0;
        // The two AskIntValue calls read integer parameters from the first object only, so
        // toolnumber and comnum describe objs[0] even when later objects differ.
        comnum = 0;
        ((UFParam)GetUfParam(ufSession)).AskIntValue(GetTag(objs[0]), 1038, out toolnumber);
        ((UFParam)GetUfParam(ufSession)).AskIntValue(objs[0].Tag, 1041, out comnum);

        bool nameCheckEnabled;
        string nameCheckValue;
        bool hasOperationNames;
        List<string> operationNames;
        List<string> cutStocks;
        // Both settings are read from bookmarksPath; the second read yields two parallel lists,
        // where operationNames[i] pairs with cutStocks[i] in ResolveCutStock.
        GetSetValue(bookmarksPath, (string)LookupString(7484), out nameCheckEnabled, out nameCheckValue);
        GetSetValues(bookmarksPath, (string)LookupString(8456), out hasOperationNames, out operationNames, out cutStocks);
        // Name-based label lookup is turned on only when the setting is enabled and its value
        // equals the looked-up string; otherwise ResolveCutStock goes straight to its subtype and
        // stock rules.
        if (nameCheckEnabled && AreStringsEqual(nameCheckValue, LookupString(8468)))
        {
            matchNames = true;
        }

        // Every object passes through the same sequence: MCS, path existence, notes, lowest Z,
        // builder values, optional limit check, then time.
        foreach (CAMObject camObject in objs)
        {
            OrientGeometry[] orientGeometries;
            CycMcs(camObject, out orientGeometries);
            if (orientGeometries == null)
            {
                // An object with no orientation geometry cannot give an MCS, so the check stops
                // and names that object.
                ShowMessageBox(GetMessageBox(nxUi), LookupString(4882), NXMessageBox.DialogType.Error, ConcatStrings(LookupString(8962), GetObjectName(camObject)));
                return false;
            }

            // A temporary builder on the first orientation geometry exposes the MCS. Its Z column
            // becomes mcsZ for the hole axis check, and the coordinate system is used later for
            // the absolute transform. The builder is destroyed once the orientation has been
            // copied out.
            MillOrientGeomBuilder orientBuilder = (MillOrientGeomBuilder)CreateMillOrientGeomBuilderFor(GetCamGroupCollection(camSetup), orientGeometries[0]);
            CartesianCoordinateSystem mcs = (CartesianCoordinateSystem)GetMcs(orientBuilder);
            Matrix3x3 orientation = mcs.Orientation.Element;
            Vector3d mcsZ = new Vector3d(orientation.Zx, orientation.Zy, orientation.Zz);
            DestroyBuilder(orientBuilder);

            // A cast with as gives null for a non-Operation object, which is rejected here before
            // any operation member is used.
            Operation operation = camObject as Operation;
            if (operation == null)
            {
                ShowMessageBox(nxUi.NXMessageBox, LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8950));
                return false;
            }
            // The operation's parent in the machine tool view supplies methodname.
            NCGroup toolGroup = (NCGroup)GetOperationParent(operation, CAMSetup.View.MachineTool);
            methodname = toolGroup.Name;
            bool isDrilling = false;

            // An operation without a generated path is rejected before its Path is read.
            if (!CheckPathExists(operation))
            {
                ((NXMessageBox)GetMessageBox(nxUi)).Show((string)LookupString(4882), NXMessageBox.DialogType.Error, Resources2.StringTable.GetString(8490) + (string)GetObjectName(operation));
                return false;
            }

            NXOpen.CAM.Path path = (NXOpen.CAM.Path)GetCamObjectPath(operation);
            ObjectNotes notes = workPart.CAMSetup.CreateObjectNotes(operation);
            // Only the first notes entry is kept; with no notes, opernote keeps the value it had
            // earlier in the call.
            if (((Array)GetNotesText(GetObjectNotes(notes))).Length != 0)
            {
                opernote = (string)((object[])GetNotesText(notes.Notes))[0];
            }

            // Lowest Z of the toolpath in absolute coordinates
            PathEvent pathEvent = (PathEvent)GetPathFirstEvent(path);
            // toAbsolute turns MCS-local points into absolute ones. Each end point below goes
            // through XFpoint with it before its Z is compared.
            double[] toAbsolute = Tan_MAT_To_ABS(mcs);
            CamPathMotionType motionType = default(CamPathMotionType);
            CamPathMotionShapeType shapeType = default(CamPathMotionShapeType);
            // Events are read in path order. For motion events, only the end point of a linear,
            // circular or helical move is compared with minz.
            while (pathEvent != null)
            {
                CamPathToolpathEventType eventType = GetPathToolpathEventType(path, pathEvent);
                if (eventType == CamPathToolpathEventType.Motion)
                {
                    path.IsToolpathEventAMotion(pathEvent, out motionType, out shapeType);
                    if (shapeType == CamPathMotionShapeType.Linear)
                    {
                        PathLinearMotion linearMotion = (PathLinearMotion)GetPathLinearMotion(path, pathEvent);
                        Point3d endPoint = XFpoint(GetLinearMotionEndPoint(linearMotion), toAbsolute);
                        if (endPoint.Z < minz)
                        {
                            minz = endPoint.Z;
                        }
                    }
                    else if (shapeType == CamPathMotionShapeType.Circular)
                    {
                        PathCircularMotion circularMotion = (PathCircularMotion)GetPathCircularMotion(path, pathEvent);
                        Point3d endPoint = XFpoint(GetLinearMotionEndPoint(circularMotion), toAbsolute);
                        if (endPoint.Z < minz)
                        {
                            minz = endPoint.Z;
                        }
                    }
                    else if (shapeType == CamPathMotionShapeType.Helical)
                    {
                        PathHelixMotion helixMotion = (PathHelixMotion)GetPathHelixMotion(path, pathEvent);
                        Point3d endPoint = XFpoint(helixMotion.EndPoint, toAbsolute);
                        if (endPoint.Z < minz)
                        {
                            minz = endPoint.Z;
                        }
                    }
                }

                // On the first Level event, the whole operation is written as a cutter location
                // file and the lowest Z from FindZminInClsf is merged into minz. The break then
                // ends the event walk, so events after it are not read.
                if (eventType == CamPathToolpathEventType.Level)
                {
                    CAMObject[] clsfObjects = new CAMObject[1];
                    clsfObjects[0] = operation;
                    string clsfFile = clsfPath;
                    // The folder is created when it is missing. The file is created or truncated
                    // to empty and closed before WriteCutterLocationFile writes to that path.
                    if (!System.IO.Directory.Exists(clsfFile))
                    {
                        System.IO.Directory.CreateDirectory(clsfFile);
                    }
                    clsfFile = (string)ConcatStrings(clsfFile, LookupString(8502));
                    System.IO.FileStream clsfStream = new System.IO.FileStream(clsfFile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                    clsfStream.Close();
                    try
                    {
                        WriteCutterLocationFile(GetCamSetup(workPart), clsfObjects, Resources2.StringTable.GetString(8524), clsfFile, CAMSetup.OutputUnits.Metric);
                    }
                    catch (Exception ex)
                    {
                        // A write failure reports the operation name with the exception text and
                        // stops the whole check.
                        ShowMessageBox(GetMessageBox(nxUi), Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, string.Concat((string)LookupString(8542), (string)GetObjectName(operation), ex.ToString()));
                        return false;
                    }
                    // The file's lowest Z only replaces minz when it is lower, so motion end
                    // points read before the Level event still count.
                    double clsfMinZ = FindZminInClsf(clsfFile);
                    if (clsfMinZ < minz)
                    {
                        minz = clsfMinZ;
                    }
                    break;
                }

                pathEvent = (PathEvent)GetNextPathEvent(pathEvent);
            }

            // The cast with as yields null for a CAMObject that is not an Operation; such an
            // object is already rejected right after the cast.
            if (operation == null)
            {
                ShowMessageBox(nxUi.NXMessageBox, LookupString(4882), NXMessageBox.DialogType.Error, LookupString(8950));
                return false;
            }

            OperationBuilder builder;
            int operType;
            int operSubtype;
            // GetOperBuilder gives the builder along with the type and subtype; the subtype picks
            // the builder class that the branches below cast to.
            GetOperBuilder(operation, out builder, out operType, out operSubtype);

            if (builder == null)
            {
                // Without a builder, only subtype 220 goes on; any other subtype stops the check
                // with an error.
                if (operSubtype != 220)
                {
                    ShowMessageBox(GetMessageBox(nxUi), LookupString(4882), NXMessageBox.DialogType.Error, Resources2.StringTable.GetString(8934));
                    return false;
                }
                // On this path the stocks become null and cujin becomes a fixed label without
                // ResolveCutStock. Speed and feed come from a feeds builder made for this
                // operation alone, which is destroyed once read.
                ps = null;
                fs = null;
                cujin = (string)LookupString(8926);
                cutcom = false;
                CAMObject[] feedObjects = new CAMObject[1];
                feedObjects[0] = operation;
                ObjectsFeedsBuilder objectsFeedsBuilder = workPart.CAMSetup.CreateFeedsBuilder(feedObjects);
                speedvalue = ((InheritableDoubleBuilder)GetSpindleRpmBuilder(objectsFeedsBuilder.FeedsBuilder)).Value;
                feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetObjectsFeedsBuilder(objectsFeedsBuilder)));
                objectsFeedsBuilder.Destroy();
            }
            else
            {
                // Subtype 3000 uses a HoleMachiningBuilder and gets its own time estimate in place
                // of the toolpath time.
                if (operSubtype == 3000)
                {
                    HoleMachiningBuilder holeBuilder = (HoleMachiningBuilder)builder;
                    feedvalue = ((InheritableFeedBuilder)GetFeedCutBuilder(GetFeedsBuilder(holeBuilder))).Value;
                    speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetFeedsBuilder(holeBuilder)));
                    double featureLength = GetDrillFeaturelen(holeBuilder);
                    double stepover = GetInheritableDoubleValue(GetStepoverDistanceBuilder(GetAxialStepover(GetCycleTable(holeBuilder))));
                    isDrilling = true;
                    // Example: featureLength 30, stepover 3, feed 150 give peckTime 30 / 3 × 0.02
                    // = 0.2, and time grows by 30 / 150 + 0.2 = 0.4. A zero stepover is treated as
                    // 1, so peckTime becomes featureLength × 0.02. A zero feed makes the double
                    // division infinite.
                    double peckTime = featureLength / (stepover == 0d ? 1d : stepover) * 0.02;
                    time = time + (featureLength / feedvalue + peckTime);
                    // For subtype 3000, ResolveCutStock returns its fixed label unless a name rule
                    // matches first, so the ps passed here does not change the result.
                    cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, ps, cujin);
                    Vector3d[] holeAxes;
                    // feanum is set from the hole features; their axes are checked against mcsZ,
                    // and the builder is destroyed whether the check passes or fails.
                    GetDrillFeatureZz(holeBuilder, out holeAxes, out feanum);
                    if (!ConfirmHoleAxes(holeAxes, mcsZ, operation, ref confirmedCount))
                    {
                        holeBuilder.Destroy();
                        return false;
                    }
                    holeBuilder.Destroy();
                }
                else if (operSubtype == 2700)
                {
                    CylinderMillingBuilder cylinderBuilder = (CylinderMillingBuilder)builder;
                    feedvalue = GetInheritableFeedValue(((FeedsBuilder)GetFeedsBuilder(cylinderBuilder)).FeedCutBuilder);
                    speedvalue = ((InheritableDoubleBuilder)GetSpindleRpmBuilder(GetFeedsBuilder(cylinderBuilder))).Value;
                    // Part stock here comes from the hole cutting parameters; fs keeps whatever
                    // value it already had.
                    ps = ((InheritableDoubleBuilder)GetPartStock(GetHoleCuttingParameters(cylinderBuilder))).Value;
                    cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, ps, cujin);
                    // Any nonzero cutcom type sets cutcom. The only place that resets it to false
                    // is the builder-less subtype 220 path.
                    if ((int)((NcmHoleMachining)GetHoleNonCuttingBuilder(cylinderBuilder)).CutcomType != 0)
                    {
                        cutcom = true;
                    }
                    Vector3d[] holeAxes;
                    GetDrillFeatureZz(cylinderBuilder, out holeAxes, out feanum);
                    if (!ConfirmHoleAxes(holeAxes, mcsZ, operation, ref confirmedCount))
                    {
                        DestroyBuilder(cylinderBuilder);
                        return false;
                    }
                    DestroyBuilder(cylinderBuilder);
                }
                else if (operSubtype == 1700)
                {
                    ThreadMillingBuilder threadBuilder = builder as ThreadMillingBuilder;
                    if ((int)GetHoleCutcomType(GetHoleNonCuttingBuilder(threadBuilder)) != 0)
                    {
                        cutcom = true;
                    }
                    feedvalue = GetInheritableFeedValue(((FeedsBuilder)GetFeedsBuilder(threadBuilder)).FeedCutBuilder);
                    speedvalue = GetInheritableDoubleValue(((FeedsBuilder)GetFeedsBuilder(threadBuilder)).SpindleRpmBuilder);
                    Vector3d[] threadAxes;
                    GetDrillFeatureZz(threadBuilder, out threadAxes, out feanum);
                    // Thread milling passes 0 as the part stock. Without a name match, the label
                    // therefore falls past the subtype and stock tests to the last default.
                    cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, 0d, cujin);
                    if (!ConfirmHoleAxes(threadAxes, mcsZ, operation, ref confirmedCount))
                    {
                        threadBuilder.Destroy();
                        return false;
                    }
                    threadBuilder.Destroy();
                }
                else if (operSubtype == 800)
                {
                    // Subtype 800 reads feeds through an ObjectsFeedsBuilder made for this
                    // operation; with a stock of 0, the label is the default unless a name rule
                    // matches.
                    CAMObject[] feedObjects = new CAMObject[1];
                    feedObjects[0] = operation;
                    cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, 0d, cujin);
                    ObjectsFeedsBuilder objectsFeedsBuilder = (ObjectsFeedsBuilder)CreateFeedsBuilderFor(camSetup, feedObjects);
                    feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetObjectsFeedsBuilder(objectsFeedsBuilder)));
                    speedvalue = GetInheritableDoubleValue(objectsFeedsBuilder.FeedsBuilder.SpindleRpmBuilder);
                    DestroyBuilder(builder);
                }
                else if (operSubtype == 261)
                {
                    // Subtype 261 tries two builder classes in turn. If neither cast succeeds,
                    // nothing is read, and speed, feed and stock keep their earlier values.
                    VolumeBased25DMillingOperationBuilder floorWallBuilder = builder as VolumeBased25DMillingOperationBuilder;
                    if (floorWallBuilder != null)
                    {
                        if ((int)GetPlanarCutcomType(floorWallBuilder.NonCuttingBuilder) != 0)
                        {
                            cutcom = true;
                        }
                        ps = GetInheritableDoubleValue(((CutParameters)GetMillCutParameters(floorWallBuilder)).PartStock);
                        fs = GetInheritableDoubleValue(GetMillFloorStock(GetMillCutParameters(floorWallBuilder)));
                        cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, ps, cujin);
                        GeometrySetList geometryList = ((NXOpen.CAM.Geometry)GetFaceWallGeometry(floorWallBuilder)).GeometryList;
                        // Only the first geometry set of the face wall geometry is counted for the
                        // question below.
                        GeometrySet geometrySet = (GeometrySet)FindGeometrySetItem(geometryList, 0);
                        ScCollector collector = (ScCollector)GetGeometrySetCollector(geometrySet);
                        TaggedObject[] selectedObjects = (TaggedObject[])GetCollectorObjects(collector);
                        int selectedCount = selectedObjects.Length;
                        double partStock = GetInheritableDoubleValue(GetPartStock(GetMillCutParameters(floorWallBuilder)));
                        double wallStock = GetInheritableDoubleValue(GetMillWallStock(GetMillCutParameters(floorWallBuilder)));
                        feedvalue = GetInheritableFeedValue(floorWallBuilder.FeedsBuilder.FeedCutBuilder);
                        speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetMillFeedsBuilder(floorWallBuilder)));
                        // The question appears when at least one object is selected and part stock
                        // and wall stock differ by 0.001 or more. For example, 0.3 against 0.1
                        // asks, while 0.1 against 0.1005 does not. An answer of 2 stops the check.
                        if (selectedCount > 0 && !(AbsoluteValue(partStock - wallStock) < 0.001))
                        {
                            string programName = ((NXObject)GetOperationParent(operation, CAMSetup.View.ProgramOrder)).Name;
                            int answer = ShowMessageBox(GetMessageBox(nxUi), LookupString(4882), NXMessageBox.DialogType.Question, ConcatStrings(programName, Resources2.StringTable.GetString(8664)));
                            if (answer == 2)
                            {
                                DestroyBuilder(floorWallBuilder);
                                return false;
                            }
                        }
                        DestroyBuilder(floorWallBuilder);
                    }
                    else
                    {
                        FaceMillingBuilder faceBuilder = builder as FaceMillingBuilder;
                        if (faceBuilder != null)
                        {
                            if ((int)GetPlanarCutcomType(GetPlanarNonCuttingBuilder(faceBuilder)) != 0)
                            {
                                cutcom = true;
                            }
                            ps = GetInheritableDoubleValue(GetPartStock(GetMillCutParameters(faceBuilder)));
                            fs = ((InheritableDoubleBuilder)GetMillFloorStock(GetMillCutParameters(faceBuilder))).Value;
                            cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, ps, cujin);
                            feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetMillFeedsBuilder(faceBuilder)));
                            speedvalue = ((InheritableDoubleBuilder)GetSpindleRpmBuilder(GetMillFeedsBuilder(faceBuilder))).Value;
                            faceBuilder.Destroy();
                        }
                    }
                }
                else if (operSubtype == 263)
                {
                    ZLevelMillingBuilder zLevelBuilder = builder as ZLevelMillingBuilder;
                    // Subtypes 263 and 260 each need their own builder class. On a mismatch, the
                    // code reports the operation name, destroys the builder and stops.
                    if (zLevelBuilder == null)
                    {
                        ShowMessageBox(GetMessageBox(nxUi), LookupString(4882), NXMessageBox.DialogType.Error, ConcatStrings(LookupString(8690), operation.Name));
                        DestroyBuilder(builder);
                        return false;
                    }
                    ps = ((InheritableDoubleBuilder)GetPartStock(GetMillCutParameters(zLevelBuilder))).Value;
                    fs = GetInheritableDoubleValue(GetMillFloorStock(GetMillCutParameters(zLevelBuilder)));
                    cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, ps, cujin);
                    if ((int)GetPlanarCutcomType(GetPlanarNonCuttingBuilder(zLevelBuilder)) != 0)
                    {
                        cutcom = true;
                    }
                    feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(zLevelBuilder.FeedsBuilder));
                    speedvalue = GetInheritableDoubleValue(zLevelBuilder.FeedsBuilder.SpindleRpmBuilder);
                    DestroyBuilder(zLevelBuilder);
                }
                else if (operSubtype == 260)
                {
                    CavityMillingBuilder cavityBuilder = builder as CavityMillingBuilder;
                    if (cavityBuilder == null)
                    {
                        ShowMessageBox(GetMessageBox(nxUi), LookupString(4882), NXMessageBox.DialogType.Error, ConcatStrings(LookupString(8690), GetObjectName(operation)));
                        DestroyBuilder(builder);
                        return false;
                    }
                    ps = ((InheritableDoubleBuilder)GetPartStock(cavityBuilder.CutParameters)).Value;
                    fs = GetInheritableDoubleValue(GetMillFloorStock(GetMillCutParameters(cavityBuilder)));
                    cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, ps, cujin);
                    if ((int)((NcmPlanarBuilder)GetPlanarNonCuttingBuilder(cavityBuilder)).CutcomType != 0)
                    {
                        cutcom = true;
                    }
                    feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetMillFeedsBuilder(cavityBuilder)));
                    speedvalue = GetInheritableDoubleValue(((FeedsBuilder)GetMillFeedsBuilder(cavityBuilder)).SpindleRpmBuilder);
                    DestroyBuilder(cavityBuilder);
                }
                else
                {
                    // Any other subtype must cast to MillOperationBuilder; otherwise the builder
                    // is destroyed and the check fails.
                    MillOperationBuilder millBuilder = builder as MillOperationBuilder;
                    if (millBuilder == null)
                    {
                        ShowMessageBox(GetMessageBox(nxUi), Resources2.StringTable.GetString(4882), NXMessageBox.DialogType.Error, ConcatStrings(LookupString(8690), GetObjectName(operation)));
                        builder.Destroy();
                        return false;
                    }
                    ps = GetInheritableDoubleValue(GetPartStock(GetMillCutParameters(millBuilder)));
                    fs = GetInheritableDoubleValue(GetMillFloorStock(GetMillCutParameters(millBuilder)));
                    cujin = ResolveCutStock(camObject, matchNames, operationNames, cutStocks, operSubtype, ps, cujin);
                    feedvalue = GetInheritableFeedValue(millBuilder.FeedsBuilder.FeedCutBuilder);
                    speedvalue = GetInheritableDoubleValue(((FeedsBuilder)GetMillFeedsBuilder(millBuilder)).SpindleRpmBuilder);
                    DestroyBuilder(millBuilder);
                }

                // Speed and feed limits by part material
                bool checkLimits = GetToggleValue(LimitCheckToggle) ? limitCheckOn : false;
                // The check runs only when the toggle is on and limitCheckOn is still set. It sits
                // inside the builder branch, so the builder-less subtype 220 path never reaches
                // it.
                if (checkLimits)
                {
                    string material = (string)ReadPartMaterial(camSetup);
                    // The four limit strings start empty and are filled by ReadRuleLimits by ref.
                    // Because they persist across rules, a bound read from an earlier rule stays
                    // when a later rule leaves it out.
                    string maxSpeed = "";
                    string minSpeed = "";
                    string maxFeed = "";
                    string minFeed = "";
                    bool limitsEnabled;
                    List<string> limitRules;
                    GetSetValues(bookmarksPath, (string)LookupString(8716), out limitsEnabled, out limitRules);
                    if (!limitsEnabled)
                    {
                        // Clearing limitCheckOn turns off the limit check for the remaining
                        // operations, so the warning appears only once.
                        limitCheckOn = false;
                        ShowMessageBox(nxUi.NXMessageBox, Resources2.StringTable.GetString(4882), NXMessageBox.DialogType.Warning, LookupString(8886));
                    }
                    else
                    {
                        // ruleRegex first tests whether a rule matches at all, then ReadRuleLimits
                        // uses it to enumerate every match inside the same rule.
                        Regex ruleRegex = new Regex((string)LookupString(4908));
                        bool ruleFound = false;
                        // Every rule whose named group equals the material is checked, not only
                        // the first; any one that is out of limits fails the check.
                        foreach (string rule in limitRules)
                        {
                            Match ruleMatch = (Match)RegexMatch(ruleRegex, rule);
                            if (!GroupSucceeded(ruleMatch))
                            {
                                continue;
                            }
                            if (!AreStringsEqual(((Capture)GetGroupByName(ruleMatch.Groups, Resources2.StringTable.GetString(1638))).Value, material))
                            {
                                continue;
                            }
                            ruleFound = true;
                            ReadRuleLimits(ruleRegex, rule, ref maxSpeed, ref minSpeed, ref maxFeed, ref minFeed);
                            if (IsOutsideLimits(operSubtype, false, speedvalue, feedvalue, maxSpeed, minSpeed, maxFeed, minFeed))
                            {
                                ShowMessageBox(GetMessageBox(nxUi), LookupString(4882), NXMessageBox.DialogType.Error, ConcatStrings(LookupString(8808), GetObjectName(operation)));
                                return false;
                            }
                        }

                        // With no rule for the material, rules whose group equals a second
                        // looked-up string are used instead, with includeSubtype220 set so that
                        // subtype 220 is also tested against them.
                        if (!ruleFound)
                        {
                            foreach (string rule in limitRules)
                            {
                                Match ruleMatch = (Match)RegexMatch(ruleRegex, rule);
                                if (!GroupSucceeded(ruleMatch))
                                {
                                    continue;
                                }
                                if (!AreStringsEqual(((Capture)GetGroupByName(GetMatchGroups(ruleMatch), Resources2.StringTable.GetString(1638))).Value, LookupString(8828)))
                                {
                                    continue;
                                }
                                ruleFound = true;
                                ReadRuleLimits(ruleRegex, rule, ref maxSpeed, ref minSpeed, ref maxFeed, ref minFeed);
                                if (IsOutsideLimits(operSubtype, true, speedvalue, feedvalue, maxSpeed, minSpeed, maxFeed, minFeed))
                                {
                                    ShowMessageBox(nxUi.NXMessageBox, LookupString(4882), NXMessageBox.DialogType.Error, string.Concat(Resources2.StringTable.GetString(8808), (string)GetObjectName(operation)));
                                    return false;
                                }
                            }

                            // When no rule applies at all, only a warning is shown, and the
                            // operation still passes.
                            if (!ruleFound)
                            {
                                ((NXMessageBox)GetMessageBox(nxUi)).Show(Resources2.StringTable.GetString(4882), NXMessageBox.DialogType.Warning, (string)LookupString(8846));
                            }
                        }
                    }
                }
            }

            // isDrilling is reset for each object, so every object outside subtype 3000 adds its
            // GetOperationToolpathTime to the running total.
            if (!isDrilling)
            {
                time = time + GetOperationToolpathTime(operation);
            }
        }

        return true;
    }

    // Cut stock text: from the name lists, from the operation name, or from the part stock
    private string ResolveCutStock(CAMObject camObject, bool matchNames, List<string> names, List<string> stocks, int operSubtype, double? partStock, string current)
    {
        if (matchNames)
        {
            // The first listed name contained in the object's name wins and returns the stock at
            // the same index, so stocks needs at least as many entries as names.
            for (int i = 0; i < GetStringListCount(names); i++)
            {
                if (StringContains(GetObjectName(camObject), names[i]))
                {
                    return stocks[i];
                }
            }
            // When no listed name matches, a regex over the object's name can still supply the
            // label from its captured text.
            Match nameMatch = (Match)RegexMatch(new Regex((string)LookupString(8558)), GetObjectName(camObject));
            if (GroupSucceeded(nameMatch))
            {
                return (string)GetCaptureValue(nameMatch);
            }
        }
        // Subtypes 450 and 3000 get a fixed label whatever their stock.
        if (operSubtype == 450 || operSubtype == 3000)
        {
            return (string)LookupString(8602);
        }
        // Examples: 0.3 gives the first label, while 0.2 and 0.1 give the second. Zero or a
        // negative value gives the last. A null partStock makes both lifted comparisons false and
        // also ends at the last label.
        if (partStock > 0.2)
        {
            return (string)LookupString(8608);
        }
        if (partStock > 0d)
        {
            return (string)LookupString(8614);
        }
        return (string)LookupString(8622);
    }

    // Asks about hole axes that are not opposite to the MCS Z axis
    private bool ConfirmHoleAxes(Vector3d[] holeAxes, Vector3d mcsZ, Operation operation, ref int confirmedCount)
    {
        // An axis passes when each component of axis + mcsZ is within 0.001 of zero, which means
        // it points opposite to MCS Z. With mcsZ (0,0,1), an axis of (0,0,-1) passes silently,
        // while (0,0,1) sums to (0,0,2) and raises a question.
        foreach (Vector3d axis in holeAxes)
        {
            if (AbsoluteValue(axis.X + mcsZ.X) > 0.001 || AbsoluteValue(axis.Y + mcsZ.Y) > 0.001 || AbsoluteValue(axis.Z + mcsZ.Z) > 0.001)
            {
                int answer = ShowMessageBox(GetMessageBox(nxUi), Resources2.StringTable.GetString(4882), NXMessageBox.DialogType.Question, ConcatThreeStrings(LookupString(8630), GetObjectName(operation), Resources2.StringTable.GetString(8646)));
                // Any answer other than 1 rejects the operation.
                if (answer != 1)
                {
                    return false;
                }
                // When the counter starts at 0, two questions can be asked in one call; the second
                // yes returns true and skips the remaining axes. Once the counter is above 1,
                // later calls return after their first yes.
                confirmedCount++;
                if (confirmedCount > 1)
                {
                    return true;
                }
            }
        }
        // Reached when every axis passed or was confirmed; an empty axis array also ends here and
        // returns true.
        return true;
    }

    /// <summary>
    /// Each regex match in the rule gives a limit name and a value from two named groups. The name
    /// is compared with four looked-up strings to pick which output gets the value. Names that
    /// match none are ignored, and a later match with the same name overwrites an earlier one.
    /// </summary>
    private void ReadRuleLimits(Regex ruleRegex, string rule, ref string maxSpeed, ref string minSpeed, ref string maxFeed, ref string minFeed)
    {
        foreach (Match limitMatch in (MatchCollection)RegexMatches(ruleRegex, rule))
        {
            object limitName = GetCaptureValue(GetGroupByName(GetMatchGroups(limitMatch), Resources2.StringTable.GetString(5286)));
            string limitValue = (string)GetCaptureValue(GetGroupByName(GetMatchGroups(limitMatch), LookupString(1638)));
            if (AreStringsEqual(limitName, LookupString(8732)))
            {
                maxSpeed = limitValue;
            }
            else if (AreStringsEqual(limitName, LookupString(8752)))
            {
                minSpeed = limitValue;
            }
            else if (AreStringsEqual(limitName, LookupString(8772)))
            {
                maxFeed = limitValue;
            }
            else if (AreStringsEqual(limitName, LookupString(8790)))
            {
                minFeed = limitValue;
            }
        }
    }

    private bool IsOutsideLimits(int operSubtype, bool includeSubtype220, double speed, double feed, string maxSpeed, string minSpeed, string maxFeed, string minFeed)
    {
        // Subtypes 1700, 450 and 3000 use fixed bounds and ignore the rule strings. For example,
        // feed 0.1 with speed 3000 is out because 0.1 < 0.15.
        if (operSubtype == 1700 || operSubtype == 450 || operSubtype == 3000)
        {
            return feed < 0.15 || feed > 10000d || speed < 50d || speed > 20000d;
        }
        // In the material-rule pass, subtype 220 is never reported as out of limits.
        if (!includeSubtype220 && operSubtype == 220)
        {
            return false;
        }
        // Each bound string is parsed and compared with strict inequalities, so a value equal to a
        // bound passes and any one side out of range returns true.
        return feed < ParseDouble(minFeed) || feed > ParseDouble(maxFeed) || speed < ParseDouble(minSpeed) || speed > ParseDouble(maxSpeed);
    }
}
