/*
 * Hosts a Block UI Styler dialog that works on a CAM operation and its tool path in the work part.
 * The constructor stores the session, UF session, UI, work part, CAM setup and listing window in
 * static fields, creates the dialog from a name read with Resources2Strings, and registers the
 * apply, OK, update, initialize and dialog-shown callbacks. Main builds the instance, shows the
 * dialog, restores the saved selection rule, and disposes the editor in its finally block.
 * initialize_cb binds the dialog's blocks to fields by ID, and dialogShown_cb sets their first
 * state. apply_cb passes the collected curves to DeletCurve, calls Gove on the operation, reports
 * gouges, and can call TranPathLin.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.IO;
using static NXOpen.NXMessageBox;
using Line = NXOpen.Line;

public partial class 刀轨编缉FORNX12
{
    /// <summary>
    /// These are static so the static Main can still reach ui when it reports an error from its
    /// catch block.
    /// </summary>
    private static NXOpen.Session session=null;
    private static NXOpen.UF.UFSession ufSession=null;
    private static NXOpen.UI ui=null;
    private static NXOpen.Part workPart=null;
    private static NXOpen.CAM.CAMSetup camSetup=null;
    private static NXOpen.ListingWindow listingWindow=null;
    /// <summary>
    /// Holds the dialog definition name read from resources; CreateDialog uses it.
    /// </summary>
    private string pathSetting;
    /// <summary>
    /// Stays null until the constructor creates the dialog, and is set back to null by Dispose,
    /// which checks it before disposing.
    /// </summary>
    private NXOpen.BlockStyler.BlockDialog blockDialog=null;
    /// <summary>
    /// The block fields below stay null until initialize_cb looks each one up by ID.
    /// </summary>
    private NXOpen.BlockStyler.Group optionGroup;
    private NXOpen.BlockStyler.SelectObject targetSelector;
    private NXOpen.BlockStyler.CurveCollector curveCollector;
    private NXOpen.BlockStyler.Enumeration modeEnum;
    private NXOpen.BlockStyler.Tree operationTree;
    private NXOpen.BlockStyler.Enumeration typeEnum;
    private NXOpen.BlockStyler.DoubleBlock doubleValue;
    private NXOpen.BlockStyler.IntegerBlock integerValue;
    private NXOpen.BlockStyler.Button addButton;
    private NXOpen.BlockStyler.Button actionButton;
    private NXOpen.BlockStyler.Group advancedGroup;
    private NXOpen.BlockStyler.Toggle enableToggle;
    /// <summary>
    /// apply_cb passes operation to Gove and the gouge check, and passes orientGeometry and
    /// toolPath to TranPathLin.
    /// </summary>
    private NXOpen.CAM.Operation operation;
    private NXOpen.CAM.Path toolPath;
    private NXOpen.CAM.Tool cutTool;
    private NXOpen.CAM.OrientGeometry orientGeometry;
    private List<NXOpen.CAM.PathEvent> pathEvents;
    /// <summary>
    /// These collections start empty, not null, so code that fills them needs no null checks.
    /// </summary>
    private List<Loopcut> loopCuts = new List<Loopcut> { };
    private Dictionary<int, LoopArea> loopAreas = new Dictionary<int, LoopArea> { };
    private Dictionary<int, EVENTLINE> eventLines2 = new Dictionary<int, EVENTLINE> { };
    private List<NXOpen.Curve> createdCurves = new List<NXOpen.Curve> { };
    private List<List<NXOpen.Curve>> curveChains = new List<List<NXOpen.Curve>> { };
    private Dictionary<int, EVENTLINE> eventLines = new Dictionary<int, EVENTLINE> { };
    private Dictionary<int, EVENTLINE> endLines = new Dictionary<int, EVENTLINE> { };
    /// <summary>
    /// apply_cb appends every array in this list to createdCurves before handing the combined list
    /// to DeletCurve.
    /// </summary>
    private List<NXOpen.Curve[]> curveArrays = new List<NXOpen.Curve[]> {};
    private List<LoopArea> loopAreaList = new List<LoopArea> { };
    private List<AreaLea> areaLeaves = new List<AreaLea> { };
    private bool isBusy =false;
    private NXOpen.Display.SelPref.SelectionRule selectionRule;

	public 刀轨编缉FORNX12()
	{
		try
		{
			session = (NXOpen.Session)GetSession();
			ufSession = NXOpen.UF.UFSession.GetUFSession();
			SetUfJournalState(GetUfSessionPs(ufSession), 0);
			ui = (NXOpen.UI)GetUI();
			workPart = (NXOpen.Part)GetWorkPart(GetSessionParts(session));
			camSetup = (NXOpen.CAM.CAMSetup)GetCamSetup(workPart);
			listingWindow = (NXOpen.ListingWindow)GetListingWindow(session);
			// The dialog file name comes from the resource table, and it must resolve before
			// CreateDialog is called.
			pathSetting = Resources2Strings(2594);
			blockDialog = (NXOpen.BlockStyler.BlockDialog)ui.CreateDialog(pathSetting);
			// Every handler is registered here, before Show can run, so all callbacks are in place
			// when the dialog opens.
			AddApplyHandler8(blockDialog, new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
			AddOkHandler8(blockDialog, new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
			AddUpdateHandler6(blockDialog, new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
			blockDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
			AddDialogShownHandler7(blockDialog, new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
			// The user's selection rule is kept so Main can put it back after the dialog.
			selectionRule = GetSelectionRuleType(CreateSelPref3(GetSelPref(workPart)));
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	public static void Main()
	{
		刀轨编缉FORNX12 设你自己 = null;
		try
		{
			try
			{
				// Construction, display and the rule restore share one try block, so a failure in
				// any of them skips the rest and is shown in a message box.
				设你自己 = new 刀轨编缉FORNX12();
				设你自己.Show();
				设你自己.SetSelection(设你自己.selectionRule);
			}
			catch (Exception ex)
			{
				ShowMessageBox(ui.NXMessageBox, "刀轨修改工具", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
			}
		}
		finally
		{
			// The editor is null if the constructor threw, and then there is nothing to dispose.
			if (设你自己 != null)
			{
				DisposeEditor(设你自己);
				设你自己 = null;
			}
		}
	}

	public static int GetUnloadOption(string arg)
	{
		int result=0;
		// Immediately tells NX to unload the library after it runs, so the static fields are
		// rebuilt on every run.
		result=(int)NXOpen.Session.LibraryUnloadOption.Immediately;
		return result;
	}

	public static void UnloadLibrary(string arg)
	{
	}

	public void Print(string nxString)
	{
		// The window is opened on demand, so callers can use Print without opening it first.
		if (!IsListingWindowOpen(listingWindow))
		{
			OpenListingWindow(listingWindow);
		}
		WriteListingLine(listingWindow, nxString);
	}

	public NXOpen.UIStyler.DialogResponse Show()
	{
		NXOpen.UIStyler.DialogResponse result;
		try
		{
			ShowBlockDialog(blockDialog);
		}
		catch (Exception ex)
		{
			ShowMessageBox(GetNXMessageBox(ui), "刀轨修改工具", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
		}
		// The result is always 0, so callers cannot learn from it how the dialog was closed.
		result = 0;
		return result;
	}

	public void Dispose()
	{
		((NXOpen.CAM.PathDisplay)GetPathDisplay(GetCamSession(session))).ShowNoncutting = true;
		// Non-cutting moves are switched back on before the dialog is released, so the path
		// display shows them after the tool closes.
		if (blockDialog != null)
		{
			DisposeTransient(blockDialog);
			blockDialog = null;
		}
	}

	public void initialize_cb()
	{
		try
		{
            // Each ID string must match a block ID in the dialog file. If an ID or type is wrong,
            // the lookup or cast fails, the catch reports it, and every field after it stays null.
            optionGroup = (NXOpen.BlockStyler.Group)FindBlock9(GetTopBlock(blockDialog), "group");
            targetSelector = (NXOpen.BlockStyler.SelectObject)FindBlock9(GetTopBlock(blockDialog), "selectobject");
            AddSelectFilter(targetSelector, 100, -1, -1);
            curveCollector = (NXOpen.BlockStyler.CurveCollector)FindBlock9(GetTopBlock(blockDialog), "curvecollector");
            modeEnum = (NXOpen.BlockStyler.Enumeration)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock("enumeration");
            operationTree = (NXOpen.BlockStyler.Tree)FindBlock9(GetTopBlock(blockDialog), "tree");
            typeEnum = (NXOpen.BlockStyler.Enumeration)FindBlock9(blockDialog.TopBlock, "enum");
            doubleValue = (NXOpen.BlockStyler.DoubleBlock)FindBlock9(GetTopBlock(blockDialog), "double");
            integerValue = (NXOpen.BlockStyler.IntegerBlock)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock("integer");
            addButton = (NXOpen.BlockStyler.Button)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(blockDialog)).FindBlock("button");
            actionButton = (NXOpen.BlockStyler.Button)FindBlock9(GetTopBlock(blockDialog), "button2");
            advancedGroup = (NXOpen.BlockStyler.Group)FindBlock9(GetTopBlock(blockDialog), "group2");
            enableToggle = (NXOpen.BlockStyler.Toggle)FindBlock9(GetTopBlock(blockDialog), "toggle");
            // Caps the tree height at 600 and sends row selection to OnSelectcallback.
            SetTreeMaxHeight(operationTree, 600);
            SetTreeOnSelect(operationTree, new NXOpen.BlockStyler.Tree.OnSelectCallback(OnSelectcallback));
        }
        catch (Exception ex)
        {
            ShowMessageBox(ui.NXMessageBox, "刀轨修改工具", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
	}

	public void dialogShown_cb()
	{
        try
        {
            // Both numeric inputs are shown only when this entry is selected; any other value
            // hides both.
            if (StringEquals(GetEnumValueAsString(typeEnum), "刀轨编辑[user1]"))
            {
                SetBlockVisible(doubleValue, true);
                SetBlockVisible(integerValue, true);
            }
            else
            {
                SetBlockVisible(doubleValue, false);
                integerValue.Show = false;
            }
            // With retain-value off, the toggle does not keep its last state between uses of the
            // dialog.
            SetToggleRetainValue(enableToggle, false);
            SetBlockLabel(actionButton, "按钮");
            SetBlockVisible(actionButton, true);
            SetCurveRulesText(curveCollector, "1");
            NXOpen.Display.SelPref.SelectionRule rule;
            rule = (NXOpen.Display.SelPref.SelectionRule)3;
            // Rule 3 applies only while the dialog is open; Main restores the saved rule after
            // Show returns.
            SetSelection(rule);
        }
        catch (Exception ex)
        {
            ShowMessageBox(GetNXMessageBox(ui), "刀轨修改工具", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
	}

	public int apply_cb()
	{
		int result;
        result = 0;
        try
        {
            // The same display reset as in Dispose is done here, so non-cutting moves show after
            // each apply.
            SetShowNoncutting(GetPathDisplay(session.CAMSession), true);
            // Appending every array means DeletCurve receives both sets of curves in one list.
            foreach (NXOpen.Curve[] array in curveArrays)
            {
                createdCurves.AddRange(array);
            }
            DeletCurve(createdCurves);
            // Gove runs before the gouge check, so the check reads the operation after that call.
            Gove(operation);
            bool flag4 = GetGougeCheckStatus(operation);
            // Results are read only when gouge checking is on. For example, NumberGouges 3 shows
            // 发生3个过切相交, and 0 shows nothing.
            if (flag4)
            {
                NXOpen.CAM.GougeCheckResults gougeCheckResults=(NXOpen.CAM.GougeCheckResults)GetGougeCheckResults(operation);
                bool flag=gougeCheckResults.NumberGouges > 0;
                if (flag)
                {
                    ((NXOpen.NXMessageBox)GetNXMessageBox(ui)).Show("刀轨修改工具", NXOpen.NXMessageBox.DialogType.Error, "发生" + gougeCheckResults.NumberGouges.ToString() + "个过切相交");
                }
            }
            bool flag3 = GetToggleValue(enableToggle);
            // TranPathLin runs only when the toggle is checked.
            if (flag3)
            {
                TranPathLin(orientGeometry, toolPath);
            }
        }
        catch (Exception ex)
        {
            // A result of 1 marks a failed apply; otherwise 0 is returned, even when gouges were
            // reported.
            result = 1;
            ShowMessageBox(ui.NXMessageBox, "刀轨修改工具", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
		return result;
	}

	/// <summary>
	/// Each constant is a single bit, so they combine with |. For example, EndPoint | MidPoint is 8
	/// | 16 = 24. Bits 14, 15 and 17 to 20 are not used in this set.
	/// </summary>
	public static readonly int SnapPointTypesEnabled_UserDefined = 1;
	public static readonly int SnapPointTypesEnabled_Inferred = 1 << 1;
	public static readonly int SnapPointTypesEnabled_ScreenPosition = 1 << 2;
	public static readonly int SnapPointTypesEnabled_EndPoint = 1 << 3;
	public static readonly int SnapPointTypesEnabled_MidPoint = 1 << 4;
	public static readonly int SnapPointTypesEnabled_ControlPoint = 1 << 5;
	public static readonly int SnapPointTypesEnabled_Intersection = 1 << 6;
	public static readonly int SnapPointTypesEnabled_ArcCenter = 1 << 7;
	public static readonly int SnapPointTypesEnabled_QuadrantPoint = 1 << 8;
	public static readonly int SnapPointTypesEnabled_ExistingPoint = 1 << 9;
	public static readonly int SnapPointTypesEnabled_PointonCurve = 1 << 10;
	public static readonly int SnapPointTypesEnabled_PointonSurface = 1 << 11;
	public static readonly int SnapPointTypesEnabled_PointConstructor = 1 << 12;
	public static readonly int SnapPointTypesEnabled_TwocurveIntersection = 1 << 13;
	public static readonly int SnapPointTypesEnabled_TangentPoint = 1 << 16;
	public static readonly int SnapPointTypesEnabled_Poles = 1 << 21;
	public static readonly int SnapPointTypesEnabled_BoundedGridPoint = 1 << 22;
	public static readonly int SnapPointTypesEnabled_FacetVertexPoint = 1 << 23;
	public static readonly int SnapPointTypesEnabled_DefiningPoint = 1 << 24;
	/// <summary>
	/// The default-on flags reuse the bit positions of their Enabled counterparts, so EndPoint is 8
	/// in both sets.
	/// </summary>
	public static readonly int SnapPointTypesOnByDefault_EndPoint = 1 << 3;
	public static readonly int SnapPointTypesOnByDefault_MidPoint = 1 << 4;
	public static readonly int SnapPointTypesOnByDefault_ControlPoint = 1 << 5;
	public static readonly int SnapPointTypesOnByDefault_Intersection = 1 << 6;
	public static readonly int SnapPointTypesOnByDefault_ArcCenter = 1 << 7;
	public static readonly int SnapPointTypesOnByDefault_QuadrantPoint = 1 << 8;
	public static readonly int SnapPointTypesOnByDefault_ExistingPoint = 1 << 9;
	public static readonly int SnapPointTypesOnByDefault_PointonCurve = 1 << 10;
	public static readonly int SnapPointTypesOnByDefault_PointonSurface = 1 << 11;
	public static readonly int SnapPointTypesOnByDefault_PointConstructor = 1 << 12;
	public static readonly int SnapPointTypesOnByDefault_BoundedGridPoint = 1 << 22;
	public static readonly int SnapPointTypesOnByDefault_FacetVertexPoint = 1 << 23;
	/// <summary>
	/// The entity type bits are 1, 2, 4 and 8, so allowing edges and curves together gives 1 | 2 =
	/// 3.
	/// </summary>
	public static readonly int EntityType_AllowEdges = 1;
	public static readonly int EntityType_AllowCurves = 1 << 1;
	public static readonly int EntityType_AllowPoint = 1 << 2;
	public static readonly int EntityType_AllowBodies = 1 << 3;
	/// <summary>
	/// There is one curve rule bit per rule, running from 1 up to 1 &lt;&lt; 12 = 4096.
	/// </summary>
	public static readonly int CurveRules_SingleCurve = 1;
	public static readonly int CurveRules_ConnectedCurves = 1 << 1;
	public static readonly int CurveRules_TangentCurves = 1 << 2;
	public static readonly int CurveRules_FaceEdges = 1 << 3;
	public static readonly int CurveRules_BodyEdges = 1 << 4;
	public static readonly int CurveRules_SheetEdges = 1 << 5;
	public static readonly int CurveRules_FeatureCurves = 1 << 6;
	public static readonly int CurveRules_VertexEdges = 1 << 7;
	public static readonly int CurveRules_VertexTangentEdges = 1 << 8;
	public static readonly int CurveRules_RegionBoundaryCurves = 1 << 9;
	public static readonly int CurveRules_OuterEdgesofFaces = 1 << 10;
	public static readonly int CurveRules_RibTopFaceEdges = 1 << 11;
	public static readonly int CurveRules_FeatureIntersectionEdges = 1 << 12;

	internal static 刀轨编缉FORNX12 Current=null;
}
