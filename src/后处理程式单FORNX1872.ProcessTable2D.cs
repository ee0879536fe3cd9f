/*
 * Builds a machining-operation table as notes and lines in the NX work part. Sheel2D runs the
 * flow: it calls getsels, then lets the user place the table on screen while motion_cb draws a
 * rectangle. That rectangle is sized from the WCS axes and the count of ghseelgroups, and reaches
 * the callback through an unmanaged AxisFrame. Sheel2D then takes a reference Z from AskBodyMax
 * mapped through the WCS matrix, asks for a text size and calls Text2D. Text2D writes a header
 * row, then one row and one separator line for each group. FindZminInClsf and ToPoint3d are
 * standalone helpers for CLSF Z scanning and array-to-point conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using System.IO;
using NXOpen.Drawings;
using System.Text.RegularExpressions;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Reads only indices 0, 1 and 2 as X, Y and Z, so the array must hold at least three elements;
    /// any extra elements are ignored.
    /// </summary>
    public Point3d ToPoint3d(double[] doupoi)
    {
        Point3d pointtem = new Point3d();
        pointtem.X = doupoi[0];
        pointtem.Y = doupoi[1];
        pointtem.Z = doupoi[2];

        return pointtem;
    }


    //find z min in clsf file
    public double FindZminInClsf(string file)
    {
        // Opens the CLSF text file read-only and scans it line by line. Only lines the regex
        // matches take part in the minimum.
        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader reader = new StreamReader(fs);
        // zmin starts at double.MaxValue, so a file with no GOTO line, or only GOTO lines with an
        // empty Z field, returns double.MaxValue rather than a real height.
        double zmin = double.MaxValue, zmaxtem;
        string s;
        // Captures the third field after "GOTO/" or "GOTO ", i.e. the Z coordinate of a GOTO line.
        Regex r = new Regex("(?<=GOTO[/ ](?:[^,]*,){2})([^,]*)");
        while (((s = reader.ReadLine()) != null))//работа с ним
        {


            if (s == null) continue;
            Match match = r.Match(s);
            if (!match.Success)
                continue;

            // An empty third field is mapped to double.MaxValue so it can never lower the minimum.
            // For example, "GOTO/1.0,2.0,-5.5" gives -5.5, while "GOTO/1.0,2.0," is skipped in
            // effect.
            if (match.Groups[1].ToString() != "")
                zmaxtem = ParseDouble(match.Groups[1].ToString());
            else
                zmaxtem = double.MaxValue;

            if (zmaxtem < zmin)
                zmin = zmaxtem;
        }

        reader.Close();
        fs.Close();
        return zmin;
    }



    //draw sheel2.0
    public void Sheel2D()
    {

        // The prompt asks the user to put the mouse on the sheet's start position, with the
        // sheet's X and Y axes along the global X and Y axes.
        string message = "Наведите мышку на начальную позицию листа с параметрами:\n \n  1) назвние группы Windows\n \n  2) Ось X должна быть направлена по Ох global\n \n  3) Ось Y должна быть направлена по Оу global\n\n   ";
        AxisFrame method = new AxisFrame();
        Vector3d viewXAxis, viewYAxis;
        double[] p = new double[3];
        int resp;
        Tag view;

        //get selections
        getsels();


        (WorkPart.WCS).CoordinateSystem.GetDirections(out viewXAxis, out viewYAxis);
        // The WCS directions are unit vectors. Scaling them below turns them into the rectangle's
        // edge vectors, which are shown while the user picks a position.
        double[] viewXAxisdou = VectorToXyzArray(viewXAxis);
        double[] viewYAxisdou = VectorToXyzArray(viewYAxis);

        ufSession.Vec3.Scale(208.6, viewXAxisdou,  viewXAxisdou);//offset sheel on screen for .. mm
        // The rectangle height grows by 10 for each group, so 3 groups give a Y edge 30 long. The
        // width stays fixed at 208.6 along the WCS X direction.
        ufSession.Vec3.Scale(10 * ghseelgroups.Count, viewYAxisdou, viewYAxisdou);

        method.PositiveCoordinates = viewXAxisdou;
        method.NegativeCoordinates = viewYAxisdou;

        // The AxisFrame is copied into unmanaged memory because SpecifyScreenPosition passes only
        // an IntPtr to the motion callback. motion_cb unpacks it again on every motion event.
        int nmb = Marshal.SizeOf(method);
        IntPtr methodPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(nmb);
        Marshal.StructureToPtr(method, methodPtr, false);

        // Blocks until the user picks a point or backs out. The picked position is written into p,
        // and motion_cb draws the preview rectangle meanwhile.
        ufSession.Ui.SpecifyScreenPosition(message, new UFUi.MotionFnT(motion_cb), methodPtr, p, out view, out resp);
        
        // Only a response of 1 counts as a pick; any other response returns before anything is
        // created.
        bool picked = resp == 1;
        
        if (picked!=true)
        { 
            return; 
        }

        //get max point absolute 
        AskBodyMax(out double[] zeropoint, out double[] zeroCS_point, WorkPart.WCS.CoordinateSystem);
        // get matrix from absolute to gloabal
        double[] Mat_abs_to_gl = Tan_MAT_To_ABS(WorkPart.WCS.CoordinateSystem);
        

        //zero absolute point relative to global
        double[] endpoint = XFpoint(zeroCS_point, Mat_abs_to_gl);

        //text size
        double[] size = { 6 };
        int sizeresp = 0;
        string[] sizemenu = { "Размер" };
        // The dialog starts at size 6, which matches the /6 in Text2D's layout, so size 6 draws
        // every step at its table value. Back or Cancel abandons the table.
        ufSession.Ui.GetInputDoubles("Введите размер текста", sizemenu, 1, size, out sizeresp);
        if (sizeresp == UFConstants.UF_UI_BACK || sizeresp == UFConstants.UF_UI_CANCEL)
            return;

        // Only p[0] and p[1] are used as the table origin; the table is drawn at Z = 0.
        Text2D(ghseelgroups, p, size[0], endpoint[2]);

    }
    
    /// <summary>
    /// Called for each cursor move during SpecifyScreenPosition. It redraws a temporary closed
    /// outline of the table area at the cursor.
    /// </summary>
    public void motion_cb(double[] screen_pos, ref UFUi.MotionCbData MotionCbData, IntPtr usedata)
    {


        // Unpacks the edge vectors that Sheel2D marshalled: PositiveCoordinates is the X edge and
        // NegativeCoordinates is the Y edge.
        Object o = Marshal.PtrToStructure(usedata, typeof(AxisFrame));
        AxisFrame convert;

        convert = (AxisFrame)o;
        double[][] D_original = new double[5][];
        D_original[0] = new double[3];
        D_original[1] = new double[3];
        D_original[2] = new double[3];
        D_original[3] = new double[3];
        D_original[4] = new double[3];

        // The five points trace cursor, cursor minus Y edge, that point plus X edge, cursor plus X
        // edge, and back to the cursor. This closes a rectangle that hangs down and to the right
        // of the cursor, matching how Text2D lays rows downward.
        D_original[0] = screen_pos;

        ufSession.Vec3.Sub(screen_pos, convert.NegativeCoordinates, D_original[1]);
        ufSession.Vec3.Add(D_original[1], convert.PositiveCoordinates, D_original[2]);
        ufSession.Vec3.Add(D_original[2], convert.NegativeCoordinates, D_original[3]);
        D_original[4] = screen_pos;

        double[,] screen_matr = new double[5, 3];

        // DisplayOgpPolyline takes a rectangular array, so the jagged point arrays are copied into
        // a 5x3 matrix.
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                screen_matr[i, j] = D_original[i][j];
            }
        }

        ufSession.Disp.DisplayOgpPolyline(MotionCbData.view_tag, screen_matr, 5);
    }

    /// <summary>
    /// Lays out the table from starpoi. Columns advance in X and rows step downward in Y, all
    /// scaled by size/6. zmax is the reference height subtracted against each group's MinZ.
    /// </summary>
    public void Text2D(List<GroupInfo> groups, double[] starpoi, double size, double zmax)
    {
        //отдельное окно под график

        bool tool = false;//демонстрировать больше длина минус длина хвоста и живая зона

        string[] headers = { "Группа ",
                             "Инструмент",
                             "№",
                             "Имя метода",
                             "Параметры фрезы",
                             "С",
                             "F",
                             "Zmin",
                             "Lслуж+3",
                             "Время",
                             "Окр.",
                             "Кп",
                             };

        double offset = size / 6;
        double difsize = 0.6;//численный коэффициэнт на уменьшение шрифта и прочего меньше 1 понижает

        // Column widths are in units of size/6. At size 6 the group column is 35 wide; at size 12
        // it is 70 wide.
        double[] step = { 35,   35,   15,  15,  46,  24,  24,   35,   15,  24,  24,  24 };
        //        group.tool.number.methodname.pfrs.speed.feed.zmin.capacity.time.ploi.cutcom

        double mxlegth = 8, mxlegthtool = 6;
        // Name length in characters is used directly as a width unit. A null tool counts as length
        // 1.
        for (int i = 0; (i < groups.Count); i++)
        {
            if (groups[i].group.Name.Length > mxlegth) mxlegth = groups[i].group.Name.Length;
            var intertemp = (groups[i].tool == null) ? 1 : groups[i].tool.Name.Length;
            if (intertemp > mxlegthtool) mxlegthtool = intertemp;
        }
        // The group and tool columns only widen when a name is longer than their preset widths of
        // 35 and 35.
        if (mxlegth > step[0]) step[0] = mxlegth;
        if (mxlegthtool > step[1]) step[1] = mxlegthtool;






        double tempy = starpoi[1];
        Point3d point3D = new Point3d(starpoi[0], tempy, 0);

        // Header pass: each case writes its label, then moves X by its column width, so the final
        // point3D.X is the table's right edge.
        for (int i = 0; (i < 12); i++)
        {
            switch (i)
            {
                case 0:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 1:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 2:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 3:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    // When tool is true, columns 3 and 4 together advance exactly step[3] +
                    // step[4]. This is the shift of -12*size/6 plus half of step[4] here, and
                    // +12*size/6 plus half of step[4] in case 4. When tool is false, column 4
                    // takes no space.
                    if (tool == true)
                        point3D.X = point3D.X + step[4] * size / 6 / 2 - 12 * size / 6;
                    break;
                case 4:
                    if (tool == true)
                    {
                        AddNote(headers[i], point3D, size, 1, difsize,1);
                        point3D.X = point3D.X + step[4] * size / 6 / 2 + 12 * size / 6;
                    }
                    break;
                case 5:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 6:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 7:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 8:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 9:
                    AddNote(headers[i], point3D, size, 1, difsize);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 10:
                    AddNote(headers[i], point3D, size, 1, 0.7);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;
                case 11:
                    AddNote(headers[i], point3D, size, 1, 0.7);
                    point3D.X = point3D.X + step[i] * size / 6;
                    break;

            }


        }

        //type headlines
        tempy = tempy - 10 * size / 6;

        
        Linepoint l1;
        // The separator sits 3*size/6 above the next row's baseline. At size 6 with a start Y of
        // 100, rows move to 90 and the line is at 93. It spans the full width reached by the
        // header pass.
        l1.starpoint = new Point3d(starpoi[0], tempy + 3 * size / 6, 0);
        l1.endpoint = new Point3d(point3D.X, tempy + 3 * size / 6, 0); ;
        List<Linepoint> ls1 = new List<Linepoint>();
        ls1.Add(l1);
        Createline(ls1);


        //type groups
        foreach (var group in groups)
        {

            // Every row restarts at the table's left X and advances with the same widths as the
            // header, so its cells line up under the headers.
            Point3d point3DTable = new Point3d(starpoi[0], tempy, 0);
            for (int i = 0; (i < 12); i++)
            {
                switch (i)
                {
                    case 0:
                        AddNote(group.group.Name.ToString(), point3DTable, size, 1, difsize);
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 1:
                        // Groups without a tool leave the tool, number, speed, feed,
                        // service-length and time cells empty by passing null.
                        var toolName = (group.tool == null) ? (null) : group.tool.Name.ToString();
                        AddNote(toolName, point3DTable, size, 1, difsize);
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 2:
                        var toolNumber = (group.tool != null) ? (group.toolnumber.ToString()) : null;
                        AddNote(toolNumber, point3DTable, size, 2, difsize);
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 3:
                        if (group.methodname != null)
                        {
                            var methnm = group.methodname;
                            // Strips coded prefixes from the method name. For example,
                            // "VM_012_ROUGH" becomes "ROUGH". An "INV_ddd_" prefix is replaced by
                            // a space instead of being removed.
                            methnm = Regex.Replace(methnm, "SEM_[\\d]{3}_", "");
                            methnm = Regex.Replace(methnm, "VM_[\\d]{3}_", "");
                            methnm = Regex.Replace(methnm, "INV_[\\d]{3}_", " ");
                            methnm = Regex.Replace(methnm, "SEMINV_[\\d]{3}_", "");
                            AddNote(methnm, point3DTable, size, 1, difsize);
                        }
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        if (tool == true)
                            point3DTable.X = point3DTable.X + step[4] * size / 6 / 2 - 12 * size / 6;
                        break;
                    case 4:
                        if (tool == true)
                        {
                            // Formats plunge and finish speeds to one decimal, for example "120.0
                            // *250.0". This only runs when tool is true.
                            var tempstr = (group.tool == null) ? (null) : $"{group.PlungeSpeed:F1}" +" *"+$"{group.FinishSpeed:F1}";
                            AddNote(tempstr, point3DTable, size, 3, difsize,1);
                            point3DTable.X = point3DTable.X + step[4] * size / 6 / 2 + 12 * size / 6;
                        }
                        break;
                    case 5:
                        var speedtem = (group.tool != null) ? (group.speed.ToString("F0")) : null;
                        AddNote(speedtem, point3DTable, size, 2, difsize);
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 6:
                        var feed = (group.tool != null) ? (group.feed.ToString("F0")) : null;
                        AddNote(feed, point3DTable, size, 2, difsize);
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 7:
                        var zmin = (group.MinZ != null) ? (group.MinZ?.ToString("F1")) : null;
                        AddNote(zmin, point3DTable, size, 2, difsize);
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 8:
                        // Service length is zmax - MinZ + 3, rounded to a whole number. For
                        // example, zmax 50 and MinZ -12.4 give 65.4, shown as "65". A null MinZ
                        // makes the sum null, and GetValueOrDefault then shows "0".
                        var captemp = (group.tool != null) ? ((zmax - group.MinZ + 3).GetValueOrDefault().ToString("F0")) : null;
                        AddNote(captemp, point3DTable, size, 2, difsize);
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 9:
                        var timetemp = (group.tool != null) ? (group.time.ToString("F1")) : null;
                        AddNote(timetemp, point3DTable, size, 2, difsize);
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 10:
                        // A feanum of zero leaves the cell blank, but the column width is still
                        // consumed so later columns stay aligned.
                        if (group.feanum != 0)
                        {
                            var snum = group.feanum.ToString();
                            AddNote(snum, point3DTable, size, 1, 0.7);
                        }
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                    case 11:
                        // Writes the marker only when cutcom is true; otherwise the cell stays
                        // empty.
                        if (group.cutcom == true)
                        {
                            var cutcomletter = "КП";
                            AddNote(cutcomletter, point3DTable, size, 1, 0.7);
                        }
                        point3DTable.X = point3DTable.X + step[i] * size / 6;
                        break;
                }
            }

            // Moves down one row pitch of 10*size/6 before drawing this row's bottom separator.
            // The same pitch is used for the next row's baseline.
            tempy = tempy - 10 * size / 6;
            
            Linepoint l;
            l.starpoint = new Point3d(starpoi[0], tempy + 3 * size / 6, 0);
            l.endpoint = new Point3d(point3DTable.X, tempy + 3 * size / 6, 0); ;
            List<Linepoint> ls = new List<Linepoint>(); 
            ls.Add(l);
            Createline(ls);
            
        }




    }




}
