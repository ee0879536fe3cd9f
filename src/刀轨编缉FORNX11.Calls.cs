using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BSPLINE;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;

// The one-line calls this version's files name but no file of it defines (its sibling versions
// write the same calls in this form).
public partial class 刀轨编缉FORNX11
{
    internal static object GetObjectByTag(int key) => Resources2.StringTable.GetString(key);

    internal static object GetSelPref(object part) => ((NXOpen.Part)part).SelPref;
    internal static object CreateSelPref2(object selPrefs) => ((NXOpen.Display.SelPrefCollection)selPrefs).CreateSelPref();
    internal static void SetSelectionRuleType(object selPref, NXOpen.Display.SelPref.SelectionRule rule) => ((NXOpen.Display.SelPref)selPref).SelectionRuleType = rule;
    internal static object CommitBuilder(object builder) => ((Builder)builder).Commit();
    internal static void DestroyBuilder(object builder) => ((Builder)builder).Destroy();
    internal static void SetSelection2(object tool, NXOpen.Display.SelPref.SelectionRule rule) => ((刀轨编缉FORNX11)tool).SetSelection(rule);

    internal static void AddFilter2(object select, int type, int subtype, int detail) => ((SelectObject)select).AddFilter(type, subtype, detail);
    internal static object GetSelectedObjects2(object select) => ((SelectObject)select).GetSelectedObjects();
    internal static void SetOnSelectHandler2(object tree, Tree.OnSelectCallback cb) => ((Tree)tree).SetOnSelectHandler(cb);
    internal static void SetLabel(object block, object text) => ((UIBlock)block).Label = (string)text;
    internal static void SetBlockVisible(object block, bool show) => ((UIBlock)block).Show = show;
    internal static void SetRetainValue(object toggle, bool retain) => ((Toggle)toggle).RetainValue = retain;
    internal static void SetDefaultCurveRules(object collector, object rules) => ((CurveCollector)collector).DefaultCurveRulesAsString = (string)rules;
    internal static object GetCurveSelection(object collector) => ((CurveCollector)collector).GetSelectedObjects();
    internal static void SetSelectedObjects2(object collector, TaggedObject[] objects) => ((CurveCollector)collector).SetSelectedObjects(objects);
    internal static void FocusBlock(object block) => ((UIBlock)block).Focus();
    internal static object GetValueAsString(object enumeration) => ((Enumeration)enumeration).ValueAsString;
    internal static bool GetToggleValue(object toggle) => ((Toggle)toggle).Value;
    internal static double GetDoubleValue(object block) => ((DoubleBlock)block).Value;
    internal static object GetMessageBox(object ui) => ((NXOpen.UI)ui).NXMessageBox;
    internal static int ShowMessage(object messageBox, object title, NXMessageBox.DialogType type, object message) => ((NXMessageBox)messageBox).Show((string)title, type, (string)message);

    internal static int InsertTreeColumn(object tree, int columnId, object title, int width) { ((Tree)tree).InsertColumn(columnId, (string)title, width); return columnId; }
    internal static object CreateTreeNode(object tree, object text) => ((Tree)tree).CreateNode((string)text);
    internal static void InsertTreeNode(object tree, object node, object parent, object after, Tree.NodeInsertOption option) => ((Tree)tree).InsertNode((Node)node, (Node)parent, (Node)after, option);
    internal static void SetNodeColumnText(object node, int columnId, object text) => ((Node)node).SetColumnDisplayText(columnId, (string)text);
    internal static void SetNodeIcon(object node, object icon) => ((Node)node).DisplayIcon = (string)icon;
    internal static object GetNodeData2(object node) => ((Node)node).GetNodeData();
    internal static void ExpandNode(object node, Node.ExpandOption option) => ((Node)node).Expand(option);
    internal static object GetTreeRootNode(object tree) => ((Tree)tree).RootNode;
    internal static void ScrollTo2(object node, int columnId, Node.Scroll scroll) => ((Node)node).ScrollTo(columnId, scroll);
    internal static void SelectNodes2(object tree, object nodes, bool select, bool notify) => ((Tree)tree).SelectNodes((Node[])nodes, select, notify);
    internal static void DeleteNode2(object tree, object node) => ((Tree)tree).DeleteNode((Node)node);
    internal static object ToNodeArray(object list) => ((List<Node>)list).ToArray();

