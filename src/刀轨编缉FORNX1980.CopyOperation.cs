/*
 * Works on NX CAM operations: it copies an operation in place, appends a move-to-point built from
 * an extracted edge, and strips motion events from a toolpath. A static constructor clears the
 * shared session, UF session, UI and listing-window handles and fills bit-flag constants for snap
 * points, entity types and curve rules. Most members are thin wrappers that cast object arguments
 * to NXOpen, BlockStyler, collection or Regex types and forward exactly one call or property. Move
 * and Tran depend on the static session and workPart already being assigned, so initialisation
 * must come before either is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Display;
using NXOpen.Features;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.UIStyler;
using Point = NXOpen.Point;

public partial class 刀轨编缉FORNX1980
{
    /// <summary>
    /// Each flag is a distinct power of two, so callers can OR them into one mask. For example,
    /// EndPoint | MidPoint gives 8 + 16 = 24. The OnByDefault constants reuse the same bit values
    /// as their Enabled counterparts, so one mask can be tested against either set.
    /// </summary>
    static 刀轨编缉FORNX1980()
    {
        // The shared handles start as null and must be assigned before use. Move reads session
        // through GetCamSession, which casts and dereferences it, so calling Move first would
        // throw.
        session = null;
        UfSession = null;
        UserInterface = null;
        listingWindow = null;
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
        EntityType_AllowEdges = 1;
        EntityType_AllowCurves = 4;
        EntityType_AllowPoint = 8;
        EntityType_AllowBodies = 64;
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
    /// Adds one move-to-point to the end of the operation. Passing a null move makes the builder
    /// create a new move instead of editing an existing one. The target point comes from an edge
    /// that the part must already contain under the exact names looked up below.
    /// </summary>
    public static void Move(NXOpen.CAM.Operation oper)
    {
        NXOpen.CAM.Move move = null;
        NXOpen.CAM.MoveToPointBuilder moveToPointBuilder = ((NXOpen.CAM.MoveCollection)GetOperationMoveCollection(oper)).CreateMoveToPointBuilder(move);
        NXOpen.CAM.ReferencePoint referencePoint;
        referencePoint = moveToPointBuilder.PointBuilder;
        NXOpen.CAM.ManualMove manualMove = null;
        GetReferencePoints2(referencePoint, manualMove);
        NXOpen.Point3d workpos = new NXOpen.Point3d(0, 0, 0);
        NXOpen.Vector3d v1 = new NXOpen.Vector3d(0, 0, 1);
        // A direction along +Z at the origin becomes the move's offset vector.
        NXOpen.Direction direct = (NXOpen.Direction)CreateDirection2(GetPartDirections(workPart), workpos, v1, NXOpen.SmartObject.UpdateOption.AfterModeling);
        SetOffsetVector(moveToPointBuilder.OffsetData, direct);
        // This lookup needs a feature and an edge with exactly these names in the work part, so
        // the method is tied to that part's content.
        NXOpen.Features.Brep br = (NXOpen.Features.Brep)((NXOpen.Features.FeatureCollection)GetPartFeatures(workPart)).FindObject("SCALED(1)");
        NXOpen.Edge ed = (NXOpen.Edge)br.FindObject("Edge 3366");
        // Point p sits on the original edge and exists only until it is deleted after the commit.
        // The move itself uses p1, which is built on the extracted copy of the edge.
        NXOpen.Point p = (NXOpen.Point)CreatePoint2(((NXOpen.BasePart)workPart).Points, ed, NXOpen.SmartObject.UpdateOption.AfterModeling);
        NXOpen.XformCollection XFCol = (NXOpen.XformCollection)GetPartXforms(workPart);
        NXOpen.NXObject xf;
        // CreateExtractXform returns the extracted object through the out parameter. The cast to
        // Edge requires that object to be an edge.
        XFCol.CreateExtractXform(ed, NXOpen.SmartObject.UpdateOption.AfterModeling, false, out xf);
        NXOpen.Edge ed1 = (NXOpen.Edge)xf;
        NXOpen.Point p1 = (NXOpen.Point)CreatePoint2(((NXOpen.BasePart)workPart).Points, ed1, NXOpen.SmartObject.UpdateOption.AfterModeling);
        RemoveViewDependency2(p1);
        SetReferencePoint(referencePoint, p1);
        RemoveViewDependency2(p1);
        referencePoint.Point = p1;
        // Commit returns the new move, which is appended only after the builder is destroyed. The
        // temporary point p is then removed from the part's points.
        move = (NXOpen.CAM.Move)moveToPointBuilder.Commit();
        moveToPointBuilder.Destroy();
        AppendOperationMove(oper, move);
        DeletePoint2(GetPartPoints(workPart), p);
        SetUtilsInspectionIntent(((NXOpen.CAM.CAMSession)GetCamSession(session)).Utils, false);
    }
    /// <summary>
    /// Duplicates an operation without moving it. Translate mode with all deltas at 0, Copy result
    /// and one copy produce a single copy at the original location, which is returned.
    /// </summary>
    public NXOpen.CAM.Operation Tran(NXOpen.CAM.Operation oper)
    {
        NXOpen.CAM.CAMObject[] objects = new NXOpen.CAM.CAMObject[1];
        objects[0] = oper;
        NXOpen.CAM.OperationTransformBuilder builder;
        builder = (NXOpen.CAM.OperationTransformBuilder)CreateOperationTransformBuilder3(GetCamSetup(workPart), objects);
        NXOpen.Point3d origin = new NXOpen.Point3d(0, 0, 0);
        NXOpen.Vector3d vec = new NXOpen.Vector3d(0, 0, 1);
        NXOpen.Plane plane;
        // The transform plane passes through the origin with a +Z normal. With zero deltas it only
        // satisfies the builder's input.
        plane = ((NXOpen.PlaneCollection)GetPartPlanes(workPart)).CreatePlane(origin, vec, NXOpen.SmartObject.UpdateOption.WithinModeling);
        SetTransformPlane(builder, plane);
        builder.DeltaXc = 0;
        builder.DeltaYc = 0;
        builder.DeltaZc = 0;
        SetTransformMotionType(builder, NXOpen.CAM.OperationTransformBuilder.Motion.Translate);
        SetTransformMoveCopyInstance(builder, NXOpen.CAM.OperationTransformBuilder.Result.Copy);
        SetTransformNumOfCopies(builder, 1);
        NXOpen.NXObject nxObject;
        // The object returned by Commit is not used; the copy is read from the committed objects
        // instead. Indexing objs[0] requires the commit to have produced at least one object,
        // otherwise it throws IndexOutOfRangeException.
        nxObject = builder.Commit();
        NXOpen.NXObject[] objs;
        objs = (NXOpen.NXObject[])GetCommittedObjects4(builder);
        NXOpen.CAM.Operation operation;
        operation = (NXOpen.CAM.Operation)objs[0];
        builder.Destroy();
        return operation;
    }
    /// <summary>
    /// Removes every motion event and keeps all other event types. It walks backward from the last
    /// event, stepping once per event in the count taken at the start. With events Start, Motion,
    /// Motion, End it keeps End, deletes both Motions, keeps Start, and stops when cnt reaches 0.
    /// An empty path skips the loop.
    /// </summary>
    public void Empty(NXOpen.CAM.Path path)
    {
        int cnt = default;
        cnt = GetToolpathEventCount(path);
        NXOpen.CAM.PathEvent pathEvent;
        pathEvent = (NXOpen.CAM.PathEvent)GetLastEvent3(path);
        while (cnt > 0)
        {
            bool isMotionEvent;
            isMotionEvent = (path.GetToolpathEventType(pathEvent) == NXOpen.CAM.CamPathToolpathEventType.Motion);
            // The previous event is fetched before any deletion, so the walk never has to step off
            // an event that has already been removed.
            NXOpen.CAM.PathEvent previousEvent = pathEvent.GetPrevious();
            if (isMotionEvent)
            {
                DeletePathEvent(path, pathEvent);
            }
            pathEvent = previousEvent;
            // cnt drops on every step whether or not the event was deleted, so each original event
            // is visited exactly once.
            cnt = cnt -1;
        }
    }

    /// <summary>
    /// Each wrapper below casts its object argument to the concrete type it needs. Passing any
    /// other type throws InvalidCastException at the cast.
    /// </summary>
    internal static void SetUfJournalState(object a, int b) => ((NXOpen.UF.UFPs)a).SetJournalState(b);
    internal static object GetUserInterface()
    {
        return NXOpen.UI.GetUI();
    }
    internal static object GetWorkPart(object a) => ((NXOpen.PartCollection)a).Work;
    internal static object GetCamSetup(object a) => ((NXOpen.Part)a).CAMSetup;
    internal static object GetListingWindow(object a) => ((NXOpen.Session)a).ListingWindow;
    internal static object CreateDialog9(object a, object b) => ((NXOpen.UI)a).CreateDialog((string)b);
    internal static void BindApplyHandler(object a, object b) => ((NXOpen.BlockStyler.BlockDialog)a).AddApplyHandler((NXOpen.BlockStyler.BlockDialog.Apply)b);
    internal static void BindOkHandler(object a, object b) => ((NXOpen.BlockStyler.BlockDialog)a).AddOkHandler((NXOpen.BlockStyler.BlockDialog.Ok)b);
    internal static void BindUpdateHandler(object a, object b) => ((NXOpen.BlockStyler.BlockDialog)a).AddUpdateHandler((NXOpen.BlockStyler.BlockDialog.Update)b);
    internal static void BindInitializeHandler(object a, object b) => ((NXOpen.BlockStyler.BlockDialog)a).AddInitializeHandler((NXOpen.BlockStyler.BlockDialog.Initialize)b);
    internal static void BindDialogShownHandler(object a, object b) => ((NXOpen.BlockStyler.BlockDialog)a).AddDialogShownHandler((NXOpen.BlockStyler.BlockDialog.DialogShown)b);
    internal static object GetSelectionPreference(object a) => ((NXOpen.BasePart)a).SelPref;
    internal static object CreateSelectionPreference(object a) => ((NXOpen.Display.SelPrefCollection)a).CreateSelPref();
    internal static NXOpen.Display.SelPref.SelectionRule GetSelectionRuleType(object a) => ((NXOpen.Display.SelPref)a).SelectionRuleType;
    /// <summary>
    /// These three cast the argument to this editor class itself, so they work only on an instance
    /// of it.
    /// </summary>
    internal static NXOpen.UIStyler.DialogResponse ShowEditor(object a) => ((刀轨编缉FORNX1980)a).Show();
    internal static void SetSelectionRule(object a, NXOpen.Display.SelPref.SelectionRule rule) => ((刀轨编缉FORNX1980)a).SetSelection(rule);
    internal static int ShowMessageBox(object a, object b, NXOpen.NXMessageBox.DialogType c, object e) => ((NXOpen.NXMessageBox)a).Show((string)b, c, (string)e);
    internal static void DisposeEditor(object a) => ((刀轨编缉FORNX1980)a).Dispose();
    /// <summary>
    /// Convert.ToInt32 returns 0 for null and parses strings. It rounds doubles to the nearest even
    /// integer, so 2.5 gives 2 and 3.5 gives 4.
    /// </summary>
    internal static int ToInt(object a)
    {
        return System.Convert.ToInt32(a);
    }
    internal static bool IsListingWindowOpen(object a) => ((NXOpen.ListingWindow)a).IsOpen;
    internal static void OpenListingWindow(object a) => ((NXOpen.ListingWindow)a).Open();
    internal static void WriteListingLine(object a, object b) => ((NXOpen.ListingWindow)a).WriteLine((string)b);
    internal static NXOpen.BlockStyler.BlockDialog.DialogResponse ShowBlockDialog(object a) => ((NXOpen.BlockStyler.BlockDialog)a).Show();
    internal static object GetMessageBox(object a) => ((NXOpen.UI)a).NXMessageBox;
    internal static object GetCamSession(object a) => ((NXOpen.Session)a).CAMSession;
    internal static void SetShowNoncutting(object a, bool b) => ((NXOpen.CAM.PathDisplay)a).ShowNoncutting = b;
    internal static object FindBlock11(object a, object b) => ((NXOpen.BlockStyler.CompositeBlock)a).FindBlock((string)b);
    internal static void AddSelectionFilter(object a, int b, int c, int e) => ((NXOpen.BlockStyler.SelectObject)a).AddFilter(b, c, e);
    internal static object GetTopBlock(object a) => ((NXOpen.BlockStyler.BlockDialog)a).TopBlock;
    internal static void BindTreeSelectHandler(object a, object b) => ((NXOpen.BlockStyler.Tree)a).SetOnSelectHandler((NXOpen.BlockStyler.Tree.OnSelectCallback)b);
    /// <summary>
    /// Both values are cast to string and compared by value. Two nulls compare equal, and a
    /// non-string argument throws.
    /// </summary>
    internal static bool AreStringsEqual(object a, object b)
    {
        return (string)a == (string)b;
    }
    internal static void SetBlockVisible(object a, bool b) => ((NXOpen.BlockStyler.UIBlock)a).Show = b;
    internal static void SetRetainValue(object a, bool b) => ((NXOpen.BlockStyler.Toggle)a).RetainValue = b;
    internal static void SetDefaultCurveRules(object a, object b) => ((NXOpen.BlockStyler.CurveCollector)a).DefaultCurveRulesAsString = (string)b;
    internal static object GetPathDisplay(object a) => ((NXOpen.CAM.CAMSession)a).PathDisplay;
    internal static bool GetGougeCheckStatus(object a) => ((NXOpen.CAM.Operation)a).GougeCheckStatus;
    internal static object GetGougeCheckResults(object a) => ((NXOpen.CAM.Operation)a).GougeCheckResults;
    internal static int GetGougeCount(object a) => ((NXOpen.CAM.GougeCheckResults)a).NumberGouges;
    /// <summary>
    /// string.Concat treats a null part as empty, so ("a", null, "c") yields "ac".
    /// </summary>
    internal static object ConcatStrings(object a, object b, object c)
    {
        return string.Concat((string)a, (string)b, (string)c);
    }
    internal static object FetchSelectedObjects(object a) => ((NXOpen.BlockStyler.SelectObject)a).GetSelectedObjects();
    /// <summary>
    /// These clear methods empty the class's loop, event-line and curve collections in place. Other
    /// references to the same list see the cleared contents.
    /// </summary>
    internal static void ClearLoopCuts(object a) => ((System.Collections.Generic.List<刀轨编缉FORNX1980.Loopcut>)a).Clear();
    internal static void ClearEventLines2(object a) => ((System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.EVENTLINE>)a).Clear();
    internal static void ClearCurves(object a) => ((System.Collections.Generic.List<NXOpen.Curve>)a).Clear();
    internal static bool HasPath(object a) => ((NXOpen.CAM.CAMObject)a).AskPathExists();
    internal static object FetchSelectedCurves(object a) => ((NXOpen.BlockStyler.CurveCollector)a).GetSelectedObjects();
    internal static void ClearCurveGroups(object a) => ((System.Collections.Generic.List<System.Collections.Generic.List<NXOpen.Curve>>)a).Clear();
    internal static void ClearLoopAreas(object a) => ((System.Collections.Generic.List<刀轨编缉FORNX1980.LoopArea>)a).Clear();
    internal static object GetEnumerationValue(object a) => ((NXOpen.BlockStyler.Enumeration)a).ValueAsString;
    internal static int GetCurveCount(object a) => ((System.Collections.Generic.List<NXOpen.Curve>)a).Count;
    internal static object ToCurveArray(object a) => ((System.Collections.Generic.List<NXOpen.Curve>)a).ToArray();
    internal static object GetObjectName(object a) => ((NXOpen.NXObject)a).Name;
    /// <summary>
    /// The result is a Match object. Callers check success through IsGroupSuccessful before reading
    /// any captured text.
    /// </summary>
    internal static object MatchPattern(object a, object b) => ((System.Text.RegularExpressions.Regex)a).Match((string)b);
    internal static bool IsGroupSuccessful(object a) => ((System.Text.RegularExpressions.Group)a).Success;
    /// <summary>
    /// int.Parse throws on null, on text that is not an integer, and on values outside the Int32
    /// range, for example "2147483648".
    /// </summary>
    internal static int ParseInt(object a)
    {
        return int.Parse((string)a);
    }
    /// <summary>
    /// The node array is passed straight to Tree.SelectNodes with both flags unchanged.
    /// </summary>
    internal static void SelectTreeNodes(object a, object b, bool c, bool e) => ((NXOpen.BlockStyler.Tree)a).SelectNodes((NXOpen.BlockStyler.Node[])b, c, e);
    internal static void ScrollNodeTo(object a, int b, NXOpen.BlockStyler.Node.Scroll c) => ((NXOpen.BlockStyler.Node)a).ScrollTo(b, c);
    internal static int GetLoopLeafCount(object a) => ((System.Collections.Generic.List<刀轨编缉FORNX1980.LoopLea>)a).Count;
    internal static void HighlightObject(object a) => ((NXOpen.DisplayableObject)a).Highlight();
    internal static void RefreshDisplayObject(object a) => ((NXOpen.DisplayableObject)a).RedisplayObject();
    internal static object GetCamGroupCollection(object a) => ((NXOpen.CAM.CAMSetup)a).CAMGroupCollection;
    internal static object CreateOrientGeomBuilder(object a, object b) => ((NXOpen.CAM.NCGroupCollection)a).CreateMillOrientGeomBuilder((NXOpen.CAM.CAMObject)b);
    internal static object GetMcs(object a) => ((NXOpen.CAM.OrientGeomBuilder)a).Mcs;
    /// <summary>
    /// The matrix comes from the coordinate-system utility for the MCS given, which must be a
    /// CoordinateSystem.
    /// </summary>
    internal static Matrix4x4 GetMcsToAbsMatrix(object a)
    {
        return BSPLINE.CoordinateSystemUtils.CysGetMat4McsToAbs((NXOpen.CoordinateSystem)a);
    }
    internal static object ToNodeArray(object a) => ((System.Collections.Generic.List<NXOpen.BlockStyler.Node>)a).ToArray();
    internal static int GetLoopcutCount(object a) => ((System.Collections.Generic.List<刀轨编缉FORNX1980.Loopcut>)a).Count;
    internal static void RemoveLoopCutAt(object a, int b) => ((System.Collections.Generic.List<刀轨编缉FORNX1980.Loopcut>)a).RemoveAt(b);
    /// <summary>
    /// These three forward their arguments unchanged to the class's own vector helpers and return
    /// the results as they are.
    /// </summary>
    internal static NXOpen.Vector3d GetVector2(NXOpen.Point3d str_poi, NXOpen.Point3d end_poi)
    {
        return GetVector(str_poi, end_poi);
    }
    internal static NXOpen.Vector3d StandardizeVector(NXOpen.Vector3d vec)
    {
        return GetVec_standard(vec);
    }
    internal static double DotProduct2(NXOpen.Vector3d vec1, NXOpen.Vector3d vec2)
    {
        return Get_multiply(vec1, vec2);
    }
    internal static object GetNextPathEvent(object a) => ((NXOpen.CAM.PathEvent)a).GetNext();
    internal static System.IntPtr GetHandle(object a) => ((NXOpen.TransientObject)a).Handle;
    /// <summary>
    /// Moves event b to location c relative to event e within path a.
    /// </summary>
    internal static void MovePathEvent(object a, object b, NXOpen.CAM.CamPathToolpathEventLocation c, object e) => ((NXOpen.CAM.Path)a).MoveEvent((NXOpen.CAM.PathEvent)b, c, (NXOpen.CAM.PathEvent)e);
    internal static int GetPathEventCount(object a) => ((System.Collections.Generic.List<NXOpen.CAM.PathEvent>)a).Count;
    internal static object GetViews(object a) => ((NXOpen.BasePart)a).Views;
    /// <summary>
    /// Refreshes every view in the collection so that highlight and redisplay changes become
    /// visible.
    /// </summary>
    internal static void RefreshViews(object a) => ((NXOpen.ViewCollection)a).Refresh();
}
