using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.UF;
using NXOpen.CAM;
using NXOpen.Annotations;
using NXOpen.Drawings;
using NXOpen.Assemblies;


public partial class 后处理程式单FORNX1980
{
    //部件保存
    internal static object SavePart(object part, BasePart.SaveComponents saveComponents, BasePart.CloseAfterSave closeAfterSave) => ((BasePart)part).Save(saveComponents, closeAfterSave);

    //字符串拼接
    internal static object ConcatThreeStrings(object first, object second, object third)
    {
        // string.Concat turns a null argument into empty text, so ("A", null, "B") gives "AB". A
        // non-string argument fails the cast with InvalidCastException before any joining is done.
        return string.Concat((string)first, (string)second, (string)third);
    }

    //集合清空
    internal static void ClearNcGroups(object list) => ((List<NCGroup>)list).Clear();
    /// <summary>
    /// Clear drops only the array references held by the list. The arrays themselves and the CAM
    /// objects they point to stay as they are.
    /// </summary>
    internal static void ClearCamObjectArrays(object list) => ((List<CAMObject[]>)list).Clear();
    /// <summary>
    /// Each NCGroup key is removed together with its child array. The groups stay in the part.
    /// </summary>
    internal static void ClearGroupMap(object map) => ((Dictionary<NCGroup, NCGroup[]>)map).Clear();

    //BlockStyler 对话框
    internal static object GetBlockSelectedObjects(object block) => ((NXOpen.BlockStyler.SelectObject)block).GetSelectedObjects();
    /// <summary>
    /// The cast lets a null value through as null, but any non-string value throws
    /// InvalidCastException before the block is touched.
    /// </summary>
    internal static void SetStringBlockValue(object block, object value) => ((NXOpen.BlockStyler.StringBlock)block).Value = (string)value;
    /// <summary>
    /// The block id string goes to the dialog unchanged, so its spelling must match a block that
    /// exists in the dialog.
    /// </summary>
    internal static object GetDialogBlockProperties(object dialog, object blockId) => ((NXOpen.BlockStyler.BlockDialog)dialog).GetBlockProperties((string)blockId);

    internal static object CreateDirectoryPath(object path)
    {
        // Directory.CreateDirectory creates every missing parent folder and returns a
        // DirectoryInfo. It also succeeds when the folder already exists, so callers can call it
        // without checking first.
        return Directory.CreateDirectory((string)path);
    }

    /// <summary>
    /// Together with IsCamOperation, this sorts a CAM object into group or operation before the
    /// caller picks a group builder or an operation builder for it.
    /// </summary>
    internal static bool IsCamGroup(object camSetup, object camObject) => ((CAMSetup)camSetup).IsGroup((CAMObject)camObject);
    internal static bool IsCamOperation(object camSetup, object camObject) => ((CAMSetup)camSetup).IsOperation((CAMObject)camObject);
    /// <summary>
    /// List.ToArray copies the items into a new array, so later changes to the list do not reach
    /// the returned array.
    /// </summary>
    internal static object OrientGeometryToArray(object list) => ((List<OrientGeometry>)list).ToArray();

    //正则表达式
    internal static object MatchPattern(object regex, object input) => ((Regex)regex).Match((string)input);
    /// <summary>
    /// Success is false when the group took no part in the match. Checking it tells an absent group
    /// apart from one that matched.
    /// </summary>
    internal static bool GroupSucceeded(object group) => ((System.Text.RegularExpressions.Group)group).Success;

    internal static object GetAsciiEncoding()
    {
        // Encoding.ASCII turns every character above 0x7F into '?', so non-ASCII text such as
        // Chinese names does not survive this encoding. Text like that needs GetUtf8Encoding or
        // GetUnicodeEncoding instead.
        return Encoding.ASCII;
    }

    /// <summary>
    /// The returned GroupCollection is the one GetGroupByName indexes by name.
    /// </summary>
    internal static object GetMatchGroups(object match) => ((Match)match).Groups;
    /// <summary>
    /// Group derives from Capture, and Match derives from Group, so this one helper reads the text
    /// of a group, a match or a single capture.
    /// </summary>
    internal static object GetCaptureValue(object capture) => ((Capture)capture).Value;

    //加工几何体与刀具
    internal static object GetCamGroupCollection(object camSetup) => ((CAMSetup)camSetup).CAMGroupCollection;
    /// <summary>
    /// This opens an edit builder on an existing orient geometry object. Its changes take effect
    /// only after CommitBuilder, and the builder is released with DestroyBuilder.
    /// </summary>
    internal static object CreateOrientGeomBuilderFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateMillOrientGeomBuilder((CAMObject)camObject);
    /// <summary>
    /// The fixture offset is an inheritable integer builder, so it is read with
    /// GetInheritableIntValue and written with SetInheritableIntValue.
    /// </summary>
    internal static object GetFixtureOffsetBuilder(object builder) => ((OrientGeomBuilder)builder).FixtureOffsetBuilder;
    /// <summary>
    /// Setting the value changes only the builder. The part is not changed until the builder is
    /// committed.
    /// </summary>
    internal static void SetInheritableIntValue(object builder, int value) => ((InheritableIntBuilder)builder).Value = value;
    /// <summary>
    /// Commit applies the builder's pending edits and returns the resulting object. It has to run
    /// before DestroyBuilder, because destroying a builder first drops its edits.
    /// </summary>
    internal static object CommitBuilder(object builder) => ((Builder)builder).Commit();
    /// <summary>
    /// Destroy frees the builder's session resources. It is needed after a commit and also after a
    /// builder that was only opened to read values.
    /// </summary>
    internal static void DestroyBuilder(object builder) => ((Builder)builder).Destroy();

    internal static int ParseInt(object text)
    {
        // int.Parse uses the current culture. "12" gives 12, while "T12" throws FormatException,
        // null throws ArgumentNullException and a value beyond Int32 throws OverflowException.
        return int.Parse((string)text);
    }

    internal static object ConcatFourStrings(object first, object second, object third, object fourth)
    {
        return string.Concat((string)first, (string)second, (string)third, (string)fourth);
    }

