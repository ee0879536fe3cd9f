/*
 * Places two linked drawing views of the work part: a base view, oriented by a caller-given X
 * direction and normal, and a projected view built from it. The base view builder is set up,
 * committed and destroyed first. Its committed object becomes Top, which the projected builder
 * then needs as its parent and alignment view, so the two stages cannot be swapped. Both views use
 * scale s and the same line widths. TP chooses the modeling view that seeds the base view and
 * whether the projection hinge is reversed, while hidetop and hidefront each decide how hidden
 * lines are drawn.
 */
using NXOpen;
using NXOpen.Assemblies;
using NXOpen.Drawings;
using NXOpen.Preferences;
using NXOpen.Utilities;
using NXOpenUI;
using System.Drawing;
using System.Management;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

public partial class 后处理程式单FORNX1926
{
    public void AddviewTopFront(NXOpen.Point3d origin, NXOpen.Vector3d Xvec, NXOpen.Vector3d Normal, double s, NXOpen.Point3d toppoi, NXOpen.Point3d frontpoi, bool TP, bool hidetop, bool hidefront, out NXOpen.View Top, out NXOpen.View Front)
    {
        // Passing a null view to the builder factory asks for a new base view instead of editing
        // an existing one.
        NXOpen.Drawings.BaseView baseView1 = null;
        NXOpen.Drawings.BaseViewBuilder baseViewBuilder1 = (NXOpen.Drawings.BaseViewBuilder)CreateBaseViewBuilder3(GetDraftingViews2(workPart), baseView1);
        SetViewAssociative(baseViewBuilder1.Placement, true);

        NXOpen.ModelingView modelingView1;
        // TP chooses both the collection searched (GetPartModelingViews versus
        // workPart.ModelingViews) and the looked-up name, so the base view can start from two
        // different modeling views.
        if (TP)
        {
            modelingView1 = (NXOpen.ModelingView)FindModelingViewByName(GetPartModelingViews(workPart), LookupString(6366));
        }
        else
        {
            modelingView1 = (NXOpen.ModelingView)FindModelingViewByName(workPart.ModelingViews, LookupString(6852));
        }
        baseViewBuilder1.SelectModelView.SelectedView = modelingView1;

        SetViewAssociative(GetViewPlacement(baseViewBuilder1), false);
        SetDraftingObjectType(baseViewBuilder1.SecondaryComponents, NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry);
        ((NXOpen.Drawings.ViewStyleBaseBuilder)GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))).Part = workPart;
        ((NXOpen.Drawings.ViewStyleBaseBuilder)GetViewStyleBase(baseViewBuilder1.Style)).PartName = (string)GetName(workPart);
        SetSelectedModelingView(GetSelectModelView(baseViewBuilder1), modelingView1);

        // A null arrangement with inheritance switched off pins the base view to no assembly
        // arrangement; the projected view later turns inheritance on so it follows this one.
        NXOpen.Assemblies.Arrangement arrangement1 = null;
        SetSelectedArrangement(GetViewArrangement(((NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleBase), arrangement1);
        SetInheritArrangementFromParent(GetViewArrangement(((NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleBase), false);

        // Both orientation directions are cleared here and only replaced at the end of the setup,
        // where directions built from Xvec and Normal are assigned.
        NXOpen.Direction nullDirection = null;
        ((NXOpen.Drawings.OvtBuilder)GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1)))).NormalDirection = nullDirection;
        SetOvtXDirection(GetOrientationOvt(((NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleOrientation), nullDirection);
        SetSelectedModelingView(GetSelectModelView(baseViewBuilder1), modelingView1);
        SetSelectedArrangement(GetViewArrangement(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))), arrangement1);
        SetInheritArrangementFromParent(GetViewArrangement(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))), false);
        ((NXOpen.Drawings.ViewStyleGeneralBuilder)GetViewStyleGeneral(GetBaseViewStyle(baseViewBuilder1))).Centerlines = false;
        ((NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleVisibleLines.VisibleWidth = NXOpen.Preferences.Width.Three;
        SetHiddenLine(GetViewStyleHiddenLines(GetBaseViewStyle(baseViewBuilder1)), true);
        ((NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleHiddenLines.Width = NXOpen.Preferences.Width.Two;
        SetSmoothEdgesWidth(GetViewStyleSmoothEdges(GetBaseViewStyle(baseViewBuilder1)), NXOpen.Preferences.Width.Three);

        // hidetop gives dashed, self-hidden lines when true and invisible hidden lines with
        // self-hiding off when false.
        if (hidetop)
        {
            SetHiddenLinesFont(GetViewStyleHiddenLines(baseViewBuilder1.Style), NXOpen.Preferences.Font.Dashed);
            SetSelfHidden(GetViewStyleHiddenLines(baseViewBuilder1.Style), true);
        }
        else
        {
            SetHiddenLinesFont(GetViewStyleHiddenLines(GetBaseViewStyle(baseViewBuilder1)), NXOpen.Preferences.Font.Invisible);
            SetSelfHidden(GetViewStyleHiddenLines(baseViewBuilder1.Style), false);
        }

        // Both directions are anchored at the same origin, so the orientation depends only on the
        // vectors Xvec and Normal.
        NXOpen.Direction direction1 = (NXOpen.Direction)CreateDirection4(workPart.Directions, origin, Xvec, (NXOpen.SmartObject.UpdateOption)2);
        NXOpen.Direction direction2 = (NXOpen.Direction)CreateDirection4(workPart.Directions, origin, Normal, (NXOpen.SmartObject.UpdateOption)2);
        SetOvtXDirection(GetOrientationOvt(((NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleOrientation), direction1);
        SetOvtNormalDirection(GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1))), direction2);
        SetScaleNumerator(GetBaseViewScale(baseViewBuilder1), s);
        // The base view is placed at toppoi in the work view; the null object means the placement
        // comes from the point alone.
        SetSelectNXObjectValue(GetPlacement(GetViewPlacement(baseViewBuilder1)), null, workPart.Views.WorkView, toppoi);

        // The builder is destroyed right after commit, so the committed object is the only handle
        // to the base view from here on.
        NXOpen.NXObject nXObject1 = (NXOpen.NXObject)CommitBuilder(baseViewBuilder1);
        DestroyBuilder(baseViewBuilder1);

        // A null view again makes the builder create a new projected view.
        NXOpen.Drawings.ProjectedView projectedView1 = null;
        NXOpen.Drawings.ProjectedViewBuilder projectedViewBuilder1 = (NXOpen.Drawings.ProjectedViewBuilder)CreateProjectedViewBuilder2(GetDraftingViews2(workPart), projectedView1);
        SetViewAssociative(projectedViewBuilder1.Placement, true);
        // The alignment method and option are raw enum casts, and the alignment vector is left
        // null.
        SetAlignmentMethod(GetProjectedViewPlacement(projectedViewBuilder1), (NXOpen.Drawings.ViewPlacementBuilder.Method)5);
        SetAlignmentVector(GetProjectedViewPlacement(projectedViewBuilder1), nullDirection);
        SetAlignmentOption(projectedViewBuilder1.Placement, (NXOpen.Drawings.ViewPlacementBuilder.Option)1);
        SetViewAssociative(GetProjectedViewPlacement(projectedViewBuilder1), false);
        ((NXOpen.Drawings.DraftingComponentSelectionBuilder)GetSecondaryComponents2(projectedViewBuilder1)).ObjectType = NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;

        // Top is assigned before the front view is built because the projected builder's parent
        // must be the committed base view. The cast to BaseView requires that commit to have
        // produced one.
        Top = (NXOpen.View)nXObject1;
        ((NXOpen.Drawings.SelectDraftingView)GetParentView(GetProjectedViewParent(projectedViewBuilder1))).Value = (NXOpen.Drawings.BaseView)Top;

        SetCenterlines(GetViewStyleGeneral(projectedViewBuilder1.Style), false);
        SetViewPartName(((NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleBase, GetPartFullPath(workPart));
        SetVisibleLinesWidth(GetViewStyleVisibleLines(projectedViewBuilder1.Style), NXOpen.Preferences.Width.Three);
        SetOrient(GetViewStyleDetail(GetProjectedViewStyle(projectedViewBuilder1)), false);
        SetToleranceValue(((NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleGeneral, 0.18345762711864355);
        // The projected view reuses s, and projected scaling is turned off below, so the front
        // view keeps the caller's scale rather than taking it from its parent.
        SetScaleNumerator(GetGeneralScale(((NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleGeneral), s);
        ((NXOpen.Drawings.ViewStyleGeneralBuilder)GetViewStyleGeneral(projectedViewBuilder1.Style)).ExtractedEdges = (NXOpen.Preferences.GeneralExtractedEdgesOption)1;

        // The perspective origin is the model origin; -0.0 compares equal to 0.0.
        NXOpen.Point3d origin1 = new NXOpen.Point3d(0.0, -0.0, 0.0);
        SetPerspectiveOrigin(GetViewStylePerspective(GetProjectedViewStyle(projectedViewBuilder1)), origin1);
        SetProjectedScale(GetViewStyleProjected(GetProjectedViewStyle(projectedViewBuilder1)), false);
        SetProjectedAlign(((NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleProjected, false);
        SetSectionConstraintsScale(GetViewStyleSectionConstraints(GetProjectedViewStyle(projectedViewBuilder1)), false);
        SetSectionConstraintsAlign(((NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleSectionConstraints, false);
        ((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1))).HiddenLine = true;
        ((NXOpen.Drawings.ViewStyleHiddenLinesBuilder)GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1))).SelfHidden = true;
        SetHiddenLinesWidth(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), NXOpen.Preferences.Width.Two);
        // Dashed font and self-hidden set here are only defaults: the hidefront branch runs
        // afterwards and sets the final font and self-hidden flag either way.
        SetHiddenLinesFont(GetViewStyleHiddenLines(projectedViewBuilder1.Style), NXOpen.Preferences.Font.Dashed);
        SetSmoothEdgesWidth(GetViewStyleSmoothEdges(projectedViewBuilder1.Style), NXOpen.Preferences.Width.Three);

        if (hidefront)
        {
            SetHiddenLinesFont(GetViewStyleHiddenLines(projectedViewBuilder1.Style), NXOpen.Preferences.Font.Dashed);
            SetSelfHidden(((NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleHiddenLines, true);
        }
        else
        {
            SetHiddenLinesFont(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), NXOpen.Preferences.Font.Invisible);
            SetSelfHidden(GetViewStyleHiddenLines(projectedViewBuilder1.Style), false);
        }

        // point1 is a zero pick point. point2 is a new point object at toppoi, so the alignment
        // point matches the spot where the base view was placed.
        NXOpen.Point3d point1 = new NXOpen.Point3d(0.0, 0.0, 0.0);
        NXOpen.Point point2 = (NXOpen.Point)CreatePoint5(GetPoints(workPart), toppoi);
        SetTaggedObjectValue(GetAlignmentPoint(GetProjectedViewPlacement(projectedViewBuilder1)), point2, Top, point1);
        SetSelectedArrangement(((NXOpen.Drawings.ViewStyleBaseBuilder)GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder1))).Arrangement, arrangement1);
        // Unlike the base view, the projected view inherits its arrangement from its parent.
        SetInheritArrangementFromParent(GetViewArrangement(GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder1))), true);
        SetDraftingViewValue(GetAlignmentView(GetProjectedViewPlacement(projectedViewBuilder1)), (NXOpen.Drawings.BaseView)Top);
        // frontpoi sets where the projected view lands on the sheet relative to Top.
        SetSelectNXObjectValue(GetPlacement(projectedViewBuilder1.Placement), null, GetWorkView(GetViews(workPart)), frontpoi);
        // The hinge line is reversed only when TP is false. This flips which side of the base view
        // the projection is taken from.
        SetReverseDirection(((NXOpen.Drawings.ViewStyleOrientationBuilder)GetViewStyleOrientation(GetProjectedViewStyle(projectedViewBuilder1))).HingeLine, !TP);

        // Front is the committed projected view; its builder is destroyed straight away, as with
        // the base view.
        Front = (NXOpen.View)CommitBuilder(projectedViewBuilder1);
        DestroyBuilder(projectedViewBuilder1);
    }
}
