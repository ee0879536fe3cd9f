[System.ComponentModel.LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 刀轨编缉FORNX1980 {
    /// <summary>
    /// Session, UF session, UI, work part, CAM setup and listing window are static and are filled
    /// once by the constructor. Main's error handler and UnloadLibrary reach UserInterface through
    /// these fields without an instance.
    /// </summary>
    private static NXOpen.Session session;
    private static NXOpen.UF.UFSession UfSession;
    private static NXOpen.UI UserInterface;
    private static NXOpen.Part workPart;
    private static NXOpen.CAM.CAMSetup camSetup;
    private static NXOpen.ListingWindow listingWindow;
    /// <summary>
    /// Set in the constructor from ResolveTag(2594). It is then passed with UserInterface to
    /// CreateDialog9 to build the dialog, so it must be resolved first.
    /// </summary>
    private string dialogFileName;
    private NXOpen.BlockStyler.BlockDialog dialog;
    private NXOpen.BlockStyler.Group rootGroup;
    /// <summary>
    /// The dialog block fields stay null until initialize_cb looks them up. dialogShown_cb reads
    /// several of them, so it relies on initialize_cb having completed without an exception.
    /// </summary>
    private NXOpen.BlockStyler.SelectObject selectionBlock;
    private NXOpen.BlockStyler.CurveCollector curveCollector;
    private NXOpen.BlockStyler.Enumeration enumSelector;
    private NXOpen.BlockStyler.Tree operationTree;
    private NXOpen.BlockStyler.Enumeration modeEnumeration;
    private NXOpen.BlockStyler.DoubleBlock distanceBlock;
    private NXOpen.BlockStyler.IntegerBlock countBlock;
    private NXOpen.BlockStyler.Button primaryButton;
    private NXOpen.BlockStyler.Button statusButton;
    private NXOpen.BlockStyler.Group optionsGroup;
    private NXOpen.BlockStyler.Toggle checkToggle;
    /// <summary>
    /// Operation, path, tool and orient geometry are reset to null by the constructor and are not
    /// assigned anywhere else in the code shown.
    /// </summary>
    private NXOpen.CAM.Operation operation;
    private NXOpen.CAM.Path path;
    private NXOpen.CAM.Tool tool;
    private NXOpen.CAM.OrientGeometry orientGeometry;
    /// <summary>
    /// Every working collection is created empty in the constructor. After successful construction
    /// they are non-null, even before any operation is loaded.
    /// </summary>
    private System.Collections.Generic.List<NXOpen.CAM.PathEvent> pathEvents;
    private System.Collections.Generic.List<刀轨编缉FORNX1980.Loopcut> loopCuts;
    private System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.LoopArea> loopAreas;
    private System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.EVENTLINE> eventLines;
    private System.Collections.Generic.List<NXOpen.Curve> createdCurves;
    private System.Collections.Generic.List<System.Collections.Generic.List<NXOpen.Curve>> curveChains;
    private System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.EVENTLINE> eventLinesById;
    private System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.EVENTLINE> rightEventLines;
    private System.Collections.Generic.List<NXOpen.Curve[]> curveArrays;
    private System.Collections.Generic.List<刀轨编缉FORNX1980.LoopArea> loopAreaList;
    private System.Collections.Generic.List<刀轨编缉FORNX1980.AreaLea> areaRecordList;
    /// <summary>
    /// Starts false in the constructor.
    /// </summary>
    private bool isModified;
    /// <summary>
    /// Holds the selection rule read from the work part's selection preference at construction.
    /// Main hands it back to SetSelectionRule after the dialog returns, which undoes the
    /// InsideCrossing rule that dialogShown_cb sets.
    /// </summary>
    private NXOpen.Display.SelPref.SelectionRule selectionRule;

    /// <summary>
    /// These are static readonly, so they can only be given values in a field initializer or a
    /// static constructor.
    /// </summary>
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

    private static 刀轨编缉FORNX1980 instance;

    /// <summary>
    /// Order matters here. The NX environment and licensing are initialized before the session is
    /// fetched. The session, UI and work part are then obtained before the dialog is created, and
    /// all handlers are bound before anything can show the dialog. Any exception is rethrown to the
    /// caller, which for Main means the error message box.
    /// </summary>
    public 刀轨编缉FORNX1980() {
        InitializeNxEnvironment();
        InitializeLicensing();
        try {
            session = NXOpen.Session.GetSession();
            UfSession = NXOpen.UF.UFSession.GetUFSession();
            SetUfJournalState(UfSession.Ps, 0);
            UserInterface = (NXOpen.UI)GetUserInterface();
            workPart = (NXOpen.Part)GetWorkPart(session.Parts);
            camSetup = (NXOpen.CAM.CAMSetup)GetCamSetup(workPart);
            listingWindow = (NXOpen.ListingWindow)GetListingWindow(session);
            dialogFileName = (string)ResolveTag(2594);
            dialog = (NXOpen.BlockStyler.BlockDialog)CreateDialog9(UserInterface, dialogFileName);
            // Apply, OK, Update, Initialize and DialogShown are routed to apply_cb, HandleOk,
            // update_cb, initialize_cb and dialogShown_cb. Binding them here, before the dialog is
            // shown, lets the dialog call them during its own startup.
            BindApplyHandler(dialog, new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
            BindOkHandler(dialog, new NXOpen.BlockStyler.BlockDialog.Ok(HandleOk));
            BindUpdateHandler(dialog, new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
            BindInitializeHandler(dialog, new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
            BindDialogShownHandler(dialog, new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
            operation = null;
            path = null;
            tool = null;
            orientGeometry = null;
            pathEvents = new System.Collections.Generic.List<NXOpen.CAM.PathEvent>();
            loopCuts = new System.Collections.Generic.List<刀轨编缉FORNX1980.Loopcut>();
            loopAreas = new System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.LoopArea>();
            eventLines = new System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.EVENTLINE>();
            createdCurves = new System.Collections.Generic.List<NXOpen.Curve>();
            curveChains = new System.Collections.Generic.List<System.Collections.Generic.List<NXOpen.Curve>>();
            curveArrays = new System.Collections.Generic.List<NXOpen.Curve[]>();
            eventLinesById = new System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.EVENTLINE>();
            rightEventLines = new System.Collections.Generic.Dictionary<int, 刀轨编缉FORNX1980.EVENTLINE>();
            loopAreaList = new System.Collections.Generic.List<刀轨编缉FORNX1980.LoopArea>();
            areaRecordList = new System.Collections.Generic.List<刀轨编缉FORNX1980.AreaLea>();
            isModified = false;
            // The selection preference comes from the work part and supplies the rule saved in
            // selectionRule for later restoration.
            NXOpen.Display.SelPref selPref = (NXOpen.Display.SelPref)CreateSelectionPreference(GetSelectionPreference(workPart));
            selectionRule = GetSelectionRuleType(selPref);
        } catch (System.Exception ex) {
            throw ex;
        }
    }

    /// <summary>
    /// Entry point: it constructs the editor, shows it, and then restores the saved selection rule.
    /// The finally block disposes the editor whether construction, showing or restoring failed. It
    /// checks for null because a failed constructor leaves editor unset.
    /// </summary>
    public static void Main() {
        刀轨编缉FORNX1980 editor = null;
        try {
            editor = new 刀轨编缉FORNX1980();
            ShowEditor(editor);
            SetSelectionRule(editor, editor.selectionRule);
        } catch (System.Exception ex) {
            // Failures are shown in an error message box whose title comes from ResolveTag(716)
            // and whose body is the full exception text.
            ShowMessageBox(UserInterface.NXMessageBox, ResolveTag(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        } finally {
            if (editor != null) {
                DisposeEditor(editor);
            }
            editor = null;
        }
    }

    /// <summary>
    /// Returns LibraryUnloadOption.Immediately converted to an int, which tells NX to unload this
    /// library as soon as the run ends. The argument is ignored.
    /// </summary>
    public static int GetUnloadOption(string arg) {
        return ToInt(NXOpen.Session.LibraryUnloadOption.Immediately);
    }

    /// <summary>
    /// The try block is empty, so the handler below has nothing to catch.
    /// </summary>
    public static void UnloadLibrary(string arg) {
        try {
        } catch (System.Exception ex) {
            UserInterface.NXMessageBox.Show((string)ResolveTag(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// Opens the listing window only when it is closed, so repeated calls append lines to the same
    /// open window.
    /// </summary>
    public void Print(string nxString) {
        if (!IsListingWindowOpen(listingWindow)) {
            OpenListingWindow(listingWindow);
        }
        WriteListingLine(listingWindow, nxString);
    }

    /// <summary>
    /// Shows the dialog and reports any exception in a message box instead of propagating it. The
    /// method returns 0 in every case, so callers cannot learn the dialog's outcome from the return
    /// value.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show() {
        try {
            ShowBlockDialog(dialog);
        } catch (System.Exception ex) {
            ShowMessageBox(GetMessageBox(UserInterface), ResolveTag(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }

    /// <summary>
    /// Turns the display of noncutting moves back on through the CAM session's PathDisplay. It then
    /// disposes the dialog and nulls the field, so a second call skips the dialog part.
    /// </summary>
    public void Dispose() {
        SetShowNoncutting(((NXOpen.CAM.CAMSession)GetCamSession(session)).PathDisplay, true);
        if (dialog != null) {
            dialog.Dispose();
            dialog = null;
        }
    }

    /// <summary>
    /// Looks up each block by its resolved name under the dialog's top block and casts it to the
    /// expected block type. A failed cast or lookup is caught and shown, and every field after the
    /// failing one stays null.
    /// </summary>
    public void initialize_cb() {
        try {
            rootGroup = (NXOpen.BlockStyler.Group)FindBlock11(dialog.TopBlock, ResolveTag(792));
            selectionBlock = (NXOpen.BlockStyler.SelectObject)dialog.TopBlock.FindBlock((string)ResolveTag(1804));
            AddSelectionFilter(selectionBlock, 100, -1, -1);
            curveCollector = (NXOpen.BlockStyler.CurveCollector)FindBlock11(GetTopBlock(dialog), ResolveTag(2614));
            enumSelector = (NXOpen.BlockStyler.Enumeration)FindBlock11(GetTopBlock(dialog), ResolveTag(1842));
            operationTree = (NXOpen.BlockStyler.Tree)FindBlock11(GetTopBlock(dialog), ResolveTag(2642));
            modeEnumeration = (NXOpen.BlockStyler.Enumeration)dialog.TopBlock.FindBlock((string)ResolveTag(1828));
            distanceBlock = (NXOpen.BlockStyler.DoubleBlock)FindBlock11(GetTopBlock(dialog), ResolveTag(2672));
            countBlock = (NXOpen.BlockStyler.IntegerBlock)FindBlock11(GetTopBlock(dialog), ResolveTag(1878));
            primaryButton = (NXOpen.BlockStyler.Button)FindBlock11(GetTopBlock(dialog), ResolveTag(2690));
            statusButton = (NXOpen.BlockStyler.Button)FindBlock11(GetTopBlock(dialog), ResolveTag(2708));
            optionsGroup = (NXOpen.BlockStyler.Group)FindBlock11(GetTopBlock(dialog), ResolveTag(2728));
            checkToggle = (NXOpen.BlockStyler.Toggle)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(dialog)).FindBlock((string)ResolveTag(830));
            // Caps the operation tree at a maximum height of 600 so a long list stays within a
            // bounded area.
            operationTree.MaximumHeight = 600;
            // Selecting a node in the tree calls OnSelectcallback.
            BindTreeSelectHandler(operationTree, new NXOpen.BlockStyler.Tree.OnSelectCallback(OnSelectcallback));
        } catch (System.Exception ex) {
            ShowMessageBox(GetMessageBox(UserInterface), ResolveTag(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// Runs after the dialog is displayed. It sets block visibility from the current mode and
    /// prepares the toggle, status button, curve rules and selection rule.
    /// </summary>
    public void dialogShown_cb() {
        try {
            // Distance mode is detected by comparing the mode enumeration's current string value
            // with ResolveTag(2742). Any other value takes the else branch.
            bool isDistanceMode = AreStringsEqual(modeEnumeration.ValueAsString, ResolveTag(2742));
            // In distance mode both the distance and count blocks are shown. In any other mode
            // both are hidden.
            if (isDistanceMode) {
                SetBlockVisible(distanceBlock, true);
                SetBlockVisible(countBlock, true);
            } else {
                SetBlockVisible(distanceBlock, false);
                ((NXOpen.BlockStyler.UIBlock)countBlock).Show = false;
            }
            // With retain turned off, the toggle's state is not saved to be reused the next time
            // the dialog opens.
            SetRetainValue(checkToggle, false);
            ((NXOpen.BlockStyler.UIBlock)statusButton).Label = (string)ResolveTag(2750);
            // The status button is relabelled with ResolveTag(2750) and made visible every time
            // the dialog is shown.
            SetBlockVisible(statusButton, true);
            SetDefaultCurveRules(curveCollector, ResolveTag(2758));
            // Switches the global selection rule to InsideCrossing while the dialog is open. Main
            // restores the rule captured in the constructor after the dialog returns.
            SetSelection(NXOpen.Display.SelPref.SelectionRule.InsideCrossing);
        } catch (System.Exception ex) {
            ShowMessageBox(GetMessageBox(UserInterface), ResolveTag(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
}
