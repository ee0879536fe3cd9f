/*
 * Creates one ordinate dimension on a drawing with NX Open's OrdinateDimensionBuilder, using the
 * workPart member of this partial class. The builder is styled first (colors from dic, font, text
 * sizes, precision and ordinate options). Next come the origin point, the measured point and the
 * text location, chosen by the baseline or perpendicular flag. Commit then creates the dimension
 * and Destroy releases the builder.
 */
using System;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.BlockStyler;
using NXOpen.Drawings;
using System.Collections.Generic;

public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// zx turns on automatic doglegs, and showzero controls the zero shown at the baseline. put is
    /// converted by DoubleArrayToPoint and becomes the text location. dic must map "标注" and "文本" to
    /// integer color strings, or the lookups throw. If actbase and actper are both true, the actper
    /// settings run later and win.
    /// </summary>
    public void CreateOrdinateDimension(View view, bool zx, bool actbase, bool actper, Point3d point1_1, Point3d point1_2, double[] put, bool showzero, Dictionary<string, string> dic)
    {
        //尺寸页面            

        OrdinateDimension ordinateDimension = null;
        // Passing null makes the builder create a new dimension rather than edit an existing one.
        OrdinateDimensionBuilder ordinateDimensionbuild = workPart.Dimensions.CreateOrdinateDimensionBuilder(ordinateDimension);
        ordinateDimensionbuild.Baseline.ActivateBaseline = actbase;
        ordinateDimensionbuild.Baseline.ActivatePerpendicular = actper;
        ordinateDimensionbuild.Origin.SetInferRelativeToGeometry(false);
        ordinateDimensionbuild.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        ordinateDimensionbuild.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.Drawing;

        //箭头样式页面
        ordinateDimensionbuild.Style.DimensionStyle.NarrowDisplayType = NarrowDisplayOption.None;

        // All six line and arrow colors parse the same "标注" entry, so they always match.
        ordinateDimensionbuild.Style.LineArrowStyle.FirstArrowheadColor = workPart.Colors.Find(System.Int32.Parse(dic["标注"]));
        ordinateDimensionbuild.Style.LineArrowStyle.FirstArrowLineColor = workPart.Colors.Find(System.Int32.Parse(dic["标注"]));
        ordinateDimensionbuild.Style.LineArrowStyle.FirstExtensionLineColor = workPart.Colors.Find(System.Int32.Parse(dic["标注"]));
        ordinateDimensionbuild.Style.LineArrowStyle.SecondArrowheadColor = workPart.Colors.Find(System.Int32.Parse(dic["标注"]));
        ordinateDimensionbuild.Style.LineArrowStyle.SecondArrowLineColor = workPart.Colors.Find(System.Int32.Parse(dic["标注"]));
        ordinateDimensionbuild.Style.LineArrowStyle.SecondExtensionLineColor = workPart.Colors.Find(System.Int32.Parse(dic["标注"]));


        // Arrow lines, extension lines and arrowheads all get width Two, while the text line width
        // below stays Normal.
        ordinateDimensionbuild.Style.LineArrowStyle.FirstArrowLineWidth = LineWidth.Two;
        ordinateDimensionbuild.Style.LineArrowStyle.SecondArrowLineWidth = LineWidth.Two;
        ordinateDimensionbuild.Style.LineArrowStyle.FirstExtensionLineWidth = LineWidth.Two;
        ordinateDimensionbuild.Style.LineArrowStyle.SecondExtensionLineWidth = LineWidth.Two;
        ordinateDimensionbuild.Style.LineArrowStyle.FirstArrowheadWidth = LineWidth.Two;
        ordinateDimensionbuild.Style.LineArrowStyle.SecondArrowheadWidth = LineWidth.Two;

        //文本样式页面
        int font = workPart.Fonts.AddFont("NXENG-YSI", FontCollection.Type.Nx);
        // The id returned by AddFont is shared by the dimension, appended and tolerance text.
        ordinateDimensionbuild.Style.LetteringStyle.DimensionTextFont = font;
        ordinateDimensionbuild.Style.LetteringStyle.AppendedTextFont = font;
        ordinateDimensionbuild.Style.LetteringStyle.ToleranceTextFont = font;

        ordinateDimensionbuild.Style.LetteringStyle.DimensionTextLineWidth = LineWidth.Normal;

        ordinateDimensionbuild.Style.LetteringStyle.DimensionTextSize = 3.5;
        ordinateDimensionbuild.Style.LetteringStyle.AppendedTextSize = 3.5;
        ordinateDimensionbuild.Style.LetteringStyle.ToleranceTextSize = 3.5;
        ordinateDimensionbuild.Style.LetteringStyle.TwoLineToleranceTextSize = 3.5;


        // Text colors come from the "文本" entry, which is separate from the line color, so text and
        // lines can differ.
        ordinateDimensionbuild.Style.LetteringStyle.AppendedTextColor = workPart.Colors.Find(System.Int32.Parse(dic["文本"]));
        ordinateDimensionbuild.Style.LetteringStyle.DimensionTextColor = workPart.Colors.Find(System.Int32.Parse(dic["文本"]));
        ordinateDimensionbuild.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(System.Int32.Parse(dic["文本"]));
        ordinateDimensionbuild.Style.LetteringStyle.ToleranceTextColor = workPart.Colors.Find(System.Int32.Parse(dic["文本"]));


        //单位样式页面
        ordinateDimensionbuild.Style.UnitsStyle.DisplayTrailingZeros = false; //显示后随零
        // These lettering factors sit under the units heading but shape the dimension text:
        // spacing 0.5 and aspect ratio 0.7.
        ordinateDimensionbuild.Style.LetteringStyle.DimensionTextCharSpaceFactor = 0.5;
        ordinateDimensionbuild.Style.LetteringStyle.DimensionTextAspectRatio = 0.7;
        ordinateDimensionbuild.Style.LetteringStyle.DimLineSpaceFactor = 0.1;

        //尺寸线和箭头
        ordinateDimensionbuild.Style.OrdinateStyle.DisplayDimensionLine = OrdinateLineArrowDisplayOption.None;
        ordinateDimensionbuild.Style.OrdinateStyle.DisplayZeroAtBaseline = showzero;

        //精度
        ordinateDimensionbuild.Style.DimensionStyle.AngularDimensionValuePrecision = 2;
        // This is two decimals. With trailing zeros off, a value of 12.50 displays as 12.5.
        ordinateDimensionbuild.Style.DimensionStyle.DimensionValuePrecision = 2;


        ordinateDimensionbuild.Style.OrdinateStyle.DisplayNameStyle = OrdinateOriginDisplayOption.None;

        if(actbase)
        {
            ordinateDimensionbuild.Style.OrdinateStyle.OrdinateTextOrientation = TextOrientation.Aligned;
        }
        if(actper)
        {
            // When both flags are set, this overrides the Aligned orientation chosen for the
            // baseline.
            ordinateDimensionbuild.Style.OrdinateStyle.OrdinateTextOrientation = TextOrientation.OverDimensionLine;
        }

        if (zx)
        {
            ordinateDimensionbuild.Style.OrdinateStyle.DoglegCreationOption = OrdinateDoglegCreationOption.Automatic;
        }
        // Down is fixed as the positive direction for every dimension this method makes.
        ordinateDimensionbuild.Style.OrdinateStyle.PositiveDirection = OrdinatePositiveDirection.Down;


        //原点页面
        DrawingSheet dws = workPart.DrawingSheets.CurrentDrawingSheet;
        View originView = view;
        NXOpen.View originView1 = null;
        NXOpen.Point3d point3d1 = new NXOpen.Point3d(0.0, 0.0, 0.0);
        // A point object is created at point1_1 so the origin has geometry to snap to. It is then
        // made view independent.
        NXOpen.Point pointrd1 = workPart.Points.CreatePoint(point1_1);
        pointrd1.RemoveViewDependency();
        // The origin snaps at Start to pointrd1 in the given view. The second view is null and the
        // zero point goes unused.
        ordinateDimensionbuild.OrdinateOrigin.SetValue(InferSnapType.SnapType.Start, pointrd1, originView, point1_1, null, originView1, point3d1);

        OrdinateMargin marginsa = null;
        // Null margins mean no existing margin is reused, so placement comes from the inferred
        // locations set below.
        ordinateDimensionbuild.ActiveHorizontalMargin = marginsa;
        ordinateDimensionbuild.ActiveVerticalMargin = marginsa;

        Point3d note2_1 = new Point3d(0.0, 0.0, 0.0);
        NXOpen.Point point2_1 = workPart.Points.CreatePoint(point1_2);
        // The measured point is a new point at point1_2, snapped the same way as the origin.
        ordinateDimensionbuild.SecondAssociativities.SetValue(InferSnapType.SnapType.Start, point2_1, originView, point1_2, null, originView1, note2_1);
        NXOpen.Point3d marginsLocation_1_7 = DoubleArrayToPoint(put);
        if(actbase)
        {
            ordinateDimensionbuild.Origin.Origin.SetValue(null, originView1, marginsLocation_1_7);
            ordinateDimensionbuild.Origin.SetInferRelativeToGeometry(false);
            // Baseline mode places the text through the vertical inferred margin, and
            // perpendicular mode uses the horizontal one. If neither flag is set, no text location
            // is given.
            ordinateDimensionbuild.VerticalInferredMarginLocation = marginsLocation_1_7;
            ordinateDimensionbuild.Style.LineArrowStyle.LeaderOrientation = LeaderSide.Left;
        }
        if (actper)
        {
            ordinateDimensionbuild.Origin.Origin.SetValue(null, originView1, marginsLocation_1_7);
            ordinateDimensionbuild.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionbuild.HorizontalInferredMarginLocation = marginsLocation_1_7;
            ordinateDimensionbuild.Style.LineArrowStyle.LeaderOrientation = LeaderSide.Left;
        }

        // Commit must come before Destroy, since Destroy frees the builder and its settings.
        ordinateDimensionbuild.Commit();

        ordinateDimensionbuild.Destroy();
    }
}