    internal static object ConcatTwoStrings(object first, object second) => (string)first + (string)second;
    internal static object ConcatStrings(object a, object b, object c, object d) => (string)a + (string)b + (string)c + (string)d;
    internal static bool AreStringsEqual(object first, object second) => (string)first == (string)second;
    internal static object MatchPattern(object regex, object input) => ((Regex)regex).Match((string)input);
    internal static bool IsMatchSuccess(object match) => ((Match)match).Success;
    internal static int ParseInt(object text) => int.Parse((string)text);
    internal static object GetName(object nxObject) => ((NXObject)nxObject).Name;

    internal static object GetUfParam(object ufSession) => ((UFSession)ufSession).Param;
    internal static object GetCamSession(object session) => ((NXOpen.Session)session).CAMSession;
    internal static object GetPathDisplay(object camSession) => ((CAMSession)camSession).PathDisplay;
    internal static void SetShowNoncutting(object pathDisplay, bool show) => ((PathDisplay)pathDisplay).ShowNoncutting = show;
    internal static void ShowToolPath2(object pathDisplay, object camObject) => ((PathDisplay)pathDisplay).ShowToolPath((CAMObject)camObject);
    internal static object GetCamGroups(object setup) => ((CAMSetup)setup).CAMGroupCollection;
    internal static object FindNcGroup(object groups, object name) => ((NCGroupCollection)groups).FindObject((string)name);
    internal static object CreateMillOrientGeomBuilder2(object groups, object mcs) => ((NCGroupCollection)groups).CreateMillOrientGeomBuilder((NCGroup)mcs);
    internal static object GetMcs(object builder) => ((OrientGeomBuilder)builder).Mcs;
    internal static object GetMatrixAbsToMcs(object csys) => CoordinateSystemMath.GetMat4AbsToMcs((CoordinateSystem)csys);
    internal static object GetMatrixCsToAbs(object csys) => CoordinateSystemMath.CysGetMat4McsToAbs((CoordinateSystem)csys);
    internal static Point3d TransformPoint(Point3d point, Matrix4x4 mat4) => CoordinateSystemMath.CysPoi3MultMat4(point, mat4);
    internal static void ApproveObjects2(object setup, CAMObject[] objects) => ((CAMSetup)setup).ApproveObjects(objects);
    internal static void SetToolpathTime2(object operation, double time) => ((Operation)operation).SetToolpathTime(time);
    internal static object GetPath2(object operation) => ((Operation)operation).GetPath();
    internal static bool GetGougeCheckStatus(object operation) => ((Operation)operation).GougeCheckStatus;
    internal static object GetGougeCheckResults(object operation) => ((Operation)operation).GougeCheckResults;
    internal static int GetNumberGouges(object results) => ((GougeCheckResults)results).NumberGouges;
    internal static void SetTransformPlane(object builder, object plane) => ((OperationTransformBuilder)builder).Plane = (Plane)plane;
    internal static void SetCopyInstanceCount(object builder, int count) => ((OperationTransformBuilder)builder).NumOfCopyInstance = count;

