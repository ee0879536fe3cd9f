/*
 * Thin static accessors that let the rest of the class hold NX Open drafting, annotation, CAM and
 * UF objects, and some .NET I/O objects, as plain object references. Most members cast their
 * object arguments to one concrete type and forward to a single property, setter or method,
 * returning any result boxed as object again, so a wrong runtime type throws InvalidCastException
 * at the cast rather than inside NX. No state is kept between calls, and any call order comes from
 * the NX builders themselves: a builder must exist before its Placement, Style, Leader or
 * Transform sub-builders can be fetched and set. The nested structs at the end are plain data
 * records, and OperationGroup is the list element stored per OrientGeometry in the dictionary
 * cleared by ClearOrientGeometryGroups.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.CAM.MillingOperations;
using NXOpen.Drawings;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI.CAM;
using System;
using System.Collections.Generic;
using System.Text;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// The direction is cast as a reference, so a null value passes the cast and reaches the
    /// NormalDirection setter unchanged.
    /// </summary>
    internal static void SetNormalDirection(object builder, object value) => ((NXOpen.Drawings.OvtBuilder)builder).NormalDirection = (NXOpen.Direction)value;
    /// <summary>
    /// Returns the base view's scale sub-builder, which callers hand to SetScaleNumerator and
    /// SetScaleDenominator; a 1:2 scale needs two calls, numerator 1 and denominator 2, because
    /// each setter changes only its own half.
    /// </summary>
    internal static object GetBaseViewScale(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).Scale;
    internal static void SetScaleNumerator(object builder, double value) => ((NXOpen.Drawings.ViewScaleBuilder)builder).Numerator = value;
    /// <summary>
    /// Two steps are needed to reach a location: this returns the base view's placement
    /// sub-builder, and GetViewPlacement then reads the Placement held inside that sub-builder.
    /// </summary>
    internal static object GetBaseViewPlacement(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).Placement;
    internal static object GetViewPlacement(object builder) => ((NXOpen.Drawings.ViewPlacementBuilder)builder).Placement;
    internal static object GetPartViews(object part) => ((NXOpen.BasePart)part).Views;
    internal static object GetWorkView(object views) => ((NXOpen.ViewCollection)views).WorkView;
    /// <summary>
    /// The view argument is cast as a reference type, so a null view passes the cast and goes
    /// straight to CreateProjectedViewBuilder.
    /// </summary>
    internal static object CreateProjectedViewBuilder3(object views, object view) => ((NXOpen.Drawings.DraftingViewCollection)views).CreateProjectedViewBuilder((NXOpen.Drawings.ProjectedView)view);
    internal static object GetProjectedViewPlacement(object builder) => ((NXOpen.Drawings.ProjectedViewBuilder)builder).Placement;
    internal static void SetAlignmentMethod(object builder, NXOpen.Drawings.ViewPlacementBuilder.Method value) => ((NXOpen.Drawings.ViewPlacementBuilder)builder).AlignmentMethod = value;
    internal static object GetSecondaryComponents(object builder) => ((NXOpen.Drawings.ProjectedViewBuilder)builder).SecondaryComponents;
    /// <summary>
    /// Reaching the parent view takes three calls in order: GetParentView returns the parent
    /// sub-builder, GetParentViewBuilderView returns its selection object, and SetDraftingViewValue
    /// writes the chosen drafting view into that selection.
    /// </summary>
    internal static object GetParentView(object builder) => ((NXOpen.Drawings.ProjectedViewBuilder)builder).Parent;
    internal static object GetParentViewBuilderView(object builder) => ((NXOpen.Drawings.ParentViewBuilder)builder).View;
    internal static void SetDraftingViewValue(object selection, object view) => ((NXOpen.Drawings.SelectDraftingView)selection).Value = (NXOpen.Drawings.DraftingView)view;
    /// <summary>
    /// GetProjectedViewStyle returns the style builder from which GetViewStyleGeneral,
    /// GetViewStyleDetail, GetViewStyleProjected and the other style getters below pull their
    /// sub-builders, so it has to be fetched first.
    /// </summary>
    internal static object GetProjectedViewStyle(object builder) => ((NXOpen.Drawings.ProjectedViewBuilder)builder).Style;
    internal static object GetViewStyleGeneral(object builder) => ((NXOpen.Drawings.ViewStyleBuilder)builder).ViewStyleGeneral;
    internal static void SetCenterlines(object builder, bool value) => ((NXOpen.Drawings.ViewStyleGeneralBuilder)builder).Centerlines = value;
    /// <summary>
    /// Unlike most setters here, the name is cast to string, so any non-string argument throws
    /// InvalidCastException before the PartName property is touched.
    /// </summary>
    internal static void SetViewStylePartName(object builder, object name) => ((NXOpen.Drawings.ViewStyleBaseBuilder)builder).PartName = (string)name;
    internal static object GetViewStyleVisibleLines(object builder) => ((NXOpen.Drawings.ViewStyleBuilder)builder).ViewStyleVisibleLines;
    internal static void SetOrient(object builder, bool value) => ((NXOpen.Drawings.ViewStyleDetailBuilder)builder).Orient = value;
    internal static object GetViewStyleGeneralScale(object builder) => ((NXOpen.Drawings.ViewStyleGeneralBuilder)builder).Scale;
    internal static void SetPerspectiveViewOrigin(object builder, NXOpen.Point3d origin) => ((NXOpen.Drawings.ViewStylePerspectiveBuilder)builder).ViewOrigin = origin;
    internal static void SetProjectedScale(object builder, bool value) => ((NXOpen.Drawings.ViewStyleProjectedBuilder)builder).Scale = value;
    internal static void SetProjectedAlign(object builder, bool value) => ((NXOpen.Drawings.ViewStyleProjectedBuilder)builder).Align = value;
    /// <summary>
    /// Section-constraint scale and align flags live on their own sub-builder, separate from the
    /// projected-style flags set by SetProjectedScale and SetProjectedAlign.
    /// </summary>
    internal static object GetViewStyleSectionConstraints(object builder) => ((NXOpen.Drawings.ViewStyleBuilder)builder).ViewStyleSectionConstraints;
    internal static void SetSectionConstraintsScale(object builder, bool value) => ((NXOpen.Drawings.ViewStyleSectionConstraintsBuilder)builder).Scale = value;
    internal static void SetSectionConstraintsAlign(object builder, bool value) => ((NXOpen.Drawings.ViewStyleSectionConstraintsBuilder)builder).Align = value;
    internal static object GetPartPoints(object part) => ((NXOpen.BasePart)part).Points;
    /// <summary>
    /// Creates a point in the part's point collection at the given coordinates; the collection
    /// comes from GetPartPoints, so both calls must refer to the same part.
    /// </summary>
    internal static object CreatePointFromCollection(object points, NXOpen.Point3d coordinates) => ((NXOpen.PointCollection)points).CreatePoint(coordinates);
    internal static object GetAlignmentPoint(object builder) => ((NXOpen.Drawings.ViewPlacementBuilder)builder).AlignmentPoint;
    /// <summary>
    /// SelectTaggedObject and SelectNXObject both take the selected object together with a view and
    /// a pick point; SetNXObjectValue is the same call for the NXObject selection type.
    /// </summary>
    internal static void SetTaggedObjectValue(object selection, object selected, object view, NXOpen.Point3d point) => ((NXOpen.SelectTaggedObject)selection).SetValue((NXOpen.TaggedObject)selected, (NXOpen.View)view, point);
    internal static void SetSelectedArrangement(object builder, object arrangement) => ((NXOpen.Assemblies.ArrangementsBuilder)builder).SelectedArrangement = (NXOpen.Assemblies.Arrangement)arrangement;
    internal static object GetAlignmentView(object builder) => ((NXOpen.Drawings.ViewPlacementBuilder)builder).AlignmentView;
    internal static void SetHingeLineReverseDirection(object builder, bool value) => ((NXOpen.Drawings.HingeLineBuilder)builder).ReverseDirection = value;
    internal static void SetNXObjectValue(object selection, object selected, object view, NXOpen.Point3d point) => ((NXOpen.SelectNXObject)selection).SetValue((NXOpen.NXObject)selected, (NXOpen.View)view, point);
    internal static void SetAlignmentVector(object builder, object direction) => ((NXOpen.Drawings.ViewPlacementBuilder)builder).AlignmentVector = (NXOpen.Direction)direction;
    internal static void SetAlignmentOption(object builder, NXOpen.Drawings.ViewPlacementBuilder.Option value) => ((NXOpen.Drawings.ViewPlacementBuilder)builder).AlignmentOption = value;
    internal static object GetViewStyleDetail(object builder) => ((NXOpen.Drawings.ViewStyleBuilder)builder).ViewStyleDetail;
    internal static void SetToleranceValue(object builder, double value) => ((NXOpen.Drawings.ViewStyleGeneralBuilder)builder).ToleranceValue = value;
    internal static void SetExtractedEdges(object builder, NXOpen.Preferences.GeneralExtractedEdgesOption value) => ((NXOpen.Drawings.ViewStyleGeneralBuilder)builder).ExtractedEdges = value;
    internal static object GetViewStylePerspective(object builder) => ((NXOpen.Drawings.ViewStyleBuilder)builder).ViewStylePerspective;
    internal static object GetViewStyleProjected(object builder) => ((NXOpen.Drawings.ViewStyleBuilder)builder).ViewStyleProjected;
    internal static object GetHingeLine(object builder) => ((NXOpen.Drawings.ViewStyleOrientationBuilder)builder).HingeLine;
    internal static void SetScaleDenominator(object builder, double value) => ((NXOpen.Drawings.ViewScaleBuilder)builder).Denominator = value;
    internal static double ParseStringToDouble(object text)
    {
        return Convert.ToDouble((string)text);
    }
    /// <summary>
    /// WCS is the part's work coordinate system, taken from GetPartWcs; this returns the coordinate
    /// system object behind it.
    /// </summary>
    internal static object GetWcsCoordinateSystem(object wcs) => ((NXOpen.WCS)wcs).CoordinateSystem;
    internal static object GetUfVec3(object session) => ((NXOpen.UF.UFSession)session).Vec3;
    /// <summary>
    /// UFVec3.Scale writes scale times vector into result, so the result array must already be
    /// allocated: scale 2 applied to {1, 0, 3} fills result with {2, 0, 6}.
    /// </summary>
    internal static void ScaleUfVec3(object vec3, double scale, object vector, object result) => ((NXOpen.UF.UFVec3)vec3).Scale(scale, (double[])vector, (double[])result);
    /// <summary>
    /// AllocHGlobal returns unmanaged memory that the garbage collector does not reclaim; it stays
    /// allocated until Marshal.FreeHGlobal is called on the same pointer.
    /// </summary>
    internal static IntPtr AllocGlobalMemory(int size)
    {
        return System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
    }
    internal static object GetUfUi(object session) => ((NXOpen.UF.UFSession)session).Ui;
    internal static object GetPartWcs(object part) => ((NXOpen.BasePart)part).WCS;
    /// <summary>
    /// Resolves a runtime type handle back to its Type, which can then be passed as structureType
    /// to PtrToStructure.
    /// </summary>
    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }
    /// <summary>
    /// PtrToStructure copies the unmanaged bytes at the pointer into a new boxed instance of
    /// structureType, so the memory layout at the pointer must match that type.
    /// </summary>
    internal static object PtrToStructure(IntPtr pointer, Type structureType)
    {
        return System.Runtime.InteropServices.Marshal.PtrToStructure(pointer, structureType);
    }
    /// <summary>
    /// UFVec3.Add writes the component-wise sum into result: {1, 2, 3} plus {4, 0, -1} fills result
    /// with {5, 2, 2}.
    /// </summary>
    internal static void AddUfVec3(object vec3, object first, object second, object result) => ((NXOpen.UF.UFVec3)vec3).Add((double[])first, (double[])second, (double[])result);
    internal static object GetUfDisp(object session) => ((NXOpen.UF.UFSession)session).Disp;
    /// <summary>
    /// pointCount tells DisplayOgpPolyline how many rows of the two-dimensional points array to
    /// draw in the view identified by the tag.
    /// </summary>
    internal static void DisplayPolyline(object disp, NXOpen.Tag view, object points, int pointCount) => ((NXOpen.UF.UFDisp)disp).DisplayOgpPolyline(view, (double[,])points, pointCount);
    /// <summary>
    /// Empties the grouping dictionary in place, so every caller holding the same dictionary sees
    /// it emptied.
    /// </summary>
    internal static void ClearOrientGeometryGroups(object groups) => ((Dictionary<NXOpen.CAM.OrientGeometry, List<后处理程式单FORNX1953.OperationGroup>>)groups).Clear();
    /// <summary>
    /// Regex.Match always returns a Match object, so callers must check its Success flag rather
    /// than null; a null input or pattern throws ArgumentNullException.
    /// </summary>
    internal static object MatchRegex(object input, object pattern)
    {
        return System.Text.RegularExpressions.Regex.Match((string)input, (string)pattern);
    }
    /// <summary>
    /// Returns a DriveInfo array; GetDriveType and GetDriveName read one element at a time, and a
    /// name looks like "C:\".
    /// </summary>
    internal static object GetDrives()
    {
        return System.IO.DriveInfo.GetDrives();
    }
    internal static System.IO.DriveType GetDriveType(object drive) => ((System.IO.DriveInfo)drive).DriveType;
    internal static object GetDriveName(object drive) => ((System.IO.DriveInfo)drive).Name;
    /// <summary>
    /// Encoding.Unicode is UTF-16 little-endian, BigEndianUnicode is UTF-16 big-endian, and UTF8 is
    /// UTF-8; these three getters are returned as plain objects.
    /// </summary>
    internal static object GetUnicodeEncoding()
    {
        return Encoding.Unicode;
    }
    internal static object GetUtf8Encoding()
    {
        return Encoding.UTF8;
    }
    /// <summary>
    /// BinaryReader.ReadBytes returns fewer than count bytes when the stream ends first, so callers
    /// must check the returned length.
    /// </summary>
    internal static object ReadBytes6(object reader, int count) => ((System.IO.BinaryReader)reader).ReadBytes(count);
    internal static object GetBigEndianUnicodeEncoding()
    {
        return Encoding.BigEndianUnicode;
    }
    /// <summary>
    /// Closing the BinaryReader also closes its underlying stream by default, so a later
    /// DisposeStream on that same stream has nothing left to release.
    /// </summary>
    internal static void CloseReader(object reader) => ((System.IO.BinaryReader)reader).Close();
    internal static void DisposeStream(object stream) => ((System.IO.Stream)stream).Dispose();
    internal static object GetCustomSymbols(object manager) => ((NXOpen.Annotations.AnnotationManager)manager).CustomSymbols;
    /// <summary>
    /// The symbol argument is cast as a reference, so a null symbol passes the cast and goes to
    /// CreateDraftingCustomSymbolBuilder unchanged.
    /// </summary>
    internal static object CreateDraftingCustomSymbolBuilder3(object symbols, object symbol) => ((NXOpen.Annotations.CustomSymbolCollection)symbols).CreateDraftingCustomSymbolBuilder((NXOpen.Annotations.CustomSymbol)symbol);
    internal static object GetSymbolOrigin(object builder) => ((NXOpen.Annotations.BaseCustomSymbolBuilder)builder).Origin;
    internal static object GetSymbolScale(object builder) => ((NXOpen.Annotations.BaseCustomSymbolBuilder)builder).Scale;
    internal static void SetExpressionFormula(object expression, object formula) => ((NXOpen.Expression)expression).SetFormula((string)formula);
    /// <summary>
    /// A new LeaderData is configured through the stub size, arrowhead, vertical attachment and
    /// stub side setters below, then added with AppendLeaderData to the list returned by GetLeaders
    /// on the builder's leader sub-builder.
    /// </summary>
    internal static object CreateLeaderData4(object manager) => ((NXOpen.Annotations.AnnotationManager)manager).CreateLeaderData();
    internal static void SetLeaderStubSize(object leader, double value) => ((NXOpen.Annotations.LeaderData)leader).StubSize = value;
    internal static void SetLeaderArrowhead(object leader, NXOpen.Annotations.LeaderData.ArrowheadType value) => ((NXOpen.Annotations.LeaderData)leader).Arrowhead = value;
    internal static void SetLeaderVerticalAttachment(object leader, NXOpen.Annotations.LeaderVerticalAttachment value) => ((NXOpen.Annotations.LeaderData)leader).VerticalAttachment = value;
    internal static object GetSymbolLeader(object builder) => ((NXOpen.Annotations.BaseCustomSymbolBuilder)builder).Leader;
    internal static object GetLeaders(object builder) => ((NXOpen.Annotations.LeaderBuilder)builder).Leaders;
    internal static void AppendLeaderData(object list, object leader) => ((NXOpen.Annotations.LeaderDataList)list).Append((NXOpen.Annotations.LeaderData)leader);
    internal static void SetLeaderStubSide(object leader, NXOpen.Annotations.LeaderSide value) => ((NXOpen.Annotations.LeaderData)leader).StubSide = value;
    /// <summary>
    /// Both names are cast to string before SelectPartSymbol, so a non-string argument fails here
    /// with InvalidCastException.
    /// </summary>
    internal static void SelectPartSymbol3(object builder, object partName, object symbolName) => ((NXOpen.Annotations.BaseCustomSymbolBuilder)builder).SelectPartSymbol((string)partName, (string)symbolName);
    internal static void SetInferRelativeToLeader(object builder, bool value) => ((NXOpen.Annotations.OriginBuilder)builder).SetInferRelativeToGeometryFromLeader(value);
    /// <summary>
    /// The cut-copy-paste builder is the root for the paste calls below: GetCutCopyPasteLeader,
    /// GetCutCopyPasteTransform, SetPasteType, InitPaste2 and the motion setters all act on it or
    /// on sub-objects obtained from it.
    /// </summary>
    internal static object CreateCutCopyPasteBuilder4(object manager) => ((NXOpen.Drafting.DraftingApplicationManager)manager).CreateCutCopyPasteBuilder();
    internal static object GetCutCopyPasteLeader(object builder) => ((NXOpen.Drafting.CutCopyPasteBuilder)builder).CutCopyPasteLeader;
    internal static void SetDestinationView(object builder, object view) => ((NXOpen.Drafting.CutCopyPasteLeaderBuilder)builder).DestinationView = (NXOpen.View)view;
    internal static void SetDefaultToPoint4(object builder, NXOpen.Point3d point) => ((NXOpen.Drafting.CutCopyPasteBuilder)builder).SetDefaultToPoint(point);
    internal static void SetOriginals(object builder, NXOpen.Drafting.CutCopyPasteBuilder.TypeOperation value) => ((NXOpen.Drafting.CutCopyPasteBuilder)builder).Originals = value;
    internal static bool AddTaggedObjects(object list, object objects) => ((NXOpen.SelectTaggedObjectList)list).Add((NXOpen.TaggedObject[])objects);
    internal static object GetPlanes(object part) => ((NXOpen.BasePart)part).Planes;
    /// <summary>
    /// Creates a plane through origin with the given normal; the result is what
    /// SetPlaneToRestrictMotion and SetMotionToTwoDimensions3 expect as their plane argument.
    /// </summary>
    internal static object CreatePlane7(object planes, NXOpen.Point3d origin, NXOpen.Vector3d normal, NXOpen.SmartObject.UpdateOption option) => ((NXOpen.PlaneCollection)planes).CreatePlane(origin, normal, option);
    internal static void SetPlaneToRestrictMotion(object builder, object plane) => ((NXOpen.Drafting.CutCopyPasteBuilder)builder).PlaneToRestrictMotion = (NXOpen.Plane)plane;
    /// <summary>
    /// Reaching OrientXpress takes two steps: GetDistanceAngle on the motion object first, then
    /// this getter on the result; GetMotionOrientXpress reads the OrientXpress held directly on the
    /// motion.
    /// </summary>
    internal static object GetOrientXpress(object distanceAngle) => ((NXOpen.GeometricUtilities.ModlDistanceAngle)distanceAngle).OrientXpress;
    internal static object GetDistanceAngle(object motion) => ((NXOpen.GeometricUtilities.ModlMotion)motion).DistanceAngle;
    internal static void SetPlaneOption(object builder, NXOpen.GeometricUtilities.OrientXpressBuilder.Plane value) => ((NXOpen.GeometricUtilities.OrientXpressBuilder)builder).PlaneOption = value;
    internal static object GetCutCopyPasteTransform(object builder) => ((NXOpen.Drafting.CutCopyPasteBuilder)builder).Transform;
    /// <summary>
    /// Along-curve motion is reached the same way: GetAlongCurveAngle on the motion, then
    /// GetAlongCurve, whose dimension builder takes SetPercentUsed and GetDimensionExpression.
    /// </summary>
    internal static object GetAlongCurveAngle(object motion) => ((NXOpen.GeometricUtilities.ModlMotion)motion).AlongCurveAngle;
    internal static object GetAlongCurve(object alongCurveAngle) => ((NXOpen.GeometricUtilities.ModlAlongCurveAngle)alongCurveAngle).AlongCurve;
    internal static void SetPercentUsed(object builder, bool value) => ((NXOpen.GeometricUtilities.OnPathDimensionBuilder)builder).IsPercentUsed = value;
    internal static object GetDimensionExpression(object builder) => ((NXOpen.GeometricUtilities.OnPathDimensionBuilder)builder).Expression;
    internal static void SetAxisOption(object builder, NXOpen.GeometricUtilities.OrientXpressBuilder.Axis value) => ((NXOpen.GeometricUtilities.OrientXpressBuilder)builder).AxisOption = value;
    internal static object GetMotionOrientXpress(object motion) => ((NXOpen.GeometricUtilities.ModlMotion)motion).OrientXpress;
    internal static void SetMotionOption(object motion, NXOpen.GeometricUtilities.ModlMotion.Options value) => ((NXOpen.GeometricUtilities.ModlMotion)motion).Option = value;
    internal static void SetPasteType(object builder, NXOpen.Drafting.CutCopyPasteBuilder.TypePaste value) => ((NXOpen.Drafting.CutCopyPasteBuilder)builder).PasteType = value;
    internal static void SetMotionUpdateOption(object motion, NXOpen.SmartObject.UpdateOption value) => ((NXOpen.GeometricUtilities.ModlMotion)motion).SetUpdateOption(value);
    internal static void SetMotionToTwoDimensions3(object motion, object plane) => ((NXOpen.GeometricUtilities.ModlMotion)motion).SetMotionToTwoDimensions((NXOpen.Plane)plane);
    internal static void InitPaste2(object builder) => ((NXOpen.Drafting.CutCopyPasteBuilder)builder).InitPaste();
    internal static void SetLeaderSelection(object builder, bool value) => ((NXOpen.Drafting.CutCopyPasteLeaderBuilder)builder).IsLeaderSelection = value;
    /// <summary>
    /// Records the rotation matrix and translation vector that the leader builder applies as a move
    /// when the paste is committed.
    /// </summary>
    internal static void SetMoveOnCommit4(object builder, NXOpen.Matrix3x3 orientation, NXOpen.Vector3d translation) => ((NXOpen.Drafting.CutCopyPasteLeaderBuilder)builder).SetMoveOnCommit(orientation, translation);
    internal static object GetSmashSymbol(object builder) => ((NXOpen.Annotations.SmashCustomSymbolBuilder)builder).Symbol;
    internal static NXOpen.Point3d GetAnnotationOrigin(object annotation) => ((NXOpen.Annotations.Annotation)annotation).AnnotationOrigin;
    /// <summary>
    /// Returns the boolean result of SelectDisplayableObjectList.Add for the object, view and pick
    /// point.
    /// </summary>
    internal static bool AddDisplayableObject(object list, object selected, object view, NXOpen.Point3d point) => ((NXOpen.SelectDisplayableObjectList)list).Add((NXOpen.DisplayableObject)selected, (NXOpen.View)view, point);
    /// <summary>
    /// The objects argument must be an actual CAMObject array; an object array holding CAM objects
    /// does not pass this cast.
    /// </summary>
    internal static object CreateGougeCheckBuilder7(object setup, object objects) => ((NXOpen.CAM.CAMSetup)setup).CreateGougeCheckBuilder((NXOpen.CAM.CAMObject[])objects);
    internal static void SetStopWhenLimitReached(object builder, bool value) => ((NXOpen.CAM.GougeCheckBuilder)builder).StopWhenLimitReached = value;

    /// <summary>
    /// Per-group record of a tool and its operations; as a struct it is copied on assignment, so
    /// editing a copy taken from a list or dictionary leaves the stored value unchanged.
    /// </summary>
    public struct OperationGroup
    {
        public CAMObject group;
        /// <summary>
        /// Null in a default-constructed record until assigned.
        /// </summary>
        public CAMObject[] opers;
        public Tool tool;
        public int toolnumber;
        public double speed;
        public double feed;
        /// <summary>
        /// The nullable fields stay null when no value has been assigned, which keeps "not set"
        /// distinct from an actual 0.
        /// </summary>
        public double? minz;
        public double? PlungeSpeed;
        public double? FinishSpeed;
        public double time;
        public string methodname;
        public bool cutcom;
        public int cutcomnum;
        public String opernote;
        public int feanum;
        public String cujin;

    }
    /// <summary>
    /// Pairs an integer with a double in one value.
    /// </summary>
    public struct IntAndDouble
    {
        public int item;
        public double num;
    }
    /// <summary>
    /// Two points held as a start and an end; the default value has both at the origin.
    /// </summary>
    public struct Linepoint
    {
        public Point3d starpoint;
        public Point3d endpoint;
    }
    /// <summary>
    /// Holds minimum and maximum values on each axis, with maxitem carrying index lists for each
    /// extreme.
    /// </summary>
    public struct MaxXYZ
    {
        public double xmax;
        public double xmin;
        public double MaxY;
        public double ymin;
        public double MaxZ;
        public double zmin;
        public MaxItem maxitem;
    }
    /// <summary>
    /// Every list is null in a default instance and must be created before Add is called on it.
    /// </summary>
    public struct MaxItem
    {
        public List<int[]> xmaxitem;
        public List<int[]> xminitem;
        public List<int[]> ymaxitem;
        public List<int[]> yminitem;
        public List<int[]> zmaxitem;
        public List<int[]> zminitem;
    }
    /// <summary>
    /// Two separate coordinate arrays that are null until assigned; nothing ties their lengths
    /// together.
    /// </summary>
    public struct CoordinateArrays
    {
        public double[] PositiveCoords;
        public double[] NegativeCoords;
    }
    /// <summary>
    /// Pairs one CAMObject in TOOL with another in Oper.
    /// </summary>
    public struct ToolOper
    {
        public CAMObject TOOL;
        public CAMObject Oper;
    }
}
