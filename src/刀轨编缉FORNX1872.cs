/*
 * Runs a Block Styler dialog for editing a CAM operation's tool path. The constructor fills the
 * static NX session fields, creates the dialog from a resource-named layout, registers its
 * callbacks and records the user's current selection rule. Main builds the dialog, shows it, puts
 * that selection rule back and then disposes the dialog. NX calls initialize_cb to bind each block
 * field by name, then dialogShown_cb to set visibility, curve rules and the dialog's own selection
 * rule. apply_cb merges the curve arrays the dialog keeps, hands them to DeletCurve, runs Gove and
 * the gouge report on the operation and, when the toggle is on, calls TranPathLin.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.UF;
using NXOpen.CAM;
using NXOpen.BlockStyler;

[global::System.ComponentModel.LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 刀轨编缉FORNX1872
{
    //class members
    private static Session session;
    /// <summary>
    /// These are static so that Main's error handler and the static UnloadLibrary can reach ui. The
    /// constructor is the only code shown that assigns them, so they stay null until a dialog
    /// instance has been built.
    /// </summary>
    private static UFSession ufSession;
    private static UI ui;
    private static Part part;
    private static CAMSetup camSetup;
    private static ListingWindow listingWindow;
    private string displayName;

    /// <summary>
    /// The instance owns this dialog. Dispose releases it and sets the field to null, so a second
    /// Dispose call returns early.
    /// </summary>
    private BlockDialog blockDialog;
    /// <summary>
    /// These block fields stay null until initialize_cb finds the blocks by name in the dialog
    /// layout.
    /// </summary>
    private NXOpen.BlockStyler.Group topGroup; // Block type: Group
    private NXOpen.BlockStyler.SelectObject objectSelector; // Block type: Select Object
    private NXOpen.BlockStyler.CurveCollector curveCollector; // Block type: Curve Collector
    public 刀轨编缉FORNX1872()
    {
        try
        {
            session = Session.GetSession();
            ufSession = UFSession.GetUFSession();
            ufSession.Ps.SetJournalState(0);
            ui = UI.GetUI();
            // The work part and its CAM setup are read once, when the dialog is built, and are not
            // read again afterwards.
            part = session.Parts.Work;
            camSetup = part.CAMSetup;
            listingWindow = session.ListingWindow;
            // The dialog file name is a hidden string, like the block names initialize_cb finds.
            displayName = (string)GetSupportObject(2594);
            // The handlers below can be registered only after CreateDialog returns the dialog
            // object. They must all be in place before Show, because NX calls them while the
            // dialog is open.
            blockDialog = ui.CreateDialog(displayName);
            blockDialog.AddApplyHandler(new BlockDialog.Apply(apply_cb));
            blockDialog.AddOkHandler(new BlockDialog.Ok(OkCallback));
            blockDialog.AddUpdateHandler(new BlockDialog.Update(update_cb));
            blockDialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
            blockDialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));
            // The user's selection rule is kept so Main can put it back after the dialog.
            selectionRule = part.SelPref.CreateSelPref().SelectionRuleType;
        }
        catch (Exception ex)
        {
            // The error goes back to Main, whose catch shows it in an error box. In that case
            // theNXDialog stays null, so nothing is disposed.
            throw ex;
        }
    }

    //------------------------------------------------------------------------------
    // Entry Point
    //------------------------------------------------------------------------------
    public static void Main()
    {
        // It starts as null so the finally block can tell whether the constructor finished before
        // calling Dispose.
        刀轨编缉FORNX1872 theNXDialog = null;
        try
        {
            theNXDialog = new 刀轨编缉FORNX1872();
            // The following method shows the dialog immediately
            theNXDialog.Show();
            // This runs after Show returns and puts back the rule the constructor kept, not the 3
            // that dialogShown_cb passes to SetSelection.
            SetSelection3(theNXDialog, theNXDialog.selectionRule);
        }
        catch (Exception ex)
        {
            // The title of the error box comes from the string table, and the body is the full
            // exception text.
            ui.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // Dispose also turns the display of non-cutting moves back on, so it runs whether Show
            // succeeded or reported an error.
            if (theNXDialog != null)
                theNXDialog.Dispose();
            theNXDialog = null;
        }
    }

    //------------------------------------------------------------------------------
    // This method specifies how a shared image is unloaded from memory
    // within NX.
    //------------------------------------------------------------------------------
    public static int GetUnloadOption(string arg)
    {
        //Unloads the image immediately after execution within NX
        return ((int)Session.LibraryUnloadOption.Immediately);
    }

    //------------------------------------------------------------------------------
    // Following method cleanup any housekeeping chores that may be needed.
    //------------------------------------------------------------------------------
    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show((string)GetSupportObject(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// Like the blocks above, these are bound in initialize_cb and are null before it runs.
    /// </summary>
    NXOpen.BlockStyler.Tree nodeTree; // Block type: Tree
    NXOpen.BlockStyler.Enumeration pathEnumeration; // Block type: Enumeration
    NXOpen.BlockStyler.Enumeration selectionModeEnum; // Block type: Enumeration
    NXOpen.BlockStyler.DoubleBlock toleranceBlock; // Block type: Double
    NXOpen.BlockStyler.IntegerBlock stepCountBlock; // Block type: Integer
    NXOpen.BlockStyler.Button primaryButton; // Block type: Button
    NXOpen.BlockStyler.Button labelButton; // Block type: Button
    NXOpen.BlockStyler.Group optionsGroup; // Block type: Group
    NXOpen.BlockStyler.Toggle retainValueToggle; // Block type: Toggle
    /// <summary>
    /// apply_cb passes operation to Gove and to the gouge-check calls, and passes orientGeometry
    /// and toolPath to TranPathLin. These fields must therefore be set before Apply is pressed.
    /// </summary>
    NXOpen.CAM.Operation operation;
    NXOpen.CAM.Path toolPath;
    NXOpen.CAM.Tool cutTool;
    NXOpen.CAM.OrientGeometry orientGeometry;
    List<PathEvent> pathEvents = new List<PathEvent>();
    List<Loopcut> loopCuts = new List<Loopcut>();
    Dictionary<int, LoopArea> loopAreas = new Dictionary<int, LoopArea>();
    Dictionary<int, EVENTLINE> eventLines = new Dictionary<int, EVENTLINE>();
    List<Curve> createdCurves = new List<Curve>();
    List<List<Curve>> curveChains = new List<List<Curve>>();
    Dictionary<int, EVENTLINE> selectedEventLines = new Dictionary<int, EVENTLINE>();
    Dictionary<int, EVENTLINE> activeEventLines = new Dictionary<int, EVENTLINE>();
    /// <summary>
    /// On each Apply, every array in this list is appended to createdCurves, and DeletCurve
    /// receives the combined list.
    /// </summary>
    List<Curve[]> curveArrays = new List<Curve[]>();
    List<LoopArea> loopAreaList = new List<LoopArea>();
    List<AreaLea> areaLeaItems = new List<AreaLea>();
    bool hasPendingChanges;
    /// <summary>
    /// The constructor writes this field, and Main reads it after Show returns to put the user's
    /// rule back.
    /// </summary>
    NXOpen.Display.SelPref.SelectionRule selectionRule =
                default(NXOpen.Display.SelPref.SelectionRule);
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
    private static 刀轨编缉FORNX1872 ActiveInstance;
    /// <summary>
    /// The listing window is opened only when it is closed, so a second call writes into the window
    /// that is already open.
    /// </summary>
    public void Print(string nxString)
    {
        bool notOpen = !listingWindow.IsOpen;
        if (notOpen)
        {
            OpenListing(listingWindow);
        }
        WriteListing(listingWindow, nxString);
    }
    /// <summary>
    /// A failure while showing the dialog is reported in a message box instead of being thrown.
    /// This lets Main still restore the selection rule and call Dispose.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {

        NXOpen.UIStyler.DialogResponse response = default(NXOpen.UIStyler.DialogResponse);
        try
        {
            ShowBlockDialog(blockDialog);
        }
        catch (Exception ex)
        {
            ShowMessage(GetNXMessageBox(ui), GetSupportObject(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return response;
    }
    /// <summary>
    /// Non-cutting display is switched back on before the null check, so it happens even when the
    /// dialog was already released.
    /// </summary>
    public void Dispose()
    {
        ((NXOpen.CAM.PathDisplay)GetPathDisplay(session.CAMSession)).ShowNoncutting = true;
        bool hasDialog = (object)blockDialog != null;
        if (!hasDialog)
        {
            return;
        }
        ((TransientObject)blockDialog).Dispose();
        blockDialog = null;
    }
    //------------------------------------------------------------------------------
    // Callback Name: initialize_cb
    //------------------------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            // All lookups share a single try block. If one of them throws, the fields after it
            // stay null, and later callbacks that use those fields fail inside their own catch
            // blocks.
            topGroup = (NXOpen.BlockStyler.Group)FindBlock10(blockDialog.TopBlock, GetSupportObject(792));
            objectSelector = (NXOpen.BlockStyler.SelectObject)FindBlock10(GetTopBlock(blockDialog), GetSupportObject(1804));
            AddFilter3(objectSelector, 100, -1, -1);
            curveCollector = (NXOpen.BlockStyler.CurveCollector)FindBlock10(GetTopBlock(blockDialog), Resources2.StringTable.cCl7oumwfb(2614));
            pathEnumeration = (NXOpen.BlockStyler.Enumeration)FindBlock10(GetTopBlock(blockDialog), GetSupportObject(1842));
            nodeTree = (NXOpen.BlockStyler.Tree)FindBlock10(GetTopBlock(blockDialog), GetSupportObject(2642));
            selectionModeEnum = (NXOpen.BlockStyler.Enumeration)(object)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock((string)GetSupportObject(1828));
            toleranceBlock = (NXOpen.BlockStyler.DoubleBlock)(object)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock((string)GetSupportObject(2672));
            stepCountBlock = (NXOpen.BlockStyler.IntegerBlock)FindBlock10(blockDialog.TopBlock, GetSupportObject(1878));
            primaryButton = (NXOpen.BlockStyler.Button)(object)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock((string)GetSupportObject(2690));
            labelButton = (NXOpen.BlockStyler.Button)FindBlock10(GetTopBlock(blockDialog), Resources2.StringTable.cCl7oumwfb(2708));
            optionsGroup = (NXOpen.BlockStyler.Group)FindBlock10(GetTopBlock(blockDialog), Resources2.StringTable.cCl7oumwfb(2728));
            retainValueToggle = (NXOpen.BlockStyler.Toggle)(object)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock((string)GetSupportObject(830));
            // The tree's height is capped at 600 so that a long node list does not make the dialog
            // grow past that limit.
            SetMaximumHeight(nodeTree, 600);
            // Selecting a node in the tree runs OnSelectcallback. This is wired here because the
            // tree block exists only after the lookup above.
            nodeTree.SetOnSelectHandler(new NXOpen.BlockStyler.Tree.OnSelectCallback(OnSelectcallback));
        }
        catch (Exception ex)
        {
            ShowMessage(GetNXMessageBox(ui), GetSupportObject(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    // Callback Name: dialogShown_cb
    // This callback is executed just before the dialog launch. Thus any value set 
    // here will take precedence and dialog will be launched showing that value. 
    //------------------------------------------------------------------------------
    public void dialogShown_cb()
    {
        try
        {
            // The tolerance and step-count blocks are shown or hidden together. They are visible
            // only when the enumeration's current string equals the resource value; any other
            // value hides both.
            bool modeMatches = StringEquals(GetValueAsString(selectionModeEnum), GetSupportObject(2742));
            if (modeMatches)
            {
                SetShow(toleranceBlock, true);
                stepCountBlock.Show = true;
            }
            else
            {
                SetShow(toleranceBlock, false);
                SetShow(stepCountBlock, false);
            }
            // With RetainValue off, the toggle does not carry its last value into the next session
            // of the dialog.
            retainValueToggle.RetainValue = false;
            labelButton.Label = (string)GetSupportObject(2750);
            SetShow(labelButton, true);
            // This sets the curve rules the collector starts with, taken from a resource string.
            curveCollector.DefaultCurveRulesAsString = (string)GetSupportObject(2758);
            NXOpen.Display.SelPref.SelectionRule selectionRule = (NXOpen.Display.SelPref.SelectionRule)3;
            SetSelection(selectionRule);
        }
        catch (Exception ex)
        {
            ShowMessage(GetNXMessageBox(ui), GetSupportObject(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    // Callback Name: apply_cb
    //------------------------------------------------------------------------------
    public int apply_cb()
    {
        // Zero tells NX the apply succeeded. The catch below changes it to 1 when any step throws.
        int errorCode = 0;
        try
        {
            // Non-cutting moves are shown again before anything else, so this happens even if a
            // later step fails.
            SetShowNoncutting(GetPathDisplay(GetCamSession(session)), true);
            // If curveArrays is empty, createdCurves keeps only what it already held before
            // DeletCurve is called.
            foreach (Curve[] curveArray in curveArrays)
            {
                createdCurves.AddRange(curveArray);
            }
            DeletCurve(createdCurves);
            // The gouge status is read only after Gove has run on the operation, so the check sees
            // the operation as that call left it.
            Gove(operation);
            bool gougeChecked = GetGougeCheckStatus(operation);
            if (gougeChecked)
            {
                GougeCheckResults gougeCheckResults = (GougeCheckResults)GetGougeCheckResults(operation);
                // The message is built only when the count is above zero. For example, a count of
                // 3 produces the prefix resource, then "3", then the suffix resource.
                bool hasGouges = gougeCheckResults.NumberGouges > 0;
                if (hasGouges)
                {
                    object messageBox = GetNXMessageBox(ui);
                    string text = Resources2.StringTable.cCl7oumwfb(716);
                    NXMessageBox.DialogType dialogType = NXMessageBox.DialogType.Error;
                    object prefix = GetSupportObject(2786);
                    int value = GetNumberGouges(gougeCheckResults);
                    ShowMessage(messageBox, text, dialogType, ConcatThree(prefix, value.ToString(), Resources2.StringTable.cCl7oumwfb(2796)));
                }
            }
            // TranPathLin runs only when the retain toggle is checked; when it is unchecked, the
            // apply ends after the gouge report.
            bool retainValue = GetToggleValue(retainValueToggle);
            if (retainValue)
            {
                TranPathLin(orientGeometry, toolPath);
            }
        }
        catch (Exception ex)
        {
            // An exception skips every step after it. For example, a failure in DeletCurve means
            // Gove, the gouge report and TranPathLin do not run.
            errorCode = 1;
            ShowMessage(GetNXMessageBox(ui), GetSupportObject(2806), NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }
}
