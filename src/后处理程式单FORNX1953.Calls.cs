/*
 * Thin static bridges each take loosely typed object arguments, cast them to a concrete NXOpen,
 * BlockStyler, CAM, annotation, drafting, regex, IO or web type, and forward to one member.
 * Results come back boxed as object, so the rest of the partial class can keep values as object
 * and pass them into another bridge: a builder, match, enumerator or path event returned by one
 * call is usually the input to the next. The casts are direct casts, so a wrong runtime type
 * throws InvalidCastException, and a null reaching an instance member throws
 * NullReferenceException. No bridge keeps state. Call order comes from the wrapped APIs, such as
 * setting builder values, then committing, then destroying, or calling MoveNext before Current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.UF;

public partial class 后处理程式单FORNX1953
{
	/// <summary>
	/// ValueAsString gives the text of the selected enumeration member rather than its index, so
	/// callers compare against option names.
	/// </summary>
	internal static object GetEnumerationValue(object enumeration)
	{
		return ((NXOpen.BlockStyler.Enumeration)enumeration).ValueAsString;
	}

	/// <summary>
	/// ToArray copies the list into a new array, so later changes to the list do not reach the
	/// array; the result fits SetSymbolTextLines, which casts its input to string[].
	/// </summary>
	internal static object ConvertStringListToArray(object list)
	{
		return ((List<string>)list).ToArray();
	}

	internal static object GetFolderPath(object folderSelection)
	{
		return ((NXOpen.BlockStyler.FolderSelection)folderSelection).Path;
	}

	/// <summary>
	/// Save returns an NXOpen status object that reports parts which failed to save; it comes back
	/// boxed, and the caller must cast it to inspect it.
	/// </summary>
	internal static object SavePart(object part, BasePart.SaveComponents saveComponents, BasePart.CloseAfterSave closeAfterSave)
	{
		return ((BasePart)part).Save(saveComponents, closeAfterSave);
	}

	/// <summary>
	/// Directory.Exists returns false instead of throwing for a null, empty, malformed or
	/// inaccessible path, so false does not tell "missing" apart from "unusable path".
	/// </summary>
	internal static bool DirectoryExists(object path)
	{
		return Directory.Exists((string)path);
	}

	internal static object GetPartFullPath(object part)
	{
		return ((BasePart)part).FullPath;
	}

	internal static object GetListBoxItems(object listBox)
	{
		return ((NXOpen.BlockStyler.ListBox)listBox).GetListItems();
	}

	internal static bool IsBlockShown(object block)
	{
		return ((NXOpen.BlockStyler.UIBlock)block).Show;
	}

	/// <summary>
	/// On .NET Framework, Encoding.Default is the machine's ANSI code page, so text read or written
	/// with it depends on the system locale; on .NET Core and later it is UTF-8.
	/// </summary>
	internal static object GetDefaultEncoding()
	{
		return Encoding.Default;
	}

	/// <summary>
	/// ReadLine strips the line terminator and returns null once the reader is exhausted, so read
	/// loops must stop on null rather than on an empty string.
	/// </summary>
	internal static object ReadTextLine(object reader)
	{
		return ((TextReader)reader).ReadLine();
	}

	/// <summary>
	/// The url argument is passed through to IsUrlAvailable unchanged, and its answer is returned;
	/// no logic of its own is added.
	/// </summary>
	internal static bool EvaluateHelperCheck(object url)
	{
		return IsUrlAvailable(url);
	}

	/// <summary>
	/// Clear only empties the list; the CAM groups themselves stay in the NX part.
	/// </summary>
	internal static void ClearNcGroupList(object list)
	{
		((List<NXOpen.CAM.NCGroup>)list).Clear();
	}

	internal static void ClearCamObjectArrayList(object list)
	{
		((List<NXOpen.CAM.CAMObject[]>)list).Clear();
	}

	internal static void ClearNcGroupDictionary(object dictionary)
	{
		((Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]>)dictionary).Clear();
	}

	internal static object GetUserSelectedObjects(object selectObject)
	{
		return ((NXOpen.BlockStyler.SelectObject)selectObject).GetSelectedObjects();
	}

	/// <summary>
	/// Properties are looked up by the block id string; the returned property list is boxed, and
	/// the caller casts it to read or set values.
	/// </summary>
	internal static object GetDialogBlockProperties(object dialog, object blockId)
	{
		return ((NXOpen.BlockStyler.BlockDialog)dialog).GetBlockProperties((string)blockId);
	}

	/// <summary>
	/// CreateDirectory creates any missing parent folders and does nothing if the folder already
	/// exists, so callers need not test DirectoryExists first; the returned DirectoryInfo describes
	/// the final folder.
	/// </summary>
	internal static object CreateDirectoryPath(object path)
	{
		return Directory.CreateDirectory((string)path);
	}

	/// <summary>
	/// string.Concat treats a null piece as empty, so ("C:\out", null, ".nc") gives "C:\out.nc"
	/// rather than throwing.
	/// </summary>
	internal static object ConcatThreeStrings(object first, object second, object third)
	{
		return string.Concat((string)first, (string)second, (string)third);
	}

	/// <summary>
	/// IsGroup and IsOperation let a caller classify a CAMObject before casting it to NCGroup or
	/// Operation; an object tested here should pass only one of the two checks.
	/// </summary>
	internal static bool IsCamGroup(object setup, object camObject)
	{
		return ((NXOpen.CAM.CAMSetup)setup).IsGroup((NXOpen.CAM.CAMObject)camObject);
	}

	internal static bool IsCamOperation(object setup, object camObject)
	{
		return ((NXOpen.CAM.CAMSetup)setup).IsOperation((NXOpen.CAM.CAMObject)camObject);
	}

	/// <summary>
	/// The view picks which hierarchy is walked: program order, machine tool, geometry or machining
	/// method. The same operation has a different parent in each view.
	/// </summary>
	internal static object GetOperationParent(object operation, NXOpen.CAM.CAMSetup.View view)
	{
		return ((NXOpen.CAM.Operation)operation).GetParent(view);
	}

	internal static object ToolListToArray(object list)
	{
		return ((List<NXOpen.CAM.Tool>)list).ToArray();
	}

	/// <summary>
	/// UFSession.Obj exposes the UF object routines of the classic open API alongside the NXOpen
	/// objects used elsewhere here.
	/// </summary>
	internal static object GetUfObject(object ufSession)
	{
		return ((UFSession)ufSession).Obj;
	}

	internal static object OrientGeometryListToArray(object list)
	{
		return ((List<NXOpen.CAM.OrientGeometry>)list).ToArray();
	}

	/// <summary>
	/// Match returns only the first match. A failed search returns a Match whose Success is false,
	/// not null, so callers must check Success before reading groups.
	/// </summary>
	internal static object RegexMatch(object regex, object input)
	{
		return ((Regex)regex).Match((string)input);
	}

	internal static object GetMatchGroups(object match)
	{
		return ((Match)match).Groups;
	}

	/// <summary>
	/// Looking up a name the pattern does not define returns a group whose Success is false instead
	/// of null or an exception, so IsGroupSuccessful must be checked before the group's value is
	/// used.
	/// </summary>
	internal static object GetGroupByName(object groups, object groupName)
	{
		return ((GroupCollection)groups)[(string)groupName];
	}

	internal static bool IsGroupSuccessful(object group)
	{
		return ((System.Text.RegularExpressions.Group)group).Success;
	}

	/// <summary>
	/// The ASCII encoder writes one byte per character and replaces anything outside 0–127 with
	/// '?', so Chinese text such as a tool name loses its characters when encoded this way.
	/// </summary>
	internal static object GetAsciiEncoding()
	{
		return Encoding.ASCII;
	}

	/// <summary>
	/// GetBytes returns a new array whose length is the encoded byte count; passing that length as
	/// count to WriteStreamBytes writes the whole string.
	/// </summary>
	internal static object EncodeStringToBytes(object encoding, object text)
	{
		return ((Encoding)encoding).GetBytes((string)text);
	}

	internal static object GetCamGroupCollection(object setup)
	{
		return ((NXOpen.CAM.CAMSetup)setup).CAMGroupCollection;
	}

	internal static object GetFixtureOffsetBuilder(object orientGeomBuilder)
	{
		return ((NXOpen.CAM.OrientGeomBuilder)orientGeomBuilder).FixtureOffsetBuilder;
	}

	/// <summary>
	/// GetInheritableIntValue and SetInheritableIntValue work on any InheritableIntBuilder, such as
	/// a tool number or register builder taken from a tool builder.
	/// </summary>
	internal static int GetInheritableIntValue(object builder)
	{
		return ((NXOpen.CAM.InheritableIntBuilder)builder).Value;
	}

	/// <summary>
	/// Setting Value changes only the builder. The CAM object is unchanged until CommitBuilder
	/// runs, and DestroyBuilder must follow to release the builder.
	/// </summary>
	internal static void SetInheritableIntValue(object builder, int value)
	{
		((NXOpen.CAM.InheritableIntBuilder)builder).Value = value;
	}

	/// <summary>
	/// Commit applies the builder's pending values to the model and returns the committed object.
	/// It must run before DestroyBuilder, because destroying first discards the changes.
	/// </summary>
	internal static object CommitBuilder(object builder)
	{
		return ((Builder)builder).Commit();
	}

	/// <summary>
	/// Destroy releases the builder; any later bridge call on the same builder object is invalid,
	/// so it is the last step of a set-commit-destroy sequence.
	/// </summary>
	internal static void DestroyBuilder(object builder)
	{
		((Builder)builder).Destroy();
	}

	/// <summary>
	/// int.Parse uses the current culture. It throws FormatException for text such as "12.5" or "",
	/// OverflowException for "2147483648", and ArgumentNullException for null.
	/// </summary>
	internal static int ParseInt(object text)
	{
		return int.Parse((string)text);
	}

	/// <summary>
	/// The Create...Builder bridges on NCGroupCollection each cast the same two arguments and
	/// differ only in the builder kind, which must match the tool or orientation object passed; the
	/// result follows the set-commit-destroy order.
	/// </summary>
	internal static object BuildMillOrientGeomBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateMillOrientGeomBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	/// <summary>
	/// As with ConcatThreeStrings, a null piece becomes empty: ("T", "12", null, "_D10") gives
	/// "T12_D10".
	/// </summary>
	internal static object ConcatFourStrings(object first, object second, object third, object fourth)
	{
		return string.Concat((string)first, (string)second, (string)third, (string)fourth);
	}

	internal static object BuildMillToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateMillToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	/// <summary>
	/// The diameter, adjust register and cutcom register bridges cast to MillingToolBuilder, so
	/// they apply only to builders of that kind; the diameter is read with
	/// GetInheritableDoubleValue.
	/// </summary>
	internal static object GetTlDiameterBuilder(object toolBuilder)
	{
		return ((NXOpen.CAM.MillingToolBuilder)toolBuilder).TlDiameterBuilder;
	}

	internal static double GetInheritableDoubleValue(object builder)
	{
		return ((NXOpen.CAM.InheritableDoubleBuilder)builder).Value;
	}

	/// <summary>
	/// Unlike the register and diameter bridges, this one casts only to the base ToolBuilder, so it
	/// accepts any tool builder these bridges create.
	/// </summary>
	internal static object GetTlNumberBuilder(object toolBuilder)
	{
		return ((NXOpen.CAM.ToolBuilder)toolBuilder).TlNumberBuilder;
	}

	internal static object GetTlAdjRegBuilder(object toolBuilder)
	{
		return ((NXOpen.CAM.MillingToolBuilder)toolBuilder).TlAdjRegBuilder;
	}

	internal static object GetTlCutcomRegBuilder(object toolBuilder)
	{
		return ((NXOpen.CAM.MillingToolBuilder)toolBuilder).TlCutcomRegBuilder;
	}

	/// <summary>
	/// The drill tool creators below differ only in the tool subtype; the caller picks the one that
	/// matches the existing tool object, and every builder they return still needs committing or
	/// destroying.
	/// </summary>
	internal static object BuildDrillStdToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateDrillStdToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildDrillBoreToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateDrillBoreToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildDrillSpotdrillToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateDrillSpotdrillToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildDrillReamerToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateDrillReamerToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildDrillTapToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateDrillTapToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildDrillThreadMillToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateDrillThreadMillToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildDrillChamferBoringBarTool(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateDrillChamferBoringBarTool((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildDrillCenterBellToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateDrillCenterBellToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildMillFormToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateMillFormToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildTToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateTToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildBarrelToolBuilder(object groupCollection, object camObject)
	{
		return ((NXOpen.CAM.NCGroupCollection)groupCollection).CreateBarrelToolBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	/// <summary>
	/// The operation collection hosts the operation builder creators below, just as the group
	/// collection hosts the tool and orientation creators.
	/// </summary>
	internal static object GetCamOperationCollection(object setup)
	{
		return ((NXOpen.CAM.CAMSetup)setup).CAMOperationCollection;
	}

	/// <summary>
	/// Each operation builder creator edits the given CAM object through a builder of the named
	/// kind; mill-level bridges such as GetMillCutParameters and GetMillFeedsBuilder cast it to
	/// MillOperationBuilder.
	/// </summary>
	internal static object BuildPlanarMillingBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreatePlanarMillingBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildPointToPointBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreatePointToPointBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildFaceMillingBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreateFaceMillingBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildZlevelMillingBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreateZlevelMillingBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildVazlMillingBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreateVazlMillingBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildSurfaceContourBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreateSurfaceContourBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildMillUserDefinedBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreateMillUserDefinedBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildHoleDrillingBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreateHoleDrillingBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object BuildCylinderMillingBuilder(object operationCollection, object camObject)
	{
		return ((NXOpen.CAM.OperationCollection)operationCollection).CreateCylinderMillingBuilder((NXOpen.CAM.CAMObject)camObject);
	}

	/// <summary>
	/// With GetGeometrySetContents, GetFeatureFromSet and GetFeatureAttributeDouble, this bridge
	/// leads from a hole-machining builder to the machining features it targets and their numeric
	/// attributes.
	/// </summary>
	internal static object GetHoleFeatureGeometry(object holeBuilder)
	{
		return ((NXOpen.CAM.HoleMachiningBuilder)holeBuilder).GetFeatureGeometry();
	}

	internal static object GetFeatureFromSet(object featureSet)
	{
		return ((NXOpen.CAM.FBM.FeatureSet)featureSet).GetFeature();
	}

	/// <summary>
	/// The attribute is looked up by its name string and returned as a double, so the name must
	/// match the feature's attribute exactly.
	/// </summary>
	internal static double GetFeatureAttributeDouble(object feature, object attributeName)
	{
		return ((NXOpen.CAM.FBM.Feature)feature).GetAttributeDoubleValue((string)attributeName);
	}

	internal static object GetGeometrySetContents(object geometrySetList)
	{
		return ((NXOpen.CAM.GeometrySetList)geometrySetList).GetContents();
	}

	/// <summary>
	/// TopOffset is cast from HoleMachiningCutParameters, while BottomOffset needs the narrower
	/// HoleDrillingCutParameters, so bottom offsets are available only for drilling cut parameters.
	/// </summary>
	internal static object GetTopOffset(object cutParameters)
	{
		return ((NXOpen.CAM.HoleMachiningCutParameters)cutParameters).TopOffset;
	}

	internal static double GetVerticalDistance(object verticalPosition)
	{
		return ((NXOpen.CAM.VerticalPosition)verticalPosition).Distance;
	}

	internal static object GetBottomOffset(object cutParameters)
	{
		return ((NXOpen.CAM.HoleDrillingCutParameters)cutParameters).BottomOffset;
	}

	/// <summary>
	/// UFSession.Param exposes the UF parameter routines, which read operation parameters directly
	/// instead of through a builder.
	/// </summary>
	internal static object GetUfParam(object ufSession)
	{
		return ((UFSession)ufSession).Param;
	}

	internal static object GetOrientMcs(object orientGeomBuilder)
	{
		return ((NXOpen.CAM.OrientGeomBuilder)orientGeomBuilder).Mcs;
	}

	/// <summary>
	/// CreateObjectNotes returns an ObjectNotes holder; GetObjectNotes takes its Notes, and
	/// GetNotesText reads the text from those Notes.
	/// </summary>
	internal static object CreateCamObjectNotes(object setup, object camObject)
	{
		return ((NXOpen.CAM.CAMSetup)setup).CreateObjectNotes((NXOpen.CAM.CAMObject)camObject);
	}

	internal static object GetNotesText(object notes)
	{
		return ((NXOpen.CAM.Notes)notes).GetText();
	}

	/// <summary>
	/// A path is walked event by event: get the first event, classify it with
	/// GetPathEventToolpathType, read it as linear or helix motion, test IsPathLastEvent, then step
	/// with GetNextPathEvent.
	/// </summary>
	internal static object GetPathFirstEvent(object path)
	{
		return ((NXOpen.CAM.Path)path).GetFirstEvent();
	}

	/// <summary>
	/// The event type decides whether GetPathLinearMotion or GetPathHelixMotion is the right
	/// accessor for the current event.
	/// </summary>
	internal static NXOpen.CAM.CamPathToolpathEventType GetPathEventToolpathType(object path, object pathEvent)
	{
		return ((NXOpen.CAM.Path)path).GetToolpathEventType((NXOpen.CAM.PathEvent)pathEvent);
	}

	internal static object GetPathLinearMotion(object path, object pathEvent)
	{
		return ((NXOpen.CAM.Path)path).GetLinearMotion((NXOpen.CAM.PathEvent)pathEvent);
	}

	/// <summary>
	/// Point3d is a struct, so the returned end point is a copy and changing it does not move the
	/// tool path.
	/// </summary>
	internal static Point3d GetLinearMotionEndPoint(object linearMotion)
	{
		return ((NXOpen.CAM.PathLinearMotion)linearMotion).EndPoint;
	}

	internal static object GetPathHelixMotion(object path, object pathEvent)
	{
		return ((NXOpen.CAM.Path)path).GetHelixMotion((NXOpen.CAM.PathEvent)pathEvent);
	}

	internal static void CloseStream(object stream)
	{
		((Stream)stream).Close();
	}

	/// <summary>
	/// OutputClsf writes the given objects, in array order, to fileName in the CLSF format named by
	/// clsfName; outputUnits selects the units used.
	/// </summary>
	internal static void WriteClsfOutput(object setup, object camObjects, object clsfName, object fileName, NXOpen.CAM.CAMSetup.OutputUnits outputUnits)
	{
		((NXOpen.CAM.CAMSetup)setup).OutputClsf((NXOpen.CAM.CAMObject[])camObjects, (string)clsfName, (string)fileName, outputUnits);
	}

	/// <summary>
	/// The last event has to be detected here before GetNextPathEvent is called again, which keeps
	/// a walk from stepping past the end of the path.
	/// </summary>
	internal static bool IsPathLastEvent(object path, object pathEvent)
	{
		return ((NXOpen.CAM.Path)path).IsLastEvent((NXOpen.CAM.PathEvent)pathEvent);
	}

	internal static object GetNextPathEvent(object pathEvent)
	{
		return ((NXOpen.CAM.PathEvent)pathEvent).GetNext();
	}

	/// <summary>
	/// Feeds flow from a hole builder to its FeedsBuilder, then to the cut feed (read with
	/// GetInheritableFeedValue) and the spindle speed builder.
	/// </summary>
	internal static object GetHoleFeedsBuilder(object holeBuilder)
	{
		return ((NXOpen.CAM.HoleMachiningBuilder)holeBuilder).FeedsBuilder;
	}

	internal static object GetFeedCutBuilder(object feedsBuilder)
	{
		return ((NXOpen.CAM.FeedsBuilder)feedsBuilder).FeedCutBuilder;
	}

	internal static object GetSpindleRpmBuilder(object feedsBuilder)
	{
		return ((NXOpen.CAM.FeedsBuilder)feedsBuilder).SpindleRpmBuilder;
	}

	/// <summary>
	/// Axial stepover comes from the cycle table, then the cycle's stepover builder, then its
	/// distance builder, in that order.
	/// </summary>
	internal static object GetCycleTable(object paramBuilder)
	{
		return ((NXOpen.CAM.ParamBuilder)paramBuilder).CycleTable;
	}

	internal static object GetCycleAxialStepover(object cycle)
	{
		return ((NXOpen.CAM.Cycle)cycle).AxialStepover;
	}

	internal static object GetStepoverDistanceBuilder(object stepoverBuilder)
	{
		return ((NXOpen.CAM.StepoverBuilder)stepoverBuilder).DistanceBuilder;
	}

	/// <summary>
	/// Contains is an ordinal, case-sensitive search; an empty value always gives true, and a null
	/// value throws ArgumentNullException.
	/// </summary>
	internal static bool StringContains(object text, object value)
	{
		return ((string)text).Contains((string)value);
	}

	internal static int GetStringListCount(object list)
	{
		return ((List<string>)list).Count;
	}

	/// <summary>
	/// Group derives from Capture, so a group from GetGroupByName can be passed here to read its
	/// matched text.
	/// </summary>
	internal static object GetCaptureValue(object capture)
	{
		return ((Capture)capture).Value;
	}

	/// <summary>
	/// Math.Abs(-3.5) gives 3.5; NaN stays NaN.
	/// </summary>
	internal static double AbsoluteValue(double value)
	{
		return Math.Abs(value);
	}

	internal static double GetInheritableFeedValue(object builder)
	{
		return ((NXOpen.CAM.InheritableFeedBuilder)builder).Value;
	}

	internal static object GetCuttingParameters(object holeBuilder)
	{
		return ((NXOpen.CAM.HoleMachiningBuilder)holeBuilder).CuttingParameters;
	}

	internal static object GetPartStock(object cutParameters)
	{
		return ((NXOpen.CAM.CutParameters)cutParameters).PartStock;
	}

	internal static object GetHoleNonCuttingBuilder(object holeBuilder)
	{
		return ((NXOpen.CAM.HoleMachiningBuilder)holeBuilder).NonCuttingBuilder;
	}

	/// <summary>
	/// The hole and planar cutcom bridges return different enum types, NcmHoleMachining.CutcomTypes
	/// and NcmPlanarBuilder.CutcomTypes, so their values cannot be compared directly.
	/// </summary>
	internal static NXOpen.CAM.NcmHoleMachining.CutcomTypes GetHoleCutcomType(object nonCuttingBuilder)
	{
		return ((NXOpen.CAM.NcmHoleMachining)nonCuttingBuilder).CutcomType;
	}

	/// <summary>
	/// CreateFeedsBuilder covers the whole array of objects at once; GetObjectsFeedsBuilder takes
	/// the shared FeedsBuilder, and the returned builder should be committed or destroyed like the
	/// others.
	/// </summary>
	internal static object CreateFeedsBuilderFor(object setup, object camObjects)
	{
		return ((NXOpen.CAM.CAMSetup)setup).CreateFeedsBuilder((NXOpen.CAM.CAMObject[])camObjects);
	}

	internal static object GetObjectsFeedsBuilder(object objectsFeedsBuilder)
	{
		return ((NXOpen.CAM.ObjectsFeedsBuilder)objectsFeedsBuilder).FeedsBuilder;
	}

	internal static object GetPlanarNonCuttingBuilder(object planarBuilder)
	{
		return ((NXOpen.CAM.PlanarOperationBuilder)planarBuilder).NonCuttingBuilder;
	}

	internal static NXOpen.CAM.NcmPlanarBuilder.CutcomTypes GetPlanarCutcomType(object nonCuttingBuilder)
	{
		return ((NXOpen.CAM.NcmPlanarBuilder)nonCuttingBuilder).CutcomType;
	}

	internal static object GetMillCutParameters(object millBuilder)
	{
		return ((NXOpen.CAM.MillOperationBuilder)millBuilder).CutParameters;
	}

	internal static object GetFloorStock(object cutParameters)
	{
		return ((NXOpen.CAM.MillCutParameters)cutParameters).FloorStock;
	}

	/// <summary>
	/// FindItem picks one geometry set by index; GetGeometrySetCollector and GetCollectorObjects
	/// then yield the model objects that set collects.
	/// </summary>
	internal static object FindGeometrySetItem(object geometrySetList, int index)
	{
		return ((NXOpen.CAM.GeometrySetList)geometrySetList).FindItem(index);
	}

	internal static object GetGeometrySetCollector(object geometrySet)
	{
		return ((NXOpen.CAM.GeometrySet)geometrySet).ScCollector;
	}

	internal static object GetCollectorObjects(object collector)
	{
		return ((ScCollector)collector).GetObjects();
	}

	internal static object GetMillFeedsBuilder(object millBuilder)
	{
		return ((NXOpen.CAM.MillOperationBuilder)millBuilder).FeedsBuilder;
	}

	internal static object GetCamPartMaterial(object setup)
	{
		return ((NXOpen.CAM.CAMSetup)setup).GetPartMaterial();
	}

	/// <summary>
	/// MoveNext must return true before GetEnumeratorCurrent is read; Current is undefined before
	/// the first MoveNext and after it returns false.
	/// </summary>
	internal static bool MoveEnumeratorNext(object enumerator)
	{
		return ((IEnumerator)enumerator).MoveNext();
	}

	internal static void DisposeResource(object resource)
	{
		((IDisposable)resource).Dispose();
	}

	/// <summary>
	/// double.Parse follows the current culture, so under a culture that uses a comma decimal
	/// separator "1.5" can parse as 15 or fail; null throws ArgumentNullException.
	/// </summary>
	internal static double ParseDouble(object text)
	{
		return double.Parse((string)text);
	}

	/// <summary>
	/// Matches evaluates lazily, and GetMatchEnumerator with MoveEnumeratorNext and
	/// GetEnumeratorCurrent visits each match in order of position.
	/// </summary>
	internal static object RegexMatches(object regex, object input)
	{
		return ((Regex)regex).Matches((string)input);
	}

	internal static object GetMatchEnumerator(object matches)
	{
		return ((MatchCollection)matches).GetEnumerator();
	}

	internal static object GetEnumeratorCurrent(object enumerator)
	{
		return ((IEnumerator)enumerator).Current;
	}

	internal static double GetOperationToolpathTime(object operation)
	{
		return ((NXOpen.CAM.Operation)operation).GetToolpathTime();
	}

	/// <summary>
	/// A tool path exists only after generation, so callers check this before reading toolpath time
	/// or walking path events.
	/// </summary>
	internal static bool CamObjectPathExists(object camObject)
	{
		return ((NXOpen.CAM.CAMObject)camObject).AskPathExists();
	}

	/// <summary>
	/// Replace swaps every ordinal occurrence: ("T1_T1", "T1", "T2") gives "T2_T2". An empty
	/// oldValue throws ArgumentException, and a null newValue removes the matches.
	/// </summary>
	internal static object ReplaceText(object text, object oldValue, object newValue)
	{
		return ((string)text).Replace((string)oldValue, (string)newValue);
	}

	internal static object GetObjectNotes(object objectNotes)
	{
		return ((NXOpen.CAM.ObjectNotes)objectNotes).Notes;
	}

	/// <summary>
	/// For "C:\nc\part.prt" the three path bridges give "C:\nc", "part" and ".prt"; the extension
	/// keeps its dot, and a root such as "C:\" has a null directory name.
	/// </summary>
	internal static object GetDirectoryNameOf(object path)
	{
		return System.IO.Path.GetDirectoryName((string)path);
	}

	internal static object GetFileNameWithoutExt(object path)
	{
		return System.IO.Path.GetFileNameWithoutExtension((string)path);
	}

	internal static object GetFileExtension(object path)
	{
		return System.IO.Path.GetExtension((string)path);
	}

	/// <summary>
	/// The pattern is a regular expression, not literal text, so "." matches any character; in the
	/// replacement, "$1" inserts the first group.
	/// </summary>
	internal static object RegexReplaceText(object input, object pattern, object replacement)
	{
		return Regex.Replace((string)input, (string)pattern, (string)replacement);
	}

	/// <summary>
	/// Bytes buffer[offset] through buffer[offset + count - 1] are written; if offset plus count
	/// exceeds the buffer length, ArgumentException is thrown.
	/// </summary>
	internal static void WriteStreamBytes(object stream, object buffer, int offset, int count)
	{
		((Stream)stream).Write((byte[])buffer, offset, count);
	}

	/// <summary>
	/// IsMatch searches anywhere in the input unless the pattern is anchored, so "T\d+" matches
	/// both "T12" and "XT12Y".
	/// </summary>
	internal static bool RegexIsMatch(object input, object pattern)
	{
		return Regex.IsMatch((string)input, (string)pattern);
	}

	internal static void CloseTextReader(object reader)
	{
		((TextReader)reader).Close();
	}

	internal static void WriteTextLine(object writer, object text)
	{
		((TextWriter)writer).WriteLine((string)text);
	}

	/// <summary>
	/// Because the argument is typed object, the single-argument overload is bound, so only {0} is
	/// usable: "{0:F3}" with 1.23456 gives "1.235", "{1}" throws FormatException, and an object[]
	/// argument prints as its type name.
	/// </summary>
	internal static object FormatText(object format, object argument)
	{
		return string.Format((string)format, argument);
	}

	/// <summary>
	/// Flush pushes buffered text to the stream; Close also flushes, so Flush matters when the
	/// writer stays open while the file is read elsewhere.
	/// </summary>
	internal static void FlushTextWriter(object writer)
	{
		((TextWriter)writer).Flush();
	}

	internal static void CloseTextWriter(object writer)
	{
		((TextWriter)writer).Close();
	}

	internal static void WriteText(object writer, object text)
	{
		((TextWriter)writer).Write((string)text);
	}

	internal static void SetWebRequestMethod(object request, object method)
	{
		((WebRequest)request).Method = (string)method;
	}

	/// <summary>
	/// WebRequest.Timeout is in milliseconds, so 5000 waits five seconds before GetResponse throws
	/// a timeout WebException.
	/// </summary>
	internal static void SetWebRequestTimeout(object request, int timeout)
	{
		((WebRequest)request).Timeout = timeout;
	}

	/// <summary>
	/// For HTTP requests, GetResponse throws WebException on error status codes as well as on
	/// network failures, so GetHttpStatusCode normally sees only successful responses.
	/// </summary>
	internal static object GetWebResponse(object request)
	{
		return ((WebRequest)request).GetResponse();
	}

	/// <summary>
	/// The cast to HttpWebResponse works only for HTTP responses; a file or FTP response throws
	/// InvalidCastException here.
	/// </summary>
	internal static HttpStatusCode GetHttpStatusCode(object response)
	{
		return ((HttpWebResponse)response).StatusCode;
	}

	internal static bool FileExists(object path)
	{
		return File.Exists((string)path);
	}

	/// <summary>
	/// LastIndexOf returns -1 when value is absent. For "D:\nc\O1.nc" and "\" it returns 5, and
	/// GetSubstring(text, 0, 5) then gives "D:\nc"; passing -1 as a length throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	internal static int StringLastIndexOf(object text, object value)
	{
		return ((string)text).LastIndexOf((string)value);
	}

	internal static int GetStringLength(object text)
	{
		return ((string)text).Length;
	}

	internal static object GetSubstring(object text, int startIndex, int length)
	{
		return ((string)text).Substring(startIndex, length);
	}

	/// <summary>
	/// With overwrite false, File.Copy throws IOException if the target exists; with true it
	/// replaces the target.
	/// </summary>
	internal static void CopyFile(object sourcePath, object targetPath, bool overwrite)
	{
		File.Copy((string)sourcePath, (string)targetPath, overwrite);
	}

	/// <summary>
	/// GetFiles returns full paths. A pattern with a three-letter extension such as "*.ptp" also
	/// matches longer extensions like "a.ptpx".
	/// </summary>
	internal static object GetFilesInDirectory(object path, object searchPattern, SearchOption searchOption)
	{
		return Directory.GetFiles((string)path, (string)searchPattern, searchOption);
	}

	/// <summary>
	/// Name is only the last path segment with its extension, not the full path.
	/// </summary>
	internal static object GetFileSystemName(object info)
	{
		return ((FileSystemInfo)info).Name;
	}

	internal static object GetPartAnnotations(object part)
	{
		return ((BasePart)part).Annotations;
	}

	/// <summary>
	/// The note builder leads to its origin, style and text builders; values set through the
	/// bridges below take effect when it is committed.
	/// </summary>
	internal static object BuildDraftingNoteBuilder(object annotationManager, object draftingAid)
	{
		return ((NXOpen.Annotations.AnnotationManager)annotationManager).CreateDraftingNoteBuilder((NXOpen.Annotations.SimpleDraftingAid)draftingAid);
	}

	internal static void SetOriginAnchor(object originBuilder, NXOpen.Annotations.OriginBuilder.AlignmentPosition anchor)
	{
		((NXOpen.Annotations.OriginBuilder)originBuilder).Anchor = anchor;
	}

	internal static object GetDraftingNoteOrigin(object noteBuilder)
	{
		return ((NXOpen.Annotations.DraftingNoteBuilder)noteBuilder).Origin;
	}

	internal static object GetPartFonts(object part)
	{
		return ((BasePart)part).Fonts;
	}

	/// <summary>
	/// The returned int is the font's index in the part's font table, the form SetGeneralTextFont
	/// takes.
	/// </summary>
	internal static int AddFontToCollection(object fontCollection, object fontName, FontCollection.Type fontType)
	{
		return ((FontCollection)fontCollection).AddFont((string)fontName, fontType);
	}

	internal static object GetDraftingNoteStyle(object noteBuilder)
	{
		return ((NXOpen.Annotations.DraftingNoteBuilder)noteBuilder).Style;
	}

	internal static object GetLetteringStyle(object styleBuilder)
	{
		return ((NXOpen.Annotations.StyleBuilder)styleBuilder).LetteringStyle;
	}

	internal static void SetGeneralTextFont(object letteringStyle, int font)
	{
		((NXOpen.Annotations.LetteringStyleBuilder)letteringStyle).GeneralTextFont = font;
	}

	internal static object GetPartColors(object part)
	{
		return ((BasePart)part).Colors;
	}

	internal static void SetLetteringAngle(object letteringStyle, double angle)
	{
		((NXOpen.Annotations.LetteringStyleBuilder)letteringStyle).Angle = angle;
	}

	internal static void SetGeneralTextSize(object letteringStyle, double size)
	{
		((NXOpen.Annotations.LetteringStyleBuilder)letteringStyle).GeneralTextSize = size;
	}

	internal static void SetGeneralTextAspectRatio(object letteringStyle, double aspectRatio)
	{
		((NXOpen.Annotations.LetteringStyleBuilder)letteringStyle).GeneralTextAspectRatio = aspectRatio;
	}

	internal static void SetGeneralTextCharSpaceFactor(object letteringStyle, double factor)
	{
		((NXOpen.Annotations.LetteringStyleBuilder)letteringStyle).GeneralTextCharSpaceFactor = factor;
	}

	internal static void SetSelectedDisplayableValue(object selection, object displayableObject, object view, Point3d point)
	{
		((SelectDisplayableObject)selection).SetValue((DisplayableObject)displayableObject, (NXOpen.View)view, point);
	}

	internal static object GetDraftingNoteText(object noteBuilder)
	{
		return ((NXOpen.Annotations.DraftingNoteBuilder)noteBuilder).Text;
	}

	internal static void SetSymbolTextLines(object textBuilder, object lines)
	{
		((NXOpen.Annotations.TextWithSymbolsBuilder)textBuilder).SetText((string[])lines);
	}

	internal static object GetOriginPlane(object originBuilder)
	{
		return ((NXOpen.Annotations.OriginBuilder)originBuilder).Plane;
	}

	internal static void SetPlaneMethod(object planeBuilder, NXOpen.Annotations.PlaneBuilder.PlaneMethodType planeMethod)
	{
		((NXOpen.Annotations.PlaneBuilder)planeBuilder).PlaneMethod = planeMethod;
	}

	internal static void SetOriginInferRelative(object originBuilder, bool inferRelative)
	{
		((NXOpen.Annotations.OriginBuilder)originBuilder).SetInferRelativeToGeometry(inferRelative);
	}

	/// <summary>
	/// Colors can be found by numeric id or by name; the result is cast to NXColor in
	/// SetGeneralTextColor.
	/// </summary>
	internal static object FindColorById(object colorManager, int colorId)
	{
		return ((ColorManager)colorManager).Find(colorId);
	}

	internal static void SetGeneralTextColor(object letteringStyle, object color)
	{
		((NXOpen.Annotations.LetteringStyleBuilder)letteringStyle).GeneralTextColor = (NXColor)color;
	}

	internal static object GetEditControlsTextBlock(object textBuilder)
	{
		return ((NXOpen.Annotations.TextWithEditControlsBuilder)textBuilder).TextBlock;
	}

	internal static object FindColorByName(object colorManager, object colorName)
	{
		return ((ColorManager)colorManager).Find((string)colorName);
	}

	internal static object GetOriginPoint(object originBuilder)
	{
		return ((NXOpen.Annotations.OriginBuilder)originBuilder).Origin;
	}

	/// <summary>
	/// The base view builder leads to its style, model view selection and secondary components; the
	/// drafting bridges below set each part and then rely on a commit.
	/// </summary>
	internal static object BuildBaseViewBuilder(object viewCollection, object baseView)
	{
		return ((NXOpen.Drawings.DraftingViewCollection)viewCollection).CreateBaseViewBuilder((NXOpen.Drawings.BaseView)baseView);
	}

	internal static void SetViewPlacementAssociative(object placementBuilder, bool associative)
	{
		((NXOpen.Drawings.ViewPlacementBuilder)placementBuilder).Associative = associative;
	}

	internal static object GetPartModelingViews(object part)
	{
		return ((BasePart)part).ModelingViews;
	}

	internal static object FindModelingViewByName(object modelingViews, object viewName)
	{
		return ((ModelingViewCollection)modelingViews).FindObject((string)viewName);
	}

	/// <summary>
	/// The modeling view is usually found by name through FindModelingViewByName before being set
	/// here.
	/// </summary>
	internal static void SetSelectedModelView(object selectBuilder, object modelingView)
	{
		((NXOpen.Drawings.SelectModelViewBuilder)selectBuilder).SelectedView = (ModelingView)modelingView;
	}

	internal static object GetSecondaryComponents2(object baseViewBuilder)
	{
		return ((NXOpen.Drawings.BaseViewBuilder)baseViewBuilder).SecondaryComponents;
	}

	internal static void SetDraftingComponentType(object selectionBuilder, NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry objectType)
	{
		((NXOpen.Drawings.DraftingComponentSelectionBuilder)selectionBuilder).ObjectType = objectType;
	}

	internal static object GetViewStyleBase(object viewStyle)
	{
		return ((NXOpen.Drawings.ViewStyleBuilder)viewStyle).ViewStyleBase;
	}

	internal static void SetViewStyleBasePart(object viewStyleBase, object part)
	{
		((NXOpen.Drawings.ViewStyleBaseBuilder)viewStyleBase).Part = (Part)part;
	}

	internal static object GetBaseViewStyle(object baseViewBuilder)
	{
		return ((NXOpen.Drawings.BaseViewBuilder)baseViewBuilder).Style;
	}

	internal static void SetInheritArrangementFromParent(object arrangementsBuilder, bool inherit)
	{
		((NXOpen.Assemblies.ArrangementsBuilder)arrangementsBuilder).InheritArrangementFromParent = inherit;
	}

	internal static object GetViewStyleOrientation(object viewStyle)
	{
		return ((NXOpen.Drawings.ViewStyleBuilder)viewStyle).ViewStyleOrientation;
	}

	internal static object GetOrientationOvt(object orientationBuilder)
	{
		return ((NXOpen.Drawings.ViewStyleOrientationBuilder)orientationBuilder).Ovt;
	}

	/// <summary>
	/// The direction is usually created with BuildDirection and sets the view's X orientation.
	/// </summary>
	internal static void SetOvtXDirection(object ovtBuilder, object direction)
	{
		((NXOpen.Drawings.OvtBuilder)ovtBuilder).XDirection = (Direction)direction;
	}

	internal static object GetSelectModelView(object baseViewBuilder)
	{
		return ((NXOpen.Drawings.BaseViewBuilder)baseViewBuilder).SelectModelView;
	}

	internal static object GetViewStyleArrangement(object viewStyleBase)
	{
		return ((NXOpen.Drawings.ViewStyleBaseBuilder)viewStyleBase).Arrangement;
	}

	internal static void SetVisibleLinesWidth(object visibleLines, NXOpen.Preferences.Width width)
	{
		((NXOpen.Drawings.ViewStyleVisibleLinesBuilder)visibleLines).VisibleWidth = width;
	}

	internal static void SetHiddenLinesEnabled(object hiddenLines, bool enabled)
	{
		((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).HiddenLine = enabled;
	}

	internal static object GetViewStyleHiddenLines(object viewStyle)
	{
		return ((NXOpen.Drawings.ViewStyleBuilder)viewStyle).ViewStyleHiddenLines;
	}

	internal static void SetHiddenLinesWidth(object hiddenLines, NXOpen.Preferences.Width width)
	{
		((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).Width = width;
	}

	internal static object GetViewStyleSmoothEdges(object viewStyle)
	{
		return ((NXOpen.Drawings.ViewStyleBuilder)viewStyle).ViewStyleSmoothEdges;
	}

	internal static void SetSmoothEdgesWidth(object smoothEdges, NXOpen.Preferences.Width width)
	{
		((NXOpen.Drawings.ViewStyleSmoothEdgesBuilder)smoothEdges).Width = width;
	}

	internal static void SetHiddenLinesFont(object hiddenLines, NXOpen.Preferences.Font font)
	{
		((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).Font = font;
	}

	internal static void SetHiddenLinesSelfHidden(object hiddenLines, bool selfHidden)
	{
		((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).SelfHidden = selfHidden;
	}

	internal static object GetPartDirections(object part)
	{
		return ((BasePart)part).Directions;
	}

	/// <summary>
	/// CreateDirection builds a direction from an origin point and a vector; updateOption sets how
	/// the direction updates when the model changes.
	/// </summary>
	internal static object BuildDirection(object directions, Point3d origin, Vector3d vector, SmartObject.UpdateOption updateOption)
	{
		return ((DirectionCollection)directions).CreateDirection(origin, vector, updateOption);
	}
}
