/*
 * Lays out an NX drawing-sheet setup sheet for one machine coordinate system (MCS) and its
 * machining groups, then draws it. It reads the MCS from the orient group, and on the first call
 * of a run it builds the sheet from the template that matches the chosen style. It takes the
 * part's extents in the MCS and works out margins and a scale so that top and front views, and in
 * some modes an isometric view, fit the layout rectangles read from the configuration. It adds MCS
 * symbols and ordinate dimensions to the box extremes, fills the title block, and draws the
 * operation table, spilling it onto continuation sheets when needed. The shared fields PageYmin
 * and Segments, together with the ref counter setupnum, carry state between calls, so later setups
 * are stacked below earlier ones.
 */
using NXOpen;
using NXOpen.Annotations;
using NXOpen.CAM;
using NXOpen.Drawings;
using System;
using System.Collections.Generic;
using System.Linq;
using StringTable = Resources2.StringTable;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Draws one setup. The key of mcssetup supplies the MCS. Each element of its value list
    /// becomes one table row, and the first element's group name becomes the sheet name. iof.style
    /// ("1", "2" or "3") selects the template, the layout keys and the title-block positions.
    /// setupnum is 0 for the first setup of a run and is incremented on exit, so calls must be made
    /// in order.
    /// </summary>
    public void SheelFist(KeyValuePair<OrientGeometry, List<MachiningGroup>> mcssetup, DialogState iof, bool dongtai, bool after, ref int setupnum)
    {
        // Only NXException is caught here. Parse errors, missing dictionary keys and index errors
        // from the configuration propagate to the caller, and in that case setupnum is not
        // incremented.
        try
        {
            // The builder exists only to read the MCS. It is destroyed at once, while the
            // coordinate system object it returned stays in use for the rest of the method.
            MillOrientGeomBuilder builder = CamSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcssetup.Key);
            CartesianCoordinateSystem mcs = builder.Mcs;
            builder.Destroy();
            //切换到图纸界面
            int oldLayer = workPart.Layers.WorkLayer;
            // Notes, dimensions and views created from here on go onto layer 173. The previous
            // layer is kept in oldLayer and restored at the end of the style 1 and style 2
            // branches.
            workPart.Layers.WorkLayer = 173;
            // Template file names are appended straight onto this value with no separator added,
            // here and in the continuation-sheet loops.
            string envDir = session.GetEnvironmentVariableValue("UGII_ENV_FILE");
            string sheetName;
            // Only the first setup switches to drafting, creates the sheet from a template and
            // names it. Later setups draw onto whatever sheet is current.
            if (setupnum == 0)
            {
                session.ApplicationSwitchImmediate("UG_APP_DIAGRAM");
                workPart.Drafting.EnterDraftingApplication();
                // A style other than "1", "2" or "3" creates no template, and the rest of the
                // method then works on the existing current sheet.
                if (iof.style == "1")
                    workPart.DrawingSheets.SheetTemplates.Create(envDir + @"MCS_prod_template_in_sheet_landscape.prt");
                else if (iof.style == "2")
                    workPart.DrawingSheets.SheetTemplates.Create(envDir + @"MCS_prod_teplate_template_in_sheet_portrait.prt");
                else if (iof.style == "3")
                    workPart.DrawingSheets.SheetTemplates.Create(envDir + @"MCS_prod_teplate_template_in_sheet_citai.prt");

                // Custom symbols in the new sheet are refreshed before the template is marked as
                // complete. The symbols are looked up by name further down.
                workPart.Views.WorkView.UpdateCustomSymbols();
                workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                // The sheet name is the first group's name with "_工序装夹" removed. An empty group
                // list, or a null group in the first slot, throws here.
                sheetName = mcssetup.Value[0].group.Name.Replace("_工序装夹", "");
                ufSession.Draw.SetBorderDisplay(false);
                // The sheet just created is captured before the loop so that the name check below
                // can skip it and delete only an older sheet that already carries the same name.
                DraftingDrawingSheet drafting = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                // Only the first clash is deleted. The break also stops the enumeration of the
                // sheet collection right after an object has been removed from it.
                foreach (DraftingDrawingSheet sheet in workPart.DraftingDrawingSheets)
                {
                    if (sheet.Name == sheetName && sheet != drafting)
                    {
                        // The delete runs through the update manager under a visible undo mark,
                        // and the mark is removed afterwards so no extra undo step is left behind.
                        Session.UndoMarkId markId = session.SetUndoMark(Session.MarkVisibility.Visible, "Update");
                        TaggedObject[] toDelete = new TaggedObject[1];
                        toDelete[0] = sheet;
                        int deleteCount = session.UpdateManager.AddObjectsToDeleteList(toDelete);
                        session.UpdateManager.DoUpdate(markId);
                        session.DeleteUndoMark(markId, "Update");
                        break;
                    }
                }
                // The sheet is renamed only after any older sheet with that name has been deleted,
                // so the name is free.
                drafting.SetName(sheetName);
            }
            // This is read again on every call, because later setups have no local sheet variable.
            // Continuation sheets are named from this value plus a page suffix.
            sheetName = workPart.DraftingDrawingSheets.CurrentDrawingSheet.Name;
            // Each section is read as a parallel list of keys and a list of values, which the try
            // block below zips into dictionaries. The returned flags are not consulted.
            GetSetValues(ConfigKey, "BiaoTi", out bool titleFlag, out List<string> titleKeys, out List<string> titleValues);
            double[] titleColor = new double[3];
            Get_set(ConfigKey, "PG", out string pageLabel);
            // When the PG entry is missing, the page label falls back to a fixed text.
            if (pageLabel == null) pageLabel = "128,355,128";
            GetSetValues(ConfigKey, "SetupLenth", out bool setupLenthFlag, out List<string> setupLenthKeys, out List<string> setupLenthValues);
            Dictionary<string, string> setupLenth = new Dictionary<string, string>();
            GetSetValues(ConfigKey, "SetupFonts", out bool setupFontsFlag, out List<string> setupFontsKeys, out List<string> setupFontsValues);
            Dictionary<string, string> setupFonts = new Dictionary<string, string>();
            GetSetValues(ConfigKey, "ClrBiaoTi", out bool clrBiaoTiFlag, out List<string> clrBiaoTiKeys, out List<string> clrBiaoTiValues);
            Dictionary<string, string> clrBiaoTi = new Dictionary<string, string>();
            GetSetValues(ConfigKey, "ClrNeiRong", out bool clrNeiRongFlag, out List<string> clrNeiRongKeys, out List<string> clrNeiRongValues);
            Dictionary<string, string> clrNeiRong = new Dictionary<string, string>();
            GetSetValues(ConfigKey, "ClrTuXing", out bool clrTuXingFlag, out List<string> clrTuXingKeys, out List<string> clrTuXingValues);
            Dictionary<string, string> clrTuXing = new Dictionary<string, string>();
            GetSetValues(ConfigKey, "ClrBaiFen", out bool clrBaiFenFlag, out List<string> clrBaiFenKeys, out List<string> clrBaiFenValues);
            Dictionary<string, string> clrBaiFen = new Dictionary<string, string>();
            GetSetValue(ConfigKey, "Show_spindle", out bool spindleFlag, out string spindleValue);
            // The spindle layout is used only when the value is exactly "on". Any other value,
            // including a missing one, selects the plain top-over-front layout.
            bool showSpindle = spindleValue == "on";
            GetSetValues(ConfigKey, "Head", out bool headFlag, out List<string> headKeys, out List<string> headValues);
            Dictionary<string, string> head = new Dictionary<string, string>();
            GetSetValues(ConfigKey, "HeadMakesenseFonts", out bool headFontsFlag, out List<string> headFontsKeys, out List<string> headFontsValues);
            Dictionary<string, string> headFonts = new Dictionary<string, string>();
            GetSetValue(ConfigKey, "ImgFonts", out bool imgFontsFlag, out string imgFontsValue);
            // This parse sits outside the protective try, so a missing or non-numeric ImgFonts
            // value throws before any drawing is done.
            double imageFontSize = double.Parse(imgFontsValue);
            // Any failure while filling the dictionaries (a duplicate key, a value list shorter
            // than its key list, or a bad number) shows the message and carries on. The partly
            // filled dictionaries can then throw later on lookup.
            try
            {
                for (int i = 0; i < clrTuXingKeys.Count; i++)
                {
                    clrTuXing.Add(clrTuXingKeys[i], clrTuXingValues[i]);
                }
                for (int i = 0; i < setupLenthKeys.Count; i++)
                {
                    setupLenth.Add(setupLenthKeys[i], setupLenthValues[i]);
                }
                for (int i = 0; i < setupFontsKeys.Count; i++)
                {
                    setupFonts.Add(setupFontsKeys[i], setupFontsValues[i]);
                }
                for (int i = 0; i < clrBiaoTiKeys.Count; i++)
                {
                    clrBiaoTi.Add(clrBiaoTiKeys[i], clrBiaoTiValues[i]);
                }
                for (int i = 0; i < clrNeiRongKeys.Count; i++)
                {
                    clrNeiRong.Add(clrNeiRongKeys[i], clrNeiRongValues[i]);
                }
                for (int i = 0; i < headKeys.Count; i++)
                {
                    head.Add(headKeys[i], headValues[i]);
                }
                for (int i = 0; i < headFontsKeys.Count; i++)
                {
                    headFonts.Add(headFontsKeys[i], headFontsValues[i]);
                }
                for (int i = 0; i < clrBaiFenKeys.Count; i++)
                {
                    clrBaiFen.Add(clrBaiFenKeys[i], clrBaiFenValues[i]);
                }
                // titleColor has three slots, so a BiaoTi section with more than three keys throws
                // inside this try. The values are parsed in key order as the three components
                // passed for colour index 0.
                for (int i = 0; i < titleKeys.Count; i++)
                {
                    titleColor[i] = double.Parse(titleValues[i]);
                }
                // Monochrome display is switched off before the colour is set and the colour table
                // reloaded, so the change shows on screen.
                workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                ufSession.Disp.SetColor(0, 0, "", titleColor);
                ufSession.Disp.LoadColorTable();
            }
            catch (Exception ex)
            {
                userInterface.NXMessageBox.Show("配置数值出错,无法读取,请在当前路径删除更改_2021.ini立刻修复", NXMessageBox.DialogType.Error, ex.ToString());
            }

            // These describe three rectangles in sheet units: the top/front view area, the
            // isometric area and the operation table. Each style fills them from its own
            // configuration below.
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
            double tableHeight = 0;
            // The three MCS axes are taken from the rows of the orientation matrix. X and Y later
            // orient the isometric view, and X and Z orient the top and front views.
            Vector3d xDirection = new Vector3d(
                mcs.Orientation.Element.Xx,
                mcs.Orientation.Element.Xy,
                mcs.Orientation.Element.Xz);
            Vector3d yDirection = new Vector3d(
                mcs.Orientation.Element.Yx,
                mcs.Orientation.Element.Yy,
                mcs.Orientation.Element.Yz);
            Vector3d zDirection = new Vector3d(
                mcs.Orientation.Element.Zx,
                mcs.Orientation.Element.Zy,
                mcs.Orientation.Element.Zz);
            AskBodyMax(out double[] bodyMin, out double[] bodyMax, mcs);  //获取零件外形极点
            double[] mcsToAbs = Tan_MAT_To_ABS(mcs); //逆Mcs转换矩阵
            double[] absToMcs = Tan_MAT_ABS_To(mcs); //正MCS转换矩阵
            // Centre of the extents box, used to build the six face-centre points below.
            double[] bodyCenter = new double[3] {
                bodyMin[0] + (bodyMax[0] - bodyMin[0]) / 2,
                bodyMin[1] + (bodyMax[1] - bodyMin[1]) / 2,
                bodyMin[2] + (bodyMax[2] - bodyMin[2]) / 2,
            };
            // Each point sits at the centre of one face of the box. The X and Y points are mapped
            // onto the top view and the Z points onto the front view to anchor the ordinate
            // dimensions.
            Point3d minYPoint = new Point3d(bodyCenter[0], bodyMin[1], bodyCenter[2]);
            Point3d maxYPoint = new Point3d(bodyCenter[0], bodyMax[1], bodyCenter[2]);
            Point3d maxXPoint = new Point3d(bodyMax[0], bodyCenter[1], bodyCenter[2]);
            Point3d minXPoint = new Point3d(bodyMin[0], bodyCenter[1], bodyCenter[2]);
            Point3d minZPoint = new Point3d(bodyCenter[0], bodyCenter[1], bodyMin[2]);
            Point3d maxZPoint = new Point3d(bodyCenter[0], bodyCenter[1], bodyMax[2]);

            // The face-centre points pass through the absToMcs matrix before they are mapped onto
            // the drawing views with MapModelToDrawing.
            minYPoint = XFpoint(minYPoint, absToMcs);
            maxYPoint = XFpoint(maxYPoint, absToMcs);
            maxXPoint = XFpoint(maxXPoint, absToMcs);
            minXPoint = XFpoint(minXPoint, absToMcs);
            minZPoint = XFpoint(minZPoint, absToMcs);
            maxZPoint = XFpoint(maxZPoint, absToMcs);
            // Part extents along the MCS axes. They drive the view scale, the margin ratios and
            // the size text in the title block.
            double sizeX = Math.Abs(bodyMax[0] - bodyMin[0]);
            double sizeY = Math.Abs(bodyMax[1] - bodyMin[1]);
            double sizeZ = Math.Abs(bodyMax[2] - bodyMin[2]);
            // Style 1 reads its twelve rectangle edges from one configuration section. Style 3
            // does the same from another section, and style 2 takes them from the ClrBaiFen
            // section already loaded.
            if (iof.style == "1")
            {
                GetSetValues(ConfigKey, StringTable.Get(6426), out bool layoutFlag, out List<string> layoutKeys, out List<string> layoutValues);
                Dictionary<string, string> layout = new Dictionary<string, string>();
                // The colour is applied again here. Errors in filling the layout dictionary are
                // reported, but the parses that follow still run and throw when a key is missing.
                try
                {
                    for (int i = 0; i < layoutKeys.Count; i++)
                    {
                        layout.Add(layoutKeys[i], layoutValues[i]);
                    }
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    ufSession.Disp.SetColor(0, 0, "", titleColor);
                    ufSession.Disp.LoadColorTable();
                }
                catch (Exception ex)
                {
                    userInterface.NXMessageBox.Show(StringTable.Get(6440), NXMessageBox.DialogType.Error, ex.ToString());
                }
                // These parses are outside the try, so a missing key throws KeyNotFoundException,
                // which the NXException handler does not catch.
                viewLeft = double.Parse(layout[StringTable.Get(6462)]);
                viewRight = double.Parse(layout[StringTable.Get(6478)]);
                viewBottom = double.Parse(layout[StringTable.Get(6494)]);
                viewTop = double.Parse(layout[StringTable.Get(6510)]);
                isoLeft = double.Parse(layout[StringTable.Get(6526)]);
                isoRight = double.Parse(layout[StringTable.Get(6542)]);
                isoBottom = double.Parse(layout[StringTable.Get(6558)]);
                isoTop = double.Parse(layout[StringTable.Get(6574)]);
                tableLeft = double.Parse(layout[StringTable.Get(6590)]);
                tableRight = double.Parse(layout[StringTable.Get(6606)]);
                tableBottom = double.Parse(layout[StringTable.Get(6622)]);
                tableTop = double.Parse(layout[StringTable.Get(6638)]);
            }
            else if (iof.style == "2")
            {
                // On the first style 2 setup every edge comes from configuration, and the table
                // rectangle comes from one of two key sets depending on after.
                if (setupnum == 0)
                {
                    viewLeft = double.Parse(clrBaiFen[StringTable.Get(6462)]);
                    viewRight = double.Parse(clrBaiFen[StringTable.Get(6478)]);
                    viewBottom = double.Parse(clrBaiFen[StringTable.Get(6494)]);
                    viewTop = double.Parse(clrBaiFen[StringTable.Get(6510)]);
                    isoLeft = double.Parse(clrBaiFen[StringTable.Get(6526)]);
                    isoRight = double.Parse(clrBaiFen[StringTable.Get(6542)]);
                    isoBottom = double.Parse(clrBaiFen[StringTable.Get(6558)]);
                    isoTop = double.Parse(clrBaiFen[StringTable.Get(6574)]);
                    if (after)
                    {
                        tableLeft = double.Parse(clrBaiFen[StringTable.Get(6590)]);
                        tableRight = double.Parse(clrBaiFen[StringTable.Get(6606)]);
                        tableBottom = double.Parse(clrBaiFen[StringTable.Get(6622)]);
                        tableTop = double.Parse(clrBaiFen[StringTable.Get(6638)]);
                    }
                    else
                    {
                        tableLeft = double.Parse(clrBaiFen[StringTable.Get(6654)]);
                        tableRight = double.Parse(clrBaiFen[StringTable.Get(6670)]);
                        tableBottom = double.Parse(clrBaiFen[StringTable.Get(6686)]);
                        tableTop = double.Parse(clrBaiFen[StringTable.Get(6702)]);
                    }
                }
                else
                {
                    // Later style 2 setups are stacked below the previous one using PageYmin. For
                    // example, PageYmin = 150 gives a view top of 145 and an isometric band from
                    // 85 to 145.
                    viewLeft = double.Parse(clrBaiFen[StringTable.Get(6462)]);
                    viewTop = PageYmin - 5;
                    isoLeft = double.Parse(clrBaiFen[StringTable.Get(6526)]);
                    isoRight = double.Parse(clrBaiFen[StringTable.Get(6542)]);
                    isoBottom = PageYmin - 65;
                    isoTop = PageYmin - 5;
                    // With after, the table spans from 15 up to 5 below PageYmin. Without it, the
                    // table sits beside the views: the view area ends where the table starts and
                    // reaches down to the same bottom of 15.
                    if (after)
                    {
                        viewRight = double.Parse(clrBaiFen[StringTable.Get(6478)]);
                        viewBottom = PageYmin - 65;
                        tableLeft = double.Parse(clrBaiFen[StringTable.Get(6590)]);
                        tableRight = double.Parse(clrBaiFen[StringTable.Get(6606)]);
                        tableBottom = 15;
                        tableTop = PageYmin - 5;
                    }
                    else
                    {
                        tableLeft = double.Parse(clrBaiFen[StringTable.Get(6654)]);
                        viewRight = tableLeft;
                        tableRight = double.Parse(clrBaiFen[StringTable.Get(6670)]);
                        tableBottom = 15;
                        tableTop = PageYmin - 5;
                        viewBottom = tableBottom;
                    }
                }
            }
            else if (iof.style == "3")
            {
                GetSetValues(ConfigKey, StringTable.Get(6718), out bool layoutFlag, out List<string> layoutKeys, out List<string> layoutValues);
                Dictionary<string, string> layout = new Dictionary<string, string>();
                try
                {
                    for (int i = 0; i < layoutKeys.Count; i++)
                    {
                        layout.Add(layoutKeys[i], layoutValues[i]);
                    }
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    ufSession.Disp.SetColor(0, 0, "", titleColor);
                    ufSession.Disp.LoadColorTable();
                }
                catch (Exception ex)
                {
                    userInterface.NXMessageBox.Show(StringTable.Get(6732), NXMessageBox.DialogType.Error, ex.ToString());
                }
                viewLeft = double.Parse(layout[StringTable.Get(6462)]);
                viewRight = double.Parse(layout[StringTable.Get(6478)]);
                viewBottom = double.Parse(layout[StringTable.Get(6494)]);
                viewTop = double.Parse(layout[StringTable.Get(6510)]);
                isoLeft = double.Parse(layout[StringTable.Get(6526)]);
                isoRight = double.Parse(layout[StringTable.Get(6542)]);
                isoBottom = double.Parse(layout[StringTable.Get(6558)]);
                isoTop = double.Parse(layout[StringTable.Get(6574)]);
                tableLeft = double.Parse(layout[StringTable.Get(6590)]);
                tableRight = double.Parse(layout[StringTable.Get(6606)]);
                tableBottom = double.Parse(layout[StringTable.Get(6622)]);
                tableTop = double.Parse(layout[StringTable.Get(6638)]);
            }
            // This counts the characters of the wider formatted extent on each axis, min versus
            // max, using the format string from the table. The counts reserve room for dimension
            // text at 3.5 units per character.
            int digitsZ = bodyMax[2].ToString(StringTable.Get(3148)).Length > bodyMin[2].ToString(StringTable.Get(3148)).Length ? bodyMax[2].ToString(StringTable.Get(3148)).Length : bodyMin[2].ToString(StringTable.Get(3148)).Length;
            int digitsY = bodyMax[1].ToString(StringTable.Get(3148)).Length > bodyMin[1].ToString(StringTable.Get(3148)).Length ? bodyMax[1].ToString(StringTable.Get(3148)).Length : bodyMin[1].ToString(StringTable.Get(3148)).Length;
            int digitsX = bodyMax[0].ToString(StringTable.Get(3148)).Length > bodyMin[0].ToString(StringTable.Get(3148)).Length ? bodyMax[0].ToString(StringTable.Get(3148)).Length : bodyMin[0].ToString(StringTable.Get(3148)).Length;
            // Y and Z labels both stand to the left of the views, so the wider of the two sets the
            // left margin.
            int digitsYZ = digitsY > digitsZ ? digitsY : digitsZ;
            int digitsXCount = digitsX;
            double dimGap = 4;
            double textMargin = 3;
            // When the MCS origin lies on the +X face (bodyMax X is about zero), the isometric
            // area is narrowed by 10. It is narrowed by another 10 when the origin is also on the
            // +Y face.
            double isoPadX = Math.Abs(bodyMax[0]) < 0.001 ? 10 : 0;
            double isoPadXY = ((Math.Abs(bodyMax[0]) < 0.001) && (Math.Abs(bodyMax[1]) < 0.001)) ? 10 : 0;
            double upperSpace, lowerSpace, bottomSpace, leftSpace, rightSpace;
            // With the spindle layout, the front view is placed above the top view. Otherwise the
            // top view is above the front view. The margins are worked out differently for each
            // case.
            if (showSpindle)
            {
                // Room under the views is the X label width scaled by 0.8, plus the gap, plus 1.
                // It grows by bodyMin Y when the whole part lies on the +Y side of the origin.
                bottomSpace = digitsXCount * 3.5 * 0.8 + dimGap + 1;
                if (bodyMin[1] > 0)
                    bottomSpace += bodyMin[1];
                // Example: digitsYZ = 7 gives 7 × 3.5 × 0.8 + 4 + 3 = 26.6.
                leftSpace = digitsYZ * 3.5 * 0.8 + dimGap + textMargin;
                // When the origin is on the +X face, the right margin is a fixed 16, leaving room
                // for the dimension beyond the part.
                if (Math.Abs(bodyMax[0]) < 0.001)
                {
                    rightSpace = 16;
                }
                else
                {
                    rightSpace = 0;
                    // With after, rightSpace stays 0 unless the origin is on the +X face.
                    if (!after)
                    {
                        // s = (16 − r·u)/(1 − r) solves r·(u − s) + s = 16. Here r is the share of
                        // the part on the +X side of the origin and u is the usable width, so at
                        // least 16 units end up right of the origin. Example: u = 100, r = 0.1
                        // gives s ≈ 6.67, and 0.1 × 93.33 + 6.67 = 16.
                        double usable = viewRight - viewLeft - leftSpace;
                        double limit = 16 / usable;
                        double ratio = bodyMax[0] / sizeX;
                        // When the natural distance r·u already reaches 16, a small fixed margin
                        // of 3 is used instead.
                        if (ratio < limit)
                            rightSpace = (16 - ratio * usable) / (1 - ratio);
                        else
                        {
                            rightSpace = 3;
                        }
                    }
                }
                // The upper margin uses the same 16-unit rule as rightSpace, applied to the Z
                // extent on the +Z side of the origin.
                if (Math.Abs(bodyMax[2]) < 0.00001)
                {
                    upperSpace = 16;
                }
                else
                {
                    double usable = viewRight - viewLeft - leftSpace - rightSpace;
                    double limit = 16 / usable;
                    double ratio = bodyMax[2] / sizeX;
                    if (ratio < limit)
                        upperSpace = (16 - ratio * usable) / (1 - ratio);
                    else
                    {
                        upperSpace = 3.5;
                    }
                }
                // The space between the two stacked views uses the same ratio rule with a target
                // of 11. The usable length depends on which direction is likely to limit the
                // scale.
                if (Math.Abs(bodyMax[1]) < 0.0001)
                    lowerSpace = 16;
                else
                {
                    double usable;
                    double ratio;
                    // When sizeX exceeds sizeY + sizeZ the layout is taken to be width-bound, so
                    // the ratio is measured across the width. Otherwise it is measured over the
                    // stacked height of both views, less 6 for the two gaps.
                    if (sizeX > sizeZ + sizeY)
                    {
                        usable = viewRight - viewLeft - leftSpace - rightSpace;
                        ratio = bodyMax[1] / sizeX;
                    }
                    else
                    {
                        usable = viewTop - viewBottom - bottomSpace - upperSpace - 6;
                        ratio = bodyMax[1] / (sizeY + sizeZ);
                    }
                    double limit = 11 / usable;
                    if (ratio < limit)
                        lowerSpace = (11 - ratio * usable) / (1 - ratio);
                    else
                    {
                        lowerSpace = 0;
                    }
                    // The gap then grows by the distance the origin lies outside the part: by
                    // bodyMin Z when the part is wholly above the origin, and by −bodyMax Y when
                    // the part is wholly below it in Y.
                    if (bodyMin[2] > 0)
                        lowerSpace += bodyMin[2];
                    if (bodyMax[1] < 0)
                        lowerSpace -= bodyMax[1];
                }
            }
            else
            {
                // The plain layout has a base bottom margin of 3, plus bodyMin Z when the part
                // lies wholly above the origin. The left margin uses the full 3.5 per character,
                // with no 0.8 factor.
                bottomSpace = 3;
                if (bodyMin[2] > 0)
                    bottomSpace += bodyMin[2];
                leftSpace = digitsYZ * 3.5 + dimGap + textMargin;
                if (Math.Abs(bodyMax[0]) < 0.001)
                {
                    rightSpace = 16;
                }
                else
                {
                    rightSpace = 0;
                    if (!after)
                    {
                        double usable = viewRight - viewLeft - leftSpace;
                        double limit = 16 / usable;
                        double ratio = bodyMax[0] / sizeX;
                        if (ratio < limit)
                            rightSpace = (16 - ratio * usable) / (1 - ratio);
                        else
                        {
                            rightSpace = 3;
                        }
                    }
                }
                // In the plain layout the gap between the views follows the Z position of the
                // origin, and it is then widened by the X label height (digitsXCount × 3.5).
                if (Math.Abs(bodyMax[2]) < 0.0001)
                    lowerSpace = 16;
                else
                {
                    double usable;
                    double ratio;
                    if (sizeX > sizeZ + sizeY)
                    {
                        usable = viewRight - viewLeft - leftSpace - rightSpace;
                        ratio = bodyMax[2] / sizeX;
                    }
                    else
                    {
                        usable = viewTop - viewBottom - bottomSpace - 6;
                        ratio = bodyMax[2] / (sizeY + sizeZ);
                    }
                    double limit = 16 / usable;
                    if (ratio < limit)
                        lowerSpace = (16 - ratio * usable) / (1 - ratio);
                    else
                    {
                        lowerSpace = 3;
                    }
                    if (bodyMax[2] < 0)
                        lowerSpace -= bodyMax[2];
                    if (bodyMin[1] > 0)
                        lowerSpace += bodyMin[1];
                }
                // The X ordinate labels sit below the top view, which is inside this gap in the
                // plain layout, so their text height is added here.
                lowerSpace += digitsXCount * 3.5;
                // The top margin in the plain layout uses the Y extent on the +Y side of the
                // origin. When the layout is height-bound, its usable length already excludes the
                // finished gap.
                if (Math.Abs(bodyMax[1]) < 0.0001)
                    upperSpace = 16;
                else
                {
                    double usable;
                    double ratio;
                    if (sizeX > sizeY + sizeZ)
                    {
                        usable = viewRight - viewLeft - leftSpace - rightSpace;
                        ratio = bodyMax[1] / sizeX;
                    }
                    else
                    {
                        usable = viewTop - viewBottom - bottomSpace - lowerSpace - 6;
                        ratio = bodyMax[1] / (sizeY + sizeZ);
                    }
                    double limit = 16 / usable;
                    if (ratio < limit)
                    {
                        upperSpace = (16 - ratio * usable) / (1 - ratio);
                    }
                    else
                    {
                        upperSpace = 3;
                    }
                }
            }
            // Segments is a shared field listing the table columns in display order, each with a
            // relative width. With after or style 3 it comes from the Sort, Sort2 and SortWeizhi
            // sections, and otherwise from SortType and two other sections.
            if (after || iof.style == "3")
            {
                Segments.Clear();
                GetSetValues(ConfigKey, "Sort", out bool sortFlag, out List<string> sortKeys, out List<string> sortValues);
                Dictionary<string, bool> selected = new Dictionary<string, bool>();
                // A column counts as enabled when its value is exactly "有". An order key that is
                // missing from this section throws on the lookup below.
                for (int i = 0; i < sortKeys.Count; i++)
                {
                    selected.Add(sortKeys[i], sortValues[i] == "有");
                }

                GetSetValues(ConfigKey, "Sort2", out bool orderFlag, out List<string> orderKeys, out List<string> orderValues);
                GetSetValues(ConfigKey, "SortWeizhi", out bool widthFlag, out List<string> widthKeys, out List<string> widthValues);

                Dictionary<string, int> order = new Dictionary<string, int>();
                for (int i = 0; i < orderKeys.Count; i++)
                {
                    order.Add(orderKeys[i], int.Parse(orderValues[i]));
                }
                Dictionary<string, double> widths = new Dictionary<string, double>();
                for (int i = 0; i < widthKeys.Count; i++)
                {
                    widths.Add(widthKeys[i], double.Parse(widthValues[i]));
                }
                // Sort reorders the order dictionary by rank. Only the enabled columns are then
                // copied into Segments in that order.
                Sort(ref order);
                foreach (KeyValuePair<string, int> item in order)
                {
                    if (selected[item.Key])
                    {
                        Segments.Add(item.Key, widths[item.Key]);
                    }
                }
            }
            else
            {
                Segments.Clear();
                GetSetValues(ConfigKey, "SortType", out bool sortFlag, out List<string> sortKeys, out List<string> sortValues);
                Dictionary<string, bool> selected = new Dictionary<string, bool>();
                for (int i = 0; i < sortKeys.Count; i++)
                {
                    selected.Add(sortKeys[i], sortValues[i] == "有");
                }

                GetSetValues(ConfigKey, StringTable.Get(6802), out bool orderFlag, out List<string> orderKeys, out List<string> orderValues);
                GetSetValues(ConfigKey, StringTable.Get(6818), out bool widthFlag, out List<string> widthKeys, out List<string> widthValues);

                Dictionary<string, int> order = new Dictionary<string, int>();
                for (int i = 0; i < orderKeys.Count; i++)
                {
                    order.Add(orderKeys[i], int.Parse(orderValues[i]));
                }
                Dictionary<string, double> widths = new Dictionary<string, double>();
                for (int i = 0; i < widthKeys.Count; i++)
                {
                    widths.Add(widthKeys[i], double.Parse(widthValues[i]));
                }
                Sort(ref order);
                foreach (KeyValuePair<string, int> item in order)
                {
                    if (selected[item.Key])
                    {
                        Segments.Add(item.Key, widths[item.Key]);
                    }
                }
                // Aggregate returns the last group, and throws on an empty list. The date column
                // is sized to its name: a 10-character name gives 10 × 3.5 + 2 = 37, and a null
                // group gives 4.
                CAMObject lastGroup = mcssetup.Value.Aggregate((previous, next) => next).group;
                if (Segments.ContainsKey("工序日期"))
                    Segments["工序日期"] = lastGroup == null ? 4 : lastGroup.Name.Length * 3.5 + 2;
            }
            int groupCount = mcssetup.Value.Count;
            double tableWidth = tableRight - tableLeft;
            double totalColumnWidth = 0;
            foreach (double item in Segments.Values.ToArray())
            {
                totalColumnWidth += item;
            }
            // The configured column widths are relative. Example: a table 200 wide with widths
            // summing to 160 gives a scale of 1.25 and a row height of 7.5.
            double columnScale = tableWidth / totalColumnWidth;
            double rowHeight = 6 * columnScale;
            double viewSpacing = 3;
            // One row per group plus two more, capped at 21 rows, stacked above tableBottom.
            // Example: 5 groups at a row height of 7.5 with tableBottom 15 gives 7 × 7.5 + 15 =
            // 67.5.
            tableHeight = rowHeight * (groupCount > 21 ? 21 : (groupCount + 2)) + tableBottom;
            double availableHeight;
            // With dongtai, or for later after setups, the views get everything below viewTop
            // except the table's height. Style 3 with dongtai counts the table as only 15 high.
            // Otherwise the configured view rectangle bounds the views.
            if (dongtai)
            {
                if (iof.style == "3")
                    tableHeight = 15;
                availableHeight = viewTop - tableHeight - upperSpace - lowerSpace - bottomSpace - viewSpacing * 2;
            }
            else
            {
                if (setupnum > 0 && after)
                {
                    availableHeight = viewTop - tableHeight - upperSpace - lowerSpace - bottomSpace - viewSpacing * 2;
                }
                else
                {
                    availableHeight = viewTop - viewBottom - upperSpace - lowerSpace - bottomSpace - viewSpacing * 2;
                }
            }
            // The views use the smaller of the two scales, because both views must fit. Height is
            // checked against sizeY + sizeZ since the top and front views are stacked. Example:
            // width gives 150/300 = 0.5 and height gives 120/200 = 0.6, so the scale is 0.5.
            double availableWidth = viewRight - viewLeft - leftSpace - rightSpace;
            double scaleByWidth = availableWidth / sizeX;
            double scaleByHeight = availableHeight / (sizeY + sizeZ);
            double viewScale = scaleByWidth < scaleByHeight ? scaleByWidth : scaleByHeight;
            double scaledX = viewScale * sizeX;
            double scaledZ = viewScale * sizeZ;
            double scaledY = viewScale * sizeY;
            // For the first setup or after mode, the view bottom is pulled up to just below the
            // drawn content, so the table or the next setup can start there.
            if (setupnum == 0 || after)
            {
                viewBottom = viewTop - upperSpace - scaledZ - lowerSpace - viewSpacing * 2 - scaledY - bottomSpace;
            }
            // tableBottom is taken back out, leaving only the height of the row stack for placing
            // the table.
            tableHeight -= tableBottom;
            // With after, the table hangs directly under the views and PageYmin records its
            // bottom, where the next setup begins.
            if (after)
            {
                PageYmin = viewBottom - tableHeight;
                tableTop = viewBottom;
            }
            else
            {
                if (iof.style != "3")
                {
                    // Otherwise the table ends at whichever is lower, the view bottom or the
                    // configured table top less the stack height. Example: viewBottom 120,
                    // tableTop 180, height 52.5 puts the table from 120 to 172.5 and sets PageYmin
                    // to 120.
                    PageYmin = viewBottom < tableTop - tableHeight ? viewBottom : tableTop - tableHeight;
                    tableBottom = PageYmin;
                    tableTop = tableBottom + tableHeight;
                }
            }
            View isoView = null;
            // The isometric view is made only in after mode for styles 1 and 2, and its area
            // starts at the view bottom just computed.
            if (after && iof.style != "3")
            {
                isoBottom = viewBottom;
                // The width fit uses the XY diagonal, and the height fit adds sizeZ on top of it.
                // Example: sizeX 300, sizeY 400 gives a diagonal of 500. A width of 100 gives 0.2,
                // and a height of 150 over 600 gives 0.25, so the scale is 0.2.
                double diagonal = Math.Sqrt(Math.Pow(sizeY, 2) + Math.Pow(sizeX, 2));
                double isoHeight = isoTop - isoBottom;
                double isoWidth = isoRight - isoPadX - isoPadXY - isoLeft;
                double isoScaleByWidth = isoWidth / diagonal;
                double isoScaleByHeight = isoHeight / (diagonal + sizeZ);
                double isoScale = isoScaleByWidth < isoScaleByHeight ? isoScaleByWidth : isoScaleByHeight;
                Point3d isoPlace = new Point3d(isoLeft + isoPadX + isoWidth / 2, isoBottom + (isoTop - isoBottom) / 2, 0);
                Point3d zeroPoint = new Point3d(0, 0, 0);
                // The matrix is built with a zero origin, so transforming the two direction
                // vectors below only rotates them into the MCS orientation.
                double[] isoMatrix = Tan_MAT_ABS_To(zeroPoint, xDirection, yDirection);
                // The components are 1/√2 and −1/√6, 1/√6, 2/√6. Both vectors have unit length and
                // are perpendicular to each other. The third direction passed to AddviewIso is
                // their cross product.
                double[] isoX = new double[3] { 0.707106781186548, 0.707106781186548, 0 };
                double[] isoUp = new double[3] { -0.408248290463863, 0.408248290463863, 0.816496580927726 };
                isoX = XFpoint(isoX, isoMatrix);
                isoUp = XFpoint(isoUp, isoMatrix);
                Vector3d isoXVector = new Vector3d(isoX[0], isoX[1], isoX[2]);
                Vector3d isoUpVector = new Vector3d(isoUp[0], isoUp[1], isoUp[2]);
                Vector3d isoYVector = GetVec_CrossProduct(isoXVector, isoUpVector);
                AddviewIso(mcs.Origin, isoXVector, isoYVector, isoScale, isoPlace, head[StringTable.Get(6834)] == "浅底图", out isoView);
                // The border is widened 20 beyond the right edge of the area, and the same is done
                // for the top and front views below.
                double[] isoBorder = new double[4] { isoLeft, isoBottom, isoRight + 20, isoTop };
                SetBord(isoView, isoBorder);
            }
            // requiredTop stays 0 for the first setup. Later style 2 setups read it to place the
            // separator band above the views.
            double requiredTop = 0;
            double viewBaseline;
            // viewBaseline is the level between the two stacked views. It is found by going down
            // from the top through the margin, the upper view and one gap. Example: viewTop 260,
            // upperSpace 10, scaledZ 40 gives 207, and the front view's centre lands at 230, whose
            // top edge is 250.
            if (setupnum == 0)
            {
                if (showSpindle)
                    viewBaseline = viewTop - upperSpace - scaledZ - viewSpacing;
                else
                    viewBaseline = viewTop - upperSpace - scaledY - viewSpacing;
            }
            else
            {
                if (after)
                {
                    requiredTop = viewTop;
                    if (showSpindle)
                        viewBaseline = viewTop - upperSpace - scaledZ - viewSpacing;
                    else
                        viewBaseline = viewTop - upperSpace - scaledY - lowerSpace - viewSpacing;
                }
                else
                {
                    // requiredTop is the height the two views need measured up from the view
                    // bottom. If that passes the table top, the baseline is measured upward from
                    // the bottom. If not, the views are aligned with the table top.
                    requiredTop = viewBottom + upperSpace + scaledZ + lowerSpace + viewSpacing * 2 + scaledY + bottomSpace;
                    if (requiredTop > tableTop)
                    {
                        if (showSpindle)
                            viewBaseline = viewBottom + bottomSpace + scaledY + lowerSpace + viewSpacing;
                        else
                            viewBaseline = viewBottom + bottomSpace + scaledZ + lowerSpace + viewSpacing;
                    }
                    else
                    {
                        viewTop = tableTop;
                        if (showSpindle)
                            viewBaseline = viewTop - upperSpace - scaledZ - viewSpacing;
                        else
                            viewBaseline = viewTop - upperSpace - scaledY - lowerSpace - viewSpacing;
                    }
                }
            }
            // Both views share this centre and the scale, so their left edges line up. That is why
            // the front-view Z labels can use the top view's min-X position.
            double viewCenterX = viewLeft + leftSpace + scaledX / 2;
            Point3d topPlace, frontPlace;
            // With the spindle layout the top view is centred below the baseline and the front
            // view above it. The plain layout swaps them.
            if (showSpindle)
            {
                topPlace = new Point3d(viewCenterX, viewBaseline - viewSpacing - lowerSpace - scaledY / 2, 0);
                frontPlace = new Point3d(viewCenterX, viewBaseline + viewSpacing + scaledZ / 2, 0);
            }
            else
            {
                topPlace = new Point3d(viewCenterX, viewBaseline + viewSpacing + scaledY / 2, 0);
                frontPlace = new Point3d(viewCenterX, viewBaseline - lowerSpace - viewSpacing - scaledZ / 2, 0);
            }
            // The three flags are true when the matching Head entries equal "浅底图". The top and
            // front views come back through out parameters for the border, symbol and dimension
            // steps.
            AddviewTopFront(mcs.Origin, xDirection, zDirection, viewScale, topPlace, frontPlace, showSpindle, head[StringTable.Get(6366)] == "浅底图", head[StringTable.Get(6852)] == "浅底图", out View topView, out View frontView);
            double[] topBorder = new double[4] { viewLeft, viewBottom, viewRight + 20, viewTop };
            double[] frontBorder = new double[4] { viewLeft, viewBottom, viewRight + 20, viewTop };
            SetBord(topView, topBorder);
            SetBord(frontView, frontBorder);
            //标注mcs坐标系
            double[] mcsOrigin = new double[3];
            Point3d emptyPoint = new Point3d();
            double[] originOnTop = new double[2];
            double[] originOnFront = new double[2];
            double[] originOnIso = new double[2];
            double[] minYOnTop = Point3dToXYArray(emptyPoint);
            double[] maxYOnTop = Point3dToXYArray(emptyPoint);
            double[] maxXOnTop = Point3dToXYArray(emptyPoint);
            double[] minXOnTop = Point3dToXYArray(emptyPoint);
            double[] minZOnFront = Point3dToXYArray(emptyPoint);
            double[] maxZOnFront = Point3dToXYArray(emptyPoint);
            // The MCS origin and the six face points are mapped into sheet coordinates. The X and
            // Y points and the origin are mapped on the top view, and the Z points and a second
            // copy of the origin on the front view.
            mcsOrigin[0] = mcs.Origin.X;
            mcsOrigin[1] = mcs.Origin.Y;
            mcsOrigin[2] = mcs.Origin.Z;
            double[] minYArray = Point3dToArray(minYPoint);
            double[] maxYArray = Point3dToArray(maxYPoint);
            double[] maxXArray = Point3dToArray(maxXPoint);
            double[] minXArray = Point3dToArray(minXPoint);
            double[] minZArray = Point3dToArray(minZPoint);
            double[] maxZArray = Point3dToArray(maxZPoint);
            ufSession.View.MapModelToDrawing(topView.Tag, mcsOrigin, originOnTop);
            ufSession.View.MapModelToDrawing(frontView.Tag, mcsOrigin, originOnFront);
            ufSession.View.MapModelToDrawing(topView.Tag, minYArray, minYOnTop);
            ufSession.View.MapModelToDrawing(topView.Tag, maxYArray, maxYOnTop);
            ufSession.View.MapModelToDrawing(topView.Tag, maxXArray, maxXOnTop);
            ufSession.View.MapModelToDrawing(topView.Tag, minXArray, minXOnTop);
            ufSession.View.MapModelToDrawing(frontView.Tag, minZArray, minZOnFront);
            ufSession.View.MapModelToDrawing(frontView.Tag, maxZArray, maxZOnFront);
            // Symbols are found by name, and the last match wins. A name that isn't found leaves
            // its variable null, and the null is still passed to PutSymbol.
            CustomSymbol xSymbol = null, ySymbol = null;
            CustomSymbol zSymbol = null;
            foreach (CustomSymbol symbol in workPart.Annotations.CustomSymbols)
            {
                if (symbol.SymbolName == "z坐标X")
                    xSymbol = symbol;
                else if (symbol.SymbolName == "z坐标Y")
                    ySymbol = symbol;
                if (symbol.SymbolName == "z坐标Z")
                    zSymbol = symbol;
            }
            // The "z坐标X" symbol marks the origin on the top view, "z坐标Y" on the front view, and
            // "z坐标Z" on the isometric view when one exists.
            PutSymbol(ArrayToPlanarPoint3d(originOnTop), xSymbol);
            PutSymbol(ArrayToPlanarPoint3d(originOnFront), ySymbol);
            if (isoView != null && iof.style != "3")
            {
                ufSession.View.MapModelToDrawing(isoView.Tag, mcsOrigin, originOnIso);
                PutSymbol(ArrayToPlanarPoint3d(originOnIso), zSymbol);
            }
            // Every symbol other than the three MCS markers is unblanked, redisplayed and passed
            // to Smart.
            foreach (CustomSymbol symbol in workPart.Annotations.CustomSymbols)
            {
                if (symbol != xSymbol && symbol != ySymbol && symbol != zSymbol)
                {
                    symbol.Unblank();
                    symbol.RedisplayObject();
                    Smart(symbol);
                }
            }
            // These three texts describe where the origin sits on each axis, and they are written
            // into the title block of styles 2 and 3. The Moved flags tell CreateOrdinateDimension
            // that a label was pushed off its natural position.
            string xText = "";
            string yText = "";
            string zText = "";
            bool maxXMoved = false;
            bool minXMoved = false;
            bool maxYMoved = false;
            bool minYMoved = false;
            bool maxZMoved = false;
            bool minZMoved = false;
            double[] minYLocation = new double[3];
            double[] maxYLocation = new double[3];
            double[] minXLocation = new double[3];
            double[] maxXLocation = new double[3];
            double[] minZLocation = new double[3];
            double[] maxZLocation = new double[3];
            // Y labels are placed dimGap to the left of the top view's min-X point. When the
            // origin is on the min-Y face, only the max-Y dimension is drawn, pushed up so it is
            // at least dimGap above the origin.
            if (Math.Abs(bodyMin[1]) < 0.0001)
            {
                yText = StringTable.Get(6892);
                maxYLocation[0] = minXOnTop[0] - dimGap;
                maxYLocation[1] = maxYOnTop[1];
                maxYLocation[2] = 0;
                double distance = maxYLocation[1] - originOnTop[1];
                if (distance < dimGap)
                {
                    maxYLocation[1] += dimGap - distance;
                    maxYMoved = true;
                }
                CreateOrdinateDimension(topView, maxYMoved, true, false, mcs.Origin, maxYPoint, maxYLocation, true, headFonts);
            }
            else if (Math.Abs(bodyMax[1]) < 0.0001)
            {
                yText = StringTable.Get(6904);
                minYLocation[0] = minXOnTop[0] - dimGap;
                minYLocation[1] = minYOnTop[1];
                minYLocation[2] = 0;
                double distance = originOnTop[1] - minYLocation[1];
                if (distance < dimGap)
                {
                    minYLocation[1] -= dimGap - distance;
                    maxYMoved = true;
                }
                CreateOrdinateDimension(topView, maxYMoved, true, false, mcs.Origin, minYPoint, minYLocation, true, headFonts);
            }
            else
            {
                maxYLocation[0] = minXOnTop[0] - dimGap;
                maxYLocation[1] = maxYOnTop[1];
                maxYLocation[2] = 0;
                minYLocation[0] = minXOnTop[0] - dimGap;
                minYLocation[1] = minYOnTop[1];
                minYLocation[2] = 0;

                // The max, origin and min positions are sorted by height, with markers 1, 9 and 0.
                // If the origin marker ends up in the middle slot, the origin lies between the two
                // faces.
                List<IntAndDouble> positions = new List<IntAndDouble>();
                IntAndDouble p1 = new IntAndDouble();
                p1.item = 1;
                p1.num = maxYOnTop[1];
                IntAndDouble p2 = new IntAndDouble();
                p2.item = 9;
                p2.num = originOnTop[1];
                IntAndDouble p3 = new IntAndDouble();
                p3.item = 0;
                p3.num = minYOnTop[1];
                positions.Add(p1);
                positions.Add(p2);
                positions.Add(p3);
                positions.Sort(delegate (IntAndDouble x, IntAndDouble y)
                {
                    if (x.num > y.num) return 1;
                    return -1;
                });
                int num = 0;
                for (int i = 0; i < 3; ++i)
                {
                    if (positions[i].item == 9)
                    {
                        num = i;
                    }
                }
                // When the origin is between the faces, the text records whether it is centred
                // (the two distances agree within 0.001). Each label is then held at least 4 away
                // from the origin. Example: max 2 above the origin puts its label at origin + 4.
                if (num == 1)
                {
                    double upper = maxYOnTop[1] - originOnTop[1];
                    double lower = originOnTop[1] - minYOnTop[1];
                    if (Math.Abs(upper - lower) < 0.001)
                    {
                        yText = StringTable.Get(6916);
                    }
                    else
                        yText = StringTable.Get(6926);
                    if (upper < 4)
                    {
                        maxYMoved = true;
                        maxYLocation[1] = originOnTop[1] + 4;
                    }
                    if (lower < 4)
                    {
                        minYMoved = true;
                        minYLocation[1] = originOnTop[1] - 4;
                    }
                }
                else
                {
                    // The origin lies below the part. The text adds the difference between bodyMin
                    // Y and element 1 of mcsToAbs to three decimals. The min label is raised to 4
                    // above the origin, and the max label is then kept 4 above the min label.
                    // Example: origin 100, min 102, max 150 puts the min label at 104, and the max
                    // label stays.
                    if (maxYOnTop[1] - originOnTop[1] > 0)
                    {
                        double lower = minYOnTop[1] - originOnTop[1];
                        double difference = bodyMin[1] - mcsToAbs[1];
                        yText = StringTable.Get(6942) + difference.ToString("f3");
                        double shift = 4 - lower;
                        if (lower < 4)
                        {
                            minYMoved = true;
                            minYLocation[1] = minYOnTop[1] + shift;
                        }
                        double upper = maxYOnTop[1] - minYLocation[1];
                        if (upper < 4)
                        {
                            maxYMoved = true;
                            maxYLocation[1] = maxYOnTop[1] + (4 - upper);
                        }
                    }
                    else
                    {
                        // Mirror case with the origin above the part. The max label is lowered to
                        // 4 below the origin, and the min label is kept 4 below the max label.
                        double upper = originOnTop[1] - maxYOnTop[1];
                        double difference = mcsToAbs[1] - bodyMax[1];
                        yText = StringTable.Get(6966) + difference.ToString("f3");
                        double shift = 4 - upper;
                        if (upper < 4)
                        {
                            maxYMoved = true;
                            maxYLocation[1] = maxYOnTop[1] - shift;
                        }
                        double lower = maxYLocation[1] - minYOnTop[1];
                        if (lower < 4)
                        {
                            minYMoved = true;
                            minYLocation[1] = minYOnTop[1] - (4 - lower);
                        }
                    }
                }
                CreateOrdinateDimension(topView, maxYMoved, true, false, mcs.Origin, maxYPoint, maxYLocation, false, headFonts);
                CreateOrdinateDimension(topView, minYMoved, true, false, mcs.Origin, minYPoint, minYLocation, true, headFonts);
            }
            // X labels are placed dimGap below the top view's min-Y point. When the origin is on
            // the min-X face, only the max-X dimension is drawn, at least dimGap to the right of
            // the origin.
            if (Math.Abs(bodyMin[0]) < 0.00001)
            {
                xText = StringTable.Get(6978);
                maxXLocation[0] = maxXOnTop[0];
                maxXLocation[1] = minYOnTop[1] - dimGap;
                maxXLocation[2] = 0;
                double distance = maxXLocation[0] - originOnTop[0];
                if (distance < dimGap)
                {
                    maxXLocation[0] += dimGap - distance;
                    maxXMoved = true;
                }
                CreateOrdinateDimension(topView, maxXMoved, false, true, mcs.Origin, maxXPoint, maxXLocation, true, headFonts);
            }
            else if (Math.Abs(bodyMax[0]) < 0.00001)
            {
                xText = StringTable.Get(6990);
                minXLocation[0] = minXOnTop[0];
                minXLocation[1] = minYOnTop[1] - dimGap;
                minXLocation[2] = 0;
                double distance = originOnTop[0] - minXLocation[0];
                if (distance < dimGap)
                {
                    minXLocation[0] -= dimGap - distance;
                    maxXMoved = true;
                }
                CreateOrdinateDimension(topView, maxXMoved, false, true, mcs.Origin, minXPoint, minXLocation, true, headFonts);
            }
            else
            {
                maxXLocation[0] = maxXOnTop[0];
                maxXLocation[1] = minYOnTop[1] - dimGap;
                maxXLocation[2] = 0;
                minXLocation[0] = minXOnTop[0];
                minXLocation[1] = minYOnTop[1] - dimGap;
                minXLocation[2] = 0;
                // The same three-point sort as for Y, here by horizontal position, to find whether
                // the origin lies between the min-X and max-X faces.
                List<IntAndDouble> positions = new List<IntAndDouble>();
                IntAndDouble p1 = new IntAndDouble();
                p1.item = 1;
                p1.num = maxXOnTop[0];
                IntAndDouble p2 = new IntAndDouble();
                p2.item = 9;
                p2.num = originOnTop[0];
                IntAndDouble p3 = new IntAndDouble();
                p3.item = 0;
                p3.num = minXOnTop[0];
                positions.Add(p1);
                positions.Add(p2);
                positions.Add(p3);
                positions.Sort(delegate (IntAndDouble x, IntAndDouble y)
                {
                    if (x.num > y.num) return 1;
                    return -1;
                });
                int num = 0;
                for (int i = 0; i < 3; ++i)
                {
                    if (positions[i].item == 9)
                    {
                        num = i;
                    }
                }
                if (num == 1)
                {
                    double right = maxXOnTop[0] - originOnTop[0];
                    double left = originOnTop[0] - minXOnTop[0];
                    if (Math.Abs(right - left) < 0.001)
                    {
                        xText = StringTable.Get(7002);
                    }
                    else
                        xText = StringTable.Get(7012);
                    if (right < dimGap)
                    {
                        maxXMoved = true;
                        maxXLocation[0] = originOnTop[0] + dimGap;
                    }
                    if (left < dimGap)
                    {
                        minXMoved = true;
                        minXLocation[0] = originOnTop[0] - dimGap;
                    }
                }
                else
                {
                    // The origin lies left of the part. The min label moves to at least dimGap
                    // right of the origin, and the max label then keeps at least dimGap from the
                    // min label. The text adds the offset to three decimals.
                    if (maxXOnTop[0] - originOnTop[0] > 0)
                    {
                        double left = minXOnTop[0] - originOnTop[0];
                        double difference = bodyMin[0] - mcsToAbs[0];
                        xText = StringTable.Get(7028) + difference.ToString("f3");
                        double shift = dimGap - left;
                        if (left < dimGap)
                        {
                            minXMoved = true;
                            minXLocation[0] = minXOnTop[0] + shift;
                        }
                        double right = maxXOnTop[0] - minXLocation[0];
                        if (right < dimGap)
                        {
                            maxXLocation[0] = maxXOnTop[0] + (dimGap - right);
                            maxXMoved = true;
                        }
                    }
                    else
                    {
                        double right = originOnTop[0] - maxXOnTop[0];
                        double difference = mcsToAbs[0] - bodyMax[0];
                        xText = StringTable.Get(7040) + difference.ToString("f3");
                        double shift = dimGap - right;
                        if (right < dimGap)
                        {
                            maxXMoved = true;
                            maxXLocation[0] = maxXOnTop[0] -= shift;
                        }
                        double left = maxXLocation[0] - minXOnTop[0];
                        if (left < dimGap)
                        {
                            minXMoved = true;
                            minXLocation[0] = minXOnTop[0] - (dimGap - left);
                        }
                    }
                }
                CreateOrdinateDimension(topView, maxXMoved, false, true, mcs.Origin, maxXPoint, maxXLocation, true, headFonts);
                CreateOrdinateDimension(topView, minXMoved, false, true, mcs.Origin, minXPoint, minXLocation, false, headFonts);
            }
            // Z labels go on the front view at the same left position as the Y labels. The
            // one-sided cases draw a single dimension held dimGap from the origin.
            if (Math.Abs(bodyMin[2]) < 0.00001)
            {
                zText = StringTable.Get(7052);
                maxZLocation[0] = minXOnTop[0] - dimGap;
                maxZLocation[1] = maxZOnFront[1];
                maxZLocation[2] = 0;
                double distance = maxZLocation[1] - originOnFront[1];
                if (distance < dimGap)
                {
                    maxZLocation[1] += dimGap - distance;
                    maxZMoved = true;
                }
                CreateOrdinateDimension(frontView, maxZMoved, true, false, mcs.Origin, maxZPoint, maxZLocation, true, headFonts);
            }
            else if (Math.Abs(bodyMax[2]) < 0.00001)
            {
                zText = StringTable.Get(7064);
                minZLocation[0] = minXOnTop[0] - dimGap;
                minZLocation[1] = minZOnFront[1];
                minZLocation[2] = 0;
                double distance = originOnFront[1] - minZLocation[1];
                if (distance < dimGap)
                {
                    minZLocation[1] -= dimGap - distance;
                    maxZMoved = true;
                }
                CreateOrdinateDimension(frontView, maxZMoved, true, false, mcs.Origin, minZPoint, minZLocation, true, headFonts);
            }
            else
            {
                maxZLocation[0] = minXOnTop[0] - dimGap;
                maxZLocation[1] = maxZOnFront[1];
                maxZLocation[2] = 0;
                minZLocation[0] = minXOnTop[0] - dimGap;
                minZLocation[1] = minZOnFront[1];
                minZLocation[2] = 0;
                // The same three-point sort on the front view decides whether the origin lies
                // between the min-Z and max-Z faces.
                List<IntAndDouble> positions = new List<IntAndDouble>();
                IntAndDouble p1 = new IntAndDouble();
                p1.item = 1;
                p1.num = maxZOnFront[1];
                IntAndDouble p2 = new IntAndDouble();
                p2.item = 9;
                p2.num = originOnFront[1];
                IntAndDouble p3 = new IntAndDouble();
                p3.item = 0;
                p3.num = minZOnFront[1];
                positions.Add(p1);
                positions.Add(p2);
                positions.Add(p3);
                positions.Sort(delegate (IntAndDouble x, IntAndDouble y)
                {
                    if (x.num > y.num) return 1;
                    return -1;
                });
                int num = 0;
                for (int i = 0; i < 3; ++i)
                {
                    if (positions[i].item == 9)
                    {
                        num = i;
                    }
                }
                if (num == 1)
                {
                    double upper = maxZOnFront[1] - originOnFront[1];
                    double lower = originOnFront[1] - minZOnFront[1];
                    if (Math.Abs(upper - lower) < 0.001)
                    {
                        zText = StringTable.Get(7076);
                    }
                    else
                        zText = StringTable.Get(7094);
                    if (upper < dimGap)
                    {
                        maxZMoved = true;
                        maxZLocation[1] = maxZOnFront[1] + dimGap;
                    }
                    if (lower < dimGap)
                    {
                        minZMoved = true;
                        minZLocation[1] = originOnFront[1] - dimGap;
                    }
                }
                else
                {
                    // The origin is below the part. The min label is raised to dimGap above the
                    // origin, and shift then grows by the shortfall of the span, so the max label
                    // clears the min label. Example: lower 1, span 2 raises min by 3 and max by 5,
                    // leaving a gap of 4.
                    if (maxZOnFront[1] - originOnFront[1] > 0)
                    {
                        double lower = minZOnFront[1] - originOnFront[1];
                        double span = maxZOnFront[1] - minZOnFront[1];
                        double difference = bodyMin[2] - absToMcs[2];
                        zText = StringTable.Get(7112) + difference.ToString("f3");
                        double shift = dimGap - lower;
                        if (lower < dimGap)
                        {
                            minZLocation[1] = minZOnFront[1] + shift;
                            shift += dimGap - span;
                            minZMoved = true;
                        }
                        if (span < dimGap)
                        {
                            maxZMoved = true;
                            maxZLocation[1] = maxZOnFront[1] + shift;
                        }
                    }
                    else
                    {
                        // Mirror case. The max label is lowered to dimGap below the origin, and
                        // the min label is then kept dimGap below the max label.
                        double upper = originOnFront[1] - maxZOnFront[1];
                        double difference = absToMcs[2] - bodyMax[2];
                        zText = StringTable.Get(7126) + difference.ToString("f3");
                        double shift = dimGap - upper;
                        if (upper < dimGap)
                        {
                            maxZLocation[1] = maxZOnFront[1] - shift;
                            maxZMoved = true;
                        }
                        double lower = maxZLocation[1] - minZOnFront[1];
                        if (lower < dimGap)
                        {
                            shift = dimGap - lower;
                            minZMoved = true;
                            minZLocation[1] = minZOnFront[1] - shift;
                        }
                    }
                }
                CreateOrdinateDimension(frontView, maxZMoved, true, false, mcs.Origin, maxZPoint, maxZLocation, true, headFonts);
                CreateOrdinateDimension(frontView, minZMoved, true, false, mcs.Origin, minZPoint, minZLocation, false, headFonts);
            }
            // Style 1 fills the landscape title block at fixed sheet coordinates. At each choice
            // field, a "☑" is placed at the position of the box that matches the value.
            if (iof.style == "1")
            {
                //绘制题头
                Point3d p31 = new Point3d(35, 278, 0);
                AddNote(iof.kuhumingcheng, p31, clrTuXing);
                Point3d p32 = new Point3d(35, 270, 0);
                AddNote(iof.shulian.ToString(), p32, clrTuXing);
                Point3d p33 = new Point3d(35, 262, 0);
                AddNote(iof.cailiao, p33, clrTuXing);
                Point3d p34 = new Point3d(189, 278, 0);
                AddNote(iof.moju, p34, clrTuXing);
                Point3d p35 = new Point3d(191, 270, 0);
                double widFloat = 4;
                // Names longer than 13 characters get a smaller width, in proportion: 26
                // characters gives 4 × 13/26 = 2.
                if (iof.lingjian.Length > 13)
                    widFloat = 4 * ((13.0) / iof.lingjian.Length);
                AddNote(iof.lingjian, p35, clrTuXing, widFloat);
                Point3d p36 = new Point3d(135, 278, 0);
                AddNote(iof.zhimoshifu, p36, clrTuXing);
                if (iof.ximo == "是") { Point3d p37 = new Point3d(17, 255.5, 0); AddNote("☑", p37, clrTuXing); }
                else if (iof.ximo == "否") { Point3d p37 = new Point3d(33, 255.5, 0); AddNote("☑", p37, clrTuXing); }
                else if (iof.ximo == StringTable.Get(7164)) { Point3d p37 = new Point3d(53, 255.0, 0); AddNote("☑", p37, clrTuXing); }
                if (iof.zhengchang == "正常") { Point3d p38 = new Point3d(126, 263.5, 0); AddNote("☑", p38, clrTuXing); }
                else if (iof.zhengchang == "超差") { Point3d p38 = new Point3d(142, 263.5, 0); AddNote("☑", p38, clrTuXing); }
                else if (iof.zhengchang == "报废") { Point3d p38 = new Point3d(159, 263.5, 0); AddNote("☑", p38, clrTuXing); }
                if (iof.jinjiagong == "精加工") { Point3d p39 = new Point3d(177, 248.5, 0); AddNote("☑", p39, clrTuXing); }
                else if (iof.jinjiagong == "半精加工") { Point3d p39 = new Point3d(177, 241.5, 0); AddNote("☑", p39, clrTuXing); }
                if (iof.cuojiagong == "未出错") { Point3d p40 = new Point3d(177, 233.5, 0); AddNote("☑", p40, clrTuXing); }
                else if (iof.cuojiagong == "已出错") { Point3d p40 = new Point3d(177, 226.5, 0); AddNote("☑", p40, clrTuXing); }
                // Only one of these four fixture boxes is ticked, in this order of priority. The
                // dian box below is independent of them.
                if (iof.huqian) { Point3d p41 = new Point3d(92, 255.5, 0); AddNote("☑", p41, clrTuXing); }
                else if (iof.citai) { Point3d p41 = new Point3d(109, 255.5, 0); AddNote("☑", p41, clrTuXing); }
                else if (iof.suoban) { Point3d p41 = new Point3d(126, 255.5, 0); AddNote("☑", p41, clrTuXing); }
                else if (iof.mazai) { Point3d p41 = new Point3d(142, 255.0, 0); AddNote("☑", p41, clrTuXing); }
                if (iof.dian) { Point3d p42 = new Point3d(159, 255.5, 0); AddNote("☑", p42, clrTuXing); }
                Point3d p43 = new Point3d(179, 255.5, 0);
                AddNote(iof.diangao.ToString(), p43, clrTuXing);
                Point3d p44 = new Point3d(183, 263.5, 0);
                AddNote(iof.jiagong.ToString(), p44, clrTuXing);
                // The path note is drawn only when the section's "图片" value is "有". For paths over
                // 70 characters the line width entry becomes 4 × 80/length, for example 3.2 for
                // 100 characters. The changed entry stays in the dictionary and is reused on
                // continuation sheets.
                if (setupLenth["图片"] == "有")
                {
                    if (workPart.FullPath.Length > 70)
                    {
                        setupLenth["程序批注行宽"] = (4 * (80.0 / workPart.FullPath.Length)).ToString();
                    }
                    AddNoteYPS(workPart.FullPath, setupLenth, 6);
                }
                string postPath = GetPostNcPath();
                if (setupFonts["图片"] == "有")
                    AddNoteYPS(postPath, setupFonts, 6);
                // Part size as X:Y:Z, each formatted with the format string from the table.
                string sizeText = sizeX.ToString(StringTable.Get(7254)) + ":" + sizeY.ToString(StringTable.Get(7254)) + ":" + sizeZ.ToString(StringTable.Get(7254));
                if (clrBiaoTi["图片"] == "有")
                    AddNoteYPS(sizeText, 2.5, 0.6, clrBiaoTi);
                //系统时间
                DateTime dateTime = new DateTime();
                dateTime = DateTime.Now;
                string datatime = dateTime.ToString("yyyy年MM月dd日");
                if (clrNeiRong["图片"] == "有")
                    AddNoteYPS(datatime, clrNeiRong);
                //页码
                Point3d p49 = new Point3d(84, 278, 0);
                AddNote(pageLabel, p49, clrTuXing);
                // The table starts with a top border and a header row, then one row per group.
                // Line segments are collected and drawn together after the loop.
                int rowCount = mcssetup.Value.Count;
                int breakIndex = 0;
                double rowTop = tableTop;
                double rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double sumOfTime = 0;
                Linepoint line1 = new Linepoint();
                line1.starpoint = new Point3d(tableLeft, rowTop, 0);
                line1.endpoint = new Point3d(tableRight, rowTop, 0);
                lines.Add(line1);
                lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                double rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                Textbiaoti(tableLeft, tableRight, rowCenter, columnScale, clrTuXing);
                rowTop -= rowHeight;
                rowBottom -= rowHeight;
                // maxRows is the number of rows that fit between the table top and bottom, less
                // two. Rows with index 0 through maxRows are drawn in full. Example: a height of
                // 52.5 at rows of 7.5 gives maxRows = 5, so six groups fit.
                int maxRows = (int)((tableTop - tableBottom) / rowHeight) - 2;
                for (int index = 0; index < rowCount; index++)
                {
                    // The first group that does not fit gets a row showing only its name and
                    // "接下页→". Its time is not added here, because the continuation page starts
                    // again at this index and draws it in full.
                    if (index > maxRows)
                    {
                        lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                        rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                        Point3d namePlace = new Point3d(tableLeft + Segments.ElementAt(0).Value / 2, rowCenter, 0);
                        AddNote(mcssetup.Value[index].group == null ? "" : mcssetup.Value[index].group.Name, namePlace, clrTuXing);
                        Point3d nextPlace = new Point3d(tableLeft + Segments.ElementAt(0).Value + Segments.ElementAt(1).Value / 2, rowCenter, 0);
                        AddNote("接下页→", nextPlace, clrTuXing);
                        breakIndex = index;
                        break;
                    }
                    lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                    rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[index], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, clrTuXing, imageFontSize, after);
                    rowTop -= rowHeight;
                    rowBottom -= rowHeight;
                    sumOfTime += mcssetup.Value[index].time;
                }
                Createline(lines);
                // breakIndex only passes maxRows when the loop above broke off, so continuation
                // sheets are made only for overflowing groups.
                if (breakIndex > maxRows)
                {
                    int pageIndex = 1;
                    bool hasMore = false;
                    do
                    {
                        hasMore = false;
                        // Each continuation page is a fresh sheet from the "next" template. Its
                        // rows start at fixed heights near the top of that template.
                        workPart.DrawingSheets.SheetTemplates.Create(envDir + @"MCS_prod_template_in_sheet_landscape_next.prt");
                        session.ApplicationSwitchImmediate("UG_APP_DIAGRAM");
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        rowTop = 274.6;
                        rowBottom = 268.6;
                        rowCenter = rowBottom - 6;
                        List<Linepoint> nextLines = new List<Linepoint>();
                        for (int index = breakIndex; index < rowCount; index++)
                        {
                            // A continuation page holds at most 43 rows, from breakIndex to
                            // breakIndex + 42. The next overflowing group again gets a
                            // name-and-arrow row, and hasMore asks for another page.
                            if (index > breakIndex + 42)
                            {
                                nextLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                                rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                                Point3d namePlace = new Point3d(tableLeft + Segments.ElementAt(0).Value / 2, rowCenter, 0);
                                AddNote(mcssetup.Value[index].group == null ? "" : mcssetup.Value[index].group.Name, namePlace, clrTuXing);
                                Point3d nextPlace = new Point3d(tableLeft + Segments.ElementAt(0).Value + Segments.ElementAt(1).Value / 2, rowCenter, 0);
                                AddNote("接下页→", nextPlace, clrTuXing);
                                hasMore = true;
                                breakIndex = index;
                                break;
                            }
                            nextLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                            rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[index], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, clrTuXing, imageFontSize, after);
                            rowTop -= rowHeight;
                            rowBottom -= rowHeight;
                            sumOfTime += mcssetup.Value[index].time;
                        }
                        Createline(nextLines);
                        // Continuation sheets are named by appending a counter to the first
                        // sheet's name, such as name_1 and name_2. An older sheet with the same
                        // name is deleted first, in the same way as for the first sheet.
                        string nextSheetName = string.Format("{0}_{1}", sheetName, pageIndex);
                        DraftingDrawingSheet nextSheet = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (DraftingDrawingSheet sheet in workPart.DraftingDrawingSheets)
                        {
                            if (sheet.Name == nextSheetName && sheet != nextSheet)
                            {
                                Session.UndoMarkId markId = session.SetUndoMark(Session.MarkVisibility.Visible, StringTable.Get(7318));
                                TaggedObject[] toDelete = new TaggedObject[1];
                                toDelete[0] = sheet;
                                int deleteCount = session.UpdateManager.AddObjectsToDeleteList(toDelete);
                                session.UpdateManager.DoUpdate(markId);
                                session.DeleteUndoMark(markId, StringTable.Get(7318));
                                break;
                            }
                        }
                        nextSheet.SetName(nextSheetName);
                        if (setupLenth["图片"] == "有")
                        {
                            if (workPart.FullPath.Length > 70)
                            {
                                setupLenth["程序批注行宽"] = (4 * (80.0 / workPart.FullPath.Length)).ToString();
                            }
                            AddNoteYPS(workPart.FullPath, setupLenth, 6);
                        }

                        pageIndex++;
                    }
                    while (hasMore);
                }
                // The total time is placed at the centre of the second-to-last column, one row
                // below the last row drawn. This needs at least two columns in Segments.
                double totalPlaceX = tableRight - Segments.ElementAt(Segments.Count - 1).Value
                                     - Segments.ElementAt(Segments.Count - 2).Value / 2;
                Point3d totalPlace = new Point3d(totalPlaceX, rowCenter -= 6, 0);
                AddNote("总时长：" + sumOfTime.ToString("f2"), totalPlace, clrTuXing);
                workPart.Layers.WorkLayer = oldLayer;
            }
            else if (iof.style == "2")
            {
                // Only the first style 2 setup writes the header notes: part name, path, post
                // output path, size, date, layer, page label and the three origin texts.
                if (setupnum == 0)
                {
                    Point3d p61 = new Point3d(20, 275, 0);
                    AddNote(workPart.Name, p61, clrTuXing, 6);
                    if (workPart.FullPath.Length > 70)
                    {
                        setupLenth["程序批注行宽"] = (4 * (80.0 / workPart.FullPath.Length)).ToString();
                    }
                    AddNoteXK(workPart.FullPath, setupLenth, 6);
                    string postPath = GetPostNcPath();
                    Point3d p63 = new Point3d(5, 7.9, 0);
                    AddNote(postPath, p63, clrTuXing, 6);
                    Point3d p65 = new Point3d(20, 269, 0);
                    string sizeText = sizeX.ToString("f3") + ":" + sizeY.ToString("f3") + ":" + sizeZ.ToString("f3");
                    AddNote(sizeText, p65, clrBiaoTi, 6);

                    //系统时间
                    DateTime dateTime = new DateTime();
                    dateTime = DateTime.Now;
                    string datatime = dateTime.ToString("yyyy年MM月dd日");
                    if (clrNeiRong[StringTable.Get(7364)] == "有")
                    {
                        AddNoteXK(datatime, clrNeiRong);
                    }
                    Point3d p67 = new Point3d(204, 277, 0);
                    AddNote(oldLayer.ToString(), p67, clrTuXing);
                    Point3d p68 = new Point3d(164, 271, 0);
                    AddNote(pageLabel, p68, clrTuXing);

                    Point3d p69 = new Point3d(188, 265, 0);
                    AddNote(xText, p69, clrTuXing);
                    Point3d p70 = new Point3d(188, 259, 0);
                    AddNote(yText, p70, clrTuXing);
                    Point3d p71 = new Point3d(188, 253, 0);
                    AddNote(zText, p71, clrTuXing);
                }
                int breakIndex = 0;
                double rowTop = tableTop;
                double rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double sumOfTime = 0;

                // Later style 2 setups get a separator band from x 1.5 to 208.6 between viewTop −
                // 1 and viewTop + 5. The same text is written three times at the left, right and
                // centre with different final arguments.
                if (setupnum > 0)
                {
                    // The band sits at the higher of the views' required top and the table top, so
                    // it clears both.
                    viewTop = requiredTop > tableTop ? requiredTop : tableTop;
                    Linepoint linepoint = new Linepoint()
                    {
                        starpoint = new Point3d(1.5, viewTop - 1, 0),
                        endpoint = new Point3d(208.6, viewTop - 1, 0)
                    };
                    Linepoint linepoi1 = new Linepoint()
                    {
                        starpoint = new Point3d(1.5, viewTop + 5, 0),
                        endpoint = new Point3d(208.6, viewTop + 5, 0)
                    };
                    Point3d place = new Point3d
                    {
                        X = 3.5,
                        Y = viewTop + 2.5,
                        Z = 0
                    };
                    Point3d place1 = new Point3d
                    {
                        X = 206.6,
                        Y = viewTop + 2.5,
                        Z = 0
                    };
                    Point3d place2 = new Point3d
                    {
                        X = 103.55,
                        Y = viewTop + 2.5,
                        Z = 0
                    };
                    string control = xText + ";" + yText + ";" + zText;
                    AddNote("NC上限;NC下限;超差要点;" + control, place, clrTuXing, 3);
                    AddNote("NC上限;NC下限;超差要点;" + control, place1, clrTuXing, 5);
                    AddNote("NC上限;NC下限;超差要点;" + control, place2, clrTuXing);
                    lines.Add(linepoint);
                    lines.Add(linepoi1);
                }
                Linepoint line1 = new Linepoint();
                line1.starpoint = new Point3d(tableLeft, rowTop, 0);
                line1.endpoint = new Point3d(tableRight, rowTop, 0);
                lines.Add(line1);
                lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                double rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                // The first setup uses the full header row, and later setups use the
                // Textbiaotinext header.
                if (setupnum == 0)
                    Textbiaoti(tableLeft, tableRight, rowCenter, columnScale, clrTuXing);
                else Textbiaotinext(tableLeft, tableRight, rowCenter, columnScale, clrTuXing);

                rowTop -= rowHeight;
                rowBottom -= rowHeight;
                // Same paging rule as style 1: rows 0 to maxRows are drawn in full, and the next
                // one becomes the name-and-arrow row.
                int maxRows = (int)((tableTop - tableBottom) / rowHeight) - 2;
                for (int index = 0; index < groupCount; index++)
                {
                    if (index > maxRows)
                    {
                        lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                        rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                        Point3d namePlace = new Point3d(tableLeft + Segments.ElementAt(0).Value / 2, rowCenter, 0);
                        AddNote(mcssetup.Value[index].group == null ? "" : mcssetup.Value[index].group.Name, namePlace, clrTuXing);
                        Point3d nextPlace = new Point3d(tableLeft + Segments.ElementAt(0).Value + Segments.ElementAt(1).Value / 2, rowCenter, 0);
                        AddNote("接下页→", nextPlace, clrTuXing);
                        breakIndex = index;
                        break;
                    }
                    lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                    rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[index], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, clrTuXing, imageFontSize, after);
                    rowTop -= rowHeight;
                    rowBottom -= rowHeight;
                    sumOfTime += mcssetup.Value[index].time;
                }
                Createline(lines);
                if (breakIndex > maxRows)
                {
                    int pageIndex = 1;
                    bool hasMore = false;
                    do
                    {
                        hasMore = false;
                        workPart.DrawingSheets.SheetTemplates.Create(envDir + @"MCS_prod_template_in_sheet_landscape_next.prt");
                        session.ApplicationSwitchImmediate("UG_APP_DIAGRAM");
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        rowTop = 274.6;
                        rowBottom = 268.6;
                        rowCenter = rowBottom - 6;
                        List<Linepoint> nextLines = new List<Linepoint>();
                        for (int index = breakIndex; index < groupCount; index++)
                        {
                            if (index > breakIndex + 42)
                            {
                                nextLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                                rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                                Point3d namePlace = new Point3d(tableLeft + Segments.ElementAt(0).Value / 2, rowCenter, 0);
                                AddNote(mcssetup.Value[index].group == null ? "" : mcssetup.Value[index].group.Name, namePlace, clrTuXing);
                                Point3d nextPlace = new Point3d(tableLeft + Segments.ElementAt(0).Value + Segments.ElementAt(1).Value / 2, rowCenter, 0);
                                AddNote("接下页→", nextPlace, clrTuXing);
                                hasMore = true;
                                breakIndex = index;
                                break;
                            }
                            nextLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                            rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[index], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, clrTuXing, imageFontSize, after);
                            rowTop -= rowHeight;
                            rowBottom -= rowHeight;
                            sumOfTime += mcssetup.Value[index].time;
                        }
                        Createline(nextLines);
                        string nextSheetName = string.Format("{0}_{1}", sheetName, pageIndex);
                        DraftingDrawingSheet nextSheet = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (DraftingDrawingSheet sheet in workPart.DraftingDrawingSheets)
                        {
                            if (sheet.Name == nextSheetName && sheet != nextSheet)
                            {
                                Session.UndoMarkId markId = session.SetUndoMark(Session.MarkVisibility.Visible, StringTable.Get(7318));
                                TaggedObject[] toDelete = new TaggedObject[1];
                                toDelete[0] = sheet;
                                int deleteCount = session.UpdateManager.AddObjectsToDeleteList(toDelete);
                                session.UpdateManager.DoUpdate(markId);
                                session.DeleteUndoMark(markId, StringTable.Get(7318));
                                break;
                            }
                        }
                        nextSheet.SetName(nextSheetName);
                        // On style 2 continuation sheets the path width for long paths is 6 ×
                        // 70/length, and the path note is always drawn, with no "图片" check.
                        if (workPart.FullPath.Length > 70)
                        {
                            setupLenth["程序批注行宽"] = (6 * (70.0 / workPart.FullPath.Length)).ToString();
                        }
                        AddNoteXK(workPart.FullPath, setupLenth, 6);
                        pageIndex++;
                    }
                    while (hasMore);
                }
                double totalPlaceX = tableRight - Segments.ElementAt(Segments.Count - 1).Value
                                     - Segments.ElementAt(Segments.Count - 2).Value / 2;
                Point3d totalPlace = new Point3d(totalPlaceX, rowCenter -= 6, 0);
                AddNote("总时长：" + sumOfTime.ToString("f2"), totalPlace, clrTuXing);
                workPart.Layers.WorkLayer = oldLayer;
            }
            else if (iof.style == "3")
            {
                // Style 3 fills its title block at fixed coordinates of its own template. Here the
                // origin texts and the size text are written straight into the block.
                Point3d p31 = new Point3d(35, 184.5, 0);
                AddNote(iof.kuhumingcheng, p31, clrTuXing);
                Point3d p32 = new Point3d(35, 168.5, 0);
                AddNote(iof.shulian.ToString(), p32, clrTuXing);
                Point3d p33 = new Point3d(81.5, 176.5, 0);
                AddNote(iof.cailiao, p33, clrTuXing);
                Point3d p34 = new Point3d(81.5, 184.5, 0);
                AddNote(iof.moju, p34, clrTuXing);
                Point3d p35 = new Point3d(35, 176.5, 0);
                AddNote(iof.lingjian, p35, clrTuXing);
                Point3d p36 = new Point3d(129.5, 176.8, 0);
                AddNote(iof.zhimoshifu, p36, clrTuXing);
                if (iof.ximo == "是") { Point3d p37 = new Point3d(170.6, 168.5, 0); AddNote("☑", p37, clrTuXing); }
                else if (iof.ximo == "否") { Point3d p37 = new Point3d(185.6, 168.5, 0); AddNote("☑", p37, clrTuXing); }
                if (iof.zhengchang == "正常") { Point3d p38 = new Point3d(126, 176.5, 0); AddNote("☑", p38, clrTuXing); }
                else if (iof.zhengchang == "超差") { Point3d p38 = new Point3d(187, 176.5, 0); AddNote("☑", p38, clrTuXing); }
                else if (iof.zhengchang == "报废") { Point3d p38 = new Point3d(180, 176.5, 0); AddNote("☑", p38, clrTuXing); }
                if (iof.jinjiagong == "精加工") { Point3d p39 = new Point3d(268.4, 191.8, 0); AddNote("☑", p39, clrTuXing); }
                else if (iof.jinjiagong == "半精加工") { Point3d p39 = new Point3d(268.4, 185.8, 0); AddNote("☑", p39, clrTuXing); }
                if (iof.cuojiagong == "未出错") { Point3d p40 = new Point3d(268.4, 175.8, 0); AddNote("☑", p40, clrTuXing); }
                else if (iof.cuojiagong == "已出错") { Point3d p40 = new Point3d(268.4, 169.8, 0); AddNote("☑", p40, clrTuXing); }
                if (iof.huqian) { Point3d p41 = new Point3d(184.4, 192.8, 0); AddNote("☑", p41, clrTuXing); }
                else if (iof.suoban) { Point3d p41 = new Point3d(154.4, 192.8, 0); AddNote("☑", p41, clrTuXing); }
                else if (iof.mazai) { Point3d p41 = new Point3d(170.4, 192.8, 0); AddNote("☑", p41, clrTuXing); }
                Point3d p43 = new Point3d(175, 186, 0);
                AddNote(iof.diangao.ToString(), p43, clrTuXing);
                // The path note is drawn only when the entry under the table key equals "有". Long
                // paths are narrowed with the same 4 × 80/length rule as in style 1.
                if (setupLenth[StringTable.Get(7402)] == "有")
                {
                    if (workPart.FullPath.Length > 70)
                    {
                        setupLenth["程序批注行宽"] = (4 * (80.0 / workPart.FullPath.Length)).ToString();
                    }
                    AddNoteYPH(workPart.FullPath, setupLenth, 6);
                }
                // The post output path is requested, but the result is not placed on this style's
                // sheet.
                GetPostNcPath();
                Point3d p69 = new Point3d(228, 192.5, 0);
                AddNote(xText, p69, clrTuXing);
                Point3d p70 = new Point3d(228, 184.5, 0);
                AddNote(yText, p70, clrTuXing);
                Point3d p71 = new Point3d(228, 176.5, 0);
                AddNote(zText, p71, clrTuXing);
                Point3d p65 = new Point3d(82.5, 169, 0);
                string sizeText = sizeX.ToString(StringTable.Get(7254)) + ":" + sizeY.ToString(StringTable.Get(7254)) + ":" + sizeZ.ToString(StringTable.Get(7254));
                AddNote(sizeText, p65, clrTuXing);
                //系统时间
                DateTime dateTime = new DateTime();
                dateTime = DateTime.Now;
                string datatime = dateTime.ToString("yyyy年MM月dd日");
                Point3d p66 = new Point3d(130, 169, 0);
                AddNote(datatime, p66, clrTuXing);
                Point3d p68 = new Point3d(130.5, 184.5, 0);
                AddNote(pageLabel, p68, clrTuXing);
                int rowCount = mcssetup.Value.Count;
                int breakIndex = 0;
                double rowTop = tableTop;
                double rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double sumOfTime = 0;
                Linepoint line1 = new Linepoint();
                line1.starpoint = new Point3d(tableLeft, rowTop, 0);
                line1.endpoint = new Point3d(tableRight, rowTop, 0);
                lines.Add(line1);
                lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                double rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                Textbiaoti(tableLeft, tableRight, rowCenter, columnScale, clrTuXing);
                rowTop -= rowHeight;
                rowBottom -= rowHeight;
                // Style 3 pages with the same maxRows rule, but the overflow row shows only the
                // arrow in the first column, with no group name.
                int maxRows = (int)((tableTop - tableBottom) / rowHeight) - 2;
                for (int index = 0; index < rowCount; index++)
                {
                    if (index > maxRows)
                    {
                        lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                        rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                        Point3d nextPlace = new Point3d(tableLeft + Segments.First().Value / 2, rowCenter, 0);
                        AddNote("接下页→", nextPlace, clrTuXing);
                        breakIndex = index;
                        break;
                    }
                    lines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                    rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[index], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, clrTuXing, imageFontSize, after);
                    rowTop -= rowHeight;
                    rowBottom -= rowHeight;
                    sumOfTime += mcssetup.Value[index].time;
                }
                Createline(lines);
                if (breakIndex > maxRows)
                {
                    int pageIndex = 1;
                    bool hasMore = false;
                    do
                    {
                        hasMore = false;
                        // Style 3 continuation pages reuse the style 3 template and restart at the
                        // configured table top. Each page holds as many rows as the first page
                        // did.
                        workPart.DrawingSheets.SheetTemplates.Create(envDir + @"MCS_prod_teplate_template_in_sheet_citai.prt");
                        session.ApplicationSwitchImmediate("UG_APP_DIAGRAM");
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        rowTop = tableTop;
                        rowBottom = rowTop - rowHeight;
                        rowCenter = rowBottom - 6;
                        List<Linepoint> nextLines = new List<Linepoint>();
                        for (int index = breakIndex; index < rowCount; index++)
                        {
                            if (index > breakIndex + maxRows)
                            {
                                nextLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                                rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                                Point3d nextPlace = new Point3d(tableLeft + Segments.First().Value / 2, rowCenter, 0);
                                AddNote("接下页→", nextPlace, clrTuXing);
                                hasMore = true;
                                breakIndex = index;
                                break;
                            }
                            nextLines.AddRange(MakeR(tableLeft, tableRight, rowTop, rowBottom, columnScale, true));
                            rowCenter = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[index], tableLeft, tableRight, rowCenter, bodyMax[2], columnScale, clrTuXing, imageFontSize, after);
                            rowTop -= rowHeight;
                            rowBottom -= rowHeight;
                            sumOfTime += mcssetup.Value[index].time;
                        }
                        Createline(nextLines);
                        string nextSheetName = string.Format("{0}_{1}", sheetName, pageIndex);
                        DraftingDrawingSheet nextSheet = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (DraftingDrawingSheet sheet in workPart.DraftingDrawingSheets)
                        {
                            if (sheet.Name == nextSheetName && sheet != nextSheet)
                            {
                                Session.UndoMarkId markId = session.SetUndoMark(Session.MarkVisibility.Visible, StringTable.Get(7318));
                                TaggedObject[] toDelete = new TaggedObject[1];
                                toDelete[0] = sheet;
                                int deleteCount = session.UpdateManager.AddObjectsToDeleteList(toDelete);
                                session.UpdateManager.DoUpdate(markId);
                                session.DeleteUndoMark(markId, StringTable.Get(7318));
                                break;
                            }
                        }
                        nextSheet.SetName(nextSheetName);
                        if (setupLenth[StringTable.Get(7402)] == "有")
                        {
                            if (workPart.FullPath.Length > 70)
                            {
                                setupLenth["程序批注行宽"] = (4 * (80.0 / workPart.FullPath.Length)).ToString();
                            }
                            AddNoteYPH(workPart.FullPath, setupLenth, 6);
                        }
                        pageIndex++;
                    }
                    while (hasMore);
                }
                // The total time goes at a fixed x of 270.5, one row below the last row centre.
                Point3d totalPlace = new Point3d(270.5, rowCenter -= 6, 0);
                AddNote("总时长：" + sumOfTime.ToString("f2"), totalPlace, clrTuXing);
            }
        }
        catch (NXException ex)
        {
            // NX errors are reported in a message box and the method then returns normally. The
            // work layer stays on 173 in this case.
            UI.GetUI().NXMessageBox.Show("编程出错", NXMessageBox.DialogType.Error, ex.Message);
        }
        // The counter moves on after success and after a caught NX error alike, so the next call
        // takes the later-setup paths.
        setupnum++;
    }
}
