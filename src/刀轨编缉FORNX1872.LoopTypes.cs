/*
 * Wraps single NXOpen, NXOpen.CAM, BlockStyler tree and UF calls behind object-typed static
 * helpers, and declares the linked data classes for loop cuts, areas, leas and event lines. Each
 * helper casts its object arguments to the expected NX type and then makes one call or sets one
 * property, so a wrong type throws InvalidCastException at the cast. The data classes reference
 * each other both ways: a Loopcut lists LoopArea items, each LoopArea points back to its Loopcut
 * and lists LoopLea items, and each LoopLea and EVENTLINE points back to its owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 刀轨编缉FORNX1872
{
	/// <summary>
	/// The result is returned as object, so callers must cast it back to CoordinateSystem before
	/// using it as one.
	/// </summary>
	internal static object CreateCoordinateSystem3(object coordinateSystems, object xform, SmartObject.UpdateOption updateOption) => ((CoordinateSystemCollection)coordinateSystems).CreateCoordinateSystem((Xform)xform, updateOption);

	internal static void SetHelixCoordinateSystem(object helixBuilder, object coordinateSystem) => ((NXOpen.Features.HelixBuilder)helixBuilder).CoordinateSystem = (CoordinateSystem)coordinateSystem;

	/// <summary>
	/// Forwards to Math.Pow, for example Power(2, 3) returns 8.
	/// </summary>
	internal static double Power(double value, double exponent)
	{
		return Math.Pow(value, exponent);
	}

	/// <summary>
	/// Math.Sqrt returns NaN for a negative input rather than throwing, so SquareRoot(-4) yields
	/// NaN.
	/// </summary>
	internal static double SquareRoot(double value)
	{
		return Math.Sqrt(value);
	}

	internal static void SetSelectionRuleType(object selPref, NXOpen.Display.SelPref.SelectionRule rule) => ((NXOpen.Display.SelPref)selPref).SelectionRuleType = rule;

	/// <summary>
	/// The returned int is whatever Tree.InsertColumn returns; the column name must be a string or
	/// the cast throws.
	/// </summary>
	internal static int InsertTreeColumn(object tree, int columnId, object columnName, int columnWidth) => ((Tree)tree).InsertColumn(columnId, (string)columnName, columnWidth);

	/// <summary>
	/// Parent and after nodes are cast with a reference cast, so a null argument passes through the
	/// cast unchanged to InsertNode.
	/// </summary>
	internal static void InsertTreeNode(object tree, object node, object parentNode, object afterNode, Tree.NodeInsertOption insertOption) => ((Tree)tree).InsertNode((Node)node, (Node)parentNode, (Node)afterNode, insertOption);

	internal static void SetNodeColumnText(object node, int columnId, object text) => ((Node)node).SetColumnDisplayText(columnId, (string)text);

	internal static void SetNodeDisplayIcon(object node, object icon) => ((Node)node).DisplayIcon = (string)icon;

	internal static void SetNodeSelectedIcon(object node, object icon) => ((Node)node).SelectedIcon = (string)icon;

	internal static object CreateTreeNode(object tree, object displayText) => ((Tree)tree).CreateNode((string)displayText);

	internal static void AddDataInteger(object dataContainer, object key, int value) => ((DataContainer)dataContainer).AddInteger((string)key, value);

	internal static void ExpandNode(object node, Node.ExpandOption expandOption) => ((Node)node).Expand(expandOption);

	internal static object GetTreeRootNode(object tree) => ((Tree)tree).RootNode;

	internal static object CreateFeedsBuilder3(object setup, object objects) => ((CAMSetup)setup).CreateFeedsBuilder((CAMObject[])objects);

	internal static object GetFeedsBuilder(object objectsFeedsBuilder) => ((ObjectsFeedsBuilder)objectsFeedsBuilder).FeedsBuilder;

	internal static object GetSpindleRpmBuilder(object feedsBuilder) => ((FeedsBuilder)feedsBuilder).SpindleRpmBuilder;

	/// <summary>
	/// Rounds toward negative infinity, so Floor(2.7) is 2 and Floor(-2.5) is -3.
	/// </summary>
	internal static double Floor(double value)
	{
		return Math.Floor(value);
	}

	/// <summary>
	/// Expects a list of lists of LoopLea, not a list of Loopcut, and returns the count of the
	/// outer list only.
	/// </summary>
	internal static int GetLoopCutCount(object loopCuts) => ((List<List<LoopLea>>)loopCuts).Count;

	internal static object GetUiOnt(object session) => ((UFSession)session).UiOnt;

	internal static void RefreshUi(object uiOnt) => ((UFUiOnt)uiOnt).Refresh();

	/// <summary>
	/// Adds the motion to the end of the path, so the order of these append calls sets the order of
	/// motions in the path.
	/// </summary>
	internal static void AppendLinearMotion3(object path, object motion) => ((NXOpen.CAM.Path)path).AppendLinearMotion((PathLinearMotion)motion);

	internal static object GetPathUde(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetUde((PathEvent)pathEvent);

	internal static object GetUdeName(object ude) => ((Ude)ude).UdeName;

	internal static void AppendUde3(object path, object udeName) => ((NXOpen.CAM.Path)path).AppendUde((string)udeName);

	internal static void AppendCircularMotion3(object path, object motion) => ((NXOpen.CAM.Path)path).AppendCircularMotion((PathCircularMotion)motion);

	internal static void AppendHelixMotion3(object path, object motion) => ((NXOpen.CAM.Path)path).AppendHelixMotion((PathHelixMotion)motion);

	internal static void SetToolpathTime3(object operation, double time) => ((NXOpen.CAM.Operation)operation).SetToolpathTime(time);

	/// <summary>
	/// The objects argument must be a CAMObject array, such as the one ToCamObjectArray produces.
	/// </summary>
	internal static void MoveCamObjects(object setup, CAMSetup.View view, object objects, object destination, CAMSetup.Paste paste) => ((CAMSetup)setup).MoveObjects(view, (CAMObject[])objects, (CAMObject)destination, paste);

	/// <summary>
	/// List.ToArray copies the elements into a new array, so later changes to the list do not
	/// change the returned array.
	/// </summary>
	internal static object ToCamObjectArray(object camObjects) => ((List<CAMObject>)camObjects).ToArray();

	internal static object GetPlanes(object part) => ((BasePart)part).Planes;

	internal static object CreatePlane3(object planes, Point3d origin, Vector3d normal, SmartObject.UpdateOption updateOption) => ((PlaneCollection)planes).CreatePlane(origin, normal, updateOption);

	internal static void SetTransformPlane(object transformBuilder, object plane) => ((OperationTransformBuilder)transformBuilder).Plane = (NXOpen.Plane)plane;

	internal static void SetDeltaXc(object transformBuilder, double value) => ((OperationTransformBuilder)transformBuilder).DeltaXc = value;

	internal static void SetDeltaYc(object transformBuilder, double value) => ((OperationTransformBuilder)transformBuilder).DeltaYc = value;

	internal static void SetDeltaZc(object transformBuilder, double value) => ((OperationTransformBuilder)transformBuilder).DeltaZc = value;

	internal static void SetTransformMotionType(object transformBuilder, OperationTransformBuilder.Motion motion) => ((OperationTransformBuilder)transformBuilder).MotionType = motion;

	internal static void SetMoveCopyInstance(object transformBuilder, OperationTransformBuilder.Result result) => ((OperationTransformBuilder)transformBuilder).MoveCopyInstance = result;

	/// <summary>
	/// Returns the builder's committed objects as an object that the caller casts back to an array.
	/// </summary>
	internal static object GetCommittedObjects3(object builder) => ((NXOpen.Builder)builder).GetCommittedObjects();

	internal static object GetLastPathEvent(object path) => ((NXOpen.CAM.Path)path).GetLastEvent();

	/// <summary>
	/// Together with GetLastPathEvent this lets a caller walk a path's events from the last one
	/// backwards.
	/// </summary>
	internal static object GetPreviousPathEvent(object pathEvent) => ((PathEvent)pathEvent).GetPrevious();

	/// <summary>
	/// Groups the LoopArea items of one cut together with points, a gap, a tool diameter and a time
	/// value.
	/// </summary>
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class Loopcut
	{
		public Point3d stapoi;

		public Point3d endpoi;

		public List<LoopArea> areas;

		public double gap;

		public Point3d NebCutPoint;

		public double tooldia;

		public double time;

		/// <summary>
		/// Only areas is created here; the other fields keep their defaults until a caller sets
		/// them.
		/// </summary>
		public Loopcut()
		{
			areas = new List<LoopArea>();
		}
	}

	/// <summary>
	/// Pairs one LoopArea with a list of LoopLea; leas is not created, so it stays null until
	/// assigned.
	/// </summary>
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class AreaLea
	{
		public LoopArea Area;

		public List<LoopLea> leas;
	}

	/// <summary>
	/// Holds stritm and enditm with a list of LoopLea; leas is not created here and stays null
	/// until assigned.
	/// </summary>
	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class LeaGroup
	{
		public int stritm;

		public int enditm;

		public List<LoopLea> leas;
	}

	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class LoopArea
	{
		public Point3d stapoi;

		public Point3d endpoi;

		public List<LoopLea> leas;

		/// <summary>
		/// Back reference to the owning Loopcut, which holds this area in its areas list.
		/// </summary>
		public Loopcut loopcut;

		public int key;

		/// <summary>
		/// Tree node tied to this area, as created with CreateTreeNode and inserted with
		/// InsertTreeNode.
		/// </summary>
		public Node node;

		public List<EVENTLINE> evens;

		public double time;

		/// <summary>
		/// Only leas is created; evens is not, so it stays null until a caller assigns it.
		/// </summary>
		public LoopArea()
		{
			leas = new List<LoopLea>();
		}
	}

	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class LoopLea
	{
		public Point3d stapoi;

		public Point3d endpoi;

		public List<EVENTLINE> strreps;

		/// <summary>
		/// A single EVENTLINE rather than a list, so it is null until set, unlike the lists created
		/// in the constructor.
		/// </summary>
		public EVENTLINE approach;

		public List<EVENTLINE> Cuts;

		public List<EVENTLINE> departure;

		public List<EVENTLINE> leaevens;

		/// <summary>
		/// Back reference to the LoopArea whose leas list holds this lea.
		/// </summary>
		public LoopArea area;

		public bool side;

		public double time;

		/// <summary>
		/// Creates the four event lists so callers can add to them without a null check.
		/// </summary>
		public LoopLea()
		{
			strreps = new List<EVENTLINE>();
			Cuts = new List<EVENTLINE>();
			departure = new List<EVENTLINE>();
			leaevens = new List<EVENTLINE>();
		}
	}

	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public class EVENTLINE
	{
		/// <summary>
		/// Back reference to the LoopLea that owns this event line.
		/// </summary>
		public LoopLea Lea;

		public PathEvent pathevent;

		public Linepoint linepoi;

		public Curve curve;

		public int Number;

		public double feedvalue;
	}

	[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
	public partial class Linepoint
	{
		/// <summary>
		/// Holds starpoint and endpoint together with the motion type, shape type and Feed flag of
		/// one motion.
		/// </summary>
		public Point3d starpoint;

		public Point3d endpoint;

		public CamPathMotionType MotionType;

		public CamPathMotionShapeType ShapeType;

		public bool Feed;
	}
}
