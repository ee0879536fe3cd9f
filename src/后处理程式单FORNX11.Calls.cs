/*
 * Gives the rest of the partial class object-typed entry points to NX Open CAM, drafting,
 * annotation and BlockStyler calls and to .NET string, regex, file, stream and web calls. Callers
 * pass and receive plain object values, and most wrappers cast each argument to one concrete type
 * before forwarding, so a wrong type throws InvalidCastException and a null argument fails at the
 * member access. The CAM wrappers pair up: a Create...For method builds a builder from a group or
 * operation collection, getters read inheritable values from it, and CommitBuilder or
 * DestroyBuilder ends it. Tool paths are read by taking the first path event, asking each event's
 * type, and stepping along with GetNextPathEvent. AskBodyMax alone uses instance state, reading
 * the work part's bodies and the UF session to bound them in a chosen coordinate system.
 */
using System;
using System.Collections.Generic;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// List.ToArray returns a new array, so changes made to the list afterwards do not show up in
    /// the returned array; the cast requires a List of OrientGeometry exactly.
    /// </summary>
    internal static object OrientGeometryListToArray(object list) => ((List<NXOpen.CAM.OrientGeometry>)list).ToArray();

    /// <summary>
    /// Regex.Match never returns null: when nothing matches, the Match it returns has Success
    /// false, so check that with GroupSucceeded before reading groups or values.
    /// </summary>
    internal static object RegexMatch(object regex, object input) => ((System.Text.RegularExpressions.Regex)regex).Match((string)input);

    /// <summary>
    /// Takes a Group, so it also accepts the Match that RegexMatch returns, since Match derives
    /// from Group; an unmatched group has Success false and an empty Value.
    /// </summary>
    internal static bool GroupSucceeded(object group) => ((System.Text.RegularExpressions.Group)group).Success;

    /// <summary>
    /// Looking up a name the pattern does not define does not throw; the collection hands back a
    /// group whose Success is false, so GroupSucceeded is the way to tell a missing group from a
    /// matched one.
    /// </summary>
    internal static object GetGroupByName(object groups, object name) => ((System.Text.RegularExpressions.GroupCollection)groups)[(string)name];

    /// <summary>
    /// Group and Match both derive from Capture, so this reads the matched text of either; a group
    /// that did not take part in the match yields an empty string here.
    /// </summary>
    internal static object GetCaptureValue(object capture) => ((System.Text.RegularExpressions.Capture)capture).Value;

    /// <summary>
    /// Differs from ParseInt only on null: Convert.ToInt32 turns a null string into 0, while
    /// int.Parse throws; both throw FormatException on text such as "12a" and OverflowException
    /// beyond the int range, for example on "2147483648".
    /// </summary>
    internal static int ConvertStringToInt32(object text)
    {
        return Convert.ToInt32((string)text);
    }

    /// <summary>
    /// Bytes produced with this encoding can only hold the 128 ASCII characters; any other
    /// character, such as a CJK character in a part or tool name, is written as a single '?' byte
    /// by the default replacement fallback.
    /// </summary>
    internal static object GetAsciiEncoding()
    {
        return System.Text.Encoding.ASCII;
    }

    /// <summary>
    /// The collection includes group 0, the whole match, followed by the numbered and named groups
    /// of the pattern.
    /// </summary>
    internal static object GetMatchGroups(object match) => ((System.Text.RegularExpressions.Match)match).Groups;

    /// <summary>
    /// The group collection taken from the setup is the object every Create...BuilderFor tool and
    /// geometry method below expects as its first argument.
    /// </summary>
    internal static object GetCamGroupCollection(object setup) => ((NXOpen.CAM.CAMSetup)setup).CAMGroupCollection;

    /// <summary>
    /// The fixture offset value comes back as an inheritable int builder, which
    /// GetInheritableIntValue and SetInheritableIntValue then read or write.
    /// </summary>
    internal static object GetFixtureOffsetBuilder(object builder) => ((NXOpen.CAM.OrientGeomBuilder)builder).FixtureOffsetBuilder;

    internal static int GetInheritableIntValue(object builder) => ((NXOpen.CAM.InheritableIntBuilder)builder).Value;

    /// <summary>
    /// Setting the value only changes the builder; the change reaches the CAM object through
    /// CommitBuilder, and DestroyBuilder must still be called to release the builder afterwards.
    /// </summary>
    internal static void SetInheritableIntValue(object builder, int value) => ((NXOpen.CAM.InheritableIntBuilder)builder).Value = value;

    /// <summary>
    /// NX builders keep their resources until Destroy is called, so each builder made by a
    /// Create... wrapper here needs one call to this, including after CommitBuilder.
    /// </summary>
    internal static void DestroyBuilder(object builder) => ((NXOpen.Builder)builder).Destroy();

    /// <summary>
    /// Parses with the current culture and throws ArgumentNullException on null, FormatException on
    /// non-numeric text and OverflowException outside the int range; ConvertStringToInt32 is the
    /// variant that maps null to 0.
    /// </summary>
    internal static int ParseInt(object text)
    {
        return int.Parse((string)text);
    }

    /// <summary>
    /// The camObject argument is the orient geometry group to edit; the builder returned is the
    /// OrientGeomBuilder that GetFixtureOffsetBuilder and GetMcs read from.
    /// </summary>
    internal static object CreateMillOrientGeomBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateMillOrientGeomBuilder((NXOpen.CAM.CAMObject)camObject);

    /// <summary>
    /// Commit writes the builder's settings into the CAM object and returns the committed object;
    /// it does not release the builder, so DestroyBuilder still follows it.
    /// </summary>
    internal static object CommitBuilder(object builder) => ((NXOpen.Builder)builder).Commit();

    /// <summary>
    /// Tool number, adjust register and cutcom register each come back as inheritable int builders,
    /// read with GetInheritableIntValue; the last two need a milling tool builder, so passing
    /// another builder type throws on the cast.
    /// </summary>
    internal static object GetToolNumberBuilder(object builder) => ((NXOpen.CAM.ToolBuilder)builder).TlNumberBuilder;

    internal static object GetToolAdjustRegisterBuilder(object builder) => ((NXOpen.CAM.MillingToolBuilder)builder).TlAdjRegBuilder;

    internal static object GetToolCutcomRegisterBuilder(object builder) => ((NXOpen.CAM.MillingToolBuilder)builder).TlCutcomRegBuilder;

    /// <summary>
    /// Each drill and mill tool creator below takes the same group collection and tool object and
    /// differs only in the builder type it opens; the tool's kind decides which one fits, and a
    /// mismatched one may fail inside NX.
    /// </summary>
    internal static object CreateDrillStandardToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillStdToolBuilder((NXOpen.CAM.CAMObject)camObject);

    /// <summary>
    /// Reads the value held by an inheritable double builder, such as the tool diameter builder
    /// returned by GetToolDiameterBuilder.
    /// </summary>
    internal static double GetInheritableDoubleValue(object builder) => ((NXOpen.CAM.InheritableDoubleBuilder)builder).Value;

    internal static object CreateDrillBoreToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillBoreToolBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object GetToolDiameterBuilder(object builder) => ((NXOpen.CAM.MillingToolBuilder)builder).TlDiameterBuilder;

    internal static object CreateDrillReamerToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillReamerToolBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateDrillTapToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillTapToolBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateDrillCtskToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillCtskToolBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateDrillChamferBoringBarToolFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillChamferBoringBarTool((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateDrillCenterBellToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateDrillCenterBellToolBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateMillFormToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateMillFormToolBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateTToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateTToolBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateBarrelToolBuilderFor(object groups, object camObject) => ((NXOpen.CAM.NCGroupCollection)groups).CreateBarrelToolBuilder((NXOpen.CAM.CAMObject)camObject);

    /// <summary>
    /// string.Concat treats a null piece as an empty string, so ("T", null, "-", "D") gives "T-D"
    /// rather than throwing.
    /// </summary>
    internal static object ConcatFourStrings(object first, object second, object third, object fourth)
    {
        return string.Concat((string)first, (string)second, (string)third, (string)fourth);
    }

    /// <summary>
    /// The operation collection is the first argument of every Create...BuilderFor operation method
    /// that follows, which cast it to OperationCollection.
    /// </summary>
    internal static object GetCamOperationCollection(object setup) => ((NXOpen.CAM.CAMSetup)setup).CAMOperationCollection;

    /// <summary>
    /// Each operation builder creator below opens a builder for one operation type on the operation
    /// passed in; its read results come from the matching getters, and DestroyBuilder ends it.
    /// </summary>
    internal static object CreatePlanarMillingBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreatePlanarMillingBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateCavityMillingBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateCavityMillingBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateFaceMillingBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateFaceMillingBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateZlevelMillingBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateZlevelMillingBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateVazlMillingBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateVazlMillingBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateSurfaceContourBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateSurfaceContourBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreatePlungeMillingBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreatePlungeMillingBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateMillUserDefinedBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateMillUserDefinedBuilder((NXOpen.CAM.CAMObject)camObject);

    internal static object CreateCylinderMillingBuilderFor(object operations, object camObject) => ((NXOpen.CAM.OperationCollection)operations).CreateCylinderMillingBuilder((NXOpen.CAM.CAMObject)camObject);

    /// <summary>
    /// Hole machining feature geometry leads through GetGeometryList and GetGeometrySetContents to
    /// feature sets, whose features GetFeatureFromSet returns for attribute reads.
    /// </summary>
    internal static object GetHoleFeatureGeometry(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).GetFeatureGeometry();

    internal static object GetGeometryList(object geometry) => ((NXOpen.CAM.Geometry)geometry).GeometryList;

    /// <summary>
    /// The title selects which numeric attribute of the recognised feature is read; the value comes
    /// back as a double whatever the attribute holds in NX.
    /// </summary>
    internal static double GetFeatureAttributeDouble(object feature, object title) => ((NXOpen.CAM.FBM.Feature)feature).GetAttributeDoubleValue((string)title);

    internal static object GetGeometrySetContents(object list) => ((NXOpen.CAM.GeometrySetList)list).GetContents();

    internal static object GetHoleCuttingParameters(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).CuttingParameters;

    /// <summary>
    /// Reads the distance stored on a vertical position object of the hole cutting parameters.
    /// </summary>
    internal static double GetVerticalDistance(object position) => ((NXOpen.CAM.VerticalPosition)position).Distance;

    internal static object GetFeatureFromSet(object featureSet) => ((NXOpen.CAM.FBM.FeatureSet)featureSet).GetFeature();

    /// <summary>
    /// The Param object of the UF session gives the older UF-level parameter calls; it is taken
    /// from the session passed in each time.
    /// </summary>
    internal static object GetUfParam(object ufSession) => ((NXOpen.UF.UFSession)ufSession).Param;

    internal static object GetMcs(object builder) => ((NXOpen.CAM.OrientGeomBuilder)builder).Mcs;

    /// <summary>
    /// Tells whether the CAM object has a generated path; reading the path with GetCamObjectPath is
    /// only meaningful when this is true.
    /// </summary>
    internal static bool CheckPathExists(object camObject) => ((NXOpen.CAM.CAMObject)camObject).AskPathExists();

    /// <summary>
    /// The returned path is what GetPathFirstEvent and the motion getters below work on.
    /// </summary>
    internal static object GetCamObjectPath(object camObject) => ((NXOpen.CAM.CAMObject)camObject).GetPath();

    internal static object GetObjectNotes(object objectNotes) => ((NXOpen.CAM.ObjectNotes)objectNotes).Notes;

    internal static object GetNotesText(object notes) => ((NXOpen.CAM.Notes)notes).GetText();

    /// <summary>
    /// Starting point for a walk over path events: take this event, then move on with
    /// GetNextPathEvent.
    /// </summary>
    internal static object GetPathFirstEvent(object path) => ((NXOpen.CAM.Path)path).GetFirstEvent();

    /// <summary>
    /// The event type decides which of GetPathLinearMotion, GetPathCircularMotion and
    /// GetPathHelixMotion matches the event; calling a getter for another kind of motion is not
    /// what the type reports.
    /// </summary>
    internal static NXOpen.CAM.CamPathToolpathEventType GetPathToolpathEventType(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetToolpathEventType((NXOpen.CAM.PathEvent)pathEvent);

    internal static object GetPathLinearMotion(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetLinearMotion((NXOpen.CAM.PathEvent)pathEvent);

    /// <summary>
    /// Point3d is a struct, so the end point comes back as a value copy that callers may change
    /// freely.
    /// </summary>
    internal static NXOpen.Point3d GetLinearMotionEndPoint(object motion) => ((NXOpen.CAM.PathLinearMotion)motion).EndPoint;

    internal static object GetPathCircularMotion(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetCircularMotion((NXOpen.CAM.PathEvent)pathEvent);

    internal static object GetPathHelixMotion(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetHelixMotion((NXOpen.CAM.PathEvent)pathEvent);

    /// <summary>
    /// Writes the cutter location source for the given objects to fileName using the named format
    /// and the chosen output units; the objects must arrive as a CAMObject array, not a list.
    /// </summary>
    internal static void WriteCutterLocationFile(object setup, object camObjects, object format, object fileName, NXOpen.CAM.CAMSetup.OutputUnits units) => ((NXOpen.CAM.CAMSetup)setup).OutputClsf((NXOpen.CAM.CAMObject[])camObjects, (string)format, (string)fileName, units);

    /// <summary>
    /// Advances the event walk started by GetPathFirstEvent; the event passed in is not changed.
    /// </summary>
    internal static object GetNextPathEvent(object pathEvent) => ((NXOpen.CAM.PathEvent)pathEvent).GetNext();

    internal static object GetHoleFeedsBuilder(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).FeedsBuilder;

    internal static object GetFeedCutBuilder(object feeds) => ((NXOpen.CAM.FeedsBuilder)feeds).FeedCutBuilder;

    internal static object GetSpindleRpmBuilder(object feeds) => ((NXOpen.CAM.FeedsBuilder)feeds).SpindleRpmBuilder;

    /// <summary>
    /// The cycle table hangs off a parameter builder; GetAxialStepover and
    /// GetStepoverDistanceBuilder then lead from a cycle to its stepover distance builder.
    /// </summary>
    internal static object GetCycleTable(object builder) => ((NXOpen.CAM.ParamBuilder)builder).CycleTable;

    internal static object GetAxialStepover(object cycle) => ((NXOpen.CAM.Cycle)cycle).AxialStepover;

    internal static object GetStepoverDistanceBuilder(object stepover) => ((NXOpen.CAM.StepoverBuilder)stepover).DistanceBuilder;

    /// <summary>
    /// string.Contains compares ordinally and case-sensitively, so "T10" does not contain "t1"; a
    /// null value throws ArgumentNullException.
    /// </summary>
    internal static bool StringContains(object text, object value) => ((string)text).Contains((string)value);

    /// <summary>
    /// Requires a List of string exactly; any other collection type fails the cast.
    /// </summary>
    internal static int GetStringListCount(object list) => ((List<string>)list).Count;

    /// <summary>
    /// Math.Abs on a double never overflows; NaN stays NaN and negative zero becomes positive zero.
    /// </summary>
    internal static double AbsoluteValue(double value)
    {
        return Math.Abs(value);
    }

    /// <summary>
    /// Returns the number held by an inheritable feed builder, such as the feed cut builder of a
    /// FeedsBuilder.
    /// </summary>
    internal static double GetInheritableFeedValue(object builder) => ((NXOpen.CAM.InheritableFeedBuilder)builder).Value;

    internal static object GetPartStock(object cutParameters) => ((NXOpen.CAM.CutParameters)cutParameters).PartStock;

    internal static object GetHoleNonCuttingBuilder(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).NonCuttingBuilder;

    internal static NXOpen.CAM.NcmHoleMachining.CutcomTypes GetHoleCutcomType(object holeMachining) => ((NXOpen.CAM.NcmHoleMachining)holeMachining).CutcomType;

    /// <summary>
    /// Builds one feeds builder covering all the given objects; they must be passed as a CAMObject
    /// array, and GetObjectsFeedsBuilder then reaches its inner FeedsBuilder.
    /// </summary>
    internal static object CreateFeedsBuilderFor(object setup, object camObjects) => ((NXOpen.CAM.CAMSetup)setup).CreateFeedsBuilder((NXOpen.CAM.CAMObject[])camObjects);

    internal static object GetObjectsFeedsBuilder(object builder) => ((NXOpen.CAM.ObjectsFeedsBuilder)builder).FeedsBuilder;

    internal static NXOpen.CAM.NcmPlanarBuilder.CutcomTypes GetPlanarCutcomType(object builder) => ((NXOpen.CAM.NcmPlanarBuilder)builder).CutcomType;

    internal static object GetMillCutParameters(object builder) => ((NXOpen.CAM.MillOperationBuilder)builder).CutParameters;

    internal static object GetMillFloorStock(object cutParameters) => ((NXOpen.CAM.MillCutParameters)cutParameters).FloorStock;

    internal static object GetFaceWallGeometry(object builder) => ((NXOpen.CAM.FaceMillingBuilder)builder).WallGeometry;

    /// <summary>
    /// Returns the geometry set stored at that index of the list; GetGeometrySetCollector and
    /// GetCollectorObjects then lead to the selected objects.
    /// </summary>
    internal static object FindGeometrySetItem(object list, int index) => ((NXOpen.CAM.GeometrySetList)list).FindItem(index);

    internal static object GetGeometrySetCollector(object geometrySet) => ((NXOpen.CAM.GeometrySet)geometrySet).ScCollector;

    internal static object GetCollectorObjects(object collector) => ((NXOpen.ScCollector)collector).GetObjects();

    internal static object GetMillWallStock(object cutParameters) => ((NXOpen.CAM.MillCutParameters)cutParameters).WallStock;

    internal static object GetMillFeedsBuilder(object builder) => ((NXOpen.CAM.MillOperationBuilder)builder).FeedsBuilder;

    internal static object GetPlanarNonCuttingBuilder(object builder) => ((NXOpen.CAM.PlanarOperationBuilder)builder).NonCuttingBuilder;

    /// <summary>
    /// Asks the CAM setup for the material assigned to the part.
    /// </summary>
    internal static object ReadPartMaterial(object setup) => ((NXOpen.CAM.CAMSetup)setup).GetPartMaterial();

    /// <summary>
    /// By the IEnumerator contract Current is undefined until AdvanceEnumerator has returned true
    /// once, and again after it has returned false.
    /// </summary>
    internal static object GetEnumeratorCurrent(object enumerator) => ((System.Collections.IEnumerator)enumerator).Current;

    /// <summary>
    /// Returns false when the sequence is exhausted; after that, Current must not be read.
    /// </summary>
    internal static bool AdvanceEnumerator(object enumerator) => ((System.Collections.IEnumerator)enumerator).MoveNext();

    /// <summary>
    /// Used for any IDisposable, such as a web response, a stream or a reader; the object should
    /// not be used after this call.
    /// </summary>
    internal static void DisposeResource(object resource) => ((IDisposable)resource).Dispose();

    /// <summary>
    /// Parses with the current culture, so under a culture whose decimal mark is a comma, "1.5"
    /// reads the dot as a group separator and gives 15; null throws ArgumentNullException.
    /// </summary>
    internal static double ParseDouble(object text)
    {
        return double.Parse((string)text);
    }

    /// <summary>
    /// The returned collection is filled lazily as it is enumerated; an empty collection, not null,
    /// means no match.
    /// </summary>
    internal static object RegexMatches(object regex, object input) => ((System.Text.RegularExpressions.Regex)regex).Matches((string)input);

    /// <summary>
    /// Returns the tool path time NX computes for the operation.
    /// </summary>
    internal static double GetOperationToolpathTime(object operation) => ((NXOpen.CAM.Operation)operation).GetToolpathTime();

    /// <summary>
    /// A null newValue removes every occurrence of oldValue, while an empty oldValue throws
    /// ArgumentException; the match is ordinal and case-sensitive.
    /// </summary>
    internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);

    internal static object CreateObjectNotesFor(object setup, object camObject) => ((NXOpen.CAM.CAMSetup)setup).CreateObjectNotes((NXOpen.CAM.CAMObject)camObject);

    /// <summary>
    /// For "C:\parts\a.b.prt" this gives "a.b": only the text after the last dot counts as the
    /// extension.
    /// </summary>
    internal static object GetFileBaseName(object path)
    {
        return System.IO.Path.GetFileNameWithoutExtension((string)path);
    }

    /// <summary>
    /// The extension keeps its leading dot, so "C:\parts\a.prt" gives ".prt"; a name with no dot
    /// gives an empty string.
    /// </summary>
    internal static object GetFileExtension(object path)
    {
        return System.IO.Path.GetExtension((string)path);
    }

    /// <summary>
    /// The replacement is not taken literally: "$1" or "${name}" insert captured groups, so a
    /// literal dollar sign must be written as "$$"; an invalid pattern throws ArgumentException.
    /// </summary>
    internal static object RegexReplaceText(object input, object pattern, object replacement)
    {
        return System.Text.RegularExpressions.Regex.Replace((string)input, (string)pattern, (string)replacement);
    }

    /// <summary>
    /// With the ASCII encoding from GetAsciiEncoding each non-ASCII character becomes one '?' byte;
    /// the array length is what WriteBytesToStream needs as its count.
    /// </summary>
    internal static object EncodeTextToBytes(object encoding, object text) => ((System.Text.Encoding)encoding).GetBytes((string)text);

    /// <summary>
    /// Close also disposes the stream; any later write to it throws ObjectDisposedException.
    /// </summary>
    internal static void CloseStream(object stream) => ((System.IO.Stream)stream).Close();

    /// <summary>
    /// The pattern is compiled or taken from the static regex cache on each call; an invalid
    /// pattern throws ArgumentException.
    /// </summary>
    internal static bool RegexIsMatch(object input, object pattern)
    {
        return System.Text.RegularExpressions.Regex.IsMatch((string)input, (string)pattern);
    }

    /// <summary>
    /// Writes count bytes starting at offset of the buffer; offset plus count beyond the array
    /// length throws ArgumentException.
    /// </summary>
    internal static void WriteBytesToStream(object stream, object buffer, int offset, int count) => ((System.IO.Stream)stream).Write((byte[])buffer, offset, count);

    /// <summary>
    /// WriteLine appends the writer's NewLine after the text; a null line writes only the line
    /// break.
    /// </summary>
    internal static void WriteTextLine(object writer, object line) => ((System.IO.TextWriter)writer).WriteLine((string)line);

    /// <summary>
    /// Closing also disposes the reader, so ReadLineFrom must not be called on it afterwards.
    /// </summary>
    internal static void CloseTextReader(object reader) => ((System.IO.TextReader)reader).Close();

    /// <summary>
    /// Only one argument is passed, so the format may use {0} alone; "{1}" or unbalanced braces
    /// throw FormatException.
    /// </summary>
    internal static object FormatText(object format, object argument)
    {
        return string.Format((string)format, argument);
    }

    /// <summary>
    /// For a StreamWriter, closing flushes text still buffered; text written without a close or
    /// dispose may never reach the file.
    /// </summary>
    internal static void CloseTextWriter(object writer) => ((System.IO.TextWriter)writer).Close();

    /// <summary>
    /// For "C:\parts\a.prt" this gives "C:\parts"; a root such as "C:\" gives null, which callers
    /// then pass on to other string wrappers.
    /// </summary>
    internal static object GetDirectoryPath(object path)
    {
        return System.IO.Path.GetDirectoryName((string)path);
    }

    /// <summary>
    /// The uri must already be a System.Uri; a string cast to Uri fails the cast.
    /// </summary>
    internal static object CreateDefaultWebRequest(object uri)
    {
        return System.Net.WebRequest.CreateDefault((Uri)uri);
    }

    /// <summary>
    /// The method string is sent as given, for example "GET" or "POST".
    /// </summary>
    internal static void SetWebRequestMethod(object request, object method) => ((System.Net.WebRequest)request).Method = (string)method;

    /// <summary>
    /// The timeout is in milliseconds; when it passes, GetWebResponse throws WebException.
    /// </summary>
    internal static void SetWebRequestTimeout(object request, int timeout) => ((System.Net.WebRequest)request).Timeout = timeout;

    /// <summary>
    /// Throws WebException for failures such as a timeout or an error status; the response is
    /// IDisposable and can be released with DisposeResource.
    /// </summary>
    internal static object GetWebResponse(object request) => ((System.Net.WebRequest)request).GetResponse();

    /// <summary>
    /// Returns false rather than throwing for null, empty or invalid paths and for paths the
    /// process may not read.
    /// </summary>
    internal static bool FileExists(object path)
    {
        return System.IO.File.Exists((string)path);
    }

    /// <summary>
    /// Returns -1 when the value is absent; string.LastIndexOf with a string argument compares by
    /// the current culture, not ordinally.
    /// </summary>
    internal static int StringLastIndexOf(object text, object value) => ((string)text).LastIndexOf((string)value);

    /// <summary>
    /// With overwrite false an existing destination makes File.Copy throw IOException; with true
    /// the destination is replaced.
    /// </summary>
    internal static void CopyFileTo(object source, object destination, bool overwrite)
    {
        System.IO.File.Copy((string)source, (string)destination, overwrite);
    }

    /// <summary>
    /// Length counts UTF-16 code units, so a character outside the basic plane counts as two.
    /// </summary>
    internal static int GetStringLength(object text) => ((string)text).Length;

    /// <summary>
    /// Start plus length must lie within the string; a start of -1 taken from StringLastIndexOf on
    /// a miss throws ArgumentOutOfRangeException.
    /// </summary>
    internal static object GetSubstring(object text, int start, int length) => ((string)text).Substring(start, length);

    internal static object GetFileSystemName(object info) => ((System.IO.FileSystemInfo)info).Name;

    internal static object GetPartAnnotations(object part) => ((NXOpen.Part)part).Annotations;

    /// <summary>
    /// The note builder is created for the given drafting aid; the origin, style and text getters
    /// below all read from this builder.
    /// </summary>
    internal static object CreateDraftingNoteBuilderFor(object annotations, object draftingAid) => ((NXOpen.Annotations.AnnotationManager)annotations).CreateDraftingNoteBuilder((NXOpen.Annotations.SimpleDraftingAid)draftingAid);

    internal static object GetDraftingNoteOrigin(object builder) => ((NXOpen.Annotations.DraftingNoteBuilder)builder).Origin;

    /// <summary>
    /// The anchor sets which point of the note's text box is placed at the origin.
    /// </summary>
    internal static void SetOriginAnchor(object origin, NXOpen.Annotations.OriginBuilder.AlignmentPosition anchor) => ((NXOpen.Annotations.OriginBuilder)origin).Anchor = anchor;

    internal static object GetOriginPlane(object origin) => ((NXOpen.Annotations.OriginBuilder)origin).Plane;

    internal static void SetPlaneBuilderMethod(object plane, NXOpen.Annotations.PlaneBuilder.PlaneMethodType method) => ((NXOpen.Annotations.PlaneBuilder)plane).PlaneMethod = method;

    internal static void SetOriginInferRelative(object origin, bool infer) => ((NXOpen.Annotations.OriginBuilder)origin).SetInferRelativeToGeometry(infer);

    /// <summary>
    /// The int returned is the font's index in the part's font table, the kind of value
    /// SetLetteringGeneralTextFont takes.
    /// </summary>
    internal static int AddFontToCollection(object fonts, object fontName, NXOpen.FontCollection.Type fontType) => ((NXOpen.FontCollection)fonts).AddFont((string)fontName, fontType);

    internal static object GetDraftingNoteStyle(object builder) => ((NXOpen.Annotations.DraftingNoteBuilder)builder).Style;

    internal static object GetStyleLetteringStyle(object style) => ((NXOpen.Annotations.StyleBuilder)style).LetteringStyle;

    internal static object GetPartFonts(object part) => ((NXOpen.BasePart)part).Fonts;

    /// <summary>
    /// Expects a font index such as the one AddFontToCollection returns for the part's font
    /// collection.
    /// </summary>
    internal static void SetLetteringGeneralTextFont(object lettering, int font) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextFont = font;

    internal static object GetPartColors(object part) => ((NXOpen.BasePart)part).Colors;

    internal static void SetLetteringAngle(object lettering, double angle) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).Angle = angle;

    internal static void SetLetteringTextSize(object lettering, double size) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextSize = size;

    internal static void SetLetteringAspectRatio(object lettering, double ratio) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextAspectRatio = ratio;

    internal static void SetLetteringCharSpaceFactor(object lettering, double factor) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextCharSpaceFactor = factor;

    internal static object GetDraftingNoteText(object builder) => ((NXOpen.Annotations.DraftingNoteBuilder)builder).Text;

    /// <summary>
    /// The text block is the object whose lines SetTextLines replaces.
    /// </summary>
    internal static object GetTextBlock(object textBuilder) => ((NXOpen.Annotations.TextWithEditControlsBuilder)textBuilder).TextBlock;

    /// <summary>
    /// Each array element becomes one line of the note; the lines must be passed as a string array.
    /// </summary>
    internal static void SetTextLines(object textBlock, object lines) => ((NXOpen.Annotations.TextWithSymbolsBuilder)textBlock).SetText((string[])lines);

    /// <summary>
    /// Looks the color up by its number in the part's color table; the NXColor returned is what
    /// SetLetteringTextColor assigns.
    /// </summary>
    internal static object FindColorById(object colors, int id) => ((NXOpen.ColorManager)colors).Find(id);

    internal static void SetLetteringTextColor(object lettering, object color) => ((NXOpen.Annotations.LetteringStyleBuilder)lettering).GeneralTextColor = (NXOpen.NXColor)color;

    internal static object GetOriginPoint(object origin) => ((NXOpen.Annotations.OriginBuilder)origin).Origin;

    /// <summary>
    /// The point is where the selection is recorded in the view; Point3d is passed by value.
    /// </summary>
    internal static void SetDisplayableSelectionValue(object selection, object selected, object view, NXOpen.Point3d point) => ((NXOpen.SelectDisplayableObject)selection).SetValue((NXOpen.DisplayableObject)selected, (NXOpen.View)view, point);

    internal static void SetViewPlacementAssociative(object placement, bool associative) => ((NXOpen.Drawings.ViewPlacementBuilder)placement).Associative = associative;

    internal static object GetPartModelingViews(object part) => ((NXOpen.BasePart)part).ModelingViews;

    /// <summary>
    /// Finds the part's modeling view by its name; the result goes to SetSelectedModelView as the
    /// view the base view projects.
    /// </summary>
    internal static object FindModelingViewByName(object views, object name) => ((NXOpen.ModelingViewCollection)views).FindObject((string)name);

    internal static object GetBaseViewModelView(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).SelectModelView;

    /// <summary>
    /// Sets which modeling view the base view builder takes its orientation from.
    /// </summary>
    internal static void SetSelectedModelView(object selectBuilder, object view) => ((NXOpen.Drawings.SelectModelViewBuilder)selectBuilder).SelectedView = (NXOpen.ModelingView)view;

    internal static object GetBaseViewPlacement(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).Placement;

    internal static void SetDraftingComponentObjectType(object selection, NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry objectType) => ((NXOpen.Drawings.DraftingComponentSelectionBuilder)selection).ObjectType = objectType;

    internal static object GetBaseViewStyle(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).Style;

    internal static void SetViewStyleBasePart(object styleBase, object part) => ((NXOpen.Drawings.ViewStyleBaseBuilder)styleBase).Part = (NXOpen.Part)part;

    internal static object GetViewStyleBase(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleBase;

    internal static void SetViewStyleBasePartName(object styleBase, object partName) => ((NXOpen.Drawings.ViewStyleBaseBuilder)styleBase).PartName = (string)partName;

    internal static void SetArrangementsSelected(object arrangements, object arrangement) => ((NXOpen.Assemblies.ArrangementsBuilder)arrangements).SelectedArrangement = (NXOpen.Assemblies.Arrangement)arrangement;

    internal static object GetViewStyleArrangement(object styleBase) => ((NXOpen.Drawings.ViewStyleBaseBuilder)styleBase).Arrangement;

    internal static void SetArrangementInheritance(object arrangements, bool inherit) => ((NXOpen.Assemblies.ArrangementsBuilder)arrangements).InheritArrangementFromParent = inherit;

    internal static object GetViewStyleOrientation(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleOrientation;

    internal static object GetOrientationOvt(object orientation) => ((NXOpen.Drawings.ViewStyleOrientationBuilder)orientation).Ovt;

    /// <summary>
    /// The normal and X directions set the drawing view's orientation; both must be NX Direction
    /// objects, such as those from CreateDirectionFromVector.
    /// </summary>
    internal static void SetOvtNormalDirection(object ovt, object direction) => ((NXOpen.Drawings.OvtBuilder)ovt).NormalDirection = (NXOpen.Direction)direction;

    internal static void SetOvtXDirection(object ovt, object direction) => ((NXOpen.Drawings.OvtBuilder)ovt).XDirection = (NXOpen.Direction)direction;

    internal static object GetViewStyleGeneral(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleGeneral;

    internal static object GetViewStyleVisibleLines(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleVisibleLines;

    internal static void SetVisibleLinesWidth(object visibleLines, NXOpen.Preferences.Width width) => ((NXOpen.Drawings.ViewStyleVisibleLinesBuilder)visibleLines).VisibleWidth = width;

    internal static object GetViewStyleHiddenLines(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleHiddenLines;

    internal static void SetHiddenLinesVisible(object hiddenLines, bool visible) => ((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).HiddenLine = visible;

    internal static object GetViewStyleSmoothEdges(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleSmoothEdges;

    internal static void SetHiddenLinesFont(object hiddenLines, NXOpen.Preferences.Font font) => ((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).Font = font;

    internal static void SetHiddenLinesSelfHidden(object hiddenLines, bool selfHidden) => ((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)hiddenLines).SelfHidden = selfHidden;

    /// <summary>
    /// The update option sets how the new direction follows later model changes; origin and vector
    /// are passed by value.
    /// </summary>
    internal static object CreateDirectionFromVector(object directions, NXOpen.Point3d origin, NXOpen.Vector3d vector, NXOpen.SmartObject.UpdateOption updateOption) => ((NXOpen.DirectionCollection)directions).CreateDirection(origin, vector, updateOption);

    internal static object GetBaseViewScale(object builder) => ((NXOpen.Drawings.BaseViewBuilder)builder).Scale;

    /// <summary>
    /// Only the numerator of the view scale is set; the denominator keeps whatever the builder
    /// already holds.
    /// </summary>
    internal static void SetViewScaleNumerator(object scale, double numerator) => ((NXOpen.Drawings.ViewScaleBuilder)scale).Numerator = numerator;

    internal static object GetViewPlacement(object placement) => ((NXOpen.Drawings.ViewPlacementBuilder)placement).Placement;

    internal static object GetPartViews(object part) => ((NXOpen.BasePart)part).Views;

    internal static object GetWorkView(object views) => ((NXOpen.ViewCollection)views).WorkView;

    /// <summary>
    /// Records the selected object together with the view and point of the pick.
    /// </summary>
    internal static void SetSelectNXObjectValue(object selection, object selected, object view, NXOpen.Point3d point) => ((NXOpen.SelectNXObject)selection).SetValue((NXOpen.NXObject)selected, (NXOpen.View)view, point);

    internal static object GetPartDraftingViews(object part) => ((NXOpen.Part)part).DraftingViews;

    /// <summary>
    /// The projected view argument is the existing view to edit; the placement, parent and style
    /// getters below read from the returned builder.
    /// </summary>
    internal static object CreateProjectedViewBuilderFor(object draftingViews, object projectedView) => ((NXOpen.Drawings.DraftingViewCollection)draftingViews).CreateProjectedViewBuilder((NXOpen.Drawings.ProjectedView)projectedView);

    internal static object GetProjectedViewPlacement(object builder) => ((NXOpen.Drawings.ProjectedViewBuilder)builder).Placement;

    /// <summary>
    /// The alignment method, vector and option together decide how the projected view lines up with
    /// its parent view.
    /// </summary>
    internal static void SetPlacementAlignmentMethod(object placement, NXOpen.Drawings.ViewPlacementBuilder.Method method) => ((NXOpen.Drawings.ViewPlacementBuilder)placement).AlignmentMethod = method;

    internal static void SetPlacementAlignmentVector(object placement, object direction) => ((NXOpen.Drawings.ViewPlacementBuilder)placement).AlignmentVector = (NXOpen.Direction)direction;

    internal static void SetPlacementAlignmentOption(object placement, NXOpen.Drawings.ViewPlacementBuilder.Option option) => ((NXOpen.Drawings.ViewPlacementBuilder)placement).AlignmentOption = option;

    internal static object GetSecondaryComponents2(object builder) => ((NXOpen.Drawings.ProjectedViewBuilder)builder).SecondaryComponents;

    internal static object GetProjectedViewParent(object builder) => ((NXOpen.Drawings.ProjectedViewBuilder)builder).Parent;

    internal static object GetParentView(object parent) => ((NXOpen.Drawings.ParentViewBuilder)parent).View;

    /// <summary>
    /// Sets which drafting view the selection holds, such as the parent view of a projected view.
    /// </summary>
    internal static void SetSelectDraftingViewValue(object selection, object view) => ((NXOpen.Drawings.SelectDraftingView)selection).Value = (NXOpen.Drawings.DraftingView)view;

    internal static object GetProjectedViewStyle(object builder) => ((NXOpen.Drawings.ProjectedViewBuilder)builder).Style;

    internal static void SetGeneralCenterlines(object general, bool centerlines) => ((NXOpen.Drawings.ViewStyleGeneralBuilder)general).Centerlines = centerlines;

    internal static object GetViewStyleDetail(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleDetail;

    internal static void SetDetailOrient(object detail, bool orient) => ((NXOpen.Drawings.ViewStyleDetailBuilder)detail).Orient = orient;

    internal static object GetViewStylePerspective(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStylePerspective;

    internal static void SetPerspectiveViewOrigin(object perspective, NXOpen.Point3d origin) => ((NXOpen.Drawings.ViewStylePerspectiveBuilder)perspective).ViewOrigin = origin;

    internal static object GetViewStyleProjected(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleProjected;

    internal static void SetProjectedScaleEnabled(object projected, bool scale) => ((NXOpen.Drawings.ViewStyleProjectedBuilder)projected).Scale = scale;

    internal static void SetProjectedAlignEnabled(object projected, bool align) => ((NXOpen.Drawings.ViewStyleProjectedBuilder)projected).Align = align;

    internal static object GetViewStyleSectionConstraints(object style) => ((NXOpen.Drawings.ViewStyleBuilder)style).ViewStyleSectionConstraints;

    // The string-table lookup and the small proxies this class calls, written as its sibling
    // classes write theirs.
    internal static string LookupString(int id) => Resources2.StringTable.GetString(id);

    /// <summary>
    /// The single shared reference GetInstance hands out; its initializer is null, so GetInstance
    /// returns null until Instance is assigned.
    /// </summary>
    static 后处理程式单FORNX11 Instance = null;

    /// <summary>
    /// Returns the shared Instance field as it stands, without creating an object.
    /// </summary>
    internal static 后处理程式单FORNX11 GetInstance() => Instance;

    /// <summary>
    /// The message box belongs to the NX UI object passed in.
    /// </summary>
    internal static object GetMessageBox(object ui) => ((NXOpen.UI)ui).NXMessageBox;

    /// <summary>
    /// The int returned reports which button closed the dialog; the dialog type sets the icon and
    /// buttons shown.
    /// </summary>
    internal static int ShowMessageBox(object messageBox, object title, NXOpen.NXMessageBox.DialogType type, object message) => ((NXOpen.NXMessageBox)messageBox).Show((string)title, type, (string)message);

    internal static object GetTopBlock(object dialog) => ((NXOpen.BlockStyler.BlockDialog)dialog).TopBlock;

    /// <summary>
    /// Searches the composite block, such as the one from GetTopBlock, for the block with the given
    /// id.
    /// </summary>
    internal static object FindNamedBlock(object compositeBlock, object blockId) => ((NXOpen.BlockStyler.CompositeBlock)compositeBlock).FindBlock((string)blockId);

    internal static bool GetToggleValue(object toggle) => ((NXOpen.BlockStyler.Toggle)toggle).Value;

    internal static void SetBlockEnabled(object block, bool enabled) => ((NXOpen.BlockStyler.UIBlock)block).Enable = enabled;

    internal static bool IsBlockEnabled(object block) => ((NXOpen.BlockStyler.UIBlock)block).Enable;

    internal static void SetBlockShown(object block, bool value) => ((NXOpen.BlockStyler.UIBlock)block).Show = value;

    internal static object GetStringBlockValue(object block) => ((NXOpen.BlockStyler.StringBlock)block).Value;

    internal static void SetStringBlockValue(object block, object value) => ((NXOpen.BlockStyler.StringBlock)block).Value = (string)value;

    internal static int GetIntegerBlockValue(object block) => ((NXOpen.BlockStyler.IntegerBlock)block).Value;

    /// <summary>
    /// Returns the enumeration's current member as its string, so callers compare text rather than
    /// an index.
    /// </summary>
    internal static object GetEnumerationValue(object enumeration) => ((NXOpen.BlockStyler.Enumeration)enumeration).ValueAsString;

    internal static object GetListBoxItems(object listBox) => ((NXOpen.BlockStyler.ListBox)listBox).GetListItems();

    /// <summary>
    /// Returns the text of the item the user has selected in the list box.
    /// </summary>
    internal static object GetSelectedItemString(object listBox) => ((NXOpen.BlockStyler.ListBox)listBox).SelectedItemString;

    internal static object GetFolderPath(object folderSelection) => ((NXOpen.BlockStyler.FolderSelection)folderSelection).Path;

    internal static object GetObjectName(object nxObject) => ((NXOpen.NXObject)nxObject).Name;

    /// <summary>
    /// The Tag is the object's handle for UF calls such as the UF session's Obj and Modl routines.
    /// </summary>
    internal static NXOpen.Tag GetTag(object taggedObject) => ((NXOpen.TaggedObject)taggedObject).Tag;

    /// <summary>
    /// The == operator on strings compares ordinally and case-sensitively; two nulls are equal, and
    /// null never equals "".
    /// </summary>
    internal static bool AreStringsEqual(object first, object second) => (string)first == (string)second;

    internal static bool AreStringsNotEqual(object first, object second) => (string)first != (string)second;

    /// <summary>
    /// Whitespace-only text such as " " is neither null nor empty, so it returns false.
    /// </summary>
    internal static bool IsNullOrEmptyString(object text) => string.IsNullOrEmpty((string)text);

    /// <summary>
    /// Null pieces count as empty strings, so ("a", null) gives "a".
    /// </summary>
    internal static object ConcatStrings(object first, object second) => string.Concat((string)first, (string)second);

    internal static object ConcatThreeStrings(object first, object second, object third) => string.Concat((string)first, (string)second, (string)third);

    /// <summary>
    /// A null array throws ArgumentNullException, while null elements inside it count as empty
    /// strings.
    /// </summary>
    internal static object ConcatStringArray(object values) => string.Concat((string[])values);

    /// <summary>
    /// Returns a new array copied from the list; later list changes do not reach it.
    /// </summary>
    internal static object ToStringArray(object values) => ((List<string>)values).ToArray();

    internal static object ToNcGroupArray(object groups) => ((List<NXOpen.CAM.NCGroup>)groups).ToArray();

    internal static int GetCamObjectCount(object camObjects) => ((List<NXOpen.CAM.CAMObject>)camObjects).Count;

    /// <summary>
    /// Empties the caller's own list object, so every holder of that reference sees it emptied.
    /// </summary>
    internal static void ClearNcGroups(object list) => ((List<NXOpen.CAM.NCGroup>)list).Clear();

    /// <summary>
    /// The cast needs exactly a dictionary from NCGroup to NCGroup array; other key or value types
    /// fail it.
    /// </summary>
    internal static int GetDictionaryCount(object dictionary) => ((Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]>)dictionary).Count;

    /// <summary>
    /// Counts the keys, one per OrientGeometry; the number of operation groups in the lists is not
    /// summed.
    /// </summary>
    internal static int GetOrientGroupCount(object groups) => ((Dictionary<NXOpen.CAM.OrientGeometry, List<OperationGroup>>)groups).Count;

    internal static void ClearOrientGroups(object groups) => ((Dictionary<NXOpen.CAM.OrientGeometry, List<OperationGroup>>)groups).Clear();

    /// <summary>
    /// Returns null at the end of input, so a read loop stops on null rather than on an empty line.
    /// </summary>
    internal static object ReadLineFrom(object reader) => ((System.IO.TextReader)reader).ReadLine();

    /// <summary>
    /// The default encoding depends on the runtime and system settings, so text read with it may
    /// decode differently on another machine.
    /// </summary>
    internal static object GetDefaultEncoding() => System.Text.Encoding.Default;

    internal static bool DirectoryExists(object path) => System.IO.Directory.Exists((string)path);

    /// <summary>
    /// The full path is where the part is stored on disk.
    /// </summary>
    internal static object GetFullPath(object part) => ((NXOpen.BasePart)part).FullPath;

    /// <summary>
    /// Saving with close-after-save set closes the part, after which the part object should not be
    /// used; the save status is returned to the caller.
    /// </summary>
    internal static object SavePart(object part, NXOpen.BasePart.SaveComponents saveComponents, NXOpen.BasePart.CloseAfterSave closeAfterSave) => ((NXOpen.BasePart)part).Save(saveComponents, closeAfterSave);

    internal static object GetCamSetup(object part) => ((NXOpen.Part)part).CAMSetup;

    internal static void SetOutputBallCenter(object setup, bool outputBallCenter) => ((NXOpen.CAM.CAMSetup)setup).OutputBallCenter = outputBallCenter;

    /// <summary>
    /// Posts the given objects with the named machine post to outputFile, in the chosen units, with
    /// the warning and review tool settings; the objects must arrive as a CAMObject array.
    /// </summary>
    internal static void PostprocessWithSettings(object setup, object objects, object machineType, object outputFile, NXOpen.CAM.CAMSetup.OutputUnits units, NXOpen.CAM.CAMSetup.PostprocessSettingsOutputWarning outputWarning, NXOpen.CAM.CAMSetup.PostprocessSettingsReviewTool reviewTool) => ((NXOpen.CAM.CAMSetup)setup).PostprocessWithSetting((NXOpen.CAM.CAMObject[])objects, (string)machineType, (string)outputFile, units, outputWarning, reviewTool);

    /// <summary>
    /// The view chooses which navigator tree the parent is taken from, so the same operation can
    /// have different parents in different views.
    /// </summary>
    internal static object GetOperationParent(object operation, NXOpen.CAM.CAMSetup.View view) => ((NXOpen.CAM.Operation)operation).GetParent(view);

    /// <summary>
    /// Returns the parent group of an NC group, walking one level up the tree per call.
    /// </summary>
    internal static object GetNcGroupParent(object group) => ((NXOpen.CAM.NCGroup)group).GetParent();

    internal static object GetFeedsBuilder(object builder) => ((NXOpen.CAM.HoleMachiningBuilder)builder).FeedsBuilder;

    internal static object GetUfObj(object session) => ((NXOpen.UF.UFSession)session).Obj;

    internal static object GetFeatures(object part) => ((NXOpen.Part)part).Features;

    internal static object ToFeatureArray(object features) => ((NXOpen.Features.FeatureCollection)features).ToArray();

    internal static object GetFeatureType(object feature) => ((NXOpen.Features.Feature)feature).FeatureType;

    internal static object CreateDatumCsys(object features, object feature) => ((NXOpen.Features.FeatureCollection)features).CreateDatumCsysBuilder((NXOpen.Features.Feature)feature);

    internal static object GetCoordinateSystems(object part) => ((NXOpen.BasePart)part).CoordinateSystems;

    internal static object ToCoordinateSystemArray(object coordinateSystems) => ((NXOpen.CoordinateSystemCollection)coordinateSystems).ToArray();

    /// <summary>
    /// Tells whether the object is currently hidden by blanking; BlankObject hides it.
    /// </summary>
    internal static bool IsObjectBlanked(object displayable) => ((NXOpen.DisplayableObject)displayable).IsBlanked;

    internal static void BlankObject(object displayable) => ((NXOpen.DisplayableObject)displayable).Blank();

    /// <summary>
    /// The box of the work part's bodies in the coordinate system csys: min holds the lowest and
    /// max the highest X, Y, Z found.
    /// </summary>
    public void AskBodyMax(out double[] min, out double[] max, NXOpen.CartesianCoordinateSystem csys)
    {
        // Starting min at double.MaxValue and max at double.MinValue makes the first corner seen
        // replace both; with no bodies in the work part they stay that way, so min ends greater
        // than max.
        min = new double[] { double.MaxValue, double.MaxValue, double.MaxValue };
        max = new double[] { double.MinValue, double.MinValue, double.MinValue };
        // The matrix returned by Tan_MAT_ABS_To for csys is computed once and reused for every
        // corner of every body.
        double[] toCsys = Tan_MAT_ABS_To(csys);
        // All bodies of the work part are merged into one box, so solids and sheets alike widen
        // the result.
        foreach (NXOpen.Body body in workPart.Bodies)
        {
            double[] box = new double[6];
            // AskBoundingBox fills box as minimum X, Y, Z at 0 to 2 and maximum X, Y, Z at 3 to 5,
            // in absolute coordinates.
            ufSession.Modl.AskBoundingBox(body.Tag, box);
            // A box aligned with the absolute axes is not aligned with a rotated csys, so any of
            // its eight corners may turn out extreme there; each is transformed, and the result is
            // the box of those corners, which can be larger than the body's tightest box in csys.
            for (int k = 0; k < 8; k++)
            {
                // Bits of k choose min or max per axis: bit 0 for X, bit 1 for Y, bit 2 for Z; k =
                // 5, binary 101, takes box[3], box[1] and box[5], the max X, min Y, max Z corner,
                // before XFpoint applies toCsys.
                double[] p = XFpoint(new double[] { box[(k & 1) == 0 ? 0 : 3], box[(k & 2) == 0 ? 1 : 4], box[(k & 4) == 0 ? 2 : 5] }, toCsys);
                // Each axis is widened independently, so min and max need not come from the same
                // corner.
                for (int i = 0; i < 3; i++)
                {
                    min[i] = Math.Min(min[i], p[i]);
                    max[i] = Math.Max(max[i], p[i]);
                }
            }
        }
    }
}
