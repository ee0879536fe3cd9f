/*
 * Creates and commits one NX ordinate dimension on a drawing view, measured from an origin point
 * to a second point. The style is set first on a new builder. Line and arrow colors come from the
 * dictionary key "Text_1" and lettering colors from "Text_2", each read as an integer color index.
 * Width, font, size and precision values are fixed. The actbase and actper flags choose baseline
 * or perpendicular placement, and both place the text at the point built from put. The builder is
 * committed and then destroyed inside the call, so nothing is held between calls.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.Drawings;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// dic must hold "Text_1" and "Text_2" as integer strings: a missing key throws
    /// KeyNotFoundException and non-numeric text makes int.Parse throw FormatException, before
    /// anything is committed. zx turns on dogleg creation, and view is used for both
    /// associativities.
    /// </summary>
    public void CreateOrdinateDimension(View view, bool zx, bool actbase, bool actper, Point3d point1_1, Point3d point1_2, double[] put, bool showzero, Dictionary<string, string> dic)
    {
        OrdinateDimension ordinateDimension10 = null;
        // Passing a null dimension gives a builder for a new dimension rather than one that edits
        // an existing dimension.
        OrdinateDimensionBuilder ordinateDimensionBuilder10 = workPart.Dimensions.CreateOrdinateDimensionBuilder(ordinateDimension10);
        ordinateDimensionBuilder10.Baseline.ActivateBaseline = actbase;
        ordinateDimensionBuilder10.Baseline.ActivatePerpendicular = actper;
        ordinateDimensionBuilder10.Origin.SetInferRelativeToGeometry(false);
        ordinateDimensionBuilder10.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        ordinateDimensionBuilder10.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        ordinateDimensionBuilder10.Style.DimensionStyle.NarrowDisplayType = NarrowDisplayOption.None;

        // The same key is looked up and parsed again for each of the six line and arrow colors, so
        // all six share one color index.
        ordinateDimensionBuilder10.Style.LineArrowStyle.FirstArrowheadColor = workPart.Colors.Find(int.Parse(dic["Text_1"]));
        ordinateDimensionBuilder10.Style.LineArrowStyle.FirstArrowLineColor = workPart.Colors.Find(int.Parse(dic["Text_1"]));
        ordinateDimensionBuilder10.Style.LineArrowStyle.FirstExtensionLineColor = workPart.Colors.Find(int.Parse(dic["Text_1"]));
        ordinateDimensionBuilder10.Style.LineArrowStyle.SecondArrowheadColor = workPart.Colors.Find(int.Parse(dic["Text_1"]));
        ordinateDimensionBuilder10.Style.LineArrowStyle.SecondArrowLineColor = workPart.Colors.Find(int.Parse(dic["Text_1"]));
        ordinateDimensionBuilder10.Style.LineArrowStyle.SecondExtensionLineColor = workPart.Colors.Find(int.Parse(dic["Text_1"]));

        ordinateDimensionBuilder10.Style.LineArrowStyle.FirstArrowLineWidth = LineWidth.Two;
        ordinateDimensionBuilder10.Style.LineArrowStyle.SecondArrowLineWidth = LineWidth.Two;
        ordinateDimensionBuilder10.Style.LineArrowStyle.FirstExtensionLineWidth = LineWidth.Two;
        ordinateDimensionBuilder10.Style.LineArrowStyle.SecondExtensionLineWidth = LineWidth.Two;
        ordinateDimensionBuilder10.Style.LineArrowStyle.FirstArrowheadWidth = LineWidth.Two;
        ordinateDimensionBuilder10.Style.LineArrowStyle.SecondArrowheadWidth = LineWidth.Two;

        // The returned handle is the font index used for dimension, appended and tolerance text.
        // The same font name is added on every call.
        int fontHandle = workPart.Fonts.AddFont("SongTi1", FontCollection.Type.Nx);

        ordinateDimensionBuilder10.Style.LetteringStyle.DimensionTextFont = fontHandle;
        ordinateDimensionBuilder10.Style.LetteringStyle.AppendedTextFont = fontHandle;
        ordinateDimensionBuilder10.Style.LetteringStyle.ToleranceTextFont = fontHandle;
        ordinateDimensionBuilder10.Style.LetteringStyle.DimensionTextLineWidth = LineWidth.Normal;
        ordinateDimensionBuilder10.Style.LetteringStyle.DimensionTextSize = 3.500;
        ordinateDimensionBuilder10.Style.LetteringStyle.AppendedTextSize = 3.500;
        ordinateDimensionBuilder10.Style.LetteringStyle.ToleranceTextSize = 3.500;
        ordinateDimensionBuilder10.Style.LetteringStyle.TwoLineToleranceTextSize = 3.500;

        ordinateDimensionBuilder10.Style.LetteringStyle.AppendedTextColor = workPart.Colors.Find(int.Parse(dic["Text_2"]));
        ordinateDimensionBuilder10.Style.LetteringStyle.DimensionTextColor = workPart.Colors.Find(int.Parse(dic["Text_2"]));
        ordinateDimensionBuilder10.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["Text_2"]));
        ordinateDimensionBuilder10.Style.LetteringStyle.ToleranceTextColor = workPart.Colors.Find(int.Parse(dic["Text_2"]));

        // With two decimal places and trailing zeros hidden, a value of 12.50 shows as 12.5 and
        // 12.00 shows as 12.
        ordinateDimensionBuilder10.Style.UnitsStyle.DisplayTrailingZeros = false;

        ordinateDimensionBuilder10.Style.LetteringStyle.DimensionTextCharSpaceFactor = 0.5;
        ordinateDimensionBuilder10.Style.LetteringStyle.DimensionTextAspectRatio = 0.7;
        ordinateDimensionBuilder10.Style.LetteringStyle.DimLineSpaceFactor = 0.1;

        ordinateDimensionBuilder10.Style.OrdinateStyle.DisplayDimensionLine = OrdinateLineArrowDisplayOption.None;

        ordinateDimensionBuilder10.Style.DimensionStyle.AngularDimensionValuePrecision = 2;
        ordinateDimensionBuilder10.Style.DimensionStyle.DimensionValuePrecision = 2;

        ordinateDimensionBuilder10.Style.OrdinateStyle.DisplayNameStyle = NXOpen.Annotations.OrdinateOriginDisplayOption.BowtiePrimaryName;

        // If actbase and actper are both true, the later assignment wins and the text orientation
        // ends up as Over.
        if (actbase) { ordinateDimensionBuilder10.Style.OrdinateStyle.OrdinateTextOrientation = TextOrientation.Aligned; }
        if (actper) { ordinateDimensionBuilder10.Style.OrdinateStyle.OrdinateTextOrientation = TextOrientation.Over; }
        if (zx) { ordinateDimensionBuilder10.Style.OrdinateStyle.DoglegCreationOption = OrdinateDoglegCreationOption.Yes; }

        ordinateDimensionBuilder10.Style.OrdinateStyle.PositiveDirection = OrdinatePositiveDirection.Quadrant2;

        DrawingSheet drawingSheet10 = workPart.DrawingSheets.CurrentDrawingSheet;

        View   view10 = view;
        View   view11 = null;
        Point3d point3d15 = new Point3d(0.0d, 0.0d, 0.0d);
        // The origin is made from point1_1 as a part point, and only this point has its view
        // dependency removed.
        Point  point10 = workPart.Points.CreatePoint(point1_1);
        point10.RemoveViewDependency();

        // The origin snaps to the start of the point object, with point1_1 as the pick location.
        // The second-object slots are left null, with a zero point.
        ordinateDimensionBuilder10.OrdinateOrigin.SetValue(InferSnapType.SnapType.Start, point10, view10, point1_1, null, view11, point3d15);

        OrdinateMargin ordinateMargin10 = null;
        // With null margins no existing margin is attached, so placement depends on the inferred
        // margin locations set below.
        ordinateDimensionBuilder10.ActiveHorizontalMargin = ordinateMargin10;
        ordinateDimensionBuilder10.ActiveVerticalMargin = ordinateMargin10;

        Point3d point3d16 = new Point3d(0.0d, 0.0d, 0.0d);
        Point   point11 = workPart.Points.CreatePoint(point1_2);
        ordinateDimensionBuilder10.SecondAssociativities.SetValue(InferSnapType.SnapType.Start, point11, view10, point1_2, null, view11, point3d16);

        // DoublesToPoint turns put into a single location, which serves as both the text origin
        // and the inferred margin location.
        Point3d yDouLoc = DoublesToPoint(put);
        // If neither flag is true, neither block runs, so no text origin or inferred margin
        // location is set here. If both are true, both the vertical and the horizontal inferred
        // margins get the same location.
        if (actbase)
        {
            ordinateDimensionBuilder10.Origin.Origin.SetValue(null, view11, yDouLoc);
            ordinateDimensionBuilder10.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionBuilder10.VerticalInferredMarginLocation = yDouLoc;
            ordinateDimensionBuilder10.Style.LineArrowStyle.LeaderOrientation = LeaderSide.Left;
        }
        if (actper)
        {
            ordinateDimensionBuilder10.Origin.Origin.SetValue(null, view11, yDouLoc);
            ordinateDimensionBuilder10.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionBuilder10.HorizontalInferredMarginLocation = yDouLoc;
            ordinateDimensionBuilder10.Style.LineArrowStyle.LeaderOrientation = LeaderSide.Left;
        }

        // Commit creates the dimension in workPart, and its return value is discarded. Destroy
        // then frees the builder, so the builder is not used again.
        ordinateDimensionBuilder10.Commit();
        ordinateDimensionBuilder10.Destroy();
    }
}
