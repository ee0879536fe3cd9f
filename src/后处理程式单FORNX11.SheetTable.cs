/*
 * Builds the pieces of a tabular sheet on the current drawing: line geometry for row borders and
 * column dividers, centered text notes for header rows and per-operation rows, plus helpers that
 * set a drafting view's bounds and create an ordinate dimension. Column layout comes from the
 * shared segments collection, where each entry's value is a column width. The second MakeR,
 * Textbiaoti, Textbiaotinext and Textgroup all walk segments in the same order, adding width *
 * scan to x from stax. This keeps text centered between the dividers that MakeR returns. The MakeR
 * overloads only return Linepoint lists and draw nothing. The text methods read font settings from
 * dic and pass each note to AddNote.
 */
using NXOpen;
using NXOpen.Annotations;
using NXOpen.Drawings;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Returns one fixed-layout row that ignores segments and scan. First comes a horizontal line
    /// at y = r2 from x 1.5 to 208.6, then the left and right edges, then 11 inner dividers from
    /// left to right. All 13 vertical lines run from r1 to r2 at hard-coded x positions.
    /// </summary>
    public List<Linepoint> MakeR(double r1, double r2)
    {
        List<Linepoint> list = new List<Linepoint>();
        Linepoint item = default(Linepoint);
        item.starpoint = new NXOpen.Point3d(1.5, r2, 0.0);
        item.endpoint = new NXOpen.Point3d(208.6, r2, 0.0);
        list.Add(item);
        Linepoint item2 = default(Linepoint);
        item2.starpoint = new NXOpen.Point3d(1.5, r1, 0.0);
        item2.endpoint = new NXOpen.Point3d(1.5, r2, 0.0);
        list.Add(item2);
        Linepoint item3 = default(Linepoint);
        item3.starpoint = new NXOpen.Point3d(208.6, r1, 0.0);
        item3.endpoint = new NXOpen.Point3d(208.6, r2, 0.0);
        list.Add(item3);
        Linepoint item4 = default(Linepoint);
        item4.starpoint = new NXOpen.Point3d(42.4, r1, 0.0);
        item4.endpoint = new NXOpen.Point3d(42.4, r2, 0.0);
        list.Add(item4);
        Linepoint item5 = default(Linepoint);
        item5.starpoint = new NXOpen.Point3d(63.4, r1, 0.0);
        item5.endpoint = new NXOpen.Point3d(63.4, r2, 0.0);
        list.Add(item5);
        Linepoint item6 = default(Linepoint);
        item6.starpoint = new NXOpen.Point3d(71.4, r1, 0.0);
        item6.endpoint = new NXOpen.Point3d(71.4, r2, 0.0);
        list.Add(item6);
        Linepoint item7 = default(Linepoint);
        item7.starpoint = new NXOpen.Point3d(84.3, r1, 0.0);
        item7.endpoint = new NXOpen.Point3d(84.3, r2, 0.0);
        list.Add(item7);
        Linepoint item8 = default(Linepoint);
        item8.starpoint = new NXOpen.Point3d(104.8, r1, 0.0);
        item8.endpoint = new NXOpen.Point3d(104.8, r2, 0.0);
        list.Add(item8);
        Linepoint item9 = default(Linepoint);
        item9.starpoint = new NXOpen.Point3d(115.5, r1, 0.0);
        item9.endpoint = new NXOpen.Point3d(115.5, r2, 0.0);
        list.Add(item9);
        Linepoint item10 = default(Linepoint);
        item10.starpoint = new NXOpen.Point3d(126.2, r1, 0.0);
        item10.endpoint = new NXOpen.Point3d(126.2, r2, 0.0);
        list.Add(item10);
        Linepoint item11 = default(Linepoint);
        item11.starpoint = new NXOpen.Point3d(140.0, r1, 0.0);
        item11.endpoint = new NXOpen.Point3d(140.0, r2, 0.0);
        list.Add(item11);
        Linepoint item12 = default(Linepoint);
        item12.starpoint = new NXOpen.Point3d(152.3, r1, 0.0);
        item12.endpoint = new NXOpen.Point3d(152.3, r2, 0.0);
        list.Add(item12);
        Linepoint item14 = default(Linepoint);
        item14.starpoint = new NXOpen.Point3d(181.0, r1, 0.0);
        item14.endpoint = new NXOpen.Point3d(181.0, r2, 0.0);
        list.Add(item14);
        Linepoint item15 = default(Linepoint);
        item15.starpoint = new NXOpen.Point3d(193.0, r1, 0.0);
        item15.endpoint = new NXOpen.Point3d(193.0, r2, 0.0);
        list.Add(item15);
        return list;
    }

    /// <summary>
    /// Returns a row whose dividers are derived from segments: a top line at y2 from stax to endx,
    /// optional outer edges, then one vertical line from y1 to y2 after each column. The order
    /// matches what Textgroup and the header methods use to place text.
    /// </summary>
    public List<Linepoint> MakeR(double stax, double endx, double y1, double y2, double scan, bool close)
    {
        // Widths follow the enumeration order of segments, so the dividers line up with the text
        // columns only while the text methods iterate the same collection.
        List<double> widths = segments.Values.ToList();
        List<Linepoint> lines = new List<Linepoint>();
        Linepoint linepoint = default(Linepoint);
        linepoint.starpoint = new NXOpen.Point3d(stax, y2, 0.0);
        linepoint.endpoint = new NXOpen.Point3d(endx, y2, 0.0);
        Linepoint item = linepoint;
        lines.Add(item);
        // With close false, the list holds only the top line and the inner dividers, with no left
        // or right border.
        if (close)
        {
            linepoint = default(Linepoint);
            linepoint.starpoint = new NXOpen.Point3d(stax, y1, 0.0);
            linepoint.endpoint = new NXOpen.Point3d(stax, y2, 0.0);
            Linepoint item2 = linepoint;
            lines.Add(item2);
            linepoint = default(Linepoint);
            linepoint.starpoint = new NXOpen.Point3d(endx, y1, 0.0);
            linepoint.endpoint = new NXOpen.Point3d(endx, y2, 0.0);
            Linepoint item3 = linepoint;
            lines.Add(item3);
        }
        // Divider positions are running sums from stax. For example, stax 10, widths 20 and 30 and
        // scan 0.5 put dividers at 20 and 35. The last divider always sits at stax plus total
        // width * scan, whether or not that equals endx.
        double x = stax;
        for (int i = 0; i < widths.Count; i++)
        {
            x += widths[i] * scan;
            linepoint = default(Linepoint);
            linepoint.starpoint = new NXOpen.Point3d(x, y1, 0.0);
            linepoint.endpoint = new NXOpen.Point3d(x, y2, 0.0);
            Linepoint item4 = linepoint;
            lines.Add(item4);
        }
        return lines;
    }

    /// <summary>
    /// Writes one data row for an operation group at height reow. Each segments key selects which
    /// group field is shown, and x advances by that column's scaled width so that notes land in the
    /// columns drawn by the second MakeR.
    /// </summary>
    public void Textgroup(OperationGroup group, double stax, double endx, double reow, double zmax, double scan, Dictionary<string, string> dic, double addz, bool after)
    {
        // A missing key in dic throws, as does a value that int.Parse or double.Parse cannot read.
        // Text height is multiplied by scan, so text shrinks or grows with the column widths.
        double textHeight = double.Parse(dic["字m高"]) * scan;
        double x = stax;
        string textFont = dic["字m"];
        string textStyle = dic["体"];
        int textWidth = int.Parse(dic["字m*"]);
        // x moves only inside the matched branches below, so a column added to segments needs its
        // own branch here to keep the later columns aligned.
        foreach (KeyValuePair<string, double> item in segments)
        {
            double scale = 0.6;
            // This column has three placements, each passing a different alignment code to
            // AddNote. Every case still advances x by exactly width * scan. For width 40 and scan
            // 0.5, the note goes at left + 2 when there is no tool, at left + 10 when after is
            // true, and otherwise at left + 19.
            if (item.Key == "名宸")
            {
                int alignment;
                NXOpen.Point3d point;
                if (group.tool == null)
                {
                    alignment = 3;
                    x += 2.0;
                    point = new NXOpen.Point3d(x, reow, 0.0);
                    x += item.Value * scan - 2.0;
                }
                else if (after)
                {
                    alignment = 4;
                    x += item.Value * scan / 2.0;
                    point = new NXOpen.Point3d(x, reow, 0.0);
                    x += item.Value * scan / 2.0;
                }
                else
                {
                    alignment = 5;
                    x += item.Value * scan - 1.0;
                    point = new NXOpen.Point3d(x, reow, 0.0);
                    x += 1.0;
                }
                // A group without a group object gets an empty string rather than a null name.
                AddNote((group.group == null) ? "" : group.group.Name, point, textHeight, 0.7, textFont, textStyle, textWidth, alignment);
                continue;
            }
            if (item.Key == "刀具名")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                // With no tool assigned, the text is null.
                string toolText = ((group.tool == null) ? null : group.tool.Name);
                AddNote(toolText, point, textHeight, 0.5, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "刀具号")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                // The tool null check also decides whether toolnumber is shown, even though the
                // number itself is read from the group.
                string toolText = ((group.tool == null) ? null : group.toolnumber.ToString());
                AddNote(toolText, point, textHeight, scale, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "切削法")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                // The value read from bookmarksPath chooses which group field is shown: methodname
                // on a match, otherwise cujin. The value is looked up again for every group row.
                GetSetValue(bookmarksPath, "法", out var _, out var value);
                string methodText;
                if (value == "法")
                {
                    methodText = group.methodname;
                }
                else
                {
                    methodText = group.cujin;
                }

                AddNote(methodText, point, textHeight, 0.8, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "主F削主")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                // Each speed is written as "%" plus at least four zero-padded digits. PlungeSpeed
                // 120 with FeedSpeed 1500 gives "%0120;%1500". A missing feed gives "%0120;", and
                // a missing PlungeSpeed leaves the whole cell null.
                string valueText = ((!group.PlungeSpeed.HasValue) ? null : (string.Format("%{0:0000}", group.PlungeSpeed) + ";" + ((!group.FeedSpeed.HasValue) ? null : string.Format("%{0:0000}", group.FeedSpeed))));
                AddNote(valueText, point, textHeight, 0.5, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "转速")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                string speedText = ((group.tool == null) ? null : group.speed.ToString("自0"));
                if (speedText == "0")
                {
                    speedText = "";
                }

                AddNote(speedText, point, textHeight, scale, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "进给")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                string feedText = ((group.tool == null) ? null : group.feed.ToString("自0"));
                if (feedText == "0")
                {
                    feedText = "";
                }

                AddNote(feedText, point, textHeight, scale, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "最深")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                // Null minz leaves the cell null.
                string valueText = (group.minz.HasValue ? group.minz.GetValueOrDefault().ToString("自0.0") : null);
                AddNote(valueText, point, textHeight, scale, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "最浅")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                // Shows zmax minus minz plus addz. For example, zmax 50, minz -10 and addz 2 give
                // 62. The HasValue check makes GetValueOrDefault safe to read here.
                string valueText = (group.minz.HasValue ? (zmax - group.minz + addz).GetValueOrDefault().ToString("自0") : null);
                AddNote(valueText, point, textHeight, scale, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "操作")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                string opernote = group.opernote;
                AddNote(opernote, point, textHeight, scale, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "名称")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                // The time column is filled only when a tool is assigned.
                string opernote = ((group.tool == null) ? null : group.time.ToString("自0.0"));
                AddNote(opernote, point, textHeight, scale, textFont, textStyle, textWidth);
                x += item.Value * scan / 2.0;
                continue;
            }
            if (item.Key == "补偿")
            {
                x += item.Value * scan / 2.0;
                NXOpen.Point3d point = new NXOpen.Point3d(x, reow, 0.0);
                // When cutcom is false, no note is written, yet x still advances so that the
                // following columns stay aligned.
                if (group.cutcom)
                {
                    string opernote = "D" + group.cutcomnum;
                    AddNote(opernote, point, textHeight, 0.7, textFont, textStyle, textWidth);
                }

                x += item.Value * scan / 2.0;
                continue;
            }
        }
    }

    /// <summary>
    /// Writes the header row: each segments key becomes the label centered in its own column at
    /// height ypoi, with scale fixed at 1.0. endx plays no part in the positions.
    /// </summary>
    public void Textbiaoti(double stax, double endx, double ypoi, double scan, Dictionary<string, string> dic)
    {
        string textFont = dic["字m"];
        string textStyle = dic["体"];
        int textWidth = int.Parse(dic["字m*"]);
        double textHeight = double.Parse(dic["字m高"]) * scan;
        double x = stax;
        foreach (KeyValuePair<string, double> item in segments)
        {
            double scale = 1.0;
            x += item.Value * scan / 2.0;
            NXOpen.Point3d point = new NXOpen.Point3d(x, ypoi, 0.0);
            AddNote(item.Key, point, textHeight, scale, textFont, textStyle, textWidth);
            x += item.Value * scan / 2.0;
        }
    }

    /// <summary>
    /// Same layout as Textbiaoti, except that the first column shows the fixed label "名" instead of
    /// its key. index counts columns only to single out the first one.
    /// </summary>
    public void Textbiaotinext(double stax, double endx, double ypoi, double scan, Dictionary<string, string> dic)
    {
        string textFont = dic["字m"];
        string textStyle = dic["体"];
        int textWidth = int.Parse(dic["字m*"]);
        double textHeight = double.Parse(dic["字m高"]) * scan;
        double x = stax;
        int index = 0;
        foreach (KeyValuePair<string, double> item in segments)
        {
            double scale = 1.0;
            x += item.Value * scan / 2.0;
            NXOpen.Point3d point = new NXOpen.Point3d(x, ypoi, 0.0);
            if (index == 0)
            {
                AddNote("名", point, textHeight, scale, textFont, textStyle, textWidth);
            }
            else
            {
                AddNote(item.Key, point, textHeight, scale, textFont, textStyle, textWidth);
            }

            x += item.Value * scan / 2.0;
            index++;
        }
    }

    /// <summary>
    /// Looks up a drafting view by its index in the current sheet's drafting views and passes the
    /// bounds array unchanged to the UF call. An index outside that list throws.
    /// </summary>
    public void SetBord(int view, double[] viewbords01)
    {
        DrawingSheet currentDrawingSheet = workPart.DrawingSheets.CurrentDrawingSheet;
        View draftingView = currentDrawingSheet.GetDraftingViews()[view];
        ufSession.Draw.DefineViewManualRect(draftingView.Tag, viewbords01);
    }

    /// <summary>
    /// Same as the index overload, but for a view the caller already holds.
    /// </summary>
    public void SetBord(View view, double[] viewbords01)
    {
        ufSession.Draw.DefineViewManualRect(view.Tag, viewbords01);
    }

    /// <summary>
    /// Builds and commits an ordinate dimension in the drafting view at index view, measuring from
    /// point1_1 as origin to point1_2. Colors are taken from dic, and text is placed at put.
    /// actbase and actper choose the margin direction, and zx turns on doglegs.
    /// </summary>
    public void CreateOrdinateDimension(int view, bool zx, bool actbase, bool actper, NXOpen.Point3d point1_1, NXOpen.Point3d point1_2, double[] put, bool showzero, Dictionary<string, string> dic)
    {
        OrdinateDimension ordinateDimension = null;
        OrdinateDimensionBuilder ordinateDimensionBuilder = workPart.Dimensions.CreateOrdinateDimensionBuilder(ordinateDimension);
        ordinateDimensionBuilder.Baseline.ActivateBaseline = actbase;
        ordinateDimensionBuilder.Baseline.ActivatePerpendicular = actper;
        ordinateDimensionBuilder.Origin.SetInferRelativeToGeometry(false);
        ordinateDimensionBuilder.Origin.Anchor = OriginBuilder.AlignmentPosition.MidCenter;
        ordinateDimensionBuilder.Origin.Plane.PlaneMethod = PlaneBuilder.PlaneMethodType.XyPlane;
        ordinateDimensionBuilder.Style.DimensionStyle.NarrowDisplayType = NarrowDisplayOption.None;
        // Every color property parses the same dic entry again. A missing or non-integer value
        // throws before anything is committed.
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstArrowheadColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstArrowLineColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstExtensionLineColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondArrowheadColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondArrowLineColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondExtensionLineColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstArrowLineWidth = LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondArrowLineWidth = LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstExtensionLineWidth = LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondExtensionLineWidth = LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstArrowheadWidth = LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondArrowheadWidth = LineWidth.Two;
        // The font is registered with the part, and its returned index is shared by the dimension,
        // appended and tolerance text.
        int fontIndex = workPart.Fonts.AddFont("宋U4F53", FontCollection.Type.Nx);
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextFont = fontIndex;
        ordinateDimensionBuilder.Style.LetteringStyle.AppendedTextFont = fontIndex;
        ordinateDimensionBuilder.Style.LetteringStyle.ToleranceTextFont = fontIndex;
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextLineWidth = LineWidth.Normal;
        ordinateDimensionBuilder.Style.UnitsStyle.DisplayTrailingZeros = false;
        ordinateDimensionBuilder.Style.LetteringStyle.AppendedTextColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LetteringStyle.ToleranceTextColor = workPart.Colors.Find(int.Parse(dic["色"]));
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextCharSpaceFactor = 0.5;
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextAspectRatio = 0.7;
        ordinateDimensionBuilder.Style.LetteringStyle.DimLineSpaceFactor = 0.1;
        ordinateDimensionBuilder.Style.OrdinateStyle.DisplayDimensionLine = OrdinateLineArrowDisplayOption.None;
        ordinateDimensionBuilder.Style.DimensionStyle.AngularDimensionValuePrecision = 2;
        ordinateDimensionBuilder.Style.DimensionStyle.DimensionValuePrecision = 2;
        ordinateDimensionBuilder.Style.OrdinateStyle.DisplayNameStyle = OrdinateOriginDisplayOption.NameLabelValue;
        // If both actbase and actper are true, actper's orientation wins because it is assigned
        // last.
        if (actbase)
        {
            ordinateDimensionBuilder.Style.OrdinateStyle.OrdinateTextOrientation = TextOrientation.Aligned;
        }

        if (actper)
        {
            ordinateDimensionBuilder.Style.OrdinateStyle.OrdinateTextOrientation = TextOrientation.OverDimensionLine;
        }

        if (zx)
        {
            ordinateDimensionBuilder.Style.OrdinateStyle.DoglegCreationOption = OrdinateDoglegCreationOption.Yes;
        }

        ordinateDimensionBuilder.Style.OrdinateStyle.PositiveDirection = OrdinatePositiveDirection.Up;
        DrawingSheet currentDrawingSheet = workPart.DrawingSheets.CurrentDrawingSheet;
        View draftingView = currentDrawingSheet.GetDraftingViews()[view];
        View baseView = null;
        NXOpen.Point3d originSnapPoint = new NXOpen.Point3d(0.0, 0.0, 0.0);
        // The origin point is made view-independent before it is used as the ordinate origin. The
        // second point created below is not.
        NXOpen.Point point = workPart.Points.CreatePoint(point1_1);
        point.RemoveViewDependency();
        ordinateDimensionBuilder.OrdinateOrigin.SetValue(InferSnapType.SnapType.Start, point, draftingView, point1_1, null, baseView, originSnapPoint);
        OrdinateMargin ordinateMargin = null;
        // Passing a null margin for both directions leaves placement to the inferred margin
        // locations set further down.
        ordinateDimensionBuilder.ActiveHorizontalMargin = ordinateMargin;
        ordinateDimensionBuilder.ActiveVerticalMargin = ordinateMargin;
        NXOpen.Point3d secondSnapPoint = new NXOpen.Point3d(0.0, 0.0, 0.0);
        NXOpen.Point point2 = workPart.Points.CreatePoint(point1_2);
        ordinateDimensionBuilder.SecondAssociativities.SetValue(InferSnapType.SnapType.Start, point2, draftingView, point1_2, null, baseView, secondSnapPoint);
        NXOpen.Point3d textPoint = DoublesToPoint(put);
        // The text position and margin location are set only when actbase or actper is true. With
        // both false, the text origin stays at the builder's inferred default. With both true,
        // both margin locations receive the same point.
        if (actbase)
        {
            ordinateDimensionBuilder.Origin.Origin.SetValue(null, baseView, textPoint);
            ordinateDimensionBuilder.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionBuilder.VerticalInferredMarginLocation = textPoint;
            ordinateDimensionBuilder.Style.LineArrowStyle.LeaderOrientation = LeaderSide.Left;
        }

        if (actper)
        {
            ordinateDimensionBuilder.Origin.Origin.SetValue(null, baseView, textPoint);
            ordinateDimensionBuilder.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionBuilder.HorizontalInferredMarginLocation = textPoint;
            ordinateDimensionBuilder.Style.LineArrowStyle.LeaderOrientation = LeaderSide.Left;
        }

        // The builder is destroyed after Commit to release it. The committed dimension object is
        // not used afterwards.
        NXObject nXObject = ordinateDimensionBuilder.Commit();
        ordinateDimensionBuilder.Destroy();
    }
}