    /// <summary>
    /// To read a tool's diameter, open this builder, pass it to GetTlDiameterBuilder, then read
    /// GetInheritableDoubleValue, and destroy the builder afterwards.
    /// </summary>
    internal static object CreateMillToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateMillToolBuilder((CAMObject)camObject);
    internal static object GetTlDiameterBuilder(object builder) => ((MillingToolBuilder)builder).TlDiameterBuilder;
    internal static double GetInheritableDoubleValue(object builder) => ((InheritableDoubleBuilder)builder).Value;
    /// <summary>
    /// The tool number is on ToolBuilder, the shared base, so this getter also takes builders from
    /// the drill tool helpers below. The diameter, adjust-register and cutcom-register getters need
    /// a MillingToolBuilder.
    /// </summary>
    internal static object GetTlNumberBuilder(object builder) => ((ToolBuilder)builder).TlNumberBuilder;
    internal static int GetInheritableIntValue(object builder) => ((InheritableIntBuilder)builder).Value;
    /// <summary>
    /// The adjust register and cutcom register are inheritable integers, read with
    /// GetInheritableIntValue like the tool number.
    /// </summary>
    internal static object GetTlAdjRegBuilder(object builder) => ((MillingToolBuilder)builder).TlAdjRegBuilder;
    internal static object GetTlCutcomRegBuilder(object builder) => ((MillingToolBuilder)builder).TlCutcomRegBuilder;
    /// <summary>
    /// Each tool helper from here to the T-tool helper opens the builder for one tool class. The
    /// caller has to choose the one that matches the tool object's real class.
    /// </summary>
    internal static object CreateDrillStdToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateDrillStdToolBuilder((CAMObject)camObject);
    internal static object CreateDrillBoreToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateDrillBoreToolBuilder((CAMObject)camObject);
    internal static object CreateDrillSpotdrillToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateDrillSpotdrillToolBuilder((CAMObject)camObject);
    internal static object CreateDrillTapToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateDrillTapToolBuilder((CAMObject)camObject);
    internal static object CreateDrillThreadMillToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateDrillThreadMillToolBuilder((CAMObject)camObject);
    internal static object CreateDrillCtskToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateDrillCtskToolBuilder((CAMObject)camObject);
    internal static object CreateDrillChamferBoringBarFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateDrillChamferBoringBarTool((CAMObject)camObject);
    internal static object CreateDrillCenterBellToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateDrillCenterBellToolBuilder((CAMObject)camObject);
    internal static object CreateMillFormToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateMillFormToolBuilder((CAMObject)camObject);
    internal static object CreateTToolFromGroup(object groups, object camObject) => ((NCGroupCollection)groups).CreateTToolBuilder((CAMObject)camObject);

    //加工操作
    internal static object GetCamOperationCollection(object camSetup) => ((CAMSetup)camSetup).CAMOperationCollection;
    /// <summary>
    /// UFSession.Obj exposes the UF object-level functions. It is returned as object like
    /// everything else here.
    /// </summary>
    internal static object GetUfSessionObj(object ufSession) => ((UFSession)ufSession).Obj;
    /// <summary>
    /// Each operation helper from here to thread milling opens the builder for one operation class
    /// on an existing operation. The returned builder follows the same commit and destroy rules as
    /// the group builders.
    /// </summary>
    internal static object CreatePlanarMillingOperation(object operations, object camObject) => ((OperationCollection)operations).CreatePlanarMillingBuilder((CAMObject)camObject);
    internal static object CreatePointToPointOperation(object operations, object camObject) => ((OperationCollection)operations).CreatePointToPointBuilder((CAMObject)camObject);
    internal static object CreateCavityMillingOperation(object operations, object camObject) => ((OperationCollection)operations).CreateCavityMillingBuilder((CAMObject)camObject);
    internal static object CreateFaceMillingOperation(object operations, object camObject) => ((OperationCollection)operations).CreateFaceMillingBuilder((CAMObject)camObject);
    internal static object CreateZlevelMillingOperation(object operations, object camObject) => ((OperationCollection)operations).CreateZlevelMillingBuilder((CAMObject)camObject);
    internal static object CreateVazlMillingOperation(object operations, object camObject) => ((OperationCollection)operations).CreateVazlMillingBuilder((CAMObject)camObject);
    internal static object CreateMillUserDefinedOperation(object operations, object camObject) => ((OperationCollection)operations).CreateMillUserDefinedBuilder((CAMObject)camObject);
    internal static object CreateThreadMillingOperation(object operations, object camObject) => ((OperationCollection)operations).CreateThreadMillingBuilder((CAMObject)camObject);

    //孔加工几何与参数
    internal static object GetHoleFeatureGeometry(object builder) => ((HoleMachiningBuilder)builder).GetFeatureGeometry();
    /// <summary>
    /// Hole feature data is reached through a chain: feature geometry, its geometry list, the list
    /// contents, the feature in each set, and finally a double attribute of that feature.
    /// </summary>
    internal static object GetGeometryList(object geometry) => ((NXOpen.CAM.Geometry)geometry).GeometryList;
    internal static object GetGeometrySetContents(object list) => ((GeometrySetList)list).GetContents();
    internal static object GetFeatureFromSet(object featureSet) => ((NXOpen.CAM.FBM.FeatureSet)featureSet).GetFeature();
    /// <summary>
    /// The title string names the attribute on the feature, and its value comes back as a double.
    /// </summary>
    internal static double GetFeatureAttributeDouble(object feature, object title) => ((NXOpen.CAM.FBM.Feature)feature).GetAttributeDoubleValue((string)title);
    internal static object Vector3dToArray(object list) => ((List<Vector3d>)list).ToArray();
    internal static object GetHoleCuttingParameters(object builder) => ((HoleMachiningBuilder)builder).CuttingParameters;
    /// <summary>
    /// The bottom offset is a vertical position, and GetVerticalDistance reads its numeric
    /// distance.
    /// </summary>
    internal static object GetHoleBottomOffset(object parameters) => ((HoleDrillingCutParameters)parameters).BottomOffset;
    internal static double GetVerticalDistance(object position) => ((VerticalPosition)position).Distance;
    /// <summary>
    /// Mcs is the machine coordinate system held by the orient geometry builder.
    /// </summary>
    internal static object GetOrientGeomMcs(object builder) => ((OrientGeomBuilder)builder).Mcs;

