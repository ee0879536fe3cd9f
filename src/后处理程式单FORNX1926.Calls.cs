/*
 * Static one-call adapters that let the rest of the class work with values typed as object. Each
 * takes its arguments as object, casts them to a concrete NX Open, BlockStyler,
 * regular-expression, file-system, text-writer or WebRequest type, and makes one call or property
 * access. Results come back boxed as object unless the member returns a value type. Wrong-typed
 * arguments fail at the cast with InvalidCastException. Null passes a reference cast but fails on
 * the member access that follows. No state is kept, so call order matters only where the wrapped
 * API needs it: builders follow create, read or set, commit, destroy, and toolpaths are read event
 * by event.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.Utilities;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Xml.XPath;

public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// List&lt;string&gt;.ToArray copies the elements, so later changes to the list do not show up
    /// in the returned array.
    /// </summary>
    internal static object StringListToArray(object list) => ((System.Collections.Generic.List<string>)list).ToArray();
    /// <summary>
    /// Reads Path from a FolderSelection block, so the block passed in must be that BlockStyler
    /// type and not just any UIBlock.
    /// </summary>
    internal static object GetSelectedFolderPath(object block) => ((NXOpen.BlockStyler.FolderSelection)block).Path;
    /// <summary>
    /// Directory.Exists returns false for null, empty or malformed paths and for paths the process
    /// cannot access, rather than throwing.
    /// </summary>
    internal static bool DirectoryExists(object path)
    {
        return System.IO.Directory.Exists((string)path);
    }
    /// <summary>
    /// Hands the value unchanged to IsUrlReachable and returns its answer; no emptiness test of its
    /// own happens here.
    /// </summary>
    internal static bool NotEmptyCheck(object url)
    {
        return IsUrlReachable(url);
    }
    /// <summary>
    /// string.Concat treats null parts as empty, so ("a", null, "b") yields "ab" rather than
    /// throwing.
    /// </summary>
    internal static object ConcatThreeStrings(object first, object second, object third)
    {
        return string.Concat((string)first, (string)second, (string)third);
    }
    internal static object GetPartFullPath(object part) => ((NXOpen.BasePart)part).FullPath;
    internal static int CamObjectCount(object list) => ((System.Collections.Generic.List<NXOpen.CAM.CAMObject>)list).Count;
    /// <summary>
    /// Only null and "" count as empty here; a string of spaces such as " " returns false.
    /// </summary>
    internal static bool IsNullOrEmptyString(object text)
    {
        return string.IsNullOrEmpty((string)text);
    }
    internal static bool IsBlockShown(object block) => ((NXOpen.BlockStyler.UIBlock)block).Show;
    /// <summary>
    /// Saves through the BasePart API with the given component and close-after-save options and
    /// returns the save status object unchanged.
    /// </summary>
    internal static object SavePart(object part, NXOpen.BasePart.SaveComponents saveComponents, NXOpen.BasePart.CloseAfterSave closeAfterSave) => ((NXOpen.BasePart)part).Save(saveComponents, closeAfterSave);
    /// <summary>
    /// Empties only the list; the NC groups it held remain in the part.
    /// </summary>
    internal static void ClearNcGroups(object list) => ((System.Collections.Generic.List<NXOpen.CAM.NCGroup>)list).Clear();
    /// <summary>
    /// Same as ClearNcGroups but for a list of CAMObject arrays; the arrays and the objects in them
    /// are untouched.
    /// </summary>
    internal static void ClearCamObjectArrays(object list) => ((System.Collections.Generic.List<NXOpen.CAM.CAMObject[]>)list).Clear();
    /// <summary>
    /// Returns the block's property list, through which dialog values are read or set by property
    /// name.
    /// </summary>
    internal static object GetBlockProperties8(object block) => ((NXOpen.BlockStyler.UIBlock)block).GetProperties();
    internal static object GetSelectedObjectsFromBlock(object block) => ((NXOpen.BlockStyler.SelectObject)block).GetSelectedObjects();
    /// <summary>
    /// Directory.CreateDirectory also creates any missing parent folders and succeeds without error
    /// when the folder already exists, returning its DirectoryInfo either way.
    /// </summary>
    internal static object CreateDirectoryAt(object path)
    {
        return System.IO.Directory.CreateDirectory((string)path);
    }
    /// <summary>
    /// Asks the setup whether the object is an operation; IsCamGroup below asks the same about
    /// groups, letting callers tell operations from groups while walking a CAM tree.
    /// </summary>
    internal static bool IsCamOperation(object setup, object camObject) => ((NXOpen.CAM.CAMSetup)setup).IsOperation((NXOpen.CAM.CAMObject)camObject);
    internal static bool IsCamGroup(object setup, object camObject) => ((NXOpen.CAM.CAMSetup)setup).IsGroup((NXOpen.CAM.CAMObject)camObject);
    /// <summary>
    /// The view argument selects which tree the parent is taken from, so the same operation can
    /// have a different parent in each CAM view.
    /// </summary>
    internal static object GetParentView(object operation, NXOpen.CAM.CAMSetup.View view) => ((NXOpen.CAM.Operation)operation).GetParent(view);
    internal static object ToolListToArray(object list) => ((System.Collections.Generic.List<NXOpen.CAM.Tool>)list).ToArray();
    internal static object OrientGeometryListToArray(object list) => ((System.Collections.Generic.List<NXOpen.CAM.OrientGeometry>)list).ToArray();
    /// <summary>
    /// Match returns only the first match; test it with IsGroupSuccessful, which works because
    /// Match derives from Group, before reading its groups or value.
    /// </summary>
    internal static object MatchPattern(object regex, object input) => ((System.Text.RegularExpressions.Regex)regex).Match((string)input);
    internal static object GetMatchGroups(object match) => ((System.Text.RegularExpressions.Match)match).Groups;
    /// <summary>
    /// Accepts any Capture, so a Match, a Group or a single Capture all work; for an unsuccessful
    /// match or group the value is "".
    /// </summary>
    internal static object GetCaptureValue(object capture) => ((System.Text.RegularExpressions.Capture)capture).Value;
    /// <summary>
    /// Convert.ToInt32 returns 0 for a null string, while ParseInteger below throws
    /// ArgumentNullException; both throw FormatException on text such as "12a" and
    /// OverflowException beyond Int32 range.
    /// </summary>
    internal static int ParseInt(object text)
    {
        return System.Convert.ToInt32((string)text);
    }
    /// <summary>
    /// The byte count depends on the encoding: "é" is one byte in Latin-1 and two in UTF-8, so pass
    /// the returned array's length to WriteBytesToStream rather than the string length.
    /// </summary>
    internal static object EncodeToBytes(object encoding, object text) => ((System.Text.Encoding)encoding).GetBytes((string)text);
    internal static object GetCamGroupCollection(object setup) => ((NXOpen.CAM.CAMSetup)setup).CAMGroupCollection;
    /// <summary>
    /// First step of reading or changing an orient geometry group: create the builder for the CAM
    /// object, reach the fixture offset via GetFixtureOffsetBuilder, read or set its integer, then
    /// CommitBuilder to apply and DestroyBuilder to release.
    /// </summary>
    internal static object CreateMillOrientBuilder(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateMillOrientGeomBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object GetFixtureOffsetBuilder(object builder) => ((NXOpen.CAM.OrientGeomBuilder)builder).FixtureOffsetBuilder;
    internal static int GetInheritableIntValue(object builder) => ((NXOpen.CAM.InheritableIntBuilder)builder).Value;
    internal static void DestroyBuilder(object builder) => ((NXOpen.Builder)builder).Destroy();
    /// <summary>
    /// Uses the current culture like Convert.ToInt32 but rejects null; see ParseInt above for the
    /// difference.
    /// </summary>
    internal static int ParseInteger(object text)
    {
        return int.Parse((string)text);
    }
    /// <summary>
    /// Nulls again count as empty, as in ConcatThreeStrings.
    /// </summary>
    internal static object ConcatFourStrings(object first, object second, object third, object fourth)
    {
        return string.Concat((string)first, (string)second, (string)third, (string)fourth);
    }
    /// <summary>
    /// A value set here takes effect on the CAM object only once CommitBuilder runs on the owning
    /// builder.
    /// </summary>
    internal static void SetInheritableIntValue(object builder, int value) => ((NXOpen.CAM.InheritableIntBuilder)builder).Value = value;
    /// <summary>
    /// Commit writes the builder's settings to the model and returns the resulting NXObject; the
    /// builder still has to be released with DestroyBuilder afterwards.
    /// </summary>
    internal static object CommitBuilder(object builder) => ((NXOpen.Builder)builder).Commit();
    /// <summary>
    /// Milling tool builder; TlDiameterBuilder gives a double value, while TlAdjRegBuilder and
    /// TlCutcomRegBuilder give integer values read with GetInheritableIntValue.
    /// </summary>
    internal static object CreateMillToolBuilder3(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateMillToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object GetTlDiameterBuilder(object builder) => ((NXOpen.CAM.MillingToolBuilder)builder).TlDiameterBuilder;
    internal static double GetInheritableDoubleValue(object builder) => ((NXOpen.CAM.InheritableDoubleBuilder)builder).Value;
    internal static object GetTlAdjRegBuilder(object builder) => ((NXOpen.CAM.MillingToolBuilder)builder).TlAdjRegBuilder;
    internal static object GetTlCutcomRegBuilder(object builder) => ((NXOpen.CAM.MillingToolBuilder)builder).TlCutcomRegBuilder;
    /// <summary>
    /// Each of the following drill, form, T and barrel creators returns a builder for its own tool
    /// kind; TlNumberBuilder is read through the ToolBuilder base type, so it works on any of them.
    /// </summary>
    internal static object CreateDrillStdToolBuilder3(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillStdToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateDrillBoreToolBuilder2(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillBoreToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateDrillSpotdrillToolBuilder2(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillSpotdrillToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object GetTlNumberBuilder(object builder) => ((NXOpen.CAM.ToolBuilder)builder).TlNumberBuilder;
    internal static object CreateDrillCoreToolBuilder3(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillCoreToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateDrillTapToolBuilder3(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillTapToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateDrillThreadMillToolBuilder2(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillThreadMillToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateDrillCtskToolBuilder3(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillCtskToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateDrillChamferBoringBarTool2(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillChamferBoringBarTool((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateMillFormToolBuilder3(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateMillFormToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateTToolBuilder3(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateTToolBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateBarrelToolBuilder2(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateBarrelToolBuilder((NXOpen.CAM.CAMObject)camObject);
    /// <summary>
    /// Operation collection of the setup; the Create…Builder wrappers below take it as their first
    /// argument.
    /// </summary>
    internal static object GetCamOperationCollection(object setup) => ((NXOpen.CAM.CAMSetup)setup).CAMOperationCollection;
    /// <summary>
    /// Obj and Param below are sub-interfaces of the UF session, reached through the session object
    /// the caller holds.
    /// </summary>
    internal static object GetUfObject(object ufSession) => ((NXOpen.UF.UFSession)ufSession).Obj;
    internal static object CreatePlanarMillingBuilder2(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreatePlanarMillingBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreatePointToPointBuilder3(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreatePointToPointBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateCavityMillingBuilder2(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateCavityMillingBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateFaceMillingBuilder2(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateFaceMillingBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateVazlMillingBuilder3(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateVazlMillingBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateSurfaceContourBuilder3(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateSurfaceContourBuilder((NXOpen.CAM.CAMObject)camObject);
    /// <summary>
    /// Generic CreateBuilder returns a builder typed by the operation itself, for operations that
    /// have no dedicated creator here.
    /// </summary>
    internal static object CreateOperationBuilder(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreatePlungeMillingBuilder3(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreatePlungeMillingBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateMillUserDefinedBuilder3(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateMillUserDefinedBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateThreadMillingBuilder3(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateThreadMillingBuilder((NXOpen.CAM.CAMObject)camObject);
    /// <summary>
    /// A hole drilling builder is a HoleMachiningBuilder, so the hole feature, cutting parameter,
    /// feed and non-cutting wrappers further down accept it.
    /// </summary>
    internal static object CreateHoleDrillingBuilder2(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateHoleDrillingBuilder((NXOpen.CAM.CAMObject)camObject);
    internal static object CreateCylinderMillingBuilder2(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateCylinderMillingBuilder((NXOpen.CAM.CAMObject)camObject);
    /// <summary>
    /// Chain for reading hole features: GetHoleFeatureGeometry, then GeometryList,
    /// GetGeometrySetContents, GetFeatureFromSet on each entry and GetFeatureAttributeDouble with
    /// an attribute name.
    /// </summary>
    internal static object GetGeometryList(object geometry) => ((NXOpen.CAM.Geometry)geometry).GeometryList;
    internal static object GetGeometrySetContents(object list) => ((NXOpen.CAM.GeometrySetList)list).GetContents();
    internal static object GetFeatureFromSet(object featureSet) => ((NXOpen.CAM.FBM.FeatureSet)featureSet).GetFeature();
    /// <summary>
    /// Reads a named numeric attribute of a machining feature; the name is matched by the NX
    /// feature API, not here.
    /// </summary>
    internal static double GetFeatureAttributeDouble(object feature, object attributeName) => ((NXOpen.CAM.FBM.Feature)feature).GetAttributeDoubleValue((string)attributeName);
    internal static object GetHoleFeatureGeometry(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).GetFeatureGeometry();
    internal static object GetCuttingParameters(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).CuttingParameters;
    /// <summary>
    /// TopOffset yields a VerticalPosition whose Distance is read with GetVerticalDistance;
    /// GetBottomOffset works the same way but needs HoleDrillingCutParameters, not the base type.
    /// </summary>
    internal static object GetTopOffset(object parameters) => ((NXOpen.CAM.HoleMachiningCutParameters)parameters).TopOffset;
    internal static double GetVerticalDistance(object position) => ((NXOpen.CAM.VerticalPosition)position).Distance;
    internal static object GetBottomOffset(object parameters) => ((NXOpen.CAM.HoleDrillingCutParameters)parameters).BottomOffset;
    internal static object GetUfParam(object ufSession) => ((NXOpen.UF.UFSession)ufSession).Param;
    /// <summary>
    /// Machine coordinate system of an orient geometry builder, usable only while that builder is
    /// alive.
    /// </summary>
    internal static object GetMcs(object builder) => ((NXOpen.CAM.OrientGeomBuilder)builder).Mcs;
    /// <summary>
    /// Check AskPathExists5 before GetPath, since an operation that has not been generated has no
    /// toolpath to read.
    /// </summary>
    internal static bool AskPathExists5(object camObject) => ((NXOpen.CAM.CAMObject)camObject).AskPathExists();
    internal static object GetPath(object camObject) => ((NXOpen.CAM.CAMObject)camObject).GetPath();
    /// <summary>
    /// Object notes chain: CreateObjectNotes3, then GetObjectNotes for the Notes, then GetNotesText
    /// for their text.
    /// </summary>
    internal static object CreateObjectNotes3(object setup, object camObject) => ((NXOpen.CAM.CAMSetup)setup).CreateObjectNotes((NXOpen.CAM.CAMObject)camObject);
    internal static object GetNotesText(object notes) => ((NXOpen.CAM.Notes)notes).GetText();
    internal static object GetObjectNotes(object objectNotes) => ((NXOpen.CAM.ObjectNotes)objectNotes).Notes;
    /// <summary>
    /// Toolpath walk: start from GetFirstEvent5, classify each event with GetToolpathEventType6,
    /// read it with the matching linear, circular or helix getter, and stop once IsLastEvent3
    /// reports true.
    /// </summary>
    internal static object GetFirstEvent5(object path) => ((NXOpen.CAM.Path)path).GetFirstEvent();
    internal static NXOpen.CAM.CamPathToolpathEventType GetToolpathEventType6(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetToolpathEventType((NXOpen.CAM.PathEvent)pathEvent);
    /// <summary>
    /// Only valid for events classed as linear motion; the circular and helix getters below carry
    /// the same rule for their types.
    /// </summary>
    internal static object GetLinearMotion11(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetLinearMotion((NXOpen.CAM.PathEvent)pathEvent);
    /// <summary>
    /// End point of a linear move, returned as a Point3d value rather than boxed.
    /// </summary>
    internal static NXOpen.Point3d GetLinearMotionEndPoint(object motion) => ((NXOpen.CAM.PathLinearMotion)motion).EndPoint;
    internal static object GetCircularMotion10(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetCircularMotion((NXOpen.CAM.PathEvent)pathEvent);
    internal static object GetHelixMotion11(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetHelixMotion((NXOpen.CAM.PathEvent)pathEvent);
    internal static void CloseStream(object stream) => ((System.IO.Stream)stream).Close();
    /// <summary>
    /// Writes CLSF output for all objects in the array to one file; the format name and unit choice
    /// go straight to CAMSetup.OutputClsf.
    /// </summary>
    internal static void OutputClsfFile(object setup, object camObjects, object outputFile, object format, NXOpen.CAM.CAMSetup.OutputUnits units) => ((NXOpen.CAM.CAMSetup)setup).OutputClsf((NXOpen.CAM.CAMObject[])camObjects, (string)outputFile, (string)format, units);
    internal static bool IsLastEvent3(object path, object pathEvent) => ((NXOpen.CAM.Path)path).IsLastEvent((NXOpen.CAM.PathEvent)pathEvent);
    /// <summary>
    /// Hole feed chain: FeedsBuilder, then FeedCutBuilder for the cutting feed (read with
    /// GetInheritableFeedValue) and SpindleRpmBuilder for spindle speed.
    /// </summary>
    internal static object GetHoleFeedsBuilder(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).FeedsBuilder;
    internal static object GetFeedCutBuilder(object feedsBuilder) => ((NXOpen.CAM.FeedsBuilder)feedsBuilder).FeedCutBuilder;
    internal static object GetSpindleRpmBuilder(object feedsBuilder) => ((NXOpen.CAM.FeedsBuilder)feedsBuilder).SpindleRpmBuilder;
    /// <summary>
    /// Axial stepover of a cycle, whose distance sits one level further down in DistanceBuilder.
    /// </summary>
    internal static object GetAxialStepover(object cycle) => ((NXOpen.CAM.Cycle)cycle).AxialStepover;
    internal static object GetStepoverDistanceBuilder(object stepover) => ((NXOpen.CAM.StepoverBuilder)stepover).DistanceBuilder;
    /// <summary>
    /// Ordinal, case-sensitive search; a null value throws ArgumentNullException, and an empty
    /// value always returns true.
    /// </summary>
    internal static bool StringContains(object text, object value) => ((string)text).Contains((string)value);
    internal static int StringListCount(object list) => ((System.Collections.Generic.List<string>)list).Count;
    /// <summary>
    /// A group, or a Match treated as a Group, with Success false has an empty Value, so test this
    /// before using the captured text.
    /// </summary>
    internal static bool IsGroupSuccessful(object group) => ((System.Text.RegularExpressions.Group)group).Success;
    /// <summary>
    /// Math.Abs on a double: -2.5 gives 2.5, NaN stays NaN.
    /// </summary>
    internal static double AbsoluteValue(double value)
    {
        return System.Math.Abs(value);
    }
    internal static double GetInheritableFeedValue(object builder) => ((NXOpen.CAM.InheritableFeedBuilder)builder).Value;
    /// <summary>
    /// PartStock sits on the base CutParameters, while GetWallStock and GetFloorStock need the
    /// MillCutParameters subtype.
    /// </summary>
    internal static object GetPartStock(object parameters) => ((NXOpen.CAM.CutParameters)parameters).PartStock;
    /// <summary>
    /// Hole and planar operations expose cutter compensation through different non-cutting builder
    /// types, hence the separate hole and planar getters.
    /// </summary>
    internal static NXOpen.CAM.NcmHoleMachining.CutcomTypes GetHoleCutcomType(object nonCutting) => ((NXOpen.CAM.NcmHoleMachining)nonCutting).CutcomType;
    internal static object GetHoleNonCuttingBuilder(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).NonCuttingBuilder;
    internal static object GetObjectsFeedsBuilder(object builder) => ((NXOpen.CAM.ObjectsFeedsBuilder)builder).FeedsBuilder;
    internal static object GetPlanarNonCuttingBuilder(object builder) => ((NXOpen.CAM.PlanarOperationBuilder)builder).NonCuttingBuilder;
    internal static NXOpen.CAM.NcmPlanarBuilder.CutcomTypes GetPlanarCutcomType(object nonCutting) => ((NXOpen.CAM.NcmPlanarBuilder)nonCutting).CutcomType;
    internal static object GetMillCutParameters(object builder) => ((NXOpen.CAM.MillOperationBuilder)builder).CutParameters;
    /// <summary>
    /// Wall geometry chain: WallGeometry list, FindGeometrySetItem by index, its ScCollector, then
    /// GetScCollectorObjects for the selected objects.
    /// </summary>
    internal static object GetWallGeometry(object builder) => ((NXOpen.CAM.FaceMillingBuilder)builder).WallGeometry;
    /// <summary>
    /// FindItem takes a zero-based index; asking for a position the list does not have makes the NX
    /// call fail.
    /// </summary>
    internal static object FindGeometrySetItem(object list, int index) => ((NXOpen.CAM.GeometrySetList)list).FindItem(index);
    internal static object GetScCollector(object geometrySet) => ((NXOpen.CAM.GeometrySet)geometrySet).ScCollector;
    internal static object GetScCollectorObjects(object collector) => ((NXOpen.ScCollector)collector).GetObjects();
    internal static object GetWallStock(object parameters) => ((NXOpen.CAM.MillCutParameters)parameters).WallStock;
    internal static object GetMillFeedsBuilder(object builder) => ((NXOpen.CAM.MillOperationBuilder)builder).FeedsBuilder;
    internal static object GetFloorStock(object parameters) => ((NXOpen.CAM.MillCutParameters)parameters).FloorStock;
    internal static object GetPartMaterial3(object setup) => ((NXOpen.CAM.CAMSetup)setup).GetPartMaterial();
    /// <summary>
    /// The name must match a named group in the pattern; an unknown name returns a group whose
    /// Success is false instead of throwing.
    /// </summary>
    internal static object GetGroupByName(object groups, object groupName) => ((System.Text.RegularExpressions.GroupCollection)groups)[(string)groupName];
    /// <summary>
    /// Iterate the matches with GetMatchEnumerator, calling AdvanceEnumerator and reading
    /// GetEnumeratorCurrent only after it returns true; reading Current before the first advance or
    /// after the end throws.
    /// </summary>
    internal static object MatchAll(object regex, object input) => ((System.Text.RegularExpressions.Regex)regex).Matches((string)input);
    internal static object GetMatchEnumerator(object matches) => ((System.Text.RegularExpressions.MatchCollection)matches).GetEnumerator();
    internal static object GetEnumeratorCurrent(object enumerator) => ((System.Collections.IEnumerator)enumerator).Current;
    internal static bool AdvanceEnumerator(object enumerator) => ((System.Collections.IEnumerator)enumerator).MoveNext();
    /// <summary>
    /// Releases any IDisposable; the cast fails for objects that do not implement it.
    /// </summary>
    internal static void DisposeObject(object disposable) => ((System.IDisposable)disposable).Dispose();
    /// <summary>
    /// Parses with the current culture, so "1.5" reads as 1.5 where '.' is the decimal separator
    /// but may fail or misread where ',' is.
    /// </summary>
    internal static double ParseDouble(object text)
    {
        return double.Parse((string)text);
    }
    /// <summary>
    /// One feeds builder over all objects in the array, so a value set through it applies to each
    /// of them when committed.
    /// </summary>
    internal static object CreateFeedsBuilder7(object setup, object camObjects) => ((NXOpen.CAM.CAMSetup)setup).CreateFeedsBuilder((NXOpen.CAM.CAMObject[])camObjects);
    internal static double GetToolpathTime3(object operation) => ((NXOpen.CAM.Operation)operation).GetToolpathTime();
    /// <summary>
    /// Ordinal replacement of every occurrence; a null or empty oldValue throws.
    /// </summary>
    internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
    /// <summary>
    /// For "C:\\out\\part.ptp" this returns "part", and GetFileExtension below returns ".ptp" with
    /// the dot, or "" when there is no extension.
    /// </summary>
    internal static object GetFileNameWithoutExtension(object path)
    {
        return System.IO.Path.GetFileNameWithoutExtension((string)path);
    }
    internal static object GetFileExtension(object path)
    {
        return System.IO.Path.GetExtension((string)path);
    }
    /// <summary>
    /// The pattern is a regular expression and the replacement may use group references, so
    /// Replace("T12", "T(\\d+)", "N$1") gives "N12".
    /// </summary>
    internal static object ReplaceByPattern(object input, object pattern, object replacement)
    {
        return System.Text.RegularExpressions.Regex.Replace((string)input, (string)pattern, (string)replacement);
    }
    /// <summary>
    /// Writes count bytes starting at offset; offset plus count beyond the buffer length throws
    /// ArgumentException.
    /// </summary>
    internal static void WriteBytesToStream(object stream, object buffer, int offset, int count) => ((System.IO.Stream)stream).Write((byte[])buffer, offset, count);
    internal static bool IsPatternMatch(object input, object pattern)
    {
        return System.Text.RegularExpressions.Regex.IsMatch((string)input, (string)pattern);
    }
    internal static void WriteLineToWriter(object writer, object line) => ((System.IO.TextWriter)writer).WriteLine((string)line);
    internal static void CloseReader(object reader) => ((System.IO.TextReader)reader).Close();
    /// <summary>
    /// Fills only {0}: FormatText("T{0}", 5) gives "T5", and a format using {1} throws
    /// FormatException.
    /// </summary>
    internal static object FormatText(object format, object argument)
    {
        return string.Format((string)format, argument);
    }
    internal static void FlushWriter(object writer) => ((System.IO.TextWriter)writer).Flush();
    /// <summary>
    /// Closing a TextWriter flushes buffered text first, so FlushWriter is needed only while the
    /// writer stays open.
    /// </summary>
    internal static void CloseWriter(object writer) => ((System.IO.TextWriter)writer).Close();
    internal static void WriteText(object writer, object text) => ((System.IO.TextWriter)writer).Write((string)text);
    /// <summary>
    /// "C:\\out\\part.ptp" gives "C:\\out"; a root path such as "C:\\" gives null.
    /// </summary>
    internal static object GetParentDirectory(object path)
    {
        return System.IO.Path.GetDirectoryName((string)path);
    }
    /// <summary>
    /// CreateDefault picks the built-in creator for the URI's scheme and ignores custom prefix
    /// registrations.
    /// </summary>
    internal static object CreateWebRequest(object uri)
    {
        return System.Net.WebRequest.CreateDefault((System.Uri)uri);
    }
    /// <summary>
    /// Sets the HTTP verb, for example "HEAD" to check a resource without fetching its body.
    /// </summary>
    internal static void SetRequestMethod(object request, object method) => ((System.Net.WebRequest)request).Method = (string)method;
    /// <summary>
    /// Timeout is in milliseconds; when it elapses, GetResponse throws WebException with status
    /// Timeout.
    /// </summary>
    internal static void SetRequestTimeout(object request, int timeout) => ((System.Net.WebRequest)request).Timeout = timeout;
    /// <summary>
    /// For HTTP, error status codes such as 404 surface as WebException rather than as a response.
    /// </summary>
    internal static object GetWebResponse(object request) => ((System.Net.WebRequest)request).GetResponse();
    /// <summary>
    /// The cast needs an HttpWebResponse, so only responses from http or https requests can be read
    /// here.
    /// </summary>
    internal static System.Net.HttpStatusCode GetHttpStatusCode(object response) => ((System.Net.HttpWebResponse)response).StatusCode;
    internal static bool FileExists(object path)
    {
        return System.IO.File.Exists((string)path);
    }
    /// <summary>
    /// Returns -1 when the value is absent; with a string argument the search is culture-sensitive.
    /// </summary>
    internal static int StringLastIndexOf(object text, object value) => ((string)text).LastIndexOf((string)value);
    internal static int GetStringLength(object text) => ((string)text).Length;
    /// <summary>
    /// With overwrite false, an existing destination file makes File.Copy throw IOException.
    /// </summary>
    internal static void CopyFile(object sourcePath, object destinationPath, bool overwrite)
    {
        System.IO.File.Copy((string)sourcePath, (string)destinationPath, overwrite);
    }
    /// <summary>
    /// Returns full paths; a pattern such as "*.nc" filters by name, and
    /// SearchOption.AllDirectories includes subfolders.
    /// </summary>
    internal static object GetFilesInDirectory(object path, object searchPattern, System.IO.SearchOption searchOption)
    {
        return System.IO.Directory.GetFiles((string)path, (string)searchPattern, searchOption);
    }
    internal static object GetSubDirectories(object directory) => ((System.IO.DirectoryInfo)directory).GetDirectories();
    /// <summary>
    /// Name only, without the folder: for C:\\out\\part.ptp this is "part.ptp".
    /// </summary>
    internal static object GetFileSystemName(object info) => ((System.IO.FileSystemInfo)info).Name;
    internal static object GetPartAnnotations(object part) => ((NXOpen.BasePart)part).Annotations;
    /// <summary>
    /// Passing null as the note makes the builder create a new note; an existing note is edited
    /// instead.
    /// </summary>
    internal static object CreateDraftingNoteBuilder2(object annotations, object note) => ((NXOpen.Annotations.AnnotationManager)annotations).CreateDraftingNoteBuilder((NXOpen.Annotations.SimpleDraftingAid)note);
    internal static object GetDraftingNoteOrigin(object builder) => ((NXOpen.Annotations.DraftingNoteBuilder)builder).Origin;
    internal static void SetPlaneMethod(object plane, NXOpen.Annotations.PlaneBuilder.PlaneMethodType method) => ((NXOpen.Annotations.PlaneBuilder)plane).PlaneMethod = method;
    internal static void SetInferRelative(object origin, bool infer) => ((NXOpen.Annotations.OriginBuilder)origin).SetInferRelativeToGeometry(infer);
    internal static object GetPartFonts(object part) => ((NXOpen.BasePart)part).Fonts;
    /// <summary>
    /// AddFont returns the index of the font in the part's font table, and that index is what
    /// SetGeneralTextFont expects.
    /// </summary>
    internal static int AddFont2(object fonts, object fontName, NXOpen.FontCollection.Type fontType) => ((NXOpen.FontCollection)fonts).AddFont((string)fontName, fontType);
    internal static object GetDraftingNoteStyle(object builder) => ((NXOpen.Annotations.DraftingNoteBuilder)builder).Style;
    internal static object GetLetteringStyle(object style) => ((NXOpen.Annotations.StyleBuilder)style).LetteringStyle;
    internal static void SetGeneralTextFont(object lettering, int font) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextFont = font;
    internal static object GetPartColors(object part) => ((NXOpen.BasePart)part).Colors;
    /// <summary>
    /// Color lookup by numeric id or, below, by name; either result is cast to NXColor by
    /// SetGeneralTextColor.
    /// </summary>
    internal static object FindColorById(object colors, int colorId) => ((NXOpen.ColorManager)colors).Find(colorId);
    internal static void SetGeneralTextColor(object lettering, object color) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextColor = (NXOpen.NXColor)color;
    internal static void SetTextAngle(object lettering, double angle) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).Angle = angle;
    internal static void SetGeneralTextSize(object lettering, double size) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextSize = size;
    internal static void SetGeneralTextAspectRatio(object lettering, double ratio) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextAspectRatio = ratio;
    internal static void SetGeneralTextCharSpaceFactor(object lettering, double factor) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextCharSpaceFactor = factor;
    internal static object GetOriginBuilderOrigin(object origin) => ((NXOpen.Annotations.OriginBuilder)origin).Origin;
    /// <summary>
    /// Sets the selection to one displayable object, the view it was picked in, and the pick point.
    /// </summary>
    internal static void SetSelectedDisplayableValue(object selection, object displayable, object view, NXOpen.Point3d point) => ((NXOpen.SelectDisplayableObject)selection).SetValue((NXOpen.DisplayableObject)displayable, (NXOpen.View)view, point);
    internal static object GetDraftingNoteText(object builder) => ((NXOpen.Annotations.DraftingNoteBuilder)builder).Text;
    internal static object GetTextWithEditControlsBlock(object text) => ((NXOpen.Annotations.TextWithEditControlsBuilder)text).TextBlock;
    /// <summary>
    /// Each array element becomes one line of the note text.
    /// </summary>
    internal static void SetTextLines(object textBlock, object lines) => ((NXOpen.Annotations.TextWithSymbolsBuilder)textBlock).SetText((string[])lines);
    internal static void SetOriginAnchor(object origin, NXOpen.Annotations.OriginBuilder.AlignmentPosition anchor) => ((NXOpen.Annotations.OriginBuilder)origin).Anchor = anchor;
    internal static object GetOriginPlane(object origin) => ((NXOpen.Annotations.OriginBuilder)origin).Plane;
    internal static object FindColorByName(object colors, object colorName) => ((NXOpen.ColorManager)colors).Find((string)colorName);
    /// <summary>
    /// Base view builder chain: Placement for location and associativity, Style for part name,
    /// arrangement, orientation and line settings, and SelectModelView for the source modeling
    /// view.
    /// </summary>
    internal static object GetViewPlacement(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).Placement;
    internal static object GetPartModelingViews(object part) => ((NXOpen.BasePart)part).ModelingViews;
    /// <summary>
    /// Looks the modeling view up by its name in the part; the found view is passed to
    /// SetSelectedModelingView.
    /// </summary>
    internal static object FindModelingViewByName(object views, object viewName) => ((NXOpen.ModelingViewCollection)views).FindObject((string)viewName);
    internal static void SetSelectedModelingView(object selectBuilder, object view) => ((NXOpen.Drawings.SelectModelViewBuilder)selectBuilder).SelectedView = (NXOpen.ModelingView)view;
    internal static void SetViewAssociative(object placement, bool associative) => ((NXOpen.Drawings.ViewPlacementBuilder)placement).Associative = associative;
    internal static object GetSecondaryComponents(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).SecondaryComponents;
    internal static object GetViewStyleBase(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleBase;
    internal static object GetBaseViewStyle(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).Style;
    internal static void SetViewPartName(object styleBase, object partName) => ((NXOpen.Drawings.ViewStyleBaseBuilder)styleBase).PartName = (string)partName;
    internal static object GetSelectModelView(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).SelectModelView;
    internal static object GetViewArrangement(object styleBase) => ((NXOpen.Drawings.ViewStyleBaseBuilder)styleBase).Arrangement;
    /// <summary>
    /// Explicit arrangement choice for the view; SetInheritArrangementFromParent controls whether
    /// the parent's arrangement is used instead.
    /// </summary>
    internal static void SetSelectedArrangement(object arrangements, object arrangement) => ((NXOpen.Assemblies.ArrangementsBuilder)arrangements).SelectedArrangement = (NXOpen.Assemblies.Arrangement)arrangement;
    internal static object GetViewStyleOrientation(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleOrientation;
    internal static object GetOrientationOvt(object orientation) => ((NXOpen.Drawings.ViewStyleOrientationBuilder)orientation).Ovt;
    /// <summary>
    /// Normal and X directions of the view orientation take NX Direction objects made elsewhere.
    /// </summary>
    internal static void SetOvtNormalDirection(object ovt, object direction) => ((NXOpen.Drawings.OvtBuilder)ovt).NormalDirection = (NXOpen.Direction)direction;
    internal static void SetOvtXDirection(object ovt, object direction) => ((NXOpen.Drawings.OvtBuilder)ovt).XDirection = (NXOpen.Direction)direction;
    internal static void SetInheritArrangementFromParent(object arrangements, bool inherit) => ((NXOpen.Assemblies.ArrangementsBuilder)arrangements).InheritArrangementFromParent = inherit;
    internal static object GetViewStyleGeneral(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleGeneral;
    internal static void SetCenterlines(object general, bool centerlines) => ((NXOpen.Drawings.ViewStyleGeneralBuilder)general).Centerlines = centerlines;
    internal static object GetViewStyleVisibleLines(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleVisibleLines;
    internal static void SetVisibleLinesWidth(object visibleLines, NXOpen.Preferences.Width width) => ((NXOpen.Drawings.ViewStyleVisibleLinesBuilder)visibleLines).VisibleWidth = width;
    /// <summary>
    /// Switches hidden-line display on or off; the width below is set on the same hidden-lines
    /// builder, which comes from GetViewStyleHiddenLines.
    /// </summary>
    internal static void SetHiddenLine(object hiddenLines, bool hiddenLine) => ((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).HiddenLine = hiddenLine;
    internal static object GetViewStyleHiddenLines(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleHiddenLines;
    internal static void SetHiddenLinesWidth(object hiddenLines, NXOpen.Preferences.Width width) => ((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).Width = width;
}
