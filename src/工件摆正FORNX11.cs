/*
 * Hosts an NX Block UI Styler dialog whose layout comes from a .dlx file. Main constructs the
 * class. The constructor captures the NX session, UI, UF session and work part, creates the dialog
 * and registers its apply, OK, update, initialize and dialog-shown handlers. Show then runs the
 * dialog, during which NX calls initialize_cb to bind the fields to blocks by name. apply_cb only
 * removes highlighting from the target body. nxUi, which every error handler uses, is static and
 * is assigned in the constructor.
 */
using System;
using System.ComponentModel;
using System.Management;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;
using Button = NXOpen.BlockStyler.Button;
using NXOpen.UF;
using System.Xml; // 导入 System.Xml 命名空间


//------------------------------------------------------------------------------
// Represents Block UI Styler Block Dialog
//------------------------------------------------------------------------------
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 工件摆正FORNX11
{
    #region Class Data Members

    // Class members
    private static Session nxSession;
    /// <summary>
    /// These session handles are static, so all instances share them, and each new instance
    /// reassigns them.
    /// </summary>
    private static UFSession ufSession;
    private static UI nxUi;
    private string dialogFileName;
    /// <summary>
    /// Captured once in the constructor, so it keeps the part that was the work part when the
    /// dialog was created.
    /// </summary>
    private NXOpen.Part workPart;
    private BlockDialog dialog;
    private Group alignmentGroup;
    private FaceCollector faceCollector;
    /// <summary>
    /// Each button field is bound by a block name string in initialize_cb, and those strings do not
    /// follow the field names. To find which dialog button a field holds, look up its string there.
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
    private SelectObject selectObject;
    private NXOpen.CartesianCoordinateSystem cachedCsys;
    private NXOpen.Body targetBody;
    /// <summary>
    /// apply_cb reads targetBody. If it is still null, Unhighlight throws a NullReferenceException,
    /// which apply_cb catches and turns into error code 1.
    /// </summary>
    private NXOpen.NXObject[] selectedObjects;

    /// <summary>
    /// None of these static readonly fields has an initializer here, so each holds zero unless it
    /// is assigned elsewhere.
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

    #endregion

    #region Entry Routines

    //------------------------------------------------------------------------------
    // Following method returns the unload option of the library.
    // This method is automatically called by NX.
    //------------------------------------------------------------------------------
    public static int GetUnloadOption(string arg)
    {
        //Unloads the dlx when unload library command is executed.
        return (int)Session.LibraryUnloadOption.Immediately;
    }

    //------------------------------------------------------------------------------
    // Following method cleanup any housekeeping chores that may be needed.
    // This method is automatically called by NX.
    //------------------------------------------------------------------------------
    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (Exception ex)
        {
            // Uses the static nxUi, so the message box comes from the UI handle captured by the
            // most recent constructor.
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    #endregion

    #region Execute Dialog

    //------------------------------------------------------------------------------
    // Following method display the dialog then perform the modal event loop
    //------------------------------------------------------------------------------
    public NXOpen.UIStyler.DialogResponse Show()
    {
        // The method returns this initial zero; the result of dialog.Show is not stored into it.
        NXOpen.UIStyler.DialogResponse response = 0;
        try
        {
            // dialog.Show runs the modal event loop, so the registered callbacks fire inside this
            // call. Any exception that escapes is shown in a message box and is not rethrown.
            dialog.Show();
        }
        catch (Exception ex)
        {
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return response;
    }
    //------------------------------------------------------------------------------
    // Method name: main()
    // Description: C# main entry point for NX
    //------------------------------------------------------------------------------
    public static void Main()
    {
        #region 使用.net 部分 Main
                
        工件摆正FORNX11 theBlockStyler = null;

        try
        {
            theBlockStyler = new 工件摆正FORNX11();
           
            // Blocks until the dialog closes; the finally block then releases the dialog.
            theBlockStyler.Show();
        }
        catch (Exception ex)
        {
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            // If the constructor threw, theBlockStyler is still null here and nothing is disposed.
            if (theBlockStyler != null)
            {
                theBlockStyler.Dispose();
            }
            theBlockStyler = null;
            
        }

        #endregion
    }

    //------------------------------------------------------------------------------
    // Constructor: the dialog file is named after the class
    //------------------------------------------------------------------------------
    public 工件摆正FORNX11()
    {
        // The session handles must be set before CreateDialog runs below, because that call goes
        // through nxUi.
        nxSession = Session.GetSession();
        nxUi = UI.GetUI();
        ufSession = UFSession.GetUFSession();
        workPart = nxSession.Parts.Work;
        dialogFileName = "工件摆正FORNX11.dlx";
        // CreateDialog loads the layout from this .dlx file. Every name passed to FindBlock in
        // initialize_cb must exist in that file.
        dialog = nxUi.CreateDialog(dialogFileName);
        // All handlers are attached before Show is called, because the event loop started by
        // dialog.Show is what invokes them.
        dialog.AddApplyHandler(new BlockDialog.Apply(apply_cb));
        dialog.AddOkHandler(new BlockDialog.Ok(ok_cb));
        dialog.AddUpdateHandler(new BlockDialog.Update(update_cb));
        dialog.AddInitializeHandler(new BlockDialog.Initialize(initialize_cb));
        dialog.AddDialogShownHandler(new BlockDialog.DialogShown(dialogShown_cb));
    }
    #endregion

    #region Method for Property: Script

    //------------------------------------------------------------------------------
    //Callback Name: dispose_callback
    //------------------------------------------------------------------------------
    public void Dispose()
    {
        // Setting dialog to null after disposing it means a second call to Dispose does nothing.
        if (dialog != null)
        {
            dialog.Dispose();
            dialog = null;
        }
    }
    #endregion

    #region Method for Property: Script0"

    //------------------------------------------------------------------------------
    //Callback Name: initialize_cb
    //------------------------------------------------------------------------------
    public void initialize_cb()
    {
        try
        {
            // Each lookup casts the found block to its expected type. If the block is a different
            // type, the cast throws InvalidCastException, the catch shows it, and every field
            // bound after the failing line stays unassigned.
            alignmentGroup = (Group)dialog.TopBlock.FindBlock("group2");
            cornerXmaxYmaxButton = (Button)dialog.TopBlock.FindBlock("点最小外圆的圆心");
            cornerXminYmaxButton = (Button)dialog.TopBlock.FindBlock("点包络体外球球心");
            faceCollector = (FaceCollector)dialog.TopBlock.FindBlock("faceCollector1");
            topCentreButton = (Button)dialog.TopBlock.FindBlock("选择原点");
            bottomCentreButton = (Button)dialog.TopBlock.FindBlock("选择一点定坐标方向");
            cornerXminYminButton = (Button)dialog.TopBlock.FindBlock("摆正");
            quarterTurnButton = (Button)dialog.TopBlock.FindBlock("确定坐标方向");

            // These lookups bind fields whose names do not match the strings they are bound to.
            // Keep each pairing unchanged unless the dialog file changes too.
            edgeMidXminButton = (Button)dialog.TopBlock.FindBlock("提取面底");
            edgeMidYmaxButton = (Button)dialog.TopBlock.FindBlock("片体切片旋转");
            edgeMidXmaxButton = (Button)dialog.TopBlock.FindBlock("判断为片体");
            // The only SelectObject block bound here; the face collector above is the dialog's
            // other selection block.
            selectObject = (SelectObject)dialog.TopBlock.FindBlock("selectNXObject1");

            // These two are looked up last; if a name is missing or the block is of another
            // type, the cast throws and every later assignment in this try is skipped.
            cornerXmaxYminButton = (Button)dialog.TopBlock.FindBlock("移动到原点V2");
            edgeMidYminButton = (Button)dialog.TopBlock.FindBlock("确定");



        }
        catch (Exception ex)
        {
            // The error is reported but not rethrown, so the dialog still opens with whatever
            // fields were bound before the failure.
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    #endregion
    #region Method for Property: Script1"

    //------------------------------------------------------------------------------
    //Callback Name: dialogShown_cb
    //------------------------------------------------------------------------------
    public void dialogShown_cb()
    {
        try
        {
        }
        catch (Exception ex)
        {
            // Any exception raised while the dialog is being shown would be reported here and
            // swallowed.
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    #endregion

    #region Method for Property: Script2"

    //------------------------------------------------------------------------------
    //Callback Name: apply_cb
    //------------------------------------------------------------------------------
    public int apply_cb()
    {
        // Zero means success. It changes only if the unhighlight below throws.
        int errorCode = 0;
        try
        {
            // This is the only work apply_cb does. It leaves targetBody itself unchanged and only
            // clears its highlight.
            this.targetBody.Unhighlight();
        }
        catch (Exception ex)
        {
            // Any exception, including one caused by a null targetBody, makes apply_cb return 1
            // instead of 0.
            errorCode = 1;
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        // NX receives this code once Apply has been handled.
        return errorCode;
    }


    #endregion
}
