/*
 * Builds two drafting views on the work part and returns them through Top and Front. The first is
 * a base view, oriented by the given X and normal vectors and placed at toppoi. The second is a
 * projected view whose parent and alignment view is that base view, placed at frontpoi. Each
 * builder is created, configured, committed and destroyed in turn, and the base view must be
 * committed first because its result becomes the projected view's parent. TP picks the seeding
 * modeling view and, inverted, the hinge reversal; hidetop and hidefront pick dashed or invisible
 * hidden lines.
 */
using Preferences = NXOpen.Preferences;
using SmartObject = NXOpen.SmartObject;
using System.Management;
using System.Text;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.Drawings;
using View = NXOpen.View;

public partial class 后处理程式单FORNX11

{

    //------------------------------------------------------------------------------
    //Callback Name: 添加 三视图
    //------------------------------------------------------------------------------
    public void AddviewTopFront(Point3d origin, Vector3d Xvec, Vector3d Normal, double s, Point3d toppoi,
        Point3d frontpoi, bool TP, bool hidetop, bool hidefront, out View Top, out View Front)
    {
        // Passing this null view to CreateBaseViewBuilder asks for a new base view rather than
        // editing an existing one.
        BaseView basev = null;
        BaseViewBuilder basevb;
        ModelingView Tmodel = null;
        // Tarram is never assigned, so both builders get a null selected arrangement.
        Arrangement Tarram = null;
        Direction vec;
        Direction vecx;
        Direction vecy;
        ///////////////////////////俯视图部分//
        NXObject basevo;
        basevb = workPart.DraftingViews.CreateBaseViewBuilder(basev);
        SetViewPlacementAssociative(basevb.Placement, true);
        // TP chooses between two modeling views found by string key; the same flag later decides
        // the hinge-line direction of the projected view.
        if (TP)
        {
            Tmodel = workPart.ModelingViews.FindObject(LookupString(6366));
        }
        else
        {
            Tmodel = workPart.ModelingViews.FindObject(Resources2.StringTable.GetString(6852));
        }

        basevb.SelectModelView.SelectedView = Tmodel;
        // Associativity is switched on when the builder is created and switched off before the
        // view is configured and placed.
        SetViewPlacementAssociative(basevb.Placement, false);
        ((DraftingComponentSelectionBuilder)GetSecondaryComponents(basevb)).ObjectType =
            DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        SetViewStyleBasePart(basevb.Style.ViewStyleBase, workPart);
        basevb.Style.ViewStyleBase.PartName = (string)GetObjectName(workPart);
        basevb.SelectModelView.SelectedView = Tmodel;
        basevb.Style.ViewStyleBase.Arrangement.SelectedArrangement = Tarram;
        basevb.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        // vec stays null, so this clears both orientation directions until vecx and vecy are set
        // below; the same null is reused as the projected view's alignment vector.
        vec = null;
        basevb.Style.ViewStyleOrientation.Ovt.NormalDirection = vec;
        basevb.Style.ViewStyleOrientation.Ovt.XDirection = vec;
        basevb.SelectModelView.SelectedView = Tmodel;
        basevb.Style.ViewStyleBase.Arrangement.SelectedArrangement = Tarram;
        basevb.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        basevb.Style.ViewStyleGeneral.Centerlines = false;
        SetVisibleLinesWidth(GetViewStyleVisibleLines(basevb.Style), (Preferences.Width)6);
        basevb.Style.ViewStyleHiddenLines.HiddenLine = (true);
        SetHiddenLinesWidth(basevb.Style.ViewStyleHiddenLines, (Preferences.Width)5);
        SetSmoothEdgesWidth(GetViewStyleSmoothEdges(basevb.Style), (Preferences.Width)6);
        // True gives dashed, self-hidden hidden lines on the base view; false makes them invisible
        // and turns off self-hiding.
        if (hidetop)
        {
            basevb.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
            basevb.Style.ViewStyleHiddenLines.SelfHidden = (true);
        }
        else
        {
            basevb.Style.ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            basevb.Style.ViewStyleHiddenLines.SelfHidden = (false);
        }

        // Both directions are anchored at origin and update after modeling; Xvec gives the view's
        // X axis and Normal gives the view normal.
        vecx = (Direction)CreateDirectionFromVector(workPart.Directions, origin, Xvec,
            SmartObject.UpdateOption.AfterModeling);
        vecy = (Direction)CreateDirectionFromVector(workPart.Directions, origin, Normal,
            SmartObject.UpdateOption.AfterModeling);
        basevb.Style.ViewStyleOrientation.Ovt.XDirection = vecx;
        basevb.Style.ViewStyleOrientation.Ovt.NormalDirection = vecy;
        // The same scale s is applied to the projected view later, so both views share one scale.
        SetViewScaleNumerator(GetBaseViewScale(basevb), s);
        // toppoi, picked in the current work view, becomes the base view's location on the sheet.
        SetSelectNXObjectValue(GetViewPlacement(basevb.Placement), null, workPart.Views.WorkView, toppoi);

        ///////////////////////////俯视图部分//
        basevo = basevb.Commit();
        // Destroy frees only the builder; the committed view in basevo stays valid and is used
        // below.
        basevb.Destroy();
/////////////////创建正视图
        ProjectedViewBuilder projectb1;
        projectb1 =
            (ProjectedViewBuilder)workPart.DraftingViews.CreateProjectedViewBuilder((ProjectedView)null);
        SetViewPlacementAssociative(projectb1.Placement, true);
        SetPlacementAlignmentMethod(projectb1.Placement, (ViewPlacementBuilder.Method)5);
        projectb1.Placement.AlignmentVector = vec;
        SetPlacementAlignmentOption(projectb1.Placement, (ViewPlacementBuilder.Option)1);
        SetViewPlacementAssociative(projectb1.Placement, false);
        ((DraftingComponentSelectionBuilder)GetSecondaryComponents2(projectb1)).ObjectType =
            DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        // Top must hold the committed base view here because the projected builder needs it as
        // parent and alignment view.
        Top = (NXOpen.View)basevo;
        SetSelectDraftingViewValue(((ParentViewBuilder)GetProjectedViewParent(projectb1)).View, (BaseView)Top);
        projectb1.Style.ViewStyleGeneral.Centerlines = false;
        SetViewStyleBasePartName(projectb1.Style.ViewStyleBase, workPart.FullPath);
        SetVisibleLinesWidth(GetViewStyleVisibleLines(projectb1.Style), (Preferences.Width)6);
        SetDetailOrient(GetViewStyleDetail(projectb1.Style), false);
        SetToleranceValue(projectb1.Style.ViewStyleGeneral, 0.18345762711864355);
        SetViewScaleNumerator(GetViewScale(projectb1.Style.ViewStyleGeneral), s);
        SetExtractedEdges(projectb1.Style.ViewStyleGeneral, (Preferences.GeneralExtractedEdgesOption)1);
        projectb1.Style.ViewStylePerspective.ViewOrigin = new Point3d(0.0, -0.0, 0.0);
        SetProjectedScaleEnabled(projectb1.Style.ViewStyleProjected, false);
        SetProjectedAlignEnabled(projectb1.Style.ViewStyleProjected, false);

        projectb1.Style.ViewStyleSectionConstraints.Scale = false;
        SetSectionAlign(projectb1.Style.ViewStyleSectionConstraints, false);

        // The dashed, self-hidden values set here are defaults that the hidefront branch below
        // always overwrites.
        projectb1.Style.ViewStyleHiddenLines.HiddenLine = (true);
        projectb1.Style.ViewStyleHiddenLines.SelfHidden = (true);
        SetHiddenLinesWidth(projectb1.Style.ViewStyleHiddenLines, (Preferences.Width)5);
        projectb1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
        SetSmoothEdgesWidth(GetViewStyleSmoothEdges(projectb1.Style), (Preferences.Width)6);
        if (hidefront)
        {
            projectb1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
            projectb1.Style.ViewStyleHiddenLines.SelfHidden = (true);
        }
        else
        {
            projectb1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            projectb1.Style.ViewStyleHiddenLines.SelfHidden = (false);
        }

        Point3d deltaPoint = new Point3d(0.0, 0.0, 0.0);
        // The alignment point is created at toppoi, the base view's placement point, with a zero
        // offset, so the projected view is aligned to the base view's location.
        NXOpen.Point alignPoint = (NXOpen.Point)CreatePoint3(workPart.Points, toppoi);
        SetSelectedPoint(projectb1.Placement.AlignmentPoint, alignPoint, Top, deltaPoint);

        projectb1.Style.ViewStyleBase.Arrangement.SelectedArrangement = Tarram;
        // Unlike the base view, which turns inheritance off, the projected view takes its
        // arrangement from its parent.
        projectb1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = true;
        SetSelectDraftingViewValue(GetAlignmentView(projectb1.Placement), (BaseView)Top);
        ((SelectNXObject)GetViewPlacement(projectb1.Placement)).SetValue(null, workPart.Views.WorkView, frontpoi);

        // The hinge line is reversed only when TP is false, which flips the side the projection is
        // taken from.
        SetReverseDirection(projectb1.Style.ViewStyleOrientation.HingeLine, !TP);

        // Committing creates the projected view at frontpoi, and the builder is destroyed right
        // after.
        Front = (View)projectb1.Commit();
        projectb1.Destroy();
    }
}
