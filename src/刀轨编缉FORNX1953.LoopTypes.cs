/*
 * Defines the data model for the toolpath loop editor, plus thin helpers that call NXOpen and .NET
 * members. A Loopcut owns a list of LoopArea objects. Each LoopArea holds LoopLea leads, and each
 * lead splits its path events into transitions, an approach, cuts and a departure. AreaLea and
 * LeaGroup bundle lead lists with an area or with an index pair. All five classes run the same
 * four static setup steps, ending with a license check, and the same two setup calls in their
 * instance constructors. The static helpers cast object arguments to NXOpen types and forward one
 * property access or method call.
 */
using NXOpen;
using NXOpen.UF;
using NXOpen.CAM;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NXOpen.BlockStyler;
public partial class 刀轨编缉FORNX1953
{
    /// <summary>
    /// Top-level container for one loop edit. Its areas and each LoopArea.loopcut are separate
    /// links, so code that adds an area here must also set that area's back reference.
    /// </summary>
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class Loopcut
    {
        public Point3d stapoi;//让刀起始端
        public Point3d endpoi;//让刀结束端
        /// <summary>
        /// Starts as an empty list, so callers can add areas without a null check unless the field
        /// is reassigned.
        /// </summary>
        public List<LoopArea> areas = new List<LoopArea>();//让刀区域
        public double gap = 0;//刀路间距
        /// <summary>
        /// CutPoint and tooldia have no initializer and default to the origin point and 0 until
        /// assigned.
        /// </summary>
        public Point3d CutPoint;
        public double tooldia;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        public double time = 0;

        /// <summary>
        /// Every instance constructor in this file makes the same two setup calls in the same order
        /// before returning.
        /// </summary>
        public Loopcut()
        {
            Resources2.StringTable.tmZ7eFaeQH();
            ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
        }

        /// <summary>
        /// Runs once, before the first use of Loopcut. If LicenseManager.Validate finds no valid
        /// license it throws LicenseException. That surfaces as TypeInitializationException, and
        /// the type then stays unusable for the rest of the process.
        /// </summary>
        static Loopcut()
        {
            RunInitStepB();
            RunInitStepA();
            RunLicenseInit();
            // Turns the integer token into a runtime type handle and then a Type, and validates
            // the license for that Type.
            ValidateLicenseType(GetTypeFromHandle(ResolveHandle(33554554)));
        }

        internal static void RunInitStepB() { Resources2.StringTable.xy17n3DDMt(); }
        internal static void RunInitStepA() { Resources2.StringTable.tmZ7eFaeQH(); }
        internal static void RunLicenseInit() { LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j(); }
        internal static RuntimeTypeHandle ResolveHandle(int token) { return Constants.TokenResolver.BOH5nICkW3Rhd(token); }
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }
        internal static void ValidateLicenseType(Type a) { LicenseManager.Validate(a); }
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class AreaLea
    {
        /// <summary>
        /// Pairs an area with a lead list. Nothing here links leas to Area.Leads, so the two lists
        /// can differ.
        /// </summary>
        public LoopArea Area;
        /// <summary>
        /// Null until assigned, unlike the lists in Loopcut and LoopLea, which start empty.
        /// </summary>
        public List<LoopLea> leas;

        public AreaLea()
        {
            Resources2.StringTable.tmZ7eFaeQH();
            InitLicenseCheck();
        }

        /// <summary>
        /// Uses the same four-step order as the other static constructors, so a missing license
        /// makes AreaLea fail to load in the same way.
        /// </summary>
        static AreaLea()
        {
            Resources2.StringTable.xy17n3DDMt();
            RunInitStepA();
            RunLicenseInit();
            ValidateLicenseType(Type.GetTypeFromHandle(Constants.TokenResolver.BOH5nICkW3Rhd(33554555)));
        }

        internal static void InitLicenseCheck() { ConfigurationHost.ModuleInitializer.igV5nIZzpluND(); }
        internal static void RunInitStepA() { Resources2.StringTable.tmZ7eFaeQH(); }
        internal static void RunLicenseInit() { LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j(); }
        internal static void ValidateLicenseType(Type a) { LicenseManager.Validate(a); }
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class LeaGroup
    {
        /// <summary>
        /// stritm and enditm are stored as given. No ordering or range check is made here.
        /// </summary>
        public int stritm;
        public int enditm;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<LoopLea> leas;

        public LeaGroup()
        {
            Resources2.StringTable.tmZ7eFaeQH();
            InitLicenseCheck();
        }

        static LeaGroup()
        {
            RunInitStepB();
            RunInitStepA();
            LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
            LicenseManager.Validate(Type.GetTypeFromHandle(ResolveHandle(33554556)));
        }

        internal static void InitLicenseCheck() { ConfigurationHost.ModuleInitializer.igV5nIZzpluND(); }
        internal static void RunInitStepB() { Resources2.StringTable.xy17n3DDMt(); }
        internal static void RunInitStepA() { Resources2.StringTable.tmZ7eFaeQH(); }
        internal static RuntimeTypeHandle ResolveHandle(int token) { return Constants.TokenResolver.BOH5nICkW3Rhd(token); }
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class LoopArea
    {
        public Point3d stapoi;
        public Point3d endpoi;
        /// <summary>
        /// Starts empty. The leas property below reads and writes this same field.
        /// </summary>
        public List<LoopLea> Leads = new List<LoopLea>();
        /// <summary>
        /// Back reference to the owning Loopcut. It defaults to null and is not set by the
        /// constructor.
        /// </summary>
        public Loopcut loopcut;
        public int key;
        public Node node;
        /// <summary>
        /// Null until assigned, unlike Leads.
        /// </summary>
        public List<EVENTLINE> evens;
        public double time;
        /// <summary>
        /// Getter returns the same list object as Leads, so adding through leas also changes Leads.
        /// The setter replaces Leads and accepts null.
        /// </summary>
        public List<LoopLea> leas { get { return Leads; } set { Leads = value; } }

        public LoopArea()
        {
            RunInitStepA();
            InitLicenseCheck();
        }

        /// <summary>
        /// Runs the same four-step license setup as Loopcut's static constructor, before the first
        /// LoopArea is created.
        /// </summary>
        static LoopArea()
        {
            RunInitStepB();
            RunInitStepA();
            RunLicenseInit();
            ValidateLicenseType(GetTypeFromHandle(ResolveHandle(33554557)));
        }

        internal static void RunInitStepA() { Resources2.StringTable.tmZ7eFaeQH(); }
        internal static void InitLicenseCheck() { ConfigurationHost.ModuleInitializer.igV5nIZzpluND(); }
        internal static void RunInitStepB() { Resources2.StringTable.xy17n3DDMt(); }
        internal static void RunLicenseInit() { LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j(); }
        internal static RuntimeTypeHandle ResolveHandle(int token) { return Constants.TokenResolver.BOH5nICkW3Rhd(token); }
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }
        internal static void ValidateLicenseType(Type a) { LicenseManager.Validate(a); }
    }
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public class LoopLea
    {
        public Point3d stapoi;//开始点
        public Point3d endpoi;//结束点
        public List<EVENTLINE> strreps = new List<EVENTLINE>();//同一刀路之间的过渡
        /// <summary>
        /// Only the approach is a single event and starts as null. The transition, cut, departure
        /// and leaevens lists start empty.
        /// </summary>
        public EVENTLINE approach;//刀路进刀
        public List<EVENTLINE> Cuts = new List<EVENTLINE>();//切削刀路
        public List<EVENTLINE> departure = new List<EVENTLINE>();//刀轨退刀
        public List<EVENTLINE> leaevens = new List<EVENTLINE>();
        /// <summary>
        /// Back reference to the owning area. It defaults to null and is exposed again as the area
        /// property.
        /// </summary>
        public LoopArea Area2;
        public bool IsSideCut;
        public double time;
        /// <summary>
        /// cuts, area and side are aliases. Each reads and writes the backing field on the line
        /// above its declaration, so both names always show the same value.
        /// </summary>
        public List<EVENTLINE> cuts { get { return Cuts; } set { Cuts = value; } }
        public LoopArea area { get { return Area2; } set { Area2 = value; } }
        public bool side { get { return IsSideCut; } set { IsSideCut = value; } }

        public LoopLea()
        {
            RunInitStepA();
            ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
        }

        /// <summary>
        /// Runs the same four-step license setup, calling LicenseManager.Validate directly instead
        /// of through a wrapper.
        /// </summary>
        static LoopLea()
        {
            RunInitStepB();
            RunInitStepA();
            LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
            LicenseManager.Validate(GetTypeFromHandle(Constants.TokenResolver.BOH5nICkW3Rhd(33554559)));
        }

        internal static void RunInitStepA() { Resources2.StringTable.tmZ7eFaeQH(); }
        internal static void RunInitStepB() { Resources2.StringTable.xy17n3DDMt(); }
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }
    }
    /// <summary>
    /// Each helper below casts its object arguments to the named type. A wrong type throws
    /// InvalidCastException, and a null argument throws when a member is accessed. This one clears
    /// the dictionary in place.
    /// </summary>
    internal static void ClearLoopAreas2(object a) { ((Dictionary<int, LoopArea>)a).Clear(); }
    internal static object GetUfParam(object a) { return ((UFSession)a).Param; }
    /// <summary>
    /// Number of events in the path, from NumberOfToolpathEvents.
    /// </summary>
    internal static int GetToolpathEventCount(object a) { return ((Path)a).NumberOfToolpathEvents; }
    /// <summary>
    /// Reads circular-motion data for the given event from the path.
    /// </summary>
    internal static object GetCircularMotion7(object a, object b) { return ((Path)a).GetCircularMotion((PathEvent)b); }
    /// <summary>
    /// Returns the end point as a Point3d value.
    /// </summary>
    internal static Point3d GetLinearMotionEndPoint(object a) { return ((PathLinearMotion)a).EndPoint; }
    internal static object GetHelixMotion8(object a, object b) { return ((Path)a).GetHelixMotion((PathEvent)b); }
    /// <summary>
    /// Starting point for walking a path's events. GetPreviousPathEvent further down steps backward
    /// from an event.
    /// </summary>
    internal static object GetFirstPathEvent(object a) { return ((Path)a).GetFirstEvent(); }
    internal static bool IsCustomFeedrate(object a) { return ((PathLinearMotion)a).IsCustomFeedrate; }
    internal static Point3d GetArcCenter(object a) { return ((PathCircularMotion)a).ArcCenter; }
    internal static double GetArcRadius(object a) { return ((PathCircularMotion)a).ArcRadius; }
    internal static CamPathDir GetArcDirection(object a) { return ((PathCircularMotion)a).Direction; }
    internal static double GetHelixRevolutions(object a) { return ((PathHelixMotion)a).NumberOfRevolutions; }
    internal static Vector3d GetArcAxis(object a) { return ((PathCircularMotion)a).ArcAxis; }
    /// <summary>
    /// Math.Abs, for example -0.25 becomes 0.25.
    /// </summary>
    internal static double AbsoluteValue(double a) { return Math.Abs(a); }
    /// <summary>
    /// Reverses the list in place, so every holder of this list object sees the new order.
    /// </summary>
    internal static void ReverseLoopLeads(object a) { ((List<LoopLea>)a).Reverse(); }
    /// <summary>
    /// Returns a new array. Later changes to the list do not show up in it.
    /// </summary>
    internal static object ToLoopLeadArray(object a) { return ((List<LoopLea>)a).ToArray(); }
    /// <summary>
    /// 向量 x 矩阵
    /// </summary>
    internal static Vector3d VectorMultiplyMatrix(Vector3d vec3, Matrix3x3 mat3) { return VecMultMat3(vec3, mat3); }
    /// <summary>
    /// Forwards to VecCrossVec. The argument order sets the sign of the result.
    /// </summary>
    internal static Vector3d VectorCross(Vector3d vec1, Vector3d vec2) { return VecCrossVec(vec1, vec2); }//叉乘
    internal static object GetAttributeManager(object a) { return ((Session)a).AttributeManager; }
    /// <summary>
    /// Passes the part, the object array and the operation type straight to
    /// CreateAttributePropertiesBuilder.
    /// </summary>
    internal static object CreateAttributeBuilder(object a, object b, object c, AttributePropertiesBuilder.OperationType e) { return ((AttributeManager)a).CreateAttributePropertiesBuilder((BasePart)b, (NXObject[])c, e); }
    internal static void SetAttributeTitle(object a, object b) { ((AttributePropertiesBaseBuilder)a).Title = (string)b; }
    internal static void SetAttributeCategory(object a, object b) { ((AttributePropertiesBaseBuilder)a).Category = (string)b; }
    internal static void SetAttributeDataType(object a, AttributePropertiesBaseBuilder.DataTypeOptions b) { ((AttributePropertiesBaseBuilder)a).DataType = b; }
    /// <summary>
    /// Math.Acos returns radians in 0 to pi and NaN outside -1 to 1. For example, 1.0000001 from a
    /// rounded dot product gives NaN.
    /// </summary>
    internal static double ArcCosine(double a) { return Math.Acos(a); }
    internal static object GetPartFeatures(object a) { return ((BasePart)a).Features; }
    internal static void SetHelixOrientation(object a, HelixBuilder.OrientationOptions b) { ((HelixBuilder)a).OrientationOption = b; }
    internal static object GetHelixStartAngle(object a) { return ((HelixBuilder)a).StartAngle; }
    internal static void SetHelixSizeOption(object a, HelixBuilder.SizeOptions b) { ((HelixBuilder)a).SizeOption = b; }
    /// <summary>
    /// Sets the numeric value of an NXOpen Expression, such as one returned by the helix getters.
    /// </summary>
    internal static void SetExpressionValue(object a, double b) { ((Expression)a).Value = b; }
    internal static object GetHelixSizeLaw(object a) { return ((HelixBuilder)a).SizeLaw; }
    internal static object GetLawStartValue(object a) { return ((LawBuilder)a).StartValue; }
    internal static object GetLawEndValue(object a) { return ((LawBuilder)a).EndValue; }
    internal static object GetHelixPitchLaw(object a) { return ((HelixBuilder)a).PitchLaw; }
    internal static void SetHelixLengthMethod(object a, HelixBuilder.LengthMethods b) { ((HelixBuilder)a).LengthMethod = b; }
    internal static object GetHelixTurns(object a) { return ((HelixBuilder)a).Turns; }
    internal static object GetHelixSpine(object a) { return ((HelixBuilder)a).Spine; }
    internal static void SetSectionDistanceTolerance(object a, double b) { ((Section)a).DistanceTolerance = b; }
    internal static void SetSectionChainingTolerance(object a, double b) { ((Section)a).ChainingTolerance = b; }
    internal static object GetLawAlongSpineData(object a) { return ((LawBuilder)a).AlongSpineData; }
    internal static object GetAlongSpineSpine(object a) { return ((AlongSpineBuilder)a).Spine; }
    internal static object GetLawCurve(object a) { return ((LawBuilder)a).LawCurve; }
    internal static void SetSectionAngleTolerance(object a, double b) { ((Section)a).AngleTolerance = b; }
    internal static object GetPartXforms(object a) { return ((BasePart)a).Xforms; }
    /// <summary>
    /// Creates a coordinate system from an Xform with the given update option, for use by
    /// SetHelixCoordinateSystem.
    /// </summary>
    internal static object CreateCoordinateSystem4(object a, object b, SmartObject.UpdateOption c) { return ((CoordinateSystemCollection)a).CreateCoordinateSystem((Xform)b, c); }
    internal static void SetHelixCoordinateSystem(object a, object b) { ((HelixBuilder)a).CoordinateSystem = (CoordinateSystem)b; }
    internal static void SetHelixTurnDirection(object a, HelixBuilder.TurnDirections b) { ((HelixBuilder)a).TurnDirection = b; }
    /// <summary>
    /// Evaluates the HelixBuilder after its options have been set through the setters above.
    /// </summary>
    internal static void EvaluateHelix(object a) { ((HelixBuilder)a).Evaluate(); }
    internal static double Power(double a, double b) { return Math.Pow(a, b); }
    /// <summary>
    /// Math.Sqrt returns NaN for a negative input, for example -4.
    /// </summary>
    internal static double SquareRoot(double a) { return Math.Sqrt(a); }
    internal static void SetSelectionRuleType(object a, NXOpen.Display.SelPref.SelectionRule b) { ((NXOpen.Display.SelPref)a).SelectionRuleType = b; }
    /// <summary>
    /// Returns the integer result of Tree.InsertColumn unchanged.
    /// </summary>
    internal static int InsertTreeColumn(object a, int b, object c, int e) { return ((Tree)a).InsertColumn(b, (string)c, e); }
    internal static object CreateTreeNode(object a, object b) { return ((Tree)a).CreateNode((string)b); }
    internal static void InsertTreeNode(object a, object b, object c, object e, Tree.NodeInsertOption k) { ((Tree)a).InsertNode((Node)b, (Node)c, (Node)e, k); }
    /// <summary>
    /// Casts each argument to string and joins them. A null string adds nothing, so "a", "b", null
    /// and "c" give "abc".
    /// </summary>
    internal static object ConcatStrings(object a, object b, object c, object e) { return (string)a + (string)b + (string)c + (string)e; }
    internal static void SetNodeDisplayIcon(object a, object b) { ((Node)a).DisplayIcon = (string)b; }
    internal static void SetNodeSelectedIcon(object a, object b) { ((Node)a).SelectedIcon = (string)b; }
    /// <summary>
    /// Stores an integer under the given key in the node's DataContainer.
    /// </summary>
    internal static void AddDataContainerInteger(object a, object b, int c) { ((DataContainer)a).AddInteger((string)b, c); }
    internal static object GetTreeRootNode(object a) { return ((Tree)a).RootNode; }
    internal static void ExpandNode(object a, Node.ExpandOption b) { ((Node)a).Expand(b); }
    /// <summary>
    /// Builds a feeds builder for the given CAM object array. GetFeedsBuilder then reads its
    /// FeedsBuilder property.
    /// </summary>
    internal static object CreateFeedsBuilder4(object a, object b) { return ((CAMSetup)a).CreateFeedsBuilder((CAMObject[])b); }
    internal static object GetFeedsBuilder(object a) { return ((ObjectsFeedsBuilder)a).FeedsBuilder; }
    internal static double GetInheritableDoubleValue(object a) { return ((InheritableDoubleBuilder)a).Value; }
    /// <summary>
    /// Rounds toward negative infinity: 2.7 gives 2 and -1.5 gives -2.
    /// </summary>
    internal static double Floor(double a) { return Math.Floor(a); }
    /// <summary>
    /// Counts the inner lists, not the leads inside them: a list holding lists of 3 and 5 leads
    /// gives 2.
    /// </summary>
    internal static int GetLoopAreaCount2(object a) { return ((List<List<LoopLea>>)a).Count; }
    internal static object GetUfUiOnt(object a) { return ((UFSession)a).UiOnt; }
    internal static void AppendLinearMotion4(object a, object b) { ((Path)a).AppendLinearMotion((PathLinearMotion)b); }
    internal static void AppendCircularMotion4(object a, object b) { ((Path)a).AppendCircularMotion((PathCircularMotion)b); }
    internal static void AppendHelixMotion4(object a, object b) { ((Path)a).AppendHelixMotion((PathHelixMotion)b); }
    internal static object GetPathUde(object a, object b) { return ((Path)a).GetUde((PathEvent)b); }
    /// <summary>
    /// Appends a user-defined event by name to the path.
    /// </summary>
    internal static void AppendUde4(object a, object b) { ((Path)a).AppendUde((string)b); }
    internal static object GetUdeName(object a) { return ((Ude)a).UdeName; }
    /// <summary>
    /// Sets the operation's toolpath time through SetToolpathTime.
    /// </summary>
    internal static void SetToolpathTime4(object a, double b) { ((Operation)a).SetToolpathTime(b); }
    internal static object FindNcGroupObject(object a, object b) { return ((NCGroupCollection)a).FindObject((string)b); }
    /// <summary>
    /// Moves the CAM objects relative to the target object in the given view, using the paste
    /// option passed in.
    /// </summary>
    internal static void MoveCamObjects(object a, CAMSetup.View b, object c, object e, CAMSetup.Paste k) { ((CAMSetup)a).MoveObjects(b, (CAMObject[])c, (CAMObject)e, k); }
    internal static object ToCamObjectArray(object a) { return ((List<CAMObject>)a).ToArray(); }
    /// <summary>
    /// Calls Refresh on the UFUiOnt instance that GetUfUiOnt returns.
    /// </summary>
    internal static void RefreshUiOnt(object a) { ((UFUiOnt)a).Refresh(); }
    /// <summary>
    /// Creates a plane from a point and a normal vector, for SetTransformPlane.
    /// </summary>
    internal static object CreatePlane4(object a, Point3d b, Vector3d c, SmartObject.UpdateOption e) { return ((PlaneCollection)a).CreatePlane(b, c, e); }
    internal static void SetTransformPlane(object a, object b) { ((OperationTransformBuilder)a).Plane = (Plane)b; }
    internal static void SetTransformDeltaYc(object a, double b) { ((OperationTransformBuilder)a).DeltaYc = b; }
    internal static void SetTransformDeltaZc(object a, double b) { ((OperationTransformBuilder)a).DeltaZc = b; }
    internal static void SetTransformMotionType(object a, OperationTransformBuilder.Motion b) { ((OperationTransformBuilder)a).MotionType = b; }
    internal static void SetTransformMoveCopyResult(object a, OperationTransformBuilder.Result b) { ((OperationTransformBuilder)a).MoveCopyInstance = b; }
    /// <summary>
    /// Sets how many copies the operation transform creates.
    /// </summary>
    internal static void SetTransformCopyCount(object a, int b) { ((OperationTransformBuilder)a).NumOfCopyInstance = b; }
    /// <summary>
    /// Steps back one event from the given path event.
    /// </summary>
    internal static object GetPreviousPathEvent(object a) { return ((PathEvent)a).GetPrevious(); }
    /// <summary>
    /// Makes the same loader call as the static constructors above.
    /// </summary>
    internal static void RunDeferredInit() { LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j(); }
    internal static RuntimeTypeHandle ResolveTypeHandle(int token) { return Constants.TokenResolver.BOH5nICkW3Rhd(token); }
    /// <summary>
    /// Throws LicenseException when no valid license is granted for the given type.
    /// </summary>
    internal static void ValidateLicense(Type a) { LicenseManager.Validate(a); }
}
