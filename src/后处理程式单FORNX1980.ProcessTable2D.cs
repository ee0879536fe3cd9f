/*
 * Lets the user place a 2D table of machining data on screen, then writes it out as notes and row
 * separator lines. Sheel2D reads the work coordinate system's X and Y directions and scales them
 * into the edges of a preview rectangle. It passes those edges through unmanaged memory to
 * motion_cb, which redraws the rectangle at the cursor while the user picks a point. It then asks
 * for a text size and a reference Z, and hands the first seeldic entry's groups to Text2D. Text2D
 * sizes the columns from the data, writes a header row, then writes one row per group, drawing a
 * horizontal line under each row.
 */
using NXOpen;
using NXOpen.UF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

public partial class 后处理程式单FORNX1980
{
    public void Sheel2D()
    {
        // seeldic is read right after this call, both for the preview height and for the groups
        // passed to Text2D.
        getsels();
        string item = "选择平显示位置";
        // Holds the two preview edge vectors; its X edge is x_y and its Y edge is x_ny, which
        // motion_cb combines into a rectangle.
        MotionData mo = default(MotionData);
NXOpen.Vector3d inredX;
inredX.X = 0d;inredX.Y = 0d;inredX.Z = 0d;
NXOpen.Vector3d inredY;
inredY.X = 0d;inredY.Y = 0d;inredY.Z = 0d;
// The WCS coordinate system is cast to a Cartesian one so that GetDirections can return its X and
// Y axis directions in absolute space.
CartesianCoordinateSystem real__=(CartesianCoordinateSystem)workPart.WCS.CoordinateSystem;
        real__.GetDirections(out inredX, out inredY);
        double[] XdirInG = VECDou(inredX);
double[] YdirInG = VECDou(inredY);
        // Scaling is done in place, so each direction array becomes an edge vector: a fixed 208.6
        // along WCS X, and 10 per seeldic entry along WCS Y, so three entries give a 30-unit edge.
        ufSession.Vec3.Scale(208.6, XdirInG, XdirInG);
        ufSession.Vec3.Scale(10 * seeldic.Count, YdirInG, YdirInG);
        mo.x_y = XdirInG;
        mo.x_ny = YdirInG;
        // The struct is copied into unmanaged memory because the motion callback receives its user
        // data only as an IntPtr, which it turns back into a MotionData.
        int num = Marshal.SizeOf(mo);
        IntPtr pt = Marshal.AllocHGlobal(num);
        Marshal.StructureToPtr(mo, pt, false);
        double[] screen_pos = new double[3];
        Tag view_tag;
        int response;
        // While the user moves the cursor, motion_cb is called with the current screen position
        // and pt; screen_pos receives the picked point and becomes the table's start point.
        ufSession.Ui.SpecifyScreenPosition(item, new UFUi.MotionFnT(motion_cb), pt, screen_pos, out view_tag, out response);
        // Any response other than 1 ends the method before the size prompt and before anything is
        // written.
        if (response != 1)
        {
            return;
        }
        double[] maxdish;
        double[] mincor;
        // Only mincor is used here; it is mapped through the matrix built from the WCS, and the Z
        // of the result is passed to Text2D as zmax.
        AskBodyMax(out maxdish, out mincor, real__);
        double[] array = Tan_MAT_To_ABS(real__);
        double[] zpoint = XFpoint(mincor, array);
        // Default value shown in the single-field prompt; whatever the user enters becomes the
        // text size, and Text2D scales every spacing by it divided by 6.
        double[] item2 = new double[]
        {
            6.0
        };
        int response2 = 0;
        string[] items = {"平面"};
        ufSession.Ui.GetInputDoubles((string)DecodeString(10006), items, 1, item2, out response2);
        // Back and Cancel both stop without writing the table.
        if (response2 == UFConstants.UF_UI_BACK || response2 == UFConstants.UF_UI_CANCEL)
            return;
        // Only the first entry of seeldic is written; nothing is written if seeldic is empty.
        if (seeldic.Count == 0)
            return;
        // screen_pos gives the table's X and Y, item2[0] the text size, and the mapped Z of mincor
        // the reference height used for column 8.
        Text2D(seeldic.ElementAt(0).Value, screen_pos, item2[0], zpoint[2]);
    }

