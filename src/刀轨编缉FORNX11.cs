/*
 * Drives an NX block-styler dialog for CAM toolpath work, run from Main. The constructor binds to
 * the session, the work part and its CAM setup, and builds the dialog from a path in the resource
 * string table. It then registers the dialog callbacks and creates empty collections for path
 * events, loops, regions, event lines and curves. NX then calls initialize_cb to look up the
 * blocks and dialogShown_cb to set their visibility and the selection rule. After Show returns,
 * Main passes back the selection rule saved in the constructor, then disposes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.UF;

[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 刀轨编缉FORNX11
{
    /// <summary>
    /// Session handles are static, so every new instance reassigns them in its constructor, and
    /// static Main can use UserInterface in its error handler.
    /// </summary>
    private static NXOpen.Session session;

    private static NXOpen.UF.UFSession UfSession;

    private static NXOpen.UI UserInterface;

    private static NXOpen.Part workPart;

    private static NXOpen.CAM.CAMSetup camSetup;

    private static NXOpen.ListingWindow listingWindow;

    // ---- Variables declaration ----
    private string dialogPath;

    /// <summary>
    /// Built from dialogPath in the constructor and released in Dispose, which sets it to null.
    /// </summary>
    private NXOpen.BlockStyler.BlockDialog Dialog;

    private NXOpen.BlockStyler.Group mainGroup;

    private NXOpen.BlockStyler.SelectObject selectObject;

    private NXOpen.BlockStyler.CurveCollector curveCollector;

    private NXOpen.BlockStyler.Enumeration ModeEnumeration;

    private NXOpen.BlockStyler.Tree loopTree;

    private NXOpen.BlockStyler.Enumeration optionEnum;

    private NXOpen.BlockStyler.DoubleBlock distanceBlock;

    private NXOpen.BlockStyler.IntegerBlock countBlock;

    private NXOpen.BlockStyler.Button firstButton;

    private NXOpen.BlockStyler.Button secondButton;

    private NXOpen.BlockStyler.Group optionGroup;

    private NXOpen.BlockStyler.Toggle enableToggle;

    /// <summary>
    /// The CAM operation, its path, tool and orientation geometry start as null in the constructor;
    /// the shown code assigns them no other value.
    /// </summary>
    private NXOpen.CAM.Operation operation;

    private NXOpen.CAM.Path path;

    private NXOpen.CAM.Tool tool;

    private NXOpen.CAM.OrientGeometry orientGeometry;

    /// <summary>
    /// Working collections are all created empty in the constructor, so they are never null once
    /// construction succeeds.
    /// </summary>
    private System.Collections.Generic.List<NXOpen.CAM.PathEvent> pathEvents;

    private System.Collections.Generic.List<Loopcut> loopCuts;

    private System.Collections.Generic.Dictionary<int, LoopArea> RegionsById;

    private System.Collections.Generic.Dictionary<int, EVENTLINE> eventLines;

    private System.Collections.Generic.List<NXOpen.Curve> createdCurves;
    // 生成的新线段单个点

    private System.Collections.Generic.List<System.Collections.Generic.List<NXOpen.Curve>> CurveChains;
    // 每个循环的点组

    private System.Collections.Generic.Dictionary<int, EVENTLINE> EventLinesById;

    private System.Collections.Generic.Dictionary<int, EVENTLINE> endEventLines;

    private System.Collections.Generic.List<NXOpen.Curve[]> curveArrays;
    // 存放所有的线对

    private System.Collections.Generic.List<LoopArea> SelectedRegions;

    private System.Collections.Generic.List<AreaLea> areaLeas;
    // 最后需要处理的数据

    private bool isReady;

    /// <summary>
    /// The selection rule in force before the dialog opened, read in the constructor so Main can
    /// pass it back after the dialog closes.
    /// </summary>
    private NXOpen.Display.SelPref.SelectionRule selectionRule;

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
    public static readonly int EntityType_AllowEdges;
    public static readonly int EntityType_AllowCurves;
    public static readonly int EntityType_AllowPoint;
    public static readonly int EntityType_AllowBodies;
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

    /// <summary>
    /// Gathers the NX handles, creates the dialog and registers its callbacks, and initialises all
    /// working state. Any failure is rethrown to Main, which reports it.
    /// </summary>
    public 刀轨编缉FORNX11()
    {
        try
        {
            session = NXOpen.Session.GetSession();

            UfSession = NXOpen.UF.UFSession.GetUFSession();

            UfSession.Ps.SetJournalState(0);


            UserInterface = NXOpen.UI.GetUI();


            workPart = session.Parts.Work;


            camSetup = workPart.CAMSetup;


            listingWindow = session.ListingWindow;


            // The dialog layout file path comes from a string-table entry, not a literal.
            dialogPath = Resources2.StringTable.GetString(2594);
            Dialog = (BlockDialog)UserInterface.CreateDialog(dialogPath);


            Dialog.AddApplyHandler(new BlockDialog.Apply(apply_cb));


            // OK is bound to ApplyAndClose, not to apply_cb, so OK and Apply run different
            // handlers.
            Dialog.AddOkHandler(new BlockDialog.Ok(ApplyAndClose));


            Dialog.AddUpdateHandler(new BlockDialog.Update(update_cb));


            Dialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));

            // The shown handler runs after initialize_cb, once the block fields it reads have been
            // filled.
            Dialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));


            operation = null;


            path = null;


            tool = null;


            orientGeometry = null;


            pathEvents = new System.Collections.Generic.List<NXOpen.CAM.PathEvent>();


            loopCuts = new System.Collections.Generic.List<Loopcut>();


            RegionsById = new System.Collections.Generic.Dictionary<int, LoopArea>();


            eventLines = new System.Collections.Generic.Dictionary<int, EVENTLINE>();



            createdCurves = new System.Collections.Generic.List<NXOpen.Curve>();


            CurveChains = new System.Collections.Generic.List<System.Collections.Generic.List<NXOpen.Curve>>();


            curveArrays = new System.Collections.Generic.List<NXOpen.Curve[]>();


            EventLinesById = new System.Collections.Generic.Dictionary<int, EVENTLINE>();


            endEventLines = new System.Collections.Generic.Dictionary<int, EVENTLINE>();


            SelectedRegions = new System.Collections.Generic.List<LoopArea>();


            areaLeas = new System.Collections.Generic.List<AreaLea>();

            isReady = false;

            // Reads the work part's current selection preferences through GetSelPref and
            // CreateSelPref2, keeping only the rule type. This happens before dialogShown_cb
            // changes the rule.
            NXOpen.Display.SelPref selPref = (NXOpen.Display.SelPref)CreateSelPref2(GetSelPref(workPart));
            selectionRule = selPref.SelectionRuleType;
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    /// <summary>
    /// Entry point: create, show, pass back the saved selection rule, and always dispose.
    /// </summary>
    public static void Main()
    {
        刀轨编缉FORNX11 circlingtap = null;
        try
        {
            circlingtap = new 刀轨编缉FORNX11();

            circlingtap.Show();
            // Runs after Show returns and hands the rule saved in the constructor to
            // SetSelection2, so the rule set in dialogShown_cb does not stay in force.
            SetSelection2(circlingtap, circlingtap.selectionRule);
        }
        catch (Exception ex)
        {
            // UserInterface is set only by the constructor, so this report relies on the
            // constructor having reached that assignment.
            UserInterface.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // The finally block disposes the dialog even after an exception, which also turns
            // non-cutting path display back on.
            if (circlingtap != null)
                circlingtap.Dispose();
            circlingtap = null;
        }
    }
    /// <summary>
    /// Immediately tells NX to unload the library as soon as Main finishes, so no static state
    /// survives between runs.
    /// </summary>
    public static int GetUnloadOption(string arg)
    { return (int)NXOpen.Session.LibraryUnloadOption.Immediately; }
    //------------------------------------------------------------
    // Following method cleanup any housekeeping chores that may be needed.
    // This method is automatically called by NX.
    //------------------------------------------------------------
    public static void UnloadLibrary(string arg)
    {
    }
    /// <summary>
    /// Writes one line to the NX listing window, opening the window first only when it is closed.
    /// </summary>
    public void Print(string nxString)
    {
        bool listingopen = listingWindow.IsOpen;
        if (!listingopen)
        {
            listingWindow.Open();
        }
        listingWindow.WriteLine(nxString);
    }
    /// <summary>
    /// Dialog errors are shown in a message box, not thrown. The returned response is the type's
    /// default value, whatever the user pressed.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            Dialog.Show();
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        NXOpen.UIStyler.DialogResponse resp = default(NXOpen.UIStyler.DialogResponse);
        return resp;
    }
    /// <summary>
    /// Releases the dialog once: the null check makes a repeated call skip it. Non-cutting toolpath
    /// display is switched on every time this method runs.
    /// </summary>
    public void Dispose()
    {
        if (Dialog != null)
        {
            Dialog.Dispose();
            Dialog = null;
        }

        ((NXOpen.CAM.PathDisplay)session.CAMSession.PathDisplay).ShowNoncutting = true;
    }

    // ---------初始设置---------
    //------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            // Each block is found by a name from the string table. A missing block or a wrong type
            // makes the cast or later use throw, and the catch below reports it.
            mainGroup = (NXOpen.BlockStyler.Group)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(792));
            // This lookup and the count block lookup cast TopBlock to CompositeBlock before
            // FindBlock, unlike the others.
            selectObject = (NXOpen.BlockStyler.SelectObject)((NXOpen.BlockStyler.CompositeBlock)Dialog.TopBlock).FindBlock(Resources2.StringTable.GetString(1804));
            AddFilter2(selectObject, 100, -1, -1);
            curveCollector = (NXOpen.BlockStyler.CurveCollector)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(2614));
            ModeEnumeration = (NXOpen.BlockStyler.Enumeration)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(1842));
            loopTree = (NXOpen.BlockStyler.Tree)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(2642));
            optionEnum = (NXOpen.BlockStyler.Enumeration)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(1828));
            distanceBlock = (NXOpen.BlockStyler.DoubleBlock)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(2672));
            countBlock = (NXOpen.BlockStyler.IntegerBlock)((NXOpen.BlockStyler.CompositeBlock)Dialog.TopBlock).FindBlock(Resources2.StringTable.GetString(1878));
            firstButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(2690));
            secondButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(2708));

            optionGroup = (NXOpen.BlockStyler.Group)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(2728));
            enableToggle = (NXOpen.BlockStyler.Toggle)Dialog.TopBlock.FindBlock(Resources2.StringTable.GetString(830));
            // Caps the loop tree's height so a long list scrolls instead of growing the dialog.
            loopTree.MaximumHeight = 600;
            // Tree node selections are routed to OnSelectcallback.
            SetOnSelectHandler2(loopTree, new NXOpen.BlockStyler.Tree.OnSelectCallback(OnSelectcallback));
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    // Registered from DialogShownCallBack function.
    public void dialogShown_cb()
    {
        try
        {
            // The distance and count inputs share one visibility. Both are shown only when the
            // option's current text equals a string-table entry, and both are hidden otherwise.
            bool optionMatches = AreStringsEqual(GetValueAsString(optionEnum), Resources2.StringTable.GetString(2742));
            if (!optionMatches)
            {
                SetBlockVisible(distanceBlock, false);
                SetBlockVisible(countBlock, false);
            }
            else
            {
                SetBlockVisible(distanceBlock, true);
                SetBlockVisible(countBlock, true);
            }
            // Turns off value retention on the toggle, so it does not keep its last value between
            // sessions.
            SetRetainValue(enableToggle, false);
            // Relabels the second button and makes sure it is visible when the dialog opens.
            SetLabel(secondButton, Resources2.StringTable.GetString(2750));
            SetBlockVisible(secondButton, true);
            // Sets the curve collector's default curve rules from a string-table entry.
            SetDefaultCurveRules(curveCollector, Resources2.StringTable.GetString(2758));
            // This selection rule applies only while the dialog is open; Main passes the saved
            // rule back after Show returns.
            NXOpen.Display.SelPref.SelectionRule selTyp = (NXOpen.Display.SelPref.SelectionRule)3;
            SetSelection(selTyp);
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
}
