/*
 * Draws a drawing-sheet table as notes, one centered note per visible cell. Textbiaoti writes the
 * header labels and Textgroup writes one data row from a GroupInfo. Both share ColumnWidths and a
 * shows mask, which must have at least as many entries as ColumnWidths. Both stretch the visible
 * columns so that together they span exactly from stax to endx. SetBord sets a manual rectangular
 * border on one view of the current sheet and then refreshes it.
 */
using System.Collections.Generic;
using NXOpen;
using NXOpen.Drawings;
using NXOpen.Utilities;
using NXOpenUI;
using NXOpen.UF;
using System.Windows.Forms;
using NXOpen.Annotations;

public partial class 后处理程式单FORNX1872
{
    public void Textgroup(GroupInfo group, double stax, double endx, double re, double zmax, bool[] shows)
    {
        double num = endx - stax;
        double num2 = 0.0;
        // Only visible columns count toward the total width, so hidden columns take no space in
        // the row.
        for (int n = 0; n < ColumnWidths.Count; n++)
        {
            if (shows[n])
            {
                num2 += ColumnWidths[n];
            }
        }

        // This is the scale from configured widths to sheet units. For example, a span of 200 with
        // visible widths summing to 50 gives 4, so a width-10 column occupies 40 units. If every
        // column is hidden the total is zero, but then no note is written.
        double num3 = num / num2;
        // Text height grows with the same scale, so a wider table gets larger text.
        double num4 = 3.5 * num3;
        double num5 = stax;
        for (int i = 0; i < ColumnWidths.Count; i++)
        {
            // Indexes above 11 have no case below, so those columns are never filled. Hidden
            // columns are skipped without moving the x position, which matches their exclusion
            // from the total.
            if (i > 11 || !shows[i])
            {
                continue;
            }

            // Advancing half the scaled width here and the other half after the switch puts each
            // note at its column's center.
            num5 += ColumnWidths[i] * num3 / 2;
            Point3d point3d = new Point3d(num5, re, 0.0);
            switch (i)
            {
                case 0:
                    //部门
                    AddNote(group.group == null ? "" : group.group.Name, point3d, num4, 1, 0.7);
                    break;
                case 1:
                    //刀具名称
                    string getvalue005 = null;
                    if (group.tool != null)
                    {
                        getvalue005 = group.tool.Name;
                    }
                    AddNote(getvalue005, point3d, num4, 1, 0.5);
                    break;
                case 2:
                    //T刀号
                    string getvalue004 = null;
                    if (group.tool != null)
                    {
                        // The tool number is read only when a tool is present; otherwise the cell
                        // note gets null.
                        getvalue004 = group.toolnumber.ToString();
                    }
                    AddNote(getvalue004, point3d, num4, 2, 0.6);
                    break;
                case 3:
                    //操作方法
                    bool getvalue0081;
                    string getvalue0081_2;
                    // The configured value chooses which text fills this column: the method name,
                    // or cujin for any other setting.
                    GetSetValue(ConfigPath, "methodname", out getvalue0081, out getvalue0081_2);
                    if (getvalue0081_2 == "methodname")
                    {
                        AddNote(group.methodname, point3d, num4, 1, 0.8);
                    }
                    else
                    {
                        //辅助刀轨
                        AddNote(group.cujin, point3d, num4, 1, 0.8);
                    }
                    break;
                case 4:
                    //P点
                    string getvalue015 = null;
                    if (group.PlungeSpeed.HasValue)
                    {
                        object getvalue015_3 = group.FinishSpeed.HasValue ? (object)group.FinishSpeed : null;
                        // This produces "plunge:(finish)", for example 500 and 1200 give
                        // "500:(1200)". If there is no finish speed, the parentheses stay empty.
                        getvalue015 = string.Format("{0}:({1})", (object)group.PlungeSpeed, getvalue015_3);
                    }
                    AddNote(getvalue015, point3d, num4, 3, 0.5);
                    break;
                case 5:
                    //转速
                    string getvalue024_3 = null;
                    if (group.tool != null)
                    {
                        getvalue024_3 = ((double)(group.speed)).ToString("F0");
                    }
                    // A formatted speed equal to this resource string is written as an empty cell.
                    if (getvalue024_3 == (string)GetResourceString(7536))
                    {
                        getvalue024_3 = "";
                    }
                    AddNote(getvalue024_3, point3d, num4, 2, 0.6);
                    break;
                case 6:
                    //进给
                    string getvalue023_3 = null;
                    if (group.tool != null)
                    {
                        getvalue023_3 = ((double)group.feed).ToString("F2");
                    }
                    if (getvalue023_3 == (string)GetResourceString(7536))
                    {
                        getvalue023_3 = "";
                    }
                    AddNote(getvalue023_3, point3d, num4, 2, 0.6);
                    break;
                case 7:
                    //最低Z
                    string getvalue020 = null;
                    if (group.MinZ.HasValue)
                    {
                        getvalue020 = group.MinZ.GetValueOrDefault().ToString((string)GetResourceString(7562));
                    }
                    AddNote(getvalue020, point3d, num4, 2, 0.6);
                    break;
                case 8:
                    //绝对Z
                    string getvalue0302 = null;
                    if (group.MinZ.HasValue)
                    {
                        // This is the height of the lowest point below zmax, plus 3. For example,
                        // zmax 50 and MinZ -10 give 63.
                        double value = zmax - group.MinZ.GetValueOrDefault() + 3;
                        getvalue0302 = value.ToString((string)GetResourceString(7528));
                    }
                    AddNote(getvalue0302, point3d, num4, 2, 0.6);
                    break;
                case 9:
                    //工序注释
                    AddNote(group.opernote, point3d, num4, 1, 0.6);
                    break;
                case 10:
                    //时间
                    string getvalue006 = null;
                    if (group.tool != null)
                    {
                        getvalue006 = group.time.ToString("F2");
                    }
                    AddNote(getvalue006, point3d, num4, 2, 0.6);
                    break;
                case 11:
                    //刀补
                    if (group.cutcom)
                    {
                        AddNote(Resources2.StringTable.cCl7oumwfb(10230), point3d, num4, 1, 0.7);
                    }
                    break;
            }

            num5 += ColumnWidths[i] * num3 / 2;
        }
    }//Textgroup end
    public void Textbiaoti(double stax, double endx, double ypoi, bool[] shows)
    {
        double num = endx - stax;
        double num2 = 0.0;
        double num3;
        for (int n = 0; n < ColumnWidths.Count; n++)
        {
            if (shows[n])
            {
                num3 = ColumnWidths[n];
                num2 += num3;
            }
        }

        // This uses the same scaling as Textgroup, so header labels line up over the data columns.
        // Header text uses 4.0 times the scale instead of 3.5.
        double num4 = num / num2;
        double num7 = 4.0 * num4;
        double num5 = 1.0;
        double num6 = stax;
        for (int j = 0; j < ColumnWidths.Count; j++)
        {
            if (shows[j])
            {
                num6 += ColumnWidths[j] * num4 / 2.0;
                Point3d point3d = new Point3d(num6, ypoi, 0.0);
                AddNote(ColumnLabels[j], point3d, num7, 1, num5);
                num6 += ColumnWidths[j] * num4 / 2.0;
            }
        }
    }
    /// <summary>
    /// view is an index into the current sheet's drafting views, in the order GetDraftingViews
    /// returns them. An index beyond that array throws.
    /// </summary>
    public void SetBord(int view, double[] viewbords01)
    {
        //1
        DraftingDrawingSheet draftingDrawingSheet;
        DraftingView[] draftingViews2;
        //2
        NXOpen.View view02;
        //3
        NXObject[] array;
        DraftingViewCollection draftingViews;

        //1
        draftingDrawingSheet = (DraftingDrawingSheet)WorkPart.DraftingDrawingSheets.CurrentDrawingSheet;
        draftingViews2 = draftingDrawingSheet.GetDraftingViews();
        view02 = draftingViews2[view];

        //2
        ufSession.Draw.DefineViewManualRect(view02.Tag, viewbords01);

        //3
        array = new NXObject[1]; //二,旧视图
        array[0] = view02;
        draftingViews = WorkPart.DraftingViews;
        // Without this update the sheet would not show the new border.
        draftingViews.UpdateSheetsAndViews(array); //三,刷新
    }
}
