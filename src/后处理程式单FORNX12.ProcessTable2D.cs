/*
 * Draws a process-sheet table in the work part as notes and separator lines. Sheel2D sizes a
 * preview rectangle from the WCS axes and the number of entries in seeldic. It hands those two
 * edge vectors through unmanaged memory to motion_cb, which redraws the rectangle at the cursor
 * while the user picks a screen point. After a pick and a text height, Text2D lays out a header
 * row and one row per ToolpathGroup of the first seeldic entry. Each cell advances X by a
 * per-column width scaled to the text height, and each row gets an underline through Createline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.UF;
using NXOpen.CAM;

public partial class 后处理程式单FORNX12

{

//---------------------文本显示------------------

    public void Sheel2D()
    {
        getsels();

        string prompt = "指定插入文本和图解的位置";
        VectorPair v = default(VectorPair);

        Vector3d x_, y_;
        workPart.WCS.CoordinateSystem.GetDirections(out x_, out y_);
        double[] xdirct, ydirct;
        xdirct = VectorToDoubleArray(x_);
        ydirct = VectorToDoubleArray(y_);

        ((UFVec3)UfSession.Vec3).Scale(208.6, xdirct, xdirct);
        UfSession.Vec3.Scale(10 * seeldic.Count, ydirct, ydirct);

        //----------------------一个文本框-----------------------

        v.x_y = xdirct;
        v.x_ny = ydirct;

        // The vectors are copied into unmanaged memory because the callback receives only an
        // IntPtr; false is passed because the freshly allocated block holds no earlier structure
        // to release.
        int siz = Marshal.SizeOf(v);
        IntPtr userdata = Marshal.AllocHGlobal(siz);

        Marshal.StructureToPtr(v, userdata, false);
        double[] sspoin = new double[3];

        UfSession.Ui.SpecifyScreenPosition(prompt, motion_cb, userdata, sspoin, out var fa, out var nx);
        // Freed only after SpecifyScreenPosition returns, since motion_cb reads this block on
        // every cursor move during that call.
        Marshal.FreeHGlobal(userdata);

        // Only a response of 1 carries on to the table; any other response ends the method without
        // drawing.
        int cex = nx == 1 ? 1 : 0;
        if (cex == 1)
        {
            CartesianCoordinateSystem wcs;
            // Get the coordinate system
            wcs = workPart.WCS.CoordinateSystem;

            AskBodyMax(out var xmin, out var xmax, wcs);
            var tanpoi = Tan_MAT_To_ABS(wcs);

            double[] getStarpoint;
            // The Z of this point becomes zmax in Text2D, the reference from which the depth
            // column is computed.
            getStarpoint = XFpoint(xmax, tanpoi);

            string[] zts = { "文本" };

            double[] zfc = { 6.0 };
            // One-field dialog seeded with 6.0; the entered value becomes the text height and,
            // through it, the column pitch in Text2D.
            UfSession.Ui.GetInputDoubles("文字高度", zts, 1, zfc, out var jg);
            if (jg == UFConstants.UF_UI_BACK || jg == UFConstants.UF_UI_CANCEL)
                return;

            // Only the first entry of seeldic is written; nothing is written if seeldic is empty.
            if (seeldic.Count == 0)
                return;
            var firstGroup = seeldic.ElementAt(0);
            Text2D(firstGroup.Value, sspoin, zfc[0], getStarpoint[2]);
        }
    }

    /// <summary>
    /// Reads the two edge vectors back on every call and traces a closed five-point outline:
    /// cursor, down by x_ny, across by x_y, back up by x_ny, then the cursor again. The cursor
    /// therefore marks the top-left corner of a box the size of the table.
    /// </summary>
    public void motion_cb(double[] screen_pos, ref UFUi.MotionCbData MotionCbData, IntPtr usedata)
    {
        VectorPair get_data = (VectorPair)Marshal.PtrToStructure(usedata, typeof(VectorPair));
        double[][] pp = new double[5][]
            {
                 new double [3],
                 new double [3],
                 new double [3],
                 new double [3],
                 new double [3],
            };

        pp[0] = screen_pos;
        UfSession.Vec3.Sub(screen_pos, get_data.x_ny, pp[1]);
        UfSession.Vec3.Add(pp[1], get_data.x_y, pp[2]);
        UfSession.Vec3.Add(pp[2], get_data.x_ny, pp[3]);
        pp[4] = screen_pos;

        // DisplayOgpPolyline takes a 5x3 rectangular array, so the jagged points are copied row by
        // row.
        double[,] ppp = new double[5, 3];

        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 3; j++)
                ppp[i, j] = pp[i][j];
        }

        UfSession.Disp.DisplayOgpPolyline(MotionCbData.view_tag, ppp, 5);
    }

    public void Text2D(List<ToolpathGroup> groups, double[] starpoi, double size, double zmax)
    {

        bool aa = false;
        String[] ABCD = { "操作", "工序名称", "刀具名", "刀号", "加工方式", "高度(Z+3)", "切削速度(SFM)", "进给量(MMPR)", "最大深度", "时间(分钟)"
            , "程序号", "刀补"};
        // Widths are counted in pitches, one sixth of the text height. With the default 6.0 the
        // pitch is 1 and the first column is 35 units wide; at 12 it doubles to 70.
        double pitch = size / 6.0;
        double ff = 0.6;
        double[] width_py = { 35, 35, 15, 15, 46, 24, 24, 35, 15, 24, 24, 24 };
        double sumpoll = 8;
        double sumtoolname = 6;

        // Gathers the longest operation-name and tool-name lengths; a group with no tool counts as
        // length 1. The first two widths are only ever widened, never narrowed below 35, e.g. a
        // 42-character operation name makes column 0 42 pitches wide.
        for (int j = 0; j < groups.Count; j++)
        {

            if (groups[j].group.Name.Length > sumpoll)
                sumpoll = groups[j].group.Name.Length;

            double xsf = groups[j].tool == null ? 1 : groups[j].tool.Name.Length;
            if (xsf > sumtoolname)

                sumtoolname = xsf;
        }

        if (sumpoll > width_py[0])
            width_py[0] = sumpoll;


        if (sumtoolname > width_py[1])
            width_py[1] = sumtoolname;

        double startpointy = starpoi[1];

       // The header row sits at the picked point's X and Y, with Z forced to 0.
       Point3d data_py = new Point3d(starpoi[0], startpointy, 0);
        for (int ja = 0; ja < ABCD.Length; ja++)
        {

            switch (ja)
            {

                case 0:
                    AddNote(ABCD[0], data_py, size, 1, ff, 0);
                    data_py.X += width_py[0] * pitch;
                    break;
                case 1:
                    AddNote(ABCD[1], data_py, size, 1, ff, 0);
                    data_py.X += width_py[1] * pitch;
                    break;

                case 2:
                    AddNote(ABCD[2], data_py, size, 1, ff, 0);
                    data_py.X += width_py[2] * pitch;
                    break;
                case 3:
                    AddNote(ABCD[3], data_py, size, 1, ff, 0);
                    data_py.X += width_py[3] * pitch;

                    // Column 4 is drawn only when aa is set. The half-width-minus-12 shift here
                    // and the half-width-plus-12 shift in case 4 add up to the full column width.
                    // With aa false the column takes no space.
                    if (aa)
                        data_py.X += width_py[4] * pitch / 2 - 12 * pitch;

                    break;
                case 4:
                    if (aa)
                    {
                        AddNote(ABCD[4], data_py, size, 1, ff, 1);
                        data_py.X += width_py[4] * pitch / 2 + 12 * pitch;
                    }
                    break;
                case 5:
                    AddNote(ABCD[5], data_py, size, 1, ff, 0);
                    data_py.X += width_py[5] * pitch;
                    break;
                case 6:
                    AddNote(ABCD[6], data_py, size, 1, ff, 0);
                    data_py.X += width_py[6] * pitch;
                    break;
                case 7:
                    AddNote(ABCD[7], data_py, size, 1, ff, 0);
                    data_py.X += width_py[7] * pitch;
                    break;
                case 8:
                    AddNote(ABCD[8], data_py, size, 1, ff, 0);
                    data_py.X += width_py[8] * pitch;
                    break;
                case 9:
                    AddNote(ABCD[9], data_py, size, 1, ff, 0);
                    data_py.X += width_py[9] * pitch;
                    break;

                case 10:
                    AddNote(ABCD[10], data_py, size, 1, 0.7, 0);
                    data_py.X += width_py[10] * pitch;
                    break;

                case 11:
                    AddNote(ABCD[11], data_py, size, 1, 0.7, 0);
                    data_py.X += width_py[11] * pitch;
                    break;
            }
        }
        // Rows are 10 pitches apart, and each underline sits 3 pitches above the next row's
        // baseline. With pitch 1 and the header at Y=100, the line is drawn at 93 and the first
        // row at 90.
        startpointy -= (10* pitch);

        // The line ends at the X reached after the last header column, so it spans the whole
        // table. Rows advance by the same widths, so their lines end at the same X.
        Linepoint startPoint = new Linepoint()    //起始点坐标
        {
            starpoint = new Point3d
            {
                X = starpoi[0],
                Y = startpointy + 3 * pitch,
                Z = 0,
            },
            endpoint = new Point3d   //结束点坐标
            {
                X = data_py.X,
                Y = startpointy + 3 * pitch,
                Z = 0,
            },
        };

        List<Linepoint> starList = new List<Linepoint>();
        starList.Add(startPoint);          //将线段添加到列表中

        Createline(starList);

        foreach (ToolpathGroup gr in groups)
        {
            var group = gr.group;
            var tool = gr.tool;

                        // Each row restarts at the table's left edge, at the current row Y.
                        Point3d data = new Point3d(starpoi[0], startpointy, 0);

            for (int ja = 0; ja < 12; ja++)
            {


                switch (ja)
                {

                    case 0:
                        AddNote(group.Name, data, size, 1, ff, 0);
                        data.X += width_py[0] * pitch;
                        break;
                    case 1:
                        // When the group has no tool, tool-dependent cells get null text but still
                        // advance X, so later columns stay aligned.
                        string cutname = tool == null ? null : tool.Name;
                        AddNote(cutname, data, size, 1, ff, 0);
                        data.X += width_py[1] * pitch;
                        break;
                    case 2:
                        string cutnum = tool == null ? null : gr.toolnumber.ToString();
                        AddNote(cutnum, data, size, 2, ff, 0);
                        data.X += width_py[2] * pitch;
                        break;

                    case 3:
                        // Shortens method names, and the order of the replacements matters.
                        // PERIMETER_METHOD must become CONTOUR before the bare PERIMETER removal
                        // runs, otherwise it would be left as _METHOD. POCKET_METHOD gives POC,
                        // and a name starting POCKET_WITH_ loses that prefix.
                        if (gr.methodname != null)
                        {
                            string str = gr.methodname;
                            str = Regex.Replace(str, "POCKET_METHOD", "POC");
                            str = Regex.Replace(str, "POCKET_WITH_", "");
                            str = Regex.Replace(str, "PERIMETER_METHOD", "CONTOUR");
                            str = Regex.Replace(str, "PERIMETER", "");

                            AddNote(str, data, size, 1, ff, 0);
                        }

                        data.X += width_py[3] * pitch;
                        if (aa)
                            data.X += width_py[4] * pitch / 2 - 12 * pitch;


                        break;

                    case 4:
                        if (aa)
                        {
                            string endstartrate = tool == null ? null : $"{gr.ps}&{gr.fs}";
                            AddNote(endstartrate, data, size, 3, ff, 1);
                            data.X += width_py[4] * pitch / 2 + 12 * pitch;

                        }
                        break;

                    case 5:
                        string speed = tool == null ? null : gr.speed.ToString("f0");
                        AddNote(speed, data, size, 2, ff, 0);
                        data.X += width_py[5] * pitch;
                        break;

                    case 6:
                        string feed = tool == null ? null : gr.feed.ToString("f0");
                        AddNote(feed, data, size, 2, ff, 0);
                        data.X += width_py[6] * pitch;
                        break;

                    case 7:
                        // minz is nullable; a null minz leaves this cell empty rather than
                        // printing 0.
                        string high = gr.minz == null ? null : gr.minz.GetValueOrDefault().ToString("f2");
                        AddNote(high, data, size, 2, ff, 0);
                        data.X += width_py[7] * pitch;
                        break;

                    case 8:
                        // Depth is zmax minus minz plus 3, rounded to whole units, so zmax 25 and
                        // minz -10 give 38. A null minz makes the lifted result null, which
                        // GetValueOrDefault prints as 0.
                        string maxdata = tool == null ? null : ((zmax - gr.minz) + 3).GetValueOrDefault().ToString("f0");
                        AddNote(maxdata, data, size, 2, ff, 0);
                        data.X += width_py[8] * pitch;
                        break;

                    case 9:
                        string time = tool == null ? null : gr.time.ToString("f3");
                        AddNote(time, data, size, 2, ff, 0);
                        data.X += width_py[9] * pitch;
                        break;

                    case 10:
                        // A program number of zero leaves this cell blank, as does cutcom false
                        // for the G41 cell; both still advance X.
                        if (gr.feanum != 0)
                        {
                            string feanum = gr.feanum.ToString();
                            AddNote(feanum, data, size, 1, 0.7, 0);
                        }
                        data.X += width_py[10] * pitch;
                        break;

                    case 11:
                        if (gr.cutcom)
                        {
                            string min = "G41";
                            AddNote(min, data, size, 1, 0.7, 0);
                        }
                        data.X += width_py[11] * pitch;
                        break;

                }

            }


            // Moves down before drawing this row's underline, using the same spacing as the
            // header.
            startpointy -= 10 * pitch;  //下一行引线的Y方向起始点位置

            Linepoint startPoint1 = new Linepoint()    //起始点坐标
            {
                starpoint = new Point3d
                {
                    X = starpoi[0],
                    Y = startpointy + 3 * pitch,
                    Z = 0,
                },
                endpoint = new Point3d   //结束点坐标
                {
                    X = data.X,
                    Y = startpointy + 3 * pitch,
                    Z = 0,
                },
            };

            List<Linepoint> starList1 = new List<Linepoint>();
            starList1.Add(startPoint1);          //将线段添加到列表中

            Createline(starList1);
        }

    }
}
