/*
 * Wraps NXOpen calls behind static methods that take and return object, casting each argument to
 * its concrete NX or list type on entry; a wrong type raises InvalidCastException at that cast.
 * Small math helpers forward to Math or to the class's own vector routines. The nested classes
 * form a two-way linked hierarchy. A Loopcut owns LoopArea items in areas, and each LoopArea
 * points back through loopcut. Each LoopArea owns LoopLea items in leas, and each LoopLea points
 * back through area and keeps its EVENTLINE lists. AreaLea and LeaGroup hold further LoopLea lists
 * outside that chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BSPLINE;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.Features;
using NXOpen.GeometricUtilities;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;

public partial class 刀轨编缉FORNX12
{
	internal static object MakeMillOrientGeomBuilder(object groups, object camObject) => ((NCGroupCollection)groups).CreateMillOrientGeomBuilder((CAMObject)camObject);

	internal static object GetAbsToMcsMatrix(object coordinateSystem)
	{
		return CoordinateMath.GetMat4AbsToMcs((CoordinateSystem)coordinateSystem);
	}

	/// <summary>
	/// Clears the list in place. Any LoopArea that still refers to a removed Loopcut through its
	/// loopcut field keeps that reference.
	/// </summary>
	internal static void ClearLoopCuts(object loopcuts) => ((List<Loopcut>)loopcuts).Clear();

	/// <summary>
	/// Starts a forward walk over a path's events. GetLastPathEvent and GetPreviousEvent give the
	/// matching backward walk from the end.
	/// </summary>
	internal static object GetFirstPathEvent(object path) => ((NXOpen.CAM.Path)path).GetFirstEvent();

	internal static int GetToolpathEventCount(object path) => ((NXOpen.CAM.Path)path).NumberOfToolpathEvents;

	internal static Point3d GetLinearMotionEnd(object motion) => ((PathLinearMotion)motion).EndPoint;

	/// <summary>
	/// Reads the motion for pathEvent through the path that is passed in. The untyped result is
	/// read by GetArcCenter, GetArcRadius, GetArcDirection and GetArcAxis, which cast it back to
	/// PathCircularMotion.
	/// </summary>
	internal static object ReadCircularMotion(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetCircularMotion((PathEvent)pathEvent);

	/// <summary>
	/// The untyped result is read by GetRevolutionCount, which casts it to PathHelixMotion.
	/// </summary>
	internal static object ReadHelixMotion(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetHelixMotion((PathEvent)pathEvent);

	internal static bool HasCustomFeedrate(object motion) => ((PathLinearMotion)motion).IsCustomFeedrate;

	internal static Point3d GetArcCenter(object motion) => ((PathCircularMotion)motion).ArcCenter;

	internal static double GetArcRadius(object motion) => ((PathCircularMotion)motion).ArcRadius;

	internal static CamPathDir GetArcDirection(object motion) => ((PathCircularMotion)motion).Direction;

	internal static Vector3d GetArcAxis(object motion) => ((PathCircularMotion)motion).ArcAxis;

	internal static double GetRevolutionCount(object motion) => ((PathHelixMotion)motion).NumberOfRevolutions;

	internal static double AbsoluteValue(double value)
	{
		return Math.Abs(value);
	}

	/// <summary>
	/// Delegates to Get2dLen_PoiToPoi with the points in the order given.
	/// </summary>
	internal static double Distance2d(Point3d point01, Point3d point02)
	{
		return Get2dLen_PoiToPoi(point01, point02);
	}

	/// <summary>
	/// Compares through PathMotionExtensions.IsApproximatelyEqual rather than with ==, so the
	/// matching rule lives in that method.
	/// </summary>
	internal static bool PointsEqual(Point3d poi1, Point3d poi)
	{
		return PathMotionExtensions.IsApproximatelyEqual(poi1, poi);
	}

	internal static Vector3d MultiplyVectorByMatrix(Vector3d vec3, Matrix3x3 mat3)
	{
		return VecMultMat3(vec3, mat3);
	}

	internal static Vector3d CrossVector(Vector3d vec1, Vector3d vec2)
	{
		return VecCrossVec(vec1, vec2);
	}

	internal static object GetAttributeManager(object session) => ((Session)session).AttributeManager;

	/// <summary>
	/// The string cast lets a null title through, but any other non-string object throws
	/// InvalidCastException.
	/// </summary>
	internal static void SetAttributeTitle(object builder, object title) => ((AttributePropertiesBaseBuilder)builder).Title = (string)title;

	internal static void SetAttributeDataType(object builder, AttributePropertiesBaseBuilder.DataTypeOptions dataType) => ((AttributePropertiesBaseBuilder)builder).DataType = dataType;

	internal static void SetAttributeIntegerValue(object builder, int value) => ((AttributePropertiesBaseBuilder)builder).IntegerValue = value;

	/// <summary>
	/// Creates the attribute from whatever title, data type and value the setters above put on the
	/// builder, so call those setters first.
	/// </summary>
	internal static bool ApplyAttributeBuilder(object builder) => ((AttributePropertiesBaseBuilder)builder).CreateAttribute();

	/// <summary>
	/// The result is in radians, from 0 to π. For example, 0.5 gives about 1.047, and inputs
	/// outside [-1, 1] give NaN.
	/// </summary>
	internal static double ArcCosine(double value)
	{
		return Math.Acos(value);
	}

	/// <summary>
	/// The builder returned here is configured through the SetHelix* setters and then passed to
	/// CommitBuilder.
	/// </summary>
	internal static object MakeHelixBuilder(object features, object helix) => ((FeatureCollection)features).CreateHelixBuilder((Helix)helix);

	internal static void SetHelixOrientation(object builder, HelixBuilder.OrientationOptions option) => ((HelixBuilder)builder).OrientationOption = option;

	/// <summary>
	/// Returns the start-angle expression untyped; its number is changed with SetExpressionValue.
	/// </summary>
	internal static object GetHelixStartAngle(object builder) => ((HelixBuilder)builder).StartAngle;

	internal static void SetExpressionValue(object expression, double value) => ((Expression)expression).Value = value;

	internal static void SetHelixSizeOption(object builder, HelixBuilder.SizeOptions option) => ((HelixBuilder)builder).SizeOption = option;

	/// <summary>
	/// The size law is read through GetLawValue, GetLawStartValue, GetLawEndValue or
	/// GetAlongSpineData, depending on the size option set before.
	/// </summary>
	internal static object GetHelixSizeLaw(object builder) => ((HelixBuilder)builder).SizeLaw;

	internal static object GetLawValue(object law) => ((LawBuilder)law).Value;

	internal static object GetLawStartValue(object law) => ((LawBuilder)law).StartValue;

	internal static object GetLawEndValue(object law) => ((LawBuilder)law).EndValue;

	internal static object GetHelixPitchLaw(object builder) => ((HelixBuilder)builder).PitchLaw;

	internal static void SetHelixLengthMethod(object builder, HelixBuilder.LengthMethods method) => ((HelixBuilder)builder).LengthMethod = method;

	/// <summary>
	/// Turns is an expression, like the start angle, and is changed through SetExpressionValue.
	/// </summary>
	internal static object GetHelixTurns(object builder) => ((HelixBuilder)builder).Turns;

	internal static object GetHelixSpine(object builder) => ((HelixBuilder)builder).Spine;

	/// <summary>
	/// The distance, chaining and angle tolerance setters act on the same Section, for example the
	/// helix spine from GetHelixSpine.
	/// </summary>
	internal static void SetSectionDistanceTolerance(object section, double tolerance) => ((Section)section).DistanceTolerance = tolerance;

	internal static void SetSectionChainingTolerance(object section, double tolerance) => ((Section)section).ChainingTolerance = tolerance;

	internal static object GetAlongSpineData(object law) => ((LawBuilder)law).AlongSpineData;

	internal static object GetAlongSpineGuide(object alongSpine) => ((AlongSpineBuilder)alongSpine).Spine;

	internal static object GetLawCurve(object law) => ((LawBuilder)law).LawCurve;

	internal static void SetSectionAngleTolerance(object section, double tolerance) => ((Section)section).AngleTolerance = tolerance;

	internal static object GetXforms(object part) => ((BasePart)part).Xforms;

	internal static object GetCoordinateSystems(object part) => ((BasePart)part).CoordinateSystems;

	/// <summary>
	/// Builds a coordinate system from an Xform. GetXforms and GetCoordinateSystems supply the
	/// collections from the same part.
	/// </summary>
	internal static object MakeCoordinateSystem(object coordinateSystems, object xform, SmartObject.UpdateOption updateOption) => ((CoordinateSystemCollection)coordinateSystems).CreateCoordinateSystem((Xform)xform, updateOption);

	internal static void SetHelixTurnDirection(object builder, HelixBuilder.TurnDirections direction) => ((HelixBuilder)builder).TurnDirection = direction;

	/// <summary>
	/// Commit returns one object. GetBuilderCommittedObjects returns every object the commit
	/// produced.
	/// </summary>
	internal static object CommitBuilder(object builder) => ((Builder)builder).Commit();

	/// <summary>
	/// Math.Pow gives NaN for a negative base with a fractional power. For example, Pow(-8, 1.0/3)
	/// is NaN, not -2.
	/// </summary>
	internal static double RaiseToPower(double value, double power)
	{
		return Math.Pow(value, power);
	}

	/// <summary>
	/// Negative input gives NaN rather than an exception.
	/// </summary>
	internal static double SquareRoot(double value)
	{
		return Math.Sqrt(value);
	}

	internal static void SetSelectionRule(object selPref, NXOpen.Display.SelPref.SelectionRule rule) => ((NXOpen.Display.SelPref)selPref).SelectionRuleType = rule;

	internal static int InsertTreeColumn(object tree, int columnId, object title, int width) => ((Tree)tree).InsertColumn(columnId, (string)title, width);

	internal static object MakeTreeNode(object tree, object text) => ((Tree)tree).CreateNode((string)text);

	/// <summary>
	/// The casts pass null parent and after nodes through unchanged.
	/// </summary>
	internal static void InsertTreeNode(object tree, object node, object parentNode, object afterNode, Tree.NodeInsertOption option) => ((Tree)tree).InsertNode((Node)node, (Node)parentNode, (Node)afterNode, option);

	/// <summary>
	/// string.Concat treats null as empty, so ("a", null, "b", null) gives "ab".
	/// </summary>
	internal static object ConcatStrings(object first, object second, object third, object fourth)
	{
		return string.Concat((string)first, (string)second, (string)third, (string)fourth);
	}

	internal static void SetNodeColumnText(object node, int columnId, object text) => ((Node)node).SetColumnDisplayText(columnId, (string)text);

	internal static void SetNodeDisplayIcon(object node, object icon) => ((Node)node).DisplayIcon = (string)icon;

	internal static void SetNodeSelectedIcon(object node, object icon) => ((Node)node).SelectedIcon = (string)icon;

	internal static object GetTreeRootNode(object tree) => ((Tree)tree).RootNode;

	internal static void ExpandTreeNode(object node, Node.ExpandOption option) => ((Node)node).Expand(option);

	/// <summary>
	/// camObjects must already be a CAMObject[]. Use ToCamObjectArray to turn a
	/// List&lt;CAMObject&gt; into one. The same holds for MoveCamObjects, ApproveCamObjects and
	/// MakeOperationTransformBuilder.
	/// </summary>
	internal static object MakeFeedsBuilder(object setup, object camObjects) => ((CAMSetup)setup).CreateFeedsBuilder((CAMObject[])camObjects);

	internal static object GetObjectsFeedsBuilder(object builder) => ((ObjectsFeedsBuilder)builder).FeedsBuilder;

	internal static object GetSpindleRpmBuilder(object feeds) => ((FeedsBuilder)feeds).SpindleRpmBuilder;

	/// <summary>
	/// Reached through MakeFeedsBuilder, then GetObjectsFeedsBuilder, then GetSpindleRpmBuilder.
	/// </summary>
	internal static double GetInheritableValue(object builder) => ((InheritableDoubleBuilder)builder).Value;

	/// <summary>
	/// Floor rounds toward negative infinity, so 2.7 gives 2 and -2.5 gives -3.
	/// </summary>
	internal static double RoundDown(double value)
	{
		return Math.Floor(value);
	}

	/// <summary>
	/// Expects a List&lt;List&lt;LoopLea&gt;&gt;. A List&lt;LeaGroup&gt; fails the cast with
	/// InvalidCastException.
	/// </summary>
	internal static int GetLeadGroupCount(object groups) => ((List<List<LoopLea>>)groups).Count;

	internal static void AppendLinearMove(object path, object motion) => ((NXOpen.CAM.Path)path).AppendLinearMotion((PathLinearMotion)motion);

	internal static void AppendCircularMove(object path, object motion) => ((NXOpen.CAM.Path)path).AppendCircularMotion((PathCircularMotion)motion);

	internal static void AppendHelixMove(object path, object motion) => ((NXOpen.CAM.Path)path).AppendHelixMotion((PathHelixMotion)motion);

	/// <summary>
	/// GetUdeForEvent, GetUdeName and AppendUdeName together copy a UDE onto a path by its name
	/// alone.
	/// </summary>
	internal static object GetUdeForEvent(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetUde((PathEvent)pathEvent);

	internal static object GetUdeName(object ude) => ((Ude)ude).UdeName;

	internal static void AppendUdeName(object path, object udeName) => ((NXOpen.CAM.Path)path).AppendUde((string)udeName);

	internal static void SetOperationTime(object operation, double time) => ((NXOpen.CAM.Operation)operation).SetToolpathTime(time);

	internal static void MoveCamObjects(object setup, CAMSetup.View view, object camObjects, object target, CAMSetup.Paste paste) => ((CAMSetup)setup).MoveObjects(view, (CAMObject[])camObjects, (CAMObject)target, paste);

	internal static object ToCamObjectArray(object camObjects) => ((List<CAMObject>)camObjects).ToArray();

	internal static void ApproveCamObjects(object setup, object camObjects) => ((CAMSetup)setup).ApproveObjects((CAMObject[])camObjects);

	internal static void RefreshUfUi(object uiOnt) => ((UFUiOnt)uiOnt).Refresh();

	internal static object MakeOperationTransformBuilder(object setup, object camObjects) => ((CAMSetup)setup).CreateOperationTransformBuilder((CAMObject[])camObjects);

	internal static object GetPlanes(object part) => ((BasePart)part).Planes;

	/// <summary>
	/// The plane created here is handed to SetTransformPlane on an OperationTransformBuilder.
	/// </summary>
	internal static object MakePlane(object planes, Point3d origin, Vector3d normal, SmartObject.UpdateOption updateOption) => ((PlaneCollection)planes).CreatePlane(origin, normal, updateOption);

	internal static void SetTransformPlane(object builder, object plane) => ((OperationTransformBuilder)builder).Plane = (Plane)plane;

	internal static void SetTransformDeltaX(object builder, double delta) => ((OperationTransformBuilder)builder).DeltaXc = delta;

	internal static void SetTransformDeltaY(object builder, double delta) => ((OperationTransformBuilder)builder).DeltaYc = delta;

	internal static void SetTransformDeltaZ(object builder, double delta) => ((OperationTransformBuilder)builder).DeltaZc = delta;

	internal static void SetTransformMotionType(object builder, OperationTransformBuilder.Motion motion) => ((OperationTransformBuilder)builder).MotionType = motion;

	internal static void SetTransformMoveCopy(object builder, OperationTransformBuilder.Result result) => ((OperationTransformBuilder)builder).MoveCopyInstance = result;

	/// <summary>
	/// The copy count works together with the move-or-copy choice set through SetTransformMoveCopy.
	/// </summary>
	internal static void SetTransformCopyCount(object builder, int count) => ((OperationTransformBuilder)builder).NumOfCopyInstance = count;

	/// <summary>
	/// Call this only after CommitBuilder, because it lists the objects the commit produced.
	/// </summary>
	internal static object GetBuilderCommittedObjects(object builder) => ((Builder)builder).GetCommittedObjects();

	internal static object GetLastPathEvent(object path) => ((NXOpen.CAM.Path)path).GetLastEvent();

	internal static object GetPreviousEvent(object pathEvent) => ((PathEvent)pathEvent).GetPrevious();

	/// <summary>
	/// Top of the hierarchy. The constructor creates an empty areas list. LoopArea.loopcut points
	/// back here, and nothing keeps the two sides in step, so adding an area means setting both.
	/// </summary>
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class Loopcut
	{

		public Loopcut()
		{
			areas = new List<LoopArea>();
		}

		public Point3d stapoi;

		public Point3d endpoi;

		public List<LoopArea> areas;

		public double gap;

		public Point3d NextCutPoint;

		public double tooldia;

		public double time;
	}

	/// <summary>
	/// The constructor sets nothing, so Area and leas stay null until a caller assigns them.
	/// </summary>
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class AreaLea
	{

		public AreaLea()
		{
		}

		public LoopArea Area;

		public List<LoopLea> leas;
	}

	/// <summary>
	/// The constructor sets nothing. leas stays null and stritm and enditm start at 0 until
	/// assigned.
	/// </summary>
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class LeaGroup
	{

		public LeaGroup()
		{
		}

		public int stritm;

		public int enditm;

		public List<LoopLea> leas;
	}

	/// <summary>
	/// The constructor creates only leas. evens stays null until assigned, so readers must set it
	/// before iterating.
	/// </summary>
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class LoopArea
	{

		public LoopArea()
		{
			leas = new List<LoopLea>();
		}

		public Point3d stapoi;

		public Point3d endpoi;

		public List<LoopLea> leas;

		public Loopcut loopcut;

		public int key;

		/// <summary>
		/// Holds a BlockStyler tree Node, the type that MakeTreeNode creates.
		/// </summary>
		public Node node;

		public List<EVENTLINE> evens;

		public double time;
	}

	/// <summary>
	/// The constructor creates all four EVENTLINE lists. approach and area are left unset, and side
	/// starts false.
	/// </summary>
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class LoopLea
	{

		public LoopLea()
		{
			strreps = new List<EVENTLINE>();
			Cuts = new List<EVENTLINE>();
			departure = new List<EVENTLINE>();
			leaevens = new List<EVENTLINE>();
		}

		public Point3d stapoi;

		public Point3d endpoi;

		public List<EVENTLINE> strreps;

		public EVENTLINE approach;

		public List<EVENTLINE> Cuts;

		public List<EVENTLINE> departure;

		public List<EVENTLINE> leaevens;

		public LoopArea area;

		public bool side;

		public double time;
	}
}
