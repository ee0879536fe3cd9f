/*
 * Duplicates and edits NX CAM operations and their toolpaths from a BlockStyler dialog class. The
 * static constructor runs a fixed start-up sequence that includes a license check, resets the
 * shared session fields, and fills the bit-flag constants used for snap points, entity filters and
 * curve rules. Tran makes one in-place copy of an operation through an OperationTransformBuilder.
 * Empty walks a path backwards and removes its motion events. The remaining members are thin
 * helpers: each casts object arguments to a concrete NX Open, BlockStyler or collection type and
 * forwards a single property access or call.
 */
using System;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.CAM;
using System.Windows.Forms;
using NXOpen.BlockStyler;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using BSPLINE;
using Point = NXOpen.Point;

public partial class 刀轨编缉FORNX12
{
   /// <summary>
   /// Runs the helper calls in a fixed order: InitHelperOne, ClearSessionData, InitHelperTwo, the
   /// license validation, then ReleaseResources. Field assignments follow after that. If
   /// LicenseManager.Validate throws, the type initializer fails and the class cannot be used at
   /// all.
   /// </summary>
   static 刀轨编缉FORNX12()
   {
      InitHelperOne();
      ClearSessionData();
      InitHelperTwo();
      ValidateLicenseType(ResolveType(GetTypeHandleFromToken(33554503)));
      ReleaseResources();

      // The shared session, UF session, UI and listing-window fields start as null here, so any
      // member that reads one of them before it is assigned gets null.
      session = null;
      ufSession = null;
      ui = null;
      listingWindow = null;

      // Each value is a distinct power of two, so flags combine with bitwise OR. For example,
      // EndPoint | MidPoint = 8 | 16 = 24.
      SnapPointTypesEnabled_UserDefined = 1;
      SnapPointTypesEnabled_Inferred = 2;
      SnapPointTypesEnabled_ScreenPosition = 4;
      SnapPointTypesEnabled_EndPoint = 8;
      SnapPointTypesEnabled_MidPoint = 16;
      SnapPointTypesEnabled_ControlPoint = 32;
      SnapPointTypesEnabled_Intersection = 64;
      SnapPointTypesEnabled_ArcCenter = 128;
      SnapPointTypesEnabled_QuadrantPoint = 256;
      SnapPointTypesEnabled_ExistingPoint = 512;
      SnapPointTypesEnabled_PointonCurve = 1024;
      SnapPointTypesEnabled_PointonSurface = 2048;
      SnapPointTypesEnabled_PointConstructor = 4096;
      SnapPointTypesEnabled_TwocurveIntersection = 8192;
      SnapPointTypesEnabled_TangentPoint = 16384;
      SnapPointTypesEnabled_Poles = 32768;
      SnapPointTypesEnabled_BoundedGridPoint = 65536;
      SnapPointTypesEnabled_FacetVertexPoint = 131072;
      SnapPointTypesEnabled_DefiningPoint = 262144;

      // The on-by-default flags use the same bit values as their Enabled counterparts. They leave
      // out UserDefined, Inferred, ScreenPosition, TwocurveIntersection, TangentPoint, Poles and
      // DefiningPoint. OR-ing all twelve gives 204792.
      SnapPointTypesOnByDefault_EndPoint = 8;
      SnapPointTypesOnByDefault_MidPoint = 16;
      SnapPointTypesOnByDefault_ControlPoint = 32;
      SnapPointTypesOnByDefault_Intersection = 64;
      SnapPointTypesOnByDefault_ArcCenter = 128;
      SnapPointTypesOnByDefault_QuadrantPoint = 256;
      SnapPointTypesOnByDefault_ExistingPoint = 512;
      SnapPointTypesOnByDefault_PointonCurve = 1024;
      SnapPointTypesOnByDefault_PointonSurface = 2048;
      SnapPointTypesOnByDefault_PointConstructor = 4096;
      SnapPointTypesOnByDefault_BoundedGridPoint = 65536;
      SnapPointTypesOnByDefault_FacetVertexPoint = 131072;

      // Entity filter bits. Allowing curves and points together is 4 | 8 = 12.
      EntityType_AllowEdges = 1;
      EntityType_AllowCurves = 4;
      EntityType_AllowPoint = 8;
      EntityType_AllowBodies = 64;

      // Curve-rule bits. The values 128, 1024 and 4096 are not assigned in this set.
      CurveRules_SingleCurve = 1;
      CurveRules_ConnectedCurves = 2;
      CurveRules_TangentCurves = 4;
      CurveRules_FaceEdges = 8;
      CurveRules_BodyEdges = 16;
      CurveRules_SheetEdges = 32;
      CurveRules_FeatureCurves = 64;
      CurveRules_VertexEdges = 256;
      CurveRules_VertexTangentEdges = 512;
      CurveRules_RegionBoundaryCurves = 2048;
      CurveRules_OuterEdgesofFaces = 8192;
      CurveRules_RibTopFaceEdges = 16384;
      CurveRules_FeatureIntersectionEdges = 32768;
   }


