/*
 * Holds NX Open helpers for drafting symbols and CAM gouge checks, plus thin static adapters.
 * PutSymbol and Smart each build, commit and destroy an NX builder against the shared workPart and
 * its work view. GoveCheck runs Gove on every operation first, so the gouge status and results it
 * then reads come from that fresh check. A gouge stops the batch by throwing. The many internal
 * static adapters take plain object arguments and cast them to the NX type they need, so passing
 * the wrong type fails with InvalidCastException at the cast.
 */
using NXOpen;
using NXOpen.Drawings;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Linq;
using NXOpenUI;
using System.Windows.Forms;
using System.Management;
using NXOpen.CAM;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using NXOpen.Annotations;
using NXOpen.Layer;
using NXOpen.GeometricUtilities;


public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// Places the custom symbol so its pasted position is shifted by poi in X and Y. Z is always
    /// dropped: poi (10, 20, 5) gives a translation of (10, 20, 0).
    /// </summary>
    public static void PutSymbol(Point3d poi,CustomSymbol name)
    {
        // Everything from here to the commit only sets up this one builder. The builder must stay
        // alive until CommitBuilder runs and is destroyed right after it.
        NXOpen.Drafting.CutCopyPasteBuilder cutCopyPasteBuilder1 = (NXOpen.Drafting.CutCopyPasteBuilder)CreateCutCopyPasteBuilder4(workPart.DraftingManager);
        
        // The destination view is set both on the builder and on its leader. Both point at the
        // part's work view, so the paste lands in the view the user is working in.
        cutCopyPasteBuilder1.DestinationView = (NXOpen.View)GetWorkView(GetPartViews(workPart));
        SetDestinationView(GetCutCopyPasteLeader(cutCopyPasteBuilder1), ((BasePart)workPart).Views.WorkView);
        Point3d defaultToPoint1 = new Point3d(0.0, 0.0, 0.0);
        SetDefaultToPoint4(cutCopyPasteBuilder1, defaultToPoint1);
        // Transformation is the operation type, so the selected object is moved by the transform
        // rather than placed by picking.
        SetOriginals(cutCopyPasteBuilder1, NXOpen.Drafting.CutCopyPasteBuilder.TypeOperation.Transformation);

        TaggedObject[] objects1 = new TaggedObject[1];
        objects1[0] = name;
        // Only the one symbol passed in is put into ObjectsToCopy. The bool result of
        // AddTaggedObjects is not used.
        bool added1 = AddTaggedObjects(cutCopyPasteBuilder1.ObjectsToCopy, objects1);
        Point3d fromPoint1 = new Point3d(0.0, 0.0, 0.0);
        Vector3d vec1 = new Vector3d(0.0, 0.0, 1.0) ;
        Plane plane1 = (Plane)CreatePlane7(GetPlanes(workPart), fromPoint1, vec1, SmartObject.UpdateOption.AfterModeling);
        SetPlaneToRestrictMotion(cutCopyPasteBuilder1, plane1);
        ((OrientXpressBuilder)GetOrientXpress(cutCopyPasteBuilder1.Transform.DistanceAngle)).AxisOption = OrientXpressBuilder.Axis.Passive;
        SetPlaneOption(GetOrientXpress(GetDistanceAngle(cutCopyPasteBuilder1.Transform)), OrientXpressBuilder.Plane.Passive);
        SetPercentUsed(GetAlongCurve(GetAlongCurveAngle(GetCutCopyPasteTransform(cutCopyPasteBuilder1))), true);
        SetExpressionFormula(((OnPathDimensionBuilder)GetAlongCurve(GetAlongCurveAngle(GetCutCopyPasteTransform(cutCopyPasteBuilder1)))).Expression, GetString(5654));
        SetExpressionFormula(GetDimensionExpression(GetAlongCurve(GetAlongCurveAngle(GetCutCopyPasteTransform(cutCopyPasteBuilder1)))), GetString(5654));
        SetAxisOption(cutCopyPasteBuilder1.Transform.OrientXpress, OrientXpressBuilder.Axis.Passive);
        SetPlaneOption(GetMotionOrientXpress(GetCutCopyPasteTransform(cutCopyPasteBuilder1)), OrientXpressBuilder.Plane.Passive);
        SetMotionOption(GetCutCopyPasteTransform(cutCopyPasteBuilder1), ModlMotion.Options.Angle);
        // PasteToOrigin pastes first at the origin. The final location comes only from the
        // move-on-commit translation below.
        SetPasteType(cutCopyPasteBuilder1, NXOpen.Drafting.CutCopyPasteBuilder.TypePaste.PasteToOrigin);
        SetMotionUpdateOption(GetCutCopyPasteTransform(cutCopyPasteBuilder1), SmartObject.UpdateOption.AfterModeling);
        SetMotionToTwoDimensions3(cutCopyPasteBuilder1.Transform, plane1);
        // InitPaste2 runs after all transform options are set and before the leader's
        // move-on-commit, so the move applies to an initialized paste.
        InitPaste2(cutCopyPasteBuilder1);
        SetLeaderSelection(GetCutCopyPasteLeader(cutCopyPasteBuilder1), false);
        // Sets an identity rotation, so the move at commit is a pure translation and the symbol
        // keeps its orientation.
        Matrix3x3 matrix3x31 = new Matrix3x3();
        matrix3x31.Xx = 1.0;
        matrix3x31.Xy = 0.0;
        matrix3x31.Xz = 0.0;
        matrix3x31.Yx = 0.0;
        matrix3x31.Yy = 1.0;
        matrix3x31.Yz = 0.0;
        matrix3x31.Zx = 0.0;
        matrix3x31.Zy = 0.0;
        matrix3x31.Zz = 1.0;
        Vector3d translation1 = new Vector3d(poi.X, poi.Y, 0);
        SetMoveOnCommit4(GetCutCopyPasteLeader(cutCopyPasteBuilder1), matrix3x31, translation1);

        // Commit performs the paste and move. Destroy then releases the builder, so it must not be
        // used after this point.
        CommitBuilder(cutCopyPasteBuilder1);
        cutCopyPasteBuilder1.Destroy();
        // Faceted face and edge cleanup runs on the session once after each placement.
        NxSession.CleanUpFacetedFacesAndEdges();

    }
    /// <summary>
    /// Smashes one custom symbol in the work view, anchored at the symbol's own annotation origin.
    /// It then commits and destroys the builder, so each call handles exactly one symbol.
    /// </summary>
    public void Smart(CustomSymbol name)
    {
        SmashCustomSymbolBuilder smashCustomSymbolBuilder1;
        smashCustomSymbolBuilder1 = ((AnnotationManager)GetPartAnnotations(workPart)).CustomSymbols.CreateSmashCustomSymbolBuilder();
        AddDisplayableObject(GetSmashSymbol(smashCustomSymbolBuilder1), name, GetWorkView(GetPartViews(workPart)), GetAnnotationOrigin(name));
        CommitBuilder(smashCustomSymbolBuilder1);
        smashCustomSymbolBuilder1.Destroy();
    }
    /// <summary>
    /// Replaces the caller's dictionary reference with a new dictionary built in ascending value
    /// order. For example, {a:3, b:1, c:3} becomes b, a, c, because LINQ orderby is a stable sort
    /// and keeps ties in their source order. The original dictionary object is not changed.
    /// </summary>
    public static void Sort(ref Dictionary<string,int> dic)
    {
        var ditsort = from pair in dic orderby pair.Value select pair;
        dic = ditsort.ToDictionary(pair => pair.Key, pair => pair.Value);
    }
    /// <summary>
    /// Gouge-checks every operation in a list of arrays, visiting them in list order and then array
    /// order. An empty list or empty arrays return true.
    /// </summary>
    public bool GoveCheck(List<NXOpen.CAM.CAMObject[]> operlist)
    {
        bool back = true;
        foreach (var oper in operlist)
        {
            foreach (NXOpen.CAM.CAMObject v in oper)
            {
                // Each element is cast to Operation. A CAM object that is not an operation, such
                // as a group, throws InvalidCastException here.
                var ops = (NXOpen.CAM.Operation)v;
                // The check must run before GougeCheckStatus is read, because the status and
                // results below come from this run.
                Gove(ops);
                // GougeCheckResults is read only when GougeCheckStatus is set. An operation
                // without that status counts as passing.
                if (ops.GougeCheckStatus)
                {
                    var result = ops.GougeCheckResults;
                    if (result.NumberGouges > 0)
                    {
                        back = false;
                        // The first operation with one or more gouges ends the whole check. The
                        // exception message carries the operation name and gouge count, and any
                        // later operations are not checked. A normal return is therefore always
                        // true.
                        throw new Exception(ops.Name + "碰撞" + result.NumberGouges.ToString() + "处，程式无法后处理");
                    }
                }

            }
        }
        return back;
    }
    /// <summary>
    /// Does the same as the array overload for a flat list. Every element must be an Operation, and
    /// an empty list returns true.
    /// </summary>
    public bool GoveCheck(List<NXOpen.CAM.CAMObject> opers)
    {
        bool back = true;
        foreach (NXOpen.CAM.CAMObject oper in opers)
        {
            var ops = (NXOpen.CAM.Operation)oper;
            Gove(ops);
            if (ops.GougeCheckStatus)
            {
                var result = ops.GougeCheckResults;
                if (result.NumberGouges > 0)
                {
                    back = false;
                    throw new Exception(ops.Name + "碰撞" + result.NumberGouges.ToString() + "处，程式无法后处理");
                }
            }
        }
        return back;
    }
    /// <summary>
    /// Runs a gouge check on one CAM object through a builder created for a single-element array.
    /// Afterwards its status and results can be read from the Operation.
    /// </summary>
    public void Gove(NXOpen.CAM.CAMObject oper)
    {

        NXOpen.CAM.GougeCheckBuilder gougeCheckBuilder1;
        gougeCheckBuilder1 = (NXOpen.CAM.GougeCheckBuilder)workPart.CAMSetup.CreateGougeCheckBuilder(new NXOpen.CAM.CAMObject[] { oper });
        // Turning off stop-at-limit and pause-on-first-gouge lets the check run to the end without
        // user interaction. This way NumberGouges reflects the full run.
        SetStopWhenLimitReached(gougeCheckBuilder1, false);
        gougeCheckBuilder1.PauseOnFirstGougeOrCollision = false;
        CommitBuilder(gougeCheckBuilder1);
        gougeCheckBuilder1.Destroy();
    }

    /// <summary>
    /// Each adapter below returns an object so that callers stay untyped. Callers have to cast the
    /// result back to the NX type named in the body.
    /// </summary>
    internal static object GetSession()
    {
        return NXOpen.Session.GetSession();
    }
    internal static object GetUFSession()
    {
        return NXOpen.UF.UFSession.GetUFSession();
    }
    internal static object GetParts(object session)
    {
        return ((NXOpen.Session)session).Parts;
    }
    internal static object GetWorkPart(object parts)
    {
        return ((NXOpen.PartCollection)parts).Work;
    }
    internal static object GetUI()
    {
        return NXOpen.UI.GetUI();
    }
    internal static object GetListingWindow(object session)
    {
        return ((NXOpen.Session)session).ListingWindow;
    }
    internal static object GetJournalManager(object session)
    {
        return ((NXOpen.Session)session).JournalManager;
    }
    internal static object CreateDialog12(object ui, object dialogFile)
    {
        return ((NXOpen.UI)ui).CreateDialog((string)dialogFile);
    }
    internal static void AddApplyHandler11(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddApplyHandler((NXOpen.BlockStyler.BlockDialog.Apply)handler);
    }
    internal static void AddUpdateHandler7(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddUpdateHandler((NXOpen.BlockStyler.BlockDialog.Update)handler);
    }
    internal static void AddFilterHandler3(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddFilterHandler((NXOpen.BlockStyler.BlockDialog.Filter)handler);
    }
    internal static void AddDialogShownHandler10(object dialog, object handler)
    {
        ((NXOpen.BlockStyler.BlockDialog)dialog).AddDialogShownHandler((NXOpen.BlockStyler.BlockDialog.DialogShown)handler);
    }
    /// <summary>
    /// Looks up a display string by integer index through Resources2.StringTable. PutSymbol uses
    /// index 5654 for its expression formulas.
    /// </summary>
    internal static string GetString(int index)
    {
        return Resources2.StringTable.cCl7oumwfb(index);
    }
    /// <summary>
    /// string.Concat treats a null argument as empty, so a null string here adds nothing rather
    /// than throwing.
    /// </summary>
    internal static object ConcatStrings(object first, object second)
    {
        return string.Concat((string)first, (string)second);
    }
    /// <summary>
    /// The dialog argument must be an instance of this class, not a raw BlockDialog, because Show
    /// and apply are called on it.
    /// </summary>
    internal static NXOpen.UIStyler.DialogResponse ShowDialog(object dialog)
    {
        return ((后处理程式单FORNX1953)dialog).Show();
    }
    /// <summary>
    /// Both arguments are cast to string, so the comparison is by string value, not by reference.
    /// Two nulls count as equal.
    /// </summary>
    internal static bool IsNotEqualString(object first, object second)
    {
        return (string)first != (string)second;
    }
    /// <summary>
    /// Passes the handler on to the dialog's apply method and returns its integer result unchanged.
    /// </summary>
    internal static int ApplyDialog(object dialog, IOperationHandler handler)
    {
        return ((后处理程式单FORNX1953)dialog).apply(handler);
    }
    internal static bool IsEqualString(object first, object second)
    {
        return (string)first == (string)second;
    }
    /// <summary>
    /// Casts to this class before Dispose, so only dialog instances of this class can be passed.
    /// </summary>
    internal static void DisposeDialog(object dialog)
    {
        ((后处理程式单FORNX1953)dialog).Dispose();
    }
    internal static object GetNXMessageBox(object ui)
    {
        return ((NXOpen.UI)ui).NXMessageBox;
    }
    /// <summary>
    /// Returns the message box's integer response for the given title, dialog type and message
    /// text.
    /// </summary>
    internal static int ShowMessageBox(object messageBox, object title, NXOpen.NXMessageBox.DialogType type, object message)
    {
        return ((NXOpen.NXMessageBox)messageBox).Show((string)title, type, (string)message);
    }
    internal static void SetPauseJournal(object journalManager, bool pause)
    {
        ((NXOpen.JournalManager)journalManager).PauseJournal = pause;
    }
    internal static void DisposeTransient(object transient)
    {
        ((NXOpen.TransientObject)transient).Dispose();
    }
    internal static void OpenListingWindow(object listingWindow)
    {
        ((NXOpen.ListingWindow)listingWindow).Open();
    }
    internal static void WriteListingLine(object listingWindow, object text)
    {
        ((NXOpen.ListingWindow)listingWindow).WriteLine((string)text);
    }
    internal static object GetTopBlock(object dialog)
    {
        return ((NXOpen.BlockStyler.BlockDialog)dialog).TopBlock;
    }
    internal static object FindBlock14(object compositeBlock, object blockName)
    {
        return ((NXOpen.BlockStyler.CompositeBlock)compositeBlock).FindBlock((string)blockName);
    }
    internal static object GetUiOnt(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).UiOnt;
    }
    internal static object GetObjectManager5(object session)
    {
        return ((NXOpen.Utilities.BaseSession)session).GetObjectManager();
    }
    /// <summary>
    /// ToArray makes a new array from the list's current contents. Later changes to the list do not
    /// reach the array.
    /// </summary>
    internal static object ToNcGroupArray(object groups)
    {
        return ((List<NXOpen.CAM.NCGroup>)groups).ToArray();
    }
    internal static object GetName(object nxObject)
    {
        return ((NXOpen.NXObject)nxObject).Name;
    }
    internal static object GetParentGroup(object group)
    {
        return ((NXOpen.CAM.NCGroup)group).GetParent();
    }
    internal static int GetGroupMapCount(object groupMap)
    {
        return ((Dictionary<NXOpen.CAM.NCGroup, NXOpen.CAM.NCGroup[]>)groupMap).Count;
    }
    internal static int GetNcGroupCount(object groups)
    {
        return ((List<NXOpen.CAM.NCGroup>)groups).Count;
    }
    internal static bool GetToggleValue(object toggle)
    {
        return ((NXOpen.BlockStyler.Toggle)toggle).Value;
    }
    internal static void SetBlockEnable(object block, bool enable)
    {
        ((NXOpen.BlockStyler.UIBlock)block).Enable = enable;
    }
    internal static bool GetBlockEnable(object block)
    {
        return ((NXOpen.BlockStyler.UIBlock)block).Enable;
    }
    internal static void SetStringValue(object block, object value)
    {
        ((NXOpen.BlockStyler.StringBlock)block).Value = (string)value;
    }
    internal static void SetEnumerationValue(object block, object value)
    {
        ((NXOpen.BlockStyler.Enumeration)block).ValueAsString = (string)value;
    }
    internal static void SetBlockExpanded(object block, bool expanded)
    {
        ((NXOpen.BlockStyler.UIBlock)block).Expanded = expanded;
    }
    internal static object GetCam(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Cam;
    }
    internal static object GetBlockProperties9(object block)
    {
        return ((NXOpen.BlockStyler.UIBlock)block).GetProperties();
    }
    /// <summary>
    /// The items argument must be an int[] of list-box indices. Any other type fails at the cast.
    /// </summary>
    internal static void SetSelectedItems2(object listBox, object items)
    {
        ((NXOpen.BlockStyler.ListBox)listBox).SetSelectedItems((int[])items);
    }
    internal static void SetBlockShow(object block, bool show)
    {
        ((NXOpen.BlockStyler.UIBlock)block).Show = show;
    }
    internal static Point3d GetOrigin(object csys)
    {
        return ((NXOpen.CoordinateSystem)csys).Origin;
    }
    internal static object GetMtx4(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Mtx4;
    }
    /// <summary>
    /// Passes the two coordinate systems as double[] origins and axis vectors to UFMtx4.CsysToCsys.
    /// The caller must pre-size the matrix array, which the call fills in.
    /// </summary>
    internal static void CsysToCsys2(object mtx4, object fromOrigin, object fromXAxis, object fromYAxis, object toOrigin, object toXAxis, object toYAxis, object matrix)
    {
        ((NXOpen.UF.UFMtx4)mtx4).CsysToCsys((double[])fromOrigin, (double[])fromXAxis, (double[])fromYAxis, (double[])toOrigin, (double[])toXAxis, (double[])toYAxis, (double[])matrix);
    }
    /// <summary>
    /// Multiplies the vector by the matrix through UFMtx4 and writes into the result array supplied
    /// by the caller. Nothing is returned.
    /// </summary>
    internal static void Vec3Multiply3(object mtx4, object vector, object matrix, object result)
    {
        ((NXOpen.UF.UFMtx4)mtx4).Vec3Multiply((double[])vector, (double[])matrix, (double[])result);
    }
    /// <summary>
    /// Fills the array from the static data behind the field handle. The array's element type and
    /// length must match that data.
    /// </summary>
    internal static void InitializeArray(object array, RuntimeFieldHandle field)
    {
        RuntimeHelpers.InitializeArray((Array)array, field);
    }
    internal static object GetBodies(object part)
    {
        return ((NXOpen.Part)part).Bodies;
    }
    internal static object GetLayers(object part)
    {
        return ((NXOpen.BasePart)part).Layers;
    }
    internal static int GetLayer(object displayable)
    {
        return ((NXOpen.DisplayableObject)displayable).Layer;
    }
    /// <summary>
    /// Returns the layer's state from the part's layer manager. The argument must be a
    /// LayerManager, not the part.
    /// </summary>
    internal static NXOpen.Layer.State GetLayerState(object layerManager, int layer)
    {
        return ((NXOpen.Layer.LayerManager)layerManager).GetState(layer);
    }
    internal static object GetModl(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Modl;
    }
    internal static NXOpen.Tag GetTag(object tagged)
    {
        return ((NXOpen.TaggedObject)tagged).Tag;
    }
    internal static object GetCurves(object part)
    {
        return ((NXOpen.BasePart)part).Curves;
    }
    internal static object ToCurveArray(object curves)
    {
        return ((NXOpen.CurveCollection)curves).ToArray();
    }
    internal static object ToBodyArray(object bodies)
    {
        return ((NXOpen.BodyCollection)bodies).ToArray();
    }
    internal static object GetOrientation(object csys)
    {
        return ((NXOpen.CoordinateSystem)csys).Orientation;
    }
    internal static Matrix3x3 GetMatrixElement(object matrix)
    {
        return ((NXOpen.NXMatrix)matrix).Element;
    }
    internal static bool IsBlanked(object displayable)
    {
        return ((NXOpen.DisplayableObject)displayable).IsBlanked;
    }
    /// <summary>
    /// Writes the exact bounding box of obj relative to csys into arrays supplied by the caller.
    /// These are a 3-element minimum corner, a 3x3 direction matrix and 3 distances along those
    /// directions.
    /// </summary>
    internal static void AskBoundingBoxExact4(object modl, NXOpen.Tag obj, NXOpen.Tag csys, object minCorner, object directions, object distances)
    {
        ((NXOpen.UF.UFModl)modl).AskBoundingBoxExact(obj, csys, (double[])minCorner, (double[,])directions, (double[])distances);
    }
    /// <summary>
    /// Returns how many orientation geometries are keys in the map, not how many operation groups
    /// are in the lists.
    /// </summary>
    internal static int GetOrientGeometryCount(object geometryMap)
    {
        return ((Dictionary<NXOpen.CAM.OrientGeometry, List<OperationGroup>>)geometryMap).Count;
    }
    internal static int GetGroupCount(object groups)
    {
        return ((List<OperationGroup>)groups).Count;
    }
    internal static object GetDraftingSheets(object part)
    {
        return ((NXOpen.Part)part).DraftingDrawingSheets;
    }
    internal static object GetCurrentSheet(object sheets)
    {
        return ((NXOpen.Drawings.DraftingDrawingSheetCollection)sheets).CurrentDrawingSheet;
    }
    /// <summary>
    /// Sets the view's rectangle by hand from the double[] bounds passed in.
    /// </summary>
    internal static void DefineViewRect(object draw, NXOpen.Tag view, object rect)
    {
        ((NXOpen.UF.UFDraw)draw).DefineViewManualRect(view, (double[])rect);
    }
    internal static object GetDraftingViews3(object part)
    {
        return ((NXOpen.Part)part).DraftingViews;
    }
    /// <summary>
    /// Updates the sheets and views for the given NXObject array. The argument must be an
    /// NXObject[].
    /// </summary>
    internal static void UpdateSheetsAndViews2(object views, object objects)
    {
        ((NXOpen.Drawings.DraftingViewCollection)views).UpdateSheetsAndViews((NXOpen.NXObject[])objects);
    }
    internal static object GetDraw(object ufSession)
    {
        return ((NXOpen.UF.UFSession)ufSession).Draw;
    }
    internal static object GetFeatures(object part)
    {
        return ((NXOpen.BasePart)part).Features;
    }
    internal static object ToFeatureArray(object features)
    {
        return ((NXOpen.Features.FeatureCollection)features).ToArray();
    }
    internal static object GetCoordinateSystems(object part)
    {
        return ((NXOpen.BasePart)part).CoordinateSystems;
    }
    internal static object ToCsysArray(object coordinateSystems)
    {
        return ((NXOpen.CoordinateSystemCollection)coordinateSystems).ToArray();
    }
    internal static object CreateDatumCsysBuilder4(object features, object feature)
    {
        return ((NXOpen.Features.FeatureCollection)features).CreateDatumCsysBuilder((NXOpen.Features.Feature)feature);
    }
    internal static object GetCsys(object datumCsysBuilder)
    {
        return ((NXOpen.Features.DatumCsysBuilder)datumCsysBuilder).Csys;
    }
    internal static void BlankObject(object displayable)
    {
        ((NXOpen.DisplayableObject)displayable).Blank();
    }
    internal static object GetSelectedItemString(object listBox)
    {
        return ((NXOpen.BlockStyler.ListBox)listBox).SelectedItemString;
    }
    internal static object GetMembers3(object group)
    {
        return ((NXOpen.CAM.NCGroup)group).GetMembers();
    }
    internal static object ToCamObjectArray(object camObjects)
    {
        return ((List<NXOpen.CAM.CAMObject>)camObjects).ToArray();
    }
    internal static int GetCamObjectCount(object camObjects)
    {
        return ((List<NXOpen.CAM.CAMObject>)camObjects).Count;
    }
    /// <summary>
    /// Returns true for both null and "", so callers cannot tell the two apart.
    /// </summary>
    internal static bool IsNullOrEmptyString(object text)
    {
        return string.IsNullOrEmpty((string)text);
    }
    internal static object GetStringValue(object block)
    {
        return ((NXOpen.BlockStyler.StringBlock)block).Value;
    }
    internal static object ConcatStringArray(object parts)
    {
        return string.Concat((string[])parts);
    }
    /// <summary>
    /// Sets the CAM setup's OutputBallCenter flag. It has to be set before PostprocessWithSetting3
    /// for that run to use it.
    /// </summary>
    internal static void SetOutputBallCenter(object camSetup, bool outputBallCenter)
    {
        ((NXOpen.CAM.CAMSetup)camSetup).OutputBallCenter = outputBallCenter;
    }
    internal static object GetCamSetup(object part)
    {
        return ((NXOpen.Part)part).CAMSetup;
    }
    /// <summary>
    /// Postprocesses the given CAM objects with the named postprocessor into outputFile. Units,
    /// warning output and tool review options are passed straight through to
    /// CAMSetup.PostprocessWithSetting.
    /// </summary>
    internal static void PostprocessWithSetting3(object camSetup, object objects, object postName, object outputFile, NXOpen.CAM.CAMSetup.OutputUnits units, NXOpen.CAM.CAMSetup.PostprocessSettingsOutputWarning outputWarning, NXOpen.CAM.CAMSetup.PostprocessSettingsReviewTool reviewTool)
    {
        ((NXOpen.CAM.CAMSetup)camSetup).PostprocessWithSetting((NXOpen.CAM.CAMObject[])objects, (string)postName, (string)outputFile, units, outputWarning, reviewTool);
    }
    internal static int GetIntegerValue(object block)
    {
        return ((NXOpen.BlockStyler.IntegerBlock)block).Value;
    }
}
