/*
 * Runs an NX Block Styler dialog for a workpiece-alignment tool. Main builds the dialog object,
 * shows it, and disposes of it whatever happens. The constructor caches the NX session, UI and UF
 * session in static fields, loads the layout from a .dlx file and registers the apply, OK, update,
 * initialize and shown callbacks. NX calls initialize_cb to bind the block fields by their layout
 * ids before the user can act, and apply_cb depends on targetBody having been set by an earlier
 * face pick. initialize_cb, dialogShown_cb and apply_cb each trap their own exceptions and report
 * them in an NX error box.
 */
using System;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.BlockStyler;

public partial class 工件摆正FORNX12
{
    /// <summary>
    /// Static so that UnloadLibrary, which has no instance, can reach the UI. Only the constructor
    /// fills them, so they stay null if no instance has been built.
    /// </summary>
    private static Session session = null;
    private static UFSession ufSession = null;
    private static UI ui;

    // class members
    private string theDlxFileName;
    /// <summary>
    /// Captured once when the dialog is built, so switching the work part while the dialog is open
    /// does not change it.
    /// </summary>
    private Part workPart = null; // 假设这是您的工作零件
    private NXOpen.BlockStyler.BlockDialog theDialog;
    private NXOpen.BlockStyler.Group alignmentGroup;
    /// <summary>
    /// Bound to the layout block "Face_1" in initialize_cb and null until then.
    /// </summary>
    private FaceCollector faceSelector;
    /// <summary>
    /// Eleven alignment buttons, each bound in initialize_cb to one of the layout ids BUT2 to
    /// BUT12. The id order does not follow the declaration order, so check that method's mapping
    /// before changing one.
    /// </summary>
    private Button topCentreButton;
    private Button cornerXminYmaxButton;
    private Button cornerXmaxYmaxButton;
    private Button bottomCentreButton;
    private Button cornerXminYminButton;
    private Button cornerXmaxYminButton;
    private Button quarterTurnButton;
    private Button edgeMidYmaxButton;
    private Button edgeMidXminButton;
    private Button edgeMidXmaxButton;
    private Button edgeMidYminButton;
    /// <summary>
    /// Bound to the layout block "SelectObject1" in initialize_cb.
    /// </summary>
    private NXOpen.BlockStyler.SelectObject objectSelector;
    /// <summary>
    /// Neither the constructor nor initialize_cb assigns these three fields, so they start out
    /// null.
    /// </summary>
    private NXOpen.CartesianCoordinateSystem coordinateSystem;
    private Body targetBody;
    private NXObject[] selectedObjects;

    /// <summary>
    /// Option constants named after Block Styler selection and snap-point properties. This file
    /// gives none of them an initializer.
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