   /// <summary>
   /// Wraps the single operation in a one-element array and builds the transform on the work part's
   /// CAM setup. The plane passes through the origin with a +Z normal. All three deltas are zero,
   /// the motion is Translate, the result is Copy and the count is 1, so the transform yields one
   /// duplicate at the same position. The committed objects are read before the builder is
   /// destroyed, and element 0 is returned as the new operation.
   /// </summary>
   public NXOpen.CAM.Operation Tran(NXOpen.CAM.Operation oper)
   {
      CAMObject[] camObjs = new CAMObject[1];
      camObjs[0] = oper;

      var camBuilder = (NXOpen.CAM.OperationTransformBuilder)MakeOperationTransformBuilder(GetCamSetup(workPart), camObjs);

      Vector3d direction = new Vector3d(0, 0, 1.0);
      Point3d origin = new Point3d(0, 0, 0);

      var plane = (Plane)MakePlane(GetPlanes(workPart), origin, direction, SmartObject.UpdateOption.WithinModeling);

      SetTransformPlane(camBuilder, plane);
      SetTransformDeltaX(camBuilder, 0.0);
      SetTransformDeltaY(camBuilder, 0.0);
      SetTransformDeltaZ(camBuilder, 0.0);
      SetTransformMotionType(camBuilder, NXOpen.CAM.OperationTransformBuilder.Motion.Translate);
      SetTransformMoveCopy(camBuilder, NXOpen.CAM.OperationTransformBuilder.Result.Copy);
      SetTransformCopyCount(camBuilder, 1);

      CommitBuilder(camBuilder);
      NXObject[] objs = (NXObject[])GetBuilderCommittedObjects(camBuilder);
      NXOpen.CAM.Operation oper2 = (NXOpen.CAM.Operation)objs[0];

      DestroyBuilder(camBuilder);

      return oper2;
   }



   public void Empty(Path path)
   {
      // The event count is taken once, up front, and fixes how many steps the loop takes. Deleting
      // events inside the loop does not change that number.
      int Num = GetToolpathEventCount(path);

      // Starts at the last event and moves backwards, deleting only events whose type is Motion;
      // other event types stay in the path. Example with events [A non-motion, B motion, C motion]
      // and a count of 3: C is deleted (count 2), B is deleted (count 1), A is kept (count 0, loop
      // ends). Only A remains.
      PathEvent evet = (PathEvent)GetLastPathEvent(path);
      while (true)
      {
         CamPathToolpathEventType Type = path.GetToolpathEventType(evet);

         bool isMotion = Type == CamPathToolpathEventType.Motion;

         // The previous event is taken before any delete. After the first event this reaches the
         // start of the path; the loop stops on the count before using that value.
         PathEvent prev = (PathEvent)GetPreviousEvent(evet);

         if (isMotion == true)
         {
            DeleteOneEvent3(path, evet);
         }

         evet = prev;

         Num = Num - 1;

         bool hasMore = Num > 0;

         if (hasMore == false) break;
      }

   }


   /// <summary>
   /// Forwards to a static routine on Resources2.StringTable. The static constructor calls this
   /// second, after InitHelperOne.
   /// </summary>
   internal static void ClearSessionData()
   {
      Resources2.StringTable.tmZ7eFaeQH();
   }

   /// <summary>
   /// Forwards to a static routine on ConfigurationHost.ModuleInitializer. The static constructor
   /// calls this last, after the license validation.
   /// </summary>
   internal static void ReleaseResources()
   {
      ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
   }

   internal static void InitHelperOne() { Resources2.StringTable.xy17n3DDMt(); }
   internal static void InitHelperTwo() { LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j(); }
   /// <summary>
   /// Turns an integer token into a RuntimeTypeHandle through Constants.TokenResolver. ResolveType
   /// then converts that handle into a Type, which ValidateLicenseType passes on.
   /// </summary>
   internal static RuntimeTypeHandle GetTypeHandleFromToken(int token) { return Constants.TokenResolver.BOH5nICkW3Rhd(token); }
   internal static Type ResolveType(RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }
   /// <summary>
   /// LicenseManager.Validate throws LicenseException when no valid license can be granted for the
   /// type.
   /// </summary>
   internal static void ValidateLicenseType(Type a) { System.ComponentModel.LicenseManager.Validate(a); }

