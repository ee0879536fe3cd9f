/*
 * Builds the grid lines and text notes of a tabular sheet on an NX drawing, and sets manual
 * borders on drafting views. The column layout comes from the shared pageOffsets dictionary: each
 * key is a column title and each value is that column's width before scaling. The second MakeR
 * turns those widths into vertical separators. Textbiaoti and Textbiaotinext write the header row,
 * and Textgroup writes one data row per operation group, all walking the columns in the same
 * order. Every text routine reads its font, scale and height settings from the same dic keys
 * ("pfont", "tfont", "tsca", "hieht").
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.Drawings;
using NXOpenUI;
using NXOpen.CAM;
using NXOpen.CAF;
using NXOpen.PMI;
using System.Management;
using CollectionsGeneric = System.Collections.Generic;

public partial class 后处理程式单FORNX1953

{
    /// <summary>
    /// Returns a fixed table row: one horizontal line at y = r2 from x = 1.5 to 208.6, then 14
    /// vertical segments from r1 to r2 at hard-coded x positions. The first two verticals are the
    /// outer edges at 1.5 and 208.6, so the list holds 15 segments in all.
    /// </summary>
    public List<后处理程式单FORNX1953.Linepoint> MakeR(double r1, double r2)
    {
        List<Linepoint> list = new List<Linepoint>();

        后处理程式单FORNX1953.Linepoint linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(1.5, r2, 0.0);
        linepoint.endpoint = new Point3d(208.6, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(1.5, r1, 0.0);
        linepoint.endpoint = new Point3d(1.5, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(208.6, r1, 0.0);
        linepoint.endpoint = new Point3d(208.6, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(42.4, r1, 0.0);
        linepoint.endpoint = new Point3d(42.4, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(63.4, r1, 0.0);
        linepoint.endpoint = new Point3d(63.4, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(71.4, r1, 0.0);
        linepoint.endpoint = new Point3d(71.4, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(84.3, r1, 0.0);
        linepoint.endpoint = new Point3d(84.3, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(104.8, r1, 0.0);
        linepoint.endpoint = new Point3d(104.8, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(115.5, r1, 0.0);
        linepoint.endpoint = new Point3d(115.5, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(126.2, r1, 0.0);
        linepoint.endpoint = new Point3d(126.2, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(140.0, r1, 0.0);
        linepoint.endpoint = new Point3d(140.0, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(152.3, r1, 0.0);
        linepoint.endpoint = new Point3d(152.3, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(167.3, r1, 0.0);
        linepoint.endpoint = new Point3d(167.3, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(181.0, r1, 0.0);
        linepoint.endpoint = new Point3d(181.0, r2, 0.0);
        list.Add(linepoint);

        linepoint = new 后处理程式单FORNX1953.Linepoint();
        linepoint.starpoint = new Point3d(193.0, r1, 0.0);
        linepoint.endpoint = new Point3d(193.0, r2, 0.0);
        list.Add(linepoint);

        return list;
    }

    /// <summary>
    /// Builds the same kind of row from the column widths in pageOffsets, so the separators follow
    /// that dictionary's value order.
    /// </summary>
    public List<后处理程式单FORNX1953.Linepoint> MakeR(double stax, double endx, double y1, double y2, double scan, bool close)
    {
        List<double> list = pageOffsets.Values.ToList<double>();
        List<后处理程式单FORNX1953.Linepoint> list2 = new List<Linepoint>();
        // default(Linepoint) followed by field writes only works because Linepoint is a value
        // type. Each Add therefore stores a copy, which lets the one local be reused for every
        // segment.
        后处理程式单FORNX1953.Linepoint linepoint = default(Linepoint);
        linepoint.starpoint = new Point3d(stax, y2, 0.0);
        linepoint.endpoint = new Point3d(endx, y2, 0.0);
        Linepoint item = linepoint;
        list2.Add(item);

        // With close set, vertical edges are added at stax and endx. Without it, only the top line
        // at y2 and the column separators are produced.
        if (close)
        {
            linepoint.starpoint = new Point3d(stax, y1, 0.0);
            linepoint.endpoint = new Point3d(stax, y2, 0.0);
            item = linepoint;
            list2.Add(item);

            linepoint.starpoint = new Point3d(endx, y1, 0.0);
            linepoint.endpoint = new Point3d(endx, y2, 0.0);
            item = linepoint;
            list2.Add(item);
        }

        // The x position accumulates scaled widths. For example, with stax = 10, scan = 2 and
        // widths [20, 15], separators land at x = 50 and x = 80. The last separator sits at stax
        // plus the scaled total of all widths, which depends on pageOffsets rather than on endx.
        double num = stax;
        for (int i = 0; i < list.Count; i++)
        {
            num += (double)list[i] * scan;
            linepoint.starpoint = new Point3d(num, y1, 0.0);
            linepoint.endpoint = new Point3d(num, y2, 0.0);
            item = linepoint;
            list2.Add(item);
        }

        return list2;
    }

    /// <summary>
    /// Writes one row of notes at y = reow for an operation group, one cell per pageOffsets key, in
    /// the same column order the grid lines use. For most keys, num first advances half the scaled
    /// width so the note sits at the cell centre, then advances the other half to reach the next
    /// cell's left edge. A key not matched below adds no note and does not move num.
    /// </summary>
    public void Textgroup(OperationGroup group, double stax, double endx, double reow, double zmax, double scan, Dictionary<string, string> dic, double addz, bool after)
    {
        // Missing dic keys throw KeyNotFoundException, and non-numeric "hieht" or "tsca" values
        // throw FormatException, before any note is placed. Text height scales with the same
        // factor as the column widths.
        double hieht = double.Parse(dic["hieht"]) * scan;
        double num = stax;
        string pfont = dic["pfont"];
        string tfont = dic["tfont"];
        int tsca = int.Parse(dic["tsca"]);

        foreach (KeyValuePair<string, double> keyValuePair in pageOffsets)
        {
            // Default size factor for cells; some branches pass their own value instead.
            double size = 0.6;
            // The group-name cell is placed in one of three ways. With no tool, the note sits 2
            // units right of the cell's left edge (text type 3). With after set, it is centred
            // (type 4). Otherwise it sits 1 unit left of the cell's right edge (type 5). Each path
            // still ends num at the next cell's left edge.
            if (keyValuePair.Key == "刀号")
            {
                int textType;
                Point3d orig;
                if (group.tool == null)
                {
                    textType = 3;
                    orig = new Point3d(num + 2.0, reow, 0.0);
                    num += (double)keyValuePair.Value * scan;
                }
                else if (after)
                {
                    textType = 4;
                    num += (double)keyValuePair.Value * scan / 2.0;
                    orig = new Point3d(num, reow, 0.0);
                    num += (double)keyValuePair.Value * scan / 2.0;
                }
                else
                {
                    textType = 5;
                    num += (double)keyValuePair.Value * scan - 1.0;
                    orig = new Point3d(num, reow, 0.0);
                    num += 1.0;
                }
                // A group with no NX group object gets an empty name rather than a null
                // dereference.
                AddNote((group.group != null) ? group.group.Name : "", orig, hieht, 0.7, pfont, tfont, tsca, textType);
            }
            else if (keyValuePair.Key == "刀具")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig2 = new Point3d(num, reow, 0.0);
                string str;
                if (group.tool == null)
                {
                    str = null;
                }
                else
                {
                    str = group.tool.Name;
                }
                AddNote(str, orig2, hieht, 0.5, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "刀号T")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig3 = new Point3d(num, reow, 0.0);
                string str2;
                if (group.tool == null)
                {
                    str2 = null;
                }
                else
                {
                    str2 = group.toolnumber.ToString();
                }
                AddNote(str2, orig3, hieht, size, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "进给方式")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig4 = new Point3d(num, reow, 0.0);
                bool flag;
                string set;
                // The stored setting decides which text fills this cell. When the value read
                // equals "进给方式", the group's methodname is used; any other value shows cujin.
                GetSetValue(SettingName, "进给方式", out flag, out set);
                if (set == "进给方式")
                {
                    AddNote(group.methodname, orig4, hieht, 0.80000000000000004, pfont, tfont, tsca);
                }
                else
                {
                    AddNote(group.cujin, orig4, hieht, 0.80000000000000004, pfont, tfont, tsca);
                }
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "F/S")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig5 = new Point3d(num, reow, 0.0);
                // Without a plunge speed the cell gets null. Otherwise it reads plunge then
                // finish, each followed by a space and joined by "/". For example, 500 and 800
                // give "500 /800 ", and a missing finish leaves "500 /".
                string text = group.PlungeSpeed == null ? null : string.Format("{0} ", group.PlungeSpeed) + "/" + (group.FinishSpeed == null ? null : string.Format("{0} ", group.FinishSpeed));
                AddNote(text, orig5, hieht, 0.5, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "S转速")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig6 = new Point3d(num, reow, 0.0);
                // Speed is rounded to a whole number. A speed that formats as "-1" is shown as an
                // empty cell instead.
                string text2 = (group.tool == null) ? null : group.speed.ToString("f0");
                if (text2 == "-1")
                {
                    text2 = "";
                }
                AddNote(text2, orig6, hieht, size, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "S进给率")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig7 = new Point3d(num, reow, 0.0);
                // Feed follows the same rule as speed: rounded, with "-1" blanked.
                string text3 = (group.tool == null) ? null : group.feed.ToString("f0");
                if (text3 == "-1")
                {
                    text3 = "";
                }
                AddNote(text3, orig7, hieht, size, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "开始")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig8 = new Point3d(num, reow, 0.0);
                string text4;
                // The start cell shows minz to one decimal place, or null when minz has no value.
                if (!group.minz.HasValue)
                {
                    text4 = null;
                }
                else
                {
                    double values = group.minz.GetValueOrDefault();
                    text4 = values.ToString("f1");
                }
                AddNote(text4, orig8, hieht, size, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "结束")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig9 = new Point3d(num, reow, 0.0);
                string text5;
                if (!group.minz.HasValue)
                {
                    text5 = null;
                }
                else
                {
                    // The end cell shows zmax - minz + addz, rounded to a whole number. For
                    // example, zmax = 50, minz = -20 and addz = 2 give "72". The HasValue check
                    // above ensures .Value cannot throw here.
                    double? num2 = new double?(zmax - group.minz.Value);
                    double? value = num2 + addz;
                    double values = value.Value;
                    text5 = values.ToString("f0");
                }
                AddNote(text5, orig9, hieht, size, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "工序备注")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig10 = new Point3d(num, reow, 0.0);
                string opernote = group.opernote;
                AddNote(opernote, orig10, hieht, size, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "time")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig11 = new Point3d(num, reow, 0.0);
                // Time is written with five decimal places and only when the group has a tool.
                string text6 = (group.tool == null) ? null : group.time.ToString("f5");
                AddNote(text6, orig11, hieht, size, pfont, tfont, tsca);
                num += (double)keyValuePair.Value * scan / 2.0;
            }
            else if (keyValuePair.Key == "D补D")
            {
                num += (double)keyValuePair.Value * scan / 2.0;
                Point3d orig12 = new Point3d(num, reow, 0.0);
                // The cutter-compensation cell is left blank unless cutcom is set. The column
                // width is still consumed either way, so later cells stay aligned.
                if (group.cutcom)
                {
                    string text7 = "D" + group.cutcomnum.ToString();
                    AddNote(text7, orig12, hieht, 0.7, pfont, tfont, tsca);
                }
                num += (double)keyValuePair.Value * scan / 2.0;
            }
        }
    }

    /// <summary>
    /// Writes the header row: each pageOffsets key is placed as text centred in its column at y =
    /// ypoi. The same width accumulation is used as in MakeR and Textgroup, so titles line up with
    /// the grid and data rows.
    /// </summary>
    public void Textbiaoti(double stax, double endx, double ypoi, double scan, Dictionary<string, string> dic)
    {
        string pfont = dic["pfont"];
        string tfont = dic["tfont"];
        int tsca = int.Parse(dic["tsca"]);
        double hieht = double.Parse(dic["hieht"]) * scan;
        double num = stax;
        foreach (KeyValuePair<string, double> keyValuePair in pageOffsets)
        {
            double size = 1.0;
            num += (double)keyValuePair.Value * scan / 2.0;
            Point3d orig = new Point3d(num, ypoi, 0.0);
            AddNote(keyValuePair.Key, orig, hieht, size, pfont, tfont, tsca);
            num += (double)keyValuePair.Value * scan / 2.0;
        }
    }

    /// <summary>
    /// Same as Textbiaoti except for the first column. num2 counts the columns, and the first one
    /// is labelled "程序加工时间" instead of its own key.
    /// </summary>
    public void Textbiaotinext(double stax, double endx, double ypoi, double scan, Dictionary<string, string> dic)
    {
        string pfont = dic["pfont"];
        string tfont = dic["tfont"];
        int tsca = int.Parse(dic["tsca"]);
        double hieht = double.Parse(dic["hieht"]) * scan;
        double num = stax;
        int num2 = 0;
        foreach (KeyValuePair<string, double> keyValuePair in pageOffsets)
        {
            double size = 1.0;
            num += (double)keyValuePair.Value * scan / 2.0;
            Point3d orig = new Point3d(num, ypoi, 0.0);
            if (num2 == 0)
            {
                AddNote("程序加工时间", orig, hieht, size, pfont, tfont, tsca);
            }
            else
            {
                AddNote(keyValuePair.Key, orig, hieht, size, pfont, tfont, tsca);
            }
            num += (double)keyValuePair.Value * scan / 2.0;
            num2++;
        }
    }

    /// <summary>
    /// Looks up a view by index on the current drafting sheet, sets a manual rectangular border
    /// from viewbords01, then updates just that view so the new border takes effect. An index past
    /// the sheet's view count throws.
    /// </summary>
    public void SetBord(int view, double[] viewbords01)
    {
        DraftingDrawingSheet draftingDrawingSheet = (DraftingDrawingSheet)GetCurrentSheet(GetDraftingSheets(workPart));
        DraftingView draftingView = ((DrawingSheet)draftingDrawingSheet).GetDraftingViews()[view];
        ufSession.Draw.DefineViewManualRect(draftingView.Tag, viewbords01);
        NXObject[] array = new NXObject[1];
        array[0] = draftingView;
        UpdateSheetsAndViews2(GetDraftingViews3(workPart), array);
    }

    /// <summary>
    /// Applies the manual border rectangle straight to the given view's tag. Unlike the index
    /// overload, this one does not run the sheet and view update afterwards.
    /// </summary>
    public void SetBord(NXOpen.View view, double[] viewbords01)
    {
        DraftingDrawingSheet draftingDrawingSheet = (DraftingDrawingSheet)GetCurrentSheet(GetDraftingSheets(workPart));
        ufSession.Draw.DefineViewManualRect(view.Tag, viewbords01);
    }
}
