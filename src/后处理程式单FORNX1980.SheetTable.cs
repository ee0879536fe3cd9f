/*
 * Builds a machining program table on an NX drawing sheet: grid line segments, a header row of
 * column titles, and one text row per machining group, plus helpers that set a drafting view's
 * manual border. Columns come from Segments, whose keys are column titles and whose values are
 * widths multiplied by scan. The scaled MakeR and every text writer walk Segments in the same
 * order, so each note's x stays in step with the vertical lines. The text writers start at stax,
 * move half a cell, place a note there and move the other half. The MakeR overloads only return
 * Linepoint lists and draw nothing themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen.Assemblies;
using NXOpen.Utilities;
using NXOpen;
using NXOpen.UF;
using NXOpen.Annotations;
using NXOpen.Drawings;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Returns a fixed grid row between heights r1 and r2 as 14 segments: one horizontal line at r2
    /// from x 1.5 to 208.6, then vertical dividers at hard-coded x positions. No line is made at
    /// r1, so that edge has to come from a neighbouring row.
    /// </summary>
    public List<Linepoint> MakeR(double r1, double r2)
    {
        List<Linepoint> lp = new List<Linepoint>();
        Linepoint l1 = new Linepoint()
        {
            starpoint = new Point3d(1.5, r2, 0),
            endpoint = new Point3d(208.6, r2, 0),
        };
        lp.Add(l1);

        // Every vertical segment runs from r1 up to r2, and the first two close the outer edges at
        // x 1.5 and 208.6.
        Linepoint l2 = new Linepoint()
        {
            starpoint = new Point3d(1.5, r1, 0),
            endpoint = new Point3d(1.5, r2, 0),
        };
        lp.Add(l2);
        Linepoint l3 = new Linepoint()
        {
            starpoint = new Point3d(208.6, r1, 0),
            endpoint = new Point3d(208.6, r2, 0),
        };
        lp.Add(l3);
        Linepoint l4 = new Linepoint()
        {
            starpoint = new Point3d(42.4, r1, 0),
            endpoint = new Point3d(42.4, r2, 0),
        };
        lp.Add(l4);

        Linepoint l5 = new Linepoint()
        {
            starpoint = new Point3d(63.4, r1, 0),
            endpoint = new Point3d(63.4, r2, 0),
        };
        lp.Add(l5);

        Linepoint l6 = new Linepoint()
        {
            starpoint = new Point3d(71.4, r1, 0),
            endpoint = new Point3d(71.4, r2, 0),
        };
        lp.Add(l6);

        Linepoint l7 = new Linepoint()
        {
            starpoint = new Point3d(84.3, r1, 0),
            endpoint = new Point3d(84.3, r2, 0),
        };
        lp.Add(l7);

        Linepoint l8 = new Linepoint()
        {
            starpoint = new Point3d(104.8, r1, 0),
            endpoint = new Point3d(104.8, r2, 0),
        };
        lp.Add(l8);

        Linepoint l9 = new Linepoint()
        {
            starpoint = new Point3d(115.5, r1, 0),
            endpoint = new Point3d(115.5, r2, 0),
        };
        lp.Add(l9);

        Linepoint l10 = new Linepoint()
        {
            starpoint = new Point3d(126.2, r1, 0),
            endpoint = new Point3d(126.2, r2, 0),
        };
        lp.Add(l10);

        Linepoint l11 = new Linepoint()
        {
            starpoint = new Point3d(140, r1, 0),
            endpoint = new Point3d(140, r2, 0),
        };
        lp.Add(l11);

        Linepoint l12 = new Linepoint()
        {
            starpoint = new Point3d(152.3, r1, 0),
            endpoint = new Point3d(152.3, r2, 0),
        };
        lp.Add(l12);

        Linepoint l14 = new Linepoint()
        {
            starpoint = new Point3d(181, r1, 0),
            endpoint = new Point3d(181, r2, 0),
        };
        lp.Add(l14);
        Linepoint l15 = new Linepoint()
        {
            starpoint = new Point3d(193, r1, 0),
            endpoint = new Point3d(193, r2, 0),
        };
        lp.Add(l15);
        return lp;
    }
    /// <summary>
    /// Builds a row's lines from the Segments widths rather than fixed positions: a line along y2
    /// from stax to endx, optional outer edges, then one divider after each column.
    /// </summary>
    public List<Linepoint> MakeR(double stax, double endx, double y1, double y2, double scan, bool close)
    {
        // Widths are read in Segments' enumeration order, the same order Textbiaoti and Textgroup
        // use when they place text.
        var list = Segments.Values.ToList();
        List<Linepoint> lp = new List<Linepoint>();

        //line1
        var l1 = new Linepoint()
        {
            starpoint = new Point3d(stax, y2, 0),
            endpoint = new Point3d(endx, y2, 0),
        };
        lp.Add(l1);

        // The outer verticals at stax and endx are added only when close is true. Otherwise only
        // the dividers and the y2 line are produced.
        if (close)
        {
            var l2 = new Linepoint()
            {
                starpoint = new Point3d(stax, y1, 0),
                endpoint = new Point3d(stax, y2, 0),
            };
            lp.Add(l2);

            var l4 = new Linepoint()
            {
                starpoint = new Point3d(endx, y1, 0),
                endpoint = new Point3d(endx, y2, 0),
            };
            lp.Add(l4);
        }

        // Dividers are cumulative sums. With stax 10, widths 20 and 30 and scan 2, lines land at
        // 50 and 110, and the last one sits at the right end of the final column.
        double curx = stax;
        for (int i = 0; i < list.Count; i++)
        {
            curx += list[i] * scan;
            var l = new Linepoint()
            {
                starpoint = new Point3d(curx, y1, 0),
                endpoint = new Point3d(curx, y2, 0),
            };
            lp.Add(l);
        }

        return lp;
    }
    /// <summary>
    /// Writes one group's values into the row at height reow, one note per Segments column. Each
    /// key selects which field of the group is shown and at what scale. Where a value is missing, a
    /// null note text is passed to AddNote.
    /// </summary>
    public void Textgroup(MachiningGroup group, double stax, double endx, double reow, double zmax, double scan, Dictionary<string, string> dic, double addz, bool after)
    {
        // Text size is zitidayu times scan. A missing dictionary key makes the indexer throw, and
        // a non-numeric zitidayu or headertextbold makes the Parse calls throw.
        double dayu = double.Parse(dic["zitidayu"]) * scan;
        double curx = stax;
        string fontAngle = dic["fontangle"];
        string font = dic["headertextFUONT"];
        int bold = int.Parse(dic["headertextbold"]);
        foreach (var it in Segments)
        {
            double tscal = 0.6;
            if (it.Key == "推荐工步名")
            {
                int Textjustiflagt = 0;
                Point3d locpoint;
                // A group without a tool is written left-aligned, 2 units in from the cell start.
                // curx is then moved by the full cell width to the cell's right edge.
                if (group.tool == null)
                {
                    Textjustiflagt = 3;
                    locpoint = new Point3d(curx + 2, reow, 0);
                    curx += it.Value * scan;
                }
                else
                {
                    // Both branches move curx by the full cell width. With curx 10, width 30 and
                    // scan 1, after places the note at 25 with flag 4; otherwise it goes at 39
                    // with flag 5. In both cases the next cell starts at 40.
                    if (after == true)
                    {
                        Textjustiflagt = 4;
                        curx += it.Value * scan / 2;
                        locpoint = new Point3d(curx, reow, 0);
                        curx += it.Value * scan / 2;

                    }
                    else
                    {
                        Textjustiflagt = 5;
                        curx += it.Value * scan - 1;
                        locpoint = new Point3d(curx, reow, 0);
                        curx += 1;
                    }
                }

                // The group name is shown when a group object exists; otherwise an empty string is
                // written at the chosen position.
                this.AddNote(group.group == null ? "" : group.group.Name, locpoint, dayu, 0.7, fontAngle, font, bold, Textjustiflagt);
            }
            else if (it.Key == "工艺路线")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                string content = group.tool == null ? null : group.tool.Name;
                AddNote(content, locpoint, dayu, 0.5, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }
            else if (it.Key == "刀具编号")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                string content = group.tool == null ? null : group.toolnumber.ToString();
                AddNote(content, locpoint, dayu, tscal, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }
            else if (it.Key == "刀具黄宣")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                bool found;
                string columnChoice;
                // When the looked-up value equals the string passed in, methodname is shown; any
                // other value shows cujin.
                GetSetValue(ConfigKey, "B|C|字符串", out found, out columnChoice);
                if (columnChoice == "B|C|字符串")
                {
                    AddNote(group.methodname, locpoint, dayu, 0.8, fontAngle, font, bold);
                }
                else
                {

                    AddNote(group.cujin, locpoint, dayu, 0.8, fontAngle, font, bold);
                }



                curx += it.Value * scan / 2;
            }
            else if (it.Key == "刀具名称")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                // With ps 3 and fs 5 this gives "3.5". With fs empty, the null joins as nothing
                // and gives "3.". With ps empty the whole note text is null.
                string content = !group.ps.HasValue ? null : string.Format("{0}", group.ps) + "." + (!group.fs.HasValue ? null : string.Format("{0}", group.fs));
                AddNote(content, locpoint, dayu, 0.5, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }
            else if (it.Key == "转速")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                string content = group.tool == null ? null : group.speed.ToString("0");
                // A value that formats to "-1" is blanked rather than printed. The feed column
                // below does the same.
                if (content == "-1") content = "";
                AddNote(content, locpoint, dayu, tscal, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }

            else if (it.Key == "进给")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                string content = group.tool == null ? null : group.feed.ToString("0");
                if (content == "-1") content = "";
                AddNote(content, locpoint, dayu, tscal, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }
            else if (it.Key == "深度")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                string content = (group.minz.HasValue) ? group.minz.Value.ToString("0.00") : null;
                AddNote(content, locpoint, dayu, tscal, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }
            else if (it.Key == "层深")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                // The depth is measured down from zmax and offset by addz, then rounded to a whole
                // number. For example, zmax 50, minz 12.3 and addz 0 give 37.7, printed as "38".
                string content = (group.minz.HasValue) ? ((zmax - group.minz.Value + addz).ToString("0")) : null;
                AddNote(content, locpoint, dayu, tscal, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }
            else if (it.Key == "模式因子")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                string content = group.opernote;
                AddNote(content, locpoint, dayu, tscal, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }
            else if (it.Key == "估算时间")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                string content = group.tool == null ? null : group.time.ToString("0.00");
                AddNote(content, locpoint, dayu, tscal, fontAngle, font, bold);


                curx += it.Value * scan / 2;
            }
            else if (it.Key == "刀补")
            {
                curx += it.Value * scan / 2;
                Point3d locpoint = new Point3d(curx, reow, 0);
                // The note is written only when cutcom is set, for example "D12" for cutcomnum 12.
                // The cell width is still added, so later columns keep their positions.
                if (group.cutcom)
                {
                    string content = "D" + group.cutcomnum.ToString();
                    AddNote(content, locpoint, dayu, 0.7, fontAngle, font, bold);

                }
                curx += it.Value * scan / 2;
            }

        }

    }
    /// <summary>
    /// Writes the header row at ypoi. Each Segments key is placed at full scale in the middle of
    /// its column, so the titles sit between the dividers from the scaled MakeR.
    /// </summary>
    public void Textbiaoti(double stax, double endx, double ypoi, double scan, Dictionary<string, string> dic)
    {
        string fontAngle = dic["fontangle"];
        string font = dic["headertextFUONT"];
        int bold = int.Parse(dic["headertextbold"]);
        double dayu = double.Parse(dic["zitidayu"]) * scan;
        double curx = stax;

        foreach (var item in Segments)
        {

            double scalf = 1;
            curx += item.Value * scan / 2;
            Point3d locp = new Point3d(curx, ypoi, 0);

            this.AddNote(item.Key, locp, dayu, scalf, fontAngle, font, bold);


            curx += item.Value * scan / 2;
        }



    }
    /// <summary>
    /// Same header layout as Textbiaoti, but the first column shows the fixed title "下一道工步序号"
    /// instead of its key. The inde counter exists only to pick out that first column.
    /// </summary>
    public void Textbiaotinext(double stax, double endx, double ypoi, double scan, Dictionary<string, string> dic)
    {
        string fontAngle = dic["fontangle"];
        string font = dic["headertextFUONT"];
        int bold = int.Parse(dic["headertextbold"]);
        double dayu = double.Parse(dic["zitidayu"]) * scan;
        double curx = stax;
        int inde = 0;
        foreach (var item in Segments)
        {

            double scalf = 1;
            curx += item.Value * scan / 2;
            Point3d locp = new Point3d(curx, ypoi, 0);
            if (inde == 0)
                this.AddNote("下一道工步序号", locp, dayu, scalf, fontAngle, font, bold);
            else
                this.AddNote(item.Key, locp, dayu, scalf, fontAngle, font, bold);
            curx += item.Value * scan / 2;
            inde++;
        }


    }
    /// <summary>
    /// Sets a manual border on a view of the current drawing sheet, chosen by its position in that
    /// sheet's view list. The view is then passed to UpdateSheetsAndViews3 so the new border is
    /// applied.
    /// </summary>
    public void SetBord(int view, double[] viewbords01)
    {
        DraftingDrawingSheet sheet = (DraftingDrawingSheet)GetCurrentDrawingSheet(GetDraftingDrawingSheets(workPart));

        // The view list is cast to object[] and indexed directly, so a view index outside the list
        // throws instead of being skipped.
        NXOpen.View draftingView = (NXOpen.View)((object[])GetDraftingViews4(sheet))[view];

        DefineViewManualRect2(ufSession.Draw, draftingView.Tag, viewbords01);

        int Num_views = 1;
        NXObject[] objsetviews = new NXObject[Num_views];

        objsetviews[0] = draftingView;
        // Only the one changed view is handed to the update, not the whole sheet.
        UpdateSheetsAndViews3(workPart.DraftingViews, objsetviews);

    }
    /// <summary>
    /// Applies the border to a view the caller already holds. Unlike the index overload, this one
    /// does not call UpdateSheetsAndViews3 afterwards.
    /// </summary>
    public void SetBord(NXOpen.View view, double[] viewbords01)
    {
        var currentDrawingSheet = ((DraftingDrawingSheetCollection)GetDraftingDrawingSheets(workPart)).CurrentDrawingSheet;

        DefineViewManualRect2(ufSession.Draw, view.Tag, viewbords01);

    }

}
