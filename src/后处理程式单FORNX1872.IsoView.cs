/*
 * Adds drawing views to the work part through NXOpen drafting builders, and turns points and
 * vectors into plain coordinate arrays. addview sets up a base view, orients it with two
 * directions built at origin from vector3 and vector4, and places it at toppoi with scale s. After
 * committing it, addview builds a projected view whose parent and alignment view are that
 * committed view, and places it at frontpoi. addviewIso builds a single base view from xvec and
 * nomal at isopoi, with the scale denominator taken from 1/s. Each builder is destroyed once
 * committed, and a temporary expression is created and deleted around each setup.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Positioning;
using NXOpen.Drawings;
using System.IO.Ports;
using NXOpen.Annotations;
using NXOpen.GeometricUtilities;
using NXOpen.Assemblies;

using System.Diagnostics.Eventing.Reader;


    public partial class 后处理程式单FORNX1872
    {
        /// <summary>
        /// Call order matters: the base view must be committed before the projected builder is
        /// configured, because the committed view becomes the projected view's parent, alignment
        /// view and alignment-point owner.
        /// </summary>
        public void addview(Point3d origin, Vector3d vector3, Vector3d vector4, double s, Point3d toppoi, Point3d frontpoi)
        {
            Part workPart = 后处理程式单FORNX1872.WorkPart;
            BaseView baseView1 = null;
            // Passing a null BaseView asks for a builder for a new view rather than for editing an
            // existing one.
            BaseViewBuilder baseViewBuilder1 = (BaseViewBuilder)CreateBaseView(workPart.DraftingViews, baseView1);
            SetPlacementAssociative(baseViewBuilder1.Placement, true);
            // The modeling view is looked up by the string GetResourceString returns for key 6366,
            // a different key from the one addviewIso uses.
            ModelingView modelingView1 = (ModelingView)FindModelingView(GetModelingViews(WorkPart), GetResourceString(6366));
            ((SelectModelViewBuilder)GetSelectedModelView(baseViewBuilder1)).SelectedView = modelingView1;
            SetPlacementAssociative(GetBaseViewPlacement(baseViewBuilder1), false);
            SetComponentObjectType(GetSecondaryComponents(baseViewBuilder1), DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry);
            SetViewStyleBasePart(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1)), WorkPart);
            SetViewStyleBasePartName(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1)), WorkPart.Name);
            bool fullyLoaded = IsPartFullyLoaded(WorkPart);
            SetSelectedView(baseViewBuilder1.SelectModelView, modelingView1);
            NXOpen.Assemblies.Arrangement arrangement4 = null;
            ((ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleBase.Arrangement.SelectedArrangement = arrangement4;
            SetInheritArrangement(((ViewStyleBaseBuilder)GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))).Arrangement, false);

            // direction9 stays null: it first clears the orientation's normal and X direction
            // before the real directions are assigned below, and is later reused as the projected
            // view's alignment vector.
            Direction direction9 = null;
            SetOvtNormalDirection(GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1))), direction9);
            ((ViewStyleOrientationBuilder)GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1))).Ovt.XDirection = direction9;
            ((SelectModelViewBuilder)GetSelectedModelView(baseViewBuilder1)).SelectedView = modelingView1;
            SetSelectedArrangement(((ViewStyleBaseBuilder)GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))).Arrangement, arrangement4);
            SetInheritArrangement(GetStyleArrangement(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))), false);
            SetCenterlines(GetViewStyleGeneral(GetBaseViewStyle(baseViewBuilder1)), false);

            // The unit is looked up by name through a resource string, and the expression below is
            // created in that unit.
            Unit unit10 = (Unit)FindUnit(GetUnitCollection(WorkPart), GetResourceString(11252));
            Expression expression10 = (Expression)CreateExpressionWithUnits(GetExpressions(WorkPart), GetResourceString(5654), unit10);
            // Both directions start at origin; direction7 (from vector3) becomes the view's X
            // direction and direction8 (from vector4) its normal, so swapping the vectors turns
            // the view.
            Direction direction7 = (Direction)CreateDirection3(((BasePart)WorkPart).Directions, origin, vector3, SmartObject.UpdateOption.WithinModeling);
            Direction direction8 = (Direction)CreateDirection3(GetDirections3(WorkPart), origin, vector4, SmartObject.UpdateOption.WithinModeling);

            SetOvtXDirection(GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1))), direction7);
            ((OvtBuilder)GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1)))).NormalDirection = direction8;
            DeleteExpression(GetExpressions(WorkPart), expression10);
            // s goes into the numerator, so s = 2 with the builder's denominator gives a
            // 2:denominator scale.
            SetScaleNumerator(GetViewScale(baseViewBuilder1), s);
            // Placement uses toppoi in the current work view, and the null object means the
            // placement is a bare point, not tied to geometry.
            SetSelectNXObjectValue(GetPlacementOptions(GetBaseViewPlacement(baseViewBuilder1)), null, ((BasePart)WorkPart).Views.WorkView, toppoi);
            //top
            NXObject topViewObject = ((NXObject)CommitBuilder(baseViewBuilder1));
            DestroyBuilder(baseViewBuilder1);

            ProjectedView projectedView1 = null;
            // A null ProjectedView again means a new view is created.
            ProjectedViewBuilder projectedViewBuilder1 = (ProjectedViewBuilder)CreateProjectedView(GetPartDraftingViews(WorkPart), projectedView1);
            SetPlacementAssociative(GetProjectedPlacement(projectedViewBuilder1), true);
            // Alignment is perpendicular to the hinge line toward the parent view, and the
            // alignment vector is the null direction9.
            SetAlignmentMethod(GetProjectedPlacement(projectedViewBuilder1), ViewPlacementBuilder.Method.PerpendicularToHingeLine);
            SetAlignmentVector(GetProjectedPlacement(projectedViewBuilder1), direction9);
            SetAlignmentOption(GetProjectedPlacement(projectedViewBuilder1), ViewPlacementBuilder.Option.ToView);
            SetPlacementAssociative(GetProjectedPlacement(projectedViewBuilder1), false);
            SetComponentObjectType(GetProjectedSecondaryComponents(projectedViewBuilder1), DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry);
            Expression expression11 = (Expression)CreateExpressionWithUnits(GetExpressions(WorkPart), GetResourceString(5654), unit10);

            // The committed top view serves as parent, as the alignment point's view and as the
            // alignment view.
            NXOpen.Drawings.BaseView topView = (NXOpen.Drawings.BaseView)topViewObject;

            SetSelectedDraftingView(GetParentView(GetProjectedParent(projectedViewBuilder1)), topView);
            SetCenterlines(GetViewStyleGeneral(projectedViewBuilder1.Style), false);
            ((ViewStyleBaseBuilder)GetViewStyleBase(projectedViewBuilder1.Style)).PartName = ((BasePart)WorkPart).FullPath;
            SetOrient(projectedViewBuilder1.Style.ViewStyleDetail, false);
            ((ViewStyleGeneralBuilder)GetViewStyleGeneral(GetProjectedStyle(projectedViewBuilder1))).ToleranceValue = 0.18345762711864355;
            // The projected view gets its own numerator of s, matching the base view's scale.
            SetScaleNumerator(GetGeneralScale(((ViewStyleBuilder)GetProjectedStyle(projectedViewBuilder1)).ViewStyleGeneral), s);
            ((ViewStyleGeneralBuilder)GetViewStyleGeneral(GetProjectedStyle(projectedViewBuilder1))).ExtractedEdges = NXOpen.Preferences.GeneralExtractedEdgesOption.Associative;

            // -0.0 compares equal to 0.0, so this origin is the zero point.
            Point3d point3d = new Point3d(0.0, -0.0, 0.0);
            SetPerspectiveViewOrigin(GetPerspectiveStyle(GetProjectedStyle(projectedViewBuilder1)), point3d);
            // The projected and section-constraint scale and align flags are all set false here.
            SetProjectedScale(GetViewStyleProjected(GetProjectedStyle(projectedViewBuilder1)), false);
            SetProjectedAlign(GetViewStyleProjected(GetProjectedStyle(projectedViewBuilder1)), false);
            ((ViewStyleSectionConstraintsBuilder)GetSectionConstraints(GetProjectedStyle(projectedViewBuilder1))).Scale = false;
            SetSectionConstraintsAlign(GetSectionConstraints(projectedViewBuilder1.Style), false);
            ((ViewStyleHiddenLinesBuilder)GetHiddenLinesStyle(projectedViewBuilder1.Style)).Width = NXOpen.Preferences.Width.One;
            SetHiddenLinesFont(((ViewStyleBuilder)GetProjectedStyle(projectedViewBuilder1)).ViewStyleHiddenLines, NXOpen.Preferences.Font.Dashed);

            Point3d point3d2 = new Point3d(0.0, 0.0, 0.0);
            // A Point object is created at toppoi and used as the alignment point, tagged to
            // topView with a zero pick point.
            NXOpen.Point point3 = (NXOpen.Point)CreatePoint4(((BasePart)WorkPart).Points, toppoi);
            SetSelectTaggedValue(GetAlignmentPoint(GetProjectedPlacement(projectedViewBuilder1)), point3, topView, point3d2);
            ((ArrangementsBuilder)GetStyleArrangement(GetViewStyleBase(GetProjectedStyle(projectedViewBuilder1)))).SelectedArrangement = arrangement4;
            // Unlike the base view, whose inherit flag is false, the projected view inherits its
            // arrangement.
            SetInheritArrangement(GetStyleArrangement(((ViewStyleBuilder)GetProjectedStyle(projectedViewBuilder1)).ViewStyleBase), true);
            ((SelectDraftingView)GetAlignmentView(GetProjectedPlacement(projectedViewBuilder1))).Value = topView;

            //front
            SetSelectNXObjectValue(GetPlacementOptions(GetProjectedPlacement(projectedViewBuilder1)), null, GetWorkView(((BasePart)WorkPart).Views), frontpoi);
            NXObject frontViewObject = ((NXObject)CommitBuilder(projectedViewBuilder1));
            // The builder is destroyed after the commit, and only then is its temporary expression
            // deleted.
            DestroyBuilder(projectedViewBuilder1);
            DeleteExpression(GetExpressions(WorkPart), expression11);

            return;
        }
        /// <summary>
        /// Unlike addview, this creates only a base view and takes its modeling view from resource
        /// key 9826.
        /// </summary>
        public void addviewIso(Point3d origin, Vector3d xvec, Vector3d nomal, double s, Point3d isopoi)
        {
            Part workPart = 后处理程式单FORNX1872.WorkPart;
            BaseView baseView1 = null;
            BaseViewBuilder baseViewBuilder1 = (BaseViewBuilder)CreateBaseView(workPart.DraftingViews, baseView1);

            SetPlacementAssociative(baseViewBuilder1.Placement, true);
            ModelingView modelingView1 = (ModelingView)((BasePart)WorkPart).ModelingViews.FindObject(GetResourceString(9826));
            SetSelectedView(GetSelectedModelView(baseViewBuilder1), modelingView1);
            SetPlacementAssociative(GetBaseViewPlacement(baseViewBuilder1), false);
            baseViewBuilder1.SecondaryComponents.ObjectType = DraftingComponentSelectionBuilder.Geometry.PrimaryGeometry;
            // This denominator of 2.0 is overwritten later by 1/s, so the final scale comes from s
            // alone.
            SetScaleDenominator(baseViewBuilder1.Scale, 2.0);
            SetViewStyleBasePart(((ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleBase, WorkPart);
            SetViewStyleBasePartName(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1)), WorkPart.Name);
            bool fullyLoaded = ((BasePart)WorkPart).IsFullyLoaded;
            SetSelectedView(GetSelectedModelView(baseViewBuilder1), modelingView1);

            // A null arrangement with inheritance off means no assembly arrangement is chosen for
            // this view.
            NXOpen.Assemblies.Arrangement arrangement4 = null;
            ((ArrangementsBuilder)GetStyleArrangement(((ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleBase)).SelectedArrangement = arrangement4;
            SetInheritArrangement(GetStyleArrangement(((ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleBase), false);

            // The null direction clears the orientation's normal and X direction before the real
            // ones are set below.
            Direction direction7 = null;
            SetOvtNormalDirection(GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1))), direction7);
            ((ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleOrientation.Ovt.XDirection = direction7;
            SetSelectedView(baseViewBuilder1.SelectModelView, modelingView1);
            SetSelectedArrangement(GetStyleArrangement(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))), arrangement4);
            SetInheritArrangement(GetStyleArrangement(GetViewStyleBase(GetBaseViewStyle(baseViewBuilder1))), false);
            SetCenterlines(((ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleGeneral, false);
            // The hidden-line width and dashed font are set on the base view style here, whereas
            // addview sets them only on its projected view.
            SetHiddenLinesWidth(GetHiddenLinesStyle(GetBaseViewStyle(baseViewBuilder1)), NXOpen.Preferences.Width.One);
            SetHiddenLinesFont(((ViewStyleBuilder)GetBaseViewStyle(baseViewBuilder1)).ViewStyleHiddenLines, NXOpen.Preferences.Font.Dashed);

            Unit unit10 = (Unit)FindUnit(GetUnitCollection(WorkPart), GetResourceString(11252));
            Expression expression10 = (Expression)CreateExpressionWithUnits(((BasePart)WorkPart).Expressions, GetResourceString(5654), unit10);

            // direction8 (from xvec) becomes the X direction and direction9 (from nomal) the
            // normal, both anchored at origin.
            Direction direction8 = (Direction)CreateDirection3(GetDirections3(WorkPart), origin, xvec, SmartObject.UpdateOption.WithinModeling);
            Direction direction9 = (Direction)CreateDirection3(GetDirections3(WorkPart), origin, nomal, SmartObject.UpdateOption.WithinModeling);

            ((OvtBuilder)GetOrientationOvt(GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1)))).XDirection = direction8;
            SetOvtNormalDirection(((ViewStyleOrientationBuilder)GetViewStyleOrientation(GetBaseViewStyle(baseViewBuilder1))).Ovt, direction9);
            DeleteExpression(((BasePart)WorkPart).Expressions, expression10);
            // The denominator is 1/s, so s = 0.5 gives 2 and s = 4 gives 0.25; s = 0 gives a
            // double infinity, not an exception.
            SetScaleDenominator(GetViewScale(baseViewBuilder1), 1 / s);

            // The view is placed at isopoi in the work view, and the null object leaves the
            // placement as a bare point.
            SetSelectNXObjectValue(GetPlacementOptions(baseViewBuilder1.Placement), null, GetWorkView(GetViews(WorkPart)), isopoi);
            // Commit is called on the builder directly here rather than through CommitBuilder, and
            // the builder is destroyed afterward.
            NXObject viewstyle3 = baseViewBuilder1.Commit();

            DestroyBuilder(baseViewBuilder1);

            return;
        }

        /// <summary>
        /// Each call returns a new three-element array in X, Y, Z order.
        /// </summary>
        public double[] PointToXyzArray(Point3d poi)
        {
            double[] v = new double[3];

            v[0] = poi.X;
            v[1] = poi.Y;
            v[2] = poi.Z;

            return v;

        }
        /// <summary>
        /// Same X, Y, Z layout as PointToXyzArray, but read from a vector's components.
        /// </summary>
        public double[] VectorToXyzArray(Vector3d vec)
        {

            double[] v = new double[3];

            v[0] = vec.X;
            v[1] = vec.Y;
            v[2] = vec.Z;

            return v;

        }
        /// <summary>
        /// Z is dropped, giving a two-element X, Y array, for example (3, 4, 5) becomes {3, 4}.
        /// </summary>
        public double[] PointToXyArray(Point3d poi)
        {
            double[] v = new double[2];

            v[0] = poi.X;
            v[1] = poi.Y;


            return v;

        }
    }
