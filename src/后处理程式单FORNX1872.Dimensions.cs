/*
 * Builds one ordinate dimension on a view of the current drawing sheet and commits it.
 * CreateOrdinateDimension starts a builder for a new dimension and applies a fixed style: every
 * arrow, line and text color is the color named 铜, with the Simplex font, two-decimal precision
 * and no dimension line. It then selects an origin point and a measured point, which it creates as
 * new points in the chosen view, and places the text at the given location. The baseline and
 * perpendicular flags choose both the text orientation and which inferred margin the placement
 * uses.
 */
using NXOpen;
using Annotations = NXOpen.Annotations;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// view is an index into the sheet's drafting views. point1_1 is the ordinate origin and
    /// point1_2 is the measured point. put becomes the text location. zx turns on dogleg creation.
    /// showzero controls the zero label at the baseline.
    /// </summary>
    public void CreateOrdinateDimension(int view, bool zx, bool actbase, bool actper, Point3d point1_1, Point3d point1_2, double[] put, bool showzero)
    {
        Annotations.OrdinateDimension dim_1 = null;
        // Passing the null dim_1 makes the builder create a new dimension rather than edit an
        // existing one.
        Annotations.OrdinateDimensionBuilder ordinateBuilder = WorkPart.Dimensions.CreateOrdinateDimensionBuilder(dim_1);
        SetOrdinateActivateBaseline(ordinateBuilder.Baseline, actbase);
        SetActivatePerpendicular(ordinateBuilder.Baseline, actper);
        ordinateBuilder.Origin.SetInferRelativeToGeometry(false);
        ordinateBuilder.Origin.Anchor = Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        ordinateBuilder.Origin.Plane.PlaneMethod = Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        ordinateBuilder.Style.DimensionStyle.NarrowDisplayType = Annotations.NarrowDisplayOption.None;

        // Each color is looked up by name again on every assignment, so all six arrow and line
        // parts get the same color.
        ordinateBuilder.Style.LineArrowStyle.FirstArrowheadColor = WorkPart.Colors.Find("铜");
        ordinateBuilder.Style.LineArrowStyle.FirstArrowLineColor = WorkPart.Colors.Find("铜");
        ordinateBuilder.Style.LineArrowStyle.FirstExtensionLineColor = WorkPart.Colors.Find("铜");
        ordinateBuilder.Style.LineArrowStyle.SecondArrowheadColor = WorkPart.Colors.Find("铜");
        ordinateBuilder.Style.LineArrowStyle.SecondArrowLineColor = WorkPart.Colors.Find("铜");
        ordinateBuilder.Style.LineArrowStyle.SecondExtensionLineColor = WorkPart.Colors.Find("铜");

        // The returned font key is shared by the dimension, appended and tolerance text.
        int outFontKey = WorkPart.Fonts.AddFont("Simplex", NXOpen.FontCollection.Type.Nx);
        Annotations.LetteringStyleBuilder letteringStyleBuilder = ordinateBuilder.Style.LetteringStyle;

        SetDimensionTextFont(letteringStyleBuilder, outFontKey);
        SetAppendedTextFont(letteringStyleBuilder, outFontKey);
        SetToleranceTextFont(letteringStyleBuilder, outFontKey);
        ordinateBuilder.Style.LetteringStyle.DimensionTextLineWidth = Annotations.LineWidth.Normal;
        letteringStyleBuilder.AppendedTextColor = WorkPart.Colors.Find("铜");
        ordinateBuilder.Style.LetteringStyle.DimensionTextColor = WorkPart.Colors.Find("铜");
        letteringStyleBuilder.GeneralTextColor = WorkPart.Colors.Find("铜");
        letteringStyleBuilder.ToleranceTextColor = WorkPart.Colors.Find("铜");
        SetDimensionTextCharSpaceFactor(letteringStyleBuilder, 0.5);
        SetDimensionTextAspectRatio(letteringStyleBuilder, 0.7);
        SetDimLineSpaceFactor(letteringStyleBuilder, 0.1);

        SetDisplayDimensionLine(ordinateBuilder.Style.OrdinateStyle, Annotations.OrdinateLineArrowDisplayOption.NoDimensionLine);
        SetDisplayZeroAtBaseline(ordinateBuilder.Style.OrdinateStyle, showzero);
        SetAngularDimensionValuePrecision(ordinateBuilder.Style.DimensionStyle, 2);
        SetDimensionValuePrecision(ordinateBuilder.Style.DimensionStyle, 2);
        SetDisplayNameStyle(ordinateBuilder.Style.OrdinateStyle, Annotations.OrdinateOriginDisplayOption.Off);

        // If actbase and actper are both true, the perpendicular orientation is set last and
        // replaces Aligned.
        if (actbase)
        {
            ordinateBuilder.Style.OrdinateStyle.OrdinateTextOrientation = NXOpen.Annotations.TextOrientation.Aligned;
        }
        if (actper)
        {
            ordinateBuilder.Style.OrdinateStyle.OrdinateTextOrientation = NXOpen.Annotations.TextOrientation.Perpendicular;
        }
        if (zx)
        {
            SetDoglegCreationOption(ordinateBuilder.Style.OrdinateStyle, NXOpen.Annotations.OrdinateDoglegCreationOption.Yes);
        }
        ordinateBuilder.Style.OrdinateStyle.PositiveDirection = NXOpen.Annotations.OrdinatePositiveDirection.Positive;

        // The view index must fall within the sheet's view array, or the indexing throws.
        NXOpen.Drawings.DraftingDrawingSheet sheet = (NXOpen.Drawings.DraftingDrawingSheet)GetCurrentDrawingSheet(WorkPart.DraftingDrawingSheets);
        View view1 = (View)((object[])GetSheetDraftingViews(sheet))[view];
        View view_1 = null;
        Point3d originPoint1 = new Point3d(0, 0, 0);

        Point p1 = WorkPart.Points.CreatePoint(point1_1);
        // Only the origin point has its view dependency removed; the measured point p2 keeps its
        // view dependency.
        p1.RemoveViewDependency();
        SetSelectionValue(GetOrdinateOriginPoint(ordinateBuilder), InferSnapType.SnapType.Start, p1, view1, point1_1, null, view_1, originPoint1);

        Annotations.OrdinateMargin marg = null;
        // Both active margins are set to null, so no existing margin is active before placement.
        ordinateBuilder.ActiveHorizontalMargin = marg;
        ordinateBuilder.ActiveVerticalMargin = marg;

        Point3d point = new Point3d(0, 0, 0);
        Point p2 = WorkPart.Points.CreatePoint(point1_2);
        SetSelectionValue(GetSecondAssociativities(ordinateBuilder), InferSnapType.SnapType.Start, p2, view1, point1_2, null, view_1, point);

        Point3d point3;
        point3 = ToPoint3d(put);

        if (actbase)
        {
            // The text origin is set directly to put, and inference relative to geometry is
            // switched off again before the vertical margin location is inferred from that same
            // point.
            ordinateBuilder.Origin.Origin.SetValue(null, view_1, point3);
            ordinateBuilder.Origin.SetInferRelativeToGeometry(false);
            SetVerticalInferredMarginLocation(ordinateBuilder, point3);
            ordinateBuilder.Style.LineArrowStyle.LeaderOrientation = NXOpen.Annotations.LeaderSide.Left;
        }
        if (actper)
        {
            ordinateBuilder.Origin.Origin.SetValue(null, view_1, point3);
            ordinateBuilder.Origin.SetInferRelativeToGeometry(false);
            // When both flags are set, both the vertical and the horizontal margin locations are
            // inferred from the same point.
            SetHorizontalInferredMarginLocation(ordinateBuilder, point3);
            ordinateBuilder.Style.LineArrowStyle.LeaderOrientation = NXOpen.Annotations.LeaderSide.Left;
        }

        // Commit creates the dimension in the work part, and Destroy then releases the builder.
        ordinateBuilder.Commit();
        ordinateBuilder.Destroy();
    }
}
