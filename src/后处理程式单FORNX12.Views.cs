/*
 * Creates two linked drafting views in the work part: a base view taken from a named modeling
 * view, oriented by caller-supplied X and normal directions and scaled by s, then a projected view
 * built from that base view. The committed base view is cast to BaseView and becomes both parent
 * and alignment view of the projected view, so it must be committed before the projected builder
 * is filled in. Each view's hidden lines are shown dashed or made invisible by its own flag, and
 * TP picks both the source modeling view and the hinge direction.
 */
using System.Windows.Forms;

using NXOpen;
using NXOpen.Drawings;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.Assemblies;
using Preferences = NXOpen.Preferences;
using SmartObject = NXOpen.SmartObject;

public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// origin anchors both direction objects, toppoi is the base view's position in the work view
    /// and also the model point the projected view aligns to, and frontpoi is where the projected
    /// view is placed.
    /// </summary>
    public void AddviewTopFront(Point3d origin, Vector3d Xvec, Vector3d Normal, double s, Point3d toppoi, Point3d frontpoi, bool TP, bool hidetop, bool hidefront)
    {
        BaseView topview = null;
        BaseView nullBaseView = null;
        BaseViewBuilder baseViewBuilder = null;
        ModelingView XYZ = null;
        NXOpen.Assemblies.Arrangement arrValue = null;
        NXOpen.Direction d1 = null;
        NXOpen.Direction dXvec = null;
        NXOpen.Direction nullDirection = null;

        baseViewBuilder = workPart.DraftingViews.CreateBaseViewBuilder(nullBaseView);
        baseViewBuilder.Placement.Associative = true;

        // TP true takes the modeling view named ISOTHICK_HN4, otherwise the one named XYZ; both
        // are looked up by name in the work part.
        if (TP)
        {
            XYZ = (ModelingView)workPart.ModelingViews.FindObject("ISOTHICK_HN4");
        }
        else
        {
            XYZ = workPart.ModelingViews.FindObject("XYZ");
        }

        baseViewBuilder.SelectModelView.SelectedView = XYZ;
        baseViewBuilder.Placement.Associative = false;
        baseViewBuilder.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        baseViewBuilder.Style.ViewStyleBase.Part = workPart;
        baseViewBuilder.Style.ViewStyleBase.PartName = workPart.Leaf;
        baseViewBuilder.SelectModelView.SelectedView = XYZ;

        baseViewBuilder.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrValue;
        baseViewBuilder.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        // The orientation directions start cleared here and are only filled with real Direction
        // objects once the style settings are done.
        baseViewBuilder.Style.ViewStyleOrientation.Ovt.NormalDirection = nullDirection;
        baseViewBuilder.Style.ViewStyleOrientation.Ovt.XDirection = nullDirection;
        baseViewBuilder.SelectModelView.SelectedView = XYZ;
        baseViewBuilder.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrValue;
        baseViewBuilder.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;

        //CenterLines
        baseViewBuilder.Style.ViewStyleGeneral.Centerlines = false;
        baseViewBuilder.Style.ViewStyleVisibleLines.VisibleWidth = Preferences.Width.Two;
        baseViewBuilder.Style.ViewStyleHiddenLines.HiddenLine = true;
        baseViewBuilder.Style.ViewStyleHiddenLines.Width = Preferences.Width.One;
        baseViewBuilder.Style.ViewStyleSmoothEdges.Width = Preferences.Width.Two;

        // HiddenLine stays true either way; hidetop only switches between dashed hidden edges that
        // can be hidden by other edges and an invisible font that hides them from view.
        if (hidetop)
        {
            baseViewBuilder.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
            baseViewBuilder.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        }
        else
        {
            baseViewBuilder.Style.ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            baseViewBuilder.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = false;
        }

        // Both directions are anchored at origin and update after modeling; Xvec becomes the
        // view's X direction and Normal its normal direction.
        dXvec = workPart.Directions.CreateDirection(origin, Xvec, SmartObject.UpdateOption.AfterModeling);
        d1 = workPart.Directions.CreateDirection(origin, Normal, SmartObject.UpdateOption.AfterModeling);
        baseViewBuilder.Style.ViewStyleOrientation.Ovt.XDirection = dXvec;
        baseViewBuilder.Style.ViewStyleOrientation.Ovt.NormalDirection = d1;
        // The same s is reused for the projected view's scale numerator, so the two views share
        // one scale.
        baseViewBuilder.Scale.Numerator = s;
        baseViewBuilder.Placement.Placement.SetValue(null, workPart.Views.WorkView, toppoi);
        // Commit returns the new view as a plain NXObject; it is cast to BaseView further down.
        NXObject vtemp1 = baseViewBuilder.Commit();
        // Destroying the builder frees it while the committed view stays in the part.
        baseViewBuilder.Destroy();

        ProjectedViewBuilder draftingViewBuilder1;
        draftingViewBuilder1 = workPart.DraftingViews.CreateProjectedViewBuilder((ProjectedView)null);
        draftingViewBuilder1.Placement.Associative = true;
        // Perpendicular-to-hinge alignment with the ModelPoint option means the projected view is
        // lined up with its parent through the model point set further down.
        draftingViewBuilder1.Placement.AlignmentMethod = ViewPlacementBuilder.Method.PerpendicularToHingeLine;
        draftingViewBuilder1.Placement.AlignmentVector = nullDirection;
        draftingViewBuilder1.Placement.AlignmentOption = ViewPlacementBuilder.Option.ModelPoint;
        draftingViewBuilder1.Placement.Associative = false;
        draftingViewBuilder1.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;

        topview = (BaseView)vtemp1;
        draftingViewBuilder1.Parent.View.Value = topview;
        draftingViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        draftingViewBuilder1.Style.ViewStyleBase.PartName = workPart.FullPath;
        draftingViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = Preferences.Width.Two;
        draftingViewBuilder1.Style.ViewStyleVirtualIntersections.VirtualIntersections = false;
        draftingViewBuilder1.Style.ViewStyleGeneral.ToleranceValue = 0.18345762711864355;
        draftingViewBuilder1.Style.ViewStyleGeneral.Scale.Numerator = s;
        draftingViewBuilder1.Style.ViewStyleGeneral.ExtractedEdges = Preferences.GeneralExtractedEdgesOption.Associative;

        NXOpen.Point3d mypoint3dg = new NXOpen.Point3d(0, -0, 0);
        draftingViewBuilder1.Style.ViewStylePerspective.EyePoint = mypoint3dg;
        draftingViewBuilder1.Style.ViewStyleProjected.Scale = false;
        draftingViewBuilder1.Style.ViewStyleProjected.Angle = false;
        draftingViewBuilder1.Style.ViewStyleTracelines.VisibleTracelines = false;
        draftingViewBuilder1.Style.ViewStyleTracelines.HiddenTracelines = false;

        draftingViewBuilder1.Style.ViewStyleHiddenLines.HiddenLine = true;
        draftingViewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        draftingViewBuilder1.Style.ViewStyleHiddenLines.Width = Preferences.Width.One;
        draftingViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
        draftingViewBuilder1.Style.ViewStyleSmoothEdges.Width = Preferences.Width.Two;

        // This overrides the dashed hidden-line settings made just above, so hidefront alone
        // decides how hidden edges look in the projected view.
        if (hidefront)
        {
            draftingViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
            draftingViewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        }
        else
        {
            draftingViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            draftingViewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = false;
        }

        NXOpen.Point3d mypoint3d = new NXOpen.Point3d(0, 0, 0);
        // A point object is created at toppoi and used as the alignment point on the top view,
        // with a zero offset from mypoint3d.
        NXOpen.Point point1 = workPart.Points.CreatePoint(toppoi);
        draftingViewBuilder1.Placement.AlignmentPoint.SetValue(point1, topview, mypoint3d);
        draftingViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrValue;
        // Unlike the base view, the projected view inherits its arrangement from its parent.
        draftingViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = true;
        draftingViewBuilder1.Placement.AlignmentView.Value = topview;
        draftingViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, frontpoi);
        // With the XYZ source view (TP false) the hinge direction is reversed; with ISOTHICK_HN4
        // it keeps the builder's default.
        draftingViewBuilder1.Style.ViewStyleOrientation.HingeLine.ReverseDirection = !TP;
        // The committed projected view is not kept; only its creation in the part matters here.
        draftingViewBuilder1.Commit();
        draftingViewBuilder1.Destroy();
        return;
    }
}
