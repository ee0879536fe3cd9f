/*
 * Places a pair of drawing views on the current sheet. AddviewTopFront first commits a base view
 * built from the part's "TOP" modeling view, with its orientation set by the given X and normal
 * vectors. It then uses that committed base view as the parent of a projected view. The base view
 * must be committed before the projected builder can take it as parent and alignment view. Both
 * views are returned through out parameters, and each builder is destroyed once it has been
 * committed.
 */
using NXOpen;
using NXOpen.Assemblies;
using Preferences = NXOpen.Preferences;
using SmartObject = NXOpen.SmartObject;
using NXOpen.BlockStyler;
using NXOpen.Drawings;
using NXOpen.UF;


public partial class 后处理程式单FORNX12
{
    public void AddviewTopFront(Point3d origin, Vector3d Xvec, Vector3d Normal, double s, Point3d toppoi, Point3d frontpoi, bool TP,bool hidetop,bool hidefront,out NXOpen.View Top,out NXOpen.View Front)
    {
        BaseView baseView1 = null;
        BaseViewBuilder baseViewBuilder1 = null;
        ModelingView savedView1 = null;
        Arrangement arrangement1 = null;
        Direction direction1 = null;
        NXObject nXObject1 = null;
        ProjectedView projectedView1 = null;
        ProjectedViewBuilder projectedViewBuilder1 = null;

        // Passing the null baseView1 asks for a builder that creates a new view rather than
        // editing an existing one.
        baseViewBuilder1 = workPart.DraftingViews.CreateBaseViewBuilder(baseView1);
        baseViewBuilder1.Placement.Associative = true;

        // Both branches look up the same "TOP" modeling view, so TP changes nothing here; its only
        // effect is the hinge-line reversal on the projected view.
        if (TP)
            savedView1 = (ModelingView)workPart.ModelingViews.FindObject("TOP");
        else
            savedView1 = (ModelingView)workPart.ModelingViews.FindObject("TOP");
        baseViewBuilder1.SelectModelView.SetSelectedView(savedView1);
        baseViewBuilder1.Placement.Associative = false;
        baseViewBuilder1.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;

        baseViewBuilder1.Style.ViewStyleBase.Part = workPart;
        baseViewBuilder1.Style.ViewStyleBase.PartName = workPart.FullPath;
        baseViewBuilder1.SelectModelView.SetSelectedView(savedView1);

        arrangement1 = null;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;

        direction1 = null;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction1;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction1;

        baseViewBuilder1.SelectModelView.SetSelectedView(savedView1);
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        baseViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = false;

        baseViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        baseViewBuilder1.Style.ViewStyleVisibleLines.Width = Preferences.Width.Six;
        baseViewBuilder1.Style.ViewStyleHiddenLines.HiddenLine = true;
        baseViewBuilder1.Style.ViewStyleHiddenLines.Width = Preferences.Width.Five;
        baseViewBuilder1.Style.ViewStyleSmoothEdges.Width = Preferences.Width.Six;

        // When hidetop is true, hidden edges are drawn dashed and edges can hide other edges. When
        // it is false, hidden lines are made invisible on the base view.
        if (hidetop)
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
            baseViewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        }
        else
        {
            baseViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            baseViewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = false;
        }

        // These direction objects are created in workPart and update after modeling. Their point
        // is origin, and their vectors are Xvec and Normal as given.
        Direction direction5 = workPart.Directions.CreateDirection(origin, Xvec, SmartObject.UpdateOption.AfterModeling);
        Direction direction4 = workPart.Directions.CreateDirection(origin, Normal, SmartObject.UpdateOption.AfterModeling);
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.XDirection = direction5;
        baseViewBuilder1.Style.ViewStyleOrientation.Ovt.NormalDirection = direction4;

        ((ViewScaleBuilder)baseViewBuilder1.Scale).Numerator = s;

