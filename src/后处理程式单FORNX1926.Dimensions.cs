/*
 * Builds one ordinate dimension in the work part's drawing view through an NX
 * OrdinateDimensionBuilder. It first styles the arrows, extension lines and text, taking the line
 * and text colour indices from dic under keys fetched from StringTable. It then fixes the ordinate
 * origin at point1_1 and the measured point at point1_2. The flags actbase and actper choose
 * baseline or perpendicular mode, which sets the text orientation and which inferred margin
 * location receives the placement point built from put. Commit creates the dimension, and Destroy
 * then releases the builder.
 */
using System.Collections.Generic;
using NXOpen;
using NXOpen.Annotations;
using Resources2;

public partial class 后处理程式单FORNX1926
{
	public void CreateOrdinateDimension(View view, bool zx, bool actbase, bool actper, Point3d point1_1, Point3d point1_2, double[] put, bool showzero, Dictionary<string, string> dic)
	{
		OrdinateDimension nullDimension = null;
		// Passing a null dimension makes the builder create a new ordinate dimension rather than
		// edit an existing one.
		OrdinateDimensionBuilder builder = workPart.Dimensions.CreateOrdinateDimensionBuilder(nullDimension);
		builder.Baseline.ActivateBaseline = actbase;
		builder.Baseline.ActivatePerpendicular = actper;
		builder.Origin.SetInferRelativeToGeometry(false);
		builder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
		builder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
		builder.Style.DimensionStyle.NarrowDisplayType = NarrowDisplayOption.None;

		// dic must hold both colour keys used here and below with integer text values, or the
		// lookup or int.Parse throws before anything is committed.
		NXColor lineColor = workPart.Colors.Find(int.Parse(dic[StringTable.GetString(7636)]));
		LineArrowStyleBuilder lineStyle = builder.Style.LineArrowStyle;
		lineStyle.FirstArrowheadColor = lineColor;
		lineStyle.FirstArrowLineColor = lineColor;
		lineStyle.FirstExtensionLineColor = lineColor;
		lineStyle.SecondArrowheadColor = lineColor;
		lineStyle.SecondArrowLineColor = lineColor;
		lineStyle.SecondExtensionLineColor = lineColor;
		lineStyle.FirstArrowLineWidth = LineWidth.Two;
		lineStyle.SecondArrowLineWidth = LineWidth.Two;
		lineStyle.FirstExtensionLineWidth = LineWidth.Two;
		lineStyle.SecondExtensionLineWidth = LineWidth.Two;
		lineStyle.FirstArrowheadWidth = LineWidth.Two;
		lineStyle.SecondArrowheadWidth = LineWidth.Two;

		// The font is added to the part's font table and its returned index is shared by
		// dimension, appended and tolerance text, so all three render alike.
		int fontIndex = workPart.Fonts.AddFont(StringTable.GetString(7646), FontCollection.Type.Nx);
		LetteringStyleBuilder lettering = builder.Style.LetteringStyle;
		lettering.DimensionTextFont = fontIndex;
		lettering.AppendedTextFont = fontIndex;
		lettering.ToleranceTextFont = fontIndex;
		lettering.DimensionTextLineWidth = LineWidth.Normal;
		lettering.DimensionTextSize = 3.5;
		lettering.AppendedTextSize = 3.5;
		lettering.ToleranceTextSize = 3.5;
		lettering.TwoLineToleranceTextSize = 3.5;

		NXColor textColor = workPart.Colors.Find(int.Parse(dic[StringTable.GetString(7668)]));
		lettering.AppendedTextColor = textColor;
		lettering.DimensionTextColor = textColor;
		lettering.GeneralTextColor = textColor;
		lettering.ToleranceTextColor = textColor;
		builder.Style.UnitsStyle.DisplayTrailingZeros = false;
		lettering.DimensionTextCharSpaceFactor = 0.5;
		lettering.DimensionTextAspectRatio = 0.7;
		lettering.DimLineSpaceFactor = 0.1;

		OrdinateStyleBuilder ordinateStyle = builder.Style.OrdinateStyle;
		ordinateStyle.DisplayDimensionLine = OrdinateLineArrowDisplayOption.None;
		ordinateStyle.DisplayZeroAtBaseline = showzero;
		builder.Style.DimensionStyle.AngularDimensionValuePrecision = 2;
		builder.Style.DimensionStyle.DimensionValuePrecision = 2;
		ordinateStyle.DisplayNameStyle = OrdinateOriginDisplayOption.NoText;
		if (actbase)
		{
			ordinateStyle.OrdinateTextOrientation = TextOrientation.Aligned;
		}
		// If actbase and actper are both true, this later assignment wins, so the text sits over
		// the dimension line.
		if (actper)
		{
			ordinateStyle.OrdinateTextOrientation = TextOrientation.OverDimensionLine;
		}
		// When zx is false the dogleg option keeps the value the builder's style already holds.
		if (zx)
		{
			ordinateStyle.DoglegCreationOption = OrdinateDoglegCreationOption.Yes;
		}
		ordinateStyle.PositiveDirection = OrdinatePositiveDirection.Quadrant1;

		View noView = null;
		DisplayableObject noObject = null;

		Point3d originHelp = new Point3d(0.0, 0.0, 0.0);
		Point originPoint = workPart.Points.CreatePoint(point1_1);
		originPoint.RemoveViewDependency();
		builder.OrdinateOrigin.SetValue(InferSnapType.SnapType.End, originPoint, view, point1_1, noObject, noView, originHelp);

		OrdinateMargin noMargin = null;
		// Both active margins are cleared, so the dimension is not tied to any existing margin
		// when it is placed.
		builder.ActiveHorizontalMargin = noMargin;
		builder.ActiveVerticalMargin = noMargin;

		Point3d secondHelp = new Point3d(0.0, 0.0, 0.0);
		Point secondPoint = workPart.Points.CreatePoint(point1_2);
		builder.SecondAssociativities.SetValue(InferSnapType.SnapType.End, secondPoint, view, point1_2, noObject, noView, secondHelp);

		Point3d placement = DouPoi(put);
		// With neither flag set, the placement point is computed but never assigned, so the
		// builder keeps its own text position.
		if (actbase)
		{
			builder.Origin.Origin.SetValue(noObject, noView, placement);
			builder.Origin.SetInferRelativeToGeometry(false);
			builder.VerticalInferredMarginLocation = placement;
			lineStyle.LeaderOrientation = LeaderSide.Left;
		}
		if (actper)
		{
			builder.Origin.Origin.SetValue(noObject, noView, placement);
			builder.Origin.SetInferRelativeToGeometry(false);
			builder.HorizontalInferredMarginLocation = placement;
			lineStyle.LeaderOrientation = LeaderSide.Left;
		}
		// Commit creates the dimension in the part; the builder must not be used after Destroy.
		builder.Commit();
		builder.Destroy();
	}
}