   /// <summary>
   /// Each static helper from here on takes its target as object and casts it to the NX Open type
   /// it expects. A wrong argument type throws InvalidCastException at the cast.
   /// </summary>
   static object GetSession()
   { return Session.GetSession(); }

   static object GetUfSessionPs(object a)
   {
      return ((UFSession)a).Ps;
   }

   /// <summary>
   /// Passes the integer state straight to UFPs.SetJournalState.
   /// </summary>
   static void SetUfJournalState(object a, int b)
   {
      ((NXOpen.UF.UFPs)a).SetJournalState(b);
   }

   static object GetUI()
   { return NXOpen.UI.GetUI(); }

   static object GetSessionParts(object a)
   {
      return ((Session)a).Parts;
   }

   static object GetWorkPart(object a)
   {
      return ((PartCollection)a).Work;
   }

   static object GetCamSetup(object a)
   {
      return ((Part)a).CAMSetup;
   }

   static object GetListingWindow(object a)
   {
      return ((Session)a).ListingWindow;
   }

   /// <summary>
   /// Forwards the integer id to a static lookup on Resources2.StringTable and returns its result
   /// untyped.
   /// </summary>
   static object GetCamEntityById(int a)
   {
      return Resources2.StringTable.cCl7oumwfb(a);
   }




   /// <summary>
   /// The handler argument must already be the matching BlockDialog delegate type, or the cast
   /// throws.
   /// </summary>
   static void AddApplyHandler8(object a, object b)
   {
      ((BlockDialog)a).AddApplyHandler((BlockDialog.Apply)b);
   }

   static void AddOkHandler8(object a, object b)
   {
      ((BlockDialog)a).AddOkHandler((BlockDialog.Ok)b);
   }

   static void AddUpdateHandler6(object a, object b)
   {
      ((BlockDialog)a).AddUpdateHandler((BlockDialog.Update)b);
   }

   static void AddDialogShownHandler7(object a, object b)
   {
      ((BlockDialog)a).AddDialogShownHandler((BlockDialog.DialogShown)b);
   }

   static object GetSelPref(object a)
   {
      return ((BasePart)a).SelPref;
   }

   static object CreateSelPref3(object a)
   {
      return ((NXOpen.Display.SelPrefCollection)a).CreateSelPref();
   }

   static NXOpen.Display.SelPref.SelectionRule GetSelectionRuleType(object a)
   {
      return ((NXOpen.Display.SelPref)a).SelectionRuleType;
   }




   /// <summary>
   /// Both helpers read the static Current field, so every caller sees the same editor instance.
   /// </summary>
   static bool IsActiveEditorNull()
   {
      return Current == null;
   }

   static 刀轨编缉FORNX12 GetActiveEditor()
   {
      return Current;
   }


   /// <summary>
   /// b is passed as the title and e as the message text of NXMessageBox.Show, and Show's integer
   /// result is returned unchanged.
   /// </summary>
   static int ShowMessageBox(object a, object b, NXMessageBox.DialogType c, object e)
   {
      return ((NXMessageBox)a).Show((string)b, c, (string)e);
   }

   static void DisposeEditor(object a)
   {
      ((刀轨编缉FORNX12)a).Dispose();
   }

   /// <summary>
   /// Convert.ToInt32 returns 0 for null and rounds fractional values to the nearest even integer,
   /// so 2.5 becomes 2 and 3.5 becomes 4.
   /// </summary>
   static int ToInt32(object a)
   {
      return Convert.ToInt32(a);
   }


   static object GetNXMessageBox(object a)
   {
      return ((NXOpen.UI)a).NXMessageBox;
   }

   static bool IsListingWindowOpen(object a)
   {
      return ((ListingWindow)a).IsOpen;
   }

   static void OpenListingWindow(object a)
   {
      ((ListingWindow)a).Open();
   }

   static void WriteListingLine(object a, object b)
   {
      ((ListingWindow)a).WriteLine((string)b);
   }

   static NXOpen.BlockStyler.BlockDialog.DialogResponse ShowBlockDialog(object a)
   {
      return ((BlockDialog)a).Show();
   }

   static object GetCamSession(object a)
   {
      return ((Session)a).CAMSession;
   }




