/*
 * Most members here are thin static adapters that take plain object arguments, cast the first one
 * to the NXOpen, UF or .NET type it must be, and forward one property read, property write or
 * method call, so a wrong runtime type fails with InvalidCastException at the cast. They cover
 * drafting view builders with their styles and placement, custom symbols and leaders,
 * cut-copy-paste with motion settings, gouge checking, UF vector math and temporary display,
 * marshalling, drives, encodings and regex. A nested class holds delegate fields and runs a fixed
 * license sequence when the type is first used. Plain structs carry CAM group, index-value,
 * bounds, line and tool data, and two further classes run license steps from their static
 * constructors.
 */
using NXOpen;
using NXOpen.Annotations;
using NXOpen.CAM;
using NXOpen.Drafting;
using NXOpen.Drawings;
using NXOpen.GeometricUtilities;
using NXOpen.MenuBar;
using NXOpen.Preferences;
using NXOpen.SIM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.UserDefinedObjects;
using NXOpenUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// Returns the smooth-edges sub-builder of a view style builder, which is the object type
    /// SetSmoothEdgesWidth casts to.
    /// </summary>
    internal static object GetViewStyleSmoothEdges(object a)
    {
        return ((ViewStyleBuilder)a).ViewStyleSmoothEdges;
    }

    internal static void SetSmoothEdgesWidth(object a, NXOpen.Preferences.Width b)
    {
        ((ViewStyleSmoothEdgesBuilder)a).Width = b;
    }

    internal static object GetDirections4(object a)
    {
        return ((BasePart)a).Directions;
    }

    /// <summary>
    /// Creates a Direction from an origin point and a vector in the collection returned by
    /// GetDirections4; e is passed on as the smart-object update option, and the result is the type
    /// SetAlignmentVector accepts.
    /// </summary>
    internal static object CreateDirection4(object a, Point3d b, Vector3d c, SmartObject.UpdateOption e)
    {
        return ((DirectionCollection)a).CreateDirection(b, c, e);
    }

    internal static object GetBaseViewScale(object a)
    {
        return ((BaseViewBuilder)a).Scale;
    }

    /// <summary>
    /// Numerator and denominator together give the view scale ratio, so a Numerator of 1 with a
    /// Denominator of 2 from SetScaleDenominator gives 1:2.
    /// </summary>
    internal static void SetScaleNumerator(object a, double b)
    {
        ((ViewScaleBuilder)a).Numerator = b;
    }

    internal static object GetViews(object a)
    {
        return ((BasePart)a).Views;
    }

    /// <summary>
    /// Sets the selection to object b as picked in view c at point e; b must be an NXObject and c
    /// an NXOpen.View, or the casts throw.
    /// </summary>
    internal static void SetSelectNXObjectValue(object a, object b, object c, Point3d e)
    {
        ((SelectNXObject)a).SetValue((NXObject)b, (NXOpen.View)c, e);
    }

    internal static object GetProjectedViewPlacement(object a)
    {
        return ((ProjectedViewBuilder)a).Placement;
    }

    /// <summary>
    /// Alignment method, vector and option are three separate settings on the same placement
    /// builder, the one GetProjectedViewPlacement returns.
    /// </summary>
    internal static void SetAlignmentMethod(object a, ViewPlacementBuilder.Method b)
    {
        ((ViewPlacementBuilder)a).AlignmentMethod = b;
    }

    /// <summary>
    /// b must be an NXOpen.Direction, such as the object CreateDirection4 returns.
    /// </summary>
    internal static void SetAlignmentVector(object a, object b)
    {
        ((ViewPlacementBuilder)a).AlignmentVector = (NXOpen.Direction)b;
    }

    internal static void SetAlignmentOption(object a, ViewPlacementBuilder.Option b)
    {
        ((ViewPlacementBuilder)a).AlignmentOption = b;
    }

    internal static object GetSecondaryComponents2(object a)
    {
        return ((ProjectedViewBuilder)a).SecondaryComponents;
    }

    /// <summary>
    /// Sets which kind of geometry the secondary-component selection from GetSecondaryComponents2
    /// works on.
    /// </summary>
    internal static void SetDraftingObjectType(object a, DraftingComponentSelectionBuilder.Geometry b)
    {
        ((DraftingComponentSelectionBuilder)a).ObjectType = b;
    }

    internal static object GetProjectedViewParent(object a)
    {
        return ((ProjectedViewBuilder)a).Parent;
    }

    internal static object GetParentView(object a)
    {
        return ((ParentViewBuilder)a).View;
    }

    internal static object GetProjectedViewStyle(object a)
    {
        return ((ProjectedViewBuilder)a).Style;
    }

    internal static object GetViewStyleDetail(object a)
    {
        return ((ViewStyleBuilder)a).ViewStyleDetail;
    }

    /// <summary>
    /// Sets the extracted-edges mode on the general view style sub-builder.
    /// </summary>
    internal static void SetExtractedEdges(object a, GeneralExtractedEdgesOption b)
    {
        ((ViewStyleGeneralBuilder)a).ExtractedEdges = b;
    }

    internal static object GetViewStyleProjected(object a)
    {
        return ((ViewStyleBuilder)a).ViewStyleProjected;
    }

    internal static void SetProjectedAlign(object a, bool b)
    {
        ((ViewStyleProjectedBuilder)a).Align = b;
    }

    internal static object GetViewStyleSectionConstraints(object a)
    {
        return ((ViewStyleBuilder)a).ViewStyleSectionConstraints;
    }

    /// <summary>
    /// Unlike SetProjectedScale, this flag sits on the section-constraints sub-builder from
    /// GetViewStyleSectionConstraints.
    /// </summary>
    internal static void SetSectionConstraintsScale(object a, bool b)
    {
        ((ViewStyleSectionConstraintsBuilder)a).Scale = b;
    }

    /// <summary>
    /// Both hidden-line setters expect a ViewStyleHiddenLinesBuilder.
    /// </summary>
    internal static void SetSelfHidden(object a, bool b)
    {
        ((ViewStyleHiddenLinesBuilder)a).SelfHidden = b;
    }

    internal static void SetHiddenLinesFont(object a, NXOpen.Preferences.Font b)
    {
        ((ViewStyleHiddenLinesBuilder)a).Font = b;
    }

    internal static object GetPoints(object a)
    {
        return ((BasePart)a).Points;
    }

    /// <summary>
    /// Creates a Point object at coordinates b in the point collection from GetPoints.
    /// </summary>
    internal static object CreatePoint5(object a, Point3d b)
    {
        return ((NXOpen.PointCollection)a).CreatePoint(b);
    }

    internal static object GetAlignmentPoint(object a)
    {
        return ((ViewPlacementBuilder)a).AlignmentPoint;
    }

    /// <summary>
    /// Same pattern as SetSelectNXObjectValue, but for a SelectTaggedObject and any TaggedObject.
    /// </summary>
    internal static void SetTaggedObjectValue(object a, object b, object c, Point3d e)
    {
        ((SelectTaggedObject)a).SetValue((TaggedObject)b, (NXOpen.View)c, e);
    }

    internal static void SetDraftingViewValue(object a, object b)
    {
        ((SelectDraftingView)a).Value = (DraftingView)b;
    }

    internal static object GetPlacement(object a)
    {
        return ((ViewPlacementBuilder)a).Placement;
    }

    /// <summary>
    /// a must be the view collection returned by GetViews.
    /// </summary>
    internal static object GetWorkView(object a)
    {
        return ((NXOpen.ViewCollection)a).WorkView;
    }

    internal static object GetHingeLine(object a)
    {
        return ((ViewStyleOrientationBuilder)a).HingeLine;
    }

    /// <summary>
    /// Passing an existing BaseView opens a builder that edits it, while null asks for a builder
    /// that creates a new view.
    /// </summary>
    internal static object CreateBaseViewBuilder3(object a, object b)
    {
        return ((DraftingViewCollection)a).CreateBaseViewBuilder((BaseView)b);
    }

    /// <summary>
    /// Same null-or-existing rule as CreateBaseViewBuilder3, for projected views.
    /// </summary>
    internal static object CreateProjectedViewBuilder2(object a, object b)
    {
        return ((DraftingViewCollection)a).CreateProjectedViewBuilder((ProjectedView)b);
    }

    internal static void SetOrient(object a, bool b)
    {
        ((ViewStyleDetailBuilder)a).Orient = b;
    }

    internal static void SetToleranceValue(object a, double b)
    {
        ((ViewStyleGeneralBuilder)a).ToleranceValue = b;
    }

    internal static object GetGeneralScale(object a)
    {
        return ((ViewStyleGeneralBuilder)a).Scale;
    }

    internal static object GetViewStylePerspective(object a)
    {
        return ((ViewStyleBuilder)a).ViewStylePerspective;
    }

    /// <summary>
    /// Sets the view origin point of the perspective style sub-builder from
    /// GetViewStylePerspective.
    /// </summary>
    internal static void SetPerspectiveOrigin(object a, Point3d b)
    {
        ((ViewStylePerspectiveBuilder)a).ViewOrigin = b;
    }

    internal static void SetProjectedScale(object a, bool b)
    {
        ((ViewStyleProjectedBuilder)a).Scale = b;
    }

    internal static void SetSectionConstraintsAlign(object a, bool b)
    {
        ((ViewStyleSectionConstraintsBuilder)a).Align = b;
    }

    internal static object GetAlignmentView(object a)
    {
        return ((ViewPlacementBuilder)a).AlignmentView;
    }

    /// <summary>
    /// a is the hinge line builder from GetHingeLine; true flips the hinge direction.
    /// </summary>
    internal static void SetReverseDirection(object a, bool b)
    {
        ((HingeLineBuilder)a).ReverseDirection = b;
    }

    internal static void SetScaleDenominator(object a, double b)
    {
        ((ViewScaleBuilder)a).Denominator = b;
    }

    /// <summary>
    /// b must be an NXOpen.Part; a BasePart of another kind fails the cast.
    /// </summary>
    internal static void SetStyleBasePart(object a, object b)
    {
        ((ViewStyleBaseBuilder)a).Part = (NXOpen.Part)b;
    }

    internal static object GetWCS(object a)
    {
        return ((BasePart)a).WCS;
    }

    /// <summary>
    /// UF Vec3.Scale multiplies each component of c by b and writes into e; both arrays hold three
    /// doubles, so b 2 with c {1, 0, 3} gives e {2, 0, 6}.
    /// </summary>
    internal static void ScaleVector(object a, double b, object c, object e)
    {
        ((UFVec3)a).Scale(b, (double[])c, (double[])e);
    }

    /// <summary>
    /// The Vec3 interface of the UF session is the object the three vector adapters cast to.
    /// </summary>
    internal static object GetVec3(object a)
    {
        return ((UFSession)a).Vec3;
    }

    /// <summary>
    /// Marshal.SizeOf gives the unmanaged size of the value's layout, the least number of bytes a
    /// buffer passed to StructureToPointer must have.
    /// </summary>
    internal static int GetStructureSize(object a)
    {
        return Marshal.SizeOf(a);
    }

    /// <summary>
    /// Copies structure a into unmanaged memory at b; with c true the old contents at b are
    /// released first, which is only valid if b already holds a structure of that same type.
    /// </summary>
    internal static void StructureToPointer(object a, IntPtr b, bool c)
    {
        Marshal.StructureToPtr(a, b, c);
    }

    internal static object GetUi(object a)
    {
        return ((UFSession)a).Ui;
    }

    internal static object GetCoordinateSystem(object a)
    {
        return ((NXOpen.WCS)a).CoordinateSystem;
    }

    /// <summary>
    /// Turns an integer into a runtime type handle through the resolver; GetTypeFromHandle then
    /// yields the Type, the same two steps CachedDelegates and LicenseBootstrap2 take before
    /// validating a type.
    /// </summary>
    internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
    {
        return Constants.TokenResolver.BOH5nICkW3Rhd(token);
    }

    internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
    {
        return Type.GetTypeFromHandle(a);
    }

    /// <summary>
    /// Builds a new boxed object of type b from the memory at a; the caller casts it back to the
    /// struct type.
    /// </summary>
    internal static object PtrToStructure(IntPtr a, Type b)
    {
        return Marshal.PtrToStructure(a, b);
    }

    /// <summary>
    /// Writes b minus c into e, so {3, 4, 0} minus {1, 1, 0} gives {2, 3, 0}; all three arrays hold
    /// three doubles.
    /// </summary>
    internal static void SubtractVector(object a, object b, object c, object e)
    {
        ((UFVec3)a).Sub((double[])b, (double[])c, (double[])e);
    }

    /// <summary>
    /// Writes b plus c into e, component by component.
    /// </summary>
    internal static void AddVector(object a, object b, object c, object e)
    {
        ((UFVec3)a).Add((double[])b, (double[])c, (double[])e);
    }

    /// <summary>
    /// Passes view tag b, the point array c with one x, y, z row per point, and the point count e
    /// to the UF display call; e must not exceed the row count of c.
    /// </summary>
    internal static void DisplayPolyline(object a, NXOpen.Tag b, object c, int e)
    {
        ((UFDisp)a).DisplayOgpPolyline(b, (double[,])c, e);
    }

    /// <summary>
    /// Empties a map from orient geometry to the OrientGroup lists gathered under it; a must be
    /// exactly that dictionary type.
    /// </summary>
    internal static void ClearGroups(object a)
    {
        ((Dictionary<NXOpen.CAM.OrientGeometry, List<后处理程式单FORNX1926.OrientGroup>>)a).Clear();
    }

    /// <summary>
    /// Returns the first match of pattern b in a; when nothing matches, the result has Success
    /// false rather than being null.
    /// </summary>
    internal static object RegexMatch(object a, object b)
    {
        return Regex.Match((string)a, (string)b);
    }

    /// <summary>
    /// Returns a DriveInfo array of the logical drives; GetDriveType and GetDriveName read one
    /// entry each, a name looking like "C:\".
    /// </summary>
    internal static object GetDrives()
    {
        return DriveInfo.GetDrives();
    }

    internal static DriveType GetDriveType(object a)
    {
        return ((DriveInfo)a).DriveType;
    }

    internal static object GetDriveName(object a)
    {
        return ((DriveInfo)a).Name;
    }

    internal static object GetUtf8Encoding()
    {
        return System.Text.Encoding.UTF8;
    }

    /// <summary>
    /// Encoding.Unicode is UTF-16 little-endian, while GetBigEndianUnicodeEncoding returns UTF-16
    /// with the byte order reversed.
    /// </summary>
    internal static object GetUnicodeEncoding()
    {
        return System.Text.Encoding.Unicode;
    }

    internal static int GetMatchCount(object a)
    {
        return ((MatchCollection)a).Count;
    }

    /// <summary>
    /// Near the end of the stream ReadBytes returns fewer than b bytes, and an empty array once the
    /// end is reached.
    /// </summary>
    internal static object ReadBytes5(object a, int b)
    {
        return ((BinaryReader)a).ReadBytes(b);
    }

    internal static object GetBigEndianUnicodeEncoding()
    {
        return System.Text.Encoding.BigEndianUnicode;
    }

    /// <summary>
    /// Disposing releases the stream's underlying resource; the stream cannot be read after this.
    /// </summary>
    internal static void DisposeStream(object a)
    {
        ((Stream)a).Dispose();
    }

    /// <summary>
    /// Like the view builders, null asks for a builder that creates a new custom symbol and an
    /// existing symbol opens it for editing.
    /// </summary>
    internal static object CreateDraftingCustomSymbolBuilder2(object a, object b)
    {
        return ((CustomSymbolCollection)a).CreateDraftingCustomSymbolBuilder((CustomSymbol)b);
    }

    internal static object GetSymbolOrigin(object a)
    {
        return ((BaseCustomSymbolBuilder)a).Origin;
    }

    internal static object GetSymbolScale(object a)
    {
        return ((BaseCustomSymbolBuilder)a).Scale;
    }

    /// <summary>
    /// Replaces the expression's formula with the string b, for example "2".
    /// </summary>
    internal static void SetFormula2(object a, object b)
    {
        ((NXOpen.Expression)a).SetFormula((string)b);
    }

    /// <summary>
    /// Leader data made here gets its stub length from SetStubSize and is added to a symbol through
    /// AppendLeaderData on the list from GetLeaders.
    /// </summary>
    internal static object CreateLeaderData3(object a)
    {
        return ((AnnotationManager)a).CreateLeaderData();
    }

    internal static void SetStubSize(object a, double b)
    {
        ((LeaderData)a).StubSize = b;
    }

    internal static object GetSymbolLeader(object a)
    {
        return ((BaseCustomSymbolBuilder)a).Leader;
    }

    internal static object GetLeaders(object a)
    {
        return ((LeaderBuilder)a).Leaders;
    }

    internal static void AppendLeaderData(object a, object b)
    {
        ((LeaderDataList)a).Append((LeaderData)b);
    }

    /// <summary>
    /// Forwards two strings to SelectPartSymbol on the custom symbol builder.
    /// </summary>
    internal static void SelectPartSymbol2(object a, object b, object c)
    {
        ((BaseCustomSymbolBuilder)a).SelectPartSymbol((string)b, (string)c);
    }

    internal static void SetInferRelativeToGeometryFromLeader2(object a, bool b)
    {
        ((OriginBuilder)a).SetInferRelativeToGeometryFromLeader(b);
    }

    internal static object GetDraftingManager(object a)
    {
        return ((NXOpen.Part)a).DraftingManager;
    }

    /// <summary>
    /// a must be the drafting manager from GetDraftingManager; the builder returned takes the
    /// destination view, paste point, paste type and transform setters below.
    /// </summary>
    internal static object CreateCutCopyPasteBuilder3(object a)
    {
        return ((DraftingApplicationManager)a).CreateCutCopyPasteBuilder();
    }

    internal static void SetDestinationView(object a, object b)
    {
        ((CutCopyPasteBuilder)a).DestinationView = (NXOpen.View)b;
    }

    /// <summary>
    /// The leader sub-builder from GetCutCopyPasteLeader has its own destination view, set apart
    /// from the main builder's.
    /// </summary>
    internal static void SetLeaderDestinationView(object a, object b)
    {
        ((CutCopyPasteLeaderBuilder)a).DestinationView = (NXOpen.View)b;
    }

    internal static void SetDefaultToPoint3(object a, Point3d b)
    {
        ((CutCopyPasteBuilder)a).SetDefaultToPoint(b);
    }

    internal static void SetOriginals(object a, CutCopyPasteBuilder.TypeOperation b)
    {
        ((CutCopyPasteBuilder)a).Originals = b;
    }

    internal static object GetObjectsToCopy(object a)
    {
        return ((CutCopyPasteBuilder)a).ObjectsToCopy;
    }

    internal static object GetPlanes(object a)
    {
        return ((BasePart)a).Planes;
    }

    /// <summary>
    /// Creates a plane through point b with normal c, which can be handed to
    /// SetMotionToTwoDimensions2.
    /// </summary>
    internal static object CreatePlane6(object a, Point3d b, Vector3d c, SmartObject.UpdateOption e)
    {
        return ((PlaneCollection)a).CreatePlane(b, c, e);
    }

    /// <summary>
    /// The motion object here is the one GetTransform returns; its Option picks which of the
    /// sub-builders such as DistanceAngle or AlongCurveAngle applies.
    /// </summary>
    internal static object GetDistanceAngle(object a)
    {
        return ((ModlMotion)a).DistanceAngle;
    }

    internal static object GetOrientXpress(object a)
    {
        return ((ModlDistanceAngle)a).OrientXpress;
    }

    internal static void SetAxisOption(object a, OrientXpressBuilder.Axis b)
    {
        ((OrientXpressBuilder)a).AxisOption = b;
    }

    internal static object GetTransform(object a)
    {
        return ((CutCopyPasteBuilder)a).Transform;
    }

    internal static object GetAlongCurveAngle(object a)
    {
        return ((ModlMotion)a).AlongCurveAngle;
    }

    /// <summary>
    /// With IsPercentUsed true the on-path value is read as a percentage of the path rather than a
    /// length.
    /// </summary>
    internal static void SetIsPercentUsed(object a, bool b)
    {
        ((OnPathDimensionBuilder)a).IsPercentUsed = b;
    }

    internal static object GetAlongCurve(object a)
    {
        return ((ModlAlongCurveAngle)a).AlongCurve;
    }

    internal static object GetExpression(object a)
    {
        return ((OnPathDimensionBuilder)a).Expression;
    }

    internal static object GetMotionOrientXpress(object a)
    {
        return ((ModlMotion)a).OrientXpress;
    }

    internal static void SetPlaneOption(object a, OrientXpressBuilder.Plane b)
    {
        ((OrientXpressBuilder)a).PlaneOption = b;
    }

    internal static void SetMotionOption(object a, ModlMotion.Options b)
    {
        ((ModlMotion)a).Option = b;
    }

    internal static void SetPasteType(object a, CutCopyPasteBuilder.TypePaste b)
    {
        ((CutCopyPasteBuilder)a).PasteType = b;
    }

    internal static void SetUpdateOption2(object a, SmartObject.UpdateOption b)
    {
        ((ModlMotion)a).SetUpdateOption(b);
    }

    /// <summary>
    /// Restricts the motion to the plane b, which must be an NXOpen.Plane.
    /// </summary>
    internal static void SetMotionToTwoDimensions2(object a, object b)
    {
        ((ModlMotion)a).SetMotionToTwoDimensions((NXOpen.Plane)b);
    }

    internal static object GetCutCopyPasteLeader(object a)
    {
        return ((CutCopyPasteBuilder)a).CutCopyPasteLeader;
    }

    internal static void SetIsLeaderSelection(object a, bool b)
    {
        ((CutCopyPasteLeaderBuilder)a).IsLeaderSelection = b;
    }

    /// <summary>
    /// Sets the rotation matrix b and translation c applied to the leader when the builder commits.
    /// </summary>
    internal static void SetMoveOnCommit3(object a, Matrix3x3 b, Vector3d c)
    {
        ((CutCopyPasteLeaderBuilder)a).SetMoveOnCommit(b, c);
    }

    internal static void CleanUpFacetedFacesAndEdges2(object a)
    {
        ((NXOpen.Session)a).CleanUpFacetedFacesAndEdges();
    }

    /// <summary>
    /// Unlike CreateDraftingCustomSymbolBuilder2 this takes no existing symbol; the symbol to act
    /// on is set through GetSmashSymbol.
    /// </summary>
    internal static object CreateSmashCustomSymbolBuilder3(object a)
    {
        return ((CustomSymbolCollection)a).CreateSmashCustomSymbolBuilder();
    }

    internal static object GetSmashSymbol(object a)
    {
        return ((SmashCustomSymbolBuilder)a).Symbol;
    }

    internal static Point3d GetAnnotationOrigin(object a)
    {
        return ((NXOpen.Annotations.Annotation)a).AnnotationOrigin;
    }

    /// <summary>
    /// b must be a CAMObject array naming the operations to check.
    /// </summary>
    internal static object CreateGougeCheckBuilder6(object a, object b)
    {
        return ((CAMSetup)a).CreateGougeCheckBuilder((CAMObject[])b);
    }

    internal static void SetStopWhenLimitReached(object a, bool b)
    {
        ((GougeCheckBuilder)a).StopWhenLimitReached = b;
    }

    /// <summary>
    /// Pausing at the first gouge or collision is a separate flag from stopping once the limit is
    /// reached.
    /// </summary>
    internal static void SetPauseOnFirstGouge(object a, bool b)
    {
        ((GougeCheckBuilder)a).PauseOnFirstGougeOrCollision = b;
    }

    internal static void InitializeLicenseA()
    {
        Resources2.StringTable.xy17n3DDMt();
    }

    internal static void InitializeLicenseB()
    {
        LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
    }

    /// <summary>
    /// LicenseManager.Validate throws LicenseException when the provider named on type a grants no
    /// valid license.
    /// </summary>
    internal static void ValidateLicense(Type a)
    {
        LicenseManager.Validate(a);
    }

    /// <summary>
    /// The LicenseProvider attribute names the provider that LicenseManager.Validate consults for
    /// this type.
    /// </summary>
    [Serializable]
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    private sealed class CachedDelegates
    {
        /// <summary>
        /// Created at the end of the static constructor, after the license steps have run.
        /// </summary>
        public static readonly 后处理程式单FORNX1926.CachedDelegates Instance;

        /// <summary>
        /// Holds a two-argument picker with the shape of LongerNameGroup.
        /// </summary>
        public static Func<后处理程式单FORNX1926.OrientGroup, 后处理程式单FORNX1926.OrientGroup, 后处理程式单FORNX1926.OrientGroup> GroupNameComparer;

        /// <summary>
        /// The three Comparison fields match the shape of the CompareByNumber methods, usable with
        /// List.Sort.
        /// </summary>
        public static Comparison<后处理程式单FORNX1926.IntAndDouble> IndexedValueComparerA;

        public static Comparison<后处理程式单FORNX1926.IntAndDouble> IndexedValueComparerB;

        public static Comparison<后处理程式单FORNX1926.IntAndDouble> IndexedValueComparerC;

        /// <summary>
        /// Selectors over string-int pairs, matching PairValue, PairKey and PairValueOf, for LINQ
        /// calls such as OrderBy.
        /// </summary>
        public static Func<KeyValuePair<string, int>, int> PairValueSelector;

        public static Func<KeyValuePair<string, int>, string> PairKeySelector;

        public static Func<KeyValuePair<string, int>, int> PairValueOfSelector;

        private static 后处理程式单FORNX1926.CachedDelegates cachedInstance;

        /// <summary>
        /// Runs steps A, B and C, validates the type resolved from the integer, runs the module
        /// initializer, and only then creates Instance; if validation throws, the type fails to
        /// initialize and any later use raises TypeInitializationException.
        /// </summary>
        static CachedDelegates()
        {
            CachedDelegates.RunLicenseStepA();
            CachedDelegates.RunLicenseStepB();
            CachedDelegates.RunLicenseStepC();
            CachedDelegates.ValidateLicenseType(CachedDelegates.GetTypeFromHandle(CachedDelegates.GetTypeHandle(33554685)));
            ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
            CachedDelegates.Instance = new 后处理程式单FORNX1926.CachedDelegates();
        }

        /// <summary>
        /// Each new instance repeats step B and the module initializer.
        /// </summary>
        public CachedDelegates()
        {
            CachedDelegates.RunLicenseStepB();
            ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
        }

        /// <summary>
        /// Returns the group with the longer name, counting a null group as length 0; names "ROUGH"
        /// (5) and "FIN" (3) return a, and on a tie b wins because of the less-or-equal test.
        /// </summary>
        internal 后处理程式单FORNX1926.OrientGroup LongerNameGroup(后处理程式单FORNX1926.OrientGroup a, 后处理程式单FORNX1926.OrientGroup b)
        {
            int aLength = a.group == null ? 0 : a.group.Name.Length;
            int bLength = b.group == null ? 0 : CachedDelegates.GetStringLength(CachedDelegates.GetObjectName(b.group));
            if (aLength <= bLength)
            {
                return b;
            }
            return a;
        }

        /// <summary>
        /// Sorts ascending by num and ignores item, so values 2.5 and 1.0 compare as 1 and 1.0
        /// comes first; double.CompareTo puts NaN before every number.
        /// </summary>
        internal int CompareByNumber(后处理程式单FORNX1926.IntAndDouble ea, 后处理程式单FORNX1926.IntAndDouble eb)
        {
            return ea.num.CompareTo(eb.num);
        }

        /// <summary>
        /// Orders exactly as CompareByNumber does.
        /// </summary>
        internal int CompareByNumberAlt(后处理程式单FORNX1926.IntAndDouble ea, 后处理程式单FORNX1926.IntAndDouble eb)
        {
            return ea.num.CompareTo(eb.num);
        }

        /// <summary>
        /// Orders exactly as CompareByNumber does.
        /// </summary>
        internal int CompareByNumberThird(后处理程式单FORNX1926.IntAndDouble ea, 后处理程式单FORNX1926.IntAndDouble eb)
        {
            return ea.num.CompareTo(eb.num);
        }

        internal int PairValue(KeyValuePair<string, int> s)
        {
            return s.Value;
        }

        internal string PairKey(KeyValuePair<string, int> x)
        {
            return x.Key;
        }

        internal int PairValueOf(KeyValuePair<string, int> x)
        {
            return x.Value;
        }

        internal static void RunLicenseStepA()
        {
            Resources2.StringTable.xy17n3DDMt();
        }

        internal static void RunLicenseStepB()
        {
            Resources2.StringTable.tmZ7eFaeQH();
        }

        internal static void RunLicenseStepC()
        {
            LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
        }

        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return Constants.TokenResolver.BOH5nICkW3Rhd(token);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        internal static void ValidateLicenseType(Type a)
        {
            LicenseManager.Validate(a);
        }

        /// <summary>
        /// Reports whether cachedInstance is null; GetCachedInstance returns that field and may
        /// return null.
        /// </summary>
        internal static bool IsCacheEmpty()
        {
            return CachedDelegates.cachedInstance == null;
        }

        internal static CachedDelegates GetCachedInstance()
        {
            return CachedDelegates.cachedInstance;
        }

        /// <summary>
        /// Reads the NX object's name, which LongerNameGroup measures for its second argument.
        /// </summary>
        internal static object GetObjectName(object a)
        {
            return ((NXObject)a).Name;
        }

        internal static int GetStringLength(object a)
        {
            return ((string)a).Length;
        }
    }

    /// <summary>
    /// Per-group data: the CAM group, its operations and tool, the tool number, speed, feed and
    /// time; minz, ps and fs are nullable so that no value stays distinct from 0.
    /// </summary>
    public struct OrientGroup
    {
        public NXOpen.CAM.CAMObject group;
        public NXOpen.CAM.CAMObject[] opers;
        public NXOpen.CAM.Tool tool;
        public int toolnumber;
        public double speed;
        public double feed;
        public double? minz;
        public double? ps;
        public double? fs;
        public double time;
        public string methodname;
        public bool cutcom;
        public int cutcomnum;
        public string opernote;
        public int feanum;
        public string cujin;
    }
    /// <summary>
    /// Pairs an int with a double; the comparers order by num alone, so item is carried along
    /// unchanged.
    /// </summary>
    public struct IntAndDouble
    {
        public int item;
        public double num;
    }
    /// <summary>
    /// Holds two double arrays, one per side.
    /// </summary>
    public struct MotionPair
    {
        public double[] PositiveSide;
        public double[] NegativeSide;
    }
    /// <summary>
    /// A segment given by its start and end points.
    /// </summary>
    public struct Linepoint
    {
        public Point3d starpoint;
        public Point3d endpoint;
    }
    /// <summary>
    /// Extreme coordinates on each axis, with maxitem holding a list of int arrays for each of the
    /// six bounds.
    /// </summary>
    public struct MaxXYZ
    {
        public double xmax;
        public double xmin;
        public double ymax;
        public double ymin;
        public double zmax;
        public double zmin;
        public MaxItem maxitem;
    }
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
    /// Pairs a tool object with an operation, both held as CAMObject.
    /// </summary>
    public struct ToolOper
    {
        public CAMObject TOOL;
        public CAMObject Oper;
    }
}