    //刀轨与注释
    internal static bool CamObjectHasPath(object camObject) => ((CAMObject)camObject).AskPathExists();
    /// <summary>
    /// Callers check CamObjectHasPath first, so that a path is read only from an object that has
    /// one.
    /// </summary>
    internal static object GetCamObjectPath(object camObject) => ((CAMObject)camObject).GetPath();
    internal static object GetObjectNotes(object objectNotes) => ((ObjectNotes)objectNotes).Notes;
    internal static object GetNotesText(object notes) => ((NXOpen.CAM.Notes)notes).GetText();
    /// <summary>
    /// The event type decides which motion getter fits: GetPathLinearMotion for linear events,
    /// GetPathHelixMotion for helix events.
    /// </summary>
    internal static CamPathToolpathEventType GetPathToolpathEventType(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetToolpathEventType((PathEvent)pathEvent);
    internal static object GetPathLinearMotion(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetLinearMotion((PathEvent)pathEvent);
    /// <summary>
    /// EndPoint is where the tool is after this linear move, in the path's coordinates.
    /// </summary>
    internal static Point3d GetLinearMotionEndPoint(object motion) => ((PathLinearMotion)motion).EndPoint;
    internal static object GetPathHelixMotion(object path, object pathEvent) => ((NXOpen.CAM.Path)path).GetHelixMotion((PathEvent)pathEvent);
    internal static void CloseStream(object stream) => ((Stream)stream).Close();
    /// <summary>
    /// OutputClsf writes the given objects with the named CLSF format to fileName, in the units
    /// given.
    /// </summary>
    internal static void WriteClsfOutput(object camSetup, object camObjects, object clsfName, object fileName, CAMSetup.OutputUnits units) => ((CAMSetup)camSetup).OutputClsf((CAMObject[])camObjects, (string)clsfName, (string)fileName, units);
    /// <summary>
    /// A loop over events checks this before calling GetNextPathEvent, so it stops on the final
    /// event instead of stepping past it.
    /// </summary>
    internal static bool IsPathLastEvent(object path, object pathEvent) => ((NXOpen.CAM.Path)path).IsLastEvent((PathEvent)pathEvent);
    internal static object GetNextPathEvent(object pathEvent) => ((PathEvent)pathEvent).GetNext();

    //进给与切削参数
    internal static object GetHoleFeedsBuilder(object builder) => ((HoleMachiningBuilder)builder).FeedsBuilder;
    /// <summary>
    /// The cut feed and spindle speed builders both come from the same FeedsBuilder, which comes
    /// from GetHoleFeedsBuilder, GetObjectsFeedsBuilder or GetMillFeedsBuilder.
    /// </summary>
    internal static object GetFeedCutBuilder(object builder) => ((FeedsBuilder)builder).FeedCutBuilder;
    internal static object GetSpindleRpmBuilder(object builder) => ((FeedsBuilder)builder).SpindleRpmBuilder;
    internal static object GetCycleAxialStepover(object cycle) => ((Cycle)cycle).AxialStepover;
    /// <summary>
    /// string.Contains is ordinal and case-sensitive. "T10" contains "T1" but not "t1", and a null
    /// value throws ArgumentNullException.
    /// </summary>
    internal static bool StringContains(object text, object value) => ((string)text).Contains((string)value);
    internal static int GetStringListCount(object list) => ((List<string>)list).Count;

    internal static double AbsoluteValue(double value)
    {
        // Math.Abs(-2.5) gives 2.5, and NaN stays NaN.
        return Math.Abs(value);
    }

    /// <summary>
    /// This reads the number held by an inheritable feed builder, such as the cut feed builder from
    /// GetFeedCutBuilder.
    /// </summary>
    internal static double GetInheritableFeedValue(object builder) => ((InheritableFeedBuilder)builder).Value;
    /// <summary>
    /// PartStock sits on the general CutParameters, while floor stock needs the milling-specific
    /// MillCutParameters from GetMillCutParameters.
    /// </summary>
    internal static object GetCutPartStock(object parameters) => ((CutParameters)parameters).PartStock;
    internal static object GetHoleNonCuttingBuilder(object builder) => ((HoleMachiningBuilder)builder).NonCuttingBuilder;
    /// <summary>
    /// The non-cutting builder of a hole operation is cast to NcmHoleMachining here, because that
    /// is the class that holds the cutter compensation type.
    /// </summary>
    internal static NcmHoleMachining.CutcomTypes GetHoleCutcomType(object builder) => ((NcmHoleMachining)builder).CutcomType;
    /// <summary>
    /// One FeedsBuilder covers the whole array of objects, and GetObjectsFeedsBuilder returns the
    /// FeedsBuilder inside it.
    /// </summary>
    internal static object CreateFeedsBuilderForObjects(object camSetup, object camObjects) => ((CAMSetup)camSetup).CreateFeedsBuilder((CAMObject[])camObjects);
    internal static object GetObjectsFeedsBuilder(object builder) => ((ObjectsFeedsBuilder)builder).FeedsBuilder;
    internal static object GetPlanarNonCuttingBuilder(object builder) => ((PlanarOperationBuilder)builder).NonCuttingBuilder;
    /// <summary>
    /// Planar operations keep cutter compensation on NcmPlanarBuilder, a different class from the
    /// hole version above, so each kind of operation needs its own getter.
    /// </summary>
    internal static NcmPlanarBuilder.CutcomTypes GetPlanarCutcomType(object builder) => ((NcmPlanarBuilder)builder).CutcomType;
    internal static object GetMillCutParameters(object builder) => ((MillOperationBuilder)builder).CutParameters;
    internal static object GetMillFloorStock(object parameters) => ((MillCutParameters)parameters).FloorStock;
    internal static object GetFaceWallGeometry(object builder) => ((FaceMillingBuilder)builder).WallGeometry;
    /// <summary>
    /// The index goes to FindItem unchanged.
    /// </summary>
    internal static object FindGeometrySetItem(object list, int index) => ((GeometrySetList)list).FindItem(index);
    /// <summary>
    /// The collector gives the NX objects it currently collects, such as the wall geometry set
    /// items reached through FindGeometrySetItem.
    /// </summary>
    internal static object GetCollectorObjects(object collector) => ((ScCollector)collector).GetObjects();
    internal static object GetMillFeedsBuilder(object builder) => ((MillOperationBuilder)builder).FeedsBuilder;
    /// <summary>
    /// An operation has a different parent in each CAM view, such as program order, tool, geometry
    /// or method, so the view argument decides which parent comes back.
    /// </summary>
    internal static object GetOperationParent(object operation, CAMSetup.View view) => ((Operation)operation).GetParent(view);
    internal static object GetPartMaterial4(object camSetup) => ((CAMSetup)camSetup).GetPartMaterial();

    //匹配集合遍历
    internal static object GetMatchEnumerator(object matches) => ((MatchCollection)matches).GetEnumerator();
    /// <summary>
    /// Current is valid only after MoveEnumeratorNext has returned true.
    /// </summary>
    internal static object GetEnumeratorCurrent(object enumerator) => ((IEnumerator)enumerator).Current;
    /// <summary>
    /// For a group name the regex does not define, the indexer returns a group whose Success is
    /// false, not null.
    /// </summary>
    internal static object GetGroupByName(object groups, object name) => ((GroupCollection)groups)[(string)name];
    /// <summary>
    /// The match loop calls this first and reads GetEnumeratorCurrent only while it returns true.
    /// </summary>
    internal static bool MoveEnumeratorNext(object enumerator) => ((IEnumerator)enumerator).MoveNext();
    internal static void DisposeResource(object resource) => ((IDisposable)resource).Dispose();

    internal static double ParseDouble(object text)
    {
        // double.Parse uses the current culture, so "1.5" parses only where '.' is the decimal
        // separator. Bad text throws FormatException.
        return double.Parse((string)text);
    }

    /// <summary>
    /// Matches is evaluated lazily. Enumerating it, or reading its count, runs the search.
    /// </summary>
    internal static object GetRegexMatches(object regex, object input) => ((Regex)regex).Matches((string)input);
    /// <summary>
    /// Every occurrence is replaced, matched ordinally: "a.b.c" with "." replaced by "_" gives
    /// "a_b_c". An empty oldValue throws ArgumentException.
    /// </summary>
    internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
    internal static object GetUfSessionParam(object ufSession) => ((UFSession)ufSession).Param;
    internal static object CreateCamObjectNotes(object camSetup, object camObject) => ((CAMSetup)camSetup).CreateObjectNotes((CAMObject)camObject);
    /// <summary>
    /// This reads the toolpath time NX reports for the operation.
    /// </summary>
    internal static double GetOperationToolpathTime(object operation) => ((Operation)operation).GetToolpathTime();

    //路径与文本处理
    internal static object GetDirectoryOfPath(object path)
    {
        // "D:\\out\\a.nc" gives "D:\\out". For a root path such as "D:\\" the result is null.
        return System.IO.Path.GetDirectoryName((string)path);
    }

    internal static object GetFileStemName(object path)
    {
        // Only the last extension is removed: "a.b.nc" gives "a.b".
        return System.IO.Path.GetFileNameWithoutExtension((string)path);
    }

    internal static object GetFileExtension(object path)
    {
        // The result includes the dot, so "a.nc" gives ".nc".
        return System.IO.Path.GetExtension((string)path);
    }

    internal static object ReplacePattern(object input, object pattern, object replacement)
    {
        // The pattern is a regular expression, so "." matches any character. Literal text with
        // metacharacters needs Regex.Escape first.
        return Regex.Replace((string)input, (string)pattern, (string)replacement);
    }

    /// <summary>
    /// The bytes depend on the encoding given: one byte per character for ASCII, two for Unicode,
    /// one to four for UTF-8.
    /// </summary>
    internal static object EncodeToBytes(object encoding, object text) => ((Encoding)encoding).GetBytes((string)text);

    internal static bool IsPatternMatch(object input, object pattern)
    {
        // The match is not anchored, so "T12" matches the pattern "\\d". Anchors are needed for a
        // whole-string match.
        return Regex.IsMatch((string)input, (string)pattern);
    }

    /// <summary>
    /// WriteLine adds Environment.NewLine after the text.
    /// </summary>
    internal static void WriteLineText(object writer, object text) => ((TextWriter)writer).WriteLine((string)text);
    internal static void CloseTextReader(object reader) => ((TextReader)reader).Close();

    internal static object FormatText(object format, object arg)
    {
        // There is only one argument, so the format may use only {0}. A {1} throws
        // FormatException.
        return string.Format((string)format, arg);
    }

    /// <summary>
    /// Flush pushes buffered text to the stream but keeps the writer open.
    /// </summary>
    internal static void FlushTextWriter(object writer) => ((TextWriter)writer).Flush();
    internal static void CloseTextWriter(object writer) => ((TextWriter)writer).Close();
    internal static void WriteText(object writer, object text) => ((TextWriter)writer).Write((string)text);
    /// <summary>
    /// offset plus count must stay within the buffer, or Write throws ArgumentException.
    /// </summary>
    internal static void WriteStreamBytes(object stream, object buffer, int offset, int count) => ((Stream)stream).Write((byte[])buffer, offset, count);

    //网络请求
    internal static object CreateWebRequest(object uri)
    {
        // WebRequest.CreateDefault picks the request class from the URI scheme, so only http or
        // https URIs give a response that GetHttpStatusCode can cast.
        return WebRequest.CreateDefault((Uri)uri);
    }

    internal static void SetWebRequestMethod(object request, object method) => ((WebRequest)request).Method = (string)method;
    /// <summary>
    /// Timeout is in milliseconds, so 5000 waits five seconds before GetResponse throws a timeout
    /// WebException.
    /// </summary>
    internal static void SetWebRequestTimeout(object request, int timeout) => ((WebRequest)request).Timeout = timeout;
    /// <summary>
    /// For HTTP, GetResponse throws WebException on error statuses, so a status read after it
    /// returns is normally a success code.
    /// </summary>
    internal static object GetWebResponse(object request) => ((WebRequest)request).GetResponse();
    internal static HttpStatusCode GetHttpStatusCode(object response) => ((HttpWebResponse)response).StatusCode;

    //文件操作
    internal static bool FileExists(object path)
    {
        // File.Exists returns false for null, empty or invalid paths and for directories, and it
        // does not throw.
        return File.Exists((string)path);
    }

    internal static int GetStringLength(object text) => ((string)text).Length;
    /// <summary>
    /// This returns -1 when the value is missing. For "a\\b.nc" and "\\" it gives 1.
    /// </summary>
    internal static int LastIndexOfText(object text, object value) => ((string)text).LastIndexOf((string)value);
    /// <summary>
    /// Substring("a\\b.nc", 0, 1) gives "a". A negative length, such as -1 from a failed
    /// LastIndexOfText, throws ArgumentOutOfRangeException.
    /// </summary>
    internal static object SubstringText(object text, int startIndex, int length) => ((string)text).Substring(startIndex, length);

    internal static void CopyFile(object source, object destination, bool overwrite)
    {
        // With overwrite false, an existing destination makes File.Copy throw IOException.
        File.Copy((string)source, (string)destination, overwrite);
    }

    internal static object GetSubdirectories(object directory) => ((DirectoryInfo)directory).GetDirectories();
    /// <summary>
    /// Name is only the last path segment, such as "out" for "D:\\jobs\\out".
    /// </summary>
    internal static object GetFileSystemName(object info) => ((FileSystemInfo)info).Name;

    //制图注释
    internal static object GetPartAnnotations(object part) => ((BasePart)part).Annotations;
    /// <summary>
    /// A note is placed by going from its builder to the origin builder, then to the plane, whose
    /// method is set with SetPlaneMethod.
    /// </summary>
    internal static object GetDraftingNoteOrigin(object builder) => ((DraftingNoteBuilder)builder).Origin;
    internal static object GetOriginPlane(object builder) => ((OriginBuilder)builder).Plane;
    internal static void SetPlaneMethod(object builder, PlaneBuilder.PlaneMethodType method) => ((PlaneBuilder)builder).PlaneMethod = method;
    internal static object GetPartFonts(object part) => ((BasePart)part).Fonts;
    internal static object GetDraftingNoteStyle(object builder) => ((DraftingNoteBuilder)builder).Style;
    internal static void SetGeneralTextFont(object builder, int font) => ((LetteringStyleBuilder)builder).GeneralTextFont = font;
    /// <summary>
    /// AddFont returns the font's index in the part's font table. That index is what
    /// SetGeneralTextFont takes.
    /// </summary>
    internal static int AddFontToCollection(object fonts, object name, FontCollection.Type type) => ((FontCollection)fonts).AddFont((string)name, type);
    /// <summary>
    /// The lettering style reached here, through GetDraftingNoteStyle, is where the font, color,
    /// size, spacing, aspect ratio and angle setters act.
    /// </summary>
    internal static object GetLetteringStyle(object builder) => ((NXOpen.Annotations.StyleBuilder)builder).LetteringStyle;
    internal static object GetPartColors(object part) => ((BasePart)part).Colors;
    /// <summary>
    /// The NXColor found by index or by name is what SetGeneralTextColor takes.
    /// </summary>
    internal static object FindColorByIndex(object colors, int index) => ((ColorManager)colors).Find(index);
    internal static void SetGeneralTextColor(object builder, object color) => ((LetteringStyleBuilder)builder).GeneralTextColor = (NXColor)color;
    internal static void SetGeneralTextSize(object builder, double size) => ((LetteringStyleBuilder)builder).GeneralTextSize = size;
    internal static void SetGeneralTextCharSpaceFactor(object builder, double factor) => ((LetteringStyleBuilder)builder).GeneralTextCharSpaceFactor = factor;
    internal static object GetOriginBuilderOrigin(object builder) => ((OriginBuilder)builder).Origin;
    internal static object GetDraftingNoteText(object builder) => ((DraftingNoteBuilder)builder).Text;
    internal static object GetTextBlock(object builder) => ((TextWithEditControlsBuilder)builder).TextBlock;
    /// <summary>
    /// Each array element becomes one line of note text.
    /// </summary>
    internal static void SetSymbolText(object builder, object lines) => ((TextWithSymbolsBuilder)builder).SetText((string[])lines);
    /// <summary>
    /// The NX builder convention is that a null note creates a builder for a new note, and an
    /// existing note opens it for editing.
    /// </summary>
    internal static object CreateDraftingNoteBuilder(object manager, object note) => ((AnnotationManager)manager).CreateDraftingNoteBuilder((SimpleDraftingAid)note);
    internal static void SetLetteringAngle(object builder, double angle) => ((LetteringStyleBuilder)builder).Angle = angle;
    internal static void SetOriginAnchor(object builder, OriginBuilder.AlignmentPosition anchor) => ((OriginBuilder)builder).Anchor = anchor;
    internal static object FindColorByName(object colors, object name) => ((ColorManager)colors).Find((string)name);
    internal static void SetGeneralTextAspectRatio(object builder, double ratio) => ((LetteringStyleBuilder)builder).GeneralTextAspectRatio = ratio;
    /// <summary>
    /// The selection is filled with the object, the view and a point on it, the same way an
    /// interactive pick would fill it.
    /// </summary>
    internal static void SetDisplayableSelectionValue(object selection, object displayable, object view, Point3d point) => ((SelectDisplayableObject)selection).SetValue((DisplayableObject)displayable, (NXOpen.View)view, point);

    //制图视图
    internal static object GetPartDraftingViews(object part) => ((Part)part).DraftingViews;
    /// <summary>
    /// A base view builder's placement, model view choice, style and scale are reached through the
    /// getters in this group.
    /// </summary>
    internal static object GetBaseViewPlacement(object builder) => ((BaseViewBuilder)builder).Placement;
    internal static object GetPartModelingViews(object part) => ((BasePart)part).ModelingViews;
    /// <summary>
    /// FindObject looks up the modeling view by its name string, which must match a view that
    /// exists in the part.
    /// </summary>
    internal static object FindModelingViewByName(object views, object name) => ((ModelingViewCollection)views).FindObject((string)name);
    internal static object GetBaseViewSelectModelView(object builder) => ((BaseViewBuilder)builder).SelectModelView;
    internal static void SetSelectedModelView(object builder, object view) => ((SelectModelViewBuilder)builder).SelectedView = (ModelingView)view;
    internal static void SetComponentSelectionType(object builder, DraftingComponentSelectionBuilder.Geometry type) => ((DraftingComponentSelectionBuilder)builder).ObjectType = type;
    internal static void SetViewStyleBasePart(object builder, object part) => ((ViewStyleBaseBuilder)builder).Part = (Part)part;
    /// <summary>
    /// View style settings are grouped into sub-builders: base, orientation, general, visible
    /// lines, hidden lines, smooth edges and projected.
    /// </summary>
    internal static object GetBaseViewStyle(object builder) => ((BaseViewBuilder)builder).Style;
    internal static object GetViewStyleBase(object builder) => ((ViewStyleBuilder)builder).ViewStyleBase;
    internal static void SetViewStylePartName(object builder, object partName) => ((ViewStyleBaseBuilder)builder).PartName = (string)partName;
    internal static object GetViewStyleArrangement(object builder) => ((ViewStyleBaseBuilder)builder).Arrangement;
    internal static void SetSelectedArrangement(object builder, object arrangement) => ((ArrangementsBuilder)builder).SelectedArrangement = (Arrangement)arrangement;
    internal static void SetInheritArrangementFromParent(object builder, bool inherit) => ((ArrangementsBuilder)builder).InheritArrangementFromParent = inherit;
    internal static object GetViewStyleOrientation(object builder) => ((ViewStyleBuilder)builder).ViewStyleOrientation;
    /// <summary>
    /// The orientation tool builder takes a Direction made by CreateDirectionFromVectors through
    /// SetOvtNormalDirection.
    /// </summary>
    internal static object GetOrientationOvt(object builder) => ((ViewStyleOrientationBuilder)builder).Ovt;
    internal static object GetViewStyleGeneral(object builder) => ((ViewStyleBuilder)builder).ViewStyleGeneral;
    internal static void SetGeneralCenterlines(object builder, bool centerlines) => ((ViewStyleGeneralBuilder)builder).Centerlines = centerlines;
    internal static object GetViewStyleVisibleLines(object builder) => ((ViewStyleBuilder)builder).ViewStyleVisibleLines;
    internal static void SetVisibleLinesWidth(object builder, NXOpen.Preferences.Width width) => ((ViewStyleVisibleLinesBuilder)builder).VisibleWidth = width;
    internal static void SetHiddenLinesWidth(object builder, NXOpen.Preferences.Width width) => ((ViewStyleHiddenLinesBuilder)builder).Width = width;
    internal static object GetViewStyleSmoothEdges(object builder) => ((ViewStyleBuilder)builder).ViewStyleSmoothEdges;
    internal static void SetSmoothEdgesWidth(object builder, NXOpen.Preferences.Width width) => ((ViewStyleSmoothEdgesBuilder)builder).Width = width;
    internal static object GetViewStyleHiddenLines(object builder) => ((ViewStyleBuilder)builder).ViewStyleHiddenLines;
    internal static void SetHiddenLinesFont(object builder, NXOpen.Preferences.Font font) => ((ViewStyleHiddenLinesBuilder)builder).Font = font;
    internal static void SetHiddenLinesSelfHidden(object builder, bool selfHidden) => ((ViewStyleHiddenLinesBuilder)builder).SelfHidden = selfHidden;
    internal static object GetPartDirections(object part) => ((BasePart)part).Directions;
    /// <summary>
    /// The direction is built from an origin point and a vector. The update option controls how it
    /// responds to model updates.
    /// </summary>
    internal static object CreateDirectionFromVectors(object directions, Point3d origin, Vector3d vector, NXOpen.SmartObject.UpdateOption option) => ((DirectionCollection)directions).CreateDirection(origin, vector, option);
    internal static void SetOvtNormalDirection(object builder, object direction) => ((OvtBuilder)builder).NormalDirection = (Direction)direction;
    internal static object GetBaseViewScale(object builder) => ((BaseViewBuilder)builder).Scale;
    /// <summary>
    /// This sets only the numerator of the view scale.
    /// </summary>
    internal static void SetViewScaleNumerator(object builder, double numerator) => ((ViewScaleBuilder)builder).Numerator = numerator;
    internal static object GetPartViews(object part) => ((BasePart)part).Views;
    internal static object GetWorkView(object views) => ((ViewCollection)views).WorkView;
    internal static void SetNxObjectSelectionValue(object selection, object nxObject, object view, Point3d point) => ((SelectNXObject)selection).SetValue((NXObject)nxObject, (NXOpen.View)view, point);
    /// <summary>
    /// As with drafting notes, a null projected view gives a builder for a new projected view.
    /// </summary>
    internal static object CreateProjectedViewFromDrafting(object views, object projectedView) => ((DraftingViewCollection)views).CreateProjectedViewBuilder((ProjectedView)projectedView);
    internal static object GetProjectedViewPlacement(object builder) => ((ProjectedViewBuilder)builder).Placement;
    /// <summary>
    /// The alignment vector and option decide how the projected view lines up with its parent view.
    /// </summary>
    internal static void SetAlignmentVector(object builder, object direction) => ((ViewPlacementBuilder)builder).AlignmentVector = (Direction)direction;
    internal static void SetAlignmentOption(object builder, ViewPlacementBuilder.Option option) => ((ViewPlacementBuilder)builder).AlignmentOption = option;
    internal static object GetNxMessageBox(object ui)
    {
        return ((NXOpen.UI)ui).NXMessageBox;
    }

    internal static bool GetToggleValue(object a)
   {
      return ((NXOpen.BlockStyler.Toggle)a).Value;
   }

    internal static object ConcatTwoStrings(object first, object second)
    {
        return string.Concat((string)first, (string)second);
    }

    /// <summary>
    /// The arguments are, in order, the message box, the title, the dialog type and the message.
    /// The int returned tells which button closed the box.
    /// </summary>
    internal static int ShowMessageBox(object a, object b, NXOpen.NXMessageBox.DialogType c, object e) => ((NXOpen.NXMessageBox)a).Show((string)b, c, (string)e);

    internal static object GetPartCamSetup(object part) => ((NXOpen.Part)part).CAMSetup;

    /// <summary>
    /// Encoding.Default depends on the runtime and the machine: the system ANSI code page on .NET
    /// Framework, UTF-8 on later .NET.
    /// </summary>
    internal static object GetDefaultEncoding(){return System.Text.Encoding.Default;}

    internal static object GetStringBlockValue(object block)
    {
        NXOpen.BlockStyler.StringBlock stringBlock = (NXOpen.BlockStyler.StringBlock)block;
        return stringBlock.Value;
    }

    internal static object ConcatStringArray(object values)
	{
		// string.Concat over an array treats null elements as empty.
		return string.Concat((string[])values);
	}

    internal static object ToCamObjectArray(object camObjects) => ((List<CAMObject>)camObjects).ToArray();

    internal static bool IsBlockEnabled(object block)
    {
        return ((NXOpen.BlockStyler.UIBlock)block).Enable;
    }

    internal static void SetOutputBallCenter(object setup, bool value) => ((NXOpen.CAM.CAMSetup)setup).OutputBallCenter = value;

    /// <summary>
    /// This is true for null and "" but false for whitespace such as " ".
    /// </summary>
    internal static bool IsNullOrEmptyString(object a){return string.IsNullOrEmpty((string)a);}

    internal static object GetUtf8Encoding()
    {
        // Encoding.UTF8 carries a byte order mark preamble, which a StreamWriter built with it
        // writes at the start of the file.
        return Encoding.UTF8;
    }

    internal static bool DirectoryExists(object a)
        {
            // Directory.Exists returns false for null or invalid paths and for files, and it does
            // not throw.
            return System.IO.Directory.Exists((string)a);
        }

    /// <summary>
    /// This sets the journal manager's PauseJournal flag to the value given.
    /// </summary>
    internal static void SetJournalPaused(object journalManager, bool paused)
    {
        ((NXOpen.JournalManager)journalManager).PauseJournal = paused;
    }

    internal static object GetViewStyleProjected(object builder) => ((NXOpen.Drawings.ViewStyleBuilder)builder).ViewStyleProjected;

    internal static object GetUnicodeEncoding()
    {
        // Encoding.Unicode is UTF-16 little-endian, two bytes per character in the Basic
        // Multilingual Plane.
        return Encoding.Unicode;
    }

    internal static object GetListBoxItems(object listBox)
	{
		return ((NXOpen.BlockStyler.ListBox)listBox).GetListItems();
	}

    internal static int GetIntegerBlockValue(object a)
   {
      return ((NXOpen.BlockStyler.IntegerBlock)a).Value;
   }

    internal static object GetFolderSelectionPath(object block)
    {
        NXOpen.BlockStyler.FolderSelection folderSelection = (NXOpen.BlockStyler.FolderSelection)block;
        return folderSelection.Path;
    }

    internal static object GetEnumerationValueString(object block)
    {
        NXOpen.BlockStyler.Enumeration enumeration = (NXOpen.BlockStyler.Enumeration)block;
        // This reads the enumeration's current value as its display string, not as an index.
        return enumeration.ValueAsString;
    }

    internal static object GetDraftingDrawingSheets(object part)
    {
        Part workPart = (Part)part;
        return workPart.DraftingDrawingSheets;
    }

    internal static object ToStringArray(object a)
    {
        return ((System.Collections.Generic.List<string>)a).ToArray();
    }

    internal static object ToFeatureArray(object features)
    {
        return ((NXOpen.Features.FeatureCollection)features).ToArray();
    }

    internal static object ToCoordinateSystemArray(object coordinateSystems)
    {
        CoordinateSystemCollection collection = (CoordinateSystemCollection)coordinateSystems;
        return collection.ToArray();
    }

    internal static object ReadBytes(object a, int b)
        {
            // ReadBytes returns fewer than b bytes near the end of the stream, and an empty array
            // once it has reached the end.
            return ((System.IO.BinaryReader)a).ReadBytes(b);
        }

    internal static bool IsBlockShown(object block)
	{
		return ((NXOpen.BlockStyler.UIBlock)block).Show;
	}

    internal static object GetNcGroupParent(object a)
   {
      return ((NCGroup)a).GetParent();
   }

    /// <summary>
    /// Count runs the lazy search to the end, so every match is found before the count comes back.
    /// </summary>
    internal static int GetMatchCount(object a)=>((System.Text.RegularExpressions.MatchCollection)a).Count;

    internal static object GetFeatureType(object feature)
    {
        return ((NXOpen.Features.Feature)feature).FeatureType;
    }

    internal static object GetDatumCsys(object builder)
    {
        NXOpen.Features.DatumCsysBuilder datumBuilder = (NXOpen.Features.DatumCsysBuilder)builder;
        return datumBuilder.Csys;
    }

    internal static object GetCustomSymbols(object manager) => ((NXOpen.Annotations.AnnotationManager)manager).CustomSymbols;

    internal static object GetCurrentDrawingSheet(object sheets)
    {
        NXOpen.Drawings.DraftingDrawingSheetCollection sheetCollection = (NXOpen.Drawings.DraftingDrawingSheetCollection)sheets;
        // This reads the sheet the drawing sheet collection reports as current.
        return sheetCollection.CurrentDrawingSheet;
    }

    internal static void DisposeStream(object stream) => ((System.IO.Stream)stream).Dispose();

    internal static object CreateCustomSymbolBuilder(object a, object b)
    {
        // The symbol argument is cast to CustomSymbol, so it has to be a CustomSymbol object.
        return ((NXOpen.Annotations.CustomSymbolCollection)a).CreateDraftingCustomSymbolBuilder((NXOpen.Annotations.CustomSymbol)b);
    }

    internal static void ClearOrientGeometryGroups(object groups) => ((Dictionary<NXOpen.CAM.OrientGeometry, List<MachiningGroup>>)groups).Clear();

    /// <summary>
    /// Leaders are added to the list one at a time, after the leader data built up so far.
    /// </summary>
    internal static void AppendLeader(object a, object b)
    {
        ((NXOpen.Annotations.LeaderDataList)a).Append((NXOpen.Annotations.LeaderData)b);
    }


    /// <summary>
    /// The integer key goes unchanged to the table's GetString.
    /// </summary>
    internal static string DecodeString(int key) => Resources2.StringTable.GetString(key);
    /// <summary>
    /// ReadLine returns null at the end of input, and reading loops stop on that null.
    /// </summary>
    internal static object ReadLineFromReader(object reader) => ((TextReader)reader).ReadLine();
    internal static object GetNxObjectName(object nxObject) => ((NXObject)nxObject).Name;
    /// <summary>
    /// Z is dropped: (10, 20, 5) gives {10, 20}.
    /// </summary>
    internal static double[] Point3dToXYArray(Point3d point) => new double[] { point.X, point.Y };
    internal static double[] Point3dToArray(Point3d point) => new double[] { point.X, point.Y, point.Z };
    /// <summary>
    /// The array needs at least three elements, or indexing throws IndexOutOfRangeException.
    /// </summary>
    internal static Point3d ArrayToPoint3d(double[] values) => new Point3d(values[0], values[1], values[2]);
    /// <summary>
    /// Z is forced to zero: {10, 20, 99} gives (10, 20, 0). Only the first two elements are read.
    /// </summary>
    internal static Point3d ArrayToPlanarPoint3d(double[] values) => new Point3d(values[0], values[1], 0.0);
    /// <summary>
    /// String == compares values ordinally. Two nulls are equal, and null differs from "".
    /// </summary>
    internal static bool IsStringEqual(object first, object second) => (string)first == (string)second;
    internal static bool IsStringNotEqual(object first, object second) => (string)first != (string)second;
    internal static int GetCamObjectListCount(object list) => ((List<CAMObject>)list).Count;
    /// <summary>
    /// Only the first selected string is returned. With nothing selected, indexing [0] on the empty
    /// array throws IndexOutOfRangeException.
    /// </summary>
    internal static object GetListBoxSelectedItemString(object listBox) => ((NXOpen.BlockStyler.ListBox)listBox).GetSelectedItemStrings()[0];
    /// <summary>
    /// The objects go to the named postprocessor, and output is written to outputFile in the units
    /// given. The warning and review-tool settings control how NX reports during the run.
    /// </summary>
    internal static void PostprocessWithSetting4(object setup, object objects, object postName, object outputFile, CAMSetup.OutputUnits units, CAMSetup.PostprocessSettingsOutputWarning outputWarning, CAMSetup.PostprocessSettingsReviewTool reviewTool) => ((CAMSetup)setup).PostprocessWithSetting((CAMObject[])objects, (string)postName, (string)outputFile, units, outputWarning, reviewTool);
    internal static object GetBasePartFeatures(object part) => ((Part)part).Features;
    internal static object GetBasePartCoordinateSystems(object part) => ((BasePart)part).CoordinateSystems;
    internal static object GetBasePartFullPath(object part) => ((BasePart)part).FullPath;
    internal static object CreateDatumCsysBuilder5(object features, object feature) => ((NXOpen.Features.FeatureCollection)features).CreateDatumCsysBuilder((NXOpen.Features.Feature)feature);
    internal static void BlankDisplayable(object displayable) => ((DisplayableObject)displayable).Blank();
    internal static bool IsObjectBlanked(object displayable) => ((DisplayableObject)displayable).IsBlanked;
    internal static object GetCoordinateSystemOrientation(object csys) => ((CoordinateSystem)csys).Orientation;
    /// <summary>
    /// The orient geometries come back through the out parameter, not as a return value.
    /// </summary>
    internal static void CollectOrientGeometries(object camObject, out OrientGeometry[] orients) => orients = ((CAMObject)camObject).GetOrientGeometries();
    /// <summary>
    /// The rect array gives the view's manual rectangle to the UF drawing call for the view tag.
    /// </summary>
    internal static void DefineViewManualRect2(object draw, Tag viewTag, object rect) => ((UFDraw)draw).DefineViewManualRect(viewTag, (double[])rect);
    /// <summary>
    /// UpdateSheetsAndViews updates the given sheets and views.
    /// </summary>
    internal static void UpdateSheetsAndViews3(object views, object objects) => ((DraftingViewCollection)views).UpdateSheetsAndViews((NXObject[])objects);
    internal static object GetDraftingViews4(object sheet) => ((DrawingSheet)sheet).GetDraftingViews();
    internal static object GetOriginBuilder(object builder) => ((BaseCustomSymbolBuilder)builder).Origin;
    internal static void SetAssociative(object builder, bool associative) => ((OriginBuilder)builder).SetAssociative(associative);
    internal static void SetInferRelativeToGeometry(object builder, bool infer) => ((OriginBuilder)builder).SetInferRelativeToGeometry(infer);
    internal static object GetAngleExpression(object builder) => ((BaseCustomSymbolBuilder)builder).Angle;
    internal static object GetScaleExpression(object builder) => ((BaseCustomSymbolBuilder)builder).Scale;
    internal static object GetLeaderBuilder(object builder) => ((BaseCustomSymbolBuilder)builder).Leader;
    internal static object GetLeaderList(object builder) => ((LeaderBuilder)builder).Leaders;
    internal static void SelectSymbol(object builder, object symbol, object folder) => ((DraftingCustomSymbolBuilder)builder).SelectSymbol((string)symbol, (string)folder);
    /// <summary>
    /// This sets the placement builder's Associative property.
    /// </summary>
    internal static void SetViewPlacementFlag(object builder, bool associative) => ((ViewPlacementBuilder)builder).Associative = associative;
    /// <summary>
    /// This returns ViewStyleGeneral, the same sub-builder GetViewStyleGeneral returns.
    /// </summary>
    internal static object GetViewStyleOption(object builder) => ((ViewStyleBuilder)builder).ViewStyleGeneral;
    internal static void SetViewStyleFlag(object builder, bool automaticAnchorPoint) => ((ViewStyleGeneralBuilder)builder).AutomaticAnchorPoint = automaticAnchorPoint;
    internal static void SetGeneralTolerance(object builder, double tolerance) => ((ViewStyleGeneralBuilder)builder).ToleranceValue = tolerance;
    /// <summary>
    /// This returns ViewStyleBase, the same sub-builder GetViewStyleBase returns.
    /// </summary>
    internal static object GetViewStyleReference(object builder) => ((ViewStyleBuilder)builder).ViewStyleBase;
    internal static void SetReferencePoint(object builder, Point3d point) => ((ViewStyleBaseBuilder)builder).ReferencePoint = point;
    /// <summary>
    /// The flag sets the projected style's Align property.
    /// </summary>
    internal static void SetProjectedFlag(object builder, bool associative) => ((ViewStyleProjectedBuilder)builder).Align = associative;
    /// <summary>
    /// This returns ViewStyleSmoothEdges, the same sub-builder GetViewStyleSmoothEdges returns.
    /// </summary>
    internal static object GetViewStyleEdgeDisplay(object builder) => ((ViewStyleBuilder)builder).ViewStyleSmoothEdges;
    /// <summary>
    /// This and the next setter act on the smooth edges builder: one sets SmoothEdge, the other
    /// sets EndGaps.
    /// </summary>
    internal static void SetEdgeDisplayFirst(object builder, bool flag) => ((ViewStyleSmoothEdgesBuilder)builder).SmoothEdge = flag;
    internal static void SetEdgeDisplaySecond(object builder, bool flag) => ((ViewStyleSmoothEdgesBuilder)builder).EndGaps = flag;
    internal static void SetHiddenLinesOption(object builder, bool flag) => ((ViewStyleHiddenLinesBuilder)builder).HiddenLine = flag;
    /// <summary>
    /// The argument is cast to string and passed to IsUrlReachable. A non-string throws
    /// InvalidCastException.
    /// </summary>
    internal static bool CheckPathValid(object path) => IsUrlReachable((string)path);
}