        // The null object with a point places the view by coordinates alone. The view's centre
        // lands at toppoi in the work view.
        baseViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, toppoi);
        nXObject1 = baseViewBuilder1.Commit();
        // The builder is released here, but the committed view survives in nXObject1 and is cast
        // to Top below.
        baseViewBuilder1.Destroy();

        projectedView1 = null;
        projectedViewBuilder1 = workPart.DraftingViews.CreateProjectedViewBuilder(projectedView1);
        projectedViewBuilder1.Placement.Associative = true;
        projectedViewBuilder1.Placement.AlignmentMethod = ViewPlacementBuilder.Method.PerpendicularToHingeLine;
        projectedViewBuilder1.Placement.AlignmentVector = direction1;
        projectedViewBuilder1.Placement.AlignmentOption = ViewPlacementBuilder.Option.ModelPoint;
        projectedViewBuilder1.Placement.Associative = false;
        projectedViewBuilder1.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;

        Top = (NXOpen.View)nXObject1;
        projectedViewBuilder1.Parent.View.Value = (BaseView)Top;

        projectedViewBuilder1.Style.ViewStyleGeneral.Centerlines = false;
        projectedViewBuilder1.Style.ViewStyleBase.PartName = workPart.FullPath;
        projectedViewBuilder1.Style.ViewStyleVisibleLines.Width = Preferences.Width.Six;
        projectedViewBuilder1.Style.ViewStyleGeneral.Silhouettes = false;
        // The projected view gets scale numerator s, the same as the base view, so the two views
        // share a scale.
        projectedViewBuilder1.Style.ViewStyleGeneral.Tolerance = 0.18345762711864355;
        projectedViewBuilder1.Style.ViewStyleGeneral.Scale.Numerator = s;
        projectedViewBuilder1.Style.ViewStyleGeneral.ExtractedEdges = Preferences.GeneralExtractedEdgesOption.Associative;

        Point3d point3d3 = new Point3d(0.0, -0.0, 0.0);
        projectedViewBuilder1.Style.ViewStylePerspective.ViewOrigin = point3d3;
        projectedViewBuilder1.Style.ViewStyleProjected.Associative = false;
        projectedViewBuilder1.Style.ViewStyleProjected.Align = false;
        projectedViewBuilder1.Style.ViewStyleSectionConstraints.Scale = false;
        projectedViewBuilder1.Style.ViewStyleSectionConstraints.Angle = false;

        // The dashed font set here is always overwritten by the hidefront branch below. As a
        // result, only hidefront decides how the front view's hidden lines are drawn.
        projectedViewBuilder1.Style.ViewStyleHiddenLines.HiddenLine = true;
        projectedViewBuilder1.Style.ViewStyleHiddenLines.SelfHidden = true;
        projectedViewBuilder1.Style.ViewStyleHiddenLines.Width = Preferences.Width.Five;
        projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
        projectedViewBuilder1.Style.ViewStyleSmoothEdges.Width = Preferences.Width.Six;

        if (hidefront)
        {
            projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Dashed;
            projectedViewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = true;
        }
        else
        {
            projectedViewBuilder1.Style.ViewStyleHiddenLines.Font = Preferences.Font.Invisible;
            projectedViewBuilder1.Style.ViewStyleHiddenLines.EdgesHiddenByEdges = false;
        }

        Point3d pointt = new Point3d(0, 0, 0);
        // Each call adds a new point object at toppoi to workPart. The point serves as the
        // alignment point, with a zero offset, in the Top view.
        Point point1 = workPart.Points.CreatePoint(toppoi);
        projectedViewBuilder1.Placement.AlignmentPoint.SetValue(point1, Top, pointt);

        projectedViewBuilder1.Style.ViewStyleBase.Arrangement.SelectedArrangement = arrangement1;
        // Unlike the base view, whose InheritArrangementFromParent is false, the projected view
        // takes its arrangement from its parent.
        projectedViewBuilder1.Style.ViewStyleBase.Arrangement.InheritArrangementFromParent = true;

        projectedViewBuilder1.Placement.AlignmentView.Value = (BaseView)Top;
        // The projected view is placed at frontpoi. With perpendicular-to-hinge-line alignment,
        // its position is set relative to the hinge line of the Top view.
        projectedViewBuilder1.Placement.Placement.SetValue(null, workPart.Views.WorkView, frontpoi);
        // With TP false the hinge line is reversed, which flips the side the projection is taken
        // from. For example, TP = true leaves ReverseDirection false.
        projectedViewBuilder1.Style.ViewStyleOrientation.HingeLine.ReverseDirection = !TP;

        // The committed projected view becomes Front before its builder is destroyed.
        nXObject1 = projectedViewBuilder1.Commit();
        Front = (NXOpen.View)nXObject1;
        projectedViewBuilder1.Destroy();
    }
}
