/*
 * Creates two linked drawing views in the work part. First it builds a base view from one of two
 * named modeling views, orients it by the caller's vectors and places it at toppoi. It then builds
 * a projected view whose parent and alignment view is that base view, and places it at frontpoi.
 * The base builder must be committed before the projected builder is set up, because its committed
 * object is needed as the projected view's parent. Both views share scale s, and each has its own
 * flag choosing whether hidden edges show as dashed lines or disappear.
 */
using NXOpen;
using Drawings = NXOpen.Drawings;
using Preferences = NXOpen.Preferences;
using Assemblies = NXOpen.Assemblies;

public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// Builds both views in one call and returns nothing, so the caller never gets the created view
    /// objects. origin anchors both orientation directions, Xvec and Normal set the base view's
    /// axes, s is the scale numerator for both views, and TP picks both the source modeling view
    /// and the hinge-line direction.
    /// </summary>
    public void AddviewTopFront(Point3d origin, Vector3d Xvec, Vector3d Normal, double s, Point3d toppoi, Point3d frontpoi, bool TP, bool hidetop,
    bool hidefront)
    {
        Drawings.BaseView baseView1 = null;
        Drawings.BaseViewBuilder baseViewBuilder1;
        // Passing the null baseView1 asks for a builder that creates a new base view rather than
        // editing an existing one.
        baseViewBuilder1 = ((Drawings.DraftingViewCollection)GetDraftingViews2(workPart)).CreateBaseViewBuilder(baseView1);
        ((Drawings.ViewPlacementBuilder)GetViewPlacement(baseViewBuilder1)).Associative = true;
        ModelingView workView1;
        // TP chooses between two modeling views looked up by name. The same flag later reverses
        // the hinge line when false, so the view choice and projection direction stay paired.
        if (TP)
        {
            workView1 = (ModelingView)FindModelingViewByName(GetPartModelingViews(workPart), LookupString(6366));
        }
        else
        {
            workView1 = (ModelingView)FindModelingViewByName(GetPartModelingViews(workPart), LookupString(6852));
        }
        SetSelectedModelingView(baseViewBuilder1.SelectModelView, workView1);
        SetViewAssociative(GetViewPlacement(baseViewBuilder1), false);
        ((Drawings.DraftingComponentSelectionBuilder)GetSecondaryComponents(baseViewBuilder1)).ObjectType = Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        ((Drawings.ViewStyleBaseBuilder)GetViewStyleBase(baseViewBuilder1.Style)).Part = workPart;
        SetViewPartName(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1)), GetName(workPart));
        SetSelectedModelingView(GetSelectModelView(baseViewBuilder1), workView1);
        Assemblies.Arrangement arrangement1 = null;
        // arrangement1 is null, so no assembly arrangement is selected, and inheriting one from
        // the parent is switched off for the base view.
        SetSelectedArrangement(GetViewArrangement(baseViewBuilder1.Style.ViewStyleBase), arrangement1);
        ((Assemblies.ArrangementsBuilder)GetViewArrangement(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1)))).InheritArrangementFromParent = false;
        Direction noDirection = null;
        // Both orientation directions are cleared here; the real directions built from origin,
        // Xvec and Normal are assigned further down, before commit.
        SetOvtNormalDirection(GetOrientationOvt(GetViewStyleOrientation(baseViewBuilder1.Style)), noDirection);
        SetOvtXDirection(((Drawings.ViewStyleOrientationBuilder)GetViewStyleOrientation(baseViewBuilder1.Style)).Ovt, noDirection);
        ((Drawings.SelectModelViewBuilder)GetSelectModelView(baseViewBuilder1)).SelectedView = workView1;
        SetSelectedArrangement(GetViewArrangement(((Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleBase), arrangement1);
        SetInheritArrangementFromParent(GetViewArrangement(GetViewStyleBase(baseViewBuilder1.Style)), false);
        SetCenterlines(GetViewStyleGeneral(GetBaseViewStyle(baseViewBuilder1)), false);
        // The base view gets width 6 for visible lines and smooth edges and width 5 for hidden
        // lines. The projected view below uses the same widths.
        SetVisibleLinesWidth(GetViewStyleVisibleLines(GetBaseViewStyle(baseViewBuilder1)), (Preferences.Width)6);
        SetHiddenLine(((Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleHiddenLines, true);
        SetHiddenLinesWidth(GetViewStyleHiddenLines(GetBaseViewStyle(baseViewBuilder1)), (Preferences.Width)5);
        SetSmoothEdgesWidth(GetViewStyleSmoothEdges(GetBaseViewStyle(baseViewBuilder1)), (Preferences.Width)6);
        // With hidetop set, hidden edges draw dashed and self-hidden is on; otherwise the font is
        // Invisible and self-hidden is off, so hidden edges do not show at all.
        if (hidetop)
        {
            ((Drawings.ViewStyleHiddenLinesBuilder)GetViewStyleHiddenLines(GetBaseViewStyle(baseViewBuilder1))).Font = Preferences.Font.Dashed;
            ((Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            ((Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            ((Drawings.ViewStyleHiddenLinesBuilder)GetViewStyleHiddenLines(GetBaseViewStyle(baseViewBuilder1))).SelfHidden = false;
        }
        Direction direction2;
        // Both directions start at origin and use the AfterModeling update option. direction2
        // carries Xvec for the view's X axis and direction1 carries Normal for the view normal.
        direction2 = (Direction)CreateDirection4(GetDirections4(workPart), origin, Xvec, SmartObject.UpdateOption.AfterModeling);
        Direction direction1;
        direction1 = (Direction)CreateDirection4(GetDirections4(workPart), origin, Normal, SmartObject.UpdateOption.AfterModeling);
        SetOvtXDirection(GetOrientationOvt(((Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleOrientation), direction2);
        ((Drawings.ViewStyleOrientationBuilder)GetViewStyleOrientation(baseViewBuilder1.Style)).Ovt.NormalDirection = direction1;
        SetScaleNumerator(GetBaseViewScale(baseViewBuilder1), s);
        // The base view is placed at toppoi in the work view.
        SetSelectNXObjectValue(baseViewBuilder1.Placement.Placement, null, ((ViewCollection)GetViews(workPart)).WorkView, toppoi);

        NXObject nXObject1;
        // Commit returns the new view, which is kept for later; the builder is then destroyed.
        nXObject1 = baseViewBuilder1.Commit();
        baseViewBuilder1.Destroy();

        Drawings.ProjectedView projectedView1 = null;
        Drawings.ProjectedViewBuilder projectedViewBuilder1;
        projectedViewBuilder1 = ((Drawings.DraftingViewCollection)GetDraftingViews2(workPart)).CreateProjectedViewBuilder(projectedView1);
        SetViewAssociative(GetProjectedViewPlacement(projectedViewBuilder1), true);
        // Alignment method and option are set from raw enum values, with no alignment vector.
        SetAlignmentMethod(projectedViewBuilder1.Placement, (Drawings.ViewPlacementBuilder.Method)5);
        SetAlignmentVector(GetProjectedViewPlacement(projectedViewBuilder1), noDirection);
        SetAlignmentOption(GetProjectedViewPlacement(projectedViewBuilder1), (Drawings.ViewPlacementBuilder.Option)1);
        ((Drawings.ViewPlacementBuilder)GetProjectedViewPlacement(projectedViewBuilder1)).Associative = false;
        SetDraftingObjectType(GetSecondaryComponents2(projectedViewBuilder1), Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry);
        Drawings.BaseView baseView2;
        // This cast expects the committed object to be a BaseView; it becomes the projected view's
        // parent here and its alignment view further down.
        baseView2 = (Drawings.BaseView)nXObject1;
        ((Drawings.SelectDraftingView)GetParentView(GetProjectedViewParent(projectedViewBuilder1))).Value = baseView2;
        SetCenterlines(GetViewStyleGeneral(GetProjectedViewStyle(projectedViewBuilder1)), false);
        SetViewPartName(GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder1)), workPart.FullPath);
        ((Drawings.ViewStyleVisibleLinesBuilder)GetViewStyleVisibleLines(GetProjectedViewStyle(projectedViewBuilder1))).VisibleWidth = (Preferences.Width)6;
        ((Drawings.ViewStyleDetailBuilder)GetViewStyleDetail(projectedViewBuilder1.Style)).Orient = false;
        ((Drawings.ViewStyleGeneralBuilder)GetViewStyleGeneral(GetProjectedViewStyle(projectedViewBuilder1))).ToleranceValue = 0.18345762711864355;
        SetScaleNumerator(((Drawings.ViewStyleGeneralBuilder)GetViewStyleGeneral(GetProjectedViewStyle(projectedViewBuilder1))).Scale, s);
        SetExtractedEdges(projectedViewBuilder1.Style.ViewStyleGeneral, (Preferences.GeneralExtractedEdgesOption)1);
        Point3d viewOrigin = new Point3d(0.0, -0.0, 0.0);
        ((Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStylePerspective.ViewOrigin = viewOrigin;
        ((Drawings.ViewStyleProjectedBuilder)GetViewStyleProjected(projectedViewBuilder1.Style)).Scale = false;
        SetProjectedAlign(GetViewStyleProjected(projectedViewBuilder1.Style), false);
        SetSectionConstraintsScale(GetViewStyleSectionConstraints(GetProjectedViewStyle(projectedViewBuilder1)), false);
        ((Drawings.ViewStyleSectionConstraintsBuilder)GetViewStyleSectionConstraints(GetProjectedViewStyle(projectedViewBuilder1))).Align = false;
        ((Drawings.ViewStyleHiddenLinesBuilder)GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1))).HiddenLine = true;
        // Dashed, self-hidden hidden lines are set as a default before the hidefront branch. The
        // true branch repeats them, and the false branch replaces them with the Invisible font and
        // self-hidden off.
        SetSelfHidden(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), true);
        ((Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleHiddenLines.Width = (Preferences.Width)5;
        SetHiddenLinesFont(GetViewStyleHiddenLines(projectedViewBuilder1.Style), Preferences.Font.Dashed);
        SetSmoothEdgesWidth(GetViewStyleSmoothEdges(GetProjectedViewStyle(projectedViewBuilder1)), (Preferences.Width)6);
        if (hidefront)
        {
            SetHiddenLinesFont(projectedViewBuilder1.Style.ViewStyleHiddenLines, Preferences.Font.Dashed);
            SetSelfHidden(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), true);
        }
        else
        {
            SetHiddenLinesFont(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), Preferences.Font.Invisible);
            SetSelfHidden(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), false);
        }
        Point3d point3d1 = new Point3d(0.0, 0.0, 0.0);
        // A point object is created at toppoi and used as the alignment point on baseView2, with a
        // zero offset point.
        Point point1 = (Point)CreatePoint5(GetPoints(workPart), toppoi);
        SetTaggedObjectValue(GetAlignmentPoint(GetProjectedViewPlacement(projectedViewBuilder1)), point1, baseView2, point3d1);
        SetSelectedArrangement(GetViewArrangement(GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder1))), arrangement1);
        ((Assemblies.ArrangementsBuilder)GetViewArrangement(((Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleBase)).InheritArrangementFromParent = true;
        SetDraftingViewValue(projectedViewBuilder1.Placement.AlignmentView, baseView2);
        ((SelectNXObject)GetPlacement(projectedViewBuilder1.Placement)).SetValue(null, (View)GetWorkView(GetViews(workPart)), frontpoi);
        ((Drawings.HingeLineBuilder)GetHingeLine(GetViewStyleOrientation(GetProjectedViewStyle(projectedViewBuilder1)))).ReverseDirection = !TP;
        // Commit creates the projected view and Destroy releases the builder; the resulting view
        // is not kept.
        CommitBuilder(projectedViewBuilder1);
        DestroyBuilder(projectedViewBuilder1);
    }
}
