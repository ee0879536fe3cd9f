/*
 * Places two drafting views of workPart: a base view built from a model view that TP chooses,
 * oriented by Xvec and Normal about origin, scaled by s and placed at toppoi, then a projected
 * view of that base view placed at frontpoi. The base view is committed and its builder destroyed
 * before the projected builder is set up, because the projected view needs the committed BaseView
 * as its parent and alignment view. hidetop and hidefront each decide, for their own view, whether
 * hidden edges are dashed or invisible.
 */
using NXOpen;
using NXOpen.Drawings;

public partial class 后处理程式单FORNX1980
{

    /// <summary>
    /// Both views get the same scale numerator s, so they match on the sheet. toppoi and frontpoi
    /// are passed as raw placement points in the work view. Neither created view is returned.
    /// </summary>
    public void AddviewTopFront(NXOpen.Point3d origin, NXOpen.Vector3d Xvec, NXOpen.Vector3d Normal, double s, NXOpen.Point3d toppoi, NXOpen.Point3d frontpoi, bool TP, bool hidetop, bool hidefront)
    {
        NXOpen.Drawings.BaseView nullBaseView = null;
        // A null BaseView makes the builder create a new view rather than edit an existing one.
        NXOpen.Drawings.BaseViewBuilder baseViewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(nullBaseView);
        baseViewBuilder1.Placement.Associative = true;

        NXOpen.ModelingView modelingView1;
        // TP picks how the source model view is found: a direct FindObject lookup, or the
        // FindModelingViewByName helper cast to ModelingView.
        if (TP == true)
        {
            modelingView1 = workPart.ModelingViews.FindObject((string)DecodeString(6366));
        }
        else
        {
            modelingView1 = (NXOpen.ModelingView)FindModelingViewByName(workPart.ModelingViews, DecodeString(6852));
        }

        baseViewBuilder1.SelectModelView.SelectedView = modelingView1;
        // Associative was set true when the builder was opened; this later assignment is the one
        // the committed base view keeps.
        baseViewBuilder1.Placement.Associative = false;
        SetComponentSelectionType(baseViewBuilder1.SecondaryComponents, NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry);
        baseViewBuilder1.Style.ViewStyleBase.Part = workPart;
        SetViewStylePartName(baseViewBuilder1.Style.ViewStyleBase, GetNxObjectName(workPart));
        baseViewBuilder1.SelectModelView.SelectedView = modelingView1;

        NXOpen.Assemblies.Arrangement arrangement1 = null;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;

        NXOpen.Direction direction1 = null;
        // Both orientation directions are cleared here and only set to real directions at the
        // orientation step below.
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction1;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction1;
        baseViewBuilder1.SelectModelView.SelectedView = modelingView1;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        baseViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        SetVisibleLinesWidth(baseViewBuilder1.Style.ViewStyleVisibleLines, NXOpen.Preferences.Width.Three);
        baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenLine = true;
        SetHiddenLinesWidth(baseViewBuilder1.Style.ViewStyleHiddenLines, NXOpen.Preferences.Width.Two);
        SetSmoothEdgesWidth(baseViewBuilder1.Style.ViewStyleSmoothEdges, NXOpen.Preferences.Width.Three);

        //HiddenLine
        if (hidetop)
        {
            // With hidetop true, hidden edges are drawn dashed and the part hides its own edges;
            // otherwise hidden edges are invisible and self-hiding is off.
            baseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            baseViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }

        //orientation
        NXOpen.Direction direction2 = null;
        NXOpen.Direction direction3 = null;
        // Both directions start at origin; Xvec sets the view's X axis and Normal the viewing
        // direction.
        direction2 = workPart.Directions.CreateDirection(origin, Xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        direction3 = workPart.Directions.CreateDirection(origin, Normal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction2;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction3;

        //Scale
        SetViewScaleNumerator(baseViewBuilder1.Scale, s);
        // With a null object, toppoi is used as a plain point in the work view.
        baseViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, toppoi);

        NXOpen.NXObject nXObject1;
        // Commit returns the new view as an NXObject, which is cast to BaseView below to serve as
        // the projection parent.
        nXObject1 = baseViewBuilder1.Commit();
        // Destroy releases only the builder; the committed view stays in the part.
        baseViewBuilder1.Destroy();

        //projectedViewBuilder
        NXOpen.Drawings.ProjectedView projectedView1 = null;
        NXOpen.Drawings.ProjectedViewBuilder projectedViewBuilder1 = workPart.DraftingViews.CreateProjectedViewBuilder(projectedView1);
        projectedViewBuilder1.Placement.Associative = true;
        // The projected view is aligned perpendicular to the hinge line of the base view.
        projectedViewBuilder1.Placement.AlignmentMethod = NXOpen.Drawings.ViewPlacementBuilder.Method.PerpendicularToHingeLine;
        // direction1 is still null here, so no explicit alignment vector is given.
        projectedViewBuilder1.Placement.AlignmentVector = direction1;
        SetAlignmentOption(projectedViewBuilder1.Placement, NXOpen.Drawings.ViewPlacementBuilder.Option.ToView);
        SetViewPlacementFlag(projectedViewBuilder1.Placement, false);
        SetComponentSelectionType(projectedViewBuilder1.SecondaryComponents, NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry);

        NXOpen.Drawings.BaseView baseView1 = null;
        baseView1 = ((NXOpen.Drawings.BaseView)(nXObject1));
        projectedViewBuilder1.Parent.View.Value = baseView1;
        projectedViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        SetViewStylePartName(projectedViewBuilder1.Style.ViewStyleBase, workPart.FullPath);
        SetVisibleLinesWidth(projectedViewBuilder1.Style.ViewStyleVisibleLines, NXOpen.Preferences.Width.Three);
        SetViewStyleFlag(GetViewStyleOption(projectedViewBuilder1.Style), false);
        SetGeneralTolerance(projectedViewBuilder1.Style.ViewStyleGeneral, 0.18345762711864355);
        SetViewScaleNumerator(projectedViewBuilder1.Style.ViewStyleGeneral.Scale, s);
        projectedViewBuilder1.Style.ViewStyleGeneral.ExtractedEdges = NXOpen.Preferences.GeneralExtractedEdgesOption.Associative;

        NXOpen.Point3d basePoint1 = new NXOpen.Point3d(0.0, -0.0, 0.0);
        SetReferencePoint(GetViewStyleReference(projectedViewBuilder1.Style), basePoint1);
        ((NXOpen.Drawings.ViewStyleProjectedBuilder)GetViewStyleProjected(projectedViewBuilder1.Style)).Scale = false;
        SetProjectedFlag(GetViewStyleProjected(projectedViewBuilder1.Style), false);
        SetEdgeDisplayFirst(GetViewStyleEdgeDisplay(projectedViewBuilder1.Style), false);
        SetEdgeDisplaySecond(GetViewStyleEdgeDisplay(projectedViewBuilder1.Style), false);

        //HiddenLine
        SetHiddenLinesOption(projectedViewBuilder1.Style.ViewStyleHiddenLines, true);
        projectedViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        SetHiddenLinesWidth(projectedViewBuilder1.Style.ViewStyleHiddenLines, NXOpen.Preferences.Width.Two);
        // These dashed and self-hidden settings are overwritten by the hidefront branch below,
        // which alone decides the final hidden-line look.
        projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
        SetSmoothEdgesWidth(projectedViewBuilder1.Style.ViewStyleSmoothEdges, NXOpen.Preferences.Width.Three);

        if (hidefront)
        {
            projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            projectedViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            projectedViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }

        NXOpen.Point3d alignpoint2 = new NXOpen.Point3d(0.0, 0.0, 0.0);
        // toppoi, the base view's placement point, becomes a Point object and serves as the
        // alignment point on baseView1.
        NXOpen.Point alignmentPoint1 = workPart.Points.CreatePoint(toppoi);
        projectedViewBuilder1.Placement.AlignmentPoint.SetValue(alignmentPoint1, baseView1, alignpoint2);

        projectedViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        // Unlike the base view, the projected view inherits its arrangement from its parent.
        projectedViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = true;
        projectedViewBuilder1.Placement.AlignmentView.Value = baseView1;
        projectedViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, frontpoi);
        // The hinge flips with TP: TP true gives ReverseDirection false, TP false gives true,
        // which changes the side the projection is taken from.
        projectedViewBuilder1.Style.ViewStyleOrientation.HingeLine.ReverseDirection = !TP;

        // The commit result is not kept, so callers get no handle on the projected view.
        projectedViewBuilder1.Commit();
        projectedViewBuilder1.Destroy();
    }
}