    internal static object GetFirstEvent2(object path) => ((Path)path).GetFirstEvent();
    internal static object GetLastEvent2(object path) => ((Path)path).GetLastEvent();
    internal static object GetNextEvent(object pathEvent) => ((PathEvent)pathEvent).GetNext();
    internal static object GetPreviousEvent(object pathEvent) => ((PathEvent)pathEvent).GetPrevious();
    internal static int GetToolpathEventCount(object path) => ((Path)path).NumberOfToolpathEvents;
    internal static CamPathToolpathEventType GetToolpathEventType2(object path, object pathEvent) => ((Path)path).GetToolpathEventType((PathEvent)pathEvent);
    internal static object GetLinearMotion6(object path, object pathEvent) => ((Path)path).GetLinearMotion((PathEvent)pathEvent);
    internal static object GetCircularMotion5(object path, object pathEvent) => ((Path)path).GetCircularMotion((PathEvent)pathEvent);
    internal static object GetHelixMotion6(object path, object pathEvent) => ((Path)path).GetHelixMotion((PathEvent)pathEvent);
    internal static object AddLinearMotion6(object path, object motion, CamPathToolpathEventLocation location, object pathEvent) => ((Path)path).AddLinearMotion((PathLinearMotion)motion, location, (PathEvent)pathEvent);
    internal static object NewPathLinearMotion2(object path) => ((Path)path).NewPathLinearMotion();
    internal static void DeleteOneEvent2(object path, object pathEvent) => ((Path)path).DeleteOneEvent((PathEvent)pathEvent);
    internal static void MoveEvent2(object path, object pathEvent, CamPathToolpathEventLocation location, object anchor) => ((Path)path).MoveEvent((PathEvent)pathEvent, location, (PathEvent)anchor);
    internal static IntPtr GetHandle(object transient) => ((TransientObject)transient).Handle;
    internal static bool IsDifferentHandle(IntPtr first, IntPtr second) => first != second;
    internal static Point3d GetLinearEndPoint(object motion) => ((PathLinearMotion)motion).EndPoint;
    internal static void SetEndPoint(object motion, Point3d point) => ((PathLinearMotion)motion).EndPoint = point;
    internal static void SetMotionType(object motion, CamPathMotionType type) => ((PathLinearMotion)motion).MotionType = type;
    internal static void SetCustomFeedrate(object motion, bool custom) => ((PathLinearMotion)motion).IsCustomFeedrate = custom;
    internal static bool IsCustomFeedrate(object motion) => ((PathLinearMotion)motion).IsCustomFeedrate;
    internal static Point3d GetArcCenter(object motion) => ((PathCircularMotion)motion).ArcCenter;
    internal static double GetArcRadius(object motion) => ((PathCircularMotion)motion).ArcRadius;
    internal static CamPathDir GetArcDirection(object motion) => ((PathCircularMotion)motion).Direction;
    internal static Vector3d GetArcAxis(object motion) => ((PathCircularMotion)motion).ArcAxis;
    internal static double GetRevolutionCount(object motion) => ((PathHelixMotion)motion).NumberOfRevolutions;
    internal static object ReaveEvent(object eventLine, Matrix4x4 mat4, object path) => ((EVENTLINE)eventLine).Reave(mat4, (Path)path);

    internal static int GetEventLineCount(object list) => ((List<EVENTLINE>)list).Count;
    internal static int GetLoopAreaCount(object list) => ((List<LoopArea>)list).Count;
    internal static int GetLoopLeaCount(object list) => ((List<LoopLea>)list).Count;
    internal static int GetLoopcutCount(object list) => ((List<Loopcut>)list).Count;
    internal static int GetCurveCount(object list) => ((List<Curve>)list).Count;
    internal static int GetPathEventCount(object list) => ((List<PathEvent>)list).Count;
    internal static void RemoveLoopcutAt(object list, int index) => ((List<Loopcut>)list).RemoveAt(index);
    internal static void ReverseEventLines(object list) => ((List<EVENTLINE>)list).Reverse();
    internal static object ToCurveArray(object list) => ((List<Curve>)list).ToArray();
    internal static void ClearCurveLists(object list) => ((List<List<Curve>>)list).Clear();
    internal static void ClearEventLineMap(object map) => ((Dictionary<int, EVENTLINE>)map).Clear();
    internal static void ClearLoopAreaList(object list) => ((List<LoopArea>)list).Clear();
    internal static void ClearLoopAreas(object map) => ((Dictionary<int, LoopArea>)map).Clear();
    internal static void ClearLoopcutList(object list) => ((List<Loopcut>)list).Clear();
    internal static void ClearAreaLeaList(object list) => ((List<AreaLea>)list).Clear();
    internal static void Highlight2(object curve) => ((DisplayableObject)curve).Highlight();
    internal static void Redisplay(object curve) => ((DisplayableObject)curve).RedisplayObject();
    internal static void RefreshViews(object views) => ((ViewCollection)views).Refresh();

    internal static double GetTwoDLength(Point3d first, Point3d second) => Get2dLen_PoiToPoi(first, second);
    internal static Vector3d GetVectorBetween(Point3d start, Point3d end) => GetVector(start, end);
    internal static Vector3d GetStandardVector(Vector3d vec) => GetVec_standard(vec);
    internal static double MultiplyVectors(Vector3d first, Vector3d second) => Get_multiply(first, second);
    internal static Vector3d MultiplyVectorByMatrix(Vector3d vec, Matrix3x3 mat3) => VecMultMat3(vec, mat3);
    internal static Vector3d CrossVectors(Vector3d first, Vector3d second) => GetVec_CrossProduct(first, second);
}
