/*
 * Draws a summary table of operation groups into the work part as 2D notes and lines. Sheel2D lets
 * the user drag a rectangular preview to a screen position and asks for a text size. It then
 * passes the first value of seeldic to Text2D. The preview's two extent vectors reach motion_cb
 * through unmanaged memory, because the callback receives its data only as an IntPtr. Text2D
 * writes a row of twelve column labels, then one row per OperationGroup, and draws a horizontal
 * line under each row. Column widths and row pitch are scaled by size/6.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using NXOpen.Features;
using Resources2;
using static NXOpen.UF.UFUi;



public partial class 后处理程式单FORNX11
{
    public void Sheel2D()
    {
        getsels();
        string name = (string)LookupString(9986);
        MotionVectors data = new MotionVectors();
        NXOpen.Vector3d x_dir, y_dir;
        workPart.WCS.CoordinateSystem.GetDirections(out x_dir, out y_dir);
        double[] x_x = VectorToDoubles(x_dir);
        double[] y_x = VectorToDoubles(y_dir);
        // The preview extends a fixed 208.6 along WCS X and 10 per seeldic entry along WCS Y. For
        // example, 3 entries give 30, which matches the 10-unit row pitch Text2D uses at the
        // default size 6.
        ufSession.Vec3.Scale(208.6, x_x, x_x);
        ufSession.Vec3.Scale(10 * seeldic.Count, y_x, y_x);
        data.XAndY = x_x;
        data.XAndNotY = y_x;
        // The struct is copied into unmanaged memory so motion_cb can rebuild it with
        // PtrToStructure from the IntPtr it is handed.
        int dataSize = Marshal.SizeOf(data);
        IntPtr dataPtr = Marshal.AllocHGlobal(dataSize);
        Marshal.StructureToPtr(data, dataPtr, false);
        double[] screenPos = new double[3];
        Tag viewTag;
        int response;
        ufSession.Ui.SpecifyScreenPosition(name, new UFUi.MotionFnT(motion_cb), dataPtr, screenPos, out viewTag, out response);
        // Only response 1 continues. Any other response ends the command before any note is
        // created.
        bool ist = response == 1;
        if (!ist)
            return;
        // The third component of the point XFpoint builds from yy and the WCS origin becomes zmax,
        // the reference height used for column 8 in Text2D.
        AskBodyMax(out double[] xx, out double[] yy, (NXOpen.CartesianCoordinateSystem)workPart.WCS.CoordinateSystem);
        double[] origin = Tan_MAT_To_ABS((NXOpen.CartesianCoordinateSystem)workPart.WCS.CoordinateSystem);
        double[] space_point = XFpoint(yy, origin);
        // The dialog is preloaded with 6, the size at which sizexx is 1, so the column widths are
        // used at face value.
        double[] ss = new double[1] { 6 };
        int inputResponse = 0;
        string[] items = new string[] { (string)LookupString(10000) };
        ufSession.Ui.GetInputDoubles((string)LookupString(10006), items, 1, ss, out inputResponse);
        if (inputResponse == UFConstants.UF_UI_BACK || inputResponse == UFConstants.UF_UI_CANCEL)
            return;
        // Only the first seeldic entry is drawn. The picked screen position supplies the table's
        // top-left X and Y.
        Text2D(seeldic.ElementAt(0).Value, screenPos, ss[0], space_point[2]);
    }

    /// <summary>
    /// Runs on each cursor move during the screen-position pick and draws a temporary rectangle
    /// anchored at the cursor.
    /// </summary>
    public void motion_cb(double[] screen_pos, ref UFUi.MotionCbData MotionCbData
    , IntPtr usedata)
    {
        object User_Data = Marshal.PtrToStructure(usedata, typeof(MotionVectors));
        MotionVectors data = (MotionVectors)User_Data;
        double[][] origin = new double[5][];

        origin[0] = new double[3];
        origin[1] = new double[3];
        origin[2] = new double[3];
        origin[3] = new double[3];
        origin[4] = new double[3];

        // Corners trace right and down from the cursor. With cursor (0,0,0), XAndY (208.6,0,0) and
        // XAndNotY (0,30,0), the points are (0,0), (0,-30), (208.6,-30), (208.6,0) and (0,0).
        origin[0] = screen_pos;
        ufSession.Vec3.Sub(screen_pos, data.XAndNotY, origin[1]);
        ufSession.Vec3.Add(origin[1], data.XAndY, origin[2]);
        ufSession.Vec3.Add(origin[2], data.XAndNotY, origin[3]);
        origin[4] = screen_pos;

        // The UF polyline call takes a flat n-by-3 array, so the jagged points are copied into
        // one.
        double[,] array7 = new double[5, 3];
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                array7[i, j] = origin[i][j];
            }
        }
        // Five points are passed, and the last one repeats the first, so the outline closes.
        ufSession.Disp.DisplayOgpPolyline(MotionCbData.view_tag, array7, 5);
    }



    public void Text2D(System.Collections.Generic.List<OperationGroup> groups,double[] starpoi,double size, double zmax)//当前选择了几个组
    {
        bool jj = false;
        string[] txts = new string[]
        {
            StringTable.GetString(10022), StringTable.GetString(7458), StringTable.GetString(7468), StringTable.GetString(7484),
            StringTable.GetString(10032), StringTable.GetString(7520), StringTable.GetString(7544), StringTable.GetString(10042),
            StringTable.GetString(7574), StringTable.GetString(6324), StringTable.GetString(10054), StringTable.GetString(10062)
        };
        double physize = 0.6;
        // Every width and row step is multiplied by size/6. For example, size 12 doubles all
        // spacing compared with the default 6.
        double sizexx = size / 6;
        // Default column widths, in units of sizexx, indexed the same way as txts and the switch
        // cases.
        double[] sizexxy = new double[12] { 35, 35, 15, 15, 46, 24, 24, 35, 15, 24, 24, 24 };
        // These are the floor lengths for group names and tool names. They only matter when a name
        // exceeds the default width of 35.
        double lent0 = 8;
        double lent1 = 6;
        for (int j = 0; j < groups.Count; j++)
        {
            var b = groups[j].group.Name.Length;
            if (b > lent0)
                lent0 = groups[j].group.Name.Length;
            // A group without a tool counts as length 1, so tool.Name is never read in that case.
            var cc = groups[j].tool == null ? 1 : groups[j].tool.Name.Length;
            if (cc > lent1)
                lent1 = cc;
        }
        // Only columns 0 and 1 grow with their content. For example, a 40-character group name
        // widens column 0 from 35 to 40.
        if (lent0 > sizexxy[0]) sizexxy[0] = lent0;
        if (lent1 > sizexxy[1]) sizexxy[1] = lent1;

        double d_start = starpoi[1];
        // Z is fixed at 0, so the table lies in the XY plane whatever Z the screen pick returned.
        var startpot = new Point3d(starpoi[0], d_start, 0);
        for (int n = 0; n < 12; n++)//单位mm
        {
            switch (n)
            {
                case 0:
                    AddNote(txts[0], startpot, size, 1, physize, 0);
                    startpot.X += sizexxy[0] * sizexx;
                    break;
                case 1:
                    AddNote(txts[1] , startpot, size, 1, physize, 0);
                    startpot.X += sizexxy[1] * sizexx;
                    break;
                case 2:
                    AddNote(txts[2] , startpot, size, 1, physize, 0);
                    startpot.X += sizexxy[2] * sizexx;
                    break;
                case 3:
                    AddNote(txts[3] , startpot, size, 1, physize, 0);
                    startpot.X += sizexxy[3] * sizexx;
                    // When jj is set, column 4 is split around its note. Case 3 advances width/2 -
                    // 12, and case 4 advances width/2 + 12, so together they move the full column
                    // width. For example, width 46 at sizexx 1 gives 11, then 35.
                    if (jj)
                        startpot.X += sizexxy[4] * sizexx / 2 - 12 * sizexx;
                    break;
                case 4:
                    if (jj)//刀尖半径
                    {
                        AddNote(txts[4] , startpot, size, 1, physize, 1);
                        startpot.X += sizexxy[4] * sizexx / 2 + 12 * sizexx;
                    }
                    break;
                case 5:
                    AddNote(txts[5], startpot, size, 1, physize, 0);//方式
                    startpot.X += sizexxy[5] * sizexx;
                    break;
                case 6:
                    AddNote(txts[6] , startpot, size, 1, physize, 0);
                    startpot.X += sizexxy[6] * sizexx;
                    break;
                case 7:
                    AddNote(txts[7], startpot, size, 1, physize, 0);
                    startpot.X += sizexxy[7] * sizexx;
                    break;
                case 8:
                    AddNote(txts[8] , startpot, size, 1, physize, 0);
                    startpot.X += sizexxy[8] * sizexx;
                    break;
                case 9:
                    AddNote(txts[9], startpot, size, 1, physize, 0);
           
                    startpot.X += sizexxy[9] * sizexx;
                    break;
                case 10:
                    // Columns 10 and 11 pass 0.7 where the other columns pass physize, which is
                    // 0.6.
                    AddNote(txts[10] , startpot, size, 1, 0.7, 0);
                    startpot.X += sizexxy[10] * sizexx;
                    break;
                case 11:
                    AddNote(txts[11] , startpot, size, 1, 0.7, 0);
                    startpot.X += sizexxy[11] * sizexx;
                    break;
            }
        }

        // Each row steps down 10*sizexx, and its underline sits 3*sizexx above the next row. For
        // example, at size 6 with the header at Y 100, the line is at Y 93 and the first group row
        // is at Y 90.
        d_start -= 10 * sizexx; var pota = new Point3d(starpoi[0], d_start + 3 * sizexx, 0); var potb = new Point3d(startpot.X, d_start + 3 * sizexx, 0);
        // The line runs from the table's left X to the X where the header loop stopped, so it
        // spans every column drawn.
        Linepoint hang = new Linepoint { starpoint = pota, endpoint = potb };
        List<Linepoint> hangs = new List<Linepoint>();
        hangs.Add(hang);
        Createline(hangs);
        foreach (OperationGroup gr in groups)
        {
          
            // Each group row restarts at the left edge and reuses the same width table, so cells
            // line up under the header.
            var starpot = new Point3d(starpoi[0], d_start, 0);
            for (int n = 0; n < 12; n++)//单位mm
            {
                switch (n)
                {
                    case 0:
                        AddNote(gr.group.Name, starpot, size, 1,physize, 0);
                        starpot.X += sizexxy[0] * sizexx;
                        break;
                    case 1:
                        var tt = gr.tool == null ? null : gr.tool.Name;
                        AddNote(tt, starpot, size, 1, physize, 0);
                        starpot.X += sizexxy[1] * sizexx;
                        break;
                    case 2:
                        // The tool number is shown only when a tool exists. Otherwise the cell
                        // gets a null note text.
                        var x = gr.tool == null ? null : gr.toolnumber.ToString();
                        AddNote(x, starpot, size, 2, physize, 0);
                        starpot.X += sizexxy[2] * sizexx;
                        break;
                    case 3:
                        if (gr.methodname != null)
                        {
                            var method = gr.methodname;
                            // The method name goes through four string-table regex replacements in
                            // order. The last one deletes its matches.
                            method = Regex.Replace(method, StringTable.GetString(10070), StringTable.GetString(10098));
                            method = Regex.Replace(method, StringTable.GetString(10106), StringTable.GetString(8614));
                            method = Regex.Replace(method, StringTable.GetString(10146), StringTable.GetString(8622));
                            method = Regex.Replace(method, StringTable.GetString(10176), "");
                            AddNote(method, starpot, size, 1, physize, 0);
                        }
                        // The column advances even when no note is written, so later cells stay
                        // aligned.
                        starpot.X += sizexxy[3] * sizexx;
                        if (jj)
                            starpot.X += sizexxy[4] * sizexx / 2 - 12 * sizexx;
                        break;
                    case 4:
                        if (jj)
                        {
                            var bjj = gr.tool == null ? null : string.Format(StringTable.GetString(7500), gr.PlungeSpeed) + StringTable.GetString(3346) + string.Format(StringTable.GetString(7500), gr.FeedSpeed);
                            AddNote(bjj, starpot, size, 3, physize, 1);
                            starpot.X += sizexxy[4] * sizexx / 2 + 12 * sizexx;
                        }
                        break;
                    case 5:
                        var spd = gr.tool == null ? null : gr.speed.ToString(StringTable.GetString(7528));
                        AddNote(spd, starpot, size, 2, physize, 0);
                        starpot.X += sizexxy[5] * sizexx;
                        break;
                    case 6:
                        var fed = gr.tool == null ? null : gr.feed.ToString(StringTable.GetString(7528));
                        AddNote(fed, starpot, size, 2, physize, 0);
                        starpot.X += sizexxy[6] * sizexx;
                        break;
                    case 7:
                        // A missing minz leaves the cell empty instead of printing a number.
                        var i = gr.minz.HasValue ? gr.minz.Value.ToString(StringTable.GetString(7562)) : null;
                        AddNote(
                            i
                            , starpot, size, 2, physize, 0);
                        starpot.X += sizexxy[7] * sizexx;
                        break;
                    case 8:
                        // The arithmetic on the nullable minz stays null when minz is null, and
                        // GetValueOrDefault then prints 0. For example, zmax 50 and minz -20 give
                        // 50 + 20 + 3 = 73.
                        var klj = gr.tool == null ? null : (zmax - gr.minz + 3).GetValueOrDefault().ToString(StringTable.GetString(7528));
                        AddNote(
                            klj
                                 , starpot, size, 2, physize, 0);
                        starpot.X += sizexxy[8] * sizexx;
                        break;
                    case 9:
                        var kll = gr.tool == null ? null : gr.time.ToString(StringTable.GetString(7590));
                        AddNote(kll
                                    , starpot, size, 2, physize, 0);
                        starpot.X += sizexxy[9] * sizexx;
                        break;
                    case 10:
                        // A feanum of zero leaves the cell blank while still reserving its width.
                        if (gr.feanum != 0)
                        {
                            
                            var fea = gr.feanum.ToString();
                            AddNote(fea, starpot, size, 1, 0.7, 0);
                        }
                        starpot.X += sizexxy[10] * sizexx;
                        break;
                    case 11:
                        // The string-table text appears only for groups with cutcom set.
                        if (gr.cutcom)
                        {
                            var cutr = StringTable.GetString(10230);
                            AddNote(cutr, starpot, size, 1, 0.7, 0);
                        }
                        starpot.X += sizexxy[11] * sizexx;
                        break;
                }
            }

            // This repeats the header's row step and underline for each group, so rows stack
            // downward at a pitch of 10*sizexx.
            d_start -= 10 * sizexx; var potc = new Point3d(starpoi[0], d_start + 3 * sizexx, 0); var potd = new Point3d(starpot.X, d_start + 3 * sizexx, 0);
            Linepoint hangb = new Linepoint { starpoint = potc, endpoint = potd };
            List<Linepoint> hangsb = new List<Linepoint>();
            hangsb.Add(hangb);
            Createline(hangsb);
        }
    }
}
