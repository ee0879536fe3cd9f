public partial class 后处理程式单FORNX1980 {

    /// <summary>
    /// 创建坐标尺寸标注
    /// </summary>
    /// <param name="view">NXOpen.View 为当前视图</param>
    /// <param name="zx">bool 转线为true</param>
    /// <param name="actbase">bool actbase为基准标注</param>
    /// <param name="actper">bool actper为垂直标注</param>
    /// <param name="point1_1">NXOpen.Point3d 点1</param>
    /// <param name="point1_2">NXOpen.Point3d 点2</param>
    /// <param name="put">double[3]为标注放置位置</param>
    /// <param name="showzero">bool 是否显示零坐标</param>
    /// <param name="dic">字典传入标注数据与精度</param>
    public void CreateOrdinateDimension(NXOpen.View view, bool zx, bool actbase, bool actper, NXOpen.Point3d point1_1, NXOpen.Point3d point1_2, double[] put, bool showzero, System.Collections.Generic.Dictionary<string, string> dic) {

        NXOpen.Annotations.OrdinateDimension ordinateDimension1 = null;
        NXOpen.Annotations.OrdinateDimensionBuilder ordinateDimensionBuilder1;
        ordinateDimensionBuilder1 = workPart.Dimensions.CreateOrdinateDimensionBuilder(ordinateDimension1);

        ordinateDimensionBuilder1.Baseline.ActivateBaseline = actbase;

        ordinateDimensionBuilder1.Baseline.ActivatePerpendicular = actper;

        ordinateDimensionBuilder1.Origin.SetInferRelativeToGeometry(false);

        ordinateDimensionBuilder1.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;

        ordinateDimensionBuilder1.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;

        ordinateDimensionBuilder1.Style.DimensionStyle.NarrowDisplayType = NXOpen.Annotations.NarrowDisplayOption.None;

        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstArrowheadColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7636)]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstArrowLineColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7636)]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstExtensionLineColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7636)]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondArrowheadColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7636)]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondArrowLineColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7636)]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondExtensionLineColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7636)]));
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstArrowLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondArrowLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstExtensionLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondExtensionLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.FirstArrowheadWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder1.Style.LineArrowStyle.SecondArrowheadWidth = NXOpen.Annotations.LineWidth.Two;
        int nxFont1;
        // 字体
        nxFont1 = workPart.Fonts.AddFont(Resources2.StringTable.cCl7oumwfb(7646), NXOpen.FontCollection.Type.Nx);
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextFont = nxFont1;
        ordinateDimensionBuilder1.Style.LetteringStyle.AppendedTextFont = nxFont1;
        ordinateDimensionBuilder1.Style.LetteringStyle.ToleranceTextFont = nxFont1;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextLineWidth = NXOpen.Annotations.LineWidth.Normal;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextSize = 3.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.AppendedTextSize = 3.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.ToleranceTextSize = 3.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.TwoLineToleranceTextSize = 3.5;

        ordinateDimensionBuilder1.Style.LetteringStyle.AppendedTextColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7668)]));
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7668)]));
        ordinateDimensionBuilder1.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7668)]));
        ordinateDimensionBuilder1.Style.LetteringStyle.ToleranceTextColor = workPart.Colors.Find(int.Parse(dic[Resources2.StringTable.cCl7oumwfb(7668)]));
        ordinateDimensionBuilder1.Style.UnitsStyle.DisplayTrailingZeros = false;

        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextCharSpaceFactor = 0.5;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimensionTextAspectRatio = 0.7;
        ordinateDimensionBuilder1.Style.LetteringStyle.DimLineSpaceFactor = 0.1;
        ordinateDimensionBuilder1.Style.OrdinateStyle.DisplayDimensionLine = NXOpen.Annotations.OrdinateLineArrowDisplayOption.None;
        ordinateDimensionBuilder1.Style.OrdinateStyle.DisplayZeroAtBaseline = showzero;

        ordinateDimensionBuilder1.Style.DimensionStyle.AngularDimensionValuePrecision = 2;
        ordinateDimensionBuilder1.Style.DimensionStyle.DimensionValuePrecision = 2;

        ordinateDimensionBuilder1.Style.OrdinateStyle.DisplayNameStyle = NXOpen.Annotations.OrdinateOriginDisplayOption.DistanceOnly;
        if (actbase) {
            ordinateDimensionBuilder1.Style.OrdinateStyle.OrdinateTextOrientation = NXOpen.Annotations.TextOrientation.Aligned;
        }
        if (actper) {
            ordinateDimensionBuilder1.Style.OrdinateStyle.OrdinateTextOrientation = NXOpen.Annotations.TextOrientation.Over;
        }
        if (zx) {
            ordinateDimensionBuilder1.Style.OrdinateStyle.DoglegCreationOption = NXOpen.Annotations.OrdinateDoglegCreationOption.Yes;
        }
        ordinateDimensionBuilder1.Style.OrdinateStyle.PositiveDirection = NXOpen.Annotations.OrdinatePositiveDirection.Quadrant2;
        NXOpen.Drawings.DraftingDrawingSheet draftingDrawingSheet1 = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
        NXOpen.View bottom1 = view; //视图
        NXOpen.View left1 = null; //存在引用为左视图无左视图
        NXOpen.Point3d ordinateOrigin1 = new NXOpen.Point3d(0, 0, 0); //坐标系定位标注

        NXOpen.Point pt1 = workPart.Points.CreatePoint(point1_1);
        pt1.RemoveViewDependency();
        ordinateDimensionBuilder1.OrdinateOrigin.SetValue(NXOpen.InferSnapType.SnapType.SpatialPoint, pt1, bottom1, point1_1, null, left1, ordinateOrigin1);

        NXOpen.Annotations.OrdinateMargin ordinateDimensionBuilder3 = null;
        ordinateDimensionBuilder1.ActiveHorizontalMargin = ordinateDimensionBuilder3;
        ordinateDimensionBuilder1.ActiveVerticalMargin = ordinateDimensionBuilder3;
        NXOpen.Point3d secondposition1 = new NXOpen.Point3d(0, 0, 0); ;

        NXOpen.Point pt2 = workPart.Points.CreatePoint(point1_2);
        ordinateDimensionBuilder1.SecondAssociativities.SetValue(NXOpen.InferSnapType.SnapType.SpatialPoint, pt2, bottom1, point1_2, null, left1, secondposition1);

        NXOpen.Point3d pos = ArrayToPoint3d(put); //标注放置位置
        if (actbase) {
            ordinateDimensionBuilder1.Origin.Origin.SetValue(null, left1, pos);
            ordinateDimensionBuilder1.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionBuilder1.VerticalInferredMarginLocation = pos;
            ordinateDimensionBuilder1.Style.LineArrowStyle.LeaderOrientation = NXOpen.Annotations.LeaderSide.Left;
        }
        if (actper) {
            ordinateDimensionBuilder1.Origin.Origin.SetValue(null, left1, pos);
            ordinateDimensionBuilder1.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionBuilder1.HorizontalInferredMarginLocation = pos;
            ordinateDimensionBuilder1.Style.LineArrowStyle.LeaderOrientation = NXOpen.Annotations.LeaderSide.Left;
        }

        ordinateDimensionBuilder1.Commit();
        ordinateDimensionBuilder1.Destroy();
    }

}
