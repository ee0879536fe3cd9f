/*
 * Draws a machining operation sheet onto the current NX drawing. It returns grid segments as
 * Linepoint lists, places text cells as notes, sets view boundaries and builds ordinate
 * dimensions. The second MakeR and the three text methods walk ColumnWidths in its enumeration
 * order. Each keeps a running x that starts at stax and adds width times scan per column, so with
 * the same stax and scan a centred header text falls midway between two column lines. The first
 * MakeR ignores ColumnWidths and uses fixed x positions from 1.5 to 208.6. The text methods read
 * colour, font, note option and text size from dic, with the size multiplied by scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;
using NXOpen;
using NXOpen.UF;

public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// Returns 15 segments for one row of a fixed layout: one horizontal at y = r2 spanning x 1.5
    /// to 208.6, then 14 verticals from r1 to r2, two at the outer edges and twelve at inner column
    /// positions. No horizontal is produced at y = r1, so stacked calls where each r1 equals the
    /// previous r2 share that line.
    /// </summary>
    public List<后处理程式单FORNX12.Linepoint> MakeR(double r1, double r2)
    {
        List<后处理程式单FORNX12.Linepoint> list = new List<后处理程式单FORNX12.Linepoint>();
        后处理程式单FORNX12.Linepoint item = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(1.5, r2, 0.0),
            endpoint = new Point3d(208.6, r2, 0.0)
        };
        list.Add(item);
        // The two outer verticals come first, then the inner column lines in ascending x.
        后处理程式单FORNX12.Linepoint linepoint = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(1.5, r1, 0.0),
            endpoint = new Point3d(1.5, r2, 0.0)
        };
        list.Add(linepoint);
        后处理程式单FORNX12.Linepoint item2 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(208.6, r1, 0.0),
            endpoint = new Point3d(208.6, r2, 0.0)
        };
        list.Add(item2);
        后处理程式单FORNX12.Linepoint item3 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(42.4, r1, 0.0),
            endpoint = new Point3d(42.4, r2, 0.0)
        };
        list.Add(item3);
        后处理程式单FORNX12.Linepoint item4 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(63.4, r1, 0.0),
            endpoint = new Point3d(63.4, r2, 0.0)
        };
        list.Add(item4);
        后处理程式单FORNX12.Linepoint item5 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(71.4, r1, 0.0),
            endpoint = new Point3d(71.4, r2, 0.0)
        };
        list.Add(item5);
        后处理程式单FORNX12.Linepoint item6 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(84.3, r1, 0.0),
            endpoint = new Point3d(84.3, r2, 0.0)
        };
        list.Add(item6);
        后处理程式单FORNX12.Linepoint item7 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(104.8, r1, 0.0),
            endpoint = new Point3d(104.8, r2, 0.0)
        };
        list.Add(item7);
        后处理程式单FORNX12.Linepoint item8 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(115.5, r1, 0.0),
            endpoint = new Point3d(115.5, r2, 0.0)
        };
        list.Add(item8);
        后处理程式单FORNX12.Linepoint item9 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(126.2, r1, 0.0),
            endpoint = new Point3d(126.2, r2, 0.0)
        };
        list.Add(item9);
        后处理程式单FORNX12.Linepoint item10 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(140.0, r1, 0.0),
            endpoint = new Point3d(140.0, r2, 0.0)
        };
        list.Add(item10);
        后处理程式单FORNX12.Linepoint item11 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(152.3, r1, 0.0),
            endpoint = new Point3d(152.3, r2, 0.0)
        };
        list.Add(item11);
        后处理程式单FORNX12.Linepoint item12 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(167.3, r1, 0.0),
            endpoint = new Point3d(167.3, r2, 0.0)
        };
        list.Add(item12);
        后处理程式单FORNX12.Linepoint item13 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(181.0, r1, 0.0),
            endpoint = new Point3d(181.0, r2, 0.0)
        };
        list.Add(item13);
        后处理程式单FORNX12.Linepoint item14 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(193.0, r1, 0.0),
            endpoint = new Point3d(193.0, r2, 0.0)
        };
        list.Add(item14);
        return list;
    }

    /// <summary>
    /// Builds one row's grid from ColumnWidths: a horizontal at y2 from stax to endx, optional
    /// outer verticals, then one vertical at each column's right edge. The column lines depend only
    /// on the width sum. The last one lands on endx only when stax plus total width times scan
    /// equals endx.
    /// </summary>
    public List<后处理程式单FORNX12.Linepoint> MakeR(
      double stax,
      double endx,
      double y1,
      double y2,
      double scan,
      bool close)
    {
        // Widths are taken in the dictionary's enumeration order, the same order the text methods
        // iterate, which keeps lines and text in matching columns.
        List<double> list = Enumerable.ToList<double>(this.ColumnWidths.Values);
        List<后处理程式单FORNX12.Linepoint> list2 = new List<后处理程式单FORNX12.Linepoint>();
        后处理程式单FORNX12.Linepoint linepoint1 = new 后处理程式单FORNX12.Linepoint()
        {
            starpoint = new Point3d(stax, y2, 0.0),
            endpoint = new Point3d(endx, y2, 0.0)
        };
        list2.Add(linepoint1);
        // With close false only the top line and the column lines are emitted. There is no left
        // edge, and the right side comes only from the last column line.
        if (close)
        {
            后处理程式单FORNX12.Linepoint linepoint2 = new 后处理程式单FORNX12.Linepoint()
            {
                starpoint = new Point3d(stax, y1, 0.0),
                endpoint = new Point3d(stax, y2, 0.0)
            };
            list2.Add(linepoint2);
            后处理程式单FORNX12.Linepoint linepoint3 = new 后处理程式单FORNX12.Linepoint()
            {
                starpoint = new Point3d(endx, y1, 0.0),
                endpoint = new Point3d(endx, y2, 0.0)
            };
            list2.Add(linepoint3);
        }
        // x is the running right edge. Example: stax 10, scan 0.5, widths 20 and 40 give column
        // lines at x 20 and 40. An empty ColumnWidths yields only the horizontal plus any close
        // edges.
        double x = stax;
        for (int index = 0; index < list.Count; ++index)
        {
            x += list[index] * scan;
            后处理程式单FORNX12.Linepoint linepoint = new 后处理程式单FORNX12.Linepoint()
            {
                starpoint = new Point3d(x, y1, 0.0),
                endpoint = new Point3d(x, y2, 0.0)
            };
            list2.Add(linepoint);
        }
        return list2;
    }

    /// <summary>
    /// Writes one toolpath group's values as notes across a row at y = reow, one note per
    /// recognised column key. Most columns centre their text by moving x half a width, placing the
    /// note, then moving the other half. The special group-name column uses its own anchors and
    /// offsets.
    /// </summary>
    public void Textgroup(
      后处理程式单FORNX12.ToolpathGroup group,
      double stax,
      double endx,
      double reow,
      double zmax,
      double scan,
      Dictionary<string, string> dic,
      double addz,
      bool after)
    {
        // dic must contain the entries read into textsize, colorname, pfontname and noteoption. A
        // missing key throws KeyNotFoundException, and a non-numeric size or option makes Parse
        // throw FormatException.
        double textsize = double.Parse(dic[Resources2.StringTable.GetString(7246)]) * scan;
        double x = stax;
        string colorname = dic[Resources2.StringTable.GetString(7434)];
        string pfontname = dic[Resources2.StringTable.GetString(7442)];
        int noteoption = int.Parse(dic[Resources2.StringTable.GetString(7450)]);
        // x tracks the left edge of the current column. Each branch below advances it by exactly
        // the column's width times scan.
        foreach (KeyValuePair<string, double> keyValuePair in this.ColumnWidths)
        {
            // widthp is the value passed to AddNote for columns that use the default. Several
            // branches pass their own literal instead.
            double widthp = 0.6;
            if (keyValuePair.Key == Resources2.StringTable.GetString(2390))
            {
                int anchor;
                Point3d point3d;
                // This column is laid out differently from the others. With no tool, the group
                // name is placed 2 in from the left edge with anchor 3. x then moves by the full
                // width, so the column still spans exactly one width.
                if (group.tool == null)
                {
                    anchor = 3;
                    point3d = new Point3d(x + 2.0, reow, 0.0);
                    x += keyValuePair.Value * scan;
                }
                else if (after)
                {
                    // With a tool and after set, anchor 4 is used at the column centre with the
                    // usual half-width stepping.
                    anchor = 4;
                    x += keyValuePair.Value * scan / 2.0;
                    point3d = new Point3d(x, reow, 0.0);
                    x += keyValuePair.Value * scan / 2.0;
                }
                else
                {
                    // Otherwise anchor 5 sits 1 short of the column's right edge, and the 1 is
                    // added back afterwards. Example: x 0, width 30, scan 1 places the note at 29
                    // and leaves x at 30.
                    anchor = 5;
                    x += keyValuePair.Value * scan - 1.0;
                    point3d = new Point3d(x, reow, 0.0);
                    ++x;
                }
                // A group without a group object gets an empty name rather than null.
                this.AddNote(group.group == null ? "" : group.group.Name, point3d, textsize, 0.7, colorname, pfontname, noteoption, anchor);
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7458))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                // Tool-dependent cells get null text whenever group.tool is null.
                string tt = group.tool == null ? null : group.tool.Name;
                this.AddNote(tt, pp, textsize, 0.5, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7468))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                // Only tool is tested here; toolnumber is then formatted with its default
                // ToString.
                string tt = group.tool == null ? null : group.toolnumber.ToString();
                this.AddNote(tt, pp, textsize, widthp, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7476))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                string setvalue;
                // The setting is read from ConfigPath on every call, that is once per group row,
                // and its bool output is discarded. When the value read equals the same resource
                // string used as the key, the method name is shown; otherwise cujin is shown.
                this.GetSetValue(this.ConfigPath, Resources2.StringTable.GetString(7484), out bool _, out setvalue);
                if (setvalue == Resources2.StringTable.GetString(7484))
                {
                    string methodname = group.methodname;
                    this.AddNote(methodname, pp, textsize, 0.8, colorname, pfontname, noteoption);
                }
                else
                {
                    string cujin = group.cujin;
                    this.AddNote(cujin, pp, textsize, 0.8, colorname, pfontname, noteoption);
                }
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7492))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                // If ps is null the whole cell is null, even when fs has a value. With ps set and
                // fs null, string concatenation treats the null as empty, leaving the formatted ps
                // followed by the separator string.
                string tt = !group.ps.HasValue ? null : string.Format(Resources2.StringTable.GetString(7500), group.ps) + Resources2.StringTable.GetString(3346) + (!group.fs.HasValue ? null : string.Format(Resources2.StringTable.GetString(7500), group.fs));
                this.AddNote(tt, pp, textsize, 0.5, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7520))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                // speed is formatted with a resource format string. A result equal to another
                // resource string is replaced by an empty string.
                string tt = group.tool == null ? null : group.speed.ToString(Resources2.StringTable.GetString(7528));
                if (tt == Resources2.StringTable.GetString(7536))
                    tt = "";
                this.AddNote(tt, pp, textsize, widthp, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7544))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                // Uses the same format and the same blanking rule as the speed column, applied to
                // feed.
                string tt = group.tool == null ? null : group.feed.ToString(Resources2.StringTable.GetString(7528));
                if (tt == Resources2.StringTable.GetString(7536))
                    tt = "";
                this.AddNote(tt, pp, textsize, widthp, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7552))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                string tt;
                // Both this column and the next stay null when minz has no value, whether or not a
                // tool is set.
                if (!group.minz.HasValue)
                {
                    tt = null;
                }
                else
                {
                    double? minz = group.minz;
                    double minzvalue = minz.Value;
                    tt = minzvalue.ToString(Resources2.StringTable.GetString(7562));
                }
                this.AddNote(tt, pp, textsize, widthp, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7574))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                string tt;
                if (!group.minz.HasValue)
                {
                    tt = null;
                }
                else
                {
                    // Example: zmax 50, minz -12.5, addz 2 gives 50 - (-12.5) + 2 = 64.5,
                    // formatted with the same format string as speed and feed.
                    double depth = zmax - group.minz.Value + addz;
                    tt = depth.ToString(Resources2.StringTable.GetString(7528));
                }
                this.AddNote(tt, pp, textsize, widthp, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7582))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                string opernote = group.opernote;
                this.AddNote(opernote, pp, textsize, widthp, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(6324))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                // time uses its own format string, different from the one used for speed, feed and
                // depth.
                string tt = group.tool == null ? null : group.time.ToString(Resources2.StringTable.GetString(7590));
                this.AddNote(tt, pp, textsize, widthp, colorname, pfontname, noteoption);
                x += keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == Resources2.StringTable.GetString(7600))
            {
                x += keyValuePair.Value * scan / 2.0;
                Point3d pp = new Point3d(x, reow, 0.0);
                // With cutcom false no note is placed, but x still advances the full column width
                // below, so later columns stay aligned.
                if (group.cutcom)
                {
                    string tt = Resources2.StringTable.GetString(7608) + group.cutcomnum.ToString();
                    this.AddNote(tt, pp, textsize, 0.7, colorname, pfontname, noteoption);
                }
                x += keyValuePair.Value * scan / 2.0;
            }
        }
    }

    /// <summary>
    /// Writes a header row at y = ypoi. Each column key becomes the note text, centred in its
    /// column with the same half-width stepping as Textgroup and with widthp fixed at 1.0.
    /// </summary>
    public void Textbiaoti(
      double stax,
      double endx,
      double ypoi,
      double scan,
      Dictionary<string, string> dic)
    {
        string colorname = dic[Resources2.StringTable.GetString(7434)];
        string pfontname = dic[Resources2.StringTable.GetString(7442)];
        int noteoption = int.Parse(dic[Resources2.StringTable.GetString(7450)]);
        double textsize = double.Parse(dic[Resources2.StringTable.GetString(7246)]) * scan;
        double x = stax;
        foreach (KeyValuePair<string, double> keyValuePair in this.ColumnWidths)
        {
            double widthp = 1.0;
            x += keyValuePair.Value * scan / 2.0;
            Point3d pp = new Point3d(x, ypoi, 0.0);
            this.AddNote(keyValuePair.Key, pp, textsize, widthp, colorname, pfontname, noteoption);
            x += keyValuePair.Value * scan / 2.0;
        }
    }

    /// <summary>
    /// Works like Textbiaoti, except the first column shows a fixed resource string instead of its
    /// key. index counts columns so that only position 0 differs.
    /// </summary>
    public void Textbiaotinext(
      double stax,
      double endx,
      double ypoi,
      double scan,
      Dictionary<string, string> dic)
    {
        string colorname = dic[Resources2.StringTable.GetString(7434)];
        string pfontname = dic[Resources2.StringTable.GetString(7442)];
        int noteoption = int.Parse(dic[Resources2.StringTable.GetString(7450)]);
        double textsize = double.Parse(dic[Resources2.StringTable.GetString(7246)]) * scan;
        double x = stax;
        int index = 0;
        foreach (KeyValuePair<string, double> keyValuePair in this.ColumnWidths)
        {
            double widthp = 1.0;
            x += keyValuePair.Value * scan / 2.0;
            Point3d pp = new Point3d(x, ypoi, 0.0);
            if (index == 0)
                this.AddNote(Resources2.StringTable.GetString(7620), pp, textsize, widthp, colorname, pfontname, noteoption);
            else
                this.AddNote(keyValuePair.Key, pp, textsize, widthp, colorname, pfontname, noteoption);
            x += keyValuePair.Value * scan / 2.0;
            ++index;
        }
    }

    /// <summary>
    /// Looks up a drafting view by its position in the current sheet's GetDraftingViews result and
    /// applies a manual boundary to it. An index past the end throws IndexOutOfRangeException.
    /// </summary>
    public void SetBord(int view, double[] viewbords01)
    {
        NXOpen.Drawings.DrawingSheet drawingSheet = workPart.DrawingSheets.CurrentDrawingSheet;
        View draftingView = drawingSheet.GetDraftingViews()[view];
        // viewbords01 goes unchanged to the UF call, which defines the view's rectangular boundary
        // from it.
        UfSession.Draw.DefineViewManualRect(draftingView.Tag, viewbords01);
    }

    /// <summary>
    /// Overload for callers that already hold the View object; it skips the sheet lookup.
    /// </summary>
    public void SetBord(View view, double[] viewbords01)
    {
        UfSession.Draw.DefineViewManualRect(view.Tag, viewbords01);
    }

    /// <summary>
    /// Creates one ordinate dimension in the drafting view at index view on the current sheet, with
    /// its origin at point1_1, its second point at point1_2 and its margin placed at put. dic
    /// supplies the arrow and text colours under the keys 箭头颜色 and 尺寸颜色, and each value must parse
    /// as a colour number.
    /// </summary>
    public void CreateOrdinateDimension(
      int view,
      bool zx,
      bool actbase,
      bool actper,
      Point3d point1_1,
      Point3d point1_2,
      double[] put,
      bool showzero,
      Dictionary<string, string> dic)
    {
        NXOpen.Annotations.OrdinateDimension associatedDimension = null;
        NXOpen.Annotations.OrdinateDimensionBuilder ordinateDimensionBuilder 
            = workPart.Dimensions.CreateOrdinateDimensionBuilder(associatedDimension);
        ordinateDimensionBuilder.Baseline.ActivateBaseline = actbase;
        ordinateDimensionBuilder.Baseline.ActivatePerpendicular = actper;
        ordinateDimensionBuilder.Origin.SetInferRelativeToGeometry(false);
        ordinateDimensionBuilder.Origin.Anchor = NXOpen.Annotations.OriginBuilder.AlignmentPosition.MidCenter;
        ordinateDimensionBuilder.Origin.Plane.PlaneMethod = NXOpen.Annotations.PlaneBuilder.PlaneMethodType.XyPlane;
        ordinateDimensionBuilder.Style.DimensionStyle.NarrowDisplayType = NXOpen.Annotations.NarrowDisplayOption.None;
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstArrowheadColor = workPart.Colors.Find(int.Parse(dic["箭头颜色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstArrowLineColor = workPart.Colors.Find(int.Parse(dic["箭头颜色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstExtensionLineColor = workPart.Colors.Find(int.Parse(dic["箭头颜色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondArrowheadColor = workPart.Colors.Find(int.Parse(dic["箭头颜色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondArrowLineColor = workPart.Colors.Find(int.Parse(dic["箭头颜色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondExtensionLineColor = workPart.Colors.Find(int.Parse(dic["箭头颜色"]));
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstArrowLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondArrowLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstExtensionLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondExtensionLineWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.FirstArrowheadWidth = NXOpen.Annotations.LineWidth.Two;
        ordinateDimensionBuilder.Style.LineArrowStyle.SecondArrowheadWidth = NXOpen.Annotations.LineWidth.Two;
        // AddFont returns gb_italic's index in the part's font table, used for dimension, appended
        // and tolerance text.
        int fontIndex = workPart.Fonts.AddFont("gb_italic", NXOpen.FontCollection.Type.Nx);
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextFont = fontIndex;
        ordinateDimensionBuilder.Style.LetteringStyle.AppendedTextFont = fontIndex;
        ordinateDimensionBuilder.Style.LetteringStyle.ToleranceTextFont = fontIndex;
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextLineWidth = NXOpen.Annotations.LineWidth.Normal;
        ordinateDimensionBuilder.Style.UnitsStyle.DisplayTrailingZeros = false;
        ordinateDimensionBuilder.Style.LetteringStyle.AppendedTextColor = workPart.Colors.Find(int.Parse(dic["尺寸颜色"]));
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextColor = workPart.Colors.Find(int.Parse(dic["尺寸颜色"]));
        ordinateDimensionBuilder.Style.LetteringStyle.GeneralTextColor = workPart.Colors.Find(int.Parse(dic["尺寸颜色"]));
        ordinateDimensionBuilder.Style.LetteringStyle.ToleranceTextColor = workPart.Colors.Find(int.Parse(dic["尺寸颜色"]));
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextCharSpaceFactor = 0.5;
        ordinateDimensionBuilder.Style.LetteringStyle.DimensionTextAspectRatio = 0.7;
        ordinateDimensionBuilder.Style.LetteringStyle.DimLineSpaceFactor = 0.1;
        ordinateDimensionBuilder.Style.OrdinateStyle.DisplayDimensionLine = NXOpen.Annotations.OrdinateLineArrowDisplayOption.NoLineOrArrow;
        ordinateDimensionBuilder.Style.OrdinateStyle.DisplayZeroAtBaseline = showzero;
        ordinateDimensionBuilder.Style.DimensionStyle.AngularDimensionValuePrecision = 2;
        ordinateDimensionBuilder.Style.DimensionStyle.DimensionValuePrecision = 2;
        ordinateDimensionBuilder.Style.OrdinateStyle.DisplayNameStyle = NXOpen.Annotations.OrdinateOriginDisplayOption.WithAxisLabel;
        // If actbase and actper are both true, the later assignment wins and the text sits over
        // the dimension line. Dogleg creation is set only when zx is true; otherwise the builder's
        // existing value stays.
        if (actbase)
            ordinateDimensionBuilder.Style.OrdinateStyle.OrdinateTextOrientation = NXOpen.Annotations.TextOrientation.Aligned;
        if (actper)
            ordinateDimensionBuilder.Style.OrdinateStyle.OrdinateTextOrientation = NXOpen.Annotations.TextOrientation.OverDimensionLine;
        if (zx)
            ordinateDimensionBuilder.Style.OrdinateStyle.DoglegCreationOption = NXOpen.Annotations.OrdinateDoglegCreationOption.Yes;
        ordinateDimensionBuilder.Style.OrdinateStyle.PositiveDirection = NXOpen.Annotations.OrdinatePositiveDirection.Normal;
        NXOpen.Drawings.DrawingSheet drawingSheet = workPart.DrawingSheets.CurrentDrawingSheet;
        NXOpen.View fromview = drawingSheet.GetDraftingViews()[view];
        NXOpen.View toview = null;
        Point3d ders = new Point3d(0.0, 0.0, 0.0);
        // The origin is a new point object passed through RemoveViewDependency and then snapped as
        // an intersection in fromview; toview stays null.
        Point point = workPart.Points.CreatePoint(point1_1);
        point.RemoveViewDependency();
        ordinateDimensionBuilder.OrdinateOrigin.SetValue(NXOpen.InferSnapType.SnapType.Intersection
            , point, fromview, point1_1, (NXOpen.DisplayableObject)null, toview, ders);
        // No existing margin objects are reused; placement comes from the inferred margin
        // locations set below.
        ordinateDimensionBuilder.ActiveHorizontalMargin = null;
        ordinateDimensionBuilder.ActiveVerticalMargin = null;
        Point3d ders1 = new Point3d(0.0, 0.0, 0.0);
        // The second point is also created as a new point object, but it is not passed through
        // RemoveViewDependency.
        ordinateDimensionBuilder.SecondAssociativities.SetValue(NXOpen.InferSnapType.SnapType.Intersection
            , workPart.Points.CreatePoint(point1_2), fromview, point1_2, (NXOpen.DisplayableObject)null, toview, ders1);
        // put is converted by DoubleArrayToPoint and is applied only when actbase or actper is
        // true.
        Point3d inferredMarginpoin = DoubleArrayToPoint(put);
        if (actbase)
        {
            ordinateDimensionBuilder.Origin.Origin.SetValue((NXOpen.DisplayableObject) null, toview, inferredMarginpoin);
            ordinateDimensionBuilder.Origin.SetInferRelativeToGeometry(false);
            // actbase feeds put into the vertical margin location and actper into the horizontal
            // one. With both true, both locations are set and the origin is assigned the same
            // point twice.
            ordinateDimensionBuilder.VerticalInferredMarginLocation = inferredMarginpoin;
            ordinateDimensionBuilder.Style.LineArrowStyle.LeaderOrientation = NXOpen.Annotations.LeaderSide.Inferred;
        }
        if (actper)
        {
            ordinateDimensionBuilder.Origin.Origin.SetValue((NXOpen.DisplayableObject) null, toview, inferredMarginpoin);
            ordinateDimensionBuilder.Origin.SetInferRelativeToGeometry(false);
            ordinateDimensionBuilder.HorizontalInferredMarginLocation = inferredMarginpoin;
            ordinateDimensionBuilder.Style.LineArrowStyle.LeaderOrientation = NXOpen.Annotations.LeaderSide.Inferred;
        }
        // Commit creates the dimension in workPart. Destroy then releases the builder, so it must
        // come after Commit and the builder cannot be used again.
        NXOpen.NXObject nxObject = ordinateDimensionBuilder.Commit();
        ordinateDimensionBuilder.Destroy();
    }
}
