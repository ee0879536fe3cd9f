using System;
using System.Collections.Generic;
using BSPLINE;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;

// The one-line calls this version's files name but no file of it defines (its sibling versions
// write the same calls in this form).
public partial class 刀轨编缉FORNX1980
{
    /// <summary>The stop flag: the status button sets it, the path walks and drawings stop on it.</summary>
    private bool stopRequested;

    // The constructor's module hooks, as the sibling versions' constructors run them.
    internal static void InitializeNxEnvironment() => Resources2.StringTable.tmZ7eFaeQH();
    internal static void InitializeLicensing() => ConfigurationHost.ModuleInitializer.igV5nIZzpluND();

    internal static object ResolveTag(int key) => Resources2.StringTable.GetString(key);

    /// <summary>Picks out one lea of its area's list (the class's predicates for FindIndex).</summary>
    [System.ComponentModel.LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    private sealed class LoopLeaMatcher
    {
        public LoopLea Target;
        internal bool IsTarget(LoopLea s) => s == Target;
        internal bool SameAsTarget(LoopLea s) => s == Target;
        internal bool IsTargetArea(LoopArea s) => s == Target.area;
    }

    internal static object GetFirstEvent4(object path) => ((Path)path).GetFirstEvent();
    internal static object GetLastEvent3(object path) => ((Path)path).GetLastEvent();
    internal static int GetToolpathEventCount(object path) => ((Path)path).NumberOfToolpathEvents;
    internal static bool IsLastEvent2(object path, object pathEvent) => ((Path)path).IsLastEvent((PathEvent)pathEvent);
    internal static CamPathToolpathEventType GetToolpathEventType5(object path, object pathEvent) => ((Path)path).GetToolpathEventType((PathEvent)pathEvent);
    internal static object GetLinearMotion9(object path, object pathEvent) => ((Path)path).GetLinearMotion((PathEvent)pathEvent);
    internal static object GetCircularMotion8(object path, object pathEvent) => ((Path)path).GetCircularMotion((PathEvent)pathEvent);
    internal static object GetHelixMotion9(object path, object pathEvent) => ((Path)path).GetHelixMotion((PathEvent)pathEvent);
    internal static object GetUde2(object path, object pathEvent) => ((Path)path).GetUde((PathEvent)pathEvent);
    internal static void AppendUde5(object path, object name) => ((Path)path).AppendUde((string)name);
    internal static object CreateLinearMotion(object path) => ((Path)path).NewPathLinearMotion();
    internal static object AddLinearMotion9(object path, object motion, CamPathToolpathEventLocation location, object pathEvent) => ((Path)path).AddLinearMotion((PathLinearMotion)motion, location, (PathEvent)pathEvent);
    internal static void ModifyLinearMotion4(object path, object motion, object pathEvent) => ((Path)path).ModifyLinearMotion((PathLinearMotion)motion, (PathEvent)pathEvent);
    internal static void DeletePathEvent(object path, object pathEvent) => ((Path)path).DeleteOneEvent((PathEvent)pathEvent);
    internal static Point3d GetLinearMotionEndPoint(object motion) => ((PathLinearMotion)motion).EndPoint;
    internal static void SetLinearMotionEndPoint(object motion, Point3d point) => ((PathLinearMotion)motion).EndPoint = point;
    internal static void SetMotionType(object motion, CamPathMotionType type) => ((PathLinearMotion)motion).MotionType = type;
    internal static bool IsCustomFeedrate(object motion) => ((PathLinearMotion)motion).IsCustomFeedrate;
    internal static void SetCustomFeedrate(object motion, bool custom) => ((PathLinearMotion)motion).IsCustomFeedrate = custom;
    internal static Point3d GetArcCenter(object motion) => ((PathCircularMotion)motion).ArcCenter;
    internal static double GetArcRadius(object motion) => ((PathCircularMotion)motion).ArcRadius;
    internal static CamPathDir GetArcDirection(object motion) => ((PathCircularMotion)motion).Direction;
    internal static Vector3d GetArcAxis(object motion) => ((PathCircularMotion)motion).ArcAxis;
    internal static double GetNumberOfRevolutions(object motion) => ((PathHelixMotion)motion).NumberOfRevolutions;
    internal static void SetOperationToolpathTime(object operation, double time) => ((Operation)operation).SetToolpathTime(time);

    internal static Matrix4x4 GetMatrixAbsToMcs(object csys) => CoordinateSystemUtils.GetMat4AbsToMcs((CoordinateSystem)csys);
    internal static Point3d TransformPointByMatrix(Point3d point, Matrix4x4 mat4) => CoordinateSystemUtils.CysPoi3MultMat4(point, mat4);
    internal static double GetDistance2d(Point3d first, Point3d second) => Get2dLen_PoiToPoi(first, second);
    internal static bool ArePointsEqual(Point3d first, Point3d second) => first.Eq(second);
    internal static Vector3d GetVectorFromPoints(Point3d str, Point3d end) => VecGetFromPoiToPoi(str, end);
    internal static Point3d AddVectorToPoint(Point3d point, Vector3d vec) => PoiAddVec(point, vec);
    internal static Vector3d ScaleVector(Vector3d vec, double n) => GeometryMath2.VecMultDou(vec, n);
    internal static double GetVectorMagnitude(Vector3d vec) => GeometryMath2.VecMolHei(vec);
    internal static Vector3d CrossProduct(Vector3d vec1, Vector3d vec2) => GetVec_CrossProduct(vec1, vec2);
    internal static double DotProduct(Vector3d vec1, Vector3d vec2) => Get_multiply(vec1, vec2);
    internal static double AbsoluteValue(double value) => Math.Abs(value);
    internal static double FloorValue(double value) => Math.Floor(value);
    internal static object ConcatTwoStrings(object first, object second) => (string)first + (string)second;

    internal static int CountEventLines(object list) => ((List<EVENTLINE>)list).Count;
    internal static void ClearEventLines(object list) => ((List<EVENTLINE>)list).Clear();
    internal static int CountLoopAreas(object list) => ((List<LoopArea>)list).Count;
    internal static void ClearLoopAreaDictionary(object map) => ((Dictionary<int, LoopArea>)map).Clear();
    internal static void ClearAreaLeaves(object list) => ((List<AreaLea>)list).Clear();

    internal static void SetUiBlockLabel(object block, object text) => ((UIBlock)block).Label = (string)text;
    internal static void FocusUiBlock(object block) => ((UIBlock)block).Focus();
    internal static double GetDoubleBlockValue(object block) => ((DoubleBlock)block).Value;
    internal static object GetBlockProperties5(object dialog, object blockId) => ((BlockDialog)dialog).GetBlockProperties((string)blockId);
    internal static void DeleteTreeNode(object tree, object node) => ((Tree)tree).DeleteNode((Node)node);
    internal static object GetNodeData5(object node) => ((Node)node).GetNodeData();
    internal static object GetNodeDisplayIcon(object node) => ((Node)node).DisplayIcon;
    internal static int GetPropertyInteger(object data, object name) => ((DataContainer)data).GetInteger((string)name);
    internal static void DisposeTransientObject(object transient) => ((TransientObject)transient).Dispose();

    internal static object GetUfSessionObj(object ufSession) => ((UFSession)ufSession).Obj;
    internal static object GetUfSessionParam(object ufSession) => ((UFSession)ufSession).Param;
    internal static Tag GetTaggedObjectTag(object taggedObject) => ((TaggedObject)taggedObject).Tag;
    internal static object GetNcGroupParent(object group) => ((NCGroup)group).GetParent();
    internal static object GetOperationParent(object operation, CAMSetup.View view) => ((Operation)operation).GetParent(view);
    internal static object FindNcGroupObject(object groups, object name) => ((NCGroupCollection)groups).FindObject((string)name);
    internal static void ApproveCamObjects(object setup, CAMObject[] objects) => ((CAMSetup)setup).ApproveObjects(objects);
    internal static object CreateFeedsBuilder5(object setup, CAMObject[] objects) => ((CAMSetup)setup).CreateFeedsBuilder(objects);
    internal static object GetObjectsFeedsBuilder(object builder) => ((ObjectsFeedsBuilder)builder).FeedsBuilder;
    internal static object GetSpindleRpmBuilder(object feedsBuilder) => ((FeedsBuilder)feedsBuilder).SpindleRpmBuilder;
    internal static double GetInheritableDoubleValue(object builder) => ((InheritableDoubleBuilder)builder).Value;
    internal static object CreateGougeCheckBuilder5(object setup, CAMObject[] objects) => ((CAMSetup)setup).CreateGougeCheckBuilder(objects);
    internal static void SetStopWhenLimitReached(object builder, bool stop) => ((GougeCheckBuilder)builder).StopWhenLimitReached = stop;
    internal static void SetPauseOnFirstGouge(object builder, bool pause) => ((GougeCheckBuilder)builder).PauseOnFirstGouge = pause;
    internal static object CommitBuilder(object builder) => ((Builder)builder).Commit();
    internal static void DestroyBuilder(object builder) => ((Builder)builder).Destroy();
    internal static void EvaluateHelix(object builder) => ((NXOpen.Features.HelixBuilder)builder).Evaluate();

    internal static object CreateOperationTransformBuilder3(object setup, CAMObject[] objects) => ((CAMSetup)setup).CreateOperationTransformBuilder(objects);
    internal static void SetTransformPlane(object builder, object plane) => ((OperationTransformBuilder)builder).Plane = (Plane)plane;
    internal static void SetTransformMotionType(object builder, OperationTransformBuilder.Motion motion) => ((OperationTransformBuilder)builder).MotionType = motion;
    internal static void SetTransformMoveCopyInstance(object builder, OperationTransformBuilder.Result result) => ((OperationTransformBuilder)builder).MoveCopyInstance = result;
    internal static void SetTransformNumOfCopies(object builder, int count) => ((OperationTransformBuilder)builder).NumOfCopyInstance = count;
    internal static object GetCommittedObjects4(object builder) => ((Builder)builder).GetCommittedObjects();
    internal static object GetPartDirections(object part) => ((Part)part).Directions;
    internal static object GetPartPlanes(object part) => ((Part)part).Planes;
    internal static object GetPartPoints(object part) => ((Part)part).Points;
    internal static object GetPartXforms(object part) => ((Part)part).Xforms;
    internal static object GetPartFeatures(object part) => ((Part)part).Features;
    internal static object CreateDirection2(object directions, Point3d origin, Vector3d vector, SmartObject.UpdateOption update) => ((DirectionCollection)directions).CreateDirection(origin, vector, update);
    internal static object CreatePoint2(object points, object edge, SmartObject.UpdateOption update) => ((PointCollection)points).CreatePoint((Edge)edge, update);
    internal static void DeletePoint2(object points, object point) => ((PointCollection)points).DeletePoint((Point)point);
    internal static void RemoveViewDependency2(object point) => ((Point)point).RemoveViewDependency();
    internal static object GetOperationMoveCollection(object operation) => ((Operation)operation).MoveCollection;
    internal static void AppendOperationMove(object operation, object move) => ((Operation)operation).AppendMove((Move)move);
    internal static void GetReferencePoints2(object referencePoint, object manualMove) => ((ReferencePoint)referencePoint).GetReferencePoints((ManualMove)manualMove);
    internal static void SetOffsetVector(object offsetData, object direction) => ((OffsetData)offsetData).Vector = (Direction)direction;
    internal static void SetReferencePoint(object referencePoint, object point) => ((ReferencePoint)referencePoint).Point = (Point)point;
    internal static void SetUtilsInspectionIntent(object utils, bool intent) => ((CAMUtils)utils).InspectionIntent = intent;
}
