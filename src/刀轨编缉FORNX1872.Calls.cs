using System;
using System.Collections.Generic;
using BSPLINE;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;

// The one-line calls this version's files name but no file of it defines (its sibling versions
// write the same calls in this form), and Reverse, which only the sibling versions wrote.
public partial class 刀轨编缉FORNX1872
{
    internal static object GetSupportObject(int key) => Resources2.StringTable.GetString(key);

    internal static void SetSelection3(object tool, NXOpen.Display.SelPref.SelectionRule rule) => ((刀轨编缉FORNX1872)tool).SetSelection(rule);
    internal static BlockDialog.DialogResponse ShowBlockDialog(object dialog) => ((BlockDialog)dialog).Show();
    internal static object GetNXMessageBox(object ui) => ((NXOpen.UI)ui).NXMessageBox;
    internal static int ShowMessage(object messageBox, object title, NXMessageBox.DialogType type, object message) => ((NXMessageBox)messageBox).Show((string)title, type, (string)message);
    internal static void OpenListing(object window) => ((ListingWindow)window).Open();
    internal static void WriteListing(object window, object line) => ((ListingWindow)window).WriteLine((string)line);

    internal static object GetTopBlock(object dialog) => ((BlockDialog)dialog).TopBlock;
    internal static object FindBlock10(object block, object name) => ((CompositeBlock)block).FindBlock((string)name);
    internal static void AddFilter3(object select, int type, int subtype, int detail) => ((SelectObject)select).AddFilter(type, subtype, detail);
    internal static void SetMaximumHeight(object tree, int height) => ((Tree)tree).MaximumHeight = height;
    internal static void SetShow(object block, bool show) => ((UIBlock)block).Show = show;
    internal static void SetLabel(object block, object label) => ((UIBlock)block).Label = (string)label;
    internal static void Focus2(object block) => ((UIBlock)block).Focus();
    internal static object GetValueAsString(object enumeration) => ((Enumeration)enumeration).ValueAsString;
    internal static bool GetToggleValue(object toggle) => ((Toggle)toggle).Value;
    internal static object GetDisplayIcon(object node) => ((Node)node).DisplayIcon;
    internal static object GetNodeData4(object node) => ((Node)node).GetNodeData();
    internal static void DisposeObject(object container) => ((TransientObject)container).Dispose();

    internal static bool StringEquals(object first, object second) => (string)first == (string)second;
    internal static object ConcatTwo(object first, object second) => (string)first + (string)second;
    internal static object ConcatThree(object first, object second, object third) => string.Concat((string)first, (string)second, (string)third);
    internal static double GetAbsoluteValue(double value) => Math.Abs(value);

    internal static object GetCamSession(object session) => ((NXOpen.Session)session).CAMSession;
    internal static object GetPathDisplay(object camSession) => ((CAMSession)camSession).PathDisplay;
    internal static void SetShowNoncutting(object pathDisplay, bool show) => ((PathDisplay)pathDisplay).ShowNoncutting = show;
    internal static object GetCamSetup(object part) => ((NXOpen.Part)part).CAMSetup;
    internal static object GetCamGroups(object setup) => ((CAMSetup)setup).CAMGroupCollection;
    internal static object CreateMillOrientGeomBuilder3(object groups, object mcs) => ((NCGroupCollection)groups).CreateMillOrientGeomBuilder((NCGroup)mcs);
    internal static object GetMcs(object builder) => ((OrientGeomBuilder)builder).Mcs;
    internal static void DestroyBuilder(object builder) => ((Builder)builder).Destroy();
    internal static Tag GetTag(object taggedObject) => ((TaggedObject)taggedObject).Tag;
    internal static bool GetGougeCheckStatus(object operation) => ((Operation)operation).GougeCheckStatus;
    internal static object GetGougeCheckResults(object operation) => ((Operation)operation).GougeCheckResults;
    internal static int GetNumberGouges(object results) => ((GougeCheckResults)results).NumberGouges;
    internal static void SetPauseOnFirstGouge(object builder, bool pause) => ((GougeCheckBuilder)builder).PauseOnFirstGouge = pause;
    internal static void Highlight3(object curve) => ((DisplayableObject)curve).Highlight();
    internal static void Unhighlight3(object curve) => ((DisplayableObject)curve).Unhighlight();
    internal static void RedisplayObject3(object curve) => ((DisplayableObject)curve).RedisplayObject();

