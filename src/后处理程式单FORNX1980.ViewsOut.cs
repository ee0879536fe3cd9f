/*
 * Creates two linked drafting views of the work part on the current drawing: a base view and a
 * projected view taken from it. The base view is built first, from one of two modeling views, with
 * a custom X and normal orientation, a scale and a sheet position. It is committed, and the result
 * becomes the parent and alignment view of the projected view, which gets the same scale and is
 * placed at its own point. Two flags choose whether each view shows hidden lines as dashed or
 * hides them. TP also controls the direction of the hinge line.
 */
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.Assemblies;
using NXOpen.Drawings;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// The base view comes back through Top and the projected view through Front. Both must be
    /// committed in this order, because the projected builder needs the committed base view.
    /// </summary>
    public void AddviewTopFront(Point3d origin, Vector3d Xvec, Vector3d Normal, double s, Point3d toppoi, Point3d frontpoi, bool TP, bool hidetop, bool hidefront, out View Top, out View Front)
    {
        NXOpen.Drawings.BaseView basef = null;

        NXOpen.Drawings.BaseViewBuilder baseviewBuilder1;

        ModelingView modelingView1;
        NXOpen.Assemblies.Arrangement arrangement1 = null;
        Direction direction1;
        Direction direction2;
        Direction direction4;
        NXOpen.Drawings.ProjectedView projectedView1 = null;
        NXOpen.Drawings.ProjectedViewBuilder projectedViewBuilder1;
        Point3d point3d1;
        Point3d point3d10;
        Point point1;
        bool useAlternateView;
        bool showTopHidden;
        bool showFrontHidden;
        NXObject objects;

        // Passing a null view to the builder makes it create a new base view instead of editing an
        // existing one.
        baseviewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(basef);
        baseviewBuilder1.Placement.Associative = true;
        useAlternateView = TP;
        // TP picks which of two named modeling views is the source. The same flag later sets the
        // hinge-line reversal, so the two choices stay paired.
        if (useAlternateView)
        {
            modelingView1 = (ModelingView)workPart.ModelingViews.FindObject(DecodeString(6366));
        }
        else
        {
            modelingView1 = (ModelingView)workPart.ModelingViews.FindObject(DecodeString(6852));
        }
        baseviewBuilder1.SelectModelView.SelectedView = modelingView1;
        // Associative is set true earlier and then false here. The last write is the one in force,
        // so the placement is not associative.
        baseviewBuilder1.Placement.Associative = false;
        baseviewBuilder1.SecondaryComponents.ObjectType = NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        baseviewBuilder1.Style.ViewStyleBase.Part = workPart;
        baseviewBuilder1.Style.ViewStyleBase.PartName = workPart.Name;
        baseviewBuilder1.SelectModelView.SelectedView = modelingView1;
        arrangement1 = null;
        baseviewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        baseviewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        // This null is used to clear both orientation directions before the custom ones are
        // applied further down. The same null is later passed as the projected view's alignment
        // vector.
        direction1 = null;
        baseviewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction1;
        baseviewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction1;
        baseviewBuilder1.SelectModelView.SelectedView = modelingView1;
        baseviewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        baseviewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;
        baseviewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        baseviewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = NXOpen.Preferences.Width.Two;
        baseviewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        baseviewBuilder1.Style.ViewStyleHiddenLines.Width = NXOpen.Preferences.Width.One;
        baseviewBuilder1.Style.ViewStyleSmoothEdges.Width = NXOpen.Preferences.Width.Two;
        // When hidetop is true, hidden edges are drawn dashed and include self-hidden edges. When
        // it is false, the hidden-line font is Invisible and self-hidden edges are turned off.
        showTopHidden = hidetop;
        if (showTopHidden)
        {
            baseviewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            baseviewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            baseviewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            baseviewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }
        // Both directions start at origin and update after modeling. They define the view's X axis
        // and view normal in place of the cleared ones.
        direction2 = workPart.Directions.CreateDirection(origin, Xvec, NXOpen.SmartObject.UpdateOption.AfterModeling);
        direction4 = workPart.Directions.CreateDirection(origin, Normal, NXOpen.SmartObject.UpdateOption.AfterModeling);
        baseviewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction2;
        baseviewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction4;
        // Only the numerator is set, so the view scale is s over whatever denominator the builder
        // already holds.
        baseviewBuilder1.Scale.Numerator = s;
        baseviewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, toppoi);
        // The committed object is kept before the builder is destroyed. It is cast to View below
        // and returned as Top.
        objects = baseviewBuilder1.Commit();
        baseviewBuilder1.Destroy();

        projectedView1 = null;
        // A null view again means a new projected view is created rather than an existing one
        // being edited.
        projectedViewBuilder1 = workPart.DraftingViews.CreateProjectedViewBuilder(projectedView1);
        projectedViewBuilder1.Placement.Associative = true;
        projectedViewBuilder1.Placement.AlignmentMethod = NXOpen.Drawings.ViewPlacementBuilder.Method.PerpendicularToHingeLine;
        projectedViewBuilder1.Placement.AlignmentVector = direction1;
        projectedViewBuilder1.Placement.AlignmentOption = NXOpen.Drawings.ViewPlacementBuilder.Option.ModelPoint;
        projectedViewBuilder1.Placement.Associative = false;
        projectedViewBuilder1.SecondaryComponents.ObjectType = NXOpen.Drawings.DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
        Top = (View)objects;
        // Top must be the committed base view. It is used both as the parent here and as the
        // alignment view further down.
        projectedViewBuilder1.Parent.View.Value = (NXOpen.Drawings.BaseView)Top;
        projectedViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        projectedViewBuilder1.Style.ViewStyleBase.PartName = workPart.FullPath;
        projectedViewBuilder1.Style.ViewStyleVisibleLines.VisibleWidth = NXOpen.Preferences.Width.Two;
        projectedViewBuilder1.Style.ViewStyleGeneral.UVGrid = false;
        projectedViewBuilder1.Style.ViewStyleGeneral.ToleranceValue = 0.18345762711864355;
        projectedViewBuilder1.Style.ViewStyleGeneral.Scale.Numerator = s;
        projectedViewBuilder1.Style.ViewStyleGeneral.ExtractedEdges = NXOpen.Preferences.GeneralExtractedEdgesOption.Associative;
        point3d10 = new Point3d(0.0, -0.0, 0.0);
        projectedViewBuilder1.Style.ViewStylePerspective.TargetPoint = point3d10;
        projectedViewBuilder1.Style.ViewStyleProjected.Scale = false;
        projectedViewBuilder1.Style.ViewStyleProjected.Angle = false;
        projectedViewBuilder1.Style.ViewStyleSection.Background = false;
        projectedViewBuilder1.Style.ViewStyleVirtualIntersections.VirtualIntersections = false;
        // These lines set dashed hidden lines unconditionally. The hidefront branch below then
        // overwrites the font and SelfHidden, so only the flag decides them.
        projectedViewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        projectedViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        projectedViewBuilder1.Style.ViewStyleHiddenLines.Width = NXOpen.Preferences.Width.One;
        projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
        projectedViewBuilder1.Style.ViewStyleSmoothEdges.Width = NXOpen.Preferences.Width.Two;
        // The same pattern as hidetop applies here. True gives dashed self-hidden lines, and false
        // makes hidden lines invisible.
        showFrontHidden = hidefront;
        if (showFrontHidden)
        {
            projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Dashed;
            projectedViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        }
        else
        {
            projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = NXOpen.Preferences.Font.Invisible;
            projectedViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = false;
        }
        point3d1 = new Point3d(0.0, 0.0, 0.0);
        // A new point object is created at toppoi and set as the alignment point inside Top,
        // passed together with a zero Point3d.
        point1 = workPart.Points.CreatePoint(toppoi);
        projectedViewBuilder1.Placement.AlignmentPoint.SetValue(point1, Top, point3d1);
        projectedViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        // The projected view takes its arrangement from the parent base view, not from the null
        // arrangement set on the line before.
        projectedViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = true;
        projectedViewBuilder1.Placement.AlignmentView.Value = (NXOpen.Drawings.BaseView)Top;
        projectedViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, frontpoi);
        // With TP true the hinge line keeps its default direction. With TP false it is reversed,
        // which flips the side the projection is taken from.
        projectedViewBuilder1.Style.ViewStyleOrientation.HingeLine.ReverseDirection = !TP;
        // The committed projected view is cast to View and returned as Front before the builder is
        // released.
        Front = (View)projectedViewBuilder1.Commit();
        projectedViewBuilder1.Destroy();
    }
}
