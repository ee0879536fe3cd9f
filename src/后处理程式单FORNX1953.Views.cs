/*
 * Places two linked drawing views of the work part on the current drafting sheet. A base view is
 * set up on a builder and committed. The committed base view then becomes the parent and alignment
 * reference of a projected view, which is built the same way. Each builder is destroyed right
 * after its commit. The flags choose the source modeling view, the hinge direction and whether
 * each view draws hidden lines dashed or hides them. Everything is read from and written to the
 * shared workPart.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection.Emit;
using NXOpen.Utilities;
using NXOpen;
using System.Drawing.Drawing2D;
using System.Security;
using System.Management;

public partial class 后处理程式单FORNX1953 {
	/// <summary>
	/// The base view is oriented from origin, Xvec and Normal, and both views are scaled by s.
	/// toppoi and frontpoi are the points where the base view and the projected view are placed in
	/// the work view. TP chooses the source modeling view and the hinge direction. hidetop and
	/// hidefront each control the hidden-line style of one view.
	/// </summary>
	public void AddviewTopFront(global::NXOpen.Point3d origin, global::NXOpen.Vector3d Xvec, global::NXOpen.Vector3d Normal, double s, global::NXOpen.Point3d toppoi, global::NXOpen.Point3d frontpoi, bool TP, bool hidetop, bool hidefront) {
		global::NXOpen.Drawings.BaseView nullBaseView = null;
		// Passing a null view asks for a builder that creates a new base view rather than editing
		// an existing one.
		global::NXOpen.Drawings.BaseViewBuilder baseViewBuilder = (global::NXOpen.Drawings.BaseViewBuilder)BuildBaseViewBuilder(GetDraftingViews3(workPart), nullBaseView);
		SetViewPlacementAssociative(baseViewBuilder.Placement, true);

		global::NXOpen.ModelingView modelingView;
		// Both branches look up a modeling view by name in the work part; TP only decides which
		// stored name is used.
		if (TP) {
			modelingView = (global::NXOpen.ModelingView)FindModelingViewByName(GetPartModelingViews(workPart), GetString(6366));
		} else {
			modelingView = (global::NXOpen.ModelingView)FindModelingViewByName(GetPartModelingViews(workPart), GetString(6852));
		}
		SetSelectedModelView(baseViewBuilder.SelectModelView, modelingView);
		// The placement was made associative just before, but this later assignment leaves it
		// non-associative when the builder commits.
		baseViewBuilder.Placement.Associative = false;
		SetDraftingComponentType(GetSecondaryComponents2(baseViewBuilder), (global::NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry)0);
		SetViewStyleBasePart(GetViewStyleBase(baseViewBuilder.Style), workPart);
		baseViewBuilder.Style.ViewStyleBase.PartName = (string)GetName(workPart);
		baseViewBuilder.SelectModelView.SelectedView = modelingView;

		// A null arrangement with inheritance off means no assembly arrangement is applied to the
		// base view.
		global::NXOpen.Assemblies.Arrangement arrangement = null;
		((global::NXOpen.Drawings.ViewStyleBaseBuilder)GetViewStyleBase(GetBaseViewStyle(baseViewBuilder))).Arrangement.SelectedArrangement = arrangement;
		SetInheritArrangementFromParent(((global::NXOpen.Drawings.ViewStyleBaseBuilder)GetViewStyleBase(GetBaseViewStyle(baseViewBuilder))).Arrangement, false);

		// Both orientation directions are cleared here so they can be replaced further down with
		// directions built from the caller's vectors.
		global::NXOpen.Direction nullDirection = null;
		((global::NXOpen.Drawings.ViewStyleOrientationBuilder)GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder))).Ovt.NormalDirection = nullDirection;
		SetOvtXDirection(GetOrientationOvt(((global::NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder)).ViewStyleOrientation), nullDirection);
		SetSelectedModelView(GetSelectModelView(baseViewBuilder), modelingView);
		((global::NXOpen.Assemblies.ArrangementsBuilder)GetViewStyleArrangement(((global::NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder)).ViewStyleBase)).SelectedArrangement = arrangement;
		((global::NXOpen.Assemblies.ArrangementsBuilder)GetViewStyleArrangement(GetViewStyleBase(baseViewBuilder.Style))).InheritArrangementFromParent = false;
		baseViewBuilder.Style.ViewStyleGeneral.Centerlines = false;
		SetVisibleLinesWidth(((global::NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder)).ViewStyleVisibleLines, (global::NXOpen.Preferences.Width)6);
		SetHiddenLinesEnabled(((global::NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder)).ViewStyleHiddenLines, true);
		SetHiddenLinesWidth(GetViewStyleHiddenLines(GetBaseViewStyle(baseViewBuilder)), (global::NXOpen.Preferences.Width)5);
		SetSmoothEdgesWidth(GetViewStyleSmoothEdges(GetBaseViewStyle(baseViewBuilder)), (global::NXOpen.Preferences.Width)6);

		// With hidetop, hidden edges of the base view are drawn dashed and self-hidden edges are
		// included. Without it the font is Invisible and self-hiding is off, so hidden edges do
		// not show.
		if (hidetop) {
			SetHiddenLinesFont(GetViewStyleHiddenLines(GetBaseViewStyle(baseViewBuilder)), global::NXOpen.Preferences.Font.Dashed);
			SetHiddenLinesSelfHidden(baseViewBuilder.Style.ViewStyleHiddenLines, true);
		} else {
			SetHiddenLinesFont(baseViewBuilder.Style.ViewStyleHiddenLines, global::NXOpen.Preferences.Font.Invisible);
			SetHiddenLinesSelfHidden(((global::NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder)).ViewStyleHiddenLines, false);
		}

		// Both directions are anchored at origin and created in the part's direction collection
		// with the AfterModeling update option. Xvec fixes the view's horizontal axis and Normal
		// the viewing direction.
		global::NXOpen.Direction xDirection = (global::NXOpen.Direction)BuildDirection(GetPartDirections(workPart), origin, Xvec, global::NXOpen.SmartObject.UpdateOption.AfterModeling);
		global::NXOpen.Direction normalDirection = (global::NXOpen.Direction)BuildDirection(GetPartDirections(workPart), origin, Normal, global::NXOpen.SmartObject.UpdateOption.AfterModeling);
		SetOvtXDirection(GetOrientationOvt(((global::NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder)).ViewStyleOrientation), xDirection);
		SetNormalDirection(((global::NXOpen.Drawings.ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder)).ViewStyleOrientation.Ovt, normalDirection);
		// The same s is assigned as the projected view's scale numerator further down, so both
		// views share one scale. For example, s = 0.5 gives both views a numerator of 0.5.
		SetScaleNumerator(GetBaseViewScale(baseViewBuilder), s);
		((global::NXOpen.SelectNXObject)GetViewPlacement(GetBaseViewPlacement(baseViewBuilder))).SetValue((global::NXOpen.NXObject)null, (global::NXOpen.View)GetWorkView(GetPartViews(workPart)), toppoi);
		// The commit has to happen before the builder is destroyed. Its result is kept because the
		// projected view needs the committed base view as its parent and alignment view.
		global::NXOpen.NXObject baseViewObject = ((global::NXOpen.Builder)baseViewBuilder).Commit();
		DestroyBuilder(baseViewBuilder);

		// As with the base view, a null argument requests a builder for a new projected view.
		global::NXOpen.Drawings.ProjectedView nullProjectedView = null;
		global::NXOpen.Drawings.ProjectedViewBuilder projectedViewBuilder = (global::NXOpen.Drawings.ProjectedViewBuilder)CreateProjectedViewBuilder3(GetDraftingViews3(workPart), nullProjectedView);
		SetViewPlacementAssociative(projectedViewBuilder.Placement, true);
		SetAlignmentMethod(GetProjectedViewPlacement(projectedViewBuilder), (global::NXOpen.Drawings.ViewPlacementBuilder.Method)5);
		((global::NXOpen.Drawings.ViewPlacementBuilder)GetProjectedViewPlacement(projectedViewBuilder)).AlignmentVector = nullDirection;
		((global::NXOpen.Drawings.ViewPlacementBuilder)GetProjectedViewPlacement(projectedViewBuilder)).AlignmentOption = (global::NXOpen.Drawings.ViewPlacementBuilder.Option)1;
		SetViewPlacementAssociative(GetProjectedViewPlacement(projectedViewBuilder), false);
		SetDraftingComponentType(GetSecondaryComponents(projectedViewBuilder), (global::NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry)0);

		// The object returned by the base view commit is cast back to a BaseView so it can be set
		// as the projected view's parent.
		global::NXOpen.Drawings.BaseView baseView = (global::NXOpen.Drawings.BaseView)baseViewObject;
		SetDraftingViewValue(GetParentViewBuilderView(GetParentView(projectedViewBuilder)), baseView);
		SetCenterlines(GetViewStyleGeneral(GetProjectedViewStyle(projectedViewBuilder)), false);
		SetViewStylePartName(GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder)), GetPartFullPath(workPart));
		SetVisibleLinesWidth(GetViewStyleVisibleLines(GetProjectedViewStyle(projectedViewBuilder)), (global::NXOpen.Preferences.Width)6);
		SetOrient(projectedViewBuilder.Style.ViewStyleDetail, false);
		((global::NXOpen.Drawings.ViewStyleGeneralBuilder)GetViewStyleGeneral(GetProjectedViewStyle(projectedViewBuilder))).ToleranceValue = 0.18345762711864355;
		((global::NXOpen.Drawings.ViewScaleBuilder)GetViewStyleGeneralScale(((global::NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder)).ViewStyleGeneral)).Numerator = s;
		((global::NXOpen.Drawings.ViewStyleGeneralBuilder)GetViewStyleGeneral(projectedViewBuilder.Style)).ExtractedEdges = (global::NXOpen.Preferences.GeneralExtractedEdgesOption)1;

		// The perspective origin is the zero point; negative zero equals 0.0, so this is simply
		// the origin.
		global::NXOpen.Point3d perspectiveOrigin = new global::NXOpen.Point3d(0.0, -0.0, 0.0);
		SetPerspectiveViewOrigin(((global::NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder)).ViewStylePerspective, perspectiveOrigin);
		SetProjectedScale(((global::NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder)).ViewStyleProjected, false);
		SetProjectedAlign(projectedViewBuilder.Style.ViewStyleProjected, false);
		SetSectionConstraintsScale(GetViewStyleSectionConstraints(GetProjectedViewStyle(projectedViewBuilder)), false);
		SetSectionConstraintsAlign(GetViewStyleSectionConstraints(GetProjectedViewStyle(projectedViewBuilder)), false);
		SetHiddenLinesEnabled(((global::NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder)).ViewStyleHiddenLines, true);
		((global::NXOpen.Drawings.ViewStyleHiddenLinesBuilder)GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder))).SelfHidden = true;
		((global::NXOpen.Drawings.ViewStyleHiddenLinesBuilder)GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder))).Width = (global::NXOpen.Preferences.Width)5;
		SetHiddenLinesFont(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder)), global::NXOpen.Preferences.Font.Dashed);
		SetSmoothEdgesWidth(GetViewStyleSmoothEdges(GetProjectedViewStyle(projectedViewBuilder)), (global::NXOpen.Preferences.Width)6);

		// The lines just above already set the projected view to dashed, self-hidden lines. This
		// branch overrides them from hidefront in the same way hidetop did for the base view:
		// dashed and self-hidden when true, Invisible and not self-hidden when false.
		if (hidefront) {
			((global::NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder)).ViewStyleHiddenLines.Font = global::NXOpen.Preferences.Font.Dashed;
			SetHiddenLinesSelfHidden(((global::NXOpen.Drawings.ViewStyleBuilder)GetProjectedViewStyle(projectedViewBuilder)).ViewStyleHiddenLines, true);
		} else {
			projectedViewBuilder.Style.ViewStyleHiddenLines.Font = global::NXOpen.Preferences.Font.Invisible;
			SetHiddenLinesSelfHidden(GetViewStyleHiddenLines(GetProjectedViewStyle(projectedViewBuilder)), false);
		}

		// The alignment point is a new point created at toppoi, the base view's placement point,
		// with a zero offset. This ties the projected view's alignment to the base view.
		global::NXOpen.Point3d alignmentOffset = new global::NXOpen.Point3d(0.0, 0.0, 0.0);
		global::NXOpen.Point alignmentPoint = (global::NXOpen.Point)CreatePointFromCollection(GetPartPoints(workPart), toppoi);
		SetTaggedObjectValue(GetAlignmentPoint(GetProjectedViewPlacement(projectedViewBuilder)), alignmentPoint, baseView, alignmentOffset);
		SetSelectedArrangement(GetViewStyleArrangement(GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder))), arrangement);
		((global::NXOpen.Assemblies.ArrangementsBuilder)GetViewStyleArrangement(GetViewStyleBase(GetProjectedViewStyle(projectedViewBuilder)))).InheritArrangementFromParent = true;
		((global::NXOpen.Drawings.SelectDraftingView)GetAlignmentView(projectedViewBuilder.Placement)).Value = (global::NXOpen.Drawings.DraftingView)baseView;
		((global::NXOpen.SelectNXObject)GetViewPlacement(GetProjectedViewPlacement(projectedViewBuilder))).SetValue((global::NXOpen.NXObject)null, (global::NXOpen.View)GetWorkView(GetPartViews(workPart)), frontpoi);
		// The hinge line is reversed exactly when TP is false, so the side on which the projection
		// is taken follows the same flag that chose the model view.
		SetHingeLineReverseDirection(((global::NXOpen.Drawings.ViewStyleOrientationBuilder)GetViewStyleOrientation(projectedViewBuilder.Style)).HingeLine, !TP);
		((global::NXOpen.Builder)projectedViewBuilder).Commit();
		// The projected view commit is not captured, so the method returns no reference to either
		// created view.
		DestroyBuilder(projectedViewBuilder);
	}
}