    /// <summary>
    /// Draws the preview rectangle for the current cursor position; it runs on every motion event
    /// during the screen position prompt in Sheel2D.
    /// </summary>
    public void motion_cb(double[] screen_pos, ref UFUi.MotionCbData MotionCbData, IntPtr usedata)
    {
        // Reads back the edge vectors that Sheel2D copied into unmanaged memory.
        MotionData mo = (MotionData)Marshal.PtrToStructure(usedata, typeof(MotionData));
        double[][] array = new double[5][];
        double[][] array2 = array;
        array[0] = screen_pos;
        array2[1] = new double[3];
        array2[2] = new double[3];
        array2[3] = new double[3];
        array2[4] = new double[3];
        // Corners are built by walking the edges: p1 = p0 + Y edge, p2 = p1 + X edge, p3 = p2 − Y
        // edge (that is, p0 + X edge), and p4 = p0. Repeating p0 closes the outline.
        ufSession.Vec3.Add(screen_pos, mo.x_ny, array2[1]);
        ufSession.Vec3.Add(array2[1], mo.x_y, array2[2]);
        ufSession.Vec3.Sub(array2[2], mo.x_ny, array2[3]);
        array2[4] = screen_pos;
        // The five corners are copied into a rectangular 5×3 array because the polyline display
        // call takes a two-dimensional array rather than an array of arrays.
        double[,] array3 = new double[5, 3];
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                array3[i, j] = array2[i][j];
            }
        }
        // Draws into the view reported by the callback data, so the preview follows the view under
        // the cursor.
        ufSession.Disp.DisplayOgpPolyline(MotionCbData.view_tag, array3, 5);
    }

    /// <summary>
    /// Writes the table with its top-left text at starpoi's X and Y, always at Z 0. Each header or
    /// data row moves down 10 × size/6, and each separator line sits 3 × size/6 above the next
    /// row's baseline.
    /// </summary>
    public void Text2D(List<MachiningGroup> groups, double[] starpoi, double size, double zmax)
    {
        bool flag = false;  
        string[] array = new string[]
        {
            "起始面",
            "加工面",
            "主轴转速数据",
            "增量步距",
            "中心距工件(MILL100MM束路径",
            "平均进给量",
            "最大进给",
            "最小加工直径",
            "刀杆长度",
            "接刀长度",
            "拉行",
            "半径补偿"
        };
        // Scale unit for all spacing: size 6 gives num = 1, so a column width of 35 takes 35 units
        // of X, and each row takes 10 units of Y.
        double num = size / 6.0;
        double num2 = 0.6;
        // Base column widths in num units, one per header entry and in the same order. Entries 0
        // and 1 may grow to fit the longest group or tool name.
        double[] array2 = new double[]
        {
            35.0,
            35.0,
            15.0,
            15.0,
            46.0,
            24.0,
            24.0,
            35.0,
            15.0,
            24.0,
            24.0,
            24.0
        };
        // Lower bounds for the longest group name length and tool name length; a name never
        // shrinks the columns below these values.
        double val = 8.0;
        double val2 = 6.0;
        double num3 = starpoi[1];
        // Finds the longest group name and tool name. A group without a tool counts as length 1,
        // so a missing tool never widens column 1.
        for (int i = 0; i < groups.Count; i++)
        {
            bool flag2 = groups[i].group.Name.Length > val;
            if (flag2)
            {
                val = (double)groups[i].group.Name.Length;
            }
            bool flag3 = groups[i].tool == null;
            double num4;
            if (flag3)
            {
                num4 = 1.0;
            }
            else
            {
                num4 = (double)groups[i].tool.Name.Length;
            }
            double val3 = num4;
            bool flag4 = val3 > val2;
            if (flag4)
            {
                val2 = val3;
            }
        }
        // A column is widened only when the longest name is longer than its base width, one num
        // unit per character. For example, a 40-character group name turns width 35 into 40.
        bool flag5 = val > array2[0];
        if (flag5)
        {
            array2[0] = val;
        }
        bool flag6 = val2 > array2[1];
        if (flag6)
        {
            array2[1] = val2;
        }
        // num5 is the Y of the current row; it starts at the picked point and is lowered after the
        // header and after each group row.
        double num5 = num3;
        Point3d point3d = new Point3d(starpoi[0], num5, 0.0);
        // Writes the 12 header texts left to right, moving X by each column's width after each
        // note, so point3d.X ends at the table's right edge.
        for (int j = 0; j < 12; j++)
        {
            switch (j)
            {
                case 0:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[j] * num;
                    break;
                case 1:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[j] * num;
                    break;
                case 2:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[j] * num;
                    break;
                // The extra shift here and the shift in case 4 add up to array2[4] × num, split as
                // half − 12 and half + 12. With num = 1 and width 46, that gives 11 before column
                // 4's note and 35 after it.
                case 3:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[j] * num;
                    if (flag)
                    {
                        point3d.X += array2[4] * num / 2.0 - 12.0 * num;
                    }
                    break;
                // Column 4 is written only when flag is set, and with the sixth AddNote argument
                // set to 1 instead of the 0 used by the other columns.
                case 4:
                    if (flag)
                    {
                        AddNote(array[j], point3d, size, 1, num2, 1);
                        point3d.X += array2[4] * num / 2.0 + 12.0 * num;
                    }
                    break;
                case 5:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[5] * num;
                    break;
                case 6:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[6] * num;
                    break;
                case 7:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[7] * num;
                    break;
                case 8:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[8] * num;
                    break;
                case 9:
                    AddNote(array[j], point3d, size, 1, num2, 0);
                    point3d.X += array2[9] * num;
                    break;
                // The last two columns pass 0.7 where the other columns pass num2 (0.6).
                case 10:
                    AddNote(array[j], point3d, size, 1, 0.7, 0);
                    point3d.X += array2[10] * num;
                    break;
                case 11:
                    AddNote(array[j], point3d, size, 1, 0.7, 0);
                    point3d.X += array2[11] * num;
                    break;
                default:
                    break;
            }
        }
        // Moves down to the first data row. The separator then sits 7 × num below the header: with
        // num = 1 and a header at Y 100, the line is at 93 and the first row at 90.
        num5 -= 10.0 * num;
        List<Linepoint> lines = new List<Linepoint>();
        // The line runs from the table's left X to the header's final X, so its length is the sum
        // of the column widths written.
        lines.Add(new Linepoint
        {
            starpoint = new Point3d(starpoi[0], num5 + 3.0 * num, 0.0),
            endpoint = new Point3d(point3d.X, num5 + 3.0 * num, 0.0)
        });
        Createline(lines);
        // Each group gets one row at Y num5, with columns in the same order and widths as the
        // header, so values line up under their headings.
        using (List<MachiningGroup>.Enumerator enumerator = groups.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                MachiningGroup group = enumerator.Current;
                // Each row restarts at the left X; point3d2.X then advances exactly as the header
                // did.
                Point3d point3d2 = new Point3d(starpoi[0], num5, 0.0);
                for (int k = 0; k < 12; k++)
                {
                    string text;
                    string text2;
                    switch (k)
                    {
                        case 0:
                            AddNote(group.group.Name, point3d2, size, 1, num2, 0);
                            point3d2.X += array2[k] * num;
                            continue;
                        case 1:
                            {
                                string text4;
                                // When the group has no tool, null is passed as the note text for
                                // this column and for the other tool-based columns below, and the
                                // column still advances.
                                if (group.tool == null)
                                {
                                    text4 = null;
                                }
                                else
                                {
                                    text4 = group.tool.Name;
                                }
                                text = text4;
                                AddNote(text, point3d2, size, 1, num2, 0);
                                point3d2.X += array2[k] * num;
                                continue;
                            }
                        // The tool number is written only when a tool exists; the number itself
                        // comes from the toolnumber field, not from the tool object.
                        case 2:
                            {
                                string text5;
                                if (group.tool == null)
                                {
                                    text5 = null;
                                }
                                else
                                {
                                    int toolnumber = group.toolnumber;
                                    text5 = toolnumber.ToString();
                                }
                                AddNote(text5, point3d2, size, 2, num2, 0);
                                point3d2.X += array2[k] * num;
                                continue;
                            }
                        // The method name goes through four regex replacements in order, with
                        // patterns and replacements taken from the string table; the last one
                        // removes its matches. A null method name leaves the cell empty but still
                        // advances.
                        case 3:
                            if (group.methodname != null)
                            {
                                text2 = group.methodname;
                                text2 = Regex.Replace(text2, Resources2.StringTable.cCl7oumwfb(10070), Resources2.StringTable.cCl7oumwfb(10098));
                                text2 = Regex.Replace(text2, Resources2.StringTable.cCl7oumwfb(10106), Resources2.StringTable.cCl7oumwfb(8614));
                                text2 = Regex.Replace(text2, Resources2.StringTable.cCl7oumwfb(10146), Resources2.StringTable.cCl7oumwfb(8622));
                                text2 = Regex.Replace(text2, Resources2.StringTable.cCl7oumwfb(10176), "");
                                AddNote(text2, point3d2, size, 1, num2, 0);
                            }
                            point3d2.X += array2[k] * num;
                            if (flag)
                            {
                                point3d2.X += array2[4] * num / 2.0 - 12.0 * num;
                                continue;
                            }
                            continue;
                        // Follows the same flag rule as the header's column 4, so the values stay
                        // aligned with their heading.
                        case 4:
                            if (flag)
                            {
                                string text6;
                                if (group.tool == null)
                                {
                                    text6 = null;
                                }
                                else
                                {
                                    // Both values are formatted to two decimals and joined with a
                                    // slash, for example ps 0.5 and fs 0.25 give "0.50/0.25".
                                    text6 = string.Format("{0:F2}", new object[]
                                    {
                                        group.ps
                                    }) + "/" + string.Format("{0:F2}", new object[]
                                    {
                                        group.fs
                                    });
                                }
                                text2 = text6;
                                AddNote(text2, point3d2, size, 3, num2, 1);
                                point3d2.X += array2[4] * num / 2.0 + 12.0 * num;
                                continue;
                            }
                            continue;
                        // Columns 5, 6 and 9 print speed, feed and time rounded to whole numbers
                        // with F0, and only when the group has a tool.
                        case 5:
                            {
                                string text7;
                                if (group.tool == null)
                                {
                                    text7 = null;
                                }
                                else
                                {
                                    double speed = group.speed;
                                    text7 = speed.ToString("F0");
                                }
                                text2 = text7;
                                AddNote(text2, point3d2, size, 2, num2, 0);
                                point3d2.X += array2[k] * num;
                                continue;
                            }
                        case 6:
                            {
                                string text8;
                                if (group.tool == null)
                                {
                                    text8 = null;
                                }
                                else
                                {
                                    double feed = group.feed;
                                    text8 = feed.ToString("F0");
                                }
                                string text9 = text8;
                                AddNote(text9, point3d2, size, 2, num2, 0);
                                point3d2.X += array2[k] * num;
                                continue;
                            }
                        // Depends only on minz, not on the tool, so a tool-less group with a minz
                        // still shows a value here, rounded to one decimal.
                        case 7:
                            {
                                string text10;
                                if (group.minz == null)
                                {
                                    text10 = null;
                                }
                                else
                                {
                                    double value = group.minz.Value;
                                    text10 = value.ToString("F1");
                                }
                                string text11 = text10;
                                AddNote(text11, point3d2, size, 2, num2, 0);
                                point3d2.X += array2[k] * num;
                                continue;
                            }
                        // Computes zmax − minz + 3, rounded with F0. For example, zmax 50 and minz
                        // −20.4 give 73.4, shown as "73".
                        case 8:
                            {
                                string text12;
                                if (group.tool == null)
                                {
                                    text12 = null;
                                }
                                else
                                {
                                    double num7 = zmax;
                                    double? num8 = group.minz;
                                    double? num9;
                                    if (num8 == null)
                                    {
                                        num9 = null;
                                    }
                                    else
                                    {
                                        num9 = new double?(num7 - num8.GetValueOrDefault());
                                    }
                                    double? num10 = num9;
                                    double num11 = 3.0;
                                    double? num12;
                                    if (num10 == null)
                                    {
                                        num8 = null;
                                        num12 = num8;
                                    }
                                    else
                                    {
                                        num12 = new double?(num10.GetValueOrDefault() + num11);
                                    }
                                    num8 = num12;
                                    // When minz is null the sum stays null, and GetValueOrDefault
                                    // turns it into 0, so the cell shows "0" rather than staying
                                    // blank.
                                    num7 = num8.GetValueOrDefault();
                                    text12 = num7.ToString("F0");
                                }
                                string text13 = text12;
                                AddNote(text13, point3d2, size, 2, num2, 0);
                                point3d2.X += array2[k] * num;
                                continue;
                            }
                        case 9:
                            {
                                string text14;
                                if (group.tool == null)
                                {
                                    text14 = null;
                                }
                                else
                                {
                                    double time = group.time;
                                    text14 = time.ToString("F0");
                                }
                                string text15 = text14;
                                AddNote(text15, point3d2, size, 2, num2, 0);
                                point3d2.X += array2[k] * num;
                                continue;
                            }
                        // A feanum of 0 leaves the cell blank, but the column width is still
                        // added.
                        case 10:
                            if (group.feanum != 0)
                            {
                                int feanum = group.feanum;
                                AddNote(feanum.ToString(), point3d2, size, 1, 0.7, 0);
                            }
                            point3d2.X += array2[k] * num;
                            continue;
                        // When cutcom is set, a fixed text from the string table is written;
                        // otherwise the cell stays blank.
                        case 11:
                            if (group.cutcom)
                            {
                                AddNote(Resources2.StringTable.cCl7oumwfb(10230), point3d2, size, 1, 0.7, 0);
                            }
                            point3d2.X += array2[k] * num;
                            continue;
                        default:
                            continue;
                    }
                }
                // Moves to the next row's Y before drawing, so the separator goes 7 × num below
                // the row just written.
                num5 -= 10.0 * num;
                // Each separator spans from the left X to this row's final X, which equals the
                // header's right edge because both rows add the same widths.
                List<Linepoint> rowLines = new List<Linepoint>();
                rowLines.Add(new Linepoint
                {
                    starpoint = new Point3d(starpoi[0], num5 + 3.0 * num, 0.0),
                    endpoint = new Point3d(point3d2.X, num5 + 3.0 * num, 0.0)
                });
                Createline(rowLines);
            }
        }
    }
}
