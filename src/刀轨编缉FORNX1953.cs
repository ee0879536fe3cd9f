/*
 * Runs an NX Block Styler dialog that edits the tool path of a CAM operation. Main builds the
 * dialog, shows it, applies the stored selection rule and disposes it. The initialize_cb callback
 * looks up every block by name, dialogShown_cb sets block visibility from the mode enumeration,
 * and apply_cb turns the non-cutting display on, passes the gathered curves to DeletCurve, runs
 * Gove on the operation, reports any gouges and can call TranPathLin. The callbacks share state
 * through the static NX session handles and the block and path fields of the instance.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.ComponentModel;

[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 刀轨编缉FORNX1953
{
    /// <summary>
    /// These handles are static, so every instance of the dialog shares them. Each catch block
    /// builds its error box from ui, so ui must be assigned before any error can be shown.
    /// </summary>
    private static Session session;
    private static UFSession ufSession;
    private static UI ui;
    private static Part workPart;
    private static CAMSetup camSetup;
    private static ListingWindow listingWindow;
    private string pendingText;

    #region NX20&VS2022自动生成

    // class members
    private static 刀轨编缉FORNX1953 instance;
    /// <summary>
    /// Entry point. The dialog is built and shown, and selectionMode is then applied as the
    /// selection rule. The finally block disposes the dialog whenever construction succeeded, even
    /// if Show or SetSelectionRule threw.
    /// </summary>
    public static void Main()
    {
        刀轨编缉FORNX1953 theDialogInstance = null;
        try
        {
            theDialogInstance = new 刀轨编缉FORNX1953();
            theDialogInstance.Show();
            // This runs only after Show has returned, so the rule is set from whatever value
            // selectionMode holds at that point.
            SetSelectionRule(theDialogInstance, theDialogInstance.selectionMode);
        }
        catch (Exception ex)
        {
            ((NXOpen.NXMessageBox)GetNXMessageBox(ui)).Show((string)ToSnapValue(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // If the constructor throws, theDialogInstance is still null here, and this check
            // keeps DisposeInstance from being called with null.
            if (theDialogInstance != null)
                DisposeInstance(theDialogInstance);
            theDialogInstance = null;
        }
    }
    public static int GetUnloadOption(string arg)
    {
        // Explicitly means NX unloads the library only when it is asked to, not right after Main
        // returns.
        return ConvertToInt(Session.LibraryUnloadOption.Explicitly);
    }
    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (Exception ex)
        {
            ShowMessageBox(GetNXMessageBox(ui), ToSnapValue(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// The listing window is opened only on first use. Later calls write straight to the window
    /// that is already open.
    /// </summary>
    public void Print(string nxString)
    {
        if (!listingWindow.IsOpen)
            OpenListingWindow(listingWindow);
        WriteListingLine(listingWindow, nxString);
    }
    /// <summary>
    /// Errors raised while showing the dialog are reported in a message box here and not passed on,
    /// so the catch in Main does not receive them. resp is not reassigned, so the caller gets 0.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        NXOpen.UIStyler.DialogResponse resp = 0;
        try
        {
            ShowBlockDialog(theDialog);
        }
        catch (Exception ex)
        {
            ShowMessageBox(GetNXMessageBox(ui), ToSnapValue(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return resp;
    }
    /// <summary>
    /// Turns the non-cutting path display back on, as apply_cb also does. The dialog is then
    /// disposed and the field set to null, so a second call skips the disposal.
    /// </summary>
    public void Dispose()
    {
        SetShowNoncutting(GetPathDisplay(GetCamSession(session)), true);
        if (theDialog != null)
        {
            DisposeTransient(theDialog);
            theDialog = null;
        }
    }
    /// <summary>
    /// Each block is found by name in the top block and cast to its expected type. A missing name
    /// or a wrong type throws at that lookup, and the fields after it stay unassigned.
    /// </summary>
    public void initialize_cb()
    {
        try
        {
            // 获取组件
            mainGroup = (NXOpen.BlockStyler.Group)FindBlockByName(GetTopBlock(theDialog), ToSnapValue(792));
            pathSelect = (NXOpen.BlockStyler.SelectObject)FindBlockByName(GetTopBlock(theDialog), Resources2.StringTable.cCl7oumwfb(1804));
            AddSelectFilter(pathSelect, 100, -1, -1);
            curveInput = (NXOpen.BlockStyler.CurveCollector)FindBlockByName(theDialog.TopBlock, ToSnapValue(2614));
            sourceEnumeration = (NXOpen.BlockStyler.Enumeration)FindBlockByName(GetTopBlock(theDialog), ToSnapValue(1842));
            TreeControl = (NXOpen.BlockStyler.Tree)FindBlockByName(GetTopBlock(theDialog), ToSnapValue(2642));
            modeEnum = (NXOpen.BlockStyler.Enumeration)FindBlockByName(GetTopBlock(theDialog), ToSnapValue(1828));
            lengthBlock = (NXOpen.BlockStyler.DoubleBlock)FindBlockByName(GetTopBlock(theDialog), Resources2.StringTable.cCl7oumwfb(2672));
            countBlock = (NXOpen.BlockStyler.IntegerBlock)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(theDialog)).FindBlock((string)ToSnapValue(1878));
            firstButton = (NXOpen.BlockStyler.Button)FindBlockByName(GetTopBlock(theDialog), Resources2.StringTable.cCl7oumwfb(2690));
            secondButton = (NXOpen.BlockStyler.Button)FindBlockByName(GetTopBlock(theDialog), Resources2.StringTable.cCl7oumwfb(2708));
            optionsGroup = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock(Resources2.StringTable.cCl7oumwfb(2728));
            enableToggle = (NXOpen.BlockStyler.Toggle)FindBlockByName(theDialog.TopBlock, Resources2.StringTable.cCl7oumwfb(830));
            // Limits the height of the tree so long path listings scroll inside it and do not
            // stretch the dialog.
            TreeControl.MaximumHeight = 600;
            // Selecting a node in the tree calls OnSelectcallback.
            SetTreeSelectHandler(TreeControl, new NXOpen.BlockStyler.Tree.OnSelectCallback(OnSelectcallback));
        }
        catch (Exception ex)
        {
            ShowMessageBox(GetNXMessageBox(ui), ToSnapValue(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// The length and count blocks are shown only when the mode enumeration holds one specific
    /// value. For any other value both are hidden.
    /// </summary>
    public void dialogShown_cb()
    {
        try
        {
            bool isLengthMode = (string)GetEnumerationValue(modeEnum) == (string)ToSnapValue(2742);
            if (isLengthMode)
            {
                SetBlockShown(lengthBlock, true);
                SetBlockShown(countBlock, true);
            }
            else
            {
                lengthBlock.Show = false;
                SetBlockShown(countBlock, false);
            }
            // With retain turned off, the toggle starts from its default each time the dialog
            // opens and does not keep the last user's choice.
            SetToggleRetainValue(enableToggle, false);
            // The second button's label is replaced and the button made visible every time the
            // dialog is shown.
            SetBlockLabel(secondButton, ToSnapValue(2750));
            SetBlockShown(secondButton, true);
            SetDefaultCurveRules(curveInput, ToSnapValue(2758));
            NXOpen.Display.SelPref.SelectionRule rule = (NXOpen.Display.SelPref.SelectionRule)3;
            SetSelection(rule);
        }
        catch (Exception ex)
        {
            ShowMessageBox(GetNXMessageBox(ui), Resources2.StringTable.cCl7oumwfb(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    /// <summary>
    /// Returns 0 when the apply succeeds and 1 when any step throws, so Block Styler knows whether
    /// the apply worked.
    /// </summary>
    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            SetShowNoncutting(GetPathDisplay(GetCamSession(session)), true);
            // Flattens each array in curveArrays into createdCurves before DeletCurve receives
            // them. createdCurves is not cleared here, so curves from earlier applies are still in
            // the list.
            foreach (Curve[] curves in curveArrays)
            {
                createdCurves.AddRange(curves);
            }
            DeletCurve(createdCurves);
            Gove(camOperation);
            // Gouge results are read only when the gouge check status is true. A message appears
            // only when the count is positive. For example, 3 gouges produce a prefix text, then
            // "3", then a suffix text.
            if (GetGougeCheckStatus(camOperation))
            {
                GougeCheckResults results = (GougeCheckResults)GetGougeCheckResults(camOperation);
                if (results.NumberGouges > 0)
                {
                    ShowMessageBox(GetNXMessageBox(ui), ToSnapValue(716), NXOpen.NXMessageBox.DialogType.Error, ConcatThreeStrings(Resources2.StringTable.cCl7oumwfb(2786), GetNumberOfGouges(results).ToString(), ToSnapValue(2796)));
                }
            }
            // TranPathLin runs with orientation and ToolPath only when the enable toggle is on. It
            // runs after the gouge report.
            if (GetToggleValue(enableToggle))
                TranPathLin(orientation, ToolPath);
        }
        catch (Exception ex)
        {
            // Setting 1 before the message box makes the failure reach the caller even though the
            // exception itself is caught here.
            errorCode = 1;
            ShowMessageBox(GetNXMessageBox(ui), ToSnapValue(2806), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }

        return errorCode;
    }

    #endregion

    #region NXOpen 代码转换工具自动生成

    // class members
    private NXOpen.BlockStyler.BlockDialog theDialog;
    private NXOpen.BlockStyler.Group mainGroup;
    private NXOpen.BlockStyler.SelectObject pathSelect;
    private NXOpen.BlockStyler.CurveCollector curveInput;
    private NXOpen.BlockStyler.Enumeration sourceEnumeration;
    private NXOpen.BlockStyler.Tree TreeControl;
    private NXOpen.BlockStyler.Enumeration modeEnum;
    private NXOpen.BlockStyler.DoubleBlock lengthBlock;
    private NXOpen.BlockStyler.IntegerBlock countBlock;
    private NXOpen.BlockStyler.Button firstButton;
    private NXOpen.BlockStyler.Button secondButton;
    private NXOpen.BlockStyler.Group optionsGroup;
    private NXOpen.BlockStyler.Toggle enableToggle;

    /// <summary>
    /// The CAM operation that apply_cb passes to Gove and checks for gouges.
    /// </summary>
    private Operation camOperation;
    /// <summary>
    /// The path that TranPathLin receives together with orientation when the toggle is on.
    /// </summary>
    private NXOpen.CAM.Path ToolPath;
    private NXOpen.CAM.Tool cutterTool;
    private OrientGeometry orientation;
    private List<PathEvent> pathEvents;
    private List<Loopcut> LoopCuts;
    /// <summary>
    /// Area and event-line lookups keyed by int.
    /// </summary>
    private Dictionary<int, LoopArea> loopAreas;
    private Dictionary<int, EVENTLINE> eventLines;

    /// <summary>
    /// The curves handed to DeletCurve in apply_cb. Each apply adds the contents of curveArrays to
    /// this list.
    /// </summary>
    private List<Curve> createdCurves;
    private List<List<Curve>> curveGroups;

    private Dictionary<int, EVENTLINE> eventLines2;
    private Dictionary<int, EVENTLINE> selectedEventLines;
    /// <summary>
    /// Each array in this list is flattened into createdCurves on apply.
    /// </summary>
    private List<Curve[]> curveArrays;
    private List<LoopArea> activeAreas;
    private List<AreaLea> areaItems;

    private bool isEditing;
    /// <summary>
    /// Read by Main after Show returns and passed to SetSelectionRule.
    /// </summary>
    private NXOpen.Display.SelPref.SelectionRule selectionMode;

    // SnapPoint.

    public static readonly int SnapPointTypesEnabled_UserDefined;
    public static readonly int SnapPointTypesEnabled_Inferred;
    public static readonly int SnapPointTypesEnabled_ScreenPosition;
    public static readonly int SnapPointTypesEnabled_EndPoint;
    public static readonly int SnapPointTypesEnabled_MidPoint;
    public static readonly int SnapPointTypesEnabled_ControlPoint;
    public static readonly int SnapPointTypesEnabled_Intersection;
    public static readonly int SnapPointTypesEnabled_ArcCenter;
    public static readonly int SnapPointTypesEnabled_QuadrantPoint;
    public static readonly int SnapPointTypesEnabled_ExistingPoint;
    public static readonly int SnapPointTypesEnabled_PointonCurve;
    public static readonly int SnapPointTypesEnabled_PointonSurface;
    public static readonly int SnapPointTypesEnabled_PointConstructor;
    public static readonly int SnapPointTypesEnabled_TwocurveIntersection;
    public static readonly int SnapPointTypesEnabled_TangentPoint;
    public static readonly int SnapPointTypesEnabled_Poles;
    public static readonly int SnapPointTypesEnabled_BoundedGridPoint;
    public static readonly int SnapPointTypesEnabled_FacetVertexPoint;
    public static readonly int SnapPointTypesEnabled_DefiningPoint;

    public static readonly int SnapPointTypesOnByDefault_EndPoint;
    public static readonly int SnapPointTypesOnByDefault_MidPoint;
    public static readonly int SnapPointTypesOnByDefault_ControlPoint;
    public static readonly int SnapPointTypesOnByDefault_Intersection;
    public static readonly int SnapPointTypesOnByDefault_ArcCenter;
    public static readonly int SnapPointTypesOnByDefault_QuadrantPoint;
    public static readonly int SnapPointTypesOnByDefault_ExistingPoint;
    public static readonly int SnapPointTypesOnByDefault_PointonCurve;
    public static readonly int SnapPointTypesOnByDefault_PointonSurface;
    public static readonly int SnapPointTypesOnByDefault_PointConstructor;
    public static readonly int SnapPointTypesOnByDefault_BoundedGridPoint;
    public static readonly int SnapPointTypesOnByDefault_FacetVertexPoint;

    // SelectionRules.

    public static readonly int EntityType_AllowEdges;
    public static readonly int EntityType_AllowCurves;
    public static readonly int EntityType_AllowPoint;
    public static readonly int EntityType_AllowBodies;

    // CurveRules.

    public static readonly int CurveRules_SingleCurve;
    public static readonly int CurveRules_ConnectedCurves;
    public static readonly int CurveRules_TangentCurves;
    public static readonly int CurveRules_FaceEdges;
    public static readonly int CurveRules_BodyEdges;
    public static readonly int CurveRules_SheetEdges;
    public static readonly int CurveRules_FeatureCurves;
    public static readonly int CurveRules_VertexEdges;
    public static readonly int CurveRules_VertexTangentEdges;
    public static readonly int CurveRules_RegionBoundaryCurves;
    public static readonly int CurveRules_OuterEdgesofFaces;
    public static readonly int CurveRules_RibTopFaceEdges;
    public static readonly int CurveRules_FeatureIntersectionEdges;

    #endregion

}