    /// <summary>
    /// NX runs this entry point when the library is executed. The instance starts null so the
    /// finally block can tell whether construction succeeded. The catch calls UI.GetUI() rather
    /// than the static ui because the constructor may throw before ui is assigned.
    /// </summary>
    public static void Main()
    {
        工件摆正FORNX12 应用设置坐标系_CS的示例 = null;

        try
        {
            应用设置坐标系_CS的示例 = new 工件摆正FORNX12();
            // The following method shows the dialog immediately
            应用设置坐标系_CS的示例.Show();
        }
        catch (Exception ex)
        {
            UI.GetUI().NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // Runs on both success and failure, so the dialog is released even when an exception
            // escapes. If the constructor failed, the variable is still null and nothing is
            // disposed.
            if (应用设置坐标系_CS的示例 != null)
                应用设置坐标系_CS的示例.Dispose();
            应用设置坐标系_CS的示例 = null;
        }

    }
    /// <summary>
    /// Order matters here. The UI must be fetched before ui.CreateDialog, and every handler must be
    /// registered on the new dialog before Show runs, or NX has nothing to call.
    /// </summary>
    public 工件摆正FORNX12()
    {
        session = Session.GetSession();
        ui = UI.GetUI();
        ufSession = UFSession.GetUFSession();

        theDlxFileName = "工件摆正FORNX12.dlx";

        // The dialog is built from the .dlx file named in theDlxFileName, so that file must be
        // findable by NX when the dialog is constructed, or construction throws and Main reports
        // it.
        workPart = session.Parts.Work;
        theDialog = ui.CreateDialog(theDlxFileName);
        theDialog.AddApplyHandler(new BlockDialog.Apply(apply_cb));
        theDialog.AddOkHandler(new BlockDialog.Ok(OnOkPressed));
        theDialog.AddUpdateHandler(new BlockDialog.Update(update_cb));
        theDialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
        theDialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));
    }
    /// <summary>
    /// Tells NX to unload this library immediately after it runs, so the static fields do not carry
    /// over into the next run.
    /// </summary>
    public static int GetUnloadOption(string arg)
    {
        return (int)NXOpen.Session.LibraryUnloadOption.Immediately;
    }
    /// <summary>
    /// NX calls this before unloading. Nothing is released here, and the catch uses the static ui,
    /// which is set only if an instance was constructed.
    /// </summary>
    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    /// <summary>
    /// Any exception from the dialog is reported and swallowed, so Main never sees it. The method
    /// returns the zero value it starts with, because the result of theDialog.Show is not stored.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        NXOpen.UIStyler.DialogResponse dialogResponse = 0;
        try
        {
            theDialog.Show();
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return dialogResponse;
    }
    /// <summary>
    /// Setting theDialog to null after disposing it makes a repeated call do nothing.
    /// </summary>
    public void Dispose()
    {
        if (theDialog != null)
            theDialog.Dispose();
        theDialog = null;
    }


    
    /// <summary>
    /// NX calls this after loading the layout and before the dialog appears. It looks up each block
    /// by its .dlx id and casts it to its block type. A block of another type makes the cast throw,
    /// which skips all the remaining assignments and leaves those fields null. The error is
    /// reported and nothing else happens.
    /// </summary>
    public void initialize_cb()
    {
        try
        {
            this.alignmentGroup = (NXOpen.BlockStyler.Group)this.theDialog.TopBlock.FindBlock("group12");
            this.cornerXminYminButton = (Button)this.theDialog.TopBlock.FindBlock("BUT2");
            this.topCentreButton = (Button)this.theDialog.TopBlock.FindBlock("BUT3");
            this.quarterTurnButton = (Button)this.theDialog.TopBlock.FindBlock("BUT4");
            this.bottomCentreButton = (Button)this.theDialog.TopBlock.FindBlock("BUT5");
            this.cornerXminYmaxButton = (Button)this.theDialog.TopBlock.FindBlock("BUT6");
            this.edgeMidYmaxButton = (Button)this.theDialog.TopBlock.FindBlock("BUT7");
            this.edgeMidXminButton = (Button)this.theDialog.TopBlock.FindBlock("BUT8");
            this.cornerXmaxYmaxButton = (Button)this.theDialog.TopBlock.FindBlock("BUT9");
            this.cornerXmaxYminButton = (Button)this.theDialog.TopBlock.FindBlock("BUT10");
            this.edgeMidXmaxButton = (Button)this.theDialog.TopBlock.FindBlock("BUT11");
            this.edgeMidYminButton = (Button)this.theDialog.TopBlock.FindBlock("BUT12");
            this.faceSelector = (NXOpen.BlockStyler.FaceCollector)this.theDialog.TopBlock.FindBlock("Face_1");
            this.objectSelector = (NXOpen.BlockStyler.SelectObject)this.theDialog.TopBlock.FindBlock("SelectObject1");
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }

    }
    //------------------------------------------------------------------------------
    // Callback Name: dialogShown_cb
    //------------------------------------------------------------------------------
    public void dialogShown_cb()
    {
        try
        {
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    // Callback Name: apply_cb
    //------------------------------------------------------------------------------
    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            
            // targetBody is set by a face pick in update_cb and stays null until then; calling
            // Unhighlight on null throws, which the catch reports and turns into error code 1.
            this.targetBody.Unhighlight();
        }
        catch (Exception ex)
        {
            ui.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
            errorCode = 1;
        }
        return errorCode;
    }
}
