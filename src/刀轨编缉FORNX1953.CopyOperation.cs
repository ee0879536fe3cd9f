/*
 * Static fields get their initial values, an existing CAM operation is copied through a transform
 * builder, and motion events are removed from a tool path. The static constructor clears the
 * session, UI and listing-window fields and fills the snap-point, entity-type and curve-rule
 * constants with powers of two, so callers can OR them into one mask. Tran and Empty work directly
 * on NX objects. Most of the remaining members are one-line static helpers that cast their object
 * arguments to the expected NX or .NET type and forward a single property access or call. A wrong
 * argument type therefore surfaces as an InvalidCastException in the helper, not at the call site.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BSPLINE;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Display;
using NXOpen.GeometricUtilities;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 刀轨编缉FORNX1953
{
    /// <summary>
    /// Runs once, before the first static member is used or the first instance is created, so every
    /// constant below is set before any dialog code reads it.
    /// </summary>
    static 刀轨编缉FORNX1953()
    {
        // These shared handles start null and must be assigned elsewhere before helpers such as
        // GetWorkPart or GetListingWindow are given them.
        session = null;
        ufSession = null;
        ui = null;
        listingWindow = null;
        // Each flag is a distinct power of two, so any set of them combines into a mask without
        // overlap; for example EndPoint | MidPoint = 8 | 16 = 24.
        SnapPointTypesEnabled_UserDefined = 1;
        SnapPointTypesEnabled_Inferred = 2;
        SnapPointTypesEnabled_ScreenPosition = 4;
        SnapPointTypesEnabled_EndPoint = 8;
        SnapPointTypesEnabled_MidPoint = 16;
        SnapPointTypesEnabled_ControlPoint = 32;
        SnapPointTypesEnabled_Intersection = 64;
        SnapPointTypesEnabled_ArcCenter = 128;
        SnapPointTypesEnabled_QuadrantPoint = 256;
        SnapPointTypesEnabled_ExistingPoint = 512;
        SnapPointTypesEnabled_PointonCurve = 1024;
        SnapPointTypesEnabled_PointonSurface = 2048;
        SnapPointTypesEnabled_PointConstructor = 4096;
        SnapPointTypesEnabled_TwocurveIntersection = 8192;
        SnapPointTypesEnabled_TangentPoint = 16384;
        SnapPointTypesEnabled_Poles = 32768;
        SnapPointTypesEnabled_BoundedGridPoint = 65536;
        SnapPointTypesEnabled_FacetVertexPoint = 131072;
        SnapPointTypesEnabled_DefiningPoint = 262144;
        // The on-by-default set reuses the enabled values name for name but is a subset:
        // UserDefined, Inferred, ScreenPosition, TwocurveIntersection, TangentPoint, Poles and
        // DefiningPoint have no default entry.
        SnapPointTypesOnByDefault_EndPoint = 8;
        SnapPointTypesOnByDefault_MidPoint = 16;
        SnapPointTypesOnByDefault_ControlPoint = 32;
        SnapPointTypesOnByDefault_Intersection = 64;
        SnapPointTypesOnByDefault_ArcCenter = 128;
        SnapPointTypesOnByDefault_QuadrantPoint = 256;
        SnapPointTypesOnByDefault_ExistingPoint = 512;
        SnapPointTypesOnByDefault_PointonCurve = 1024;
        SnapPointTypesOnByDefault_PointonSurface = 2048;
        SnapPointTypesOnByDefault_PointConstructor = 4096;
        SnapPointTypesOnByDefault_BoundedGridPoint = 65536;
        SnapPointTypesOnByDefault_FacetVertexPoint = 131072;
        // Only four entity bits are defined here (1, 4, 8, 64), so a mask built from them never
        // sets 2, 16 or 32.
        EntityType_AllowEdges = 1;
        EntityType_AllowCurves = 4;
        EntityType_AllowPoint = 8;
        EntityType_AllowBodies = 64;
        // The curve-rule values skip 128, 1024 and 4096, so those bits stay unset in any
        // combination of these constants.
        CurveRules_SingleCurve = 1;
        CurveRules_ConnectedCurves = 2;
        CurveRules_TangentCurves = 4;
        CurveRules_FaceEdges = 8;
        CurveRules_BodyEdges = 16;
        CurveRules_SheetEdges = 32;
        CurveRules_FeatureCurves = 64;
        CurveRules_VertexEdges = 256;
        CurveRules_VertexTangentEdges = 512;
        CurveRules_RegionBoundaryCurves = 2048;
        CurveRules_OuterEdgesofFaces = 8192;
        CurveRules_RibTopFaceEdges = 16384;
        CurveRules_FeatureIntersectionEdges = 32768;
    }

    /// <summary>
    /// Returns a duplicate of oper produced by a copy transform with zero offset, so the new
    /// operation's path matches the source; the builder is destroyed before returning, and only the
    /// copied operation escapes.
    /// </summary>
    public NXOpen.CAM.Operation Tran(NXOpen.CAM.Operation oper)
    {
        // The builder takes an array of CAM objects; here it holds exactly one element, the source
        // operation.
        NXOpen.CAM.CAMObject[] objects = new NXOpen.CAM.CAMObject[1];
        objects[0] = oper;
        OperationTransformBuilder operTransformBuilder = workPart.CAMSetup.CreateOperationTransformBuilder(objects);
        Point3d origin = new Point3d(0, 0, 0);
        Vector3d vector = new Vector3d(0, 0, 1);
        // A plane through the origin with a +Z normal is created in the work part and handed to
        // the builder as its transform plane.
        Plane plane = (Plane)workPart.Planes.CreatePlane(origin, vector, SmartObject.UpdateOption.WithinModeling);
        SetTransformPlane(operTransformBuilder, plane);
        // All three deltas are zero, so the copy is not moved relative to the original.
        operTransformBuilder.DeltaXc = 0;
        SetTransformDeltaYc(operTransformBuilder, 0);
        SetTransformDeltaZc(operTransformBuilder, 0);
        SetTransformMotionType(operTransformBuilder, default(OperationTransformBuilder.Motion));
        // Copy with a count of 1 asks for exactly one new object while the original stays in
        // place.
        SetTransformMoveCopyResult(operTransformBuilder, OperationTransformBuilder.Result.Copy);
        SetTransformCopyCount(operTransformBuilder, 1);
        // Commit creates the copy; its return value is not used, and the copy is read from
        // GetCommittedObjects instead.
        NXOpen.NXObject nXObject = operTransformBuilder.Commit();
        NXOpen.NXObject[] committedObjects = operTransformBuilder.GetCommittedObjects();
        // Takes the first committed object as the copy; with a copy count of 1 that is the only
        // expected result, and the cast throws if it is not an Operation.
        NXOpen.CAM.Operation outoper2 = (NXOpen.CAM.Operation)committedObjects[0];
        // Destroy releases the builder after the committed objects have been read, so the copy is
        // already held before cleanup.
        operTransformBuilder.Destroy();

        return outoper2;

    }

    //清空轨迹所有内容
    public void Empty(NXOpen.CAM.Path path)
    {
        // Walks backward from the last event, visiting NumberOfToolpathEvents events; an empty
        // path (count 0) skips the loop entirely.
        NXOpen.CAM.PathEvent lastEvent = path.GetLastEvent();
        int count = path.NumberOfToolpathEvents;
        bool Descending = count > 0 ? true : false;
        while (Descending)
        {
            // Only Motion events are deleted, so events of other types are left in the path.
            var evetntype = path.GetToolpathEventType(lastEvent);
            bool mark = evetntype == CamPathToolpathEventType.Motion ? true : false;
            // The previous event is fetched before any deletion, so the walk still has its next
            // step after the current event is removed.
            PathEvent previousEvent = (PathEvent)GetPreviousPathEvent(lastEvent);
            if (mark)
            {
                path.DeleteOneEvent(lastEvent);
            }
            lastEvent = previousEvent;
            // The counter drops once per visited event, whether or not it was deleted; with 5
            // events the loop runs exactly 5 times.
            count--;
            Descending = count > 0;
        }

    }

    /// <summary>
    /// Returns the UF session as object; callers cast it back to UFSession, as GetUFSessionObj
    /// does.
    /// </summary>
    internal static object GetUFSession()
    {
        return NXOpen.UF.UFSession.GetUFSession();
    }

    /// <summary>
    /// The ps argument must be a UFPs instance, and state is passed through unchanged.
    /// </summary>
    internal static void SetJournalState3(object ps, int state) => ((NXOpen.UF.UFPs)ps).SetJournalState(state);

    internal static object GetUI()
    {
        return NXOpen.UI.GetUI();
    }

    /// <summary>
    /// Reads the work part from a PartCollection; the result is whatever part is current when the
    /// call is made.
    /// </summary>
    internal static object GetWorkPart(object parts) => ((NXOpen.PartCollection)parts).Work;

    internal static object GetPartCamSetup(object part) => ((NXOpen.Part)part).CAMSetup;

    internal static object GetListingWindow(object session) => ((NXOpen.Session)session).ListingWindow;

    /// <summary>
    /// The handler must already be a BlockDialog.Apply delegate; the following three helpers do the
    /// same for Ok, Update and DialogShown delegates.
    /// </summary>
    internal static void AddDialogApplyHandler(object dialog, object handler) => ((NXOpen.BlockStyler.BlockDialog)dialog).AddApplyHandler((NXOpen.BlockStyler.BlockDialog.Apply)handler);

    internal static void AddDialogOkHandler(object dialog, object handler) => ((NXOpen.BlockStyler.BlockDialog)dialog).AddOkHandler((NXOpen.BlockStyler.BlockDialog.Ok)handler);

    internal static void AddDialogUpdateHandler(object dialog, object handler) => ((NXOpen.BlockStyler.BlockDialog)dialog).AddUpdateHandler((NXOpen.BlockStyler.BlockDialog.Update)handler);

    internal static void AddDialogShownHandler9(object dialog, object handler) => ((NXOpen.BlockStyler.BlockDialog)dialog).AddDialogShownHandler((NXOpen.BlockStyler.BlockDialog.DialogShown)handler);

    internal static object GetSelPref(object part) => ((NXOpen.BasePart)part).SelPref;

    internal static object CreateSelPref5(object selPrefs) => ((NXOpen.Display.SelPrefCollection)selPrefs).CreateSelPref();

    internal static NXOpen.Display.SelPref.SelectionRule GetSelectionRuleType(object selPref) => ((NXOpen.Display.SelPref)selPref).SelectionRuleType;

    /// <summary>
    /// Casts editor to this class and forwards the rule to its SetSelection method.
    /// </summary>
    internal static void SetSelectionRule(object editor, NXOpen.Display.SelPref.SelectionRule rule) => ((刀轨编缉FORNX1953)editor).SetSelection(rule);

    internal static object GetNXMessageBox(object theUI) => ((NXOpen.UI)theUI).NXMessageBox;

    internal static void DisposeInstance(object editor) => ((刀轨编缉FORNX1953)editor).Dispose();

    /// <summary>
    /// Convert.ToInt32 returns 0 for null, parses strings and rounds doubles to the nearest even
    /// integer at .5, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    internal static int ConvertToInt(object value)
    {
        return System.Convert.ToInt32(value);
    }

    /// <summary>
    /// Returns the integer result of NXMessageBox.Show; title and message must be strings, or the
    /// cast throws.
    /// </summary>
    internal static int ShowMessageBox(object messageBox, object title, NXOpen.NXMessageBox.DialogType type, object message) => ((NXOpen.NXMessageBox)messageBox).Show((string)title, type, (string)message);

    internal static void OpenListingWindow(object window) => ((NXOpen.ListingWindow)window).Open();

    internal static void WriteListingLine(object window, object line) => ((NXOpen.ListingWindow)window).WriteLine((string)line);

    internal static NXOpen.BlockStyler.BlockDialog.DialogResponse ShowBlockDialog(object dialog) => ((NXOpen.BlockStyler.BlockDialog)dialog).Show();

    internal static object GetCamSession(object session) => ((NXOpen.Session)session).CAMSession;

    internal static object GetPathDisplay(object camSession) => ((NXOpen.CAM.CAMSession)camSession).PathDisplay;

    internal static void SetShowNoncutting(object pathDisplay, bool value) => ((NXOpen.CAM.PathDisplay)pathDisplay).ShowNoncutting = value;

    /// <summary>
    /// Disposes any NX transient object, such as a builder-created object, through the
    /// TransientObject base type.
    /// </summary>
    internal static void DisposeTransient(object transient) => ((NXOpen.TransientObject)transient).Dispose();

    internal static object GetTopBlock(object dialog) => ((NXOpen.BlockStyler.BlockDialog)dialog).TopBlock;

    internal static object FindBlockByName(object block, object name) => ((NXOpen.BlockStyler.CompositeBlock)block).FindBlock((string)name);

    /// <summary>
    /// Adds a filter using the given type, subtype and detail numbers, passed through unchanged.
    /// </summary>
    internal static void AddSelectFilter(object selectObject, int type, int subtype, int detail) => ((NXOpen.BlockStyler.SelectObject)selectObject).AddFilter(type, subtype, detail);

    internal static void SetTreeSelectHandler(object tree, object handler) => ((NXOpen.BlockStyler.Tree)tree).SetOnSelectHandler((NXOpen.BlockStyler.Tree.OnSelectCallback)handler);

    internal static object GetEnumerationValue(object enumeration) => ((NXOpen.BlockStyler.Enumeration)enumeration).ValueAsString;

    internal static void SetBlockShown(object block, bool value) => ((NXOpen.BlockStyler.UIBlock)block).Show = value;

    internal static void SetToggleRetainValue(object toggle, bool value) => ((NXOpen.BlockStyler.Toggle)toggle).RetainValue = value;

    internal static void SetBlockLabel(object block, object label) => ((NXOpen.BlockStyler.UIBlock)block).Label = (string)label;

    internal static void SetDefaultCurveRules(object collector, object rules) => ((NXOpen.BlockStyler.CurveCollector)collector).DefaultCurveRulesAsString = (string)rules;

    internal static bool GetGougeCheckStatus(object operation) => ((NXOpen.CAM.Operation)operation).GougeCheckStatus;

    internal static object GetGougeCheckResults(object operation) => ((NXOpen.CAM.Operation)operation).GougeCheckResults;

    internal static int GetNumberOfGouges(object results) => ((NXOpen.CAM.GougeCheckResults)results).NumberGouges;

    /// <summary>
    /// string.Concat treats a null part as empty, so only non-string arguments make this fail.
    /// </summary>
    internal static object ConcatThreeStrings(object first, object second, object third)
    {
        return string.Concat((string)first, (string)second, (string)third);
    }

    internal static bool GetToggleValue(object toggle) => ((NXOpen.BlockStyler.Toggle)toggle).Value;

    internal static object GetSelectedObjectArray(object selectObject) => ((NXOpen.BlockStyler.SelectObject)selectObject).GetSelectedObjects();

    /// <summary>
    /// The Clear helpers empty the list in place, so every other holder of the same list instance
    /// sees it emptied too.
    /// </summary>
    internal static void ClearLoopCuts(object list) => ((List<Loopcut>)list).Clear();

    internal static void ClearEventLineDictionary(object dictionary) => ((Dictionary<int, EVENTLINE>)dictionary).Clear();

    internal static void ClearCurves(object list) => ((List<NXOpen.Curve>)list).Clear();

    internal static bool DoesPathExist(object camObject) => ((NXOpen.CAM.CAMObject)camObject).AskPathExists();

    internal static object GetCamObjectPath(object camObject) => ((NXOpen.CAM.CAMObject)camObject).GetPath();

    internal static void ShowToolPathFor(object pathDisplay, object camObject) => ((NXOpen.CAM.PathDisplay)pathDisplay).ShowToolPath((NXOpen.CAM.CAMObject)camObject);

    internal static object GetCollectorSelectedObjects(object collector) => ((NXOpen.BlockStyler.CurveCollector)collector).GetSelectedObjects();

    internal static void ClearCurveLists(object list) => ((List<List<NXOpen.Curve>>)list).Clear();

    internal static void ClearLoopAreas(object list) => ((List<LoopArea>)list).Clear();

    internal static void ClearAreaLeads(object list) => ((List<AreaLea>)list).Clear();

    internal static object ToCurveArray(object list) => ((List<NXOpen.Curve>)list).ToArray();

    /// <summary>
    /// Uses the string == operator, which compares contents, not references; two nulls compare
    /// equal.
    /// </summary>
    internal static bool AreStringsEqual(object first, object second)
    {
        return (string)first == (string)second;
    }

    internal static object GetObjectName(object nxObject) => ((NXOpen.NXObject)nxObject).Name;

    internal static bool IsGroupSuccess(object group) => ((System.Text.RegularExpressions.Group)group).Success;

    /// <summary>
    /// int.Parse throws FormatException on non-numeric text and ArgumentNullException on null, so
    /// callers should pass only text a regex group has already matched.
    /// </summary>
    internal static int ParseInt(object text)
    {
        return int.Parse((string)text);
    }

    internal static object MatchRegex(object regex, object input) => ((System.Text.RegularExpressions.Regex)regex).Match((string)input);

    internal static object ToNodeArray(object list) => ((List<NXOpen.BlockStyler.Node>)list).ToArray();

    /// <summary>
    /// The nodes argument must be a Node[], for example from ToNodeArray; notify is forwarded to
    /// SelectNodes unchanged.
    /// </summary>
    internal static void SelectTreeNodes(object tree, object nodes, bool select, bool notify) => ((NXOpen.BlockStyler.Tree)tree).SelectNodes((NXOpen.BlockStyler.Node[])nodes, select, notify);

    internal static void ScrollNodeTo(object node, int column, NXOpen.BlockStyler.Node.Scroll scroll) => ((NXOpen.BlockStyler.Node)node).ScrollTo(column, scroll);

    internal static int GetLoopLeadCount(object list) => ((List<LoopLea>)list).Count;

    internal static void HighlightObject(object displayable) => ((NXOpen.DisplayableObject)displayable).Highlight();

    internal static void SetCollectorSelectedObjects(object collector, object objects) => ((NXOpen.BlockStyler.CurveCollector)collector).SetSelectedObjects((NXOpen.TaggedObject[])objects);

    internal static object GetCamGroupCollection(object camSetup) => ((NXOpen.CAM.CAMSetup)camSetup).CAMGroupCollection;

    internal static object CreateMillOrientBuilder(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateMillOrientGeomBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object GetOrientMcs(object orientBuilder) => ((NXOpen.CAM.OrientGeomBuilder)orientBuilder).Mcs;

    internal static Matrix4x4 GetMcsToAbsMatrix(object mcs)
    {
        return CoordinateSystemTransforms.CysGetMat4McsToAbs((NXOpen.CoordinateSystem)mcs);
    }

    /// <summary>
    /// Forwards both points unchanged to Get2dLen_PoiToPoi and returns its result.
    /// </summary>
    internal static double GetPointDistance2d(NXOpen.Point3d point01, NXOpen.Point3d point02)
    {
        return Get2dLen_PoiToPoi(point01, point02);
    }

    internal static int GetLoopCutCount(object list) => ((List<Loopcut>)list).Count;

    /// <summary>
    /// RemoveAt shifts later items down by one and throws ArgumentOutOfRangeException when the
    /// index is outside 0 to Count - 1.
    /// </summary>
    internal static void RemoveLoopCutAt(object list, int index) => ((List<Loopcut>)list).RemoveAt(index);

    internal static NXOpen.Vector3d GetVectorBetween(NXOpen.Point3d str_poi, NXOpen.Point3d end_poi)
    {
        return GetVector(str_poi, end_poi);
    }

    internal static NXOpen.Vector3d NormalizeVector(NXOpen.Vector3d vec)
    {
        return GetVec_standard(vec);
    }

    internal static double DotProduct(NXOpen.Vector3d vec1, NXOpen.Vector3d vec2)
    {
        return Get_multiply(vec1, vec2);
    }

    internal static object GetNextPathEvent(object pathEvent) => ((NXOpen.CAM.PathEvent)pathEvent).GetNext();

    /// <summary>
    /// Exposes the native handle so two transient wrappers can be compared by the object they wrap,
    /// not by wrapper reference.
    /// </summary>
    internal static IntPtr GetTransientHandle(object transient) => ((NXOpen.TransientObject)transient).Handle;

    /// <summary>
    /// Compares raw handle values; used together with GetTransientHandle to tell whether two path
    /// events differ.
    /// </summary>
    internal static bool AreHandlesDifferent(IntPtr first, IntPtr second)
    {
        return first != second;
    }

    internal static int GetPathEventCount(object list) => ((List<NXOpen.CAM.PathEvent>)list).Count;

    internal static object GetPartViews(object part) => ((NXOpen.BasePart)part).Views;

    internal static int GetLoopAreaCount(object list) => ((List<LoopArea>)list).Count;

    internal static void DeleteTreeNode(object tree, object node) => ((NXOpen.BlockStyler.Tree)tree).DeleteNode((NXOpen.BlockStyler.Node)node);

    internal static NXOpen.CAM.CamPathToolpathEventType GetEventToolpathType(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetToolpathEventType((NXOpen.CAM.PathEvent)pathEvent);

    internal static void DeleteSingleEvent(object path, object pathEvent) => ((NXOpen.CAM.Path)path).DeleteOneEvent((NXOpen.CAM.PathEvent)pathEvent);

    internal static double GetDoubleBlockValue(object block) => ((NXOpen.BlockStyler.DoubleBlock)block).Value;

    internal static void SetLinearMotionEndPoint(object motion, NXOpen.Point3d point) => ((NXOpen.CAM.PathLinearMotion)motion).EndPoint = point;

    internal static void SetLinearMotionType(object motion, NXOpen.CAM.CamPathMotionType type) => ((NXOpen.CAM.PathLinearMotion)motion).MotionType = type;

    internal static int GetEventLineCount(object list) => ((List<EVENTLINE>)list).Count;

    /// <summary>
    /// Applies the changed fields of motion to the existing event and returns the result of
    /// ModifyLinearMotion.
    /// </summary>
    internal static object ModifyPathLinearMotion(object path, object motion, object pathEvent) => ((NXOpen.CAM.Path)path).ModifyLinearMotion((NXOpen.CAM.PathLinearMotion)motion, (NXOpen.CAM.PathEvent)pathEvent);

    internal static object CreateLinearMotion(object path) => ((NXOpen.CAM.Path)path).NewPathLinearMotion();

    internal static void SetCustomFeedrate(object motion, bool value) => ((NXOpen.CAM.PathLinearMotion)motion).IsCustomFeedrate = value;

    /// <summary>
    /// Inserts the motion relative to pathEvent, on the side given by location, and returns the new
    /// event.
    /// </summary>
    internal static object AddPathLinearMotion(object path, object motion, NXOpen.CAM.CamPathToolpathEventLocation location, object pathEvent) => ((NXOpen.CAM.Path)path).AddLinearMotion((NXOpen.CAM.PathLinearMotion)motion, location, (NXOpen.CAM.PathEvent)pathEvent);

    internal static object GetPathLinearMotion(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetLinearMotion((NXOpen.CAM.PathEvent)pathEvent);

    /// <summary>
    /// Forwards the point and the 4x4 matrix to CysPoi3MultMat4 and returns the transformed point.
    /// </summary>
    internal static NXOpen.Point3d TransformPoint(NXOpen.Point3d poi4, Matrix4x4 mat4)
    {
        return CoordinateSystemTransforms.CysPoi3MultMat4(poi4, mat4);
    }

    internal static object CreateGougeBuilder(object camSetup, object objects) => ((NXOpen.CAM.CAMSetup)camSetup).CreateGougeCheckBuilder((NXOpen.CAM.CAMObject[])objects);

    internal static void SetStopWhenLimitReached(object gougeBuilder, bool value) => ((NXOpen.CAM.GougeCheckBuilder)gougeBuilder).StopWhenLimitReached = value;

    /// <summary>
    /// Commit and Destroy accept any NXOpen.Builder, so the same pair serves the gouge-check
    /// builder and other builders; Destroy belongs after Commit once results are read.
    /// </summary>
    internal static object CommitBuilder(object builder) => ((NXOpen.Builder)builder).Commit();

    internal static void DestroyBuilder(object builder) => ((NXOpen.Builder)builder).Destroy();

    internal static bool IsLastPathEvent(object path, object pathEvent) => ((NXOpen.CAM.Path)path).IsLastEvent((NXOpen.CAM.PathEvent)pathEvent);

    internal static void ClearEventLineList(object list) => ((List<EVENTLINE>)list).Clear();

    internal static object ConcatStrings(object first, object second)
    {
        return string.Concat((string)first, (string)second);
    }

    /// <summary>
    /// List.Reverse reorders the list in place and returns nothing.
    /// </summary>
    internal static void ReverseEventLines(object list) => ((List<EVENTLINE>)list).Reverse();

    /// <summary>
    /// Moves pathEvent before or after target within the same path, as chosen by location.
    /// </summary>
    internal static void MovePathEvent(object path, object pathEvent, NXOpen.CAM.CamPathToolpathEventLocation location, object target) => ((NXOpen.CAM.Path)path).MoveEvent((NXOpen.CAM.PathEvent)pathEvent, location, (NXOpen.CAM.PathEvent)target);

    internal static object GetTreeNodeData(object node) => ((NXOpen.BlockStyler.Node)node).GetNodeData();

    internal static int GetPropertyInteger(object properties, object name) => ((NXOpen.PropertyContainer)properties).GetInteger((string)name);

    internal static void RedisplayDisplayable(object displayable) => ((NXOpen.DisplayableObject)displayable).RedisplayObject();

    internal static object GetNodeDisplayIcon(object node) => ((NXOpen.BlockStyler.Node)node).DisplayIcon;

    internal static void UnhighlightObject(object displayable) => ((NXOpen.DisplayableObject)displayable).Unhighlight();

    internal static object GetUFSessionObj(object session) => ((NXOpen.UF.UFSession)session).Obj;

    internal static NXOpen.Tag GetTaggedObjectTag(object taggedObject) => ((NXOpen.TaggedObject)taggedObject).Tag;

    internal static object GetOperationParent(object operation, NXOpen.CAM.CAMSetup.View view) => ((NXOpen.CAM.Operation)operation).GetParent(view);

    /// <summary>
    /// Calls GetMat4AbsToMcs where GetMcsToAbsMatrix calls CysGetMat4McsToAbs; both take the same
    /// CoordinateSystem argument.
    /// </summary>
    internal static Matrix4x4 GetAbsToMcsMatrix(object mcs)
    {
        return CoordinateSystemTransforms.GetMat4AbsToMcs((NXOpen.CoordinateSystem)mcs);
    }
}