   static object GetPathDisplay(object a)
   {
      return ((NXOpen.CAM.CAMSession)a).PathDisplay;
   }

   static void DisposeTransient(object a)
   {
      ((NXOpen.TransientObject)a).Dispose();
   }


   static object GetTopBlock(object a)
   {
      return ((BlockDialog)a).TopBlock;
   }

   static object FindBlock9(object a, object b)
   {
      return ((CompositeBlock)a).FindBlock((string)b);
   }

   static void AddSelectFilter(object a, int b, int c, int e)
   {
      ((NXOpen.BlockStyler.SelectObject)a).AddFilter(b, c, e);
   }

   static void SetTreeMaxHeight(object a, int b)
   {
      ((NXOpen.BlockStyler.Tree)a).MaximumHeight = b;
   }

   static void SetTreeOnSelect(object a, object b)
   {
      ((NXOpen.BlockStyler.Tree)a).SetOnSelectHandler((Tree.OnSelectCallback)b);
   }

   static object GetEnumValueAsString(object a)
   {
      return ((Enumeration)a).ValueAsString;
   }

   /// <summary>
   /// String == compares values, not references, and two nulls compare equal.
   /// </summary>
   static bool StringEquals(object a, object b)
   {
      return (string)a == (string)b;
   }

   static void SetBlockVisible(object a, bool b)
   {
      ((UIBlock)a).Show = b;
   }

   static void SetToggleRetainValue(object a, bool b)
   {
      ((Toggle)a).RetainValue = b;
   }

   static void SetBlockLabel(object a, object b)
   {
      ((UIBlock)a).Label = (string)b;
   }

   static void SetCurveRulesText(object a, object b)
   {
      ((CurveCollector)a).DefaultCurveRulesAsString = (string)b;
   }

   static void SetShowNoncutting(object a, bool b)
   {
      ((NXOpen.CAM.PathDisplay)a).ShowNoncutting = b;
   }

   static bool GetGougeCheckStatus(object a)
   {
      return ((NXOpen.CAM.Operation)a).GougeCheckStatus;
   }

   static object GetGougeCheckResults(object a)
   {
      return ((NXOpen.CAM.Operation)a).GougeCheckResults;
   }

   /// <summary>
   /// A null string part concatenates as empty, so ("a", null, "c") gives "ac". Concat2 behaves the
   /// same way.
   /// </summary>
   static object Concat3(object a, object b, object c)
   {
      return (string)a + (string)b + (string)c;
   }


   static bool GetToggleValue(object a)
   {
      return ((Toggle)a).Value;
   }

   static void ClearEventDictionary(object a)
   {
      ((Dictionary<int, EVENTLINE>)a).Clear();
   }
   static void ClearCurveList(object a)
   {
      ((List<Curve>)a).Clear();
   }

   static object GetSelectedObjects3(object a)
   {
      return ((NXOpen.BlockStyler.SelectObject)a).GetSelectedObjects();
   }

   static bool AskPathExists2(object a)
   {
      return ((NXOpen.CAM.CAMObject)a).AskPathExists();
   }

   static object GetCamObjectPath(object a)
   {
      return ((NXOpen.CAM.CAMObject)a).GetPath();
   }

   static void ShowToolPath3(object a, object b)
   {
      ((NXOpen.CAM.PathDisplay)a).ShowToolPath((CAMObject)b);
   }

   static object GetCurveSelection(object a)
   {
      return ((NXOpen.BlockStyler.CurveCollector)a).GetSelectedObjects();
   }

   static void ClearCurveGroups(object a)
   {
      ((List<List<Curve>>)a).Clear();
   }
   static void ClearLoopAreas(object a)
   {
      ((List<LoopArea>)a).Clear();
   }
   static int GetCurveCount(object a)
   {
      return ((List<Curve>)a).Count;
   }
   static object CurveListToArray(object a)
   {
      return ((List<Curve>)a).ToArray();
   }

   static object RegexMatch(object a, object b)
   {
      return ((Regex)a).Match((string)b);
   }


