/*
 * Builds two drawing views in the work part using NX Open builders: a base view at toppoi, then a
 * projected view at frontpoi that uses that base view as its parent. The base builder is
 * configured, committed and destroyed before the projected builder is created, because the
 * projected builder needs the committed base view as its parent and alignment view. Both views
 * share the scale s. hidetop and hidefront each choose dashed, self-hidden hidden lines or
 * invisible ones for their own view, and TP picks the starting modeling view and the hinge-line
 * direction.
 */
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Drawings;
using NXOpen.UF;

public partial class 后处理程式单FORNX1953 
{
    /// <summary>
    /// Both out parameters are assigned only after their builders commit, so Top and Front refer to
    /// the committed views and not to the builders that are then destroyed.
    /// </summary>
    public void AddviewTopFront(Point3d origin, Vector3d Xvec, Vector3d Normal, double s, Point3d toppoi, Point3d frontpoi, bool TP, bool hidetop, bool hidefront, out NXOpen.View Top, out NXOpen.View Front)
    {
        BaseView baseView1 = null;
        // baseView1 is null, and it is passed in where the view to edit would go.
        BaseViewBuilder baseViewBuilder1 = (BaseViewBuilder) BuildBaseViewBuilder(GetDraftingViews3(workPart), baseView1);
        ((ViewPlacementBuilder) GetBaseViewPlacement(baseViewBuilder1)).Associative = true;

        ModelingView modelingView1;
        // TP selects one of two modeling views looked up by name in the work part. The same choice
        // later decides whether the projected view's hinge line is reversed.
        if (TP)
        {
            modelingView1 = ((ModelingViewCollection) GetPartModelingViews(workPart)).FindObject((string) GetString(6366));
        }
        else
        {
            modelingView1 = workPart.ModelingViews.FindObject((string) GetString(6852));
        }
        SetSelectedModelView(GetSelectModelView(baseViewBuilder1), modelingView1);
        // This runs after the placement was set associative, so the builder holds false when it
        // commits.
        SetViewPlacementAssociative(GetBaseViewPlacement(baseViewBuilder1), false);
        ((DraftingComponentSelectionBuilder) GetSecondaryComponents2(baseViewBuilder1)).ObjectType = (DraftingComponentSelectionBuilder.Geometry) 0;
        SetViewStyleBasePart(GetViewStyleBase(baseViewBuilder1.Style), workPart);
        SetViewStylePartName(((ViewStyleBuilder) GetBaseViewStyle(baseViewBuilder1)).ViewStyleBase, workPart.Name);
        SetSelectedModelView(GetSelectModelView(baseViewBuilder1), modelingView1);

        NXOpen.Assemblies.Arrangement arrangement1 = null;
        // Clears the arrangement (arrangement1 is null) and stops inheriting one from the parent.
        // The same pair of settings is applied again a few lines below.
        SetSelectedArrangement(((ViewStyleBaseBuilder) GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))).Arrangement, arrangement1);
        SetInheritArrangementFromParent(((ViewStyleBaseBuilder) GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))).Arrangement, false);

        Direction direction1 = null;
        // direction1 is null here, so the orientation directions are cleared for now. Real
        // directions are assigned after the hidden-line settings.
        SetNormalDirection(((ViewStyleBuilder) GetBaseViewStyle(baseViewBuilder1)).ViewStyleOrientation.Ovt, direction1);
        SetOvtXDirection(GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1))), direction1);
        SetSelectedModelView(baseViewBuilder1.SelectModelView, modelingView1);
        ((NXOpen.Assemblies.ArrangementsBuilder) GetViewStyleArrangement(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1)))).SelectedArrangement = arrangement1;
        SetInheritArrangementFromParent(GetViewStyleArrangement(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))), false);
        SetCenterlines(((ViewStyleBuilder) GetBaseViewStyle(baseViewBuilder1)).ViewStyleGeneral, false);
        SetVisibleLinesWidth(GetViewStyleVisibleLines(baseViewBuilder1.Style), (NXOpen.Preferences.Width) 6);
        SetHiddenLinesEnabled(GetViewStyleHiddenLines(baseViewBuilder1.Style), true);
        SetHiddenLinesWidth(GetViewStyleHiddenLines(baseViewBuilder1.Style), (NXOpen.Preferences.Width) 5);
        ((ViewStyleSmoothEdgesBuilder) GetViewStyleSmoothEdges(GetBaseViewStyle(baseViewBuilder1))).Width = (NXOpen.Preferences.Width) 6;

        // With hidetop true, hidden edges of the base view draw dashed and self-hidden. With
        // false, they are invisible and self-hiding is off.
        if (hidetop)
        {
            ((ViewStyleBuilder) GetBaseViewStyle(baseViewBuilder1)).ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            SetHiddenLinesSelfHidden(GetViewStyleHiddenLines(GetBaseViewStyle(baseViewBuilder1)), true);
        }
        else
        {
            SetHiddenLinesFont(((ViewStyleBuilder) GetBaseViewStyle(baseViewBuilder1)).ViewStyleHiddenLines, NXOpen.Preferences.Font.Invisible);
            SetHiddenLinesSelfHidden(baseViewBuilder1.Style.ViewStyleHiddenLines, false);
        }

        // Both directions are anchored at origin and use AfterModeling updates. Xvec becomes the
        // view's X axis and Normal becomes the view normal, replacing the nulls set earlier.
        Direction direction2 = (Direction) BuildDirection(GetPartDirections(workPart), origin, Xvec, SmartObject.UpdateOption.AfterModeling);
        Direction direction3 = (Direction) BuildDirection(GetPartDirections(workPart), origin, Normal, SmartObject.UpdateOption.AfterModeling);
        ((OvtBuilder) GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1)))).XDirection = direction2;
        ((OvtBuilder) GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1)))).NormalDirection = direction3;
        // s is the scale numerator, and the projected view below receives the same value.
        SetScaleNumerator(GetBaseViewScale(baseViewBuilder1), s);
        // Places the base view at toppoi, taken relative to the part's current work view.
        SetNXObjectValue(GetViewPlacement(GetBaseViewPlacement(baseViewBuilder1)), null, ((ViewCollection) GetPartViews(workPart)).WorkView, toppoi);
        // The committed object is kept and later cast to Top. Destroying the builder afterwards
        // does not remove the view.
        NXObject nxobject1 = (NXObject) CommitBuilder(baseViewBuilder1);
        baseViewBuilder1.Destroy();

        ProjectedView projectedView1 = null;
        // As with the base builder, projectedView1 is null where an existing view would go.
        ProjectedViewBuilder projectedViewBuilder1 = (ProjectedViewBuilder) CreateProjectedViewBuilder3(workPart.DraftingViews, projectedView1);
        SetViewPlacementAssociative(GetProjectedViewPlacement(projectedViewBuilder1), true);
        SetAlignmentMethod(GetProjectedViewPlacement(projectedViewBuilder1), (ViewPlacementBuilder.Method) 5);
        // The alignment vector is direction1, which is still null at this point.
        SetAlignmentVector(GetProjectedViewPlacement(projectedViewBuilder1), direction1);
        SetAlignmentOption(projectedViewBuilder1.Placement, (ViewPlacementBuilder.Option) 1);
        projectedViewBuilder1.Placement.Associative = false;
        SetDraftingComponentType(GetSecondaryComponents(projectedViewBuilder1), (DraftingComponentSelectionBuilder.Geometry) 0);
        // Top must be assigned here, before the next line uses it as the projected view's parent.
        Top = (NXOpen.View) nxobject1;
        // Ties the projected view to the base view committed above, and casts Top back to BaseView
        // for that.
        SetDraftingViewValue(GetParentViewBuilderView(GetParentView(projectedViewBuilder1)), (BaseView) Top);
        SetCenterlines(((ViewStyleBuilder) GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleGeneral, false);
        ((ViewStyleBaseBuilder) GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder1))).PartName = (string) GetPartFullPath(workPart);
        SetVisibleLinesWidth(GetViewStyleVisibleLines(projectedViewBuilder1.Style), (NXOpen.Preferences.Width) 6);
        SetOrient(GetViewStyleDetail(GetProjectedViewStyle(projectedViewBuilder1)), false);
        SetToleranceValue(GetViewStyleGeneral(GetProjectedViewStyle(projectedViewBuilder1)), 0.18345762711864355);
        // Applies the same scale s, so both views draw at a matching size.
        SetScaleNumerator(GetViewStyleGeneralScale(GetViewStyleGeneral(GetProjectedViewStyle(projectedViewBuilder1))), s);
        SetExtractedEdges(GetViewStyleGeneral(GetProjectedViewStyle(projectedViewBuilder1)), (NXOpen.Preferences.GeneralExtractedEdgesOption) 1);
        Point3d point3d1 = new Point3d(0.0, -0.0, 0.0);
        SetPerspectiveViewOrigin(GetViewStylePerspective(GetProjectedViewStyle(projectedViewBuilder1)), point3d1);
        projectedViewBuilder1.Style.ViewStyleProjected.Scale = false;
        SetProjectedAlign(GetViewStyleProjected(projectedViewBuilder1.Style), false);
        ((ViewStyleSectionConstraintsBuilder) GetViewStyleSectionConstraints(GetProjectedViewStyle(projectedViewBuilder1))).Scale = false;
        SetSectionConstraintsAlign(GetViewStyleSectionConstraints(projectedViewBuilder1.Style), false);
        SetHiddenLinesEnabled(((ViewStyleBuilder) GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleHiddenLines, true);
        SetHiddenLinesSelfHidden(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), true);
        SetHiddenLinesWidth(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), (NXOpen.Preferences.Width) 5);
        SetHiddenLinesFont(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), NXOpen.Preferences.Font.Dashed);
        SetSmoothEdgesWidth(GetViewStyleSmoothEdges(projectedViewBuilder1.Style), (NXOpen.Preferences.Width) 6);

        // Mirrors the hidetop branch, but applies to the projected view only. hidefront decides it
        // on its own, so one view can show hidden lines while the other hides them.
        if (hidefront)
        {
            SetHiddenLinesFont(((ViewStyleBuilder) GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleHiddenLines, NXOpen.Preferences.Font.Dashed);
            ((ViewStyleHiddenLinesBuilder) GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1))).SelfHidden = true;
        }
        else
        {
            ((ViewStyleBuilder) GetProjectedViewStyle(projectedViewBuilder1)).ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            SetHiddenLinesSelfHidden(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder1)), false);
        }

        Point3d point3d2 = new Point3d(0.0, 0.0, 0.0);
        // Creates a point object at toppoi in the work part, so the alignment point sits on the
        // base view's placement location.
        NXOpen.Point point1 = (NXOpen.Point) CreatePointFromCollection(GetPartPoints(workPart), toppoi);
        // The point is paired with Top as the alignment reference, together with a zero offset
        // point.
        SetTaggedObjectValue(projectedViewBuilder1.Placement.AlignmentPoint, point1, Top, point3d2);
        SetSelectedArrangement(GetViewStyleArrangement(GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder1))), arrangement1);
        ((NXOpen.Assemblies.ArrangementsBuilder) GetViewStyleArrangement(GetViewStyleBase(projectedViewBuilder1.Style))).InheritArrangementFromParent = true;
        // Sets the alignment view to the same base view as the parent.
        SetDraftingViewValue(((ViewPlacementBuilder) GetProjectedViewPlacement(projectedViewBuilder1)).AlignmentView, (BaseView) Top);
        ((SelectNXObject) GetViewPlacement(GetProjectedViewPlacement(projectedViewBuilder1))).SetValue((NXObject) null, (NXOpen.View) GetWorkView(GetPartViews(workPart)), frontpoi);
        // The hinge line is reversed when TP is false. For example, TP true gives reverse false,
        // so the projected view keeps the hinge's default side.
        SetHingeLineReverseDirection(GetHingeLine(GetViewStyleOrientation(GetProjectedViewStyle(projectedViewBuilder1))), !TP);
        // The commit creates the projected view, and its result becomes Front.
        Front = (NXOpen.View) projectedViewBuilder1.Commit();
        // The builder is destroyed only after Commit, so Front stays valid after this call.
        projectedViewBuilder1.Destroy();
    }
}
