/*
 * Provides static pass-through helpers that take arguments typed as object, cast them to one
 * concrete NX Open or .NET type, and forward to a single property, method or static call, handing
 * the result back as object or as a primitive. Callers can therefore hold NX and .NET values as
 * plain objects and still reach their members through these helpers. No helper keeps state, so
 * they can be called in any order. A wrong argument type fails at the cast with
 * InvalidCastException. A null argument passes the cast and then fails with NullReferenceException
 * on the member access, except where a static library call receives it. The nested structs at the
 * end carry data in public fields and have no behaviour of their own.
 */
using System; using System.ComponentModel; 
#pragma warning disable CS1591
public partial class 后处理程式单FORNX1872{internal static NXOpen.CAM.NcmPlanarBuilder.CutcomTypes GetCutcomType(object a)=>((NXOpen.CAM.NcmPlanarBuilder)a).CutcomType;
/// <summary>
/// The cast accepts any MillOperationBuilder or derived builder. The cut parameters come back boxed
/// as object, so a caller must cast again to use them, for example before passing them to
/// GetWallStock or GetFloorStock.
/// </summary>
internal static object GetCutParameters(object a)=>((NXOpen.CAM.MillOperationBuilder)a).CutParameters;
internal static object GetWallGeometry(object a)=>((NXOpen.CAM.FaceMillingBuilder)a).WallGeometry;
/// <summary>
/// The index b is handed unchanged to FindItem, and the returned item is boxed for GetScCollector,
/// which casts it to GeometrySet.
/// </summary>
internal static object FindGeometrySet(object a,int b)=>((NXOpen.CAM.GeometrySetList)a).FindItem(b);
internal static object GetScCollector(object a)=>((NXOpen.CAM.GeometrySet)a).ScCollector;
/// <summary>
/// GetObjects returns an array, which is returned as object and must be cast back to an array by
/// the caller.
/// </summary>
internal static object GetScCollectorObjects(object a)=>((NXOpen.ScCollector)a).GetObjects();
internal static object GetWallStock(object a)=>((NXOpen.CAM.MillCutParameters)a).WallStock;
internal static object GetFeedsBuilder(object a)=>((NXOpen.CAM.MillOperationBuilder)a).FeedsBuilder;
internal static object GetFloorStock(object a)=>((NXOpen.CAM.MillCutParameters)a).FloorStock;
internal static object GetPartMaterial2(object a)=>((NXOpen.CAM.CAMSetup)a).GetPartMaterial();
/// <summary>
/// This returns the non-generic IEnumerator, so the caller drives it with MoveNext and Current and
/// gets each Match as object.
/// </summary>
internal static object GetMatchEnumerator(object a)=>((System.Text.RegularExpressions.MatchCollection)a).GetEnumerator();
internal static object GetMatchGroups(object a)=>((System.Text.RegularExpressions.Match)a).Groups;
/// <summary>
/// double.Parse uses the current culture, so "1,5" and "1.5" read differently depending on regional
/// settings. It throws FormatException on malformed text and ArgumentNullException on null.
/// </summary>
internal static double ParseDouble(object a){return double.Parse((string)a);}
internal static object RegexMatches(object a,object b)=>((System.Text.RegularExpressions.Regex)a).Matches((string)b);
internal static double GetToolpathTime2(object a)=>((NXOpen.CAM.Operation)a).GetToolpathTime();
internal static object GetUfParam(object a)=>((NXOpen.UF.UFSession)a).Param;
/// <summary>
/// Returns true for both null and a zero-length string, so a caller cannot tell these two cases
/// apart.
/// </summary>
internal static bool IsNullOrEmptyString(object a){return string.IsNullOrEmpty((string)a);}
/// <summary>
/// Path.GetDirectoryName returns null for a root path such as a drive root, and also for a null
/// argument.
/// </summary>
internal static object GetDirectoryName(object a){return System.IO.Path.GetDirectoryName((string)a);}
internal static object GetFileNameWithoutExt(object a){return System.IO.Path.GetFileNameWithoutExtension((string)a);}
/// <summary>
/// The extension keeps its leading period, so "a.txt" gives ".txt". A name without an extension
/// gives an empty string.
/// </summary>
internal static object GetFileExtension(object a){return System.IO.Path.GetExtension((string)a);}
/// <summary>
/// This is the static overload: a is the input, b the pattern and c the replacement, with no
/// timeout or options.
/// </summary>
internal static object RegexReplace(object a,object b,object c){return System.Text.RegularExpressions.Regex.Replace((string)a,(string)b,(string)c);}
/// <summary>
/// Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET Core and
/// later, so written bytes depend on the runtime.
/// </summary>
internal static object GetDefaultEncoding(){return System.Text.Encoding.Default;}
internal static object GetEncodedBytes(object a,object b)=>((System.Text.Encoding)a).GetBytes((string)b);
/// <summary>
/// Writes e bytes taken from the array starting at offset c. It throws if c plus e runs past the
/// end of the array.
/// </summary>
internal static void WriteBytes(object a,object b,int c,int e)=>((System.IO.Stream)a).Write((byte[])b,c,e);
internal static void WriteTextLine(object a,object b)=>((System.IO.TextWriter)a).WriteLine((string)b);
/// <summary>
/// Close also releases the underlying stream or file.
/// </summary>
internal static void CloseReader(object a)=>((System.IO.TextReader)a).Close();
/// <summary>
/// Flush pushes buffered text to the underlying stream without closing it.
/// </summary>
internal static void FlushWriter(object a)=>((System.IO.TextWriter)a).Flush();
internal static void CloseWriter(object a)=>((System.IO.TextWriter)a).Close();
/// <summary>
/// CreateDefault picks the built-in handler for the URI scheme and ignores prefixes registered with
/// WebRequest.RegisterPrefix.
/// </summary>
internal static object CreateWebRequest(object a){return System.Net.WebRequest.CreateDefault((System.Uri)a);}
/// <summary>
/// The timeout is in milliseconds; -1 (Timeout.Infinite) waits indefinitely.
/// </summary>
internal static void SetRequestTimeout(object a,int b)=>((System.Net.WebRequest)a).Timeout=b;
/// <summary>
/// For HTTP, GetResponse throws WebException on error status codes and on timeouts rather than
/// returning a response.
/// </summary>
internal static object GetWebResponse(object a)=>((System.Net.WebRequest)a).GetResponse();
/// <summary>
/// The cast only succeeds for HTTP or HTTPS responses; other schemes return other response types.
/// </summary>
internal static System.Net.HttpStatusCode GetResponseStatus(object a)=>((System.Net.HttpWebResponse)a).StatusCode;
internal static bool FileExists(object a){return System.IO.File.Exists((string)a);}
/// <summary>
/// The search is culture-sensitive and returns -1 when b is absent; for example "a.b.c" searched
/// for "." gives 3.
/// </summary>
internal static int LastIndexOfString(object a,object b)=>((string)a).LastIndexOf((string)b);
/// <summary>
/// Takes c characters starting at index b. For example "a.b.c" with 3 and 2 gives ".c", and any
/// range past the end throws ArgumentOutOfRangeException.
/// </summary>
internal static object SubstringAt(object a,int b,int c)=>((string)a).Substring(b,c);
/// <summary>
/// When c is false and the destination exists, File.Copy throws IOException; when true it
/// overwrites.
/// </summary>
internal static void CopyFile(object a,object b,bool c){System.IO.File.Copy((string)a,(string)b,c);}
internal static int GetStringLength(object a)=>((string)a).Length;
/// <summary>
/// b is a wildcard pattern such as "*.txt", and c chooses between the top directory only and all
/// subdirectories. The result is a string[] of full paths, returned as object.
/// </summary>
internal static object GetFilesInDirectory(object a,object b,System.IO.SearchOption c){return System.IO.Directory.GetFiles((string)a,(string)b,c);}
/// <summary>
/// Only the immediate subdirectories are returned, not nested ones.
/// </summary>
internal static object GetSubdirectories(object a)=>((System.IO.DirectoryInfo)a).GetDirectories();
/// <summary>
/// Name is the last path component only, for example "b" for a directory "C:\a\b".
/// </summary>
internal static object GetFileSystemName(object a)=>((System.IO.FileSystemInfo)a).Name;
internal static object GetAnnotations(object a)=>((NXOpen.BasePart)a).Annotations;
/// <summary>
/// Under the NX Open builder convention, b is the note to edit and null starts a new note.
/// </summary>
internal static object CreateDraftingNote(object a,object b)=>((NXOpen.Annotations.AnnotationManager)a).CreateDraftingNoteBuilder((NXOpen.Annotations.SimpleDraftingAid)b);
internal static void SetOriginAnchor(object a,NXOpen.Annotations.OriginBuilder.AlignmentPosition b)=>((NXOpen.Annotations.OriginBuilder)a).Anchor=b;
internal static object GetNoteStyle(object a)=>((NXOpen.Annotations.DraftingNoteBuilder)a).Style;
internal static void SetGeneralTextFont(object a,int b)=>((NXOpen.Annotations.LetteringStyleBuilder)a).GeneralTextFont=b;
internal static object GetFonts(object a)=>((NXOpen.BasePart)a).Fonts;
internal static void SetTextAngle(object a,double b)=>((NXOpen.Annotations.LetteringStyleBuilder)a).Angle=b;
internal static void SetGeneralTextSize(object a,double b)=>((NXOpen.Annotations.LetteringStyleBuilder)a).GeneralTextSize=b;
internal static void SetTextCharSpaceFactor(object a,double b)=>((NXOpen.Annotations.LetteringStyleBuilder)a).GeneralTextCharSpaceFactor=b;
internal static object GetNoteOrigin(object a)=>((NXOpen.Annotations.DraftingNoteBuilder)a).Origin;
internal static object GetTextBlock(object a)=>((NXOpen.Annotations.TextWithEditControlsBuilder)a).TextBlock;
/// <summary>
/// SetText takes an array whose elements become separate lines of the note.
/// </summary>
internal static void SetTextLines(object a,object b)=>((NXOpen.Annotations.TextWithSymbolsBuilder)a).SetText((string[])b);
internal static void SetTextAspectRatio(object a,double b)=>((NXOpen.Annotations.LetteringStyleBuilder)a).GeneralTextAspectRatio=b;
internal static object GetNoteText(object a)=>((NXOpen.Annotations.DraftingNoteBuilder)a).Text;
/// <summary>
/// As with drafting notes, b is the base view to edit, and null creates a new one.
/// </summary>
internal static object CreateBaseView(object a,object b)=>((NXOpen.Drawings.DraftingViewCollection)a).CreateBaseViewBuilder((NXOpen.Drawings.BaseView)b);
internal static void SetPlacementAssociative(object a,bool b)=>((NXOpen.Drawings.ViewPlacementBuilder)a).Associative=b;
internal static object GetModelingViews(object a)=>((NXOpen.BasePart)a).ModelingViews;
internal static object FindModelingView(object a,object b)=>((NXOpen.ModelingViewCollection)a).FindObject((string)b);
internal static object GetSelectedModelView(object a)=>((NXOpen.Drawings.BaseViewBuilder)a).SelectModelView;
internal static object GetBaseViewPlacement(object a)=>((NXOpen.Drawings.BaseViewBuilder)a).Placement;
internal static object GetSecondaryComponents(object a)=>((NXOpen.Drawings.BaseViewBuilder)a).SecondaryComponents;
internal static void SetComponentObjectType(object a,NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry b)=>((NXOpen.Drawings.DraftingComponentSelectionBuilder)a).ObjectType=b;
internal static object GetBaseViewStyle(object a)=>((NXOpen.Drawings.BaseViewBuilder)a).Style;
internal static object GetViewStyleBase(object a)=>((NXOpen.Drawings.ViewStyleBuilder)a).ViewStyleBase;
internal static void SetViewStyleBasePart(object a,object b)=>((NXOpen.Drawings.ViewStyleBaseBuilder)a).Part=(NXOpen.Part)b;
/// <summary>
/// Sets the part by name, while SetViewStyleBasePart sets it by object reference.
/// </summary>
internal static void SetViewStyleBasePartName(object a,object b)=>((NXOpen.Drawings.ViewStyleBaseBuilder)a).PartName=(string)b;
internal static bool IsPartFullyLoaded(object a)=>((NXOpen.BasePart)a).IsFullyLoaded;
internal static void SetSelectedView(object a,object b)=>((NXOpen.Drawings.SelectModelViewBuilder)a).SelectedView=(NXOpen.ModelingView)b;
internal static void SetInheritArrangement(object a,bool b)=>((NXOpen.Assemblies.ArrangementsBuilder)a).InheritArrangementFromParent=b;
internal static object GetViewStyleOrientation(object a)=>((NXOpen.Drawings.ViewStyleBuilder)a).ViewStyleOrientation;
internal static object GetOrientationOvt(object a)=>((NXOpen.Drawings.ViewStyleOrientationBuilder)a).Ovt;
internal static void SetOvtNormalDirection(object a,object b)=>((NXOpen.Drawings.OvtBuilder)a).NormalDirection=(NXOpen.Direction)b;
internal static void SetSelectedArrangement(object a,object b)=>((NXOpen.Assemblies.ArrangementsBuilder)a).SelectedArrangement=(NXOpen.Assemblies.Arrangement)b;
internal static object GetStyleArrangement(object a)=>((NXOpen.Drawings.ViewStyleBaseBuilder)a).Arrangement;
internal static object GetViewStyleGeneral(object a)=>((NXOpen.Drawings.ViewStyleBuilder)a).ViewStyleGeneral;
internal static void SetCenterlines(object a,bool b)=>((NXOpen.Drawings.ViewStyleGeneralBuilder)a).Centerlines=b;
internal static object GetUnitCollection(object a)=>((NXOpen.BasePart)a).UnitCollection;
internal static object FindUnit(object a,object b)=>((NXOpen.UnitCollection)a).FindObject((string)b);
internal static object GetExpressions(object a)=>((NXOpen.BasePart)a).Expressions;
/// <summary>
/// b is the expression formula text and c the unit found through FindUnit. The new expression stays
/// in the part's collection until DeleteExpression removes it.
/// </summary>
internal static object CreateExpressionWithUnits(object a,object b,object c)=>((NXOpen.ExpressionCollection)a).CreateSystemExpressionWithUnits((string)b,(NXOpen.Unit)c);
/// <summary>
/// b is the origin point, c the direction vector and e controls when the direction updates.
/// </summary>
internal static object CreateDirection3(object a,NXOpen.Point3d b,NXOpen.Vector3d c,NXOpen.SmartObject.UpdateOption e)=>((NXOpen.DirectionCollection)a).CreateDirection(b,c,e);
internal static object GetDirections3(object a)=>((NXOpen.BasePart)a).Directions;
internal static void SetOvtXDirection(object a,object b)=>((NXOpen.Drawings.OvtBuilder)a).XDirection=(NXOpen.Direction)b;
internal static void DeleteExpression(object a,object b)=>((NXOpen.ExpressionCollection)a).Delete((NXOpen.Expression)b);
internal static object GetViewScale(object a)=>((NXOpen.Drawings.BaseViewBuilder)a).Scale;
/// <summary>
/// Scale is numerator over denominator, so a numerator of 1 with SetScaleDenominator 2 gives a 1:2
/// view.
/// </summary>
internal static void SetScaleNumerator(object a,double b)=>((NXOpen.Drawings.ViewScaleBuilder)a).Numerator=b;
internal static object GetPlacementOptions(object a)=>((NXOpen.Drawings.ViewPlacementBuilder)a).Placement;
internal static void SetSelectNXObjectValue(object a,object b,object c,NXOpen.Point3d e)=>((NXOpen.SelectNXObject)a).SetValue((NXOpen.NXObject)b,(NXOpen.View)c,e);
/// <summary>
/// b is the projected view to edit; null creates a new one under the builder convention.
/// </summary>
internal static object CreateProjectedView(object a,object b)=>((NXOpen.Drawings.DraftingViewCollection)a).CreateProjectedViewBuilder((NXOpen.Drawings.ProjectedView)b);
internal static object GetProjectedPlacement(object a)=>((NXOpen.Drawings.ProjectedViewBuilder)a).Placement;
internal static void SetAlignmentMethod(object a,NXOpen.Drawings.ViewPlacementBuilder.Method b)=>((NXOpen.Drawings.ViewPlacementBuilder)a).AlignmentMethod=b;
internal static void SetAlignmentVector(object a,object b)=>((NXOpen.Drawings.ViewPlacementBuilder)a).AlignmentVector=(NXOpen.Direction)b;
internal static void SetAlignmentOption(object a,NXOpen.Drawings.ViewPlacementBuilder.Option b)=>((NXOpen.Drawings.ViewPlacementBuilder)a).AlignmentOption=b;
internal static object GetProjectedSecondaryComponents(object a)=>((NXOpen.Drawings.ProjectedViewBuilder)a).SecondaryComponents;
internal static object GetProjectedParent(object a)=>((NXOpen.Drawings.ProjectedViewBuilder)a).Parent;
internal static object GetParentView(object a)=>((NXOpen.Drawings.ParentViewBuilder)a).View;
internal static void SetSelectedDraftingView(object a,object b)=>((NXOpen.Drawings.SelectDraftingView)a).Value=(NXOpen.Drawings.DraftingView)b;
internal static void SetOrient(object a,bool b)=>((NXOpen.Drawings.ViewStyleDetailBuilder)a).Orient=b;
internal static object GetProjectedStyle(object a)=>((NXOpen.Drawings.ProjectedViewBuilder)a).Style;
internal static object GetGeneralScale(object a)=>((NXOpen.Drawings.ViewStyleGeneralBuilder)a).Scale;
internal static object GetPerspectiveStyle(object a)=>((NXOpen.Drawings.ViewStyleBuilder)a).ViewStylePerspective;
internal static void SetPerspectiveViewOrigin(object a,NXOpen.Point3d b)=>((NXOpen.Drawings.ViewStylePerspectiveBuilder)a).ViewOrigin=b;
internal static object GetViewStyleProjected(object a)=>((NXOpen.Drawings.ViewStyleBuilder)a).ViewStyleProjected;
internal static void SetProjectedScale(object a,bool b)=>((NXOpen.Drawings.ViewStyleProjectedBuilder)a).Scale=b;
internal static void SetProjectedAlign(object a,bool b)=>((NXOpen.Drawings.ViewStyleProjectedBuilder)a).Align=b;
internal static object GetSectionConstraints(object a)=>((NXOpen.Drawings.ViewStyleBuilder)a).ViewStyleSectionConstraints;
internal static void SetSectionConstraintsAlign(object a,bool b)=>((NXOpen.Drawings.ViewStyleSectionConstraintsBuilder)a).Align=b;
internal static object GetHiddenLinesStyle(object a)=>((NXOpen.Drawings.ViewStyleBuilder)a).ViewStyleHiddenLines;
internal static void SetHiddenLinesFont(object a,NXOpen.Preferences.Font b)=>((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)a).Font=b;
internal static object GetAlignmentPoint(object a)=>((NXOpen.Drawings.ViewPlacementBuilder)a).AlignmentPoint;
internal static void SetSelectTaggedValue(object a,object b,object c,NXOpen.Point3d e)=>((NXOpen.SelectTaggedObject)a).SetValue((NXOpen.TaggedObject)b,(NXOpen.View)c,e);
internal static object GetAlignmentView(object a)=>((NXOpen.Drawings.ViewPlacementBuilder)a).AlignmentView;
internal static void SetScaleDenominator(object a,double b)=>((NXOpen.Drawings.ViewScaleBuilder)a).Denominator=b;
internal static void SetHiddenLinesWidth(object a,NXOpen.Preferences.Width b)=>((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)a).Width=b;
internal static double ParseToDouble(object a){return System.Convert.ToDouble((string)a);}
/// <summary>
/// Multiplies vector c by b into e; for example 2 and {1,0,3} give {2,0,6}. e must be an existing
/// three-element array.
/// </summary>
internal static void ScaleVector(object a,double b,object c,object e)=>((NXOpen.UF.UFVec3)a).Scale(b,(double[])c,(double[])e);
internal static object GetUfVec3(object a)=>((NXOpen.UF.UFSession)a).Vec3;
/// <summary>
/// Marshal.SizeOf on an instance gives its unmanaged layout size, which can differ from its managed
/// size.
/// </summary>
internal static int GetStructureSize(object a){return System.Runtime.InteropServices.Marshal.SizeOf(a);}
/// <summary>
/// b must point to at least GetStructureSize bytes. When c is true, the marshaller frees the
/// structure's old contents at b before copying.
/// </summary>
internal static void StructureToPointer(object a,nint b,bool c){System.Runtime.InteropServices.Marshal.StructureToPtr(a,b,c);}
internal static object GetUfUi(object a)=>((NXOpen.UF.UFSession)a).Ui;
internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle a){return System.Type.GetTypeFromHandle(a);}
/// <summary>
/// Returns a new boxed instance of type b read from the memory at a; a type from GetTypeFromHandle
/// fits here.
/// </summary>
internal static object PointerToStructure(nint a,System.Type b){return System.Runtime.InteropServices.Marshal.PtrToStructure(a,b);}
/// <summary>
/// Computes b minus c into e; for example {3,4,5} minus {1,1,1} gives {2,3,4}.
/// </summary>
internal static void SubtractVector(object a,object b,object c,object e)=>((NXOpen.UF.UFVec3)a).Sub((double[])b,(double[])c,(double[])e);
internal static void AddVector(object a,object b,object c,object e)=>((NXOpen.UF.UFVec3)a).Add((double[])b,(double[])c,(double[])e);
/// <summary>
/// b tags the view, c holds the polyline points as a two-dimensional array and e is the point count
/// passed to NX.
/// </summary>
internal static void DisplayPolyline(object a,NXOpen.Tag b,object c,int e)=>((NXOpen.UF.UFDisp)a).DisplayOgpPolyline(b,(double[,])c,e);
/// <summary>
/// Regex.Match never returns null; when nothing matches, the returned Match has Success false.
/// </summary>
internal static object RegexMatch(object a,object b){return System.Text.RegularExpressions.Regex.Match((string)a,(string)b);}
internal static object GetDrives(){return System.IO.DriveInfo.GetDrives();}
internal static object GetUtf8Encoding(){return System.Text.Encoding.UTF8;}
internal static object GetUnicodeEncoding(){return System.Text.Encoding.Unicode;}
/// <summary>
/// Reading Count makes the lazily filled MatchCollection scan the whole input.
/// </summary>
internal static int GetMatchCount(object a)=>((System.Text.RegularExpressions.MatchCollection)a).Count;
/// <summary>
/// ReadBytes returns fewer than b bytes near the end of the stream, and an empty array at the end,
/// instead of throwing.
/// </summary>
internal static object ReadBytes4(object a,int b)=>((System.IO.BinaryReader)a).ReadBytes(b);
internal static object GetBigEndianUnicodeEncoding(){return System.Text.Encoding.BigEndianUnicode;}
/// <summary>
/// Disposing the stream closes it, so later reads or writes throw ObjectDisposedException.
/// </summary>
internal static void DisposeStream(object a)=>((System.IO.Stream)a).Dispose();
/// <summary>
/// These structs are value types, so assigning one copies its fields. Arrays and lists inside are
/// copied as references and stay shared. In a default instance every array and list field is null,
/// including the six lists of the MaxItem embedded in MaxXYZ, and the double? fields of GroupInfo
/// start with no value.
/// </summary>
public struct GroupInfo{public NXOpen.CAM.CAMObject group;public NXOpen.CAM.CAMObject[] opers;public NXOpen.CAM.Tool tool;public int toolnumber;public double speed;public double feed;public double? MinZ;public double? PlungeSpeed;public double? FinishSpeed;public double time;public string methodname;public bool cutcom;public string opernote;public int feanum;public string cujin;}public struct IntAndDouble{public int item;public double num;}public struct Linepoint{public NXOpen.Point3d starpoint;public NXOpen.Point3d endpoint;}public struct MaxItem{public System.Collections.Generic.List<int[]>xmaxitem;public System.Collections.Generic.List<int[]>xminitem;public System.Collections.Generic.List<int[]>ymaxitem;public System.Collections.Generic.List<int[]>yminitem;public System.Collections.Generic.List<int[]>zmaxitem;public System.Collections.Generic.List<int[]>zminitem;}public struct MaxXYZ{public double xmax;public double xmin;public double ymax;public double ymin;public double zmax;public double zmin;public MaxItem maxitem;}public struct AxisFrame{public double[]PositiveCoordinates;public double[]NegativeCoordinates;}public struct ToolOper{public NXOpen.CAM.CAMObject TOOL;public NXOpen.CAM.CAMObject Oper;}}
#pragma warning restore CS1591