   /// <summary>
   /// Accepts a Match as well as a Group, since Match derives from Group. This makes it usable
   /// directly on RegexMatch results.
   /// </summary>
   static bool IsGroupSuccess(object a)
   {
      return ((System.Text.RegularExpressions.Group)a).Success;
   }
   /// <summary>
   /// int.Parse throws FormatException on non-numeric text, OverflowException outside the Int32
   /// range and ArgumentNullException on null.
   /// </summary>
   static int ParseInt(object a)
   {
      return int.Parse((string)a);
   }
   static object NodeListToArray(object a)
   {
      return ((List<Node>)a).ToArray();
   }
   /// <summary>
   /// Passes the node array and both flags straight to Tree.SelectNodes; NodeListToArray supplies
   /// the array from a List&lt;Node&gt;.
   /// </summary>
   static void SelectTreeNodes(object a, object b, bool c, bool e)
   {
      ((NXOpen.BlockStyler.Tree)a).SelectNodes((NXOpen.BlockStyler.Node[])b, c, e);
   }


   static void ScrollNodeTo(object a, int b, NXOpen.BlockStyler.Node.Scroll c)
   {
      ((NXOpen.BlockStyler.Node)a).ScrollTo(b, c);
   }

   static int GetLoopEdgeCount(object a)
   {
      return ((List<LoopLea>)a).Count;
   }
   static void HighlightObject(object a)
   {
      ((DisplayableObject)a).Highlight();
   }
   static void RedisplayObject2(object a)
   {
      ((DisplayableObject)a).RedisplayObject();
   }

   static void SetCurveSelection(object a, object b)
   {
      ((CurveCollector)a).SetSelectedObjects((TaggedObject[])b);
   }

   static object GetCamGroupCollection(object a)
   {
      return ((CAMSetup)a).CAMGroupCollection;
   }

   static object GetOrientMcs(object a)
   {
      return ((OrientGeomBuilder)a).Mcs;
   }

   /// <summary>
   /// The matrix returned here is the value that TransformPoint and ReaveEvent later cast to
   /// Matrix4.
   /// </summary>
   static object GetMatrixMcsToAbs(object a)
   {
      return CoordinateMath.CysGetMat4McsToAbs((CoordinateSystem)a);
   }
   int GetEventLineCount(object a)
   {
      return ((List<EVENTLINE>)a).Count;
   }
   static int GetLoopCutCount(object a)
   {
      return ((List<Loopcut>)a).Count;
   }
   static void RemoveLoopCutAt(object a, int b)
   {
      ((List<Loopcut>)a).RemoveAt(b);
   }
   /// <summary>
   /// These four forward unchanged to GetLen_PoiToPoi, GetVector, GetVec_standard and Get_multiply.
   /// </summary>
   static double GetLengthPoiToPoi(Point3d point01, Point3d point02)
   {
      return GetLen_PoiToPoi(point01, point02);
   }
   static Vector3d GetVectorBetween(Point3d str_poi, Point3d end_poi)
   {
      return GetVector(str_poi, end_poi);
   }
   static Vector3d GetStandardVector(Vector3d vec)
   {
      return GetVec_standard(vec);
   }
   static double MultiplyVectors(Vector3d vec1, Vector3d vec2)
   {
      return Get_multiply(vec1, vec2);
   }

   static object GetNextPathEvent(object a)
   {
      return ((PathEvent)a).GetNext();
   }
   /// <summary>
   /// Compares native Handle values of transient objects rather than wrapper references.
   /// IsHandleDifferent is a plain IntPtr inequality.
   /// </summary>
   static IntPtr GetTransientHandle(object a)
   {
      return ((TransientObject)a).Handle;
   }
   static bool IsHandleDifferent(IntPtr a, IntPtr b)
   {
      return a != b;
   }
   /// <summary>
   /// Moves event b to location c relative to anchor event e within the same path.
   /// </summary>
   void MovePathEvent(object a, object b, CamPathToolpathEventLocation c, object e)
   {
      ((Path)a).MoveEvent((PathEvent)b, c, (PathEvent)e);
   }
   static int GetPathEventCount(object a)
   {
      return ((List<PathEvent>)a).Count;
   }
   static object GetBasePartViews(object a)
   {
      return ((BasePart)a).Views;
   }
   static void RefreshViews(object a)
   {
      ((ViewCollection)a).Refresh();
   }

   int GetAreaEdgeCount(object a)
   {
      return ((List<LoopArea>)a).Count;
   }

   static void DeleteTreeNode(object a, object b)
   {
      ((Tree)a).DeleteNode((Node)b);
   }
   static CamPathToolpathEventType GetToolpathEventType3(object a, object b)
   {
      return ((Path)a).GetToolpathEventType((PathEvent)b);
   }
   void DeleteOneEvent3(object a, object b)
   {
      ((Path)a).DeleteOneEvent((PathEvent)b);
   }

