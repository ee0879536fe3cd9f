/*
 * Places two drafting views on the work part: a base view built from the "top" or "front" modeling
 * view and reoriented by caller-supplied vectors, then a projected view hinged off that base view.
 * The base view must be committed first, because its committed object becomes the projected view's
 * parent, alignment view and alignment-point owner. Both views share scale s, visible width Two,
 * hidden width One and smooth-edge width Two. Each view's hidden-line font and self-hidden setting
 * come from its own flag. Some style options go through Set/Get helpers of this partial class
 * rather than direct property writes.
 */
using Preferences = NXOpen.Preferences;
using System;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Drawings;
using NXOpen.Assemblies;
using NXOpen.Annotations;
using NXOpen.PMI;

public partial class 后处理程式单FORNX11 {
    /// <summary>
    /// origin anchors both direction objects, and Xvec and Normal orient the base view. s is the
    /// scale numerator for both views. toppoi places the base view and also seeds the alignment
    /// point, while frontpoi places the projected view. TP picks the modeling view and the hinge
    /// direction, and hidetop and hidefront pick dashed or invisible hidden lines.
    /// </summary>
    public void AddviewTopFront(NXOpen.Point3d origin, NXOpen.Vector3d Xvec, NXOpen.Vector3d Normal, Double s, Point3d toppoi, Point3d frontpoi, Boolean TP, Boolean hidetop, Boolean hidefront) {
        // ----------------------------------------------
        //   Menu: Insert->View->Base...
        // ----------------------------------------------

        BaseView baseView3;
        BaseView nXObject2 = null;
        BaseViewBuilder baseViewBuilder2;
        ModelingView mview;
        NXOpen.Assemblies.Arrangement nullArrangement = null;
        NXOpen.Direction nullDirection = null;
        NXOpen.Direction zdir, xdir;
        ProjectedView projectedView1 = null;
        ProjectedViewBuilder projectedViewBuilder1;

        //基础视图开始
        baseViewBuilder2 = workPart.DraftingViews.CreateBaseViewBuilder(nXObject2);
        baseViewBuilder2.Placement.Associative = true;

        // The modeling view is looked up by the name "top" or "front" and cast to ModelingView. A
        // failed cast throws before any view exists.
        if (TP)
            mview = (ModelingView)workPart.ModelingViews.FindObject("top");
        else
            mview = (ModelingView)workPart.ModelingViews.FindObject("front");

        baseViewBuilder2.SelectModelView.SelectedView = mview;
        // Associative was set true above and is overwritten here, so placement is non-associative
        // when the view is committed.
        baseViewBuilder2.Placement.Associative = false;
        baseViewBuilder2.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        baseViewBuilder2.Style.ViewStyleBase.Part = workPart;
        baseViewBuilder2.Style.ViewStyleBase.PartName = workPart.Name;
        baseViewBuilder2.SelectModelView.SelectedView = mview;
        baseViewBuilder2.Style.ViewStyleBase.Arrangement.SelectedArrangement = nullArrangement;
        baseViewBuilder2.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        // The orientation directions are cleared here and replaced just before commit by
        // directions built from Xvec and Normal.
        baseViewBuilder2.Style.ViewStyleOrientation.Ovt.NormalDirection = nullDirection;
        baseViewBuilder2.Style.ViewStyleOrientation.Ovt.XDirection = nullDirection;
        baseViewBuilder2.SelectModelView.SelectedView = mview;
        baseViewBuilder2.Style.ViewStyleBase.Arrangement.SelectedArrangement = nullArrangement;
        baseViewBuilder2.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        baseViewBuilder2.Style.ViewStyleGeneral.Centerlines = false;
        baseViewBuilder2.Style.ViewStyleVisibleLines.VisibleWidth = Preferences.Width.Two;
        // Hidden lines are switched on for every base view, and the block below only decides how
        // they are drawn.
        SetHiddenLinesVisible(baseViewBuilder2.Style.ViewStyleHiddenLines, true);
        baseViewBuilder2.Style.ViewStyleHiddenLines.Width = Preferences.Width.One;
        baseViewBuilder2.Style.ViewStyleSmoothEdges.Width = Preferences.Width.Two;

        // With hidetop true, hidden edges are dashed and self-hidden is on. With it false, the
        // font becomes Invisible and self-hidden is off.
        if (hidetop) {
            baseViewBuilder2.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
            SetHiddenLinesSelfHidden(baseViewBuilder2.Style.ViewStyleHiddenLines, true);
        } else {
            baseViewBuilder2.Style.ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            SetHiddenLinesSelfHidden(baseViewBuilder2.Style.ViewStyleHiddenLines, false);
        }

        // Both directions start at origin and update after modeling.
        xdir = workPart.Directions.CreateDirection(origin, Xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        zdir = workPart.Directions.CreateDirection(origin, Normal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        baseViewBuilder2.Style.ViewStyleOrientation.Ovt.XDirection = xdir;
        baseViewBuilder2.Style.ViewStyleOrientation.Ovt.NormalDirection = zdir;
        // Only the numerator is set, so with s = 2 and the builder's denominator the ratio is 2
        // over that denominator.
        baseViewBuilder2.Scale.Numerator = s;
        baseViewBuilder2.Placement.Placement.SetValue(null, workPart.Views.WorkView, toppoi);
        // Commit returns the new view object, and it stays valid after Destroy releases the
        // builder.
        NXObject nXObject3 = baseViewBuilder2.Commit();
        baseViewBuilder2.Destroy();

        //投影视图开始
        projectedViewBuilder1 = workPart.DraftingViews.CreateProjectedViewBuilder(projectedView1);
        projectedViewBuilder1.Placement.Associative = true;
        projectedViewBuilder1.Placement.AlignmentMethod = ViewPlacementBuilder.Method.PerpendicularToHingeLine;
        projectedViewBuilder1.Placement.AlignmentVector = nullDirection;
        projectedViewBuilder1.Placement.AlignmentOption = ViewPlacementBuilder.Option.ViewCenter;
        projectedViewBuilder1.Placement.Associative = false;
        projectedViewBuilder1.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        // The cast is needed because Parent.View takes a BaseView. It throws InvalidCastException
        // if Commit returned anything else.
        baseView3 = (BaseView)nXObject3;
        projectedViewBuilder1.Parent.View.Value = baseView3;
        projectedViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        projectedViewBuilder1.Style.ViewStyleBase.PartName = workPart.FullPath;
        projectedViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = Preferences.Width.Two;
        SetDetailOrient(projectedViewBuilder1.Style.ViewStyleDetail, false);
        projectedViewBuilder1.Style.ViewStyleGeneral.ToleranceValue = 0.18345762711864355;
        projectedViewBuilder1.Style.ViewStyleGeneral.Scale.Numerator = s;
        projectedViewBuilder1.Style.ViewStyleGeneral.ExtractedEdges = NXOpen.Preferences.GeneralExtractedEdgesOption.Associative;
        Point3d viewOrigin = new Point3d(0.0, -0.0, 0.0);
        SetPerspectiveViewOrigin(projectedViewBuilder1.Style.ViewStylePerspective, viewOrigin);
        SetProjectedScaleEnabled(projectedViewBuilder1.Style.ViewStyleProjected, false);
        SetProjectedAlignEnabled(projectedViewBuilder1.Style.ViewStyleProjected, false);
        ((ViewStyleSectionConstraintsBuilder)GetViewStyleSectionConstraints(projectedViewBuilder1.Style)).Scale = false;
        SetSectionAlign(GetViewStyleSectionConstraints(projectedViewBuilder1.Style), false);
        // The dashed and self-hidden values set here are defaults that the hidefront block below
        // always overrides.
        SetHiddenLinesVisible(projectedViewBuilder1.Style.ViewStyleHiddenLines, true);
        SetHiddenLinesSelfHidden(projectedViewBuilder1.Style.ViewStyleHiddenLines, true);
        projectedViewBuilder1.Style.ViewStyleHiddenLines.Width = Preferences.Width.One;
        projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
        projectedViewBuilder1.Style.ViewStyleSmoothEdges.Width = Preferences.Width.Two;

        // Same rule as the base view: hidefront true gives dashed self-hidden lines, and false
        // makes hidden edges Invisible.
        if (hidefront) {
            projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
            SetHiddenLinesSelfHidden(projectedViewBuilder1.Style.ViewStyleHiddenLines, true);
        } else {
            projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            SetHiddenLinesSelfHidden(projectedViewBuilder1.Style.ViewStyleHiddenLines, false);
        }

        Point3d alignOrigin = new Point3d(0.0, 0.0, 0.0);
        // A point object is created in the part at toppoi and tied to baseView3 with a zero
        // origin. Each call therefore adds one point to the part.
        NXOpen.Point alignPoint = workPart.Points.CreatePoint(toppoi);
        projectedViewBuilder1.Placement.AlignmentPoint.SetValue(alignPoint, baseView3, alignOrigin);
        projectedViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = nullArrangement;
        // Unlike the base view, the projected view inherits its arrangement from its parent.
        projectedViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = true;
        projectedViewBuilder1.Placement.AlignmentView.Value = baseView3;
        projectedViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, frontpoi);
        // The hinge keeps its default direction when the base came from "top" and is reversed when
        // it came from "front".
        projectedViewBuilder1.Style.ViewStyleOrientation.HingeLine.ReverseDirection = !TP;
        // The committed projected view is not kept or returned, so callers can reach it only
        // through the part's drafting views.
        projectedViewBuilder1.Commit();
        projectedViewBuilder1.Destroy();
    }
}
