/*
 * Draws a 2D table of machining operation groups as notes and lines on the work plane. Sheel2D
 * scales the WCS X and Y axes into box sides and passes them to motion_cb through unmanaged
 * memory. motion_cb draws a box that follows the cursor until the user picks a screen position.
 * Sheel2D then reads the highest point from the WCS extents and asks for a text size. Text2D
 * writes a header row, then one row per group of the first seeldic entry, with a rule under each
 * row.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using StringTable = Resources2.StringTable;

public partial class 后处理程式单FORNX1926
{
//程式单
/// <summary>
///         制作2D程式单
/// </summary>
public void Sheel2D()
{
    // getsels runs before seeldic is read below, both for the preview height and for the printed
    // rows.
    getsels();

    string prompt = StringTable.cCl7oumwfb(9986);
    MotionPair data = new MotionPair();

    NXOpen.Vector3d X_CS_WCS =new NXOpen.Vector3d() ;
    NXOpen.Vector3d Y_CS_WCS = new NXOpen.Vector3d();
    workPart.WCS.CoordinateSystem.GetDirections(out X_CS_WCS, out Y_CS_WCS);
    double[] vec_x1 = VECDou(X_CS_WCS);
    double[] vec_y1 = VECDou(Y_CS_WCS);

    // The preview box is 208.6 units wide along WCS X and 10 units tall per seeldic entry along
    // WCS Y; with 3 entries the box is 30 tall.
    UfSession.Vec3.Scale(208.6, vec_x1, vec_x1);
    UfSession.Vec3.Scale(10 * seeldic.Count, vec_y1, vec_y1);

    data.PositiveSide = vec_x1;
    data.NegativeSide = vec_y1;

    // The scaled sides are copied into unmanaged memory so the UF callback can read them back
    // through its usedata pointer.
    int Intsize = Marshal.SizeOf(data);
    IntPtr ptr = Marshal.AllocHGlobal(Intsize);
    Marshal.StructureToPtr(data, ptr, false);

    double[] pos = new double[3];
    Tag view;
    int inchoice;
    UFUi.MotionFnT callback = new UFUi.MotionFnT(motion_cb);
    UfSession.Ui.SpecifyScreenPosition(prompt, callback, ptr, pos, out view, out inchoice);

    // The table is drawn only when the reported choice equals 1; any other response returns with
    // nothing drawn.
    bool choiceyesorno = (inchoice == 1);

    if (!choiceyesorno)
        return;

    double[] terrain;
    double[] maxmin;
    AskBodyMax(out terrain, out maxmin, workPart.WCS.CoordinateSystem);
    double[] matrix = Tan_MAT_To_ABS(workPart.WCS.CoordinateSystem);
    // Only max[2], the top Z of the extents after the matrix transform, is used later as zmax for
    // the clamp height column.
    double[] max = XFpoint(maxmin, matrix);

    // Six is the size shown in the input box by default; Text2D divides the size by 6, so at 6 one
    // column unit equals one model unit.
    double[] Mtdata = { 6 };
    int n = 0;
    UfSession.Ui.GetInputDoubles(StringTable.cCl7oumwfb(10006), new string[] { StringTable.cCl7oumwfb(10000) }, 1, Mtdata, out n);
    // Back and Cancel both leave without drawing anything.
    if (n == UFConstants.UF_UI_BACK || n == UFConstants.UF_UI_CANCEL)
        return;

    // Only the first geometry entry's groups are printed; nothing is printed if seeldic is empty.
    if (seeldic.Count == 0)
        return;
    KeyValuePair<OrientGeometry, List<OrientGroup>> kvp = seeldic.ElementAt(0);
    Text2D(kvp.Value, pos, Mtdata[0], max[2]);   
    
}

/// <summary>
/// Called repeatedly while the cursor moves, drawing a closed outline whose corner sits at the
/// cursor.
/// </summary>
public void motion_cb(double[] screen_pos, ref UFUi.MotionCbData MotionCbData, IntPtr usedata)
{
    //获取对话框中存储的数据
    MotionPair data = (MotionPair)Marshal.PtrToStructure(usedata, typeof(MotionPair));

    //计算控制框的点
    double[][] pairpoints;
    pairpoints = new double[5][];
    pairpoints[0] = screen_pos;
    pairpoints[1] = new double[3];
    pairpoints[2] = new double[3];
    pairpoints[3] = new double[3];

    // The corners run P, P−N, P−N+Pos, P+Pos and back to P, where P is the cursor, N is
    // NegativeSide and Pos is PositiveSide, so the box hangs below and to the right of the cursor
    // along the WCS axes.
    UfSession.Vec3.Sub(screen_pos, data.NegativeSide, pairpoints[1]);
    UfSession.Vec3.Add(pairpoints[1], data.PositiveSide, pairpoints[2]);
    UfSession.Vec3.Add(pairpoints[2], data.NegativeSide, pairpoints[3]);
    pairpoints[4] = screen_pos;

    // DisplayOgpPolyline takes a flat n×3 array, so the jagged array is copied point by point; the
    // fifth point repeats the first to close the outline.
    double[,] poso = new double[5, 3];
    for (int i = 0; i < 5; i++)
        for (int j = 0; j < 3; j++)
        {
            poso[i, j] = pairpoints[i][j];
        }

    //画控制框
    UfSession.Disp.DisplayOgpPolyline(MotionCbData.view_tag, poso, 5);

    return;
}


/// <summary>
///         添加2D文本
/// </summary>
public void Text2D(List<OrientGroup> groups, double[] starpoi, double size, double zmax)
{
    // While dataacess is false, column 4 draws nothing and adds no width, and column 3 gets no
    // extra shift.
    bool dataacess = false;
    string[] neirong = { StringTable.cCl7oumwfb(10022), StringTable.cCl7oumwfb(7458), StringTable.cCl7oumwfb(7468), StringTable.cCl7oumwfb(7484), StringTable.cCl7oumwfb(10032), StringTable.cCl7oumwfb(7520), StringTable.cCl7oumwfb(7544), StringTable.cCl7oumwfb(10042), StringTable.cCl7oumwfb(7574), StringTable.cCl7oumwfb(6324), StringTable.cCl7oumwfb(10054), StringTable.cCl7oumwfb(10062) };
    
    // Widths in lenth are in character units scaled by size_zi; at size 12, size_zi is 2 and the
    // first column is 70 wide.
    double size_zi = size / 6;
    double mo = 0.6;

    double[] lenth = { 35, 35, 15, 15, 46, 24, 24, 35, 15, 24, 24, 24 };

    double maxname = 8;
    double maxtool = 6;
    // Column 0 widens to the longest group name and column 1 to the longest tool name, but only
    // beyond their base widths of 35. A 40-character name sets lenth[0] to 40; a missing tool
    // counts as length 1.
    foreach (OrientGroup gr in groups)
    {
        if (gr.group.Name.Length > maxname)
            maxname = gr.group.Name.Length;
        double toolname = gr.tool == null ? 1 : gr.tool.Name.Length;
        if (toolname > maxtool)
            maxtool = toolname;
    }
    if (maxname > lenth[0])
        lenth[0] = maxname;
    if (maxtool > lenth[1])
        lenth[1] = maxtool;


    double cur_y = starpoi[1];

    Point3d p1 = new Point3d(starpoi[0], cur_y, 0);

    // Header cells are placed left to right at the pick point's Y with Z 0; p1.X ends at the
    // table's right edge, which is reused for the rule length.
    for (int i = 0; i < 12; i++)
    {
        switch (i)
        {
            case 0:
                AddNote(neirong[0], p1, size, 1, mo, 0);
                p1.X += lenth[0] * size_zi;
                break;

            case 1:
                AddNote(neirong[1], p1, size, 1, mo, 0);
                p1.X += lenth[1] * size_zi;
                break;

            case 2:
                AddNote(neirong[2], p1, size, 1, mo, 0);
                p1.X += lenth[2] * size_zi;
                break;

            case 3:
                AddNote(neirong[3], p1, size, 1, mo, 0);
                p1.X += lenth[3] * size_zi;

                if (dataacess)
                    p1.X += ((lenth[4] * size_zi) / 2) - 12 * size_zi;

                break;

            case 4:
                if (dataacess)
                {
                    AddNote(neirong[4], p1, size, 1, mo, 1);
                    p1.X += (lenth[4] * size_zi) / 2 + 12 * size_zi;
                }
                break;

            case 5:
                AddNote(neirong[5], p1, size, 1, mo, 0);
                p1.X += lenth[5] * size_zi;
                break;

            case 6:
                AddNote(neirong[6], p1, size, 1, mo, 0);
                p1.X += lenth[6] * size_zi;
                break;

            case 7:
                AddNote(neirong[7], p1, size, 1, mo, 0);
                p1.X += lenth[7] * size_zi;
                break;

            case 8:
                AddNote(neirong[8], p1, size, 1, mo, 0);
                p1.X += lenth[8] * size_zi;
                break;

            case 9:
                AddNote(neirong[9], p1, size, 1, mo, 0);
                p1.X += lenth[9] * size_zi;
                break;

            case 10:
                AddNote(neirong[10], p1, size, 1, 0.7, 0);
                p1.X += lenth[10] * size_zi;
                break;
            case 11:
                AddNote(neirong[11], p1, size, 1, 0.7, 0);
                p1.X += lenth[11] * size_zi;
                break;

        }


    }
    // Rows are 10 units apart and each rule sits 3 units above the next row's baseline. At size 6
    // the header is at y, the rule at y−7 and the first data row at y−10.
    cur_y -= 10 * size_zi;
    NXOpen.Point3d pointwei1 = new NXOpen.Point3d(starpoi[0], cur_y + (3 * size_zi), 0);
    NXOpen.Point3d pointwei2 = new NXOpen.Point3d(p1.X, cur_y + (3 * size_zi), 0);
    Linepoint po = new Linepoint();
    po.starpoint = pointwei1;
    po.endpoint = pointwei2;
    List<Linepoint> liness = new List<Linepoint>();
    liness.Add(po);

    Createline(liness);

    // Every column advances X even when its cell is skipped or null, so data cells stay under
    // their headers.
    foreach (OrientGroup gr in groups)
    {
        Point3d pointz = new Point3d(starpoi[0], cur_y, 0);
        for (int i = 0; i < 12; i++)
        {
            switch (i)
            {
                case 0:
                    AddNote(gr.group.Name, pointz, size, 1, mo, 0);
                    pointz.X += lenth[0] * size_zi;
                    break;

                case 1:
                    var toolname = gr.tool == null ? null : gr.tool.Name;
                    AddNote(toolname, pointz, size, 1, mo, 0);
                    pointz.X += lenth[1] * size_zi;
                    break;

                case 2:
                    var toolid = gr.tool == null ? null : gr.toolnumber + "";
                    // The fourth AddNote argument is 1 for the name and method columns and 2 for
                    // the numeric columns.
                    AddNote(toolid, pointz, size, 2, mo, 0);
                    pointz.X += lenth[2] * size_zi;
                    break;

                case 3:
                    // The method text passes through four regex replacements in order, the last
                    // one deleting its matches, before it is drawn. A null method leaves the cell
                    // empty but still takes up its width.
                    if ((gr.methodname != null))
                    {
                        string methodText = gr.methodname;
                        methodText = Regex.Replace(methodText, StringTable.cCl7oumwfb(10070), StringTable.cCl7oumwfb(10098));
                        methodText = Regex.Replace(methodText, StringTable.cCl7oumwfb(10106), StringTable.cCl7oumwfb(8614));
                        methodText = Regex.Replace(methodText, StringTable.cCl7oumwfb(10146), StringTable.cCl7oumwfb(8622));
                        methodText = Regex.Replace(methodText, StringTable.cCl7oumwfb(10176), "");

                        AddNote(methodText, pointz, size, 1, mo, 0);
                    }
                    pointz.X += lenth[3] * size_zi;
                    if (dataacess)
                        pointz.X += ((lenth[4] * size_zi) / 2) - 12 * size_zi;

                    break;

                case 4:
                    if (dataacess)
                    {
                        string shuju = gr.tool == null ? null : string.Format(StringTable.cCl7oumwfb(7500), gr.ps) + StringTable.cCl7oumwfb(3346) + string.Format(StringTable.cCl7oumwfb(7500), gr.fs);
                        AddNote(shuju, pointz, size, 3, mo, 1);
                        pointz.X += (lenth[4] * size_zi) / 2 + 12 * size_zi;
                    }
                    break;

                case 5:
                    string shuju1 = gr.tool == null ? null : gr.speed.ToString(StringTable.cCl7oumwfb(7528));
                    AddNote(shuju1, pointz, size, 2, mo, 0);
                    pointz.X += lenth[5] * size_zi;
                    break;

                case 6:
                    var feed = gr.tool == null ? null : gr.feed.ToString(StringTable.cCl7oumwfb(7528));
                    AddNote(feed, pointz, size, 2, mo, 0);
                    pointz.X += lenth[6] * size_zi;
                    break;

                case 7:
                    // minz is nullable; a null minz gives a null cell text instead of a number.
                    var minz = gr.minz == null ? null : gr.minz.GetValueOrDefault().ToString(StringTable.cCl7oumwfb(7562));
                    AddNote(minz, pointz, size, 2, mo, 0);
                    pointz.X += lenth[7] * size_zi;
                    break;

                case 8:
                    // Clamp height is zmax − minz + 3. With zmax 50 and minz 12 it is 41. A null
                    // minz makes the sum null, and ?? turns it into 0.
                    var clampHeight = gr.tool == null ? null : (((zmax - gr.minz) + 3) ?? 0).ToString(StringTable.cCl7oumwfb(7528));
                    AddNote(clampHeight, pointz, size, 2, mo, 0);
                    pointz.X += lenth[8] * size_zi;
                    break;

                case 9:
                    var timeout = gr.tool == null ? null : (gr.time).ToString(StringTable.cCl7oumwfb(7590));
                    AddNote(timeout, pointz, size, 2, mo, 0);
                    pointz.X += lenth[9] * size_zi;
                    break;

                case 10:
                    // A zero feanum leaves the cell blank.
                    if (gr.feanum != 0)
                    {
                        var text1 = gr.feanum.ToString();
                        AddNote(text1, pointz, size, 1, 0.7, 0);
                    }
                    pointz.X += lenth[10] * size_zi;
                    break;

                case 11:
                    // A fixed string-table text is written only when cutcom is true.
                    if (gr.cutcom != false)
                    {
                        string text1 = StringTable.cCl7oumwfb(10230);
                        AddNote(text1, pointz, size, 1, 0.7, 0);
                    }
                    pointz.X += lenth[11] * size_zi;
                    break;
            }


        }

        // The rule under each row runs from the table's left edge to pointz.X, so its length
        // matches the header rule.
        cur_y -= 10 * size_zi;
        NXOpen.Point3d pointnew1 = new NXOpen.Point3d(starpoi[0], cur_y + (3 * size_zi), 0);
        NXOpen.Point3d pointnew2 = new NXOpen.Point3d(pointz.X, cur_y + (3 * size_zi), 0);
        Linepoint poin = new Linepoint();
        poin.starpoint = pointnew1;
        poin.endpoint = pointnew2;
        List<Linepoint> lines = new List<Linepoint>();
        lines.Add(poin);

        Createline(lines);
    }

    return;
}

}
