/*
 * Builds and commits one ordinate dimension on a given drawing view through an NX
 * OrdinateDimensionBuilder, using the part held in workPart. The builder is created and then fully
 * styled: colors come from the dic entries, and it also gets line widths, a font named "Chinese",
 * text sizes and precision. It is then given its origin point, its measured point and a placement
 * location taken from put. The flags choose whether baseline or perpendicular placement is used
 * and whether a dogleg is created. Commit runs after every setting, and Destroy then releases the
 * builder.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.Drawings;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// Draws an ordinate dimension in view, measured from point1_1 to point1_2 and placed at the
    /// point made from put. showzero decides whether zero is shown at the baseline. dic supplies
    /// color numbers under the keys "尺寸" (lines and arrows) and "尺寸文本" (text), and a missing key or
    /// non-numeric value throws before Commit, so no dimension is created.
    /// </summary>
    public void CreateOrdinateDimension(View view,bool zx, bool actbase, bool actper, Point3d point1_1, Point3d point1_2,double[] put,bool showzero,Dictionary< string,string> dic)
    {
        //标注
        OrdinateDimensionBuilder ordinateDimensionBuilder1;
        ordinateDimensionBuilder1 =workPart.Dimensions.CreateOrdinateDimensionBuilder(null);
        ordinateDimensionBuilder1.Baseline.ActivateBaseline = actbase;
        ordinateDimensionBuilder1.Baseline.ActivatePerpendicular = actper;
        ordinateDimensionBuilder1.Origin.SetInferRelativeToGeometry(false);
        ordinateDimensionBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        ordinateDimensionBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        ordinateDimensionBuilder1.Style.DimensionStyle.NarrowDisplayType = NXOpen.Annotations.NarrowDisplayOption.None;
        // Each color is looked up again from the same dic entry, so all six line and arrow parts
        // share one color number.
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstArrowheadColor = workPart.Colors.Find(int.Parse(dic["尺寸"]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstArrowLineColor = workPart.Colors.Find(int.Parse(dic["尺寸"]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstExtensionLineColor = workPart.Colors.Find(int.Parse(dic["尺寸"]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondArrowheadColor = workPart.Colors.Find(int.Parse(dic["尺寸"]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondArrowLineColor = workPart.Colors.Find(int.Parse(dic["尺寸"]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondExtensionLineColor = workPart.Colors.Find(int.Parse(dic["尺寸"]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstArrowLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondArrowLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstExtensionLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondExtensionLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstArrowheadWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondArrowheadWidth = NXOpen.Annotations.LineWidth.Two;
        int fonts1;
        // AddFont returns the index of the font in the part's font table, and that index, not the
        // name, is what the lettering style fields take.
        fonts1 = workPart.Fonts.AddFont("Chinese", NXOpen.FontCollection.Type.Nx);
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextFont = fonts1;
        ordinateDimensionBuilder1.Style.LetteringStyle.AppendedTextFont = fonts1;
        ordinateDimensionBuilder1.Style.LetteringStyle.ToleranceTextFont = fonts1;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextLineWidth = NXOpen.Annotations.LineWidth.Normal;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextSize = 3.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.AppendedTextSize = 3.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.ToleranceTextSize = 3.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.TwoLineToleranceTextSize = 3.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.AppendedTextColor = workPart.Colors.Find(int.Parse(dic["尺寸文本"]));
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextColor = workPart.Colors.Find(int.Parse(dic["尺寸文本"]));
        ordinateDimensionBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["尺寸文本"]));
        ordinateDimensionBuilder1.Style.LetteringStyle.ToleranceTextColor = workPart.Colors.Find(int.Parse(dic["尺寸文本"]));
        // With precision 2 and trailing zeros hidden, a value of 12.50 is shown as 12.5 and 12.00
        // as 12.
        ordinateDimensionBuilder1.Style.UnitsStyle.DisplayTrailingZeros = false;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextCharSpaceFactor = 0.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextAspectRatio = 0.7;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimLineSpaceFactor = 0.1;
        ordinateDimensionBuilder1.Style.OrdinateStyle.DisplayDimensionLine = NXOpen.Annotations.OrdinateLineArrowDisplayOption.None;
        ordinateDimensionBuilder1.Style.OrdinateStyle.DisplayZeroAtBaseline = showzero;
        ordinateDimensionBuilder1.Style.DimensionStyle.AngularDimensionValuePrecision = 2;
        ordinateDimensionBuilder1.Style.DimensionStyle.DimensionValuePrecision = 2;
        ordinateDimensionBuilder1.Style.OrdinateStyle.DisplayNameStyle = NXOpen.Annotations.OrdinateOriginDisplayOption.NameOrSymbol;
        // If both actbase and actper are true, the later assignment wins and the text is placed
        // over the dimension line.
        if (actbase)
        {
            ordinateDimensionBuilder1.Style.OrdinateStyle.OrdinateTextOrientation = TextOrientation.Aligned;
        }
        if (actper)
        {
            ordinateDimensionBuilder1.Style.OrdinateStyle.OrdinateTextOrientation = TextOrientation.OverDimensionLine;
        }
        // When zx is false the dogleg option is left at the builder's default.
        if (zx)
        {
            ordinateDimensionBuilder1.Style.OrdinateStyle.DoglegCreationOption = OrdinateDoglegCreationOption.Yes;
        }
        ordinateDimensionBuilder1.Style.OrdinateStyle.PositiveDirection = OrdinatePositiveDirection.Right;
        DraftingDrawingSheet nullDraftingDrawingSheet = null;
        nullDraftingDrawingSheet = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
        View currentView1 = view;
        View currentView2 = null;
        Point3d mousePoint1 = new Point3d(0.0, 0.0, 0.0);
        Point viewdependent1;
        viewdependent1 = workPart.Points.CreatePoint(point1_1);
        // Only the origin point has its view dependency removed; the measured point created below
        // keeps it.
        viewdependent1.RemoveViewDependency();
        // The origin is bound to the point object in the given view; the zero mouse point and null
        // second view leave the position to the point itself.
        ordinateDimensionBuilder1.OrdinateOrigin.SetValue(InferSnapType.SnapType.Inferred, viewdependent1, currentView1, point1_1, null, currentView2, mousePoint1);
        ordinateDimensionBuilder1.ActiveHorizontalMargin = null;
        ordinateDimensionBuilder1.ActiveVerticalMargin = null;
        Point3d mousePoint2 = new Point3d(0.0, 0.0, 0.0);
        Point viewdependent2;
        viewdependent2 = workPart.Points.CreatePoint(point1_2);
        ordinateDimensionBuilder1.SecondAssociativities.SetValue(InferSnapType.SnapType.Inferred, viewdependent2, currentView1, point1_2, null, currentView2, mousePoint2);
        // p1 is where the dimension is placed, and it is used only by the two branches below, so
        // with both flags false no origin or margin location is set from put.
        Point3d p1 = DouPoi(put);
        if (actbase)
        {
            ordinateDimensionBuilder1.Origin.Origin.SetValue(null, currentView2, p1);
            ordinateDimensionBuilder1.Origin.SetInferRelativeToGeometry(false);
            // In baseline mode the vertical margin location is set, while perpendicular mode below
            // sets the horizontal margin location from the same point; with both flags true, both
            // are set.
            ordinateDimensionBuilder1.VerticalInferredMarginLocation = p1;
            ordinateDimensionBuilder1.Style.LineArrowStyle.LeaderOrientation = NXOpen.Annotations.LeaderSide.Default;
        }
        if (actper)
        {
            ordinateDimensionBuilder1.Origin.Origin.SetValue(null, currentView2, p1);
            ordinateDimensionBuilder1.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionBuilder1.HorizontalInferredMarginLocation = p1;
            ordinateDimensionBuilder1.Style.LineArrowStyle.LeaderOrientation = NXOpen.Annotations.LeaderSide.Default;
        }
        // Commit creates the dimension from all the settings above, so it must come after them;
        // Destroy then releases the builder.
        ordinateDimensionBuilder1.Commit();
        ordinateDimensionBuilder1.Destroy();
    }
}
