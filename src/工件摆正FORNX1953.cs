/*
 * Builds and runs an NX Block UI Styler dialog against the current work part. The constructor gets
 * the NX session, the UF session, the UI and the work part, creates the dialog from a file name
 * fetched by numeric key, and registers the lifecycle callbacks. Main creates one instance, shows
 * it and disposes it. initialize_cb binds the dialog's blocks (one group, one face collector,
 * eleven buttons and one object selector) to fields. apply_cb then works on the TargetBody field.
 * The static session and UI fields are shared by every instance and by the static Main.
 */
using System;
using System.ComponentModel;
using NXOpen;
using NXOpen.UF;
using NXOpen.BlockStyler;
using Licensing;

/// <summary>
/// Represents Business Logic for NX Block UI Styler
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public partial class 工件摆正FORNX1953
{
    /// <summary>
    /// Session, UfSession and UserInterface are static so that static members such as Main's catch
    /// block can use them. Each constructor call overwrites them.
    /// </summary>
    private static NXOpen.Session Session;
    private static NXOpen.UF.UFSession UfSession;
    private static NXOpen.UI UserInterface;
    /// <summary>
    /// The dialog definition file name comes from a keyed string lookup in the constructor and is
    /// passed straight to CreateDialog.
    /// </summary>
    private string dialogFileName;
    private NXOpen.Part WorkPart;
    private NXOpen.BlockStyler.BlockDialog Dialog;
    private NXOpen.BlockStyler.Group OptionsGroup;
    /// <summary>
    /// The block fields from here to ObjectSelector are assigned only in initialize_cb and stay
    /// null until it has run.
    /// </summary>
    private NXOpen.BlockStyler.FaceCollector TargetFaces;
    private NXOpen.BlockStyler.Button TopCentreButton;
    private NXOpen.BlockStyler.Button CornerXminYmaxButton;
    private NXOpen.BlockStyler.Button CornerXmaxYmaxButton;
    private NXOpen.BlockStyler.Button BottomCentreButton;
    private NXOpen.BlockStyler.Button CornerXminYminButton;
    private NXOpen.BlockStyler.Button CornerXmaxYminButton;
    private NXOpen.BlockStyler.Button QuarterTurnButton;
    private NXOpen.BlockStyler.Button EdgeMidYmaxButton;
    private NXOpen.BlockStyler.Button EdgeMidXminButton;
    private NXOpen.BlockStyler.Button EdgeMidXmaxButton;
    private NXOpen.BlockStyler.Button EdgeMidYminButton;
    private NXOpen.BlockStyler.SelectObject ObjectSelector;
    private NXOpen.CartesianCoordinateSystem AlignmentCsys;
    /// <summary>
    /// TargetBody is read by apply_cb, which calls Unhighlight on it.
    /// </summary>
    private NXOpen.Body TargetBody;
    private NXOpen.NXObject[] SelectedObjects;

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

    internal static 工件摆正FORNX1953 Instance;

    /// <summary>
    /// The order of steps matters. The UI must exist before CreateDialog can run, and the dialog
    /// must exist before any Add*Handler call can attach a callback to it.
    /// </summary>
    public 工件摆正FORNX1953()
    {
        InitializeSession();
        Session = (NXOpen.Session)GetNXSession();
        UfSession = (NXOpen.UF.UFSession)GetUFSession();
        SetJournalState6(GetUFPs(UfSession), 0);
        UserInterface = NXOpen.UI.GetUI();
        WorkPart = (NXOpen.Part)GetWorkPart(GetParts(Session));
        dialogFileName = (string)GetHostObject(5318);
        Dialog = UserInterface.CreateDialog(dialogFileName);
        AddApplyHandler14(Dialog, new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
        AddOkHandler12(Dialog, new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
        AddUpdateHandler11(Dialog, new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
        AddInitializeHandler10(Dialog, new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
        AddDialogShownHandler13(Dialog, new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
    }

    /// <summary>
    /// Entry point. The finally block disposes the dialog whether Show returns or throws. The null
    /// check covers a constructor that threw before alignDialog was assigned.
    /// </summary>
    public static void Main()
    {
        工件摆正FORNX1953 alignDialog = null;
        try
        {
            alignDialog = new 工件摆正FORNX1953();
            alignDialog.Show();
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show((string)GetHostObject(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (alignDialog != null)
            {
                alignDialog.Dispose();
            }

            alignDialog = null;
        }
    }

    /// <summary>
    /// Returning Explicitly keeps the library loaded after Main returns, until it is unloaded
    /// explicitly.
    /// </summary>
    public static int GetUnloadOption(string arg)
    {
        return (int)NXOpen.Session.LibraryUnloadOption.Explicitly;
    }

    /// <summary>
    /// Nothing is released here. Dispose is the only cleanup step, and Main calls it.
    /// </summary>
    public static void UnloadLibrary(string arg)
    {
    }

    /// <summary>
    /// Dialog.Show does not return until the dialog is closed. Any exception it throws is shown in
    /// a message box and not rethrown, so Main's own catch does not see it.
    /// </summary>
    public NXOpen.UIStyler.DialogResponse Show()
    {
        NXOpen.UIStyler.DialogResponse response = 0;
        try
        {
            Dialog.Show();
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show((string)Resources2.StringTable.cCl7oumwfb(716), NXMessageBox.DialogType.Error, ex.ToString());
        }

        return response;
    }

    /// <summary>
    /// After disposing the transient dialog, the field is set to null so that a second call does
    /// nothing.
    /// </summary>
    public void Dispose()
    {
        if (Dialog != null)
        {
            ((NXOpen.TransientObject)Dialog).Dispose();
            Dialog = null;
        }
    }

    /// <summary>
    /// Each block is looked up by a name taken from a keyed string table and cast to its expected
    /// type. A block of the wrong type makes the cast throw. The catch block then shows the error,
    /// and every field after the failing lookup stays null. A lookup that returns null casts
    /// without error, leaving that field null.
    /// </summary>
    public void initialize_cb()
    {
        try
        {
            OptionsGroup = (NXOpen.BlockStyler.Group)Dialog.TopBlock.FindBlock((string)Resources2.StringTable.cCl7oumwfb(2728));
            TargetFaces = (NXOpen.BlockStyler.FaceCollector)Dialog.TopBlock.FindBlock((string)GetHostObject(5338));
            TopCentreButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)GetHostObject(2690));
            BottomCentreButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)Resources2.StringTable.cCl7oumwfb(2708));
            CornerXminYminButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)GetHostObject(5366));
            CornerXmaxYminButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)Resources2.StringTable.cCl7oumwfb(5386));
            QuarterTurnButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)GetHostObject(5406));
            CornerXminYmaxButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)GetHostObject(5426));
            CornerXmaxYmaxButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)GetHostObject(5446));
            EdgeMidYmaxButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)GetHostObject(5466));
            EdgeMidXminButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)GetHostObject(5486));
            EdgeMidXmaxButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)Resources2.StringTable.cCl7oumwfb(5506));
            EdgeMidYminButton = (NXOpen.BlockStyler.Button)Dialog.TopBlock.FindBlock((string)GetHostObject(5526));
            ObjectSelector = (NXOpen.BlockStyler.SelectObject)Dialog.TopBlock.FindBlock((string)GetHostObject(1804));
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show((string)GetHostObject(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    /// <summary>
    /// No work is needed once the dialog is on screen.
    /// </summary>
    public void dialogShown_cb()
    {
    }

    /// <summary>
    /// The result is 0 when the body is unhighlighted and 1 when any exception is caught and
    /// reported.
    /// </summary>
    public int apply_cb()
    {
        int errorCode = 0;
        try
        {
            // TargetBody is set by a face pick in update_cb; while it is null this call throws and
            // the catch block below reports the error and returns one.
            TargetBody.Unhighlight();
        }
        catch (Exception ex)
        {
            errorCode = 1;
            UserInterface.NXMessageBox.Show((string)Resources2.StringTable.cCl7oumwfb(716), NXMessageBox.DialogType.Error, ex.ToString());
        }

        return errorCode;
    }
}
