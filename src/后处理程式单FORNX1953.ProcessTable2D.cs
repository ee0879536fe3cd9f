/*
 * Draws a table of CAM operation groups in the work part as 2D notes and separator lines. Sheel2D
 * scales the WCS X and Y directions into a rectangle size and copies them into unmanaged memory.
 * It then asks the user for a screen position while motion_cb redraws that rectangle at the
 * cursor. The picked point, a text height from a dialog and a Z taken from the body bounds are
 * passed to Text2D. Text2D writes a header row and one row per group from the first seeldic entry,
 * stepping X by column widths and Y down by ten text units per row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System.Runtime.InteropServices;
using System.Linq;

public partial class 后处理程式单FORNX1953
{
    public void Sheel2D()
    {
        string selmsg = "请定位作业程式标记点";
        CoordinateArrays mo;
        Vector3d X, Y;
        double[] x, y;
        double[] starpoi, endpoi;
        int Responses;
        // Refreshes the selection state; seeldic must hold at least one entry afterwards, because
        // ElementAt(0) below throws on an empty dictionary.
        getsels();
        mo = default(CoordinateArrays);
        workPart.WCS.CoordinateSystem.GetDirections(out X, out Y);
        x = VECDou(X);
        y = VECDou(Y);
        // The X direction becomes the preview width of 208.6 units, and the Y direction becomes a
        // height of 10 units per group in the first entry. For example, 4 groups give a height of
        // 40.
        ufSession.Vec3.Scale(208.6, x, x);
        ufSession.Vec3.Scale(10 * (seeldic.ElementAt(0).Value.Count), y, y);
        mo.PositiveCoords = x;
        mo.NegativeCoords = y;
        // The struct is copied into unmanaged memory so that motion_cb can read it back from the
        // IntPtr on every cursor move.
        int size = Marshal.SizeOf(mo);
        IntPtr ptr = Marshal.AllocHGlobal(size);
        Marshal.StructureToPtr(mo, ptr, false);
        double[] screen_pos = new double[3];
        Tag view_tag;
        // While the user moves the cursor, motion_cb is called with the current position and draws
        // the preview rectangle there.
        ufSession.Ui.SpecifyScreenPosition(selmsg, new UFUi.MotionFnT(motion_cb), ptr, screen_pos, out view_tag, out Responses);
        // Only a response of 1 goes on to build the table; any other response returns before
        // anything is drawn.
        bool positionPicked = Responses == 1;
        if (!positionPicked) { return; }
        // Only the end point of the bounds is used: it is transformed out of the WCS, and its
        // third component is passed to Text2D as zmax.
        AskBodyMax(out starpoi, out endpoi, (CartesianCoordinateSystem)workPart.WCS.CoordinateSystem);
        double[] endtran3 = XFpoint(endpoi, Tan_MAT_To_ABS((CartesianCoordinateSystem)workPart.WCS.CoordinateSystem));
        double[] size2 = new double[] { 6 };
        string[] Dlgstr = { "输入文字大小" };
        int nitems = 0;
        // The height defaults to 6, which makes Text2D's unit size exactly 1. The response code is
        // returned in nitems, not an item count.
        ufSession.Ui.GetInputDoubles("作业程式文字高度", Dlgstr, 1, size2, out nitems);
        if (nitems == UFConstants.UF_UI_BACK || nitems == UFConstants.UF_UI_CANCEL)
            return;
        // Only the first group list is drawn, which is the same list whose count set the preview
        // height.
        var group = seeldic.ElementAt(0);
        Text2D(group.Value, screen_pos, size2[0], endtran3[2]);
        return;
    }
    /// <summary>
    /// 拖动回调函数
    /// </summary>
    /// <param name="screen_pos">toplevel 对象的屏幕位置</param>
    /// <param name="MotionCbData">private data</param>
    /// <param name="usedata">private data</param>
    public void motion_cb(double[] screen_pos, ref UFUi.MotionCbData MotionCbData, IntPtr usedata)
    {
        // Rebuilds the Y and X vectors stored by Sheel2D from the unmanaged block.
        var obj = Marshal.PtrToStructure(usedata, typeof(CoordinateArrays));
        CoordinateArrays ui_data;
        ui_data = (CoordinateArrays)obj;
        double[][] new_Pos = new double[5][];
        for (int i = 0; i < 5; i++)
        {
            new_Pos[i] = new double[3];
        }
        // The corners run from the cursor, down by Y, across by X, back up by Y, and return to the
        // cursor so that the polyline closes. The first and last slots reuse the screen_pos array
        // itself.
        new_Pos[0] = screen_pos;
        ufSession.Vec3.Sub(screen_pos, ui_data.NegativeCoords, new_Pos[1]);
        ufSession.Vec3.Add(new_Pos[1], ui_data.PositiveCoords, new_Pos[2]);
        ufSession.Vec3.Add(new_Pos[2], ui_data.NegativeCoords, new_Pos[3]);
        new_Pos[4] = screen_pos;
        // DisplayPolyline takes a flat 5 by 3 array, so the jagged corner array is copied into it
        // row by row.
        double[,] xqs = new double[5, 3];
        int j = 0;
        while (true)
        {
            if (j > 4) break;
            int k = 0;
            while (true)
            {
                if (k >= 3) break;
                xqs[j, k] = new_Pos[j][k];

                k++;
            }
            j++;
        }
        ufSession.Disp.DisplayPolyline(MotionCbData.view_tag, xqs, 5);
    }


    public void Text2D(List<OperationGroup> groups, double[] starpoi, double size, double zmax)
    {
        // When no group has features, the feature column (index 4) is left out entirely, and so is
        // its width.
        bool hasfea = false;
        foreach (var item in groups)
        {
            if (item.feanum != 0)
            {
                hasfea = true;
                break;
            }
        }
        string[] header = new string[] { "工序⽂件", "⼑具名", "⼑号", "切削⽅式", "特征", "主轴转速", "进给速率", "加工切深", "加⼯时间", "循环条数", "特征数", "半径补偿" };
        // Column widths are given in units of size/6, so the default size of 6 maps one width unit
        // to one model unit.
        double textsize = size / 6;
        double space = 0.6;
        double[] headerpos = { 35, 35, 15, 15, 46, 24, 24, 35, 15, 24, 24, 24 };
        // These start at 8 and 6 and grow to the longest group name and the longest tool name; a
        // missing tool counts as length 1.
        double lei1 = 8, lei2 = 6;
        //可以用来限制宽高
        foreach (var item in groups)
        {
            if (item.group.Name.Length > lei1)
                lei1 = item.group.Name.Length;
            int i = item.tool == null ? 1 : item.tool.Name.Length;
            if (i > lei2) lei2 = i;
        }
        // The name columns only widen when a name is longer than 35 characters. A name of 40
        // characters makes column 0 40 units wide.
        if (lei1 > headerpos[0]) headerpos[0] = lei1;
        if (lei2 > headerpos[1]) headerpos[1] = lei2;

        // The table starts at the picked point, with Z forced to 0 whatever depth was picked.
        double hang = starpoi[1];
        Point3d swpoi = new Point3d(starpoi[0], hang, 0);
        for (int i = 0; i < 12; i++)
        {
            switch (i)
            {
                case 0:
                    AddNote(header[0], swpoi, size, 1, space);
                    swpoi.X += headerpos[0] * textsize;
                    break;
                case 1:
                    AddNote(header[1], swpoi, size, 1, space);
                    swpoi.X += headerpos[1] * textsize;
                    break;
                case 2:
                    AddNote(header[2], swpoi, size, 1, space);
                    swpoi.X += headerpos[2] * textsize;
                    break;
                case 3:
                    AddNote(header[3], swpoi, size, 1, space);
                    swpoi.X += headerpos[3] * textsize;
                    // With features, 46/2 - 12 = 11 more units are added here, so the feature note
                    // sits 11 units into its column.
                    if (hasfea) swpoi.X += headerpos[4] * textsize / 2 - 12 * textsize;
                    break;
                case 4:
                    if (hasfea)
                    {
                        AddNote(header[4], swpoi, size, 1, space, 1);
                        // This adds 23 + 12 = 35 units, which completes the 46-unit feature column
                        // (11 + 35).
                        swpoi.X += headerpos[4] * textsize / 2 + 12 * textsize;
                    }
                    break;
                case 5:
                    AddNote(header[5], swpoi, size, 1, space);
                    swpoi.X += headerpos[5] * textsize;
                    break;
                case 6:
                    AddNote(header[6], swpoi, size, 1, space);
                    swpoi.X += headerpos[6] * textsize;
                    break;
                case 7:
                    AddNote(header[7], swpoi, size, 1, space);
                    swpoi.X += headerpos[7] * textsize;
                    break;
                case 8:
                    AddNote(header[8], swpoi, size, 1, space);
                    swpoi.X += headerpos[8] * textsize;
                    break;
                case 9:
                    AddNote(header[9], swpoi, size, 1, space);
                    swpoi.X += headerpos[9] * textsize;
                    break;
                case 10:
                    AddNote(header[10], swpoi, size, 1, 0.7);
                    swpoi.X += headerpos[10] * textsize;
                    break;
                case 11:
                    AddNote(header[11], swpoi, size, 1, 0.7);
                    swpoi.X += headerpos[11] * textsize;
                    break;
            }
        }
        // Each row sits 10 units below the previous one, and its line is drawn 3 units above the
        // new row. With a start Y of 100 and a unit of 1, the line is at 93 and the first row at
        // 90.
        hang -= 10 * textsize;
        Linepoint lp = new Linepoint();
        lp.starpoint = new Point3d(starpoi[0], hang + 3 * textsize, 0);
        // The line ends at the X reached after the last column, so it spans the full table width.
        lp.endpoint = new Point3d(swpoi.X, hang + 3 * textsize, 0);
        List<Linepoint> t = new List<Linepoint>();
        t.Add(lp);
        Createline(t);

        foreach (var item in groups)
        {
            var group = item;
            // Rows reuse the same column steps as the header, so their cells line up under the
            // header labels.
            Point3d swpoi2 = new Point3d(starpoi[0], hang, 0);
            for (int i = 0; i < 12; i++)
            {
                switch (i)
                {
                    case 0:
                        AddNote(group.group.Name, swpoi2, size, 1, space);
                        swpoi2.X += headerpos[0] * textsize;
                        break;
                    case 1:
                        AddNote(group.tool?.Name, swpoi2, size, 1, space);
                        swpoi2.X += headerpos[1] * textsize;
                        break;
                    case 2:
                        // Cells that depend on a tool get a null text when the group has no tool.
                        AddNote(group.tool == null ? null : group.toolnumber.ToString(), swpoi2, size, 2, space);
                        swpoi2.X += headerpos[2] * textsize;
                        break;
                    case 3:
                        if (group.methodname != null)
                        {
                            string at = group.methodname;
                            // Known tokens in the method name are removed or replaced by Chinese
                            // labels before the name is shown.
                            at = System.Text.RegularExpressions.Regex.Replace(at, @"_METHOD", "");
                            at = System.Text.RegularExpressions.Regex.Replace(at, @"ZHIXIAN", "直线");
                            at = System.Text.RegularExpressions.Regex.Replace(at, @"DUANCHAODAO", "端铣");
                            at = System.Text.RegularExpressions.Regex.Replace(at, @"CHUTOUJIN", "");
                            AddNote(at, swpoi2, size, 1, space);
                        }
                        swpoi2.X += headerpos[3] * textsize;
                        if (hasfea) swpoi2.X += headerpos[4] * textsize / 2 - 12 * textsize;
                        break;
                    case 4:
                        if (hasfea)
                        {
                            // The feature cell shows PlungeSpeed and FinishSpeed joined by a
                            // comma.
                            string fea = group.tool == null ? null : group.PlungeSpeed + "," + group.FinishSpeed;
                            AddNote(fea, swpoi2, size, 3, space, 1);
                            swpoi2.X += headerpos[4] * textsize / 2 + 12 * textsize;
                        }
                        break;
                    case 5:
                        // The "0" format rounds to a whole number, so 1234.6 is shown as 1235.
                        AddNote(group.tool == null ? null : group.speed.ToString("0"), swpoi2, size, 2, space);
                        swpoi2.X += headerpos[5] * textsize;
                        break;
                    case 6:
                        string feed = group.tool == null ? null : group.feed.ToString("0");
                        AddNote(feed, swpoi2, size, 2, space);
                        swpoi2.X += headerpos[6] * textsize;
                        break;
                    case 7:
                        // A null minz leaves this cell empty; otherwise the value is shown with
                        // two decimals.
                        string cut = group.minz == null ? null : group.minz.Value.ToString("0.00");
                        AddNote(cut, swpoi2, size, 2, space);
                        swpoi2.X += headerpos[7] * textsize;
                        break;
                    case 8:
                        // This uses nullable arithmetic: a null minz makes the sum null, and
                        // GetValueOrDefault then shows "0". For example, zmax 50 and minz 12.4
                        // give 40.6 + 3 = 43.6, which is shown as 44.
                        string zmayx = group.tool == null ? null : ((zmax - group.minz) + 3).GetValueOrDefault().ToString("0");
                        AddNote(zmayx, swpoi2, size, 2, space);
                        swpoi2.X += headerpos[8] * textsize;
                        break;
                    case 9:
                        // The h in the format is copied literally, so a time of 2.6 is shown as "3
                        // h".
                        string time = group.tool == null ? null : group.time.ToString("0 h");
                        AddNote(time, swpoi2, size, 2, space);
                        swpoi2.X += headerpos[9] * textsize;
                        break;
                    case 10:
                        // A feature count is written only when it is nonzero, and a cutter
                        // compensation cell shows "yes" only when cutcom is set. Otherwise the
                        // cells stay empty, but their width is still added.
                        if (group.feanum != 0)
                        {
                            string feanum2 = group.feanum.ToString();
                            AddNote(feanum2, swpoi2, size, 1, 0.7);
                        }
                        swpoi2.X += headerpos[10] * textsize;
                        break;
                    case 11:
                        if (group.cutcom)
                        {
                            string cutcom = "yes";
                            AddNote(cutcom, swpoi2, size, 1, 0.7);
                        }
                        swpoi2.X += headerpos[11] * textsize;
                        break;
                }
            }
            hang -= 10 * textsize;
            Linepoint lp2 = new Linepoint();
            lp2.starpoint = new Point3d(starpoi[0], hang + 3 * textsize, 0);
            lp2.endpoint = new Point3d(swpoi2.X, hang + 3 * textsize, 0);
            List<Linepoint> t2 = new List<Linepoint>();
            t2.Add(lp2);
            Createline(t2);
        }
    }
}
