/*
 * Thin static wrappers that cast an object argument to one NXOpen or .NET type and forward a
 * single property read, assignment or method call, so callers can hold drafting builders,
 * collections, sessions, encodings and regex results as plain object. A nested cache holds
 * delegate fields and comparison methods for sorting by a double key and for merging operation
 * groups. The rest is plain data structs for CAM operation groups, line endpoints, coordinate
 * extremes, sort keys, motion vectors and tool-operation pairs. Each wrapper uses an explicit
 * cast, so an argument of the wrong type throws InvalidCastException before the NX call runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using NXOpen;
using NXOpen.UF;
using NXOpen.CAM;
using NXOpen.TDP;
using System.Text.RegularExpressions;
using NXOpen.Features;
using System.CodeDom;
using System.Windows.Forms;
using NXOpen.Drawings;
using System.Runtime.InteropServices;
using NXOpen.GeometricUtilities;
using NXOpen.Annotations;
using NXOpen.Utilities;
using NXOpen.Drafting;
public partial class 后处理程式单FORNX11
{
    #region NX调用封装
    /// <summary>
    /// Sets Align on a section-view constraints builder passed as object.
    /// </summary>
    internal static void SetSectionAlign(object a, bool b)
    {
        ((NXOpen.Drawings.ViewStyleSectionConstraintsBuilder)a).Align = b;
    }

    /// <summary>
    /// The hidden-lines and smooth-edges width setters below take a preference Width value
    /// directly; only the builder is passed as object.
    /// </summary>
    internal static void SetHiddenLinesWidth(object a, NXOpen.Preferences.Width b)
    {
        ((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)a).Width = b;
    }

    internal static void SetSmoothEdgesWidth(object a, NXOpen.Preferences.Width b)
    {
        ((NXOpen.Drawings.ViewStyleSmoothEdgesBuilder)a).Width = b;
    }

    /// <summary>
    /// Returns the part's point collection, which CreatePoint3 then casts back to PointCollection
    /// to create a point.
    /// </summary>
    internal static object GetPoints(object a)
    {
        return ((NXOpen.BasePart)a).Points;
    }

    /// <summary>
    /// Creates a point at the given coordinates in the collection and returns it as object.
    /// </summary>
    internal static object CreatePoint3(object a, NXOpen.Point3d b)
    {
        return ((NXOpen.PointCollection)a).CreatePoint(b);
    }

    internal static object GetAlignmentPoint(object a)
    {
        return ((NXOpen.Drawings.ViewPlacementBuilder)a).AlignmentPoint;
    }

    /// <summary>
    /// Records a selection on a SelectTaggedObject as object b picked in view c at point e, so the
    /// builder gets both the picked object and where it was picked.
    /// </summary>
    internal static void SetSelectedPoint(object a, object b, object c, NXOpen.Point3d e)
    {
        ((NXOpen.SelectTaggedObject)a).SetValue((NXOpen.TaggedObject)b, (NXOpen.View)c, e);
    }

    internal static object GetAlignmentView(object a)
    {
        return ((NXOpen.Drawings.ViewPlacementBuilder)a).AlignmentView;
    }

    internal static object GetHingeLine(object a)
    {
        return ((NXOpen.Drawings.ViewStyleOrientationBuilder)a).HingeLine;
    }

    /// <summary>
    /// Creates a base-view builder from a DraftingViewCollection, seeded from the BaseView in b.
    /// </summary>
    internal static object CreateBaseViewBuilder2(object a, object b)
    {
        return ((NXOpen.Drawings.DraftingViewCollection)a).CreateBaseViewBuilder((NXOpen.Drawings.BaseView)b);
    }

    internal static object GetSecondaryComponents(object a)
    {
        return ((NXOpen.Drawings.BaseViewBuilder)a).SecondaryComponents;
    }

    /// <summary>
    /// Returns the part's direction collection, used the same way as GetPoints and GetPlanes.
    /// </summary>
    internal static object GetDirections2(object a)
    {
        return ((NXOpen.BasePart)a).Directions;
    }

    internal static void SetToleranceValue(object a, double b)
    {
        ((NXOpen.Drawings.ViewStyleGeneralBuilder)a).ToleranceValue = b;
    }

    /// <summary>
    /// Returns the view-style Scale as object.
    /// </summary>
    internal static object GetViewScale(object a)
    {
        return ((NXOpen.Drawings.ViewStyleGeneralBuilder)a).Scale;
    }

    internal static void SetExtractedEdges(object a, NXOpen.Preferences.GeneralExtractedEdgesOption b)
    {
        ((NXOpen.Drawings.ViewStyleGeneralBuilder)a).ExtractedEdges = b;
    }

    internal static void SetReverseDirection(object a, bool b)
    {
        ((NXOpen.Drawings.HingeLineBuilder)a).ReverseDirection = b;
    }

    /// <summary>
    /// Sets the denominator of a view scale builder; with a numerator of 1, a denominator of 2
    /// gives a 1:2 scale.
    /// </summary>
    internal static void SetDenominator(object a, double b)
    {
        ((NXOpen.Drawings.ViewScaleBuilder)a).Denominator = b;
    }

    internal static double ParseDouble2(object a)
    {
        return Convert.ToDouble((string)a);
    }

    internal static object GetWcs(object a)
    {
        return ((NXOpen.BasePart)a).WCS;
    }

    /// <summary>
    /// Returns the UF vector utility object that ScaleVector and AddVectors cast back to UFVec3.
    /// </summary>
    internal static object GetVec3(object a)
    {
        return ((NXOpen.UF.UFSession)a).Vec3;
    }

    /// <summary>
    /// Multiplies vector c by scalar b into the result array e; scaling {1, 0, 3} by 2 writes {2,
    /// 0, 6} into e.
    /// </summary>
    internal static void ScaleVector(object a, double b, object c, object e)
    {
        ((NXOpen.UF.UFVec3)a).Scale(b, (double[])c, (double[])e);
    }

    /// <summary>
    /// Marshal.SizeOf needs an object with a defined layout and throws on null; the size is meant
    /// for AllocateUnmanaged.
    /// </summary>
    internal static int GetStructureSize(object a)
    {
        return Marshal.SizeOf(a);
    }

    /// <summary>
    /// Memory from AllocHGlobal is not managed by the garbage collector and has to be released with
    /// Marshal.FreeHGlobal.
    /// </summary>
    internal static IntPtr AllocateUnmanaged(int a)
    {
        return Marshal.AllocHGlobal(a);
    }

    /// <summary>
    /// When c is true, StructureToPtr first frees what an earlier structure left at the pointer, so
    /// it should be false for freshly allocated memory.
    /// </summary>
    internal static void WriteStructureToPointer(object a, IntPtr b, bool c)
    {
        Marshal.StructureToPtr(a, b, c);
    }

    internal static object GetUi(object a)
    {
        return ((NXOpen.UF.UFSession)a).Ui;
    }

    internal static object GetCoordinateSystem(object a)
    {
        return ((NXOpen.WCS)a).CoordinateSystem;
    }

    /// <summary>
    /// Turns a runtime type handle into a Type, which ReadStructureFromPointer needs to know which
    /// structure to read.
    /// </summary>
    internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
    {
        return Type.GetTypeFromHandle(a);
    }

    /// <summary>
    /// Copies unmanaged memory at a into a new boxed instance of type b.
    /// </summary>
    internal static object ReadStructureFromPointer(IntPtr a, Type b)
    {
        return Marshal.PtrToStructure(a, b);
    }

    /// <summary>
    /// Adds vectors b and c component-wise into e; {1, 2, 3} plus {4, 5, 6} writes {5, 7, 9}.
    /// </summary>
    internal static void AddVectors(object a, object b, object c, object e)
    {
        ((NXOpen.UF.UFVec3)a).Add((double[])b, (double[])c, (double[])e);
    }

    internal static object GetDisp(object a)
    {
        return ((NXOpen.UF.UFSession)a).Disp;
    }

    /// <summary>
    /// Displays a temporary polyline in view b through the pointed arrays in c; e is the number of
    /// points passed.
    /// </summary>
    internal static void DisplayOgpPolyline2(object a, NXOpen.Tag b, object c, int e)
    {
        ((NXOpen.UF.UFDisp)a).DisplayOgpPolyline(b, (double[,])c, e);
    }

    internal static object GetSelectedObjects5(object a)
    {
        return ((NXOpen.BlockStyler.SelectObject)a).GetSelectedObjects();
    }

    /// <summary>
    /// Returns only the first match; if nothing matches, the result's Success is false, and a null
    /// input or pattern throws.
    /// </summary>
    internal static object MatchRegex(object a, object b)
    {
        return Regex.Match((string)a, (string)b);
    }

    /// <summary>
    /// Lists every logical drive; GetDriveType then reads the kind of each drive.
    /// </summary>
    internal static object GetDrives()
    {
        return DriveInfo.GetDrives();
    }

    internal static DriveType GetDriveType(object a)
    {
        return ((DriveInfo)a).DriveType;
    }

    /// <summary>
    /// Encoding.Unicode is UTF-16 little-endian, while GetUtf8Encoding returns UTF-8, so text read
    /// with the wrong one comes out garbled.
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
    /// Count and GetEnumerator run the regex over the whole input if it has not already been run;
    /// the enumerator yields Match objects.
    /// </summary>
    internal static int GetMatchCount(object a)
    {
        return ((MatchCollection)a).Count;
    }

    internal static object GetMatchEnumerator(object a)
    {
        return ((MatchCollection)a).GetEnumerator();
    }

    internal static void CloseReader(object a)
    {
        ((BinaryReader)a).Close();
    }

    internal static void DisposeStream(object a)
    {
        ((Stream)a).Dispose();
    }

    internal static object GetCustomSymbols(object a)
    {
        return ((NXOpen.Annotations.AnnotationManager)a).CustomSymbols;
    }

    /// <summary>
    /// Creates a custom-symbol builder from the collection; b is an existing CustomSymbol to edit.
    /// </summary>
    internal static object CreateCustomSymbolBuilder(object a, object b)
    {
        return ((NXOpen.Annotations.CustomSymbolCollection)a).CreateDraftingCustomSymbolBuilder((NXOpen.Annotations.CustomSymbol)b);
    }

    internal static object GetSymbolOrigin(object a)
    {
        return ((NXOpen.Annotations.BaseCustomSymbolBuilder)a).Origin;
    }

    internal static object GetSymbolScale(object a)
    {
        return ((NXOpen.Annotations.BaseCustomSymbolBuilder)a).Scale;
    }

    /// <summary>
    /// Assigns a numeric value to an expression, such as the symbol scale returned by
    /// GetSymbolScale.
    /// </summary>
    internal static void SetExpressionValue(object a, double b)
    {
        ((NXOpen.Expression)a).Value = b;
    }

    /// <summary>
    /// Creates a new LeaderData, which the stub, arrowhead and attachment setters configure before
    /// AppendLeader adds it to a leader list.
    /// </summary>
    internal static object CreateLeaderData2(object a)
    {
        return ((NXOpen.Annotations.AnnotationManager)a).CreateLeaderData();
    }

    internal static void SetStubSize(object a, double b)
    {
        ((NXOpen.Annotations.LeaderData)a).StubSize = b;
    }

    internal static void SetArrowhead(object a, NXOpen.Annotations.LeaderData.ArrowheadType b)
    {
        ((NXOpen.Annotations.LeaderData)a).Arrowhead = b;
    }

    internal static void SetVerticalAttachment(object a, NXOpen.Annotations.LeaderVerticalAttachment b)
    {
        ((NXOpen.Annotations.LeaderData)a).VerticalAttachment = b;
    }

    internal static object GetSymbolLeader(object a)
    {
        return ((NXOpen.Annotations.BaseCustomSymbolBuilder)a).Leader;
    }

    internal static object GetLeaders(object a)
    {
        return ((NXOpen.Annotations.LeaderBuilder)a).Leaders;
    }

    internal static void AppendLeader(object a, object b)
    {
        ((NXOpen.Annotations.LeaderDataList)a).Append((NXOpen.Annotations.LeaderData)b);
    }

    internal static void SetStubSide(object a, NXOpen.Annotations.LeaderSide b)
    {
        ((NXOpen.Annotations.LeaderData)a).StubSide = b;
    }

    internal static object GetDraftingManager(object a)
    {
        return ((NXOpen.Part)a).DraftingManager;
    }

    /// <summary>
    /// Creates a cut-copy-paste builder from the part's drafting manager, reached through
    /// GetDraftingManager.
    /// </summary>
    internal static object CreateCutCopyPasteBuilder2(object a)
    {
        return ((NXOpen.Drafting.DraftingApplicationManager)a).CreateCutCopyPasteBuilder();
    }

    internal static void SetDestinationView(object a, object b)
    {
        ((NXOpen.Drafting.CutCopyPasteBuilder)a).DestinationView = (NXOpen.View)b;
    }

    internal static object GetCutCopyPasteLeader(object a)
    {
        return ((NXOpen.Drafting.CutCopyPasteBuilder)a).CutCopyPasteLeader;
    }

    internal static void SetLeaderDestinationView(object a, object b)
    {
        ((NXOpen.Drafting.CutCopyPasteLeaderBuilder)a).DestinationView = (NXOpen.View)b;
    }

    internal static void SetDefaultToPoint2(object a, NXOpen.Point3d b)
    {
        ((NXOpen.Drafting.CutCopyPasteBuilder)a).SetDefaultToPoint(b);
    }

    internal static void SetOriginals(object a, NXOpen.Drafting.CutCopyPasteBuilder.TypeOperation b)
    {
        ((NXOpen.Drafting.CutCopyPasteBuilder)a).Originals = b;
    }

    internal static object GetObjectsToCopy(object a)
    {
        return ((NXOpen.Drafting.CutCopyPasteBuilder)a).ObjectsToCopy;
    }

    /// <summary>
    /// Adds the whole array of tagged objects to the selection list and returns the list's bool
    /// result.
    /// </summary>
    internal static bool AddTaggedObjects(object a, object b)
    {
        return ((NXOpen.SelectTaggedObjectList)a).Add((NXOpen.TaggedObject[])b);
    }

    internal static object GetPlanes(object a)
    {
        return ((NXOpen.BasePart)a).Planes;
    }

    /// <summary>
    /// Creates a plane through point b with normal c, which SetPlaneToRestrictMotion can then
    /// assign to the paste builder.
    /// </summary>
    internal static object CreatePlane5(object a, NXOpen.Point3d b, NXOpen.Vector3d c, NXOpen.SmartObject.UpdateOption e)
    {
        return ((NXOpen.PlaneCollection)a).CreatePlane(b, c, e);
    }

    internal static void SetPlaneToRestrictMotion(object a, object b)
    {
        ((NXOpen.Drafting.CutCopyPasteBuilder)a).PlaneToRestrictMotion = (NXOpen.Plane)b;
    }

    /// <summary>
    /// Returns the builder's motion object; the distance-angle, along-curve and OrientXpress
    /// getters below descend from it.
    /// </summary>
    internal static object GetTransform(object a)
    {
        return ((NXOpen.Drafting.CutCopyPasteBuilder)a).Transform;
    }

    internal static object GetDistanceAngle(object a)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)a).DistanceAngle;
    }

    internal static object GetOrientXpress(object a)
    {
        return ((NXOpen.GeometricUtilities.ModlDistanceAngle)a).OrientXpress;
    }

    internal static void SetAxisOption(object a, NXOpen.GeometricUtilities.OrientXpressBuilder.Axis b)
    {
        ((NXOpen.GeometricUtilities.OrientXpressBuilder)a).AxisOption = b;
    }

    internal static void SetPlaneOption(object a, NXOpen.GeometricUtilities.OrientXpressBuilder.Plane b)
    {
        ((NXOpen.GeometricUtilities.OrientXpressBuilder)a).PlaneOption = b;
    }

    internal static object GetAlongCurveAngle(object a)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)a).AlongCurveAngle;
    }

    internal static object GetAlongCurve(object a)
    {
        return ((NXOpen.GeometricUtilities.ModlAlongCurveAngle)a).AlongCurve;
    }

    internal static object GetMotionOrientXpress(object a)
    {
        return ((NXOpen.GeometricUtilities.ModlMotion)a).OrientXpress;
    }

    internal static void SetMotionOption(object a, NXOpen.GeometricUtilities.ModlMotion.Options b)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)a).Option = b;
    }

    internal static void SetMotionUpdateOption(object a, NXOpen.SmartObject.UpdateOption b)
    {
        ((NXOpen.GeometricUtilities.ModlMotion)a).SetUpdateOption(b);
    }

    internal static void SetIsLeaderSelection(object a, bool b)
    {
        ((NXOpen.Drafting.CutCopyPasteLeaderBuilder)a).IsLeaderSelection = b;
    }

    /// <summary>
    /// Sets the move applied on commit from orientation matrix b and translation vector c.
    /// </summary>
    internal static void SetMoveOnCommit2(object a, NXOpen.Matrix3x3 b, NXOpen.Vector3d c)
    {
        ((NXOpen.Drafting.CutCopyPasteLeaderBuilder)a).SetMoveOnCommit(b, c);
    }

    /// <summary>
    /// Creates a builder that smashes a custom symbol; GetSmashSymbol reaches the symbol it acts
    /// on.
    /// </summary>
    internal static object CreateSmashCustomSymbolBuilder2(object a)
    {
        return ((NXOpen.Annotations.CustomSymbolCollection)a).CreateSmashCustomSymbolBuilder();
    }

    internal static object GetSmashSymbol(object a)
    {
        return ((NXOpen.Annotations.SmashCustomSymbolBuilder)a).Symbol;
    }

    internal static NXOpen.Point3d GetAnnotationOrigin(object a)
    {
        return ((NXOpen.Annotations.Annotation)a).AnnotationOrigin;
    }

    /// <summary>
    /// Adds displayable object b, picked in view c at point e, to the selection list and returns
    /// the list's bool result.
    /// </summary>
    internal static bool AddDisplayableObject(object a, object b, object c, NXOpen.Point3d e)
    {
        return ((NXOpen.SelectDisplayableObjectList)a).Add((NXOpen.DisplayableObject)b, (NXOpen.View)c, e);
    }
    #endregion

    #region 排序与合并委托
    /// <summary>
    /// Holds the static delegate fields and the instance methods meant for them; DefaultInstance is
    /// a single shared instance whose methods can be bound to those fields.
    /// </summary>
    [Serializable]
    private sealed class DelegateCache
    {
        public static readonly DelegateCache DefaultInstance = new DelegateCache();
        public static Func<OperationGroup, OperationGroup, OperationGroup> MergeGroups;
        public static Comparison<IntAndDouble> ByNumber;
        public static Comparison<IntAndDouble> ByNumberSecond;
        public static Comparison<IntAndDouble> ByNumberThird;
        public static Func<KeyValuePair<string, int>, int> PairValueSelector;
        public static Func<KeyValuePair<string, int>, string> PairKeySelector;
        public static Func<KeyValuePair<string, int>, int> PairValueOrdinalSelector;

        /// <summary>
        /// Merges two groups by keeping the one whose group name is longer, with a null group
        /// counting as length 0. A group named "AB" beats a null group, 2 to 0, and on a tie b
        /// wins, so two names of length 3 return b.
        /// </summary>
        internal OperationGroup SelectGroupWithLongerName(OperationGroup a, OperationGroup b)
        {
            int lengthA = a.group == null ? 0 : a.group.Name.Length;
            int lengthB = b.group == null ? 0 : b.group.Name.Length;
            return lengthA > lengthB ? a : b;
        }

        /// <summary>
        /// Orders by num ascending; item plays no part in the order. double.CompareTo places NaN
        /// before every other value, and List.Sort is not stable, so equal num values can come out
        /// in any order.
        /// </summary>
        internal int CompareByNumber(IntAndDouble ea, IntAndDouble eb)
        {
            return ea.num.CompareTo(eb.num);
        }

        /// <summary>
        /// Same ascending num order as CompareByNumber.
        /// </summary>
        internal int CompareByNumberSecond(IntAndDouble ea, IntAndDouble eb)
        {
            return ea.num.CompareTo(eb.num);
        }

        /// <summary>
        /// Same ascending num order as CompareByNumber.
        /// </summary>
        internal int CompareByNumberThird(IntAndDouble ea, IntAndDouble eb)
        {
            return ea.num.CompareTo(eb.num);
        }

        /// <summary>
        /// Key selector for ordering string-to-int pairs by their int value.
        /// </summary>
        internal int ReadPairValue(KeyValuePair<string, int> s)
        {
            return s.Value;
        }

        /// <summary>
        /// Returns the string key of a pair, for ordering or projecting pairs by name.
        /// </summary>
        internal string ReadPairKey(KeyValuePair<string, int> x)
        {
            return x.Key;
        }

        /// <summary>
        /// Returns the int value, the same as ReadPairValue.
        /// </summary>
        internal int ReadPairValueOrdinal(KeyValuePair<string, int> x)
        {
            return x.Value;
        }
    }
    #endregion

    #region   程式单排序数据类
    /// <summary>
    /// Holds one CAM group with its operations, tool and cutting values. Since it is a struct,
    /// copying it copies the fields, but the opers array is still shared between copies.
    /// </summary>
    public struct OperationGroup
    {
        public NXOpen.CAM.CAMObject group;
        public CAMObject[] opers;
        public NXOpen.CAM.Tool tool;
        public Int32 toolnumber;
        public double speed;
        public double feed;
        /// <summary>
        /// The nullable values are null when no value was set, so readers must check HasValue
        /// before use.
        /// </summary>
        public double? minz;
        public double? PlungeSpeed;
        public double? FeedSpeed;
        public double time;
        public string methodname;
        public bool cutcom;
        public int cutcomnum;
        public string opernote;
        public int feanum;
        public string cujin;
    }
    #endregion

    #region 生成点数据类
    public struct Linepoint
    {
        public NXOpen.Point3d starpoint;
        public NXOpen.Point3d endpoint;
    }
    #endregion

    #region 最大/小值数据类
    /// <summary>
    /// Lists of int arrays for each axis extreme; as with any struct holding lists, copies share
    /// the same list objects.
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
    /// The lowest and highest X, Y and Z values, plus the matching item lists in maxitem.
    /// </summary>
    public struct MaxXYZ
    {
        public double xmax;
        public double xmin;
        public double YMax;
        public double ymin;
        public double ZMax;
        public double zmin;
        public MaxItem maxitem;
    }
    #endregion

    #region 工时排序数据类
    /// <summary>
    /// Pairs an index with a double key; the DelegateCache comparers sort on num only, so item just
    /// travels along with it.
    /// </summary>
    public struct IntAndDouble
    {
        public int item;
        public double num;
    }
    #endregion

    #region 运动向量数据类
    /// <summary>
    /// Two double arrays for motion; they are null until assigned.
    /// </summary>
    public struct MotionVectors
    {
        public double[] XAndY;
        public double[] XAndNotY;
    }
    #endregion

    #region 刀具与操作关键词数据类
    /// <summary>
    /// Pairs a tool with an operation, both held as CAMObject.
    /// </summary>
    public struct ToolOper
    {
        public NXOpen.CAM.CAMObject TOOL;
        public NXOpen.CAM.CAMObject Oper;
    }
    #endregion
}
