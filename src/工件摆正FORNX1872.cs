/*
 * Opens an NX Block UI Styler dialog for a work part and wires its callbacks. The constructor
 * caches the session, UF session, UI and work part in fields, creates the dialog from a file name
 * it obtains at run time, and registers the apply, OK, update, initialize and dialog-shown
 * handlers. Main builds an instance, shows it and always disposes it. initialize_cb binds the
 * group, face collector, buttons and object selector to fields once NX builds the dialog. apply_cb
 * clears the highlight on targetBody and reports any failure through an NX message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.UserDefinedObjects;
using NXOpen.Utilities;
using System.Text.RegularExpressions;
using NXOpen.BlockStyler;

//------------------------------------------------------------------------------
// These imports are needed for the following template code
//------------------------------------------------------------------------------
using System.ComponentModel;
using NXOpen.Assemblies;
using System.Runtime.ExceptionServices;
using NXOpen.Positioning;
using NXOpen.Features;

[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 工件摆正FORNX1872
{
    //------------------------------------------------------------------------------
    // Represents the NX Block UI Styler dialog
    //------------------------------------------------------------------------------
    // BEGIN Dialog Fields
    private static Session nxSession;
    /// <summary>
    /// Static like nxSession, so every instance in the same library load shares the UF session and
    /// UI handle; Main's error path reads nxUi even when construction failed partway.
    /// </summary>
    private static UFSession ufSession;
    private static UI nxUi;
    private string dialogFileName;
    private NXOpen.BlockStyler.BlockDialog dialog;
    private NXOpen.BlockStyler.Group optionGroup;// Block type: Group
    private NXOpen.BlockStyler.FaceCollector faceSelector;// Block type: Face Collector
    private NXOpen.BlockStyler.Button ActionButton1;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton2;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton3;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton4;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton5;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton6;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton7;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton8;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton9;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton10;// Block type: Button
    private NXOpen.BlockStyler.Button ActionButton11;// Block type: Button
    // END Dialog Fields
    private NXOpen.BlockStyler.SelectObject objectSelector;// Block type: Select Object
    
    /// <summary>
    /// Set once in the constructor from the session's part collection; it is not refreshed if the
    /// work part changes while the dialog is open.
    /// </summary>
    private NXOpen.Part workPart;
    private NXOpen.CartesianCoordinateSystem coordinateSystem;
    private NXOpen.Body targetBody;
    private NXOpen.NXObject[] selectedObjects;
    /// <summary>
    /// Read-only flag fields grouped by prefix into entity types, face rules and snap point types;
    /// as static readonly members they can only be assigned in a static initializer or static
    /// constructor.
    /// </summary>
    public static readonly int EntityType_AllowFaces;
    public static readonly int EntityType_AllowDatums;
    public static readonly int EntityType_AllowBodies;
    public static readonly int FaceRules_SingleFace;
    public static readonly int FaceRules_RegionFaces;
    public static readonly int FaceRules_TangentFaces;
    public static readonly int FaceRules_TangentRegionFaces;
    public static readonly int FaceRules_BodyFaces;
    public static readonly int FaceRules_FeatureFaces;
    public static readonly int FaceRules_AdjacentFaces;
    public static readonly int FaceRules_ConnectedBlendFaces;
    public static readonly int FaceRules_AllBlendFaces;
    public static readonly int FaceRules_RibFaces;
    public static readonly int FaceRules_SlotFaces;
    public static readonly int FaceRules_BossandPocketFaces;
    public static readonly int FaceRules_MergedRibFaces;
    public static readonly int FaceRules_RegionBoundaryFaces;
    public static readonly int FaceRules_FaceandAdjacentFaces;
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
    private static 工件摆正FORNX1872 CurrentInstance;
    //------------------------------------------------------------------------------
    // Constructor
    //------------------------------------------------------------------------------
    public 工件摆正FORNX1872()
    {
        // The string table is initialized first because later steps here and in the callbacks
        // fetch their text through Resources2.StringTable.
        Resources2.StringTable.Initialize();
        ClearSessionCache();
        try
        {
            nxSession = (Session)GetNXSession();
            ufSession = (UFSession)GetUFSession();
            // Depends on ufSession, which must be assigned on the line above.
            SetJournalState5(GetUFPs(ufSession), 0);
            nxUi = (UI)GetUI();
            // nxSession must already be assigned because its part collection is the argument here.
            workPart = (Part)GetWorkPart(GetParts(nxSession));
            dialogFileName = (string)GetObjectByTag(5318);
            // Needs both nxUi and dialogFileName, so the order of the three preceding assignments
            // matters.
            dialog = (BlockDialog)CreateDialog13(nxUi, dialogFileName);
            // All handlers are attached before Show; none of the block fields exist until NX calls
            // initialize_cb.
            AddApplyHandler13(dialog, new BlockDialog.Apply(apply_cb));
            dialog.AddOkHandler(new BlockDialog.Ok(ok_cb));
            AddUpdateHandler9(dialog, new BlockDialog.Update(update_cb));
            AddInitializeHandler9(dialog, new BlockDialog.Initialize(initialize_cb));
            AddDialogShownHandler12(dialog, new BlockDialog.DialogShown(dialogShown_cb));
            // These three fields start as null; apply_cb calls a method on targetBody, and any
            // exception it raises there is caught and reported.
            targetBody = null;
            coordinateSystem = null;
            selectedObjects = null;
        }
        catch(Exception ex)
        {
            // Failures propagate to the caller; Main catches them and shows the text in an error
            // box.
            throw ex;
        }
    }

    public static void Main()
    {
        // Declared outside the try block so the finally block can dispose whatever was
        // constructed; it stays null if the constructor threw.
        工件摆正FORNX1872 test = null;
        try
        {
            test = new 工件摆正FORNX1872();
            test.Show();
        }
        catch(Exception ex)
        {
            // Uses the static nxUi, which is null if the constructor failed before assigning it.
            ShowMessageBox(GetNxMessageBox(nxUi), Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if(test != null)
            {
                // Runs on both success and failure, so the dialog's resources are released however
                // Show ends.
                test.Dispose();
                test = null;
            }
        }
    }

    public static int GetUnloadOption(string arg)
    {
        // Returning Immediately asks NX to unload the library as soon as Main finishes, so no
        // state in the static fields survives between runs.
        return ConvertToInt(NXOpen.Session.LibraryUnloadOption.Immediately);
    }

    public static void UnloadLibrary(string arg)
    {
    }

    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            // Blocks until the user closes the dialog; the callbacks run during this call.
            ShowBlockDialog(dialog);
        }
        catch(Exception ex)
        {
            ShowMessageBox(GetNxMessageBox(nxUi), Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        // Always returns 0 (cast to DialogResponse), whatever button closed the dialog or whether
        // an error was shown.
        return 0;
    }

    public void Dispose()
    {
        if(dialog != null)
        {
            // Nulling the field afterwards makes a second Dispose call a no-op.
            dialog.Dispose();
            dialog = null;
        }
    }

    //------------------------------------------------------------------------------
    // Called when the block dialog is being initialized
    //------------------------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            // Each block is looked up by a name string under the dialog's top block; the lookup
            // names come from the string table or from GetObjectByTag calls.
            optionGroup = (NXOpen.BlockStyler.Group)FindBlock17(dialog.TopBlock, Resources2.StringTable.GetString(2728));
            faceSelector = (NXOpen.BlockStyler.FaceCollector)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(dialog)).FindBlock((string)GetObjectByTag(5338));
            // The buttons are assigned in the order 1, 4, 5, 6, 7, 2, 3, 8, 9, 10, 11, not in
            // numeric order. If one lookup throws, every field after it in this sequence stays
            // null.
            ActionButton1 = (NXOpen.BlockStyler.Button)FindBlock17(GetTopBlock(dialog), GetObjectByTag(2690));
            ActionButton4 = (NXOpen.BlockStyler.Button)FindBlock17(GetTopBlock(dialog), GetObjectByTag(2708));
            ActionButton5 = (NXOpen.BlockStyler.Button)FindBlock17(GetTopBlock(dialog), GetObjectByTag(5366));
            ActionButton6 = (NXOpen.BlockStyler.Button)FindBlock17(GetTopBlock(dialog), GetObjectByTag(5386));
            ActionButton7 = (NXOpen.BlockStyler.Button)FindBlock17(dialog.TopBlock, Resources2.StringTable.GetString(5406));
            ActionButton2 = (NXOpen.BlockStyler.Button)FindBlock17(dialog.TopBlock, Resources2.StringTable.GetString(5426));
            ActionButton3 = (NXOpen.BlockStyler.Button)FindBlock17(GetTopBlock(dialog), GetObjectByTag(5446));
            ActionButton8 = (NXOpen.BlockStyler.Button)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(dialog)).FindBlock((string)GetObjectByTag(5466));
            ActionButton9 = (NXOpen.BlockStyler.Button)FindBlock17(GetTopBlock(dialog), GetObjectByTag(5486));
            ActionButton10 = (NXOpen.BlockStyler.Button)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(dialog)).FindBlock((string)GetObjectByTag(5506));
            ActionButton11 = (NXOpen.BlockStyler.Button)((NXOpen.BlockStyler.CompositeBlock)GetTopBlock(dialog)).FindBlock((string)GetObjectByTag(5526));
            // objectSelector is declared outside the BEGIN/END Dialog Fields markers but is bound
            // here like the other blocks.
            objectSelector = (NXOpen.BlockStyler.SelectObject)FindBlock17(dialog.TopBlock, GetObjectByTag(1804));
        }
        catch(Exception ex)
        {
            // Errors are shown rather than rethrown, so the dialog still opens with whichever
            // fields were bound before the failure.
            ShowMessageBox(GetNxMessageBox(nxUi), GetObjectByTag(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    // Called when the block dialog is displayed
    //------------------------------------------------------------------------------
    public void dialogShown_cb()
    {
    }

    //------------------------------------------------------------------------------
    //---Action for "Apply" button
    //------------------------------------------------------------------------------
    public int apply_cb()
    {
        // 0 reports success to the dialog; it is set to 1 only when the body below throws.
        int errorCode = 0;
        try
        {
            // Removes the highlight from the target body; an exception here is caught and reported
            // below.
            targetBody.Unhighlight();
        }
        catch(Exception ex)
        {
            // A nonzero return tells the Block Styler framework that the apply step failed.
            errorCode = 1;
            ((NXMessageBox)GetNxMessageBox(nxUi)).Show(Resources2.StringTable.GetString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        // The same value is returned whether or not the message box was shown, so callers can test
        // it to find out if apply succeeded.
        return errorCode;
    }
}
