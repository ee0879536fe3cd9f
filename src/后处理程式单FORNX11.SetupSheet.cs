/*
 * Builds one setup section of a drafting sheet for a CAM orientation group. It reads layout and
 * text settings from the bookmarks file, measures the body's bounds in the group's MCS, then
 * scales and places top, front and, in some layouts, iso views. It adds ordinate dimensions and
 * notes, and fills a table with one row per group that spills onto continuation sheets. Calls are
 * chained through setupnum: the call made at 0 switches to drafting, creates the style's sheet
 * template and names the sheet, and later calls stack below it using the member PageYmin left by
 * the previous call. The member segments is rebuilt on each call with the visible table columns
 * and their widths, and is read by position when rows and totals are placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Lays out the orientation group mcssetup.Key and its group list mcssetup.Value, one table row
    /// per entry, on the current sheet. dongtai and after choose between view-area and table
    /// layouts, and iof.style ("MO", "SW" or "YD") chooses the template, frame numbers and fixed
    /// note positions. setupnum must be 0 for the first section of a sheet. It is raised by one
    /// after the try block, including after an NXException shown to the user, but any other
    /// exception type leaves the method before the increment.
    /// </summary>
    public void sheelFist(KeyValuePair<NXOpen.CAM.OrientGeometry, List<OperationGroup>> mcssetup, Ioforstrings iof
       , bool dongtai, bool after, ref int setupnum)
    {
        // Only NXException is caught here, so parse, key and index errors raised outside the two
        // inner try blocks reach the caller.
        try
        {
            // The builder is created only to read the group's MCS and is destroyed right away; mCS
            // then supplies the origin and axes for every view, mapping and dimension below.
            NXOpen.CAM.MillOrientGeomBuilder millOrientGeomBuilder = camSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcssetup.Key);
            //代表界面上此操作选中的坐标系
            NXOpen.CartesianCoordinateSystem mCS = millOrientGeomBuilder.Mcs;
            millOrientGeomBuilder.Destroy();

            // origNum keeps the previous work layer so that the MO and SW branches can restore it
            // at their end, after everything they create has gone onto layer 173.
            int origNum = workPart.Layers.WorkLayer;
            workPart.Layers.WorkLayer = 173;

            //获取图框地址
            string environmentVariableValue = nxSession.GetEnvironmentVariableValue("UGII_CAM_USER_DIR");
            // Only the first section enters drafting and instantiates the style's template, which
            // becomes the current sheet; an unrecognised style creates no template and the work
            // goes onto whatever sheet is current.
            if (setupnum == 0)
            {
                nxSession.ApplicationSwitchImmediate("UG_APP_DRAFTING");
                workPart.Drafting.EnterDraftingApplication();

                if (iof.style == "MO")
                    workPart.DrawingSheets.SheetTemplates.Create(environmentVariableValue + "\\ZALMEVAN\\MO图框.prt");
                else if (iof.style == "SW")
                    workPart.DrawingSheets.SheetTemplates.Create(environmentVariableValue + "\\ZALMEVAN\\SW图框.prt");
                else if (iof.style == "YD")
                    workPart.DrawingSheets.SheetTemplates.Create(environmentVariableValue + "\\ZALMEVAN\\YD图框.prt");

                // Refreshes custom symbols in the work view and marks template instantiation
                // finished, the same pair each continuation template repeats further down.
                workPart.Views.WorkView.UpdateCustomSymbols();
                workPart.Drafting.SetTemplateInstantiationIsComplete(true);


                // The sheet name is the first group's name with "A_MCS" removed, e.g. "A_MCS_01"
                // becomes "_01"; mcssetup.Value must have at least one entry with a non-null
                // group.
                string name = mcssetup.Value[0].group.Name.Replace("A_MCS", "");
                ufSession.Draw.SetBorderDisplay(false);

                NXOpen.Drawings.DrawingSheet drawingSheet = workPart.DrawingSheets.CurrentDrawingSheet;

                //删除同名Sheet
                foreach (NXOpen.Drawings.DrawingSheet dsht in workPart.DrawingSheets)
                {
                    // Another sheet that already carries the target name is deleted through the
                    // update manager under a temporary undo mark, which frees the name before
                    // SetName below; only the first match is removed because of the break.
                    if (dsht.Name == name && !(dsht == drawingSheet))
                    {
                        NXOpen.Session.UndoMarkId undoMarkId1 = nxSession.SetUndoMark(NXOpen.Session.MarkVisibility.Visible, "Delete Duplicate Sheet");

                        TaggedObject[] tags = new TaggedObject[1];
                        tags[0] = dsht;
                        int nErrs1 = nxSession.UpdateManager.AddObjectsToDeleteList(tags);
                        nxSession.UpdateManager.DoUpdate(undoMarkId1);
                        nxSession.DeleteUndoMark(undoMarkId1, "Delete Duplicate Sheet");
                        break;
                    }
                }
                drawingSheet.SetName(name);
            }

            // Read after the rename, so continuation sheets are named from it with "_1", "_2" and
            // so on appended; on later calls it is simply the name of whichever sheet is current.
            string new1sheetName = workPart.DrawingSheets.CurrentDrawingSheet.Name;

            //dateFormat字体大小颜色
            GetSetValues(bookmarksPath, "dateFormat", out bool dateFormatisadd, out List<string> dateFormatkeys, out List<string> dateFormatvalues);
            //mcsNameColor
            double[] color = new double[3];
            // Missing mcsNameColor falls back to "254;254;254"; this string is written later as
            // note text as it stands and is not parsed into the color array.
            Get_set(bookmarksPath, "mcsNameColor", out string mcsNameColorvalue);
            if (mcsNameColorvalue == null) mcsNameColorvalue = "254;254;254";

            //JobInfo
            GetSetValues(bookmarksPath, "JobInfo", out bool JobInfoisadd, out List<string> JobInfokeys, out List<string> JobInfovalues);
            // Each section's key and value lists are paired into these dictionaries inside the try
            // block below; until then they are empty.
            Dictionary<string, string> JobInfoDi = new Dictionary<string, string>();

            //PostCNC
            GetSetValues(bookmarksPath, "PostCNC", out bool PostCNCisadd, out List<string> PostCNCkeys, out List<string> PostCNCvalues);
            Dictionary<string, string> PostCNCDi = new Dictionary<string, string>();

            //ModelInfo
            GetSetValues(bookmarksPath, "ModelInfo", out bool ModelInfoisadd, out List<string> ModelInfokeys, out List<string> ModelInfovalues);
            Dictionary<string, string> ModelInfoDi = new Dictionary<string, string>();

            //Side
            GetSetValues(bookmarksPath, "Side", out bool Sideisadd, out List<string> Sidekeys, out List<string> Sidevalues);
            Dictionary<string, string> SideDi = new Dictionary<string, string>();

            //workInfomation
            GetSetValues(bookmarksPath, "workInfomation", out bool workInfomationisadd, out List<string> workInfomationkey, out List<string> workInfomationvalue);
            Dictionary<string, string> workInfomationDi = new Dictionary<string, string>();

            //DimAndNote
            GetSetValues(bookmarksPath, "DimAndNote", out bool DimAndNoteisadd, out List<string> key, out List<string> value);
            Dictionary<string, string> DimAndNoteDi = new Dictionary<string, string>();

            //symbolPosition
            GetSetValue(bookmarksPath, "symbolPosition", out bool symbolPositionadd, out string filepathvalue);
            // True only when the symbolPosition value is exactly "Offbody"; it swaps which of the
            // top and front views sits above the other and switches every margin formula below.
            bool ishavMIRROR_SPINDLE_YAxis = filepathvalue == "Offbody";

            //TopView
            GetSetValues(bookmarksPath, "TopView", out bool TopViewisadd, out List<string> TopViewkeys, out List<string> TopViewvalues);
            Dictionary<string, string> TopViewDi = new Dictionary<string, string>();

            //BodyProjection
            GetSetValues(bookmarksPath, "BodyProjection", out bool BodyProjectionisadd, out List<string> BodyProjectionkeys, out List<string> BodyProjectionvalues);
            Dictionary<string, string> BodyProjectionDi = new Dictionary<string, string>();

            //PageSetup
            GetSetValue(bookmarksPath, "PageSetup", out bool PageSetupadd, out string PageSetupvalues);
            // Parsed outside the inner try, so a missing or non-numeric PageSetup value throws a
            // non-NX exception that leaves the method; the number is handed to every Textgroup
            // call.
            double PageSetupvalue = double.Parse(PageSetupvalues);

            // A failure while filling the dictionaries, such as Add throwing on a repeated key, is
            // shown in a message box and execution goes on with whatever entries were added; later
            // lookups of absent keys then throw KeyNotFoundException.
            try
            {
                foreach (string keys in workInfomationkey)
                {
                    // IndexOf returns the first position of the key, which matches the loop
                    // position while keys are unique; a repeated key makes Add throw before a
                    // mismatched value could be stored.
                    workInfomationDi.Add(keys, workInfomationvalue[workInfomationkey.IndexOf(keys)]);
                }
                foreach (string keys in JobInfokeys)
                {
                    JobInfoDi.Add(keys, JobInfovalues[JobInfokeys.IndexOf(keys)]);
                }
                foreach (string keys in PostCNCkeys)
                {
                    PostCNCDi.Add(keys, PostCNCvalues[PostCNCkeys.IndexOf(keys)]);
                }
                foreach (string keys in ModelInfokeys)
                {
                    ModelInfoDi.Add(keys, ModelInfovalues[ModelInfokeys.IndexOf(keys)]);
                }
                foreach (string keys in Sidekeys)
                {
                    SideDi.Add(keys, Sidevalues[Sidekeys.IndexOf(keys)]);
                }
                foreach (string keys in TopViewkeys)
                {
                    TopViewDi.Add(keys, TopViewvalues[TopViewkeys.IndexOf(keys)]);
                }
                foreach (string keys in BodyProjectionkeys)
                {
                    BodyProjectionDi.Add(keys, BodyProjectionvalues[BodyProjectionkeys.IndexOf(keys)]);
                }
                foreach (string keys in key)
                {
                    DimAndNoteDi.Add(keys, value[key.IndexOf(keys)]);
                }
                // Each dateFormat value becomes one of the three numbers in color; a fourth key
                // indexes past the three-slot array and jumps to the catch, leaving the color
                // table unchanged.
                for (int i = 0; i < dateFormatkeys.Count; i++)
                {
                    color[i] = double.Parse(dateFormatvalues[i]);
                }

                // Monochrome display is switched off before color slot 0 is rewritten from color
                // and the color table is reloaded.
                workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                ufSession.Disp.SetColor(0, 0, "", color);
                ufSession.Disp.LoadColorTable();
            }
            catch (Exception e)
            {
                nxUi.NXMessageBox.Show("Error:设置对话框读取错误：", NXOpen.NXMessageBox.DialogType.Error, e.ToString());
            }

            //图框、轴测视图和表格的边界
            double frameLeft = 0;
            double frameRight = 0;
            double frameBottom = 0;
            double frameTop = 0;
            double isoTop = 0;
            double isoBottom = 0;
            double isoLeft = 0;
            double isoRight = 0;
            double tableLeft = 0;
            double tableRight = 0;
            double tableTop = 0;
            double tableBottom = 0;
            double tableHeight = 0;

            // Rows of the MCS orientation matrix; wcsX and wcsY orient the iso view, and wcsX and
            // wcsZ orient the top and front views.
            NXOpen.Vector3d wcsX = new NXOpen.Vector3d(mCS.Orientation.Element.Xx, mCS.Orientation.Element.Xy, mCS.Orientation.Element.Xz);
            NXOpen.Vector3d wcsY = new NXOpen.Vector3d(mCS.Orientation.Element.Yx, mCS.Orientation.Element.Yy, mCS.Orientation.Element.Yz);
            NXOpen.Vector3d wcsZ = new NXOpen.Vector3d(mCS.Orientation.Element.Zx, mCS.Orientation.Element.Zy, mCS.Orientation.Element.Zz);

            // AskBodyMax fills the max and min corners of the body in the MCS. Tan_MAT_ABS_To
            // gives the array XFpoint uses to map points, and single entries of both returned
            // arrays are subtracted from bounds when axis labels are built.
            AskBodyMax(out double[] top_and_front_Max, out double[] top_and_front_Min, mCS);
            double[] zero_Tan_MAT_To_ABS = Tan_MAT_To_ABS(mCS);
            double[] body_center_matAbs = Tan_MAT_ABS_To(mCS);

            double[] body_center = new double[3];

            // Midpoint on each axis as max plus half of (min minus max); e.g. max 100 and min -20
            // give 100 + (-120)/2 = 40.
            body_center[0] = top_and_front_Max[0] + (top_and_front_Min[0] - top_and_front_Max[0]) / 2;
            body_center[1] = top_and_front_Max[1] + (top_and_front_Min[1] - top_and_front_Max[1]) / 2;
            body_center[2] = top_and_front_Max[2] + (top_and_front_Min[2] - top_and_front_Max[2]) / 2;

            // Centers of the bounding-box faces: 1 and 2 at max and min Y, 3 and 4 at min and max
            // X, 5 and 6 at max and min Z, each centered on the other two axes; they are the
            // targets of the ordinate dimensions.
            NXOpen.Point3d body_center1 = new NXOpen.Point3d(body_center[0], top_and_front_Max[1], body_center[2]);
            NXOpen.Point3d body_center2 = new NXOpen.Point3d(body_center[0], top_and_front_Min[1], body_center[2]);
            NXOpen.Point3d body_center3 = new NXOpen.Point3d(top_and_front_Min[0], body_center[1], body_center[2]);
            NXOpen.Point3d body_center4 = new NXOpen.Point3d(top_and_front_Max[0], body_center[1], body_center[2]);
            NXOpen.Point3d body_center5 = new NXOpen.Point3d(body_center[0], body_center[1], top_and_front_Max[2]);
            NXOpen.Point3d body_center6 = new NXOpen.Point3d(body_center[0], body_center[1], top_and_front_Min[2]);

            // Each face center is mapped through body_center_matAbs before it is passed to
            // MapModelToDrawing and CreateOrdinateDimension as a model point.
            body_center1 = XFpoint(body_center1, body_center_matAbs);
            body_center2 = XFpoint(body_center2, body_center_matAbs);
            body_center3 = XFpoint(body_center3, body_center_matAbs);
            body_center4 = XFpoint(body_center4, body_center_matAbs);
            body_center5 = XFpoint(body_center5, body_center_matAbs);
            body_center6 = XFpoint(body_center6, body_center_matAbs);

            // Box extents: body_X bounds the width the views may use, and body_Y + body_Z the
            // combined height of the two stacked views.
            double body_X = Math.Abs(top_and_front_Min[0] - top_and_front_Max[0]);
            double body_Y = Math.Abs(top_and_front_Min[1] - top_and_front_Max[1]);
            double body_Z = Math.Abs(top_and_front_Min[2] - top_and_front_Max[2]);

            // MO and YD re-read DimAndNote by index into a local dictionary and take all twelve
            // bounds from it; which key feeds which edge is fixed by these lines, not by the key
            // names.
            if (iof.style == "MO")
            {
                GetSetValues(bookmarksPath, "DimAndNote", out bool ishavadd, out List<string> a1key, out List<string> a1value);
                Dictionary<string, string> DimAndNotedi1 = new Dictionary<string, string>();

                try
                {
                    for (int i = 0; i < a1key.Count; i++)
                    {
                        DimAndNotedi1.Add(a1key[i], a1value[i]);
                    }
                    // Same color-slot write as above, repeated after this dictionary is filled.
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    ufSession.Disp.SetColor(0, 0, "", color);
                    ufSession.Disp.LoadColorTable();
                }
                catch (Exception e)
                {
                    nxUi.NXMessageBox.Show("Error:设置对话框读取错误：", NXOpen.NXMessageBox.DialogType.Error, e.ToString());
                }

                frameLeft = double.Parse(DimAndNotedi1["Tolerance"]);
                frameRight = double.Parse(DimAndNotedi1["Isolation01"]);
                frameBottom = double.Parse(DimAndNotedi1["width"]);
                frameTop = double.Parse(DimAndNotedi1["height"]);
                isoLeft = double.Parse(DimAndNotedi1["Projection01"]);
                isoRight = double.Parse(DimAndNotedi1["Projection02"]);
                isoBottom = double.Parse(DimAndNotedi1["Projection03"]);
                isoTop = double.Parse(DimAndNotedi1["Projection04"]);
                tableLeft = double.Parse(DimAndNotedi1["Isolation02"]);
                tableRight = double.Parse(DimAndNotedi1["height02"]);
                tableBottom = double.Parse(DimAndNotedi1["width02"]);
                tableTop = double.Parse(DimAndNotedi1["Projection05"]);
            }
            else if (iof.style == "SW")
            {
                // First SW section: frame and iso bounds come from DimAndNote, and the table
                // bounds use the "02" keys when after is set and the "03" keys otherwise.
                if (setupnum == 0)
                {
                    //默认图框的工程标注
                    frameLeft = double.Parse(DimAndNoteDi["Tolerance"]);
                    frameRight = double.Parse(DimAndNoteDi["Isolation01"]);
                    frameBottom = double.Parse(DimAndNoteDi["width"]);
                    frameTop = double.Parse(DimAndNoteDi["height"]);
                    isoLeft = double.Parse(DimAndNoteDi["Projection01"]);
                    isoRight = double.Parse(DimAndNoteDi["Projection02"]);
                    isoBottom = double.Parse(DimAndNoteDi["Projection03"]);
                    isoTop = double.Parse(DimAndNoteDi["Projection04"]);
                    if (after)
                    {
                        tableLeft = double.Parse(DimAndNoteDi["Isolation02"]);
                        tableRight = double.Parse(DimAndNoteDi["height02"]);
                        tableBottom = double.Parse(DimAndNoteDi["width02"]);
                        tableTop = double.Parse(DimAndNoteDi["Projection05"]);
                    }
                    else
                    {
                        tableLeft = double.Parse(DimAndNoteDi["Isolation03"]);
                        tableRight = double.Parse(DimAndNoteDi["height03"]);
                        tableBottom = double.Parse(DimAndNoteDi["width03"]);
                        tableTop = double.Parse(DimAndNoteDi["Projection06"]);
                    }
                }
                else
                {
                    //从第二个setup起
                    frameLeft = double.Parse(DimAndNoteDi["Tolerance"]);
                    // Later SW sections start 5 below the PageYmin left by the previous call, with
                    // an iso band 60 high; e.g. PageYmin 150 gives frameTop and isoTop 145 and
                    // isoBottom 85.
                    frameTop = PageYmin - 5;
                    isoLeft = double.Parse(DimAndNoteDi["Projection01"]);
                    isoRight = double.Parse(DimAndNoteDi["Projection02"]);
                    isoBottom = PageYmin - 65;
                    isoTop = PageYmin - 5;
                    // With after, the frame bottom lines up with the iso band and the table runs
                    // from 15 up to frameTop; otherwise frameRight is cut back to tableLeft so the
                    // views sit left of the table, and the frame bottom matches the table bottom
                    // of 15.
                    if (after)
                    {
                        frameRight = double.Parse(DimAndNoteDi["Isolation01"]);
                        frameBottom = PageYmin - 65;
                        tableLeft = double.Parse(DimAndNoteDi["Isolation02"]);
                        tableRight = double.Parse(DimAndNoteDi["height02"]);
                        tableBottom = 15;
                        tableTop = PageYmin - 5;
                    }
                    else
                    {
                        tableLeft = double.Parse(DimAndNoteDi["Isolation03"]);
                        frameRight = tableLeft;
                        tableRight = double.Parse(DimAndNoteDi["height03"]);
                        tableBottom = 15;
                        tableTop = PageYmin - 5;
                        frameBottom = tableBottom;
                    }
                }
            }
            else if (iof.style == "YD")
            {
                // YD reads the same twelve keys as MO, from its own freshly read copy of
                // DimAndNote.
                GetSetValues(bookmarksPath, "DimAndNote", out bool ishavadd, out List<string> a1key, out List<string> a1value);
                Dictionary<string, string> DimAndNotedi1 = new Dictionary<string, string>();
                try
                {
                    for (int i = 0; i < a1key.Count; i++)
                    {
                        DimAndNotedi1.Add(a1key[i], a1value[i]);
                    }
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    ufSession.Disp.SetColor(0, 0, "", color);
                    ufSession.Disp.LoadColorTable();
                }
                catch (Exception e)
                {
                    nxUi.NXMessageBox.Show("Error:设置对话框读取错误：", NXOpen.NXMessageBox.DialogType.Error, e.ToString());
                }

                frameLeft = double.Parse(DimAndNotedi1["Tolerance"]);
                frameRight = double.Parse(DimAndNotedi1["Isolation01"]);
                frameBottom = double.Parse(DimAndNotedi1["width"]);
                frameTop = double.Parse(DimAndNotedi1["height"]);
                isoLeft = double.Parse(DimAndNotedi1["Projection01"]);
                isoRight = double.Parse(DimAndNotedi1["Projection02"]);
                isoBottom = double.Parse(DimAndNotedi1["Projection03"]);
                isoTop = double.Parse(DimAndNotedi1["Projection04"]);
                tableLeft = double.Parse(DimAndNotedi1["Isolation02"]);
                tableRight = double.Parse(DimAndNotedi1["height02"]);
                tableBottom = double.Parse(DimAndNotedi1["width02"]);
                tableTop = double.Parse(DimAndNotedi1["Projection05"]);
            }

            // Longest "0.000" text of min and max on Z, then Y, then X; e.g. -123.456 has 8
            // characters against 6 for 45.000, giving 8.
            int body1 = top_and_front_Min[2].ToString("0.000").Length > top_and_front_Max[2].ToString("0.000").Length ?
                top_and_front_Min[2].ToString("0.000").Length : top_and_front_Max[2].ToString("0.000").Length;

            int body2 = top_and_front_Min[1].ToString("0.000").Length > top_and_front_Max[1].ToString("0.000").Length ?
                top_and_front_Min[1].ToString("0.000").Length : top_and_front_Max[1].ToString("0.000").Length;

            int body3 = top_and_front_Min[0].ToString("0.000").Length > top_and_front_Max[0].ToString("0.000").Length ?
                top_and_front_Min[0].ToString("0.000").Length : top_and_front_Max[0].ToString("0.000").Length;

            // body5 is the longer of the Y and Z lengths and body6 the X length; they size the
            // bands reserved for dimension text beside and below the views.
            int body5 = body2 > body1 ? body2 : body1;
            int body6 = body3;

            // body_View_down is both the offset of a dimension text point from its face point and
            // the smallest gap kept between text points and the origin symbol; body_text_width
            // adds 3 to the side band.
            double body_View_down = 4;

            double body_text_width = 3;

            // body_left_xuli widens the iso left margin by 10 when the body starts at MCS X 0, and
            // body_left_xuli2 adds another 10 when it also starts at Y 0.
            double body_left_xuli = Math.Abs(top_and_front_Min[0]) < 0.001 ? 10 : 0;

            double body_left_xuli2 = Math.Abs(top_and_front_Min[0]) < 0.001 && Math.Abs(top_and_front_Min[1]) < 0.001 ? 10 : 0;

            bool addy1 = false;

            bool addy2 = false;

            double width5;
            double width6;
            double body_view_right_xuli;
            double body_View_left_xuli;
            double body_View_down_xuli;

            // Mirrored layout: width5 is the vertical band for text plus any positive max Y, and
            // width6 the side band at 0.8 of 3.5 per character; e.g. body5 8 gives 8*3.5*0.8 + 4 +
            // 3 = 29.4.
            if (ishavMIRROR_SPINDLE_YAxis)
            {
                width5 = body6 * 3.5 * 0.8 + body_View_down + 1;

                if (top_and_front_Max[1] > 0)
                    width5 += top_and_front_Max[1];

                width6 = body5 * 3.5 * 0.8 + body_View_down + body_text_width;

                // A body starting at X 0 gets a fixed margin of 16, and an after layout gets 0.
                // Otherwise x = (16 - b3*b1)/(1 - b3) solves x + b3*(b1 - x) = 16; e.g. b1 150,
                // Min X -10 and body_X 100 give b3 -0.1 and x = 31/1.1 ≈ 28.2. When b3 is not
                // below 16/b1, 3 is used.
                if (Math.Abs(top_and_front_Min[0]) < 0.001)
                {
                    body_view_right_xuli = 16;
                }
                else
                {
                    body_view_right_xuli = 0;
                    if (after == false)
                    {
                        double bili1, bili2, bili3;
                        bili1 = frameRight - frameLeft - width6;
                        bili2 = 16 / bili1;
                        bili3 = top_and_front_Min[0] / body_X;
                        if (bili3 < bili2)
                            body_view_right_xuli = (16 - bili3 * bili1) / (1 - bili3);
                        else
                        {
                            body_view_right_xuli = 3;
                        }
                    }
                }

                // The same solve gives the left margin from min Z over body_X, on the width left
                // after the right margin, falling back to 3.5; a body starting at Z 0 gets 16.
                if (Math.Abs(top_and_front_Min[2]) < 0.00001)
                {
                    body_View_left_xuli = 16;
                }
                else
                {
                    double bili1, bili2, bili3;
                    bili1 = frameRight - frameLeft - width6 - body_view_right_xuli;
                    bili2 = 16 / bili1;
                    bili3 = top_and_front_Min[2] / body_X;
                    if (bili3 < bili2)
                        body_View_left_xuli = (16 - bili3 * bili1) / (1 - bili3);
                    else
                    {
                        body_View_left_xuli = 3.5;
                    }
                }

                // The down margin uses threshold 11, measured against width when body_X exceeds Y
                // + Z and against frame height otherwise. Positive max Z is then added and
                // negative min Y subtracted, e.g. min Y -12 adds 12.
                if (Math.Abs(top_and_front_Min[1]) < 0.0001)
                {
                    body_View_down_xuli = 16;
                }
                else
                {
                    double bili1, bili2, bili3;
                    if (body_X > body_Z + body_Y)
                    {
                        bili1 = frameRight - frameLeft - width6 - body_view_right_xuli;
                        bili3 = top_and_front_Min[1] / body_X;
                    }
                    else
                    {
                        bili1 = frameTop - frameBottom - width5 - body_View_left_xuli - 6;
                        bili3 = top_and_front_Min[1] / (body_Y + body_Z);
                    }

                    bili2 = 11 / bili1;

                    if (bili3 < bili2)
                    {
                        body_View_down_xuli = (11 - bili3 * bili1) / (1 - bili3);
                    }
                    else
                    {
                        body_View_down_xuli = 0;
                    }

                    if (top_and_front_Max[2] > 0)
                        body_View_down_xuli += top_and_front_Max[2];

                    if (top_and_front_Min[1] < 0)
                        body_View_down_xuli -= top_and_front_Min[1];
                }
            }
            else
            {
                // Plain layout: width5 is 3 plus any positive max Z, and the side band uses a full
                // 3.5 per character; e.g. body5 8 gives 28 + 4 + 3 = 35.
                width5 = 3;

                if (top_and_front_Max[2] > 0)
                    width5 += top_and_front_Max[2];

                width6 = body5 * 3.5 + body_View_down + body_text_width;

                if (Math.Abs(top_and_front_Min[0]) < 0.001)
                {
                    body_view_right_xuli = 16;
                }
                else
                {
                    body_view_right_xuli = 0;
                    if (after == false)
                    {
                        double bili1, bili2, bili3;
                        bili1 = frameRight - frameLeft - width6;
                        bili2 = 16 / bili1;
                        bili3 = top_and_front_Min[0] / body_X;
                        if (bili3 < bili2)
                            body_view_right_xuli = (16 - bili3 * bili1) / (1 - bili3);
                        else
                        {
                            body_view_right_xuli = 3;
                        }
                    }
                }

                // The down margin uses the min-Z share with threshold 16 and fallback 3, then
                // grows by any negative min Z and positive max Y.
                if (Math.Abs(top_and_front_Min[2]) < 0.0001)
                {
                    body_View_down_xuli = 16;
                }
                else
                {
                    double bili1, bili2, bili3;
                    if (body_X > body_Z + body_Y)
                    {
                        bili1 = frameRight - frameLeft - width6 - body_view_right_xuli;
                        bili3 = top_and_front_Min[2] / body_X;
                    }
                    else
                    {
                        bili1 = frameTop - frameBottom - width5 - 6;
                        bili3 = top_and_front_Min[2] / (body_Y + body_Z);
                    }

                    bili2 = 16 / bili1;

                    if (bili3 < bili2)
                    {
                        body_View_down_xuli = (16 - bili3 * bili1) / (1 - bili3);
                    }
                    else
                    {
                        body_View_down_xuli = 3;
                    }

                    if (top_and_front_Min[2] < 0)
                        body_View_down_xuli -= top_and_front_Min[2];

                    if (top_and_front_Max[1] > 0)
                        body_View_down_xuli += top_and_front_Max[1];
                }

                // The down margin also reserves the X text band at 3.5 per character, e.g. 8
                // characters add 28. The left margin's height branch subtracts this value, so it
                // must be computed after this line.
                body_View_down_xuli += body6 * 3.5;

                if (Math.Abs(top_and_front_Min[1]) < 0.0001)
                {
                    body_View_left_xuli = 16;
                }
                else
                {
                    double bili1, bili2, bili3;
                    if (body_X > body_Y + body_Z)
                    {
                        bili1 = frameRight - frameLeft - width6 - body_view_right_xuli;
                        bili3 = top_and_front_Min[1] / body_X;
                    }
                    else
                    {
                        bili1 = frameTop - frameBottom - width5 - body_View_down_xuli - 6;
                        bili3 = top_and_front_Min[1] / (body_Y + body_Z);
                    }

                    bili2 = 16 / bili1;
                    if (bili3 < bili2)
                    {
                        body_View_left_xuli = (16 - bili3 * bili1) / (1 - bili3);
                    }
                    else
                    {
                        body_View_left_xuli = 3;
                    }
                }
            }

            //表格列：显示、顺序、宽度
            if (after || iof.style == "YD")
            {
                segments.Clear();
                // A column is shown only when its value is exactly "true"; order values go through
                // int.Parse and widths through double.Parse, which throw on text that is not a
                // number.
                GetSetValues(bookmarksPath, "afterColumnShow", out bool showisadd, out List<string> showkeys, out List<string> showvalues);
                Dictionary<string, bool> showDi = new Dictionary<string, bool>();
                for (int i = 0; i < showkeys.Count; i++)
                {
                    showDi.Add(showkeys[i], showvalues[i] == "true");
                }
                GetSetValues(bookmarksPath, "afterColumnOrder", out bool orderisadd, out List<string> orderkeys, out List<string> ordervalues);
                GetSetValues(bookmarksPath, "afterColumnWidth", out bool widthisadd, out List<string> widthkeys, out List<string> widthvalues);
                Dictionary<string, int> orderDi = new Dictionary<string, int>();
                for (int i = 0; i < orderkeys.Count; i++)
                {
                    orderDi.Add(orderkeys[i], int.Parse(ordervalues[i]));
                }
                Dictionary<string, double> widthDi = new Dictionary<string, double>();
                for (int i = 0; i < widthkeys.Count; i++)
                {
                    widthDi.Add(widthkeys[i], double.Parse(widthvalues[i]));
                }
                // Sort receives orderDi by ref, and the columns are then walked in the
                // dictionary's resulting order; only shown columns go into segments. A column
                // missing from showDi or widthDi throws KeyNotFoundException.
                Sort(ref orderDi);
                foreach (KeyValuePair<string, int> column in orderDi)
                {
                    if (showDi[column.Key])
                    {
                        segments.Add(column.Key, widthDi[column.Key]);
                    }
                }
            }
            else
            {
                segments.Clear();
                GetSetValues(bookmarksPath, "ColumnShow", out bool showisadd, out List<string> showkeys, out List<string> showvalues);
                Dictionary<string, bool> showDi = new Dictionary<string, bool>();
                for (int i = 0; i < showkeys.Count; i++)
                {
                    showDi.Add(showkeys[i], showvalues[i] == "true");
                }
                GetSetValues(bookmarksPath, "ColumnOrder", out bool orderisadd, out List<string> orderkeys, out List<string> ordervalues);
                GetSetValues(bookmarksPath, "ColumnWidth", out bool widthisadd, out List<string> widthkeys, out List<string> widthvalues);
                Dictionary<string, int> orderDi = new Dictionary<string, int>();
                for (int i = 0; i < orderkeys.Count; i++)
                {
                    orderDi.Add(orderkeys[i], int.Parse(ordervalues[i]));
                }
                Dictionary<string, double> widthDi = new Dictionary<string, double>();
                for (int i = 0; i < widthkeys.Count; i++)
                {
                    widthDi.Add(widthkeys[i], double.Parse(widthvalues[i]));
                }
                Sort(ref orderDi);
                foreach (KeyValuePair<string, int> column in orderDi)
                {
                    if (showDi[column.Key])
                    {
                        segments.Add(column.Key, widthDi[column.Key]);
                    }
                }
                // Aggregate picks one group through SelectGroupWithLongerName and throws on an
                // empty list. When a GroupName column is shown, its width becomes name length *
                // 3.5 + 2, e.g. 10 characters give 37, or 4 for a null group.
                NXOpen.CAM.CAMObject longestGroup = mcssetup.Value.Aggregate(DelegateCache.DefaultInstance.SelectGroupWithLongerName).group;
                if (segments.ContainsKey("GroupName"))
                    segments["GroupName"] = longestGroup == null ? 4 : longestGroup.Name.Length * 3.5 + 2;
            }

            int num_of_side = mcssetup.Value.Count;
            // The scale stretches the configured widths over the table; e.g. a table 180 wide with
            // columns summing to 120 gives 1.5, so rows are 9 high.
            double tableWidth = tableRight - tableLeft;
            double segmentsWidth = 0;
            foreach (double segmentWidth in segments.Values.ToArray())
            {
                segmentsWidth += segmentWidth;
            }
            double tableScale = tableWidth / segmentsWidth;
            double rowHeight = 6 * tableScale;
            double viewSpace = 3;
            // Reserves num_of_side + 2 rows, or 21 when there are more than 21 groups; e.g. 5
            // groups at row height 9 give 63 plus tableBottom, which is subtracted again further
            // down.
            tableHeight = rowHeight * (num_of_side > 21 ? 21 : num_of_side + 2) + tableBottom;

            //设定视图区域高度
            double renyiKuan;
            // renyiKuan is the vertical room for both views: from frameTop down to the table for
            // dynamic or later after sections, or the whole frame height otherwise, less the
            // margins, width5 and two gaps of 3; YD with dongtai treats the table as 15 high.
            if (dongtai)
            {
                if (iof.style == "YD")
                    tableHeight = 15;
                renyiKuan = frameTop - tableHeight - body_View_left_xuli - body_View_down_xuli - width5 - viewSpace * 2;
            }
            else
            {
                if (setupnum > 0 & after)
                    renyiKuan = frameTop - tableHeight - body_View_left_xuli - body_View_down_xuli - width5 - viewSpace * 2;
                else
                    renyiKuan = frameTop - frameBottom - body_View_left_xuli - body_View_down_xuli - width5 - viewSpace * 2;
            }

            // Horizontal room for the views: frame width less the side text band and the right
            // margin.
            double renyiChang = frameRight - frameLeft - width6 - body_view_right_xuli;

            // The smaller of the two fits is used so both views fit at once; e.g. 120 of height
            // for Y + Z = 80 gives 1.5, and 150 of width for X = 200 gives 0.75, so bl3 is 0.75.
            double bl1 = renyiKuan / (body_Y + body_Z);

            double bl2 = renyiChang / body_X;

            double bl3 = bl1 < bl2 ? bl1 : bl2;

            // Scaled sizes: height_body_p is the common view width (X), height_body_m11 the Z
            // height and height_body_m22 the Y height.
            double height_body_p = bl3 * body_X;

            double height_body_m11 = bl3 * body_Z;

            double height_body_m22 = bl3 * body_Y;

            if (ishavMIRROR_SPINDLE_YAxis)
            {
                if (addy1)
                {
                    body_View_left_xuli = height_body_m11 < 16 ? 16 - height_body_m11 : 0;
                }
                if (addy2)
                {
                    body_View_down_xuli = bl3 * top_and_front_Min[1] < 11 ? 11 - bl3 * top_and_front_Min[1] : 0;
                }
            }
            else
            {
                if (addy1)
                {
                    body_View_left_xuli = height_body_m22 < 16 ? 16 - height_body_m22 : 0;
                }
                if (addy2)
                {
                    body_View_down_xuli = bl3 * top_and_front_Min[2] < 11 ? 11 - bl3 * top_and_front_Min[2] : 0;
                }
            }

            // In the first section or an after layout, the frame bottom is pulled up to the bottom
            // of the stacked views and their margins.
            if (setupnum == 0 | after)
            {
                frameBottom = frameTop - body_View_left_xuli - height_body_m11 - body_View_down_xuli - viewSpace * 2 - height_body_m22 - width5;
            }

            // From here on tableHeight is only the height of the reserved rows.
            tableHeight -= tableBottom;

            // PageYmin records the lowest Y this section uses, where the next SW section starts;
            // with after, the table hangs directly below the frame.
            if (after)
            {
                PageYmin = frameBottom - tableHeight;
                tableTop = frameBottom;
            }
            else
            {
                // Outside YD, the table bottom drops to the lower of the frame bottom and the
                // configured table, and the table top is set back up by the rows' height.
                if (iof.style != "YD")
                {
                    PageYmin = frameBottom < tableTop - tableHeight ? frameBottom : tableTop - tableHeight;
                    tableBottom = PageYmin;
                    tableTop = tableBottom + tableHeight;
                }
            }

            //等轴测视图
            NXOpen.View isoview = null;
            // The iso view is added only in after layouts outside YD, in a band from the frame
            // bottom up to isoTop.
            if (after && iof.style != "YD")
            {
                isoBottom = frameBottom;
                // The fit uses the X/Y diagonal for width and that diagonal plus Z for height;
                // e.g. X 300 and Y 400 give 500, and the smaller of width/500 and height/(500 + Z)
                // wins.
                double Vlenth_fcl4 = Math.Sqrt(Math.Pow(body_Y, 2) + Math.Pow(body_X, 2));

                double Temp_maginFcl41 = isoTop - isoBottom;
                double Temp_maginFcl42 = isoRight - body_left_xuli - body_left_xuli2 - isoLeft;
                double bli1 = Temp_maginFcl42 / Vlenth_fcl4;
                double bli2 = Temp_maginFcl41 / (Vlenth_fcl4 + body_Z);
                double bli_fcl4 = bli1 < bli2 ? bli1 : bli2;

                // The view center is the middle of the band after the left shifts for a body
                // starting at X or Y 0.
                NXOpen.Point3d symbolPoint01 = new NXOpen.Point3d(isoLeft + body_left_xuli + Temp_maginFcl42 / 2, isoBottom + (isoTop - isoBottom) / 2, 0);

                NXOpen.Point3d viewIsooriginal1 = new NXOpen.Point3d(0, 0, 0);

                double[] ccw1 = Tan_MAT_ABS_To(viewIsooriginal1, wcsX, wcsY);

                // The two constants are the perpendicular unit vectors (1/√2, 1/√2, 0) and (-1/√6,
                // 1/√6, 2/√6). They are rotated into the MCS through ccw1, built from wcsX and
                // wcsY, and their cross product gives the third axis handed to AddviewIso.
                double[] tempvc5 = { 0.7071067811865476, 0.7071067811865476, 0 };

                double[] tempvn5 = { -0.408248290463863, 0.408248290463863, 0.816496580927726 };

                tempvc5 = XFpoint(tempvc5, ccw1);
                tempvn5 = XFpoint(tempvn5, ccw1);
                NXOpen.Vector3d viewIsow = new NXOpen.Vector3d(tempvc5[0], tempvc5[1], tempvc5[2]);
                NXOpen.Vector3d viewIsoo = new NXOpen.Vector3d(tempvn5[0], tempvn5[1], tempvn5[2]);
                NXOpen.Vector3d new3 = GetVec_CrossProduct(viewIsow, viewIsoo);

                AddviewIso(mCS.Origin, viewIsow, new3, bli_fcl4, symbolPoint01, TopViewDi["isMirror"] == "true", out isoview);

                // The iso boundary covers the band, extended 20 to the right.
                double[] bdf1 = new double[4];
                bdf1[0] = isoLeft;
                bdf1[1] = isoBottom;
                bdf1[2] = isoRight + 20;
                bdf1[3] = isoTop;
                SetBord(isoview, bdf1);
            }

            //视图区域起点
            double sectionTop = 0;
            // body_View_left_star_y is the Y of the gap between the two views, and both view
            // centers are offset from it. For the first section it is measured down from frameTop
            // past the left margin and the upper view, which is the front view (Z height) when
            // mirrored and the top view (Y height) otherwise.
            double body_View_left_star_y;
            if (setupnum == 0)
            {
                if (ishavMIRROR_SPINDLE_YAxis)
                    body_View_left_star_y = frameTop - body_View_left_xuli - height_body_m11 - viewSpace;
                else
                    body_View_left_star_y = frameTop - body_View_left_xuli - height_body_m22 - viewSpace;
            }
            else
            {
                if (after)
                {
                    sectionTop = frameTop;
                    if (ishavMIRROR_SPINDLE_YAxis)
                        body_View_left_star_y = frameTop - body_View_left_xuli - height_body_m11 - viewSpace;
                    else
                        body_View_left_star_y = frameTop - body_View_left_xuli - height_body_m22 - body_View_down_xuli - viewSpace;
                }
                else
                {
                    // For later non-after sections, sectionTop is the top of the stacked content
                    // measured up from the frame bottom. If that rises above the table, the views
                    // are placed from the bottom; otherwise frameTop drops to tableTop and the
                    // views hang from there.
                    sectionTop = frameBottom + body_View_left_xuli + height_body_m11 + body_View_down_xuli + viewSpace * 2 + height_body_m22 + width5;
                    if (sectionTop > tableTop)
                    {
                        if (ishavMIRROR_SPINDLE_YAxis)
                            body_View_left_star_y = frameBottom + width5 + height_body_m22 + body_View_down_xuli + viewSpace;
                        else
                            body_View_left_star_y = frameBottom + width5 + height_body_m11 + body_View_down_xuli + viewSpace;
                    }
                    else
                    {
                        frameTop = tableTop;
                        if (ishavMIRROR_SPINDLE_YAxis)
                            body_View_left_star_y = frameTop - body_View_left_xuli - height_body_m11 - viewSpace;
                        else
                            body_View_left_star_y = frameTop - body_View_left_xuli - height_body_m22 - body_View_down_xuli - viewSpace;
                    }
                }
            }

            //俯视图和前视图
            NXOpen.Point3d topViewCenter;
            NXOpen.Point3d frontViewCenter;
            // The views start after the side text band; e.g. frameLeft 5, width6 35 and a view
            // width of 150 put the center at 115.
            double view_center_x = frameLeft + width6 + height_body_p / 2;
            if (ishavMIRROR_SPINDLE_YAxis)
            {
                // Mirrored: the top view sits below the gap and the front view above it; the plain
                // layout swaps them.
                topViewCenter = new NXOpen.Point3d(view_center_x, body_View_left_star_y - viewSpace - body_View_down_xuli - height_body_m22 / 2, 0);
                frontViewCenter = new NXOpen.Point3d(view_center_x, body_View_left_star_y + viewSpace + height_body_m11 / 2, 0);
            }
            else
            {
                topViewCenter = new NXOpen.Point3d(view_center_x, body_View_left_star_y + viewSpace + height_body_m22 / 2, 0);
                frontViewCenter = new NXOpen.Point3d(view_center_x, body_View_left_star_y - body_View_down_xuli - viewSpace - height_body_m11 / 2, 0);
            }

            NXOpen.View viewTop;
            NXOpen.View frontorv;
            // Both views are created at scale bl3; the Offbody and isFlip flags are set only for
            // values exactly "true".
            AddviewTopFront(mCS.Origin, wcsX, wcsZ, bl3, topViewCenter, frontViewCenter, ishavMIRROR_SPINDLE_YAxis,
                TopViewDi["Offbody"] == "true", TopViewDi["isFlip"] == "true", out viewTop, out frontorv);

            // Both views get the same boundary: the whole frame, extended 20 to the right.
            double[] side_11_up = new double[4];
            side_11_up[0] = frameLeft;
            side_11_up[1] = frameBottom;
            side_11_up[2] = frameRight + 20;
            side_11_up[3] = frameTop;

            double[] side_12_up = new double[4];
            side_12_up[0] = frameLeft;
            side_12_up[1] = frameBottom;
            side_12_up[2] = frameRight + 20;
            side_12_up[3] = frameTop;

            SetBord(viewTop, side_11_up);
            SetBord(frontorv, side_12_up);

            //模型点映射到图纸
            double[] origin_model = new double[3];
            NXOpen.Point3d body_DM2 = default(NXOpen.Point3d);
            double[] origin_top = new double[2];
            double[] origin_front = new double[2];
            double[] origin_iso = new double[2];

            // These arrays act as output buffers that MapModelToDrawing fills below.
            double[] body_c1 = PointToDoublesXY(body_DM2);
            double[] body_c2 = PointToDoublesXY(body_DM2);
            double[] body_c3 = PointToDoublesXY(body_DM2);
            double[] body_c4 = PointToDoublesXY(body_DM2);
            double[] body_c5 = PointToDoublesXY(body_DM2);
            double[] body_c6 = PointToDoublesXY(body_DM2);

            origin_model[0] = mCS.Origin.X;
            origin_model[1] = mCS.Origin.Y;
            origin_model[2] = mCS.Origin.Z;

            double[] model_c1 = PointToDoubles(body_center1);
            double[] model_c2 = PointToDoubles(body_center2);
            double[] model_c3 = PointToDoubles(body_center3);
            double[] model_c4 = PointToDoubles(body_center4);
            double[] model_c5 = PointToDoubles(body_center5);
            double[] model_c6 = PointToDoubles(body_center6);

            // Maps the MCS origin into both views, the X and Y face centers into the top view and
            // the Z face centers into the front view; the results position the origin symbols and
            // the dimension text.
            ufSession.View.MapModelToDrawing(viewTop.Tag, origin_model, origin_top);
            ufSession.View.MapModelToDrawing(frontorv.Tag, origin_model, origin_front);
            ufSession.View.MapModelToDrawing(viewTop.Tag, model_c1, body_c1);
            ufSession.View.MapModelToDrawing(viewTop.Tag, model_c2, body_c2);
            ufSession.View.MapModelToDrawing(viewTop.Tag, model_c3, body_c3);
            ufSession.View.MapModelToDrawing(viewTop.Tag, model_c4, body_c4);
            ufSession.View.MapModelToDrawing(frontorv.Tag, model_c5, body_c5);
            ufSession.View.MapModelToDrawing(frontorv.Tag, model_c6, body_c6);

            NXOpen.Annotations.CustomSymbol symbolxx1 = null;
            NXOpen.Annotations.CustomSymbol symbolxx2 = null;
            NXOpen.Annotations.CustomSymbol symbolxx3 = null;
            // Finds the three origin symbols by name, with a later match replacing an earlier one,
            // and places them at the mapped origins in the top, front and iso views.
            foreach (NXOpen.Annotations.CustomSymbol s in workPart.Annotations.CustomSymbols)
            {
                if (s.SymbolName == "ZjzdSS")
                    symbolxx1 = s;
                else if (s.SymbolName == "ZjzdSB")
                    symbolxx2 = s;
                if (s.SymbolName == "BodyV21")
                    symbolxx3 = s;
            }

            PutSymbol(DoublesToPointXY(origin_top), symbolxx1);
            PutSymbol(DoublesToPointXY(origin_front), symbolxx2);

            if (isoview != null && iof.style != "YD")
            {
                ufSession.View.MapModelToDrawing(isoview.Tag, origin_model, origin_iso);
                PutSymbol(DoublesToPointXY(origin_iso), symbolxx3);
            }

            // Every other custom symbol on the part is unblanked, redisplayed and passed to Smart.
            foreach (NXOpen.Annotations.CustomSymbol s2 in workPart.Annotations.CustomSymbols)
            {
                if (s2 != symbolxx1 && s2 != symbolxx2 && s2 != symbolxx3)
                {
                    s2.Unblank();
                    s2.RedisplayObject();
                    Smart(s2);
                }
            }

            // Each moerjArrows string is a label chosen per axis by the cases below, later written
            // as notes in the SW and YD layouts. A flag turns true when its dimension text point
            // was moved off its face position and is passed to CreateOrdinateDimension.
            string moerjArrows1 = "";
            string moerjArrows2 = "";
            string moerjArrows3 = "";

            bool flag3 = false;
            bool flag4 = false;
            bool flag2 = false;
            bool flag1 = false;
            bool flag6 = false;
            bool flag5 = false;
            double[] dimPoint1 = new double[3];
            double[] dimPoint2 = new double[3];
            double[] dimPoint4 = new double[3];
            double[] dimPoint3 = new double[3];
            double[] dimPoint5 = new double[3];
            double[] dimPoint6 = new double[3];

            //Y方向标注
            if (Math.Abs(top_and_front_Max[1]) < 0.0001)
            {
                moerjArrows1 = "Body_UVarrows_B";
                dimPoint2[0] = body_c4[0] - body_View_down;
                dimPoint2[1] = body_c2[1];
                dimPoint2[2] = 0;
                double y_gap = dimPoint2[1] - origin_top[1];
                if (y_gap < body_View_down)
                {
                    dimPoint2[1] += body_View_down - y_gap;
                    flag2 = true;
                }
                CreateOrdinateDimension(viewTop, flag2, true, false, mCS.Origin, body_center2, dimPoint2, true, BodyProjectionDi);
            }
            else if (Math.Abs(top_and_front_Min[1]) < 0.0001)
            {
                moerjArrows1 = "Body_UVarrows_A";
                dimPoint1[0] = body_c4[0] - body_View_down;
                dimPoint1[1] = body_c1[1];
                dimPoint1[2] = 0;
                double y_gap = origin_top[1] - dimPoint1[1];
                if (y_gap < body_View_down)
                {
                    dimPoint1[1] -= body_View_down - y_gap;
                    flag2 = true;
                }
                CreateOrdinateDimension(viewTop, flag2, true, false, mCS.Origin, body_center1, dimPoint1, true, BodyProjectionDi);
            }
            else
            {
                dimPoint2[0] = body_c4[0] - body_View_down;
                dimPoint2[1] = body_c2[1];
                dimPoint2[2] = 0;
                dimPoint1[0] = body_c4[0] - body_View_down;
                dimPoint1[1] = body_c1[1];
                dimPoint1[2] = 0;

                // The origin is tagged 9 and the two faces 1 and 0. After sorting the three Y
                // values, the origin's index shows whether it lies between the faces (index 1) or
                // to one side.
                List<IntAndDouble> y_order = new List<IntAndDouble>();
                IntAndDouble y_point2 = default(IntAndDouble);
                y_point2.item = 1;
                y_point2.num = body_c2[1];
                IntAndDouble y_origin = default(IntAndDouble);
                y_origin.item = 9;
                y_origin.num = origin_top[1];
                IntAndDouble y_point1 = default(IntAndDouble);
                y_point1.item = 0;
                y_point1.num = body_c1[1];
                y_order.Add(y_point2);
                y_order.Add(y_origin);
                y_order.Add(y_point1);
                y_order.Sort(DelegateCache.DefaultInstance.CompareByNumber);

                int y_originIndex = 0;
                for (int y_i = 0; y_i < 3; y_i++)
                {
                    if (y_order[y_i].item == 9)
                    {
                        y_originIndex = y_i;
                    }
                }

                // With the origin between the faces, equal distances give the AM label and unequal
                // ones BM; a face text point closer than 4 to the origin is set exactly 4 from it.
                if (y_originIndex == 1)
                {
                    double y_toPoint2 = body_c2[1] - origin_top[1];
                    double y_toPoint1 = origin_top[1] - body_c1[1];
                    if (Math.Abs(y_toPoint2 - y_toPoint1) < 0.001)
                    {
                        moerjArrows1 = "Body_UVarrows_AM";
                    }
                    else moerjArrows1 = "Body_UVarrows_BM";
                    if (y_toPoint2 < 4)
                    {
                        flag2 = true;
                        dimPoint2[1] = origin_top[1] + 4;
                    }
                    if (y_toPoint1 < 4)
                    {
                        flag1 = true;
                        dimPoint1[1] = origin_top[1] - 4;
                    }
                }
                else
                {
                    // With the origin to one side, the label carries the face offset to one
                    // decimal, e.g. 35.27 - 5 gives "C30.3". The nearer text point is kept 4 from
                    // the origin and the farther one 4 beyond it, each shifted only when too
                    // close.
                    if (body_c2[1] - origin_top[1] > 0)
                    {
                        double y_gap1 = body_c1[1] - origin_top[1];
                        double y_offset = top_and_front_Max[1] - zero_Tan_MAT_To_ABS[1];
                        moerjArrows1 = "Body_UVarrows_C" + y_offset.ToString("0.0");
                        double y_move = 4 - y_gap1;
                        if (y_gap1 < 4)
                        {
                            flag1 = true;
                            dimPoint1[1] = body_c1[1] + y_move;
                        }
                        double y_gap2 = body_c2[1] - dimPoint1[1];
                        if (y_gap2 < 4)
                        {
                            flag2 = true;
                            dimPoint2[1] = body_c2[1] + (4 - y_gap2);
                        }
                    }
                    else
                    {
                        double y_gap2 = origin_top[1] - body_c2[1];
                        double y_offset = zero_Tan_MAT_To_ABS[1] - top_and_front_Min[1];
                        moerjArrows1 = "Body_UVarrows_D" + y_offset.ToString("0.0");
                        double y_move = 4 - y_gap2;
                        if (y_gap2 < 4)
                        {
                            flag2 = true;
                            dimPoint2[1] = body_c2[1] - y_move;
                        }
                        double y_gap1 = dimPoint2[1] - body_c1[1];
                        if (y_gap1 < 4)
                        {
                            flag1 = true;
                            dimPoint1[1] = body_c1[1] - (4 - y_gap1);
                        }
                    }
                }
                CreateOrdinateDimension(viewTop, flag2, true, false, mCS.Origin, body_center2, dimPoint2, false, BodyProjectionDi);
                CreateOrdinateDimension(viewTop, flag1, true, false, mCS.Origin, body_center1, dimPoint1, true, BodyProjectionDi);
            }

            //X方向标注
            if (Math.Abs(top_and_front_Max[0]) < 1e-05)
            {
                moerjArrows2 = "Body_LVarrows_B";
                dimPoint3[0] = body_c3[0];
                dimPoint3[1] = body_c1[1] - body_View_down;
                dimPoint3[2] = 0;
                double x_gap = dimPoint3[0] - origin_top[0];
                if (x_gap < body_View_down)
                {
                    dimPoint3[0] += body_View_down - x_gap;
                    flag3 = true;
                }
                CreateOrdinateDimension(viewTop, flag3, false, true, mCS.Origin, body_center3, dimPoint3, true, BodyProjectionDi);
            }
            else if (Math.Abs(top_and_front_Min[0]) < 1e-05)
            {
                moerjArrows2 = "Body_LVarrows_A";
                dimPoint4[0] = body_c4[0];
                dimPoint4[1] = body_c1[1] - body_View_down;
                dimPoint4[2] = 0;
                double x_gap = origin_top[0] - dimPoint4[0];
                if (x_gap < body_View_down)
                {
                    dimPoint4[0] -= body_View_down - x_gap;
                    flag3 = true;
                }
                CreateOrdinateDimension(viewTop, flag3, false, true, mCS.Origin, body_center4, dimPoint4, true, BodyProjectionDi);
            }
            else
            {
                dimPoint3[0] = body_c3[0];
                dimPoint3[1] = body_c1[1] - body_View_down;
                dimPoint3[2] = 0;
                dimPoint4[0] = body_c4[0];
                dimPoint4[1] = body_c1[1] - body_View_down;
                dimPoint4[2] = 0;

                List<IntAndDouble> x_order = new List<IntAndDouble>();
                IntAndDouble x_point3 = default(IntAndDouble);
                x_point3.item = 1;
                x_point3.num = body_c3[0];
                IntAndDouble x_origin = default(IntAndDouble);
                x_origin.item = 9;
                x_origin.num = origin_top[0];
                IntAndDouble x_point4 = default(IntAndDouble);
                x_point4.item = 0;
                x_point4.num = body_c4[0];
                x_order.Add(x_point3);
                x_order.Add(x_origin);
                x_order.Add(x_point4);
                x_order.Sort(DelegateCache.DefaultInstance.CompareByNumberSecond);

                int x_originIndex = 0;
                for (int x_i = 0; x_i < 3; x_i++)
                {
                    if (x_order[x_i].item == 9)
                    {
                        x_originIndex = x_i;
                    }
                }

                if (x_originIndex == 1)
                {
                    double x_toPoint3 = body_c3[0] - origin_top[0];
                    double x_toPoint4 = origin_top[0] - body_c4[0];
                    if (Math.Abs(x_toPoint3 - x_toPoint4) < 0.001)
                    {
                        moerjArrows2 = "Body_LVarrows_AM";
                    }
                    else moerjArrows2 = "Body_LVarrows_BM";
                    if (x_toPoint3 < body_View_down)
                    {
                        flag3 = true;
                        dimPoint3[0] = origin_top[0] + body_View_down;
                    }
                    if (x_toPoint4 < body_View_down)
                    {
                        flag4 = true;
                        dimPoint4[0] = origin_top[0] - body_View_down;
                    }
                }
                else
                {
                    // Same chained spacing as Y. In the D case body_c3[0] itself is shifted before
                    // being copied, so the later spacing check for point 4 measures from the moved
                    // value.
                    if (body_c3[0] - origin_top[0] > 0)
                    {
                        double x_gap4 = body_c4[0] - origin_top[0];
                        double x_offset = top_and_front_Max[0] - zero_Tan_MAT_To_ABS[0];
                        moerjArrows2 = "Body_LVarrows_C" + x_offset.ToString("0.0");
                        double x_move = body_View_down - x_gap4;
                        if (x_gap4 < body_View_down)
                        {
                            flag4 = true;
                            dimPoint4[0] = body_c4[0] + x_move;
                        }
                        double x_gap3 = body_c3[0] - dimPoint4[0];
                        if (x_gap3 < body_View_down)
                        {
                            dimPoint3[0] = body_c3[0] + (body_View_down - x_gap3);
                            flag3 = true;
                        }
                    }
                    else
                    {
                        double x_gap3 = origin_top[0] - body_c3[0];
                        double x_offset = zero_Tan_MAT_To_ABS[0] - top_and_front_Min[0];
                        moerjArrows2 = "Body_LVarrows_D" + x_offset.ToString("0.0");
                        double x_move = body_View_down - x_gap3;
                        if (x_gap3 < body_View_down)
                        {
                            flag3 = true;
                            body_c3[0] -= x_move;
                            dimPoint3[0] = body_c3[0];
                        }
                        double x_gap4 = dimPoint3[0] - body_c4[0];
                        if (x_gap4 < body_View_down)
                        {
                            flag4 = true;
                            dimPoint4[0] = body_c4[0] - (body_View_down - x_gap4);
                        }
                    }
                }
                CreateOrdinateDimension(viewTop, flag3, false, true, mCS.Origin, body_center3, dimPoint3, true, BodyProjectionDi);
                CreateOrdinateDimension(viewTop, flag4, false, true, mCS.Origin, body_center4, dimPoint4, false, BodyProjectionDi);
            }

            //Z方向标注
            if (Math.Abs(top_and_front_Max[2]) < 1e-05)
            {
                moerjArrows3 = "Body_FVarrows_B";
                dimPoint6[0] = body_c4[0] - body_View_down;
                dimPoint6[1] = body_c6[1];
                dimPoint6[2] = 0;
                double z_gap = dimPoint6[1] - origin_front[1];
                if (z_gap < body_View_down)
                {
                    dimPoint6[1] += body_View_down - z_gap;
                    flag6 = true;
                }
                CreateOrdinateDimension(frontorv, flag6, true, false, mCS.Origin, body_center6, dimPoint6, true, BodyProjectionDi);
            }
            else if (Math.Abs(top_and_front_Min[2]) < 1e-05)
            {
                moerjArrows3 = "Body_FVarrows_A";
                dimPoint5[0] = body_c4[0] - body_View_down;
                dimPoint5[1] = body_c5[1];
                dimPoint5[2] = 0;
                double z_gap = origin_front[1] - dimPoint5[1];
                if (z_gap < body_View_down)
                {
                    dimPoint5[1] -= body_View_down - z_gap;
                    flag6 = true;
                }
                CreateOrdinateDimension(frontorv, flag6, true, false, mCS.Origin, body_center5, dimPoint5, true, BodyProjectionDi);
            }
            else
            {
                dimPoint6[0] = body_c4[0] - body_View_down;
                dimPoint6[1] = body_c6[1];
                dimPoint6[2] = 0;
                dimPoint5[0] = body_c4[0] - body_View_down;
                dimPoint5[1] = body_c5[1];
                dimPoint5[2] = 0;

                List<IntAndDouble> z_order = new List<IntAndDouble>();
                IntAndDouble z_point6 = default(IntAndDouble);
                z_point6.item = 1;
                z_point6.num = body_c6[1];
                IntAndDouble z_origin = default(IntAndDouble);
                z_origin.item = 9;
                z_origin.num = origin_front[1];
                IntAndDouble z_point5 = default(IntAndDouble);
                z_point5.item = 0;
                z_point5.num = body_c5[1];
                z_order.Add(z_point6);
                z_order.Add(z_origin);
                z_order.Add(z_point5);
                z_order.Sort(DelegateCache.DefaultInstance.CompareByNumberThird);

                int z_originIndex = 0;
                for (int z_i = 0; z_i < 3; z_i++)
                {
                    if (z_order[z_i].item == 9)
                    {
                        z_originIndex = z_i;
                    }
                }

                if (z_originIndex == 1)
                {
                    double z_toPoint6 = body_c6[1] - origin_front[1];
                    double z_toPoint5 = origin_front[1] - body_c5[1];
                    if (Math.Abs(z_toPoint6 - z_toPoint5) < 0.001)
                    {
                        moerjArrows3 = "Body_FVarrows_AM";
                    }
                    else moerjArrows3 = "Body_FVarrows_BM";
                    if (z_toPoint6 < body_View_down)
                    {
                        flag6 = true;
                        dimPoint6[1] = body_c6[1] + body_View_down;
                    }
                    if (z_toPoint5 < body_View_down)
                    {
                        flag5 = true;
                        dimPoint5[1] = origin_front[1] - body_View_down;
                    }
                }
                else
                {
                    // When point 5 has to move, z_move grows by the shortfall between faces 6 and
                    // 5, so point 6 is shifted by the combined amount.
                    if (body_c6[1] - origin_front[1] > 0)
                    {
                        double z_gap5 = body_c5[1] - origin_front[1];
                        double z_gap6 = body_c6[1] - body_c5[1];
                        double z_offset = top_and_front_Max[2] - body_center_matAbs[2];
                        moerjArrows3 = "Body_FVarrows_C" + z_offset.ToString("0.0");
                        double z_move = body_View_down - z_gap5;
                        if (z_gap5 < body_View_down)
                        {
                            dimPoint5[1] = body_c5[1] + z_move;
                            z_move += body_View_down - z_gap6;
                            flag5 = true;
                        }
                        if (z_gap6 < body_View_down)
                        {
                            flag6 = true;
                            dimPoint6[1] = body_c6[1] + z_move;
                        }
                    }
                    else
                    {
                        double z_gap6 = origin_front[1] - body_c6[1];
                        double z_offset = body_center_matAbs[2] - top_and_front_Min[2];
                        moerjArrows3 = "Body_FVarrows_D" + z_offset.ToString("0.0");
                        double z_move = body_View_down - z_gap6;
                        if (z_gap6 < body_View_down)
                        {
                            dimPoint6[1] = body_c6[1] - z_move;
                            flag6 = true;
                        }
                        double z_gap5 = dimPoint6[1] - body_c5[1];
                        if (z_gap5 < body_View_down)
                        {
                            z_move = body_View_down - z_gap5;
                            flag5 = true;
                            dimPoint5[1] = body_c5[1] - z_move;
                        }
                    }
                }
                CreateOrdinateDimension(frontorv, flag6, true, false, mCS.Origin, body_center6, dimPoint6, true, BodyProjectionDi);
                CreateOrdinateDimension(frontorv, flag5, true, false, mCS.Origin, body_center5, dimPoint5, false, BodyProjectionDi);
            }

            // MO notes go at fixed coordinates of the MO template.
            if (iof.style == "MO")
            {
                Point3d kuandupss = new Point3d(35, 278, 0);
                AddNote(iof.kuhumingcheng, kuandupss, workInfomationDi);

                Point3d kuandupss2 = new Point3d(35, 270, 0);
                AddNote(iof.shulian.ToString(), kuandupss2, workInfomationDi);

                Point3d kuandupss3 = new Point3d(35, 262, 0);
                AddNote(iof.cailiao, kuandupss3, workInfomationDi);

                Point3d kuandupss4 = new Point3d(189, 278, 0);
                AddNote(iof.moju, kuandupss4, workInfomationDi);

                Point3d kuandupss5 = new Point3d(191, 270, 0);
                double chizichang = 4;
                // Long lingjian text shrinks its font from 4 to 4 * 13 / length, e.g. 26
                // characters give 2.
                if (iof.lingjian.Length > 13)
                    chizichang = 4 * ((double)13 / iof.lingjian.Length);

                AddNote(iof.lingjian, kuandupss5, workInfomationDi, chizichang);

                Point3d kuandupss6 = new Point3d(135, 278, 0);
                AddNote(iof.zhimoshifu, kuandupss6, workInfomationDi);

                // For each option, one marker note goes at the position matching the value, and a
                // value that matches none adds no note.
                if (iof.ximo == "未指")
                {
                    Point3d kuandupss7 = new Point3d(17, 255.5, 0);
                    AddNote("DSupphi", kuandupss7, workInfomationDi);
                }
                else if (iof.ximo == "热浸")
                {
                    Point3d kuandupss7 = new Point3d(22 + 11, 255.5, 0);
                    AddNote("DSupphi", kuandupss7, workInfomationDi);
                }
                else if (iof.ximo == "黑氧化")
                {
                    Point3d kuandupss7 = new Point3d(53, 255, 0);
                    AddNote("DSupphi", kuandupss7, workInfomationDi);
                }

                if (iof.zhengchang == "正常")
                {
                    Point3d kuandupss8 = new Point3d(126, 263.5, 0);
                    AddNote("DSupphi", kuandupss8, workInfomationDi);
                }
                else if (iof.zhengchang == "带层")
                {
                    Point3d kuandupss8 = new Point3d(142, 263.5, 0);
                    AddNote("DSupphi", kuandupss8, workInfomationDi);
                }
                else if (iof.zhengchang == "合铜")
                {
                    Point3d kuandupss8 = new Point3d(159, 263.5, 0);
                    AddNote("DSupphi", kuandupss8, workInfomationDi);
                }

                if (iof.jinjiagong == "半精加工")
                {
                    Point3d kuandupss9 = new Point3d(177, 248.5, 0);
                    AddNote("DSupphi", kuandupss9, workInfomationDi);
                }
                else if (iof.jinjiagong == "精加工")
                {
                    Point3d kuandupss9 = new Point3d(177, 241.5, 0);
                    AddNote("DSupphi", kuandupss9, workInfomationDi);
                }

                if (iof.cuojiagong == "非铜打")
                {
                    Point3d kuandupss10 = new Point3d(177, 233.5, 0);
                    AddNote("DSupphi", kuandupss10, workInfomationDi);
                }
                else if (iof.cuojiagong == "铜打")
                {
                    Point3d kuandupss10 = new Point3d(177, 226.5, 0);
                    AddNote("DSupphi", kuandupss10, workInfomationDi);
                }

                // Only the first true flag in this chain adds a marker, while dian is checked on
                // its own.
                if (iof.huqian == true)
                {
                    Point3d kuandupss15 = new Point3d(92, 255.5, 0);
                    AddNote("DSupphi", kuandupss15, workInfomationDi);
                }
                else if (iof.citai == true)
                {
                    Point3d kuandupss15 = new Point3d(109, 255.5, 0);
                    AddNote("DSupphi", kuandupss15, workInfomationDi);
                }
                else if (iof.suoban == true)
                {
                    Point3d kuandupss15 = new Point3d(126, 255.5, 0);
                    AddNote("DSupphi", kuandupss15, workInfomationDi);
                }
                else if (iof.mazai == true)
                {
                    Point3d kuandupss15 = new Point3d(142, 255, 0);
                    AddNote("DSupphi", kuandupss15, workInfomationDi);
                }
                if (iof.dian == true)
                {
                    Point3d kuandupss15 = new Point3d(159, 255.5, 0);
                    AddNote("DSupphi", kuandupss15, workInfomationDi);
                }

                Point3d kuandupss11 = new Point3d(179, 255.5, 0);
                AddNote(iof.diangao.ToString(), kuandupss11, workInfomationDi);

                Point3d kuandupss12 = new Point3d(183, 263.5, 0);
                AddNote(iof.jiagong.ToString(), kuandupss12, workInfomationDi);

                // A path longer than 70 characters sets FontSize to 4 * 80 / length, e.g. 100
                // characters give 3.2; the dictionary keeps the new size for later notes in this
                // call.
                if (JobInfoDi["isAdd"] == "true")
                {
                    if (((BasePart)workPart).FullPath.Length > 70)
                    {
                        JobInfoDi["FontSize"] = (4 * ((double)80 / ((BasePart)workPart).FullPath.Length)).ToString();
                    }
                    AddNoteYPS(((BasePart)workPart).FullPath, JobInfoDi, 6);
                }

                String posetpathinfomationmm = GetPostNcPath();

                if (PostCNCDi["isAdd"] == "true")
                    AddNoteYPS(posetpathinfomationmm, PostCNCDi, 6);

                // Box size as "X*Y*Z" with up to two decimals, e.g. "120.5*80*35".
                String xyyzss = body_X.ToString("0.##") + "*" + body_Y.ToString("0.##") + "*" + body_Z.ToString("0.##");

                if (ModelInfoDi["isAdd"] == "true")
                    AddNoteYPS(xyyzss, 2.5, 0.6, ModelInfoDi);

                // ToString("D") gives the long date pattern of the current culture.
                System.DateTime currentTime = new System.DateTime();
                currentTime = System.DateTime.Now;
                String strTime = currentTime.ToString("D");
                if (SideDi["isAdd"] == "true")
                    AddNoteYPS(strTime, SideDi);

                Point3d kuandupss19 = new Point3d(84, 278, 0);
                AddNote(mcsNameColorvalue, kuandupss19, workInfomationDi);

                // The table starts with a top line and a header row at tableTop, then one MakeR
                // row per group, with row lines collected in addpar and drawn once by Createline.
                int num_of_tuchu = 0;

                double pointy = tableTop;
                double pointyloc = pointy - rowHeight;
                List<Linepoint> addpar = new List<Linepoint>();
                double time0 = 0;

                Linepoint lp6 = new Linepoint
                {
                    starpoint = new Point3d(tableLeft, pointy, 0),
                    endpoint = new Point3d(tableRight, pointy, 0),
                };
                addpar.Add(lp6);
                addpar.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                double midy = pointyloc + (pointy - pointyloc) / 2;
                Textbiaoti(tableLeft, tableRight, midy, tableScale, workInfomationDi);

                pointy = pointy - rowHeight;
                pointyloc = pointyloc - rowHeight;

                // Rows that fit on this sheet: e.g. 60 of table height at row height 6 gives 10 -
                // 2 = 8, so groups 0 to 8 are drawn in full, group 9 gets a marker row with its
                // name and a fixed note, and the loop stops with num_of_tuchu 9.
                int isaddnewsheetNum = (int)((tableTop - tableBottom) / rowHeight) - 2;

                for (int i = 0; i < num_of_side; i++)
                {
                    if (i > isaddnewsheetNum)
                    {
                        addpar.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                        midy = pointyloc + (pointy - pointyloc) / 2;

                        Point3d kuandupss18 = new Point3d((tableLeft + segments.ElementAt(0).Value / 2), midy, 0);
                        AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, kuandupss18, workInfomationDi);
                        Point3d kuandupss20 = new Point3d((tableLeft + segments.ElementAt(0).Value + segments.ElementAt(1).Value / 2), midy, 0);
                        AddNote("主轴 ", kuandupss20, workInfomationDi);
                        num_of_tuchu = i;
                        break;
                    }

                    addpar.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                    midy = pointyloc + (pointy - pointyloc) / 2;

                    Textgroup(mcssetup.Value[i], tableLeft, tableRight, midy,
                        top_and_front_Min[2], tableScale, workInfomationDi, PageSetupvalue, after);
                    pointy = pointy - rowHeight;
                    pointyloc = pointyloc - rowHeight;
                    // time0 adds up only groups drawn in full by Textgroup, and marker rows add
                    // nothing.
                    time0 = time0 + mcssetup.Value[i].time;
                }
                Createline(addpar);

                // Each pass adds a continuation sheet from the MO continuation template with rows
                // restarting at 274.6. The marked group is drawn in full at the top, and each pass
                // draws up to 43 full rows before marking the next one.
                if (num_of_tuchu > isaddnewsheetNum)
                {
                    int templ = 1;
                    bool col = false;
                    do
                    {
                        col = false;
                        workPart.DrawingSheets.SheetTemplates.Create(environmentVariableValue + "\\ZALMEVAN\\MO续表.prt");

                        nxSession.ApplicationSwitchImmediate("UG_APP_DRAFTING");
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);

                        pointy = 274.6;
                        pointyloc = 268.6;
                        midy = pointyloc - 6;

                        List<Linepoint> addpar2 = new List<Linepoint>();

                        for (int j = num_of_tuchu; j < num_of_side; j++)
                        {
                            if (j > num_of_tuchu + 42)
                            {
                                addpar2.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                                midy = pointyloc + (pointy - pointyloc) / 2;

                                Point3d kuandupss18 = new Point3d((tableLeft + segments.ElementAt(0).Value / 2), midy, 0);
                                AddNote(mcssetup.Value[j].group == null ? "" : mcssetup.Value[j].group.Name, kuandupss18, workInfomationDi);
                                Point3d kuandupss20 = new Point3d((tableLeft + segments.ElementAt(0).Value + segments.ElementAt(1).Value / 2), midy, 0);
                                AddNote("主轴 ", kuandupss20, workInfomationDi);
                                col = true;
                                num_of_tuchu = j;
                                break;
                            }

                            addpar2.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                            midy = pointyloc + (pointy - pointyloc) / 2;

                            Textgroup(mcssetup.Value[j], tableLeft, tableRight, midy,
                                top_and_front_Min[2], tableScale, workInfomationDi, PageSetupvalue, after);
                            pointy = pointy - rowHeight;
                            pointyloc = pointyloc - rowHeight;
                            time0 = time0 + mcssetup.Value[j].time;
                        }

                        Createline(addpar2);

                        // Continuation sheets are named after the first sheet plus a running
                        // number, after any other sheet with that name is deleted.
                        String DSbianhao = new1sheetName + "_" + templ.ToString();
                        NXOpen.Drawings.DrawingSheet drawingSheet = workPart.DrawingSheets.CurrentDrawingSheet;

                        //删除同名Sheet
                        foreach (NXOpen.Drawings.DrawingSheet dsht in workPart.DrawingSheets)
                        {
                            if (dsht.Name == DSbianhao && !(dsht == drawingSheet))
                            {
                                NXOpen.Session.UndoMarkId undoMarkId1 = nxSession.SetUndoMark(NXOpen.Session.MarkVisibility.Visible, "Delete Duplicate Sheet");

                                TaggedObject[] tags = new TaggedObject[1];
                                tags[0] = dsht;
                                int nErrs1 = nxSession.UpdateManager.AddObjectsToDeleteList(tags);
                                nxSession.UpdateManager.DoUpdate(undoMarkId1);
                                nxSession.DeleteUndoMark(undoMarkId1, "Delete Duplicate Sheet");
                                break;
                            }
                        }
                        drawingSheet.SetName(DSbianhao);

                        if (JobInfoDi["isAdd"] == "true")
                        {
                            if (((BasePart)workPart).FullPath.Length > 70)
                            {
                                JobInfoDi["FontSize"] = (4 * ((double)80 / ((BasePart)workPart).FullPath.Length)).ToString();
                            }
                            AddNoteYPS(((BasePart)workPart).FullPath, JobInfoDi, 6);
                        }
                        templ++;

                    } while (col);
                }

                // The total time goes under the second-last column, 6 below the last row; e.g.
                // tableRight 200, a last column 20 wide and a second-last column 30 wide give X
                // 165. This needs at least two visible columns.
                var lastColumn = segments.ElementAt(segments.Count - 1);
                double x11 = tableRight - lastColumn.Value;
                var secondLastColumn = segments.ElementAt(segments.Count - 2);
                kuandupss2 = new Point3d(x11 - secondLastColumn.Value / 2, midy -= 6, 0);
                AddNote("工时  " + time0.ToString("0.00"), kuandupss2, workInfomationDi);

                workPart.Layers.WorkLayer = origNum;
            }
            else if (iof.style == "SW")
            {
                // SW header notes are written only for the first section, including the previous
                // work-layer number and the three axis labels.
                if (setupnum == 0)
                {
                    Point3d kuandupss = new Point3d(20, 275, 0);
                    AddNote(workPart.Name, kuandupss, workInfomationDi, 6);

                    if (((BasePart)workPart).FullPath.Length > 70)
                    {
                        JobInfoDi["FontSize"] = (4 * ((double)80 / ((BasePart)workPart).FullPath.Length)).ToString();
                    }
                    AddNoteXK(((BasePart)workPart).FullPath, JobInfoDi, 6);

                    String posetpathinfomationmm = GetPostNcPath();

                    Point3d kuandupss14 = new Point3d(5, 7.9, 0);
                    AddNote(posetpathinfomationmm, kuandupss14, workInfomationDi, 6);

                    Point3d kuandupss16 = new Point3d(20, 269, 0);
                    String xyyzss = body_X.ToString("0.0") + "*" + body_Y.ToString("0.0") + "*" + body_Z.ToString("0.0");

                    AddNote(xyyzss, kuandupss16, ModelInfoDi, 6);

                    System.DateTime currentTime = new System.DateTime();
                    currentTime = System.DateTime.Now;
                    String strTime = currentTime.ToString("D");
                    if (SideDi["isAdd"] == "true")
                        AddNoteXK(strTime, SideDi);

                    Point3d kuandupss18 = new Point3d(204, 277, 0);
                    AddNote(origNum.ToString(), kuandupss18, workInfomationDi);

                    Point3d kuandupss19 = new Point3d(164, 271, 0);
                    AddNote(mcsNameColorvalue, kuandupss19, workInfomationDi);

                    Point3d kuandupss27 = new Point3d(188, 265, 0);
                    AddNote(moerjArrows2, kuandupss27, workInfomationDi);

                    Point3d kuandupss28 = new Point3d(188, 259, 0);
                    AddNote(moerjArrows1, kuandupss28, workInfomationDi);

                    Point3d kuandupss29 = new Point3d(188, 253, 0);
                    AddNote(moerjArrows3, kuandupss29, workInfomationDi);
                }

                int num_of_tuchu = 0;

                double pointxx = tableTop;
                double pointxxlo = pointxx - rowHeight;
                List<Linepoint> paraaddsbo = new List<Linepoint>();

                double time0 = 0;
                // Later SW sections draw a header band between frameTop - 1 and frameTop + 5,
                // where frameTop is the higher of the view stack and the table, and write the axis
                // labels in it three times.
                if (setupnum > 0)
                {
                    frameTop = sectionTop > tableTop ? sectionTop : tableTop;

                    Linepoint lp11 = new Linepoint
                    {
                        starpoint = new Point3d(1.5, frameTop - 1, 0),
                        endpoint = new Point3d(206.6 + 2, frameTop - 1, 0),
                    };
                    Linepoint lp22 = new Linepoint
                    {
                        starpoint = new Point3d(1.5, frameTop + 5, 0),
                        endpoint = new Point3d(206.6 + 2, frameTop + 5, 0),
                    };
                    Point3d kres1 = new Point3d
                    {
                        X = 3.5,
                        Y = frameTop + 2.5,
                        Z = 0,
                    };
                    Point3d kres2 = new Point3d
                    {
                        X = 204.6 + 2,
                        Y = frameTop + 2.5,
                        Z = 0,
                    };
                    Point3d kres3 = new Point3d
                    {
                        X = 103.55,
                        Y = frameTop + 2.5,
                        Z = 0,
                    };
                    String sssss = moerjArrows2 + "    " + moerjArrows1 + "    " + moerjArrows3;
                    AddNote("分析视向" + sssss, kres1, workInfomationDi, 3);
                    AddNote("分析视向" + sssss, kres2, workInfomationDi, 5);
                    AddNote("分析视向" + sssss, kres3, workInfomationDi);
                    paraaddsbo.Add(lp11);
                    paraaddsbo.Add(lp22);
                }

                Linepoint lp6 = new Linepoint
                {
                    starpoint = new Point3d(tableLeft, pointxx, 0),
                    endpoint = new Point3d(tableRight, pointxx, 0),
                };
                paraaddsbo.Add(lp6);
                paraaddsbo.AddRange(MakeR(tableLeft, tableRight, pointxx, pointxxlo, tableScale, true));

                double midx6 = pointxxlo + (pointxx - pointxxlo) / 2;
                // The first section uses Textbiaoti for the header row and later sections use
                // Textbiaotinext.
                if (setupnum == 0)
                    Textbiaoti(tableLeft, tableRight, midx6, tableScale, workInfomationDi);
                else
                    Textbiaotinext(tableLeft, tableRight, midx6, tableScale, workInfomationDi);
                pointxx = pointxx - rowHeight;

                pointxxlo = pointxxlo - rowHeight;

                int isaddnewsheetNum = (int)((tableTop - tableBottom) / rowHeight) - 2;
                for (int i = 0; i < num_of_side; i++)
                {
                    if (i > isaddnewsheetNum)
                    {
                        paraaddsbo.AddRange(MakeR(tableLeft, tableRight, pointxx, pointxxlo, tableScale, true));
                        midx6 = pointxxlo + (pointxx - pointxxlo) / 2;

                        Point3d kuandupss18 = new Point3d((tableLeft + segments.ElementAt(0).Value / 2), midx6, 0);
                        AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, kuandupss18, workInfomationDi);
                        Point3d kuandupss20 = new Point3d((tableLeft + segments.ElementAt(0).Value + segments.ElementAt(1).Value / 2), midx6, 0);
                        AddNote("主轴 ", kuandupss20, workInfomationDi);
                        num_of_tuchu = i;
                        break;
                    }
                    paraaddsbo.AddRange(MakeR(tableLeft, tableRight, pointxx, pointxxlo, tableScale, true));
                    midx6 = pointxxlo + (pointxx - pointxxlo) / 2;

                    Textgroup(mcssetup.Value[i], tableLeft, tableRight, midx6,
                         top_and_front_Min[2], tableScale, workInfomationDi, PageSetupvalue, after);
                    pointxx = pointxx - rowHeight;

                    pointxxlo = pointxxlo - rowHeight;
                    time0 = time0 + mcssetup.Value[i].time;
                }
                Createline(paraaddsbo);

                if (num_of_tuchu > isaddnewsheetNum)
                {
                    int templ = 1;
                    bool col = false;

                    do
                    {
                        col = false;
                        // SW continuation sheets also use the MO continuation template. Their path
                        // note always gets FontSize 6 * 70 / length when the path is longer than
                        // 70 characters, e.g. 100 characters give 4.2.
                        workPart.DrawingSheets.SheetTemplates.Create(environmentVariableValue + "\\ZALMEVAN\\MO续表.prt");
                        nxSession.ApplicationSwitchImmediate("UG_APP_DRAFTING");
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);

                        pointxx = 274.6;
                        pointxxlo = 268.6;
                        midx6 = pointxxlo - 6;

                        List<Linepoint> paraaddsbo2 = new List<Linepoint>();

                        for (int j = num_of_tuchu; j < num_of_side; j++)
                        {
                            if (j > num_of_tuchu + 42)
                            {
                                paraaddsbo2.AddRange(MakeR(tableLeft, tableRight, pointxx, pointxxlo, tableScale, true));
                                midx6 = pointxxlo + (pointxx - pointxxlo) / 2;

                                Point3d kuandupss18 = new Point3d((tableLeft + segments.ElementAt(0).Value / 2), midx6, 0);
                                AddNote(mcssetup.Value[j].group == null ? "" : mcssetup.Value[j].group.Name, kuandupss18, workInfomationDi);
                                Point3d kuandupss20 = new Point3d((tableLeft + segments.ElementAt(0).Value + segments.ElementAt(1).Value / 2), midx6, 0);
                                AddNote("主轴 ", kuandupss20, workInfomationDi);
                                col = true;
                                num_of_tuchu = j;
                                break;
                            }

                            paraaddsbo2.AddRange(MakeR(tableLeft, tableRight, pointxx, pointxxlo, tableScale, true));
                            midx6 = pointxxlo + (pointxx - pointxxlo) / 2;

                            Textgroup(mcssetup.Value[j], tableLeft, tableRight, midx6,
                                top_and_front_Min[2], tableScale, workInfomationDi, PageSetupvalue, after);
                            pointxx = pointxx - rowHeight;

                            pointxxlo = pointxxlo - rowHeight;
                            time0 = time0 + mcssetup.Value[j].time;
                        }

                        Createline(paraaddsbo2);

                        String DSbianhao = new1sheetName + "_" + templ.ToString();
                        NXOpen.Drawings.DrawingSheet drawingSheet = workPart.DrawingSheets.CurrentDrawingSheet;

                        //删除同名Sheet
                        foreach (NXOpen.Drawings.DrawingSheet dsht in workPart.DrawingSheets)
                        {
                            if (dsht.Name == DSbianhao && !(dsht == drawingSheet))
                            {
                                NXOpen.Session.UndoMarkId undoMarkId1 = nxSession.SetUndoMark(NXOpen.Session.MarkVisibility.Visible, "Delete Duplicate Sheet");

                                TaggedObject[] tags = new TaggedObject[1];
                                tags[0] = dsht;
                                int nErrs1 = nxSession.UpdateManager.AddObjectsToDeleteList(tags);
                                nxSession.UpdateManager.DoUpdate(undoMarkId1);
                                nxSession.DeleteUndoMark(undoMarkId1, "Delete Duplicate Sheet");
                                break;
                            }
                        }
                        drawingSheet.SetName(DSbianhao);

                        if (((BasePart)workPart).FullPath.Length > 70)
                        {
                            JobInfoDi["FontSize"] = (6 * ((double)70 / ((BasePart)workPart).FullPath.Length)).ToString();
                        }
                        AddNoteXK(((BasePart)workPart).FullPath, JobInfoDi, 6);

                        templ++;

                    } while (col);
                }

                var lastColumn = segments.ElementAt(segments.Count - 1);
                double x11 = tableRight - lastColumn.Value;
                var secondLastColumn = segments.ElementAt(segments.Count - 2);
                Point3d kuandupss2 = new Point3d(x11 - secondLastColumn.Value / 2, midx6 -= 6, 0);
                AddNote("工时  " + time0.ToString("0.00"), kuandupss2, workInfomationDi);

                // The work layer saved at the start is restored once all SW objects have been
                // created.
                workPart.Layers.WorkLayer = origNum;
            }
            else if (iof.style == "YD")
            {
                // YD notes go at fixed coordinates of the YD template.
                Point3d kuandupss1 = new Point3d(35, 184.5, 0);
                AddNote(iof.kuhumingcheng, kuandupss1, workInfomationDi);

                Point3d kuandupss2 = new Point3d(35, 168.5, 0);
                AddNote(iof.shulian.ToString(), kuandupss2, workInfomationDi);

                Point3d kuandupss3 = new Point3d(35 + 46.5, 168.5 + 8, 0);
                AddNote(iof.cailiao, kuandupss3, workInfomationDi);

                Point3d kuandupss4 = new Point3d(35 + 46.5, 168.5 + 16, 0);
                AddNote(iof.moju, kuandupss4, workInfomationDi);

                Point3d kuandupss5 = new Point3d(35, 168.5 + 8, 0);
                AddNote(iof.lingjian, kuandupss5, workInfomationDi);
                Point3d kuandupss6 = new Point3d(129.5, 168.5 + 8.3, 0);
                AddNote(iof.zhimoshifu, kuandupss6, workInfomationDi);

                if (iof.ximo == "未指")
                {
                    Point3d kuandupss7 = new Point3d(129.5 + 41.1, 168.5, 0);
                    AddNote("DSupphi", kuandupss7, workInfomationDi);
                }
                else if (iof.ximo == "热浸")
                {
                    Point3d kuandupss7 = new Point3d(129.5 + 56.1, 168.5, 0);
                    AddNote("DSupphi", kuandupss7, workInfomationDi);
                }

                if (iof.zhengchang == "正常")
                {
                    Point3d kuandupss8 = new Point3d(126, 168.5 + 8, 0);
                    AddNote("DSupphi", kuandupss8, workInfomationDi);
                }
                else if (iof.zhengchang == "带层")
                {
                    Point3d kuandupss8 = new Point3d(187, 168.5 + 8, 0);
                    AddNote("DSupphi", kuandupss8, workInfomationDi);
                }
                else if (iof.zhengchang == "合铜")
                {
                    Point3d kuandupss8 = new Point3d(180, 168.5 + 8, 0);
                    AddNote("DSupphi", kuandupss8, workInfomationDi);
                }

                if (iof.jinjiagong == "半精加工")
                {
                    Point3d kuandupss9 = new Point3d(268.4, 191.8, 0);
                    AddNote("DSupphi", kuandupss9, workInfomationDi);
                }
                else if (iof.jinjiagong == "精加工")
                {
                    Point3d kuandupss9 = new Point3d(268.4, 185.8, 0);
                    AddNote("DSupphi", kuandupss9, workInfomationDi);
                }

                if (iof.cuojiagong == "非铜打")
                {
                    Point3d kuandupss10 = new Point3d(268.4, 175.8, 0);
                    AddNote("DSupphi", kuandupss10, workInfomationDi);
                }
                else if (iof.cuojiagong == "铜打")
                {
                    Point3d kuandupss10 = new Point3d(268.4, 169.8, 0);
                    AddNote("DSupphi", kuandupss10, workInfomationDi);
                }

                if (iof.huqian == true)
                {
                    Point3d kuandupss15 = new Point3d(180 + 4.4, 192.8, 0);
                    AddNote("DSupphi", kuandupss15, workInfomationDi);
                }
                else if (iof.suoban == true)
                {
                    Point3d kuandupss15 = new Point3d(154.4, 192.8, 0);
                    AddNote("DSupphi", kuandupss15, workInfomationDi);
                }
                else if (iof.mazai == true)
                {
                    Point3d kuandupss15 = new Point3d(170.4, 192.8, 0);
                    AddNote("DSupphi", kuandupss15, workInfomationDi);
                }

                Point3d kuandupss11 = new Point3d(35 + 140, 186, 0);
                AddNote(iof.diangao.ToString(), kuandupss11, workInfomationDi);

                if (JobInfoDi["isAdd"] == "true")
                {
                    if (((BasePart)workPart).FullPath.Length > 70)
                    {
                        JobInfoDi["FontSize"] = (4 * ((double)80 / ((BasePart)workPart).FullPath.Length)).ToString();
                    }

                    AddNoteYPH(((BasePart)workPart).FullPath, JobInfoDi, 6);
                }

                GetPostNcPath();

                Point3d kuandupss18 = new Point3d(228, 192.5, 0);
                AddNote(moerjArrows2, kuandupss18, workInfomationDi);

                Point3d kuandupss19 = new Point3d(228, 184.5, 0);
                AddNote(moerjArrows1, kuandupss19, workInfomationDi);

                Point3d kuandupss20 = new Point3d(228, 176.5, 0);
                AddNote(moerjArrows3, kuandupss20, workInfomationDi);

                Point3d kuandupss16 = new Point3d(82.5, 169, 0);
                String xyyzss = body_X.ToString("0.##") + "*" + body_Y.ToString("0.##") + "*" + body_Z.ToString("0.##");

                AddNote(xyyzss, kuandupss16, workInfomationDi);

                System.DateTime currentTime = new System.DateTime();
                currentTime = System.DateTime.Now;
                String strTime = currentTime.ToString("D");
                Point3d kuandupss17 = new Point3d(130, 169, 0);
                AddNote(strTime, kuandupss17, workInfomationDi);
                Point3d kuandupss21 = new Point3d(130.5, 184.5, 0);
                AddNote(mcsNameColorvalue, kuandupss21, workInfomationDi);

                int num_of_tuchu = 0;

                double pointy = tableTop;
                double pointyloc = pointy - rowHeight;
                List<Linepoint> addpar = new List<Linepoint>();

                double time0 = 0;

                Linepoint lp6 = new Linepoint
                {
                    starpoint = new Point3d(tableLeft, pointy, 0),
                    endpoint = new Point3d(tableRight, pointy, 0),
                };
                addpar.Add(lp6);
                addpar.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                double midy = pointyloc + (pointy - pointyloc) / 2;
                Textbiaoti(tableLeft, tableRight, midy, tableScale, workInfomationDi);

                pointy = pointy - rowHeight;
                pointyloc = pointyloc - rowHeight;
                int isaddnewsheetNum = (int)((tableTop - tableBottom) / rowHeight) - 2;
                // YD marker rows carry only the fixed note in the first column. Continuation
                // sheets reuse the YD template, restart at tableTop and hold isaddnewsheetNum + 1
                // full rows each.
                for (int i = 0; i < num_of_side; i++)
                {
                    if (i > isaddnewsheetNum)
                    {
                        addpar.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                        midy = pointyloc + (pointy - pointyloc) / 2;

                        Point3d kuandupss22 = new Point3d((tableLeft + segments.First().Value / 2), midy, 0);
                        AddNote("主轴 ", kuandupss22, workInfomationDi);
                        num_of_tuchu = i;
                        break;
                    }

                    addpar.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                    midy = pointyloc + (pointy - pointyloc) / 2;

                    Textgroup(mcssetup.Value[i], tableLeft, tableRight, midy,
                        top_and_front_Min[2], tableScale, workInfomationDi, PageSetupvalue, after);
                    pointy = pointy - rowHeight;
                    pointyloc = pointyloc - rowHeight;
                    time0 = time0 + mcssetup.Value[i].time;
                }
                Createline(addpar);

                if (num_of_tuchu > isaddnewsheetNum)
                {
                    int templ = 1;
                    bool col = false;
                    do
                    {
                        col = false;
                        workPart.DrawingSheets.SheetTemplates.Create(environmentVariableValue + "\\ZALMEVAN\\YD图框.prt");

                        nxSession.ApplicationSwitchImmediate("UG_APP_DRAFTING");
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);

                        pointy = tableTop;
                        pointyloc = pointy - rowHeight;
                        midy = pointyloc - 6;

                        List<Linepoint> addpar2 = new List<Linepoint>();

                        for (int j = num_of_tuchu; j < num_of_side; j++)
                        {
                            if (j > num_of_tuchu + isaddnewsheetNum)
                            {
                                addpar2.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                                midy = pointyloc + (pointy - pointyloc) / 2;

                                Point3d kuandupss22 = new Point3d((tableLeft + segments.First().Value / 2), midy, 0);
                                AddNote("主轴 ", kuandupss22, workInfomationDi);
                                col = true;
                                num_of_tuchu = j;
                                break;
                            }

                            addpar2.AddRange(MakeR(tableLeft, tableRight, pointy, pointyloc, tableScale, true));
                            midy = pointyloc + (pointy - pointyloc) / 2;

                            Textgroup(mcssetup.Value[j], tableLeft, tableRight, midy,
                                top_and_front_Min[2], tableScale, workInfomationDi, PageSetupvalue, after);
                            pointy = pointy - rowHeight;
                            pointyloc = pointyloc - rowHeight;
                            time0 = time0 + mcssetup.Value[j].time;
                        }

                        Createline(addpar2);

                        String DSbianhao = new1sheetName + "_" + templ.ToString();
                        NXOpen.Drawings.DrawingSheet drawingSheet = workPart.DrawingSheets.CurrentDrawingSheet;

                        //删除同名Sheet
                        foreach (NXOpen.Drawings.DrawingSheet dsht in workPart.DrawingSheets)
                        {
                            if (dsht.Name == DSbianhao && !(dsht == drawingSheet))
                            {
                                NXOpen.Session.UndoMarkId undoMarkId1 = nxSession.SetUndoMark(NXOpen.Session.MarkVisibility.Visible, "Delete Duplicate Sheet");

                                TaggedObject[] tags = new TaggedObject[1];
                                tags[0] = dsht;
                                int nErrs1 = nxSession.UpdateManager.AddObjectsToDeleteList(tags);
                                nxSession.UpdateManager.DoUpdate(undoMarkId1);
                                nxSession.DeleteUndoMark(undoMarkId1, "Delete Duplicate Sheet");
                                break;
                            }
                        }
                        drawingSheet.SetName(DSbianhao);

                        if (JobInfoDi["isAdd"] == "true")
                        {
                            if (((BasePart)workPart).FullPath.Length > 70)
                            {
                                JobInfoDi["FontSize"] = (4 * ((double)80 / ((BasePart)workPart).FullPath.Length)).ToString();
                            }
                            AddNoteYPH(((BasePart)workPart).FullPath, JobInfoDi, 6);
                        }

                        templ++;

                    } while (col);
                }

                // The YD total goes at a fixed X, 6 below the last row.
                Point3d kuandupss14 = new Point3d(270.5, midy -= 6, 0);
                AddNote("工时  " + time0.ToString("0.00"), kuandupss14, workInfomationDi);
            }
        }
        catch (NXOpen.NXException ex1)
        {
            // The NX error is shown and execution falls through to the counter increment.
            NXOpen.UI.GetUI().NXMessageBox.Show("注塑模自动注意事单", NXMessageBox.DialogType.Error, ex1.Message);
        }

        // Raised after the try block, so the next call lays out a following section even when this
        // one failed with an NXException.
        setupnum = setupnum + 1;
    }
}