   static void ClearAreaEdges(object a)
   {
      ((List<AreaLea>)a).Clear();
   }
   static double GetDoubleBlockValue(object a)
   {
      return ((DoubleBlock)a).Value;
   }
   static int GetIntegerBlockValue(object a)
   {
      return ((IntegerBlock)a).Value;
   }

   /// <summary>
   /// GetLinearMotion7 reads the linear-motion data of an existing event. The setters below change
   /// the end point, motion type and custom-feedrate flag on such a motion object.
   /// </summary>
   object GetLinearMotion7(object a, object b)
   {
      return ((Path)a).GetLinearMotion((PathEvent)b);
   }
   void SetLinearMotionEndPoint(object a, Point3d b)
   {
      ((PathLinearMotion)a).EndPoint = b;
   }
   /// <summary>
   /// Multiplies the point by the matrix through CoordinateMath, typically the one produced by
   /// GetMatrixMcsToAbs.
   /// </summary>
   Point3d TransformPoint(Point3d poi4, object a)
   {
      return CoordinateMath.CysPoi3MultMat4(poi4, (Matrix4)a);
   }

   void SetMotionType(object a, CamPathMotionType b)
   {
      ((PathLinearMotion)a).MotionType = b;
   }
   /// <summary>
   /// NewLinearMotion creates a motion from the path. This method inserts it at location c relative
   /// to anchor event e and returns what Path.AddLinearMotion returns.
   /// </summary>
   object AddLinearMotion7(object a, object b, CamPathToolpathEventLocation c, object e)
   {
      return ((Path)a).AddLinearMotion((PathLinearMotion)b, c, (PathEvent)e);
   }
   object NewLinearMotion(object a)
   {
      return ((Path)a).NewPathLinearMotion();
   }
   /// <summary>
   /// Builds a gouge-check builder for the given CAM objects. The two setters below set its stop
   /// and pause options, and DestroyBuilder releases it.
   /// </summary>
   static object CreateGougeCheckBuilder3(object a, object b)
   {
      return ((CAMSetup)a).CreateGougeCheckBuilder((CAMObject[])b);
   }
   static void SetStopWhenLimitReached(object a, bool b)
   {
      ((GougeCheckBuilder)a).StopWhenLimitReached = b;
   }
   static void SetPauseOnFirstGouge(object a, bool b)
   {
      ((GougeCheckBuilder)a).PauseOnFirstGougeOrCollision = b;
   }
   /// <summary>
   /// Tran calls this only after reading the committed objects from its transform builder.
   /// </summary>
   static void DestroyBuilder(object a)
   {
      ((Builder)a).Destroy();
   }

   static object Concat2(object a, object b)
   {
      return (string)a + (string)b;
   }


   void ClearEventLines(object a)
   {
      ((List<EVENTLINE>)a).Clear();
   }
   /// <summary>
   /// Forwards one EVENTLINE, a Matrix4 and the target Path to PathMotionExtensions.Reave.
   /// </summary>
   object ReaveEvent(object a, object b, object c)
   {
      return PathMotionExtensions.Reave((EVENTLINE)a, (Matrix4)b, (Path)c);
   }

   void SetCustomFeedrate(object a, bool b)
   {
      ((PathLinearMotion)a).IsCustomFeedrate = b;
   }
   static object GetNodeDisplayIcon(object a)
   {
      return ((NXOpen.BlockStyler.Node)a).DisplayIcon;
   }
   static object GetNodeData3(object a)
   {
      return ((NXOpen.BlockStyler.Node)a).GetNodeData();
   }
   /// <summary>
   /// Reads the integer property named b from a container, such as the one GetBlockProperties3
   /// returns for a block id.
   /// </summary>
   static int GetPropertyInteger(object a, object b)
   {
      return ((NXOpen.PropertyContainer)a).GetInteger((string)b);
   }

   static object GetBlockProperties3(object a, object b)
   {
      return ((NXOpen.BlockStyler.BlockDialog)a).GetBlockProperties((string)b);
   }

   static object GetUfObj(object a)
   {
      return ((UFSession)a).Obj;
   }

   static Tag GetTag(object a)
   {
      return ((TaggedObject)a).Tag;
   }
   static object GetNcGroupParent(object a)
   {
      return ((NCGroup)a).GetParent();
   }
   /// <summary>
   /// b selects which CAM setup view the parent is looked up in, whereas GetNcGroupParent takes no
   /// view.
   /// </summary>
   static object GetOperationParent(object a, CAMSetup.View b)
   {
      return ((NXOpen.CAM.Operation)a).GetParent(b);
   }

}