    internal static object GetPath3(object camObject) => ((CAMObject)camObject).GetPath();
    internal static int GetToolpathEventCount(object path) => ((Path)path).NumberOfToolpathEvents;
    internal static object GetFirstEvent3(object path) => ((Path)path).GetFirstEvent();
    internal static object GetNextEvent(object pathEvent) => ((PathEvent)pathEvent).GetNext();
    internal static CamPathToolpathEventType GetToolpathEventType4(object path, object pathEvent) => ((Path)path).GetToolpathEventType((PathEvent)pathEvent);
    internal static object GetLinearMotion8(object path, object pathEvent) => ((Path)path).GetLinearMotion((PathEvent)pathEvent);
    internal static object GetCircularMotion6(object path, object pathEvent) => ((Path)path).GetCircularMotion((PathEvent)pathEvent);
    internal static object GetHelixMotion7(object path, object pathEvent) => ((Path)path).GetHelixMotion((PathEvent)pathEvent);
    internal static object NewLinearMotion(object path) => ((Path)path).NewPathLinearMotion();
    internal static object AddLinearMotion8(object path, object motion, CamPathToolpathEventLocation location, object anchor) => ((Path)path).AddLinearMotion((PathLinearMotion)motion, location, (PathEvent)anchor);
    internal static void ModifyLinearMotion3(object path, object motion, object pathEvent) => ((Path)path).ModifyLinearMotion((PathLinearMotion)motion, (PathEvent)pathEvent);
    internal static void MoveEvent3(object path, object pathEvent, CamPathToolpathEventLocation location, object anchor) => ((Path)path).MoveEvent((PathEvent)pathEvent, location, (PathEvent)anchor);
    internal static Point3d GetEndPoint(object motion) => ((PathLinearMotion)motion).EndPoint;
    internal static void SetEndPoint(object motion, Point3d point) => ((PathLinearMotion)motion).EndPoint = point;
    internal static void SetMotionType(object motion, CamPathMotionType type) => ((PathLinearMotion)motion).MotionType = type;
    internal static bool IsCustomFeedrate(object motion) => ((PathLinearMotion)motion).IsCustomFeedrate;
    internal static void SetCustomFeedrate(object motion, bool custom) => ((PathLinearMotion)motion).IsCustomFeedrate = custom;
    internal static Point3d GetArcCenter(object motion) => ((PathCircularMotion)motion).ArcCenter;
    internal static double GetArcRadius(object motion) => ((PathCircularMotion)motion).ArcRadius;
    internal static Vector3d GetArcAxis(object motion) => ((PathCircularMotion)motion).ArcAxis;
    internal static CamPathDir GetDirection(object motion) => ((PathCircularMotion)motion).Direction;
    internal static double GetHelixTurnCount(object motion) => ((PathHelixMotion)motion).NumberOfRevolutions;
    internal static object ReaveEventLine(object eventLine, NXOpen.Matrix4x4 mat4, object path) => ((EVENTLINE)eventLine).Reave(mat4, (Path)path);

    internal static NXOpen.Matrix4x4 GetMatrixAbsToMcs(object csys) => CoordinateSystemMath2.GetMat4AbsToMcs((CoordinateSystem)csys);
    internal static NXOpen.Matrix4x4 GetMatrixMcsToAbs(object csys) => CoordinateSystemMath2.CysGetMat4McsToAbs((CoordinateSystem)csys);
    internal static Point3d TransformPoint(Point3d point, NXOpen.Matrix4x4 mat4) => CoordinateSystemMath2.CysPoi3MultMat4(point, mat4);

    internal static void ClearLoopCuts(object list) => ((List<Loopcut>)list).Clear();
    internal static void ClearEventLineMap(object dictionary) => ((Dictionary<int, EVENTLINE>)dictionary).Clear();
    internal static void ClearCurves(object list) => ((List<Curve>)list).Clear();
    internal static int GetLoopCutCount2(object list) => ((List<Loopcut>)list).Count;
    internal static int GetLoopAreaCount(object list) => ((List<LoopArea>)list).Count;
    internal static int GetLoopLeafCount(object list) => ((List<LoopLea>)list).Count;

    /// <summary>
    /// Re-links one lea of an area: a lea that is not first loses its approach, a lea that is not
    /// last loses its first departure, and the first start move becomes a traversal from the
    /// previous lea's end.
    /// </summary>
    public void Reverse(NXOpen.Matrix4x4 mat4, LoopLea lea, Path path)
    {
        LoopContext context = new LoopContext();
        context.Edge = lea;
        int ix = lea.area.leas.FindIndex(context.MatchEdgeRef);
        bool isSt = ix == 0;
        bool isEnd = ix == lea.area.leas.Count - 1;
        Point3d poi;
        if (isSt)
        {
            poi = lea.stapoi;
        }
        else
        {
            poi = lea.Cuts[0].linepoi.starpoint;
            if (lea.approach != null)
            {
                path.DeleteOneEvent(lea.approach.pathevent);
                lea.approach.linepoi = null;
                lea.approach = null;
            }
        }

        if (!isEnd && lea.departure.Count > 0)
        {
            path.DeleteOneEvent(lea.departure[0].pathevent);
            lea.departure[0].linepoi = null;
            lea.departure.Clear();
        }

        if (!isSt)
        {
            List<EVENTLINE> strreps = new List<EVENTLINE>();
            EVENTLINE eventline = lea.strreps[0];
            PathLinearMotion linearMove = (PathLinearMotion)GetLinearMotion8(path, eventline.pathevent);
            SetEndPoint(linearMove, TransformPoint(poi, mat4));
            eventline.linepoi.endpoint = poi;
            eventline.linepoi.starpoint = lea.area.leas[ix - 1].endpoi;
            lea.stapoi = lea.area.leas[ix - 1].endpoi;
            eventline.linepoi.MotionType = CamPathMotionType.Traversal;
            linearMove.MotionType = CamPathMotionType.Traversal;
            PathEvent ss = (PathEvent)AddLinearMotion8(path, linearMove, CamPathToolpathEventLocation.Before, lea.Cuts[0].pathevent);
            path.DeleteOneEvent(eventline.pathevent);
            eventline.pathevent = ss;
            strreps.Add(eventline);
            lea.strreps = strreps;
        }

        if (!isEnd)
        {
            lea.endpoi = lea.Cuts[lea.Cuts.Count - 1].linepoi.endpoint;
        }
    }
}