/// <summary>
/// Same license provider attribute as CachedDelegates, so validation of this type goes to the same
/// provider.
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
internal sealed class LicenseBootstrap2
{
    internal static LicenseBootstrap2 Instance;

    /// <summary>
    /// Runs steps A, B and C in order and then validates the type resolved from the integer; a
    /// failed validation leaves the type unusable with TypeInitializationException.
    /// </summary>
    static LicenseBootstrap2()
    {
        LicenseBootstrap2.InitLicenseStepA();
        LicenseBootstrap2.InitLicenseStepB();
        LicenseBootstrap2.InitLicenseStepC();
        LicenseBootstrap2.ValidateLicenseTypeAlt(LicenseBootstrap2.GetTypeFromHandleAlt(LicenseBootstrap2.GetTypeHandleById(33554686)));
    }

    internal static void InitLicenseStepA()
    {
        Resources2.StringTable.xy17n3DDMt();
    }

    internal static void InitLicenseStepB()
    {
        Resources2.StringTable.tmZ7eFaeQH();
    }

    internal static void InitLicenseStepC()
    {
        LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
    }

    internal static RuntimeTypeHandle GetTypeHandleById(int token)
    {
        return Constants.TokenResolver.BOH5nICkW3Rhd(token);
    }

    internal static Type GetTypeFromHandleAlt(RuntimeTypeHandle a)
    {
        return Type.GetTypeFromHandle(a);
    }

    internal static void ValidateLicenseTypeAlt(Type a)
    {
        LicenseManager.Validate(a);
    }

    /// <summary>
    /// Reports whether Instance is null; GetInstance returns it as is.
    /// </summary>
    internal static bool IsInstanceNull()
    {
        return LicenseBootstrap2.Instance == null;
    }

    internal static LicenseBootstrap2 GetInstance()
    {
        return LicenseBootstrap2.Instance;
    }
}


/// <summary>
/// Its static constructor runs a single string-table step before the type is first used.
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    internal class LicenseStartup
    {
        static LicenseStartup() => RunLicenseInit();

        internal static void RunLicenseInit()
        {
            Resources2.StringTable.xy17n3DDMt();
        }
    }
