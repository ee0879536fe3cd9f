/*
 * Builds the line segments and text notes for a table on an NX drawing sheet, and resizes drafting
 * view rectangles. The second MakeR overload and the three text methods all walk KeyWidths, a map
 * from column key to width. Each scales every width by scan and moves an x cursor from stax, so
 * grid dividers and cell text line up when they are given the same stax and scan. MakeR only
 * returns Linepoint lists for a caller to draw. Textbiaoti and Textbiaotinext write a header row,
 * and Textgroup writes one data row per OrientGroup through AddNote, taking text height, style,
 * size and color from the dic entries. SetBord changes a view's rectangle through the UF drawing
 * session.
 */
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using NXOpen.Drawings;

public partial class 后处理程式单FORNX1926
    {
/// <summary>
/// Returns 15 segments at fixed x positions between 1.5 and 208.6: one horizontal line at y = r2
/// across the full width, the two outer verticals, and 12 interior dividers. Every vertical runs
/// from r1 to r2. Unlike the overload below, column positions are hard-coded and ignore KeyWidths
/// and any scale.
/// </summary>
public List<后处理程式单FORNX1926.Linepoint> MakeR(double r1, double r2)
    {

        List<后处理程式单FORNX1926.Linepoint> vPoints = new List<后处理程式单FORNX1926.Linepoint>();
        // Only the horizontal edge at r2 is produced; no segment is emitted along y = r1.
        Linepoint v1 = new Linepoint { starpoint = new Point3d(1.5, r2, 0), endpoint = new Point3d(208.6, r2, 0) };
        vPoints.Add(v1);
        Linepoint v2 = new Linepoint { starpoint = new Point3d(1.5, r1, 0), endpoint = new Point3d(1.5, r2, 0) };
        vPoints.Add(v2);
        Linepoint v3 = new Linepoint { starpoint = new Point3d(208.6, r1, 0), endpoint = new Point3d(208.6, r2, 0) };
        vPoints.Add(v3);
        Linepoint v4 = new Linepoint { starpoint = new Point3d(42.4, r1, 0), endpoint = new Point3d(42.4, r2, 0) };
        vPoints.Add(v4);
        Linepoint v5 = new Linepoint { starpoint = new Point3d(63.4, r1, 0), endpoint = new Point3d(63.4, r2, 0) };
        vPoints.Add(v5);
        Linepoint v6 = new Linepoint { starpoint = new Point3d(71.4, r1, 0), endpoint = new Point3d(71.4, r2, 0) };
        vPoints.Add(v6);
        Linepoint v7 = new Linepoint { starpoint = new Point3d(84.3, r1, 0), endpoint = new Point3d(84.3, r2, 0) };
        vPoints.Add(v7);
        Linepoint v8 = new Linepoint { starpoint = new Point3d(104.8, r1, 0), endpoint = new Point3d(104.8, r2, 0) };
        vPoints.Add(v8);
        Linepoint v9 = new Linepoint { starpoint = new Point3d(115.5, r1, 0), endpoint = new Point3d(115.5, r2, 0) };
        vPoints.Add(v9);
        Linepoint v10 = new Linepoint { starpoint = new Point3d(126.2, r1, 0), endpoint = new Point3d(126.2, r2, 0) };
        vPoints.Add(v10);
        Linepoint v11 = new Linepoint { starpoint = new Point3d(140.0, r1, 0), endpoint = new Point3d(140, r2, 0) };
        vPoints.Add(v11);
        Linepoint v12 = new Linepoint { starpoint = new Point3d(152.3, r1, 0), endpoint = new Point3d(152.3, r2, 0) };
        vPoints.Add(v12);
        Linepoint v13 = new Linepoint { starpoint = new Point3d(167.3, r1, 0), endpoint = new Point3d(167.3, r2, 0) };
        vPoints.Add(v13);
        Linepoint v14 = new Linepoint { starpoint = new Point3d(181.0, r1, 0), endpoint = new Point3d(181, r2, 0) };
        vPoints.Add(v14);
        Linepoint v15 = new Linepoint { starpoint = new Point3d(193.0, r1, 0), endpoint = new Point3d(193, r2, 0) };
        vPoints.Add(v15);
        return vPoints;
    }


    /// <summary>
    /// Returns a top edge at y2 from stax to endx, outer verticals at stax and endx only when close
    /// is true, and then one vertical per KeyWidths entry at that column's cumulative right edge.
    /// </summary>
    public List<后处理程式单FORNX1926.Linepoint> MakeR(double stax, double endx, double y1, double y2, double scan,bool close)
    {

        // The values come out in the same order that Textgroup and Textbiaoti enumerate KeyWidths,
        // so each divider falls on the right edge of the cell those methods fill.
        List<double> lingstodraw = KeyWidths.Values.ToList();
       

         List<后处理程式单FORNX1926.Linepoint> vPoints = new List<后处理程式单FORNX1926.Linepoint>();
        // With close false the list holds only this edge and the dividers, leaving the outer sides
        // open.
        Linepoint v1 = new Linepoint { starpoint = new Point3d(stax, y2, 0), endpoint = new Point3d(endx, y2, 0) };
        vPoints.Add(v1);
        if (close)
        {
            Linepoint v2 = new Linepoint { starpoint = new Point3d(stax, y1, 0), endpoint = new Point3d(stax, y2, 0) };
            vPoints.Add(v2);
            Linepoint v3 = new Linepoint { starpoint = new Point3d(endx, y1, 0), endpoint = new Point3d(endx, y2, 0) };
            vPoints.Add(v3);
        }

        
        

        double dividerX = stax;
        for (int i = 0; i < lingstodraw.Count; i++) {

            // Example: stax 10, scan 2, widths 5 and 8 give dividers at x 20 and 36. The last
            // divider lands at stax plus the total scaled width, whatever endx is.
            dividerX = dividerX + lingstodraw[i] * scan;
            Linepoint v16 = new Linepoint { starpoint = new Point3d(dividerX, y1, 0), endpoint = new Point3d(dividerX, y2, 0) };
            vPoints.Add(v16);

        }
        
       
        return vPoints;
    }
    /// <summary>
    /// Writes one row of cell notes at y = reow for group, one per KeyWidths entry, in the same
    /// order as the header methods.
    /// </summary>
    public void Textgroup(OrientGroup group,double stax, double endx, double reow, double zmax,double scan, Dictionary<string,string> dic,double addz,bool after) {
        // Text height is the configured value times scan, so text scales with the grid. A missing
        // dic key throws KeyNotFoundException, and a non-numeric value makes Parse throw.
        double zhigao = double.Parse(dic[""])*scan;
        // qishix is the running left edge of the current cell. Each branch below moves it by
        // exactly a.Value * scan, mostly as two halves around a centred note, so the next cell
        // starts at this cell's right border. A key that matches no branch leaves qishix unmoved.
        double qishix = stax;


        string tylper = dic[""];
                string tsze = dic[""];
                int tycol = int.Parse(dic[""]);
                foreach (KeyValuePair<string, double> a in KeyWidths)

                {


                    // Default ratio passed to AddNote by the cells that do not give their own.
                    double texrar = 0.6;
            if (a.Key == "")
                    {
                        Point3d texrpos;
                        int notemode;
                        // A row with no tool uses note mode 3 and starts its text 2 units from the
                        // left. The cursor still advances by exactly one column width.
                        if (group.tool == null) {
                            notemode = 3;
                            texrpos = new Point3d(qishix + 2, reow, 0);
                            qishix = qishix + a.Value * scan;

                        } else
                        {
                            // With a tool present, after selects mode 4 with the note centred in
                            // the cell; otherwise mode 5 anchors it 1 unit left of the cell's
                            // right edge.
                            if (after){


                                notemode = 4;

                                qishix = qishix + a.Value * scan / 2;
                                texrpos = new Point3d(qishix, reow, 0);

                                qishix = qishix + a.Value * scan / 2;

                            } else
                            {
                                notemode = 5;

                            // Example: qishix 10, width 20, scan 1 puts the note at x 29, and the
                            // qishix++ below moves the cursor to 30, the next cell's left edge.
                            qishix = qishix + a.Value * scan - 1;
                                texrpos = new Point3d(qishix , reow, 0);
                            qishix++;



                        }

                    }
                        
                    // The cell shows the group's name, or a fixed fallback text when group.group
                    // is null.
                    AddNote(group.group == null ? "" : group.group.Name, texrpos, zhigao, 0.7, tylper, tsze, tycol, notemode);

                }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);

                        // Rows without a tool pass null text to AddNote.
                        string tlna = group.tool == null ? null : group.tool.Name;

                        AddNote(tlna, texrpos, zhigao, 0.5, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;

                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);

                        // Only the presence of a tool is checked here; toolnumber itself is
                        // printed as is.
                        string text = group.tool == null ? null : group.toolnumber.ToString();

                        AddNote(text, texrpos, zhigao, texrar, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;

                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);
                        bool have;
                        string value;
           
                        // Reads a setting under ConfigKey; its value picks whether this cell shows
                        // methodname or cujin.
                        GetSetValue(ConfigKey, "", out have, out value);
                        if ( value == "")
                        {

                            AddNote(group.methodname, texrpos, zhigao, 0.8, tylper, tsze, tycol);

                        }else
                        {

                            AddNote(group.cujin, texrpos, zhigao, 0.8, tylper, tsze, tycol);
                        }
                        qishix = qishix + a.Value * scan / 2;

                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);
                        // Formats ps and fs with group separators and no decimals; for example,
                        // 12000 and 3500 give "12,000 / 3,500", and the separator follows the
                        // current culture. A null ps leaves the whole cell null, while a null fs
                        // leaves only the part after the slash empty.
                        string text = group.ps == null ? null : string.Format("{0:N0}", group.ps) + " / " + (group.fs == null ? null : string.Format("{0:N0}", group.fs));
                        AddNote(text, texrpos, zhigao, 0.5, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;

                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);


                        // The "0.0##" format keeps one to three decimals; for example, 1500 gives
                        // "1500.0" and 0.12345 gives "0.123".
                        string text = group.tool == null ? null : group.speed.ToString("0.0##");
                        if ( text == "")
                            text = "";
                        AddNote(text, texrpos, zhigao, texrar, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;

                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);
                        string text = group.tool == null ? null : group.feed.ToString("0.0##");
                        if (text == "")
                            text = "";
                        AddNote(text, texrpos, zhigao, texrar, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;

                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);

                        // minz is nullable; null gives a null cell, and any other value is
                        // formatted the same way as speed and feed.
                        string text = group.minz==null?null: (group.minz.GetValueOrDefault().ToString("0.0##"));
                     
                        AddNote(text, texrpos, zhigao, texrar, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;

                    }
                    else if (a.Key == "")
                    {
                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix , reow, 0);
                        // Depth from zmax down to the group's lowest Z, plus addz. For example,
                        // zmax 50, minz -12.5 and addz 0.5 give 50 + 12.5 + 0.5 = 63, shown as
                        // "63.0".
                        string text = group.minz==null?null: ((zmax - group.minz + addz).GetValueOrDefault().ToString("0.0##"));
                        AddNote(text, texrpos, zhigao, texrar, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;


                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);
                        string text = group.opernote;
                        AddNote(text, texrpos, zhigao, texrar, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;


                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);
                        // Time is shown with exactly two decimals; for example, 3.456 gives
                        // "3.46".
                        string text = group.tool == null ? null : group.time.ToString("0.00");


                        AddNote(text, texrpos, zhigao, texrar, tylper, tsze, tycol);
                        qishix = qishix + a.Value * scan / 2;

                    }
                    else if (a.Key == "")
                    {

                        qishix = qishix + a.Value * scan / 2;
                        Point3d texrpos = new Point3d(qishix, reow, 0);

                        // A note is written only when cutcom is set; for example, cutcomnum 12
                        // gives "H12". Otherwise the cell stays blank, but the cursor still
                        // advances past it.
                        if (group.cutcom)
                        {
                        
                            string text = "H" + group.cutcomnum.ToString();

                            AddNote(text, texrpos, zhigao, 0.7, tylper, tsze, tycol);

                        }
                       
                        
                        qishix = qishix + a.Value * scan / 2;

                    }

                }



    }
    /// <summary>
    /// Header row: each KeyWidths key is written centred in its own cell at y = ypoi with ratio 1.
    /// It uses the same cursor stepping as Textgroup, so each heading sits over its data column.
    /// </summary>
    public void Textbiaoti(double stax, double endx, double ypoi, double scan, Dictionary<string,string> dic) {
        string tylper = dic[""];
        string tsze = dic[""];
        int tycol =int.Parse(dic[""]);
        double zhigao = double.Parse(dic[""]) * scan;

        double qishix = stax;
        foreach(KeyValuePair<string,double> a in KeyWidths)
        {
            double texrar = 1;
            qishix = qishix + a.Value * scan / 2;
            Point3d texpos = new Point3d(qishix, ypoi, 0);
            AddNote(a.Key, texpos, zhigao, texrar, tylper, tsze, tycol);
            qishix = qishix + a.Value * scan / 2;

        }

    }
    /// <summary>
    /// Same as Textbiaoti, except that the first column, tracked by zuo, gets a fixed text instead
    /// of its key; every later column shows its key.
    /// </summary>
    public void Textbiaotinext(double stax, double endx, double ypoi, double scan, Dictionary<string, string> dic)
    {
        string tylper = dic[""];
        string tsze = dic[""];
        int tycol = int.Parse(dic[""]);
        double zhigao = double.Parse(dic[""]) * scan;

        double qishix = stax;
        int zuo = 0;
        foreach (KeyValuePair<string, double> a in KeyWidths)
        {
            double texrar = 1;
            qishix = qishix + a.Value * scan / 2;
            Point3d texpos = new Point3d(qishix, ypoi, 0);
            if (zuo==0)
            AddNote("", texpos, zhigao, texrar, tylper, tsze, tycol);
            else
                AddNote( a.Key, texpos, zhigao, texrar, tylper, tsze, tycol);
            qishix = qishix + a.Value * scan / 2;
            zuo++;
        }

    }
    /// <summary>
    /// Gets workPart's current drafting sheet and takes the view at zero-based index view from that
    /// sheet's view array. It then redefines that view's rectangle from viewbords01 through the UF
    /// drawing session and updates just that view. An index outside the array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void SetBord(int view,double[] viewbords01) {

        DraftingDrawingSheet dr= (DraftingDrawingSheet)GetCurrentSheet(GetDraftingSheets(workPart));

        NXOpen.View screenview = (NXOpen.View)((object[])GetSheetDraftingViews(dr))[view];
        DefineViewRect(UfSession.Draw, screenview.Tag, viewbords01);
        NXObject[] tagh = new NXObject[1];
        tagh[0] = screenview;
        UpdateSheetsAndViews(GetDraftingViews2(workPart), tagh);
    }
    /// <summary>
    /// Redefines the rectangle of the given view directly. Unlike the index overload, no
    /// UpdateSheetsAndViews call is made here.
    /// </summary>
    public void SetBord(NXOpen.View view, double[] viewbords01)
    {

        
        DefineViewRect(UfSession.Draw, view.Tag, viewbords01);
        
        DraftingDrawingSheet dr = (DraftingDrawingSheet)GetCurrentSheet(GetDraftingSheets(workPart));
    }
    }
