/*
 * Lays out one machining setup on an NX drawing sheet on each call. It reads the MCS of an orient
 * geometry group and the part's bounding box in that frame, then creates or reuses a sheet from a
 * style-specific template. It places top and front views (plus an isometric view in after mode)
 * scaled to fit boxes read from a config file, adds ordinate dimensions from the MCS origin to
 * each box face, fills title-block notes and draws a table of the setup's ToolpathGroup entries,
 * spilling onto extra sheets when rows run out. Callers pass setupnum by reference: 0 triggers
 * sheet creation and naming, and each call increments it. In the 6160 style, later calls stack
 * below the previous setup using the PageYmin field that the previous call left. The ColumnWidths
 * member is rebuilt on every call, and its order decides where table columns and the total note
 * land.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.Annotations;
using NXOpen.CAM;
using NXOpen.Drawings;
using StringTable = Resources2.StringTable;

public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// Lays out one setup, given as an orient geometry with its ordered ToolpathGroup list.
    /// iof.style picks one of three template layouts (6116, 6160, 6032), and dongtai and after
    /// switch how the table and views share the page. setupnum counts setups already placed. It is
    /// incremented at the end even when an NXException was caught and reported, but any other
    /// exception type leaves the method before the increment.
    /// </summary>
    public void sheelFist(KeyValuePair<OrientGeometry, List<ToolpathGroup>> mcssetup, DialogData iof, Boolean dongtai, Boolean after, ref int setupnum)
    {
        try
        {
            // The builder is created only to read the MCS of the orient group and is destroyed
            // right after; the coordinate system object is all the rest of the method uses.
            MillOrientGeomBuilder orientBuilder = CamSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcssetup.Key);
            CartesianCoordinateSystem mcs = orientBuilder.Mcs;
            orientBuilder.Destroy();

            // The current work layer is saved so the 6116 and 6160 branches can restore it at
            // their end; the views, notes, dimensions and lines created in between go onto work
            // layer 173.
            int showPart = workPart.Layers.WorkLayer;
            workPart.Layers.WorkLayer = 173;

            // Template file paths below are built by plain string concatenation of this
            // environment variable value with a template file name taken from the string table.
            var TemplatePath = NxSession.GetEnvironmentVariableValue(StringTable.Get(652));

            // Only the first setup of a run enters drafting, instantiates the style template and
            // names the sheet; later calls draw onto whatever sheet is current at that point.
            if (setupnum == 0)
            {
                NxSession.ApplicationSwitchImmediate(StringTable.Get(6082));
                workPart.Drafting.EnterDraftingApplication();

                // One template is instantiated for a recognised style. An unrecognised style
                // creates none, and the layout branches further down then leave every frame edge
                // at 0.
                if (iof.style == StringTable.Get(6116))
                    workPart.DrawingSheets.SheetTemplates.Create(TemplatePath + StringTable.Get(6126));
                else if (iof.style == StringTable.Get(6160))
                    workPart.DrawingSheets.SheetTemplates.Create(TemplatePath + StringTable.Get(6168));
                else if (iof.style == StringTable.Get(6032))
                    workPart.DrawingSheets.SheetTemplates.Create(TemplatePath + StringTable.Get(6204));

                // Custom symbols of the freshly instantiated template are updated, and
                // instantiation is flagged complete before the sheet is searched, renamed or drawn
                // on.
                workPart.Views.WorkView.UpdateCustomSymbols();
                workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                // The sheet takes the first ToolpathGroup's group name with a string-table
                // fragment removed. On the first call Value must therefore hold at least one
                // entry, or indexing throws.
                var setupName = mcssetup.Value[0].group.Name.Replace(StringTable.Get(1780), "");

                // Border display is switched off through the UF drawing API before views are
                // placed.
                UfSession.Draw.SetBorderDisplay(false);
                // The current sheet is captured before the loop so the newly instantiated sheet
                // itself is never deleted. Any other sheet already named setupName is removed, so
                // only the new sheet ends up with that name.
                var dsh = workPart.DrawingSheets.CurrentDrawingSheet;
                foreach (DrawingSheet sheet in workPart.DrawingSheets)
                {
                    if (sheet.Name == setupName && sheet != dsh)
                    {
                        // The undo mark only scopes the delete. The sheet is queued on the delete
                        // list, DoUpdate performs the deletion under that mark, and the mark is
                        // removed again. The loop breaks after one deletion, so at most one
                        // same-named sheet is removed.
                        Session.UndoMarkId deleteSheetsMark;
                        deleteSheetsMark = NxSession.SetUndoMark(Session.MarkVisibility.Visible, StringTable.Get(6240));

                        TaggedObject[] objects1;
                        objects1 = new TaggedObject[1];
                        objects1[0] = sheet;

                        int modeStatus;
                        modeStatus = NxSession.UpdateManager.AddObjectsToDeleteList(objects1);
                        NxSession.UpdateManager.DoUpdate(deleteSheetsMark);
                        NxSession.DeleteUndoMark(deleteSheetsMark, StringTable.Get(6240));
                        break;
                    }
                }
                // Renaming happens after the deletion, so the name is free when SetName runs.
                dsh.SetName(setupName);
            }
            // sheetName is read after any renaming. Continuation sheets created later are named
            // after it, so on later calls they follow whatever sheet is current.
            var sheetName = workPart.DrawingSheets.CurrentDrawingSheet.Name;

            // Each GetSetValues call reads one config section into a flag plus two parallel lists,
            // one of names and one of values. The lists are zipped into dictionaries in the try
            // block below. For this section only the value list is used, as the three numbers
            // written into colour entry 0.
            GetSetValues(ConfigPath, StringTable.Get(6252), out var yuanDianWeizhi, out var BBYuanDianZhuoBiaox, out var BBYuanDianZhuoBiaoy);
            // Fixed at three slots; the parse loop below fills it by index from the value list of
            // the section read just above.
            double[] BBYuanDianZhuo = new double[3];
            // A missing entry leaves zhiyuan null, and a default from the string table takes its
            // place. The value is written as a note in every style branch.
            Get_set(ConfigPath, StringTable.Get(6264), out var zhiyuan);
            if (zhiyuan == null)
                zhiyuan = StringTable.Get(6276);
            // obcBottom, FixtureMaterial, Simage and setDefialt_data hold per-note settings keyed
            // by name. Each is later looked up by string-table keys outside the inner try, so a
            // missing key throws KeyNotFoundException there.
            GetSetValues(ConfigPath, StringTable.Get(6286), out var obcBottometc, out var etc, out var petc);
            Dictionary<string, string> obcBottom = new Dictionary<string, string>();

            GetSetValues(ConfigPath, StringTable.Get(6298), out var FixtureMaterialYN, out var cailiao, out var setBZ_CAILIAO);
            Dictionary<string, string> FixtureMaterial = new Dictionary<string, string>();

            GetSetValues(ConfigPath, StringTable.Get(6312), out var PartImageSizes, out var image1, out var image2);
            Dictionary<string, string> Simage = new Dictionary<string, string>();

            GetSetValues(ConfigPath, StringTable.Get(6324), out var Peizhidefialt, out var setDefialt_name, out var setDefialt);
            Dictionary<string, string> setDefialt_data = new Dictionary<string, string>();

            // setQipin_data is the settings dictionary handed to most AddNote calls and to the
            // table writers MakeR, Textbiaoti and Textgroup.
            GetSetValues(ConfigPath, StringTable.Get(6332), out var InputLable, out var setQipin_name, out var setQipin);
            Dictionary<string, string> setQipin_data = new Dictionary<string, string>();

            // The 6160 style reads its frame edges from time_data rather than from a separate
            // frame section like the other two styles.
            GetSetValues(ConfigPath, StringTable.Get(6344), out var operatingTime, out var time_name, out var time);
            Dictionary<string, string> time_data = new Dictionary<string, string>();
            // xuantu selects one of the two stacked view arrangements. When true, the front view
            // sits above the top view; when false, the top view sits above. Margins, gaps and view
            // centres all branch on it.
            GetSetValue(ConfigPath, StringTable.Get(6356), out var PictureYN, out var WenXtubiao);
            var xuantu = WenXtubiao == StringTable.Get(6366);
            // BBzhunbeihangshuk supplies the on/off flags that are compared with string 6844 and
            // passed to AddviewIso and AddviewTopFront.
            GetSetValues(ConfigPath, StringTable.Get(6376), out var xocsettingslayeryoucexian, out var BBzhunbeihangshu, out var setBZWL);
            Dictionary<string, string> BBzhunbeihangshuk = new Dictionary<string, string>();
            // dimStyle_data is passed unchanged to every CreateOrdinateDimension call below.
            GetSetValues(ConfigPath, StringTable.Get(6386), out var dimStyleYN, out var dimStyle_name, out var dimStyle);
            Dictionary<string, string> dimStyle_data = new Dictionary<string, string>();
            GetSetValue(ConfigPath, StringTable.Get(6398), out var QLhengxiangchicuoyuanyinzi, out var BBQLhengxiangchicuoyuanyinzi);
            // This value is parsed with the current culture and outside any inner try. A
            // non-numeric value throws FormatException, which the NXException handler at the end
            // does not catch.
            double hengxiangchicun = double.Parse(BBQLhengxiangchicuoyuanyinzi);

            // A failure while zipping the lists is reported in a message box, and execution
            // continues with whatever entries were added before it. Such failures include
            // duplicate names, a value list shorter than its name list, or an unparsable number.
            try
            {
                // Each loop pairs names[i] with values[i]. Dictionary.Add throws ArgumentException
                // on a repeated name, and a shorter value list throws ArgumentOutOfRangeException;
                // either aborts all the loops that follow.
                for (var i = 0; i < setQipin_name.Count; i++)
                {
                    setQipin_data.Add(setQipin_name[i], setQipin[i]);
                }
                for (var i = 0; i < etc.Count; i++)
                {
                    obcBottom.Add(etc[i], petc[i]);
                }
                for (var i = 0; i < cailiao.Count; i++)
                {
                    FixtureMaterial.Add(cailiao[i], setBZ_CAILIAO[i]);
                }
                for (var i = 0; i < image1.Count; i++)
                {
                    Simage.Add(image1[i], image2[i]);
                }
                for (var i = 0; i < setDefialt_name.Count; i++)
                {
                    setDefialt_data.Add(setDefialt_name[i], setDefialt[i]);
                }
                for (var i = 0; i < BBzhunbeihangshu.Count; i++)
                {
                    BBzhunbeihangshuk.Add(BBzhunbeihangshu[i], setBZWL[i]);
                }
                for (var i = 0; i < dimStyle_name.Count; i++)
                {
                    dimStyle_data.Add(dimStyle_name[i], dimStyle[i]);
                }
                for (var i = 0; i < time_name.Count; i++)
                {
                    time_data.Add(time_name[i], time[i]);
                }
                // BBYuanDianZhuoBiaox only sets the count. The numbers come from the parallel
                // BBYuanDianZhuoBiaoy list and fill the three-slot array, so the section may hold
                // at most three entries.
                for (var i = 0; i < BBYuanDianZhuoBiaox.Count; i++)
                {
                    BBYuanDianZhuo[i] = double.Parse(BBYuanDianZhuoBiaoy[i]);
                }

                // Monochrome display is turned off and colour-table entry 0 is set from the three
                // parsed values. LoadColorTable then makes the edited table take effect.
                workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                UfSession.Disp.SetColor(0, 0, "", BBYuanDianZhuo);
                UfSession.Disp.LoadColorTable();
            }
            catch (Exception ex)
            {
                // The dialog shows the full exception text; the layout that follows still runs
                // with the partly filled dictionaries.
                UI.GetUI().NXMessageBox.Show(StringTable.Get(6406), NXMessageBox.DialogType.Error, ex.ToString());
            }

            // These are sheet coordinates of three boxes: the orthographic view area, the
            // isometric view area and the table. All start at 0 and are overwritten by the style
            // branch below.
            double viewLeft = 0;
            double viewRight = 0;
            double viewBottom = 0;
            double viewTop = 0;
            double isoTop = 0;
            double isoBottom = 0;
            double isoLeft = 0;
            double isoRight = 0;
            double tableLeft = 0;
            double tableRight = 0;
            double tableTop = 0;
            double tableBottom = 0;
            // tableSpan first holds the reserved table height plus tableBottom. The later
            // subtraction of tableBottom leaves only the height.
            double tableSpan = 0;

            // The three MCS axes are read from the rows of its orientation matrix. X and Z orient
            // the top and front views, and X and Y orient the isometric view.
            Vector3d initxVector = new Vector3d(mcs.Orientation.Element.Xx, mcs.Orientation.Element.Xy,
                    mcs.Orientation.Element.Xz);
            Vector3d inityVector = new Vector3d(mcs.Orientation.Element.Yx, mcs.Orientation.Element.Yy,
                    mcs.Orientation.Element.Yz);
            Vector3d initzVector = new Vector3d(mcs.Orientation.Element.Zx, mcs.Orientation.Element.Zy,
                    mcs.Orientation.Element.Zz);
            // AskBodyMax fills the part's bounding box for this MCS. The layout treats bodyMin and
            // bodyMax as offsets from the MCS origin; for example, bodyMin[1] near 0 means the
            // origin lies on the box's low-Y face.
            AskBodyMax(out double[] bodyMin, out double[] bodyMax, mcs);
            // Two transforms are derived from the MCS. TanToAbs carries the face points below into
            // model space, and elements of both arrays enter the offset values written into the
            // origin notes.
            double[] AbsToTan = Tan_MAT_To_ABS(mcs);
            double[] TanToAbs = Tan_MAT_ABS_To(mcs);

            var center = new double[] { bodyMin[0] + (bodyMax[0] - bodyMin[0]) / 2d, bodyMin[1] + (bodyMax[1] - bodyMin[1]) / 2d, bodyMin[2] + (bodyMax[2] - bodyMin[2]) / 2d };
            // Six points at the centres of the box faces: 0 and 1 on the low and high Y faces, 2
            // and 3 on the high and low X faces, 4 and 5 on the low and high Z faces. Each one is
            // the target of one ordinate dimension.
            Point3d unifiedPoint0 = new Point3d(center[0], bodyMin[1], center[2]);
            Point3d unifiedPoint1 = new Point3d(center[0], bodyMax[1], center[2]);
            Point3d unifiedPoint2 = new Point3d(bodyMax[0], center[1], center[2]);
            Point3d unifiedPoint3 = new Point3d(bodyMin[0], center[1], center[2]);
            Point3d unifiedPoint4 = new Point3d(center[0], center[1], bodyMin[2]);
            Point3d unifiedPoint5 = new Point3d(center[0], center[1], bodyMax[2]);

            // The face points are converted to absolute coordinates because MapModelToDrawing and
            // the dimensions take model-space points rather than MCS-frame ones.
            unifiedPoint0 = XFpoint(unifiedPoint0, TanToAbs);
            unifiedPoint1 = XFpoint(unifiedPoint1, TanToAbs);
            unifiedPoint2 = XFpoint(unifiedPoint2, TanToAbs);
            unifiedPoint3 = XFpoint(unifiedPoint3, TanToAbs);
            unifiedPoint4 = XFpoint(unifiedPoint4, TanToAbs);
            unifiedPoint5 = XFpoint(unifiedPoint5, TanToAbs);

            // These are the extents along the MCS axes. Scaling below divides by Xlength and by
            // width + height, so a flat or empty box gives infinite or NaN scales.
            double Xlength = Math.Abs(bodyMax[0] - bodyMin[0]);
            var width = Math.Abs(bodyMax[1] - bodyMin[1]);
            var height = Math.Abs(bodyMax[2] - bodyMin[2]);

            // The 6116 style reads all three boxes from its own frame section; the colour setting
            // is applied again inside its try.
            if (iof.style == StringTable.Get(6116))
            {
                GetSetValues(ConfigPath, StringTable.Get(6426), out var frameYN, out var frame_name, out var frame);
                Dictionary<string, string> frame_data = new Dictionary<string, string>();
                try
                {
                    for (int i = 0; i < frame_name.Count; i++)
                    {
                        frame_data.Add(frame_name[i], frame[i]);
                    }
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    UfSession.Disp.SetColor(0, 0, "", BBYuanDianZhuo);
                    UfSession.Disp.LoadColorTable();
                }
                catch (Exception e)
                {
                    UI.GetUI().NXMessageBox.Show(StringTable.Get(6440), NXMessageBox.DialogType.Error, e.ToString());
                }

                // Every edge key must exist in the section, or KeyNotFoundException is thrown
                // here, outside the inner try. The same twelve keys (6462 to 6638) name the edges
                // in all three styles.
                viewLeft = double.Parse(frame_data[StringTable.Get(6462)]);
                viewRight = double.Parse(frame_data[StringTable.Get(6478)]);
                viewBottom = double.Parse(frame_data[StringTable.Get(6494)]);
                viewTop = double.Parse(frame_data[StringTable.Get(6510)]);
                isoLeft = double.Parse(frame_data[StringTable.Get(6526)]);
                isoRight = double.Parse(frame_data[StringTable.Get(6542)]);
                isoBottom = double.Parse(frame_data[StringTable.Get(6558)]);
                isoTop = double.Parse(frame_data[StringTable.Get(6574)]);
                tableLeft = double.Parse(frame_data[StringTable.Get(6590)]);
                tableRight = double.Parse(frame_data[StringTable.Get(6606)]);
                tableBottom = double.Parse(frame_data[StringTable.Get(6622)]);
                tableTop = double.Parse(frame_data[StringTable.Get(6638)]);
            }
            else if (iof.style == StringTable.Get(6160))
            {
                // For the first setup in the 6160 style, every edge comes straight from config,
                // and after picks one of two table boxes.
                if (setupnum == 0)
                {
                    viewLeft = double.Parse(time_data[StringTable.Get(6462)]);
                    viewRight = double.Parse(time_data[StringTable.Get(6478)]);
                    viewBottom = double.Parse(time_data[StringTable.Get(6494)]);
                    viewTop = double.Parse(time_data[StringTable.Get(6510)]);
                    isoLeft = double.Parse(time_data[StringTable.Get(6526)]);
                    isoRight = double.Parse(time_data[StringTable.Get(6542)]);
                    isoBottom = double.Parse(time_data[StringTable.Get(6558)]);
                    isoTop = double.Parse(time_data[StringTable.Get(6574)]);
                    // With after, the table box comes from keys 6590 to 6638; without it, from the
                    // alternate keys 6654 to 6702.
                    if (after)
                    {
                        tableLeft = double.Parse(time_data[StringTable.Get(6590)]);
                        tableRight = double.Parse(time_data[StringTable.Get(6606)]);
                        tableBottom = double.Parse(time_data[StringTable.Get(6622)]);
                        tableTop = double.Parse(time_data[StringTable.Get(6638)]);
                    }
                    else
                    {
                        tableLeft = double.Parse(time_data[StringTable.Get(6654)]);
                        tableRight = double.Parse(time_data[StringTable.Get(6670)]);
                        tableBottom = double.Parse(time_data[StringTable.Get(6686)]);
                        tableTop = double.Parse(time_data[StringTable.Get(6702)]);
                    }
                }
                else
                {
                    // Later 6160 setups stack under the previous one, so their boxes are anchored
                    // to PageYmin, the lowest y the previous call used. With PageYmin = 120, the
                    // views and iso box top out at 115 and the iso box ends at 55.
                    viewLeft = double.Parse(time_data[StringTable.Get(6462)]);
                    viewTop = PageYmin - 5;
                    isoLeft = double.Parse(time_data[StringTable.Get(6526)]);
                    isoRight = double.Parse(time_data[StringTable.Get(6542)]);
                    isoBottom = PageYmin - 65;
                    isoTop = PageYmin - 5;
                    // With after, the views keep their configured width and bottom out at PageYmin
                    // - 65. The table runs from just below the previous setup down to y = 15.
                    if (after)
                    {
                        viewRight = double.Parse(time_data[StringTable.Get(6478)]);
                        viewBottom = PageYmin - 65;
                        tableLeft = double.Parse(time_data[StringTable.Get(6590)]);
                        tableRight = double.Parse(time_data[StringTable.Get(6606)]);
                        tableBottom = 15;
                        tableTop = PageYmin - 5;
                    }
                    else
                    {
                        // Without after, the table sits beside the views: the view area ends where
                        // the table starts, and both reach down to y = 15.
                        tableLeft = double.Parse(time_data[StringTable.Get(6654)]);
                        viewRight = tableLeft;
                        tableRight = double.Parse(time_data[StringTable.Get(6670)]);
                        tableBottom = 15;
                        tableTop = PageYmin - 5;
                        viewBottom = tableBottom;
                    }
                }
            }
            else if (iof.style == StringTable.Get(6032))
            {
                // The 6032 style reads its boxes from a separate section; a missing edge key
                // throws at the parses below.
                GetSetValues(ConfigPath, StringTable.Get(6718), out var changdingchilihang, out var weizhichangdingchuo, out var Weizhichangdingchicun);
                Dictionary<string, string> CDDBBBWZ = new Dictionary<string, string>();
                try
                {
                    for (int i = 0; i < weizhichangdingchuo.Count; i++)
                    {
                        CDDBBBWZ.Add(weizhichangdingchuo[i], Weizhichangdingchicun[i]);
                    }
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    UfSession.Disp.SetColor(0, 0, "", BBYuanDianZhuo);
                    UfSession.Disp.LoadColorTable();
                }
                catch (Exception e)
                {
                    UI.GetUI().NXMessageBox.Show(StringTable.Get(6732), NXMessageBox.DialogType.Error, e.ToString());
                }

                viewLeft = double.Parse(CDDBBBWZ[StringTable.Get(6462)]);
                viewRight = double.Parse(CDDBBBWZ[StringTable.Get(6478)]);
                viewBottom = double.Parse(CDDBBBWZ[StringTable.Get(6494)]);
                viewTop = double.Parse(CDDBBBWZ[StringTable.Get(6510)]);
                isoLeft = double.Parse(CDDBBBWZ[StringTable.Get(6526)]);
                isoRight = double.Parse(CDDBBBWZ[StringTable.Get(6542)]);
                isoBottom = double.Parse(CDDBBBWZ[StringTable.Get(6558)]);
                isoTop = double.Parse(CDDBBBWZ[StringTable.Get(6574)]);
                tableLeft = double.Parse(CDDBBBWZ[StringTable.Get(6590)]);
                tableRight = double.Parse(CDDBBBWZ[StringTable.Get(6606)]);
                tableBottom = double.Parse(CDDBBBWZ[StringTable.Get(6622)]);
                tableTop = double.Parse(CDDBBBWZ[StringTable.Get(6638)]);
            }

            // These are character counts of the formatted box coordinates, taking the longer of
            // min and max per axis. They size the room left for dimension text; for example,
            // strings of 6 and 8 characters give 8.
            int sizeWidth = (bodyMax[2].ToString(StringTable.Get(3148)).Length > bodyMin[2].ToString(StringTable.Get(3148)).Length) ? bodyMax[2].ToString(StringTable.Get(3148)).Length : bodyMin[2].ToString(StringTable.Get(3148)).Length;
            int sizeHeight = (bodyMax[1].ToString(StringTable.Get(3148)).Length > bodyMin[1].ToString(StringTable.Get(3148)).Length) ? bodyMax[1].ToString(StringTable.Get(3148)).Length : bodyMin[1].ToString(StringTable.Get(3148)).Length;
            int sizeLength = (bodyMax[0].ToString(StringTable.Get(3148)).Length > bodyMin[0].ToString(StringTable.Get(3148)).Length) ? bodyMax[0].ToString(StringTable.Get(3148)).Length : bodyMin[0].ToString(StringTable.Get(3148)).Length;

            // sized covers the vertical dimensions (Y in the top view, Z in the front view), whose
            // text sits left of the views. sizeBedlength covers the X dimensions set below the top
            // view.
            var sized = (sizeHeight > sizeWidth) ? sizeHeight : sizeWidth;
            var sizeBedlength = sizeLength;

            // horizontalxb is both the offset of dimension text from the model and the minimum
            // spacing kept between neighbouring dimension texts. horizontalx is extra left padding
            // added to leftMargin.
            var horizontalxb = 4;
            var horizontalx = 3;
            // When the box ends at the MCS X origin (bodyMax[0] near 0), the iso box is narrowed
            // and its centre shifted right by 10. It loses another 10 when Y also ends at 0.
            var zTjiaodu = Math.Abs(bodyMax[0]) < 0.001 ? 10 : 0;
            var zTjiaodu2 = (Math.Abs(bodyMax[0]) < 0.001) && (Math.Abs(bodyMax[1]) < 0.001) ? 10 : 0;

            double topMargin;
            double middleGap;
            double bottomMargin;
            double leftMargin;
            double rightMargin;
            // Margins reserve room around the scaled model for dimension text, so each one depends
            // on the label lengths and on where the MCS origin sits relative to the box.
            if (xuantu)
            {
                // In this arrangement the top view is lowest, so the X dimension text under it
                // sets the bottom margin. sizeBedlength 7 gives 7*3.5*0.8 + 4 + 1 = 25.6, and a
                // positive bodyMin[1] adds the gap between origin and box.
                bottomMargin = sizeBedlength * 3.5 * 0.8 + horizontalxb + 1;
                if (bodyMin[1] > 0)
                    bottomMargin = bottomMargin + bodyMin[1];
                // With sized = 8, the left margin is 8*3.5*0.8 + 4 + 3 = 29.4.
                leftMargin = sized * 3.5 * 0.8 + horizontalxb + horizontalx;
                // When the box ends at X = 0, the origin is at its right edge, so a fixed 16 is
                // kept to its right.
                if (Math.Abs(bodyMax[0]) < 0.001)
                {
                    rightMargin = 16;
                }
                else
                {
                    rightMargin = 0;
                    if (!after)
                    {
                        // Otherwise the margin is solved so the drawn distance from origin to the
                        // area's right edge is 16, taking width as the governing fit. With r =
                        // bodyMax[0]/Xlength and area width W, r*(W - m) + m = 16 gives m = (16 -
                        // r*W)/(1 - r). For W = 100 and r = 0.05, m = 11/0.95 ≈ 11.58. If r*W
                        // already reaches 16, a margin of 3 is used. With after set, the margin
                        // stays 0.
                        var WidthDataL = viewRight - viewLeft - leftMargin;
                        var widthsizeT = 16 / WidthDataL;
                        var empduQLwidth = bodyMax[0] / Xlength;
                        if (empduQLwidth < widthsizeT)
                            rightMargin = (16 - (empduQLwidth * WidthDataL)) / (1 - empduQLwidth);
                        else
                        {
                            rightMargin = 3;
                        }
                    }
                }
                // The same solve applies to the room above the origin in the upper (front) view,
                // using bodyMax[2] as the share. A box ending at Z = 0 gets a fixed 16.
                if (Math.Abs(bodyMax[2]) < 0.00001)
                {
                    topMargin = 16;
                }
                else
                {
                    var zhengxiangdataL = viewRight - viewLeft - leftMargin - rightMargin;
                    var zhengxiangsizeT = 16 / zhengxiangdataL;
                    var zhengxiangempduQL = bodyMax[2] / Xlength;
                    if (zhengxiangempduQL < zhengxiangsizeT)
                        topMargin = (16 - (zhengxiangempduQL * zhengxiangdataL)) / (1 - zhengxiangempduQL);
                    else
                    {
                        topMargin = 3.5;
                    }
                }
                // middleGap separates the two views. The solve here targets 11 instead of 16, with
                // bodyMax[1] as the share, and a box ending at Y = 0 gets a fixed 16.
                if (Math.Abs(bodyMax[1]) < 0.0001)
                {
                    middleGap = 16;
                }
                else
                {
                    double dataL;
                    double empduQL;
                    // The solve uses the horizontal area when Xlength exceeds width + height, and
                    // the vertical stack minus the other margins and 6 otherwise. These mirror the
                    // two fit ratios compared later for viewScale.
                    if (Xlength > height + width)
                    {
                        dataL = viewRight - viewLeft - leftMargin - rightMargin;
                        empduQL = bodyMax[1] / Xlength;
                    }
                    else
                    {
                        dataL = viewTop - viewBottom - bottomMargin - topMargin - 6;
                        empduQL = bodyMax[1] / (width + height);
                    }
                    var yuanxinduiqi = 11 / dataL;
                    if (empduQL < yuanxinduiqi)
                    {
                        middleGap = (11 - (empduQL * dataL)) / (1 - empduQL);
                    }
                    else
                    {
                        middleGap = 0;
                    }
                    // A positive bodyMin[2] or a negative bodyMax[1] means the origin lies outside
                    // the box on that side, and that distance is added to the gap.
                    if (bodyMin[2] > 0)
                        middleGap = middleGap + bodyMin[2];
                    if (bodyMax[1] < 0)
                        middleGap = middleGap - bodyMax[1];
                }
            }
            else
            {
                // In this arrangement the front view is lowest. The bottom margin starts at 3 and
                // grows by any positive bodyMin[2], the distance from the origin up to the box.
                bottomMargin = 3;
                if (bodyMin[2] > 0)
                    bottomMargin = bottomMargin + bodyMin[2];
                // This branch has no 0.8 factor, so sized = 8 gives 8*3.5 + 4 + 3 = 35.
                leftMargin = sized * 3.5 + horizontalxb + horizontalx;
                if (Math.Abs(bodyMax[0]) < 0.001)
                {
                    rightMargin = 16;
                }
                else
                {
                    // As in the other arrangement, the right margin is solved so the origin keeps
                    // 16 of room on the right. It stays 0 in after mode.
                    rightMargin = 0;
                    if (!after)
                    {
                        var WidthDataL2 = viewRight - viewLeft - leftMargin;
                        var widthsizet2 = 16 / WidthDataL2;
                        var widthzkeqi2 = bodyMax[0] / Xlength;
                        if (widthzkeqi2 < widthsizet2)
                            rightMargin = (16 - (widthzkeqi2 * WidthDataL2)) / (1 - widthzkeqi2);
                        else
                        {
                            rightMargin = 3;
                        }
                    }
                }

                // middleGap here comes from the front view's Z share, with target 16 and fallback
                // 3. It is then widened by the distance from the origin to a box that lies wholly
                // below or above it.
                if (Math.Abs(bodyMax[2]) < 0.0001)
                {
                    middleGap = 16;
                }
                else
                {
                    double dataL3;
                    double empduQL3;
                    if (Xlength > height + width)
                    {
                        dataL3 = viewRight - viewLeft - leftMargin - rightMargin;
                        empduQL3 = bodyMax[2] / Xlength;
                    }
                    else
                    {
                        dataL3 = viewTop - viewBottom - bottomMargin - 6;
                        empduQL3 = bodyMax[2] / (width + height);
                    }
                    var yuanxinduiqi3 = 16 / dataL3;
                    if (empduQL3 < yuanxinduiqi3)
                        middleGap = (16 - (empduQL3 * dataL3)) / (1 - empduQL3);
                    else
                    {
                        middleGap = 3;
                    }
                    if (bodyMax[2] < 0)
                        middleGap = middleGap - bodyMax[2];
                    if (bodyMin[1] > 0)
                        middleGap = middleGap + bodyMin[1];
                }
                // The X dimension text under the top view sits between the two views here, so its
                // room is added to the gap; sizeBedlength 7 adds 24.5.
                middleGap = middleGap + sizeBedlength * 3.5;
                // The top view is uppermost in this arrangement, so its Y share sets the top
                // margin. It follows the same solve, with target 16 and fallback 3.
                if (Math.Abs(bodyMax[1]) < 0.0001)
                {
                    topMargin = 16;
                }
                else
                {
                    double dataL4;
                    double empduQL4;
                    if (Xlength > width + height)
                    {
                        dataL4 = viewRight - viewLeft - leftMargin - rightMargin;
                        empduQL4 = bodyMax[1] / Xlength;
                    }
                    else
                    {
                        dataL4 = viewTop - viewBottom - bottomMargin - middleGap - 6;
                        empduQL4 = bodyMax[1] / (width + height);
                    }
                    var yuanxinduiqi4 = 16 / dataL4;
                    if (empduQL4 < yuanxinduiqi4)
                    {
                        topMargin = (16 - (empduQL4 * dataL4)) / (1 - empduQL4);
                    }
                    else
                    {
                        topMargin = 3;
                    }
                }
            }

            // After-mode sheets and the 6032 style take their columns from one trio of config
            // sections (visibility, order, width); other sheets use another trio. Either way,
            // ColumnWidths ends up holding only the visible columns in sorted order.
            if (after || iof.style == StringTable.Get(6032))
            {
                ColumnWidths.Clear();
                // A column is visible when its flag equals string 6760. show_data and width_data
                // must contain every name that order_data lists, or the indexers in the foreach
                // throw KeyNotFoundException.
                GetSetValues(ConfigPath, StringTable.Get(6750), out var showYN, out var show_name, out var show);
                Dictionary<string, bool> show_data = new Dictionary<string, bool>();
                for (int i = 0; i < show_name.Count; i++)
                {
                    show_data.Add(show_name[i], show[i] == StringTable.Get(6760));
                }
                GetSetValues(ConfigPath, StringTable.Get(6766), out var orderYN, out var order_name, out var order);
                GetSetValues(ConfigPath, StringTable.Get(6776), out var widthYN, out var width_name, out var widthValue);
                Dictionary<string, int> order_data = new Dictionary<string, int>();
                for (int i = 0; i < order_name.Count; i++)
                {
                    // Order and width values are parsed without a try, so a bad number throws
                    // FormatException out of the method.
                    order_data.Add(order_name[i], int.Parse(order[i]));
                }
                Dictionary<string, double> width_data = new Dictionary<string, double>();
                for (int i = 0; i < width_name.Count; i++)
                {
                    width_data.Add(width_name[i], double.Parse(widthValue[i]));
                }
                // Sort receives order_data by reference, and the foreach follows its resulting
                // enumeration order. The later ElementAt lookups read columns by the position at
                // which they were added here.
                Sort(ref order_data);
                foreach (KeyValuePair<string, int> column in order_data)
                {
                    if (show_data[column.Key])
                    {
                        ColumnWidths.Add(column.Key, width_data[column.Key]);
                    }
                }
            }
            else
            {
                ColumnWidths.Clear();
                GetSetValues(ConfigPath, StringTable.Get(6786), out var showYN, out var show_name, out var show);
                Dictionary<string, bool> show_data = new Dictionary<string, bool>();
                for (int i = 0; i < show_name.Count; i++)
                {
                    show_data.Add(show_name[i], show[i] == StringTable.Get(6760));
                }
                GetSetValues(ConfigPath, StringTable.Get(6802), out var orderYN, out var order_name, out var order);
                GetSetValues(ConfigPath, StringTable.Get(6818), out var widthYN, out var width_name, out var widthValue);
                Dictionary<string, int> order_data = new Dictionary<string, int>();
                for (int i = 0; i < order_name.Count; i++)
                {
                    order_data.Add(order_name[i], int.Parse(order[i]));
                }
                Dictionary<string, double> width_data = new Dictionary<string, double>();
                for (int i = 0; i < width_name.Count; i++)
                {
                    width_data.Add(width_name[i], double.Parse(widthValue[i]));
                }
                Sort(ref order_data);
                foreach (KeyValuePair<string, int> column in order_data)
                {
                    if (show_data[column.Key])
                    {
                        ColumnWidths.Add(column.Key, width_data[column.Key]);
                    }
                }
                // Aggregate with PickGroup reduces the list to one entry, whose group name sizes
                // column 2390: 8 characters give 8*3.5 + 2 = 30, and a null group gives 4.
                // Aggregate throws InvalidOperationException on an empty list.
                var nameGroup = mcssetup.Value.Aggregate(PickGroup).group;
                if (ColumnWidths.ContainsKey(StringTable.Get(2390)))
                    ColumnWidths[StringTable.Get(2390)] = nameGroup == null ? 4d : nameGroup.Name.Length * 3.5 + 2d;
            }

            // Columns are scaled to fill the table box. Widths summing to 200 in a 150-wide box
            // give columnScale 0.75 and rowHeight 4.5. An empty ColumnWidths makes columnTotal 0,
            // and the double division yields infinity instead of throwing.
            int groupCount = mcssetup.Value.Count;
            double tableWidth = tableRight - tableLeft;
            double columnTotal = 0;
            foreach (double columnWidth in ColumnWidths.Values.ToArray())
            {
                columnTotal += columnWidth;
            }
            double columnScale = tableWidth / columnTotal;
            double rowHeight = 6 * columnScale;
            double viewGap = 3;
            // The reserved rows are groupCount + 2, or 21 once groupCount exceeds 21. Five groups
            // at rowHeight 6 reserve 7*6 = 42 above tableBottom.
            tableSpan = rowHeight * (groupCount > 21 ? 21 : groupCount + 2) + tableBottom;

            // availableHeight is what the two stacked views may use. In dongtai mode and for later
            // after-setups, the table height is taken off viewTop; otherwise the whole view box is
            // used. The 6032 style in dongtai mode reserves a fixed 15.
            double availableHeight;
            if (dongtai)
            {
                if (iof.style == StringTable.Get(6032))
                    tableSpan = 15;
                availableHeight = viewTop - tableSpan - topMargin - middleGap - bottomMargin - viewGap * 2;
            }
            else
            {
                if (setupnum > 0 && after)
                    availableHeight = viewTop - tableSpan - topMargin - middleGap - bottomMargin - viewGap * 2;
                else
                    availableHeight = viewTop - viewBottom - topMargin - middleGap - bottomMargin - viewGap * 2;
            }
            // viewScale is the smaller of the two fits, so both views fit. availableWidth 150 over
            // Xlength 300 gives 0.5, availableHeight 100 over width + height 150 gives 0.667, so
            // 0.5 is used. The top and front views share this scale.
            double availableWidth = viewRight - viewLeft - leftMargin - rightMargin;
            double scaleX = availableWidth / Xlength;
            double scaleY = availableHeight / (width + height);
            double viewScale = scaleX < scaleY ? scaleX : scaleY;
            double scaledLength = viewScale * Xlength;
            double scaledHeight = viewScale * height;
            double scaledWidth = viewScale * width;

            // viewBottom is pulled up to the real bottom of the stacked views, so the table and
            // the next setup can start directly under them instead of at the configured edge.
            if (setupnum == 0 || after)
            {
                viewBottom = viewTop - topMargin - scaledHeight - middleGap - viewGap * 2 - scaledWidth - bottomMargin;
            }
            // From here on, tableSpan is the table height alone.
            tableSpan -= tableBottom;

            // PageYmin records the lowest sheet y used by this setup, and the next call in the
            // 6160 style anchors its boxes to it. With after, the table hangs directly below the
            // views.
            if (after)
            {
                PageYmin = viewBottom - tableSpan;
                tableTop = viewBottom;
            }
            else if (iof.style != StringTable.Get(6032))
            {
                PageYmin = viewBottom < tableTop - tableSpan ? viewBottom : tableTop - tableSpan;
                tableBottom = PageYmin;
                tableTop = tableBottom + tableSpan;
            }

            NXOpen.View isoView = null;
            // The isometric view is drawn only in after mode and never in the 6032 style; isoView
            // stays null otherwise, which gates its origin symbol later.
            if (after && iof.style != StringTable.Get(6032))
            {
                isoBottom = viewBottom;
                // The scale fits the box's horizontal diagonal across the iso width, and the
                // diagonal plus height down its height. Width 60 and Xlength 80 give diagonal 100,
                // so a box 50 wide gives isoScaleX = 0.5.
                double diagonal = Math.Sqrt(Math.Pow(width, 2) + Math.Pow(Xlength, 2));
                double isoHeight = isoTop - isoBottom;
                double isoWidth = isoRight - zTjiaodu - zTjiaodu2 - isoLeft;
                double isoScaleX = isoWidth / diagonal;
                double isoScaleY = isoHeight / (diagonal + height);
                double isoScale = isoScaleX < isoScaleY ? isoScaleX : isoScaleY;
                // The iso centre is offset right by zTjiaodu so the narrowed width stays centred
                // in its shifted range.
                Point3d isoCenter = new Point3d(isoLeft + zTjiaodu + isoWidth / 2, isoBottom + (isoTop - isoBottom) / 2, 0);
                Point3d zeroPoint = new Point3d(0, 0, 0);
                // A fixed pair of unit directions is rotated into the MCS frame through isoMatrix,
                // which is built from the MCS X and Y axes, so the iso view follows the MCS
                // orientation. The view normal is the cross product of the two.
                double[] isoMatrix = Tan_MAT_ABS_To(zeroPoint, initxVector, inityVector);
                double[] isoXDir = new double[] { 0.707106781186548, 0.707106781186548, 0 };
                double[] isoYDir = new double[] { -0.408248290463863, 0.408248290463863, 0.816496580927726 };
                isoXDir = XFpoint(isoXDir, isoMatrix);
                isoYDir = XFpoint(isoYDir, isoMatrix);
                Vector3d isoXVector = new Vector3d(isoXDir[0], isoXDir[1], isoXDir[2]);
                Vector3d isoYVector = new Vector3d(isoYDir[0], isoYDir[1], isoYDir[2]);
                Vector3d isoNormal = GetVec_CrossProduct(isoXVector, isoYVector);
                AddviewIso(mcs.Origin, isoXVector, isoNormal, isoScale, isoCenter, BBzhunbeihangshuk[StringTable.Get(6834)] == StringTable.Get(6844), out isoView);
                // Each view border is its box with the right edge extended by 20.
                double[] isoBorder = new double[] { isoLeft, isoBottom, isoRight + 20, isoTop };
                SetBord(isoView, isoBorder);
            }

            // previousTop stays 0 on the first setup. For later setups it records the top of this
            // setup's view stack and is reused when placing the separator band in the 6160 branch.
            double previousTop = 0;
            double viewBaseY;
            // viewBaseY is the y of the gap between the upper and lower view. In these cases it is
            // measured down from viewTop past the top margin and the upper view's scaled height.
            if (setupnum == 0)
            {
                if (xuantu)
                    viewBaseY = viewTop - topMargin - scaledHeight - viewGap;
                else
                    viewBaseY = viewTop - topMargin - scaledWidth - viewGap;
            }
            else if (after)
            {
                previousTop = viewTop;
                if (xuantu)
                    viewBaseY = viewTop - topMargin - scaledHeight - viewGap;
                else
                    viewBaseY = viewTop - topMargin - scaledWidth - middleGap - viewGap;
            }
            else
            {
                previousTop = viewBottom + topMargin + scaledHeight + middleGap + viewGap * 2 + scaledWidth + bottomMargin;
                if (previousTop > tableTop)
                {
                    if (xuantu)
                        viewBaseY = viewBottom + bottomMargin + scaledWidth + middleGap + viewGap;
                    else
                        viewBaseY = viewBottom + bottomMargin + scaledHeight + middleGap + viewGap;
                }
                else
                {
                    viewTop = tableTop;
                    if (xuantu)
                        viewBaseY = viewTop - topMargin - scaledHeight - viewGap;
                    else
                        viewBaseY = viewTop - topMargin - scaledWidth - middleGap - viewGap;
                }
            }

            Point3d topCenter;
            Point3d frontCenter;
            // Both views share one centre x and one scale. Sheet x positions mapped from the top
            // view therefore line up with the front view, which the Z dimensions rely on below.
            double viewCenterX = viewLeft + leftMargin + scaledLength / 2;
            // With xuantu, the front view sits above viewBaseY and the top view below it,
            // separated by middleGap. Without it, the order is reversed.
            if (xuantu)
            {
                topCenter = new Point3d(viewCenterX, viewBaseY - viewGap - middleGap - scaledWidth / 2, 0);
                frontCenter = new Point3d(viewCenterX, viewBaseY + viewGap + scaledHeight / 2, 0);
            }
            else
            {
                topCenter = new Point3d(viewCenterX, viewBaseY + viewGap + scaledWidth / 2, 0);
                frontCenter = new Point3d(viewCenterX, viewBaseY - middleGap - viewGap - scaledHeight / 2, 0);
            }
            // The two BBzhunbeihangshuk flags are passed as booleans by comparing each with string
            // 6844; a missing key throws KeyNotFoundException.
            AddviewTopFront(mcs.Origin, initxVector, initzVector, viewScale, topCenter, frontCenter, xuantu,
                BBzhunbeihangshuk[StringTable.Get(6366)] == StringTable.Get(6844),
                BBzhunbeihangshuk[StringTable.Get(6852)] == StringTable.Get(6844),
                out NXOpen.View topView, out NXOpen.View frontView);
            double[] topBorder = new double[] { viewLeft, viewBottom, viewRight + 20, viewTop };
            double[] frontBorder = new double[] { viewLeft, viewBottom, viewRight + 20, viewTop };
            SetBord(topView, topBorder);
            SetBord(frontView, frontBorder);

            // These arrays are output buffers for MapModelToDrawing, which writes the 2D sheet
            // position of a model point in the given view into each one.
            double[] originCoords = new double[3];
            Point3d emptyPoint = default(Point3d);
            double[] originTop = new double[2];
            double[] originFront = new double[2];
            double[] originIso = new double[2];
            double[] minYTop = PointToXyDoubleArray(emptyPoint);
            double[] maxYTop = PointToXyDoubleArray(emptyPoint);
            double[] maxXTop = PointToXyDoubleArray(emptyPoint);
            double[] minXTop = PointToXyDoubleArray(emptyPoint);
            double[] minZFront = PointToXyDoubleArray(emptyPoint);
            double[] maxZFront = PointToXyDoubleArray(emptyPoint);
            originCoords[0] = mcs.Origin.X;
            originCoords[1] = mcs.Origin.Y;
            originCoords[2] = mcs.Origin.Z;
            double[] modelMinY = PointToDoubleArray(unifiedPoint0);
            double[] modelMaxY = PointToDoubleArray(unifiedPoint1);
            double[] modelMaxX = PointToDoubleArray(unifiedPoint2);
            double[] modelMinX = PointToDoubleArray(unifiedPoint3);
            double[] modelMinZ = PointToDoubleArray(unifiedPoint4);
            double[] modelMaxZ = PointToDoubleArray(unifiedPoint5);
            // Mapping the MCS origin and the six face points gives the sheet positions used to
            // place the origin symbols and every ordinate dimension text.
            UfSession.View.MapModelToDrawing(topView.Tag, originCoords, originTop);
            UfSession.View.MapModelToDrawing(frontView.Tag, originCoords, originFront);
            UfSession.View.MapModelToDrawing(topView.Tag, modelMinY, minYTop);
            UfSession.View.MapModelToDrawing(topView.Tag, modelMaxY, maxYTop);
            UfSession.View.MapModelToDrawing(topView.Tag, modelMaxX, maxXTop);
            UfSession.View.MapModelToDrawing(topView.Tag, modelMinX, minXTop);
            UfSession.View.MapModelToDrawing(frontView.Tag, modelMinZ, minZFront);
            UfSession.View.MapModelToDrawing(frontView.Tag, modelMaxZ, maxZFront);

            // Three symbols are picked out by name to mark the origin in each view. Any of them
            // stays null if no symbol on the part carries that name.
            CustomSymbol topSymbol = null;
            CustomSymbol frontSymbol = null;
            CustomSymbol isoSymbol = null;
            foreach (CustomSymbol symbol in workPart.Annotations.CustomSymbols)
            {
                if (symbol.SymbolName == StringTable.Get(6866))
                    topSymbol = symbol;
                else if (symbol.SymbolName == StringTable.Get(6874))
                    frontSymbol = symbol;
                if (symbol.SymbolName == StringTable.Get(6882))
                    isoSymbol = symbol;
            }
            // The top and front origin symbols are placed at the mapped MCS origin in their views.
            PutSymbol(XyDoubleArrayToPoint(originTop), topSymbol);
            PutSymbol(XyDoubleArrayToPoint(originFront), frontSymbol);
            // The iso origin symbol is placed only when an iso view was actually created.
            if (isoView != null && iof.style != StringTable.Get(6032))
            {
                UfSession.View.MapModelToDrawing(isoView.Tag, originCoords, originIso);
                PutSymbol(XyDoubleArrayToPoint(originIso), isoSymbol);
            }
            // Every symbol other than the three origin markers is unblanked, redisplayed and
            // handed to Smart.
            foreach (CustomSymbol symbol in workPart.Annotations.CustomSymbols)
            {
                if (symbol != topSymbol && symbol != frontSymbol && symbol != isoSymbol)
                {
                    symbol.Unblank();
                    symbol.RedisplayObject();
                    Smart(symbol);
                }
            }

            // xText, yText and zText describe where the origin sits on each axis and are later
            // written as notes. The *Moved flags tell CreateOrdinateDimension that a text position
            // was shifted away from its measured point.
            string xText = "";
            string yText = "";
            string zText = "";
            bool xMaxMoved = false;
            bool xMinMoved = false;
            bool yMaxMoved = false;
            bool yMinMoved = false;
            bool zMaxMoved = false;
            bool zMinMoved = false;
            double[] yMinPos = new double[3];
            double[] yMaxPos = new double[3];
            double[] xMinPos = new double[3];
            double[] xMaxPos = new double[3];
            double[] zMinPos = new double[3];
            double[] zMaxPos = new double[3];

            // Y ordinates go in the top view, with text left of the model. With the origin on the
            // low-Y face, only the high face is dimensioned, and its text is pushed up until it is
            // at least 4 above the origin; 2.5 above moves it up by 1.5.
            if (Math.Abs(bodyMin[1]) < 0.0001)
            {
                yText = StringTable.Get(6892);
                yMaxPos[0] = minXTop[0] - horizontalxb;
                yMaxPos[1] = maxYTop[1];
                yMaxPos[2] = 0;
                var distance = yMaxPos[1] - originTop[1];
                if (distance < horizontalxb)
                {
                    yMaxPos[1] = yMaxPos[1] + (horizontalxb - distance);
                    yMaxMoved = true;
                }
                CreateOrdinateDimension(topView, yMaxMoved, true, false, mcs.Origin, unifiedPoint1, yMaxPos, true, dimStyle_data);
            }
            else if (Math.Abs(bodyMax[1]) < 0.0001)
            {
                yText = StringTable.Get(6904);
                yMinPos[0] = minXTop[0] - horizontalxb;
                yMinPos[1] = minYTop[1];
                yMinPos[2] = 0;
                var distance = originTop[1] - yMinPos[1];
                if (distance < horizontalxb)
                {
                    yMinPos[1] = yMinPos[1] - (horizontalxb - distance);
                    yMaxMoved = true;
                }
                CreateOrdinateDimension(topView, yMaxMoved, true, false, mcs.Origin, unifiedPoint0, yMinPos, true, dimStyle_data);
            }
            else
            {
                yMaxPos[0] = minXTop[0] - horizontalxb;
                yMaxPos[1] = maxYTop[1];
                yMaxPos[2] = 0;
                yMinPos[0] = minXTop[0] - horizontalxb;
                yMinPos[1] = minYTop[1];
                yMinPos[2] = 0;
                List<IntAndDouble> order = new List<IntAndDouble>();
                IntAndDouble maxEntry = default(IntAndDouble);
                maxEntry.item = 1;
                maxEntry.num = maxYTop[1];
                IntAndDouble originEntry = default(IntAndDouble);
                originEntry.item = 9;
                originEntry.num = originTop[1];
                IntAndDouble minEntry = default(IntAndDouble);
                minEntry.item = 0;
                minEntry.num = minYTop[1];
                order.Add(maxEntry);
                order.Add(originEntry);
                order.Add(minEntry);
                order.Sort(CompareTopViewY);
                int originIndex = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (order[i].item == 9)
                    {
                        originIndex = i;
                    }
                }
                // With the origin inside the box, the text depends on whether it is centred to
                // within 0.001. Each face text is kept at least 4 from the origin.
                if (originIndex == 1)
                {
                    var toMax = maxYTop[1] - originTop[1];
                    var toMin = originTop[1] - minYTop[1];
                    if (Math.Abs(toMax - toMin) < 0.001)
                        yText = StringTable.Get(6916);
                    else
                        yText = StringTable.Get(6926);
                    if (toMax < 4)
                    {
                        yMaxMoved = true;
                        yMaxPos[1] = originTop[1] + 4;
                    }
                    if (toMin < 4)
                    {
                        yMinMoved = true;
                        yMinPos[1] = originTop[1] - 4;
                    }
                }
                else
                {
                    // With the origin below both faces, the min text is lifted to 4 above the
                    // origin and the max text to 4 above that. Origin 0, min 1 and max 3 move min
                    // to 4; the gap is then 3 - 4 = -1, so max moves to 3 + 5 = 8.
                    if (maxYTop[1] - originTop[1] > 0)
                    {
                        var toMin = minYTop[1] - originTop[1];
                        var offset = bodyMin[1] - AbsToTan[1];
                        yText = StringTable.Get(6942) + offset.ToString(StringTable.Get(6954));
                        var shift = 4 - toMin;
                        if (toMin < 4)
                        {
                            yMinMoved = true;
                            yMinPos[1] = minYTop[1] + shift;
                        }
                        var gap = maxYTop[1] - yMinPos[1];
                        if (gap < 4)
                        {
                            yMaxMoved = true;
                            yMaxPos[1] = maxYTop[1] + (4 - gap);
                        }
                    }
                    else
                    {
                        var toMax = originTop[1] - maxYTop[1];
                        var offset = AbsToTan[1] - bodyMax[1];
                        yText = StringTable.Get(6966) + offset.ToString(StringTable.Get(6954));
                        var shift = 4 - toMax;
                        if (toMax < 4)
                        {
                            yMaxMoved = true;
                            yMaxPos[1] = maxYTop[1] - shift;
                        }
                        var gap = yMaxPos[1] - minYTop[1];
                        if (gap < 4)
                        {
                            yMinMoved = true;
                            yMinPos[1] = minYTop[1] - (4 - gap);
                        }
                    }
                }
                // Both Y dimensions share the top view; the last boolean differs between the high
                // and low face calls.
                CreateOrdinateDimension(topView, yMaxMoved, true, false, mcs.Origin, unifiedPoint1, yMaxPos, false, dimStyle_data);
                CreateOrdinateDimension(topView, yMinMoved, true, false, mcs.Origin, unifiedPoint0, yMinPos, true, dimStyle_data);
            }

            // X ordinates also go in the top view, with text horizontalxb below the model's low-Y
            // edge. With the origin on the low-X face, only the high face is dimensioned, and its
            // text is pushed right to at least 4 from the origin.
            if (Math.Abs(bodyMin[0]) < 0.00001)
            {
                xText = StringTable.Get(6978);
                xMaxPos[0] = maxXTop[0];
                xMaxPos[1] = minYTop[1] - horizontalxb;
                xMaxPos[2] = 0;
                var distance = xMaxPos[0] - originTop[0];
                if (distance < horizontalxb)
                {
                    xMaxPos[0] = xMaxPos[0] + (horizontalxb - distance);
                    xMaxMoved = true;
                }
                CreateOrdinateDimension(topView, xMaxMoved, false, true, mcs.Origin, unifiedPoint2, xMaxPos, true, dimStyle_data);
            }
            else if (Math.Abs(bodyMax[0]) < 0.00001)
            {
                xText = StringTable.Get(6990);
                xMinPos[0] = minXTop[0];
                xMinPos[1] = minYTop[1] - horizontalxb;
                xMinPos[2] = 0;
                var distance = originTop[0] - xMinPos[0];
                if (distance < horizontalxb)
                {
                    xMinPos[0] = xMinPos[0] - (horizontalxb - distance);
                    xMaxMoved = true;
                }
                CreateOrdinateDimension(topView, xMaxMoved, false, true, mcs.Origin, unifiedPoint3, xMinPos, true, dimStyle_data);
            }
            else
            {
                xMaxPos[0] = maxXTop[0];
                xMaxPos[1] = minYTop[1] - horizontalxb;
                xMaxPos[2] = 0;
                xMinPos[0] = minXTop[0];
                xMinPos[1] = minYTop[1] - horizontalxb;
                xMinPos[2] = 0;
                List<IntAndDouble> order = new List<IntAndDouble>();
                IntAndDouble maxEntry = default(IntAndDouble);
                maxEntry.item = 1;
                maxEntry.num = maxXTop[0];
                IntAndDouble originEntry = default(IntAndDouble);
                originEntry.item = 9;
                originEntry.num = originTop[0];
                IntAndDouble minEntry = default(IntAndDouble);
                minEntry.item = 0;
                minEntry.num = minXTop[0];
                order.Add(maxEntry);
                order.Add(originEntry);
                order.Add(minEntry);
                order.Sort(CompareTopViewX);
                int originIndex = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (order[i].item == 9)
                    {
                        originIndex = i;
                    }
                }
                if (originIndex == 1)
                {
                    var toMax = maxXTop[0] - originTop[0];
                    var toMin = originTop[0] - minXTop[0];
                    if (Math.Abs(toMax - toMin) < 0.001)
                        xText = StringTable.Get(7002);
                    else
                        xText = StringTable.Get(7012);
                    if (toMax < horizontalxb)
                    {
                        xMaxMoved = true;
                        xMaxPos[0] = originTop[0] + horizontalxb;
                    }
                    if (toMin < horizontalxb)
                    {
                        xMinMoved = true;
                        xMinPos[0] = originTop[0] - horizontalxb;
                    }
                }
                else
                {
                    // With the origin left of both faces, the min text is moved right to
                    // horizontalxb from the origin and the max text to horizontalxb beyond that;
                    // the else branch mirrors this to the left.
                    if (maxXTop[0] - originTop[0] > 0)
                    {
                        var toMin = minXTop[0] - originTop[0];
                        var offset = bodyMin[0] - AbsToTan[0];
                        xText = StringTable.Get(7028) + offset.ToString(StringTable.Get(6954));
                        var shift = horizontalxb - toMin;
                        if (toMin < horizontalxb)
                        {
                            xMinMoved = true;
                            xMinPos[0] = minXTop[0] + shift;
                        }
                        var gap = maxXTop[0] - xMinPos[0];
                        if (gap < horizontalxb)
                        {
                            xMaxPos[0] = maxXTop[0] + (horizontalxb - gap);
                            xMaxMoved = true;
                        }
                    }
                    else
                    {
                        var toMax = originTop[0] - maxXTop[0];
                        var offset = AbsToTan[0] - bodyMax[0];
                        xText = StringTable.Get(7040) + offset.ToString(StringTable.Get(6954));
                        var shift = horizontalxb - toMax;
                        if (toMax < horizontalxb)
                        {
                            xMaxMoved = true;
                            xMaxPos[0] = maxXTop[0] - shift;
                        }
                        var gap = xMaxPos[0] - minXTop[0];
                        if (gap < horizontalxb)
                        {
                            xMinMoved = true;
                            xMinPos[0] = minXTop[0] - (horizontalxb - gap);
                        }
                    }
                }
                CreateOrdinateDimension(topView, xMaxMoved, false, true, mcs.Origin, unifiedPoint2, xMaxPos, true, dimStyle_data);
                CreateOrdinateDimension(topView, xMinMoved, false, true, mcs.Origin, unifiedPoint3, xMinPos, false, dimStyle_data);
            }

            // Z ordinates go in the front view at the same sheet x as the Y texts, which works
            // because both views share centre x and scale. With the origin on the low-Z face, only
            // the high face is dimensioned.
            if (Math.Abs(bodyMin[2]) < 0.00001)
            {
                zText = StringTable.Get(7052);
                zMaxPos[0] = minXTop[0] - horizontalxb;
                zMaxPos[1] = maxZFront[1];
                zMaxPos[2] = 0;
                var distance = zMaxPos[1] - originFront[1];
                if (distance < horizontalxb)
                {
                    zMaxPos[1] = zMaxPos[1] + (horizontalxb - distance);
                    zMaxMoved = true;
                }
                CreateOrdinateDimension(frontView, zMaxMoved, true, false, mcs.Origin, unifiedPoint5, zMaxPos, true, dimStyle_data);
            }
            else if (Math.Abs(bodyMax[2]) < 0.00001)
            {
                zText = StringTable.Get(7064);
                zMinPos[0] = minXTop[0] - horizontalxb;
                zMinPos[1] = minZFront[1];
                zMinPos[2] = 0;
                var distance = originFront[1] - zMinPos[1];
                if (distance < horizontalxb)
                {
                    zMinPos[1] = zMinPos[1] - (horizontalxb - distance);
                    zMaxMoved = true;
                }
                CreateOrdinateDimension(frontView, zMaxMoved, true, false, mcs.Origin, unifiedPoint4, zMinPos, true, dimStyle_data);
            }
            else
            {
                zMaxPos[0] = minXTop[0] - horizontalxb;
                zMaxPos[1] = maxZFront[1];
                zMaxPos[2] = 0;
                zMinPos[0] = minXTop[0] - horizontalxb;
                zMinPos[1] = minZFront[1];
                zMinPos[2] = 0;
                List<IntAndDouble> order = new List<IntAndDouble>();
                IntAndDouble maxEntry = default(IntAndDouble);
                maxEntry.item = 1;
                maxEntry.num = maxZFront[1];
                IntAndDouble originEntry = default(IntAndDouble);
                originEntry.item = 9;
                originEntry.num = originFront[1];
                IntAndDouble minEntry = default(IntAndDouble);
                minEntry.item = 0;
                minEntry.num = minZFront[1];
                order.Add(maxEntry);
                order.Add(originEntry);
                order.Add(minEntry);
                order.Sort(CompareFrontViewY);
                int originIndex = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (order[i].item == 9)
                    {
                        originIndex = i;
                    }
                }
                // With the origin between the Z faces, the text depends on whether it is centred,
                // and close texts are pushed apart by horizontalxb.
                if (originIndex == 1)
                {
                    var toMax = maxZFront[1] - originFront[1];
                    var toMin = originFront[1] - minZFront[1];
                    if (Math.Abs(toMax - toMin) < 0.001)
                        zText = StringTable.Get(7076);
                    else
                        zText = StringTable.Get(7094);
                    if (toMax < horizontalxb)
                    {
                        zMaxMoved = true;
                        zMaxPos[1] = maxZFront[1] + horizontalxb;
                    }
                    if (toMin < horizontalxb)
                    {
                        zMinMoved = true;
                        zMinPos[1] = originFront[1] - horizontalxb;
                    }
                }
                else
                {
                    // With the origin below both Z faces, the min text is lifted to horizontalxb
                    // above the origin, and the max text is raised when the faces lie less than
                    // horizontalxb apart on the sheet.
                    if (maxZFront[1] - originFront[1] > 0)
                    {
                        var toMin = minZFront[1] - originFront[1];
                        var span = maxZFront[1] - minZFront[1];
                        var offset = bodyMin[2] - TanToAbs[2];
                        zText = StringTable.Get(7112) + offset.ToString(StringTable.Get(6954));
                        var shift = horizontalxb - toMin;
                        if (toMin < horizontalxb)
                        {
                            zMinPos[1] = minZFront[1] + shift;
                            shift += horizontalxb - span;
                            zMinMoved = true;
                        }
                        if (span < horizontalxb)
                        {
                            zMaxMoved = true;
                            zMaxPos[1] = maxZFront[1] + shift;
                        }
                    }
                    else
                    {
                        var toMax = originFront[1] - maxZFront[1];
                        var offset = TanToAbs[2] - bodyMax[2];
                        zText = StringTable.Get(7126) + offset.ToString(StringTable.Get(6954));
                        var shift = horizontalxb - toMax;
                        if (toMax < horizontalxb)
                        {
                            zMaxPos[1] = maxZFront[1] - shift;
                            zMaxMoved = true;
                        }
                        var gap = zMaxPos[1] - minZFront[1];
                        if (gap < horizontalxb)
                        {
                            shift = horizontalxb - gap;
                            zMinMoved = true;
                            zMinPos[1] = minZFront[1] - shift;
                        }
                    }
                }
                CreateOrdinateDimension(frontView, zMaxMoved, true, false, mcs.Origin, unifiedPoint5, zMaxPos, true, dimStyle_data);
                CreateOrdinateDimension(frontView, zMinMoved, true, false, mcs.Origin, unifiedPoint4, zMinPos, false, dimStyle_data);
            }

            // Title-block fields of iof are written at fixed sheet positions that belong to the
            // 6116 template.
            if (iof.style == StringTable.Get(6116))
            {
                AddNote(iof.kuhumingcheng, new Point3d(35, 278, 0), setQipin_data);
                AddNote(iof.shulian.ToString(), new Point3d(35, 270, 0), setQipin_data);
                AddNote(iof.cailiao, new Point3d(35, 262, 0), setQipin_data);
                AddNote(iof.moju, new Point3d(189, 278, 0), setQipin_data);
                double partTextHeight = 4;
                // Long part names shrink the text height to fit: a 20-character name gives 4*13/20
                // = 2.6.
                if (iof.lingjian.Length > 13)
                    partTextHeight = 4 * (13d / iof.lingjian.Length);
                AddNote(iof.lingjian, new Point3d(191, 270, 0), setQipin_data, partTextHeight);
                AddNote(iof.zhimoshifu, new Point3d(135, 278, 0), setQipin_data);
                // The same marker text goes to one of several fixed positions, chosen by the value
                // iof.ximo holds; when no value matches, nothing is placed. zhengchang, jinjiagong
                // and cuojiagong work the same way.
                if (iof.ximo == StringTable.Get(7140))
                    AddNote(StringTable.Get(7148), new Point3d(17, 255.5, 0), setQipin_data);
                else if (iof.ximo == StringTable.Get(7154))
                    AddNote(StringTable.Get(7148), new Point3d(33, 255.5, 0), setQipin_data);
                else if (iof.ximo == StringTable.Get(7164))
                    AddNote(StringTable.Get(7148), new Point3d(53, 255, 0), setQipin_data);
                if (iof.zhengchang == StringTable.Get(7172))
                    AddNote(StringTable.Get(7148), new Point3d(126, 263.5, 0), setQipin_data);
                else if (iof.zhengchang == StringTable.Get(7180))
                    AddNote(StringTable.Get(7148), new Point3d(142, 263.5, 0), setQipin_data);
                else if (iof.zhengchang == StringTable.Get(7188))
                    AddNote(StringTable.Get(7148), new Point3d(159, 263.5, 0), setQipin_data);
                if (iof.jinjiagong == StringTable.Get(7196))
                    AddNote(StringTable.Get(7148), new Point3d(177, 248.5, 0), setQipin_data);
                else if (iof.jinjiagong == StringTable.Get(7204))
                    AddNote(StringTable.Get(7148), new Point3d(177, 241.5, 0), setQipin_data);
                if (iof.cuojiagong == StringTable.Get(7214))
                    AddNote(StringTable.Get(7148), new Point3d(177, 233.5, 0), setQipin_data);
                else if (iof.cuojiagong == StringTable.Get(7222))
                    AddNote(StringTable.Get(7148), new Point3d(177, 226.5, 0), setQipin_data);
                // This is an else-if chain, so only the first true flag among huqian, citai,
                // suoban and mazai gets a marker; dian is checked independently.
                if (iof.huqian)
                    AddNote(StringTable.Get(7148), new Point3d(92, 255.5, 0), setQipin_data);
                else if (iof.citai)
                    AddNote(StringTable.Get(7148), new Point3d(109, 255.5, 0), setQipin_data);
                else if (iof.suoban)
                    AddNote(StringTable.Get(7148), new Point3d(126, 255.5, 0), setQipin_data);
                else if (iof.mazai)
                    AddNote(StringTable.Get(7148), new Point3d(142, 255, 0), setQipin_data);
                if (iof.dian)
                    AddNote(StringTable.Get(7148), new Point3d(159, 255.5, 0), setQipin_data);
                AddNote(iof.diangao.ToString(), new Point3d(179, 255.5, 0), setQipin_data);
                AddNote(iof.jiagong.ToString(), new Point3d(183, 263.5, 0), setQipin_data);
                // Each optional block is gated by the 7232 flag of its own settings dictionary.
                // Paths over 70 characters shrink their text: 100 characters give 4*80/100 = 3.2,
                // written into obcBottom under key 7246 before AddNoteYPS reads it.
                if (obcBottom[StringTable.Get(7232)] == StringTable.Get(6760))
                {
                    if (workPart.FullPath.Length > 70)
                        obcBottom[StringTable.Get(7246)] = (4d * (80d / workPart.FullPath.Length)).ToString();
                    AddNoteYPS(workPart.FullPath, obcBottom, 6);
                }
                var ncPath = GetPostNcPath();
                if (FixtureMaterial[StringTable.Get(7232)] == StringTable.Get(6760))
                    AddNoteYPS(ncPath, FixtureMaterial, 6);
                // The box size is formatted as length, width and height joined by string 2896.
                var sizeText = Xlength.ToString(StringTable.Get(7254)) + StringTable.Get(2896) + width.ToString(StringTable.Get(7254)) + StringTable.Get(2896) + height.ToString(StringTable.Get(7254));
                if (Simage[StringTable.Get(7232)] == StringTable.Get(6760))
                    AddNoteYPS(sizeText, 2.5, 0.6, Simage);
                var dateText = DateTime.Now.ToString(StringTable.Get(7264));
                if (setDefialt_data[StringTable.Get(7232)] == StringTable.Get(6760))
                    AddNoteYPS(dateText, setDefialt_data);
                AddNote(zhiyuan, new Point3d(84, 278, 0), setQipin_data);

                // The table starts with a top border line and a header row. It then has one row
                // per ToolpathGroup, with MakeR adding the row's lines and Textgroup its cell
                // text.
                int rowCount = mcssetup.Value.Count;
                int overflowIndex = 0;
                double rowTop = tableTop;
                double rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double totalTime = 0;
                lines.Add(new Linepoint() { starpoint = new Point3d(tableLeft, rowTop, 0), endpoint = new Point3d(tableRight, rowTop, 0) });
                lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                double rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                Textbiaoti(tableLeft, tableRight, rowCenter, columnScale, setQipin_data);
                rowTop -= rowHeight;
                rowBottom -= rowHeight;
                // rowsPerPage is the number of rows fitting the table box, minus two. A box 60
                // high with rowHeight 6 gives 8, so rows 0 to 8 are written in full.
                int rowsPerPage = (int)((tableTop - tableBottom) / rowHeight) - 2;
                for (int row = 0; row < rowCount; row++)
                {
                    // The first row past the limit is written only as its group name plus a
                    // continuation marker, and its index is kept, so the next sheet starts again
                    // with that same row in full.
                    if (row > rowsPerPage)
                    {
                        lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                        rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                        var nameX = tableLeft + ColumnWidths.ElementAt(0).Value / 2;
                        AddNote(mcssetup.Value[row].group == null ? "" : mcssetup.Value[row].group.Name, new Point3d(nameX, rowCenter, 0), setQipin_data);
                        var moreX = tableLeft + ColumnWidths.ElementAt(0).Value + ColumnWidths.ElementAt(1).Value / 2;
                        AddNote(StringTable.Get(7270), new Point3d(moreX, rowCenter, 0), setQipin_data);
                        overflowIndex = row;
                        break;
                    }
                    lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                    rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[row], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, setQipin_data, hengxiangchicun, after);
                    rowTop -= rowHeight;
                    rowBottom -= rowHeight;
                    // totalTime sums the time of every row written in full, including rows on
                    // continuation sheets.
                    totalTime += mcssetup.Value[row].time;
                }
                // Lines are collected and created in one Createline call per sheet.
                Createline(lines);
                // Extra sheets come from a separate template. Each holds up to 43 full rows
                // (overflowIndex to overflowIndex + 42) placed from y = 274.6 down at the same
                // rowHeight, and the loop repeats while a sheet overflows again.
                if (overflowIndex > rowsPerPage)
                {
                    int pageNumber = 1;
                    bool morePages = false;
                    do
                    {
                        morePages = false;
                        workPart.DrawingSheets.SheetTemplates.Create(TemplatePath + StringTable.Get(7282));
                        NxSession.ApplicationSwitchImmediate(StringTable.Get(6082));
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        rowTop = 274.6;
                        rowBottom = 268.6;
                        rowCenter = rowBottom - 6;
                        List<Linepoint> pageLines = new List<Linepoint>();
                        for (int row = overflowIndex; row < rowCount; row++)
                        {
                            if (row > overflowIndex + 42)
                            {
                                pageLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                                rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                                var nameX = tableLeft + ColumnWidths.ElementAt(0).Value / 2;
                                AddNote(mcssetup.Value[row].group == null ? "" : mcssetup.Value[row].group.Name, new Point3d(nameX, rowCenter, 0), setQipin_data);
                                var moreX = tableLeft + ColumnWidths.ElementAt(0).Value + ColumnWidths.ElementAt(1).Value / 2;
                                AddNote(StringTable.Get(7270), new Point3d(moreX, rowCenter, 0), setQipin_data);
                                morePages = true;
                                overflowIndex = row;
                                break;
                            }
                            pageLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                            rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[row], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, setQipin_data, hengxiangchicun, after);
                            rowTop -= rowHeight;
                            rowBottom -= rowHeight;
                            totalTime += mcssetup.Value[row].time;
                        }
                        Createline(pageLines);
                        // Continuation sheets are named sheetName plus separator 1922 and a
                        // counter 1, 2 and so on. As with the first sheet, a different sheet
                        // already holding that name is deleted before the rename.
                        var pageName = sheetName + StringTable.Get(1922) + pageNumber.ToString();
                        var currentSheet = workPart.DrawingSheets.CurrentDrawingSheet;
                        foreach (DrawingSheet sheet in workPart.DrawingSheets)
                        {
                            if (sheet.Name == pageName && sheet != currentSheet)
                            {
                                Session.UndoMarkId deleteSheetsMark = NxSession.SetUndoMark(Session.MarkVisibility.Visible, StringTable.Get(7318));
                                TaggedObject[] objects1 = new TaggedObject[1];
                                objects1[0] = sheet;
                                int modeStatus = NxSession.UpdateManager.AddObjectsToDeleteList(objects1);
                                NxSession.UpdateManager.DoUpdate(deleteSheetsMark);
                                NxSession.DeleteUndoMark(deleteSheetsMark, StringTable.Get(7318));
                                break;
                            }
                        }
                        currentSheet.SetName(pageName);
                        if (obcBottom[StringTable.Get(7232)] == StringTable.Get(6760))
                        {
                            if (workPart.FullPath.Length > 70)
                                obcBottom[StringTable.Get(7246)] = (4d * (80d / workPart.FullPath.Length)).ToString();
                            AddNoteYPS(workPart.FullPath, obcBottom, 6);
                        }
                        pageNumber++;
                    } while (morePages);
                }
                // The total time goes at the centre of the next-to-last column, 6 below the last
                // row's centre, so at least two visible columns are needed.
                var totalX = tableRight - ColumnWidths.ElementAt(ColumnWidths.Count - 1).Value - ColumnWidths.ElementAt(ColumnWidths.Count - 2).Value / 2;
                rowCenter -= 6;
                AddNote(StringTable.Get(7334) + totalTime.ToString(StringTable.Get(7346)), new Point3d(totalX, rowCenter, 0), setQipin_data);
                // The work layer saved at entry is restored once the 6116 sheet is complete.
                workPart.Layers.WorkLayer = showPart;
            }
            else if (iof.style == StringTable.Get(6160))
            {
                // Only the first 6160 setup writes the header notes; later setups share the sheet
                // and add only their own band and table.
                if (setupnum == 0)
                {
                    AddNote(workPart.Name, new Point3d(20, 275, 0), setQipin_data, 6);
                    if (workPart.FullPath.Length > 70)
                        obcBottom[StringTable.Get(7246)] = (4d * (80d / workPart.FullPath.Length)).ToString();
                    AddNoteXK(workPart.FullPath, obcBottom, 6);
                    var ncPath = GetPostNcPath();
                    AddNote(ncPath, new Point3d(5, 7.9, 0), setQipin_data, 6);
                    var sizeText = Xlength.ToString(StringTable.Get(6954)) + StringTable.Get(2896) + width.ToString(StringTable.Get(6954)) + StringTable.Get(2896) + height.ToString(StringTable.Get(6954));
                    AddNote(sizeText, new Point3d(20, 269, 0), Simage, 6);
                    var dateText = DateTime.Now.ToString(StringTable.Get(7264));
                    if (setDefialt_data[StringTable.Get(7364)] == StringTable.Get(6760))
                        AddNoteXK(dateText, setDefialt_data);
                    // The saved work layer number is written as a note.
                    AddNote(showPart.ToString(), new Point3d(204, 277, 0), setQipin_data);
                    AddNote(zhiyuan, new Point3d(164, 271, 0), setQipin_data);
                    AddNote(xText, new Point3d(188, 265, 0), setQipin_data);
                    AddNote(yText, new Point3d(188, 259, 0), setQipin_data);
                    AddNote(zText, new Point3d(188, 253, 0), setQipin_data);
                }
                int overflowIndex = 0;
                double rowTop = tableTop;
                double rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double totalTime = 0;
                // For later setups, two full-width lines at viewTop - 1 and viewTop + 5 form a
                // band above this setup's table. The origin text is written in the band at the
                // left, right and middle, with a different trailing argument to AddNote each time.
                if (setupnum > 0)
                {
                    // The band sits above the higher of the view stack top and the table top.
                    viewTop = previousTop > tableTop ? previousTop : tableTop;
                    var separatorBottom = new Linepoint() { starpoint = new Point3d(1.5, viewTop - 1, 0), endpoint = new Point3d(208.6, viewTop - 1, 0) };
                    var separatorTop = new Linepoint() { starpoint = new Point3d(1.5, viewTop + 5, 0), endpoint = new Point3d(208.6, viewTop + 5, 0) };
                    var leftPoint = new Point3d(3.5, viewTop + 2.5, 0);
                    var rightPoint = new Point3d(206.6, viewTop + 2.5, 0);
                    var middlePoint = new Point3d(103.55, viewTop + 2.5, 0);
                    var originText = xText + StringTable.Get(7376) + yText + StringTable.Get(7376) + zText;
                    AddNote(StringTable.Get(7382) + originText, leftPoint, setQipin_data, 3);
                    AddNote(StringTable.Get(7382) + originText, rightPoint, setQipin_data, 5);
                    AddNote(StringTable.Get(7382) + originText, middlePoint, setQipin_data);
                    lines.Add(separatorBottom);
                    lines.Add(separatorTop);
                }
                lines.Add(new Linepoint() { starpoint = new Point3d(tableLeft, rowTop, 0), endpoint = new Point3d(tableRight, rowTop, 0) });
                lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                double rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                // The first setup gets the full header row; later setups get the Textbiaotinext
                // variant.
                if (setupnum == 0)
                    Textbiaoti(tableLeft, tableRight, rowCenter, columnScale, setQipin_data);
                else
                    Textbiaotinext(tableLeft, tableRight, rowCenter, columnScale, setQipin_data);
                rowTop -= rowHeight;
                rowBottom -= rowHeight;
                int rowsPerPage = (int)((tableTop - tableBottom) / rowHeight) - 2;
                for (int row = 0; row < groupCount; row++)
                {
                    if (row > rowsPerPage)
                    {
                        lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                        rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                        var nameX = tableLeft + ColumnWidths.ElementAt(0).Value / 2;
                        AddNote(mcssetup.Value[row].group == null ? "" : mcssetup.Value[row].group.Name, new Point3d(nameX, rowCenter, 0), setQipin_data);
                        var moreX = tableLeft + ColumnWidths.ElementAt(0).Value + ColumnWidths.ElementAt(1).Value / 2;
                        AddNote(StringTable.Get(7270), new Point3d(moreX, rowCenter, 0), setQipin_data);
                        overflowIndex = row;
                        break;
                    }
                    lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                    rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[row], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, setQipin_data, hengxiangchicun, after);
                    rowTop -= rowHeight;
                    rowBottom -= rowHeight;
                    totalTime += mcssetup.Value[row].time;
                }
                Createline(lines);
                // Paging follows the 6116 scheme: same template, the 43-row limit and the fixed
                // start y.
                if (overflowIndex > rowsPerPage)
                {
                    int pageNumber = 1;
                    bool morePages = false;
                    do
                    {
                        morePages = false;
                        workPart.DrawingSheets.SheetTemplates.Create(TemplatePath + StringTable.Get(7282));
                        NxSession.ApplicationSwitchImmediate(StringTable.Get(6082));
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        rowTop = 274.6;
                        rowBottom = 268.6;
                        rowCenter = rowBottom - 6;
                        List<Linepoint> pageLines = new List<Linepoint>();
                        for (int row = overflowIndex; row < groupCount; row++)
                        {
                            if (row > overflowIndex + 42)
                            {
                                pageLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                                rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                                var nameX = tableLeft + ColumnWidths.ElementAt(0).Value / 2;
                                AddNote(mcssetup.Value[row].group == null ? "" : mcssetup.Value[row].group.Name, new Point3d(nameX, rowCenter, 0), setQipin_data);
                                var moreX = tableLeft + ColumnWidths.ElementAt(0).Value + ColumnWidths.ElementAt(1).Value / 2;
                                AddNote(StringTable.Get(7270), new Point3d(moreX, rowCenter, 0), setQipin_data);
                                morePages = true;
                                overflowIndex = row;
                                break;
                            }
                            pageLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                            rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[row], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, setQipin_data, hengxiangchicun, after);
                            rowTop -= rowHeight;
                            rowBottom -= rowHeight;
                            totalTime += mcssetup.Value[row].time;
                        }
                        Createline(pageLines);
                        var pageName = sheetName + StringTable.Get(1922) + pageNumber.ToString();
                        var currentSheet = workPart.DrawingSheets.CurrentDrawingSheet;
                        foreach (DrawingSheet sheet in workPart.DrawingSheets)
                        {
                            if (sheet.Name == pageName && sheet != currentSheet)
                            {
                                Session.UndoMarkId deleteSheetsMark = NxSession.SetUndoMark(Session.MarkVisibility.Visible, StringTable.Get(7318));
                                TaggedObject[] objects1 = new TaggedObject[1];
                                objects1[0] = sheet;
                                int modeStatus = NxSession.UpdateManager.AddObjectsToDeleteList(objects1);
                                NxSession.UpdateManager.DoUpdate(deleteSheetsMark);
                                NxSession.DeleteUndoMark(deleteSheetsMark, StringTable.Get(7318));
                                break;
                            }
                        }
                        currentSheet.SetName(pageName);
                        // Here the path text is always shrunk when long, regardless of any flag:
                        // 100 characters give 6*70/100 = 4.2.
                        if (workPart.FullPath.Length > 70)
                            obcBottom[StringTable.Get(7246)] = (6d * (70d / workPart.FullPath.Length)).ToString();
                        AddNoteXK(workPart.FullPath, obcBottom, 6);
                        pageNumber++;
                    } while (morePages);
                }
                var totalX = tableRight - ColumnWidths.ElementAt(ColumnWidths.Count - 1).Value - ColumnWidths.ElementAt(ColumnWidths.Count - 2).Value / 2;
                rowCenter -= 6;
                AddNote(StringTable.Get(7334) + totalTime.ToString(StringTable.Get(7346)), new Point3d(totalX, rowCenter, 0), setQipin_data);
                // The saved work layer is restored after the 6160 setup is drawn.
                workPart.Layers.WorkLayer = showPart;
            }
            else if (iof.style == StringTable.Get(6032))
            {
                // Title-block fields are written at fixed positions that belong to the 6032
                // template.
                AddNote(iof.kuhumingcheng, new Point3d(35, 184.5, 0), setQipin_data);
                AddNote(iof.shulian.ToString(), new Point3d(35, 168.5, 0), setQipin_data);
                AddNote(iof.cailiao, new Point3d(81.5, 176.5, 0), setQipin_data);
                AddNote(iof.moju, new Point3d(81.5, 184.5, 0), setQipin_data);
                AddNote(iof.lingjian, new Point3d(35, 176.5, 0), setQipin_data);
                AddNote(iof.zhimoshifu, new Point3d(129.5, 176.8, 0), setQipin_data);
                if (iof.ximo == StringTable.Get(7140))
                    AddNote(StringTable.Get(7148), new Point3d(170.6, 168.5, 0), setQipin_data);
                else if (iof.ximo == StringTable.Get(7154))
                    AddNote(StringTable.Get(7148), new Point3d(185.6, 168.5, 0), setQipin_data);
                if (iof.zhengchang == StringTable.Get(7172))
                    AddNote(StringTable.Get(7148), new Point3d(126, 176.5, 0), setQipin_data);
                else if (iof.zhengchang == StringTable.Get(7180))
                    AddNote(StringTable.Get(7148), new Point3d(187, 176.5, 0), setQipin_data);
                else if (iof.zhengchang == StringTable.Get(7188))
                    AddNote(StringTable.Get(7148), new Point3d(180, 176.5, 0), setQipin_data);
                if (iof.jinjiagong == StringTable.Get(7196))
                    AddNote(StringTable.Get(7148), new Point3d(268.4, 191.8, 0), setQipin_data);
                else if (iof.jinjiagong == StringTable.Get(7204))
                    AddNote(StringTable.Get(7148), new Point3d(268.4, 185.8, 0), setQipin_data);
                if (iof.cuojiagong == StringTable.Get(7214))
                    AddNote(StringTable.Get(7148), new Point3d(268.4, 175.8, 0), setQipin_data);
                else if (iof.cuojiagong == StringTable.Get(7222))
                    AddNote(StringTable.Get(7148), new Point3d(268.4, 169.8, 0), setQipin_data);
                // Only the first true flag among huqian, suoban and mazai is marked.
                if (iof.huqian)
                    AddNote(StringTable.Get(7148), new Point3d(184.4, 192.8, 0), setQipin_data);
                else if (iof.suoban)
                    AddNote(StringTable.Get(7148), new Point3d(154.4, 192.8, 0), setQipin_data);
                else if (iof.mazai)
                    AddNote(StringTable.Get(7148), new Point3d(170.4, 192.8, 0), setQipin_data);
                AddNote(iof.diangao.ToString(), new Point3d(175, 186, 0), setQipin_data);
                // In this style the path note is gated by the 7402 flag instead of 7232.
                if (obcBottom[StringTable.Get(7402)] == StringTable.Get(6760))
                {
                    if (workPart.FullPath.Length > 70)
                        obcBottom[StringTable.Get(7246)] = (4d * (80d / workPart.FullPath.Length)).ToString();
                    AddNoteYPH(workPart.FullPath, obcBottom, 6);
                }
                GetPostNcPath();
                AddNote(xText, new Point3d(228, 192.5, 0), setQipin_data);
                AddNote(yText, new Point3d(228, 184.5, 0), setQipin_data);
                AddNote(zText, new Point3d(228, 176.5, 0), setQipin_data);
                var sizeText = Xlength.ToString(StringTable.Get(7254)) + StringTable.Get(2896) + width.ToString(StringTable.Get(7254)) + StringTable.Get(2896) + height.ToString(StringTable.Get(7254));
                AddNote(sizeText, new Point3d(82.5, 169, 0), setQipin_data);
                var dateText = DateTime.Now.ToString(StringTable.Get(7264));
                AddNote(dateText, new Point3d(130, 169, 0), setQipin_data);
                AddNote(zhiyuan, new Point3d(130.5, 184.5, 0), setQipin_data);

                int rowCount = mcssetup.Value.Count;
                int overflowIndex = 0;
                double rowTop = tableTop;
                double rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double totalTime = 0;
                lines.Add(new Linepoint() { starpoint = new Point3d(tableLeft, rowTop, 0), endpoint = new Point3d(tableRight, rowTop, 0) });
                lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                double rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                Textbiaoti(tableLeft, tableRight, rowCenter, columnScale, setQipin_data);
                rowTop -= rowHeight;
                rowBottom -= rowHeight;
                // rowsPerPage is computed as in the other styles, but the overflow marker here
                // goes only into the first column.
                int rowsPerPage = (int)((tableTop - tableBottom) / rowHeight) - 2;
                for (int row = 0; row < rowCount; row++)
                {
                    if (row > rowsPerPage)
                    {
                        lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                        rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                        var moreX = tableLeft + ColumnWidths.First().Value / 2;
                        AddNote(StringTable.Get(7270), new Point3d(moreX, rowCenter, 0), setQipin_data);
                        overflowIndex = row;
                        break;
                    }
                    lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                    rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[row], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, setQipin_data, hengxiangchicun, after);
                    rowTop -= rowHeight;
                    rowBottom -= rowHeight;
                    totalTime += mcssetup.Value[row].time;
                }
                Createline(lines);
                // Continuation sheets reuse the 6204 template and the same table box, each taking
                // rows overflowIndex to overflowIndex + rowsPerPage.
                if (overflowIndex > rowsPerPage)
                {
                    int pageNumber = 1;
                    bool morePages = false;
                    do
                    {
                        morePages = false;
                        workPart.DrawingSheets.SheetTemplates.Create(TemplatePath + StringTable.Get(6204));
                        NxSession.ApplicationSwitchImmediate(StringTable.Get(6082));
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        rowTop = tableTop;
                        rowBottom = rowTop - rowHeight;
                        rowCenter = rowBottom - 6;
                        List<Linepoint> pageLines = new List<Linepoint>();
                        for (int row = overflowIndex; row < rowCount; row++)
                        {
                            if (row > overflowIndex + rowsPerPage)
                            {
                                pageLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                                rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                                var moreX = tableLeft + ColumnWidths.First().Value / 2;
                                AddNote(StringTable.Get(7270), new Point3d(moreX, rowCenter, 0), setQipin_data);
                                morePages = true;
                                overflowIndex = row;
                                break;
                            }
                            pageLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                            rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[row], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, setQipin_data, hengxiangchicun, after);
                            rowTop -= rowHeight;
                            rowBottom -= rowHeight;
                            totalTime += mcssetup.Value[row].time;
                        }
                        Createline(pageLines);
                        var pageName = sheetName + StringTable.Get(1922) + pageNumber.ToString();
                        var currentSheet = workPart.DrawingSheets.CurrentDrawingSheet;
                        foreach (DrawingSheet sheet in workPart.DrawingSheets)
                        {
                            if (sheet.Name == pageName && sheet != currentSheet)
                            {
                                Session.UndoMarkId deleteSheetsMark = NxSession.SetUndoMark(Session.MarkVisibility.Visible, StringTable.Get(7318));
                                TaggedObject[] objects1 = new TaggedObject[1];
                                objects1[0] = sheet;
                                int modeStatus = NxSession.UpdateManager.AddObjectsToDeleteList(objects1);
                                NxSession.UpdateManager.DoUpdate(deleteSheetsMark);
                                NxSession.DeleteUndoMark(deleteSheetsMark, StringTable.Get(7318));
                                break;
                            }
                        }
                        currentSheet.SetName(pageName);
                        if (obcBottom[StringTable.Get(7402)] == StringTable.Get(6760))
                        {
                            if (workPart.FullPath.Length > 70)
                                obcBottom[StringTable.Get(7246)] = (4d * (80d / workPart.FullPath.Length)).ToString();
                            AddNoteYPH(workPart.FullPath, obcBottom, 6);
                        }
                        pageNumber++;
                    } while (morePages);
                }
                rowCenter -= 6;
                // The total time note sits at fixed x 270.5, 6 below the centre of the last row
                // written.
                AddNote(StringTable.Get(7334) + totalTime.ToString(StringTable.Get(7346)), new Point3d(270.5, rowCenter, 0), setQipin_data);
            }
        }
        catch (NXException ex)
        {
            // Only NX exceptions are reported here; other exception types leave the method without
            // the setupnum increment.
            UI.GetUI().NXMessageBox.Show(StringTable.Get(7416), NXMessageBox.DialogType.Error, ex.Message);
        }
        // setupnum is incremented after every call that reaches this line, so the next call skips
        // sheet creation and, in the 6160 style, stacks under PageYmin.
        setupnum++;
    }
}
