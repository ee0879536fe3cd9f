/*
 * Builds one setup-sheet drawing page for one machining coordinate system and its operation
 * groups. On the first call (setupnum 0) it loads a style template and names the sheet. Every call
 * then reads layout and note settings, measures the body box against the MCS, and fits the
 * orthographic views into rectangles chosen by iof.style, adding an isometric view on later pages
 * outside the third style. It places X, Y and Z ordinate dimensions, writes the style's title
 * notes and a detail table, and moves extra rows onto numbered continuation sheets. Calls share
 * pageOffsets, PageYmin and the by-reference setupnum, which is incremented at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using Resources2;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// 画一页
    /// </summary>
    /// <param name="mcssetup">当前开始的坐标和内容</param>
    /// <param name="iof">整个零件的信息</param>
    /// <param name="dongtai">是否是动态刀轨</param>
    /// <param name="after">是否是第二页以后</param>
    public void sheelFist(KeyValuePair<NXOpen.CAM.OrientGeometry, List<OperationGroup>> mcssetup, IOperationHandler iof, bool dongtai, bool after, ref int setupnum)
    {
        // The handler at the end catches only NXOpen.NXException. Several failures escape to the
        // caller, and setupnum is then not incremented: a parse failure, a missing dictionary key,
        // or an empty group list outside the inner try blocks.
        try
        {
            //获取信息
            NXOpen.CAM.MillOrientGeomBuilder MillOrientGeomBuilder1 = CamSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcssetup.Key);
            // The builder is used only to read the MCS of mcssetup.Key and is destroyed right
            // after; nothing else is taken from it.
            NXOpen.CartesianCoordinateSystem Mcs = MillOrientGeomBuilder1.Mcs;
            MillOrientGeomBuilder1.Destroy();
            // The current work layer is saved here and written back at the end of the first two
            // style branches.
            int selectlayer = workPart.Layers.WorkLayer;
            // Everything created below (views, symbols, notes, table lines) goes onto this work
            // layer while it is set.
            workPart.Layers.WorkLayer = 173;
            // Template paths are built by appending a string-table file name to this value, so it
            // must form a usable prefix of those paths.
            string directorypath = NxSession.GetEnvironmentVariableValue(StringTable.GetString(652));

            // On the first call oldname becomes the name of the new sheet. On every call it is
            // then reread from the current sheet and used as the prefix of continuation sheet
            // names.
            string oldname;
            //画图边框
            if (setupnum == 0)
            {
                //调入模板
                NxSession.ApplicationSwitchImmediate(StringTable.GetString(6082));
                workPart.Drafting.EnterDraftingApplication();
                // Each of the three recognized styles loads its own template file. Any other style
                // value loads none, and the layout rectangles further down then stay at 0.
                if (iof.style == StringTable.GetString(6116))
                {
                    workPart.DrawingSheets.SheetTemplates.Create(directorypath + StringTable.GetString(6126));//判断模板
                }
                else if (iof.style == StringTable.GetString(6160))
                {
                    workPart.DrawingSheets.SheetTemplates.Create(directorypath + StringTable.GetString(6168));
                }
                else if (iof.style == StringTable.GetString(6032))
                {
                    workPart.DrawingSheets.SheetTemplates.Create(directorypath + StringTable.GetString(6204));
                }
                workPart.Views.WorkView.UpdateCustomSymbols();
                workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                //将图纸改名

                oldname = mcssetup.Value[0].group.Name.Replace(StringTable.GetString(1780), "");
                ufSession.Draw.SetBorderDisplay(false);
                // The sheet the template just created is the current one; it is captured so the
                // loop below can skip it. The loop looks for an older sheet already carrying
                // oldname, which is the first group's name with one substring removed. An empty
                // group list would already have thrown when that name was read.
                var myNewDrawingSheet1 = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                // At most one earlier sheet with that name is removed (the loop breaks on the
                // first match), so the new sheet can take the name. The delete runs through the
                // update manager under an invisible undo mark, which is discarded afterwards.
                foreach (NXOpen.Drawings.DraftingDrawingSheet drawingSheet in workPart.DraftingDrawingSheets)
                {
                    if (drawingSheet.Name == oldname && drawingSheet != myNewDrawingSheet1)
                    {
                        NXOpen.Session.UndoMarkId mk = NxSession.SetUndoMark(NXOpen.Session.MarkVisibility.Invisible, StringTable.GetString(6240));
                        NXOpen.TaggedObject[] objects = { drawingSheet };
                        int status = NxSession.UpdateManager.AddObjectsToDeleteList(objects);
                        NxSession.UpdateManager.DoUpdate(mk);
                        NxSession.DeleteUndoMark(mk, StringTable.GetString(6240));
                        break;
                    }
                }
                myNewDrawingSheet1.SetName(oldname);
            }

            // From here on each call works on whichever sheet is current; on later calls that is
            // the sheet an earlier call drew on.
            oldname = ((NXOpen.NXObject)workPart.DraftingDrawingSheets.CurrentDrawingSheet).Name;

            // GetSetValues returns a flag plus two parallel lists, keys and values. The inner try
            // below zips each pair into a dictionary by index, so each value list must be at least
            // as long as its key list.
            GetSetValues(SettingName, StringTable.GetString(6252), out bool conbool, out List<string> setdic, out List<string> setdiclist);
            // Holds the three color numbers parsed below; only indexes 0 to 2 exist.
            double[] vertexes1 = new double[3];

            // When the setting is absent a fixed string-table text is used; the result is printed
            // in the title area of every style.
            Get_set(SettingName, StringTable.GetString(6264), out string value);
            if (value == null)
                value = StringTable.GetString(6276);

            GetSetValues(SettingName, StringTable.GetString(6286), out bool xcbool, out List<string> xcsetdic, out List<string> xcsetdiclist);

            var xcdic = new Dictionary<string, string>();
            GetSetValues(SettingName, StringTable.GetString(6298), out bool postdbool, out List<string> postdsetdic, out List<string> postdsetdiclist);

            var postddic = new Dictionary<string, string>();
            GetSetValues(SettingName, StringTable.GetString(6312), out bool grouptimebool, out List<string> grouptimesetdic, out List<string> grouptimesetdiclist);

            var grouptimedic = new Dictionary<string, string>();
            GetSetValues(SettingName, StringTable.GetString(6324), out bool modelpathbool, out List<string> modelpathsetdic, out List<string> modelpathsetdiclist);

            var modelpathdic = new Dictionary<string, string>();
            GetSetValues(SettingName, StringTable.GetString(6332), out bool normalparambool, out List<string> normalparamsetdic, out List<string> normalparamsetdiclist);

            var normalparamdic = new Dictionary<string, string>();
            GetSetValues(SettingName, StringTable.GetString(6344), out bool dimensionpostion1bool, out List<string> dimensionpostion1setdic, out List<string> dimensionpostion1setdiclist);
            var dimensionpostion1dic = new Dictionary<string, string>();
            //是否显示程式名
            GetSetValue(SettingName, StringTable.GetString(6356), out bool dimensiongcbool, out string dimensiongcvalue);

            // This one flag switches much of the layout: which margin formulas run, the vertical
            // order of the two orthographic views, where baseY sits, and a flag passed to
            // AddviewTopFront.
            bool dimensiongcdic = dimensiongcvalue == StringTable.GetString(6366);

            GetSetValues(SettingName, StringTable.GetString(6376), out bool touziqiangbool, out List<string> touziqiangsetdic, out List<string> touziqiangsetdiclist);

            var touziqiangdic = new Dictionary<string, string>();
            GetSetValues(SettingName, StringTable.GetString(6386), out bool postnameparambool, out List<string> postnameparamsetdic, out List<string> postnameparamsetdiclist);
            var postnameparamdic = new Dictionary<string, string>();
            //获取明细表高度
            GetSetValue(SettingName, StringTable.GetString(6398), out bool mingxibool, out string mingxivalue);
            // The detail height is parsed outside any local try. A missing or non-numeric setting
            // throws here, and because the exception is not an NXException it leaves the method.
            double hhhhh = double.Parse(mingxivalue);
            // Several failures in this block show one error box: a duplicate key rejected by
            // Dictionary.Add, a number that will not parse, or a value list shorter than its key
            // list. The method then carries on with the dictionaries filled so far, and a later
            // lookup of a key that never got added throws.
            try
            {
                for (int i = 0; i < normalparamsetdic.Count; i++)
                {
                    normalparamdic.Add(normalparamsetdic[i], normalparamsetdiclist[i]);
                }
                for (int i = 0; i < xcsetdic.Count; i++)
                {
                    xcdic.Add(xcsetdic[i], xcsetdiclist[i]);

                }
                for (int i = 0; i < postdsetdic.Count; i++)
                {
                    postddic.Add(postdsetdic[i], postdsetdiclist[i]);

                }
                for (int i = 0; i < grouptimesetdic.Count; i++)
                {
                    grouptimedic.Add(grouptimesetdic[i], grouptimesetdiclist[i]);

                }
                for (int i = 0; i < modelpathsetdic.Count; i++)
                {
                    modelpathdic.Add(modelpathsetdic[i], modelpathsetdiclist[i]);

                }
                for (int i = 0; i < touziqiangsetdic.Count; i++)
                {
                    touziqiangdic.Add(touziqiangsetdic[i], touziqiangsetdiclist[i]);

                }
                for (int i = 0; i < postnameparamsetdic.Count; i++)
                {
                    postnameparamdic.Add(postnameparamsetdic[i], postnameparamsetdiclist[i]);

                }
                for (int i = 0; i < dimensionpostion1setdic.Count; i++)
                {
                    dimensionpostion1dic.Add(dimensionpostion1setdic[i], dimensionpostion1setdiclist[i]);

                }
                //创建画线的颜色
                for (int i = 0; i < setdic.Count; i++)
                {
                    // Each color setting value is parsed in key order into vertexes1. Monochrome
                    // display is then turned off, the triple is passed to SetColor with index 0,
                    // and the color table is reloaded.
                    vertexes1[i] = double.Parse(setdiclist[i]);
                }
                workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                ufSession.Disp.SetColor(0, 0, "", vertexes1);
                ufSession.Disp.LoadColorTable();
            }
            catch (Exception e)
            {
                nxUi.NXMessageBox.Show(StringTable.GetString(6406), NXOpen.NXMessageBox.DialogType.Error, e.ToString());


            }


            // These are sheet-space rectangles for the orthographic views, the isometric view and
            // the detail table. The style branch below fills them, and later steps shrink or move
            // them.
            double viewXmin = 0;
            double viewXmax = 0;
            double viewYmin = 0;
            double viewYmax = 0;
            double isoYmax = 0;
            double isoYmin = 0;
            double isoXmin = 0;
            double isoXmax = 0;
            double tableXmin = 0;
            double tableXmax = 0;
            double tableYmax = 0;
            double tableYmin = 0;
            double tableHeight = 0;
            //根据MCS矩阵创建坐标
            Vector3d MCSVe1 = new Vector3d
            {
                X = Mcs.Orientation.Element.Xx,
                Y = Mcs.Orientation.Element.Xy,
                Z = Mcs.Orientation.Element.Xz
            };
            // MCSVe1, MCSVe2 and MCSVe3 copy the rows of the MCS orientation matrix, its X, Y and
            // Z axis directions. MCSVe1 and MCSVe3 orient the orthographic views, and MCSVe1 with
            // MCSVe2 orient the isometric one.
            Vector3d MCSVe2 = new Vector3d
            {
                X = Mcs.Orientation.Element.Yx,
                Y = Mcs.Orientation.Element.Yy,
                Z = Mcs.Orientation.Element.Yz
            };
            Vector3d MCSVe3 = new Vector3d
            {
                X = Mcs.Orientation.Element.Zx,
                Y = Mcs.Orientation.Element.Zy,
                Z = Mcs.Orientation.Element.Zz
            };
            //获得最大最小体
            AskBodyMax(out double[] bodyMax, out double[] bodyMin, Mcs);
            //获取实际的移动矩阵
            var Tan1 = Tan_MAT_To_ABS(Mcs);
            //获取将模型和5个点反向移动的矩阵
            var Tan2 = Tan_MAT_ABS_To(Mcs);

            //将5个点反向移动回来
            double[] center = new double[3];
            // center is the midpoint of the box on each axis: with min 10 and max 50 it is 50 +
            // (10 - 50) / 2 = 30.
            center[0] = bodyMax[0] + (bodyMin[0] - bodyMax[0]) / 2;
            center[1] = bodyMax[1] + (bodyMin[1] - bodyMax[1]) / 2;
            center[2] = bodyMax[2] + (bodyMin[2] - bodyMax[2]) / 2;
            // Each of these six points takes the box minimum or maximum on one axis and the center
            // on the other two: Cx max Y, L min Y, X min X, R max X, Q max Z, H min Z. They anchor
            // the ordinate dimensions and are mapped into the views.
            Point3d point3dCx = new Point3d(center[0], bodyMax[1], center[2]);
            Point3d point3dL = new Point3d(center[0], bodyMin[1], center[2]);
            Point3d point3dX = new Point3d(bodyMin[0], center[1], center[2]);
            Point3d point3dR = new Point3d(bodyMax[0], center[1], center[2]);
            Point3d point3dQ = new Point3d(center[0], center[1], bodyMax[2]);
            Point3d point3dH = new Point3d(center[0], center[1], bodyMin[2]);

            //移动模型
            point3dCx = XFpoint(point3dCx, Tan2);
            // All six points get the same Tan2 transform. Keep them consistent, since each is
            // later paired with Mcs.Origin in CreateOrdinateDimension and projected through
            // PoiDou.
            point3dL = XFpoint(point3dL, Tan2);
            point3dX = XFpoint(point3dX, Tan2);
            point3dR = XFpoint(point3dR, Tan2);
            point3dQ = XFpoint(point3dQ, Tan2);
            point3dH = XFpoint(point3dH, Tan2);

            //获得距离
            var l1 = Math.Abs(bodyMin[0] - bodyMax[0]);
            // l1, l2 and l3 are the box extents along X, Y and Z. They drive the view scale, the
            // isometric scale, the margin fractions and the size notes.
            var l2 = Math.Abs(bodyMin[1] - bodyMax[1]);
            var l3 = Math.Abs(bodyMin[2] - bodyMax[2]);

            //读取页面布局
            if (iof.style == StringTable.GetString(6116))
            {
                // First style: the layout comes from its own settings group. The key lookups below
                // run after the try, so a missing entry throws KeyNotFoundException, which the
                // outer handler does not catch.
                GetSetValues(SettingName, StringTable.GetString(6426), out bool framebool, out List<string> framesetdic, out List<string> framesetdiclist);
                var framedic = new Dictionary<string, string>();
                try
                {
                    for (int i = 0; i < framesetdic.Count; i++)
                    {
                        framedic.Add(framesetdic[i], framesetdiclist[i]);
                    }
                    // The color setup is repeated with the same vertexes1 values.
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    ufSession.Disp.SetColor(0, 0, "", vertexes1);
                    ufSession.Disp.LoadColorTable();
                }
                catch (Exception e)
                {
                    nxUi.NXMessageBox.Show(StringTable.GetString(6440), NXOpen.NXMessageBox.DialogType.Error, e.ToString());
                }
                viewXmin = double.Parse(framedic[StringTable.GetString(6462)]);
                viewXmax = double.Parse(framedic[StringTable.GetString(6478)]);
                viewYmin = double.Parse(framedic[StringTable.GetString(6494)]);
                viewYmax = double.Parse(framedic[StringTable.GetString(6510)]);
                isoXmin = double.Parse(framedic[StringTable.GetString(6526)]);
                isoXmax = double.Parse(framedic[StringTable.GetString(6542)]);
                isoYmin = double.Parse(framedic[StringTable.GetString(6558)]);
                isoYmax = double.Parse(framedic[StringTable.GetString(6574)]);
                tableXmin = double.Parse(framedic[StringTable.GetString(6590)]);
                tableXmax = double.Parse(framedic[StringTable.GetString(6606)]);
                tableYmin = double.Parse(framedic[StringTable.GetString(6622)]);
                tableYmax = double.Parse(framedic[StringTable.GetString(6638)]);
            }
            else if (iof.style == StringTable.GetString(6160))
            {
                // Second style, first setup: all rectangles come from the position settings, and
                // `after` chooses which of two key sets describes the table.
                if (setupnum == 0)
                {
                    viewXmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6462)]);
                    viewXmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6478)]);
                    viewYmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6494)]);
                    viewYmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6510)]);
                    isoXmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6526)]);
                    isoXmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6542)]);
                    isoYmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6558)]);
                    isoYmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6574)]);
                    if (after)
                    {
                        tableXmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6590)]);
                        tableXmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6606)]);
                        tableYmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6622)]);
                        tableYmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6638)]);
                    }
                    else
                    {
                        tableXmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6654)]);
                        tableXmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6670)]);
                        tableYmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6686)]);
                        tableYmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6702)]);
                    }
                }
                else
                {
                    // Later setups in the second style stack under the previous one, because
                    // PageYmin, left by the previous call, is the bottom of what it drew. Example:
                    // PageYmin 150 gives a view top of 145 and an isometric band from 85 to 145.
                    viewXmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6462)]);
                    viewYmax = PageYmin - 5;
                    isoXmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6526)]);
                    isoXmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6542)]);
                    isoYmin = PageYmin - 65;
                    isoYmax = PageYmin - 5;
                    if (after)
                    {
                        // With after, the table keeps its configured width and runs from 15 up to
                        // the view top. The view bottom starts 60 below the view top and is
                        // recomputed later.
                        viewXmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6478)]);
                        viewYmin = PageYmin - 65;
                        tableXmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6590)]);
                        tableXmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6606)]);
                        tableYmin = 15;
                        tableYmax = PageYmin - 5;
                    }
                    else
                    {
                        // Without after, the table's left edge becomes the view's right edge and
                        // both share one vertical span, so the views sit beside the table.
                        tableXmin = double.Parse(dimensionpostion1dic[StringTable.GetString(6654)]);
                        viewXmax = tableXmin;
                        tableXmax = double.Parse(dimensionpostion1dic[StringTable.GetString(6670)]);
                        tableYmin = 15;
                        tableYmax = PageYmin - 5;
                        viewYmin = tableYmin;
                    }
                }
            }
            else if (iof.style == StringTable.GetString(6032))
            {
                // Third style reads its rectangles the same way as the first, from its own
                // settings group and with its own error text.
                GetSetValues(SettingName, StringTable.GetString(6718), out bool framebool, out List<string> framesetdic, out List<string> framesetdiclist);
                var framedic = new Dictionary<string, string>();
                try
                {
                    for (int i = 0; i < framesetdic.Count; i++)
                    {
                        framedic.Add(framesetdic[i], framesetdiclist[i]);
                    }
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    ufSession.Disp.SetColor(0, 0, "", vertexes1);
                    ufSession.Disp.LoadColorTable();
                }
                catch (Exception e)
                {
                    nxUi.NXMessageBox.Show(StringTable.GetString(6732), NXOpen.NXMessageBox.DialogType.Error, e.ToString());
                }
                viewXmin = double.Parse(framedic[StringTable.GetString(6462)]);
                viewXmax = double.Parse(framedic[StringTable.GetString(6478)]);
                viewYmin = double.Parse(framedic[StringTable.GetString(6494)]);
                viewYmax = double.Parse(framedic[StringTable.GetString(6510)]);
                isoXmin = double.Parse(framedic[StringTable.GetString(6526)]);
                isoXmax = double.Parse(framedic[StringTable.GetString(6542)]);
                isoYmin = double.Parse(framedic[StringTable.GetString(6558)]);
                isoYmax = double.Parse(framedic[StringTable.GetString(6574)]);
                tableXmin = double.Parse(framedic[StringTable.GetString(6590)]);
                tableXmax = double.Parse(framedic[StringTable.GetString(6606)]);
                tableYmin = double.Parse(framedic[StringTable.GetString(6622)]);
                tableYmax = double.Parse(framedic[StringTable.GetString(6638)]);
            }

            //获得基础偏移
            int digitNum3 = bodyMin[2].ToString(StringTable.GetString(3148)).Length > bodyMax[2].ToString(StringTable.GetString(3148)).Length ? bodyMin[2].ToString(StringTable.GetString(3148)).Length : bodyMax[2].ToString(StringTable.GetString(3148)).Length;
            // Each digitNum is the longer character count of an axis' min and max, both formatted
            // with the same pattern; lengths 6 and 4 give 6. digitNum4 takes the wider of Y and Z
            // and digitNum5 the X count. They reserve room for dimension text at 3.5 units per
            // character.
            int digitNum1 = bodyMin[1].ToString(StringTable.GetString(3148)).Length > bodyMax[1].ToString(StringTable.GetString(3148)).Length ? bodyMin[1].ToString(StringTable.GetString(3148)).Length : bodyMax[1].ToString(StringTable.GetString(3148)).Length;
            int digitNum2 = bodyMin[0].ToString(StringTable.GetString(3148)).Length > bodyMax[0].ToString(StringTable.GetString(3148)).Length ? bodyMin[0].ToString(StringTable.GetString(3148)).Length : bodyMax[0].ToString(StringTable.GetString(3148)).Length;
            int digitNum4 = digitNum1 > digitNum3 ? digitNum1 : digitNum3;
            int digitNum5 = digitNum2;
            // topMDImargin1 (4) is also the minimum clearance the dimension placement keeps
            // between a dimension position and the mapped origin or its neighbour.
            double topMDImargin1 = 4;
            double topOriginalMargin = 3;
            // specialNum0 is 10 when the minimum X is within 0.001 of zero, and specialNum00 is 10
            // only when minimum X and minimum Y both are. Both shrink the isometric width, and
            // specialNum0 also shifts its center right.
            int specialNum0 = Math.Abs(bodyMin[0]) < 0.001 ? 10 : 0;
            int specialNum00 = Math.Abs(bodyMin[0]) < 0.001 && Math.Abs(bodyMin[1]) < 0.001 ? 10 : 0;

            // These margins are reserved around the model inside the view rectangle. topDemisionX
            // and topDemisionXmin come off the width, and topDemisionX also lies left of the
            // model's center line. The other three come off the height, and each branch below
            // fills them.
            double topDemisionX = 0;
            double topDemisionXmin = 0;
            double topDemisionY = 0;
            double topDemisionYmin = 0;
            double demisionYmin = 0;
            #region//计算上部
            // With this flag each character counts 3.5 * 0.8 = 2.8. For example, digitNum5 = 6
            // gives topDemisionY = 6 * 2.8 + 4 + 1 = 21.8, before a positive maximum Y is added.
            if (dimensiongcdic)
            {
                //计算最大和最小的框架距离
                topDemisionY = digitNum5 * 3.5 * 0.8 + topMDImargin1 + 1;
                if (bodyMax[1] > 0) topDemisionY = topDemisionY + bodyMax[1];
                topDemisionX = digitNum4 * 3.5 * 0.8 + topMDImargin1 + topOriginalMargin;

                //计算横坐标
                if (Math.Abs(bodyMin[0]) < 0.001)
                {
                    // A minimum X within 0.001 of zero gets a fixed left margin of 16.
                    topDemisionXmin = 16;
                }
                else
                {
                    topDemisionXmin = 0;
                    if (!after)
                    {
                        // Solves for a margin m with m + c1 * (a1 - m) = 16: the margin plus the
                        // scaled part of the model left of the origin adds up to 16, so m = (16 -
                        // c1 * a1) / (1 - c1). Example: a1 = 200 and c1 = 0.05 give 6.32, and 6.32
                        // + 0.05 * 193.68 = 16. When c1 * a1 already reaches 16 the margin is 3;
                        // with after it stays 0.
                        var a1 = viewXmax - viewXmin - topDemisionX;//除数
                        var b1 = 16 / a1;//大外框最低限度
                        var c1 = bodyMin[0] / l1;
                        if (c1 < b1)
                        {
                            topDemisionXmin = (16 - c1 * a1) / (1 - c1);
                        }
                        else
                        {
                            topDemisionXmin = 3;
                        }

                    }
                }

                //计算纵坐标
                if (Math.Abs(bodyMin[2]) < 0.00001)
                {
                    topDemisionYmin = 16;
                }
                else
                {
                    // The vertical margin uses the same solve. The span is the width left after
                    // both horizontal margins, the fraction is bodyMin[2] / l1, and the fallback
                    // is 3.5. A minimum Z within 0.00001 of zero gets 16 instead.
                    var a2 = viewXmax - viewXmin - topDemisionX - topDemisionXmin;
                    var b2 = 16 / a2;
                    var c2 = bodyMin[2] / l1;
                    if (c2 < b2)
                    {
                        topDemisionYmin = (16 - c2 * a2) / (1 - c2);
                    }
                    else
                    {
                        topDemisionYmin = 3.5;
                    }
                }
                //计算高度
                if (Math.Abs(bodyMin[1]) < 0.0001)
                {
                    demisionYmin = 16;
                }
                else
                {
                    // When l1 exceeds l2 + l3, the span is the usable width and the fraction uses
                    // l1. Otherwise the span is the usable height less 6 and the fraction uses l2
                    // + l3. The same solve then targets 11 instead of 16, with 0 as the fallback.
                    double a3;
                    double b3;
                    if (l1 > l3 + l2)
                    {
                        a3 = (viewXmax - viewXmin - topDemisionX - topDemisionXmin);
                        b3 = bodyMin[1] / l1;
                    }
                    else
                    {
                        a3 = viewYmax - viewYmin - topDemisionY - topDemisionYmin - 6;
                        b3 = bodyMin[1] / (l2 + l3);

                    }
                    var a4 = 11 / a3;
                    if (b3 < a4)
                    {
                        demisionYmin = (11 - b3 * a3) / (1 - b3);
                    }
                    else
                    {
                        demisionYmin = 0;
                    }

                    // After the solve, a positive maximum Z and a negative minimum Y are added on
                    // as magnitudes.
                    if (bodyMax[2] > 0)
                        demisionYmin = demisionYmin + bodyMax[2];
                    if (bodyMin[1] < 0) demisionYmin = demisionYmin - bodyMin[1];
                }
            }
            else
            {
                // Without the flag each character counts the full 3.5. For example, digitNum4 = 6
                // gives topDemisionX = 21 + 4 + 3 = 28, and topDemisionY starts at 3 plus a
                // positive maximum Z.
                topDemisionY = 3;
                if (bodyMax[2] > 0) topDemisionY = topDemisionY + bodyMax[2];
                topDemisionX = digitNum4 * 3.5 + topMDImargin1 + topOriginalMargin;

                //计算横坐标
                if (Math.Abs(bodyMin[0]) < 0.001)
                {
                    topDemisionXmin = 16;
                }
                else
                {
                    // This is the same horizontal solve as in the other branch. Example: a1 = 200
                    // and c1 = -0.5 (half the model left of the origin) give (16 + 100) / 1.5 =
                    // 77.33, and 77.33 - 0.5 * 122.67 = 16.
                    topDemisionXmin = 0;
                    if (!after)
                    {
                        var a1 = viewXmax - viewXmin - topDemisionX;//除数
                        var b1 = 16 / a1;//大外框最低限度
                        var c1 = bodyMin[0] / l1;
                        if (c1 < b1)
                        {
                            topDemisionXmin = (16 - c1 * a1) / (1 - c1);
                        }
                        else
                        {
                            topDemisionXmin = 3;
                        }

                    }
                }

                //计算纵坐标
                if (Math.Abs(bodyMin[2]) < 0.0001)
                {
                    demisionYmin = 16;
                }
                else
                {
                    // For the lower margin, the width-based or height-based span is chosen as
                    // above, then solved for 16 with a fallback of 3. A negative minimum Z and a
                    // positive maximum Y are then added as magnitudes.
                    double kksa;
                    double kksb;
                    if (l1 > l2 + l3)
                    {
                        kksa = viewXmax - viewXmin - topDemisionX - topDemisionXmin;
                        kksb = bodyMin[2] / l1;
                    }
                    else
                    {
                        kksa = viewYmax - viewYmin - topDemisionY - 6;
                        kksb = bodyMin[2] / (l2 + l3);
                    }
                    var kksc = 16 / kksa;
                    if (kksb < kksc)
                        demisionYmin = (16 - kksb * kksa) / (1 - kksb);
                    else
                    {
                        demisionYmin = 3;
                    }


                    if (bodyMin[2] < 0)
                        demisionYmin = demisionYmin - bodyMin[2];
                    if (bodyMax[1] > 0) demisionYmin = demisionYmin + bodyMax[1];
                }

                // The X text allowance is added after the solve, so it also applies when a minimum
                // Z near zero set the fixed 16.
                demisionYmin = demisionYmin + digitNum5 * 3.5;
                //计算高度
                if (Math.Abs(bodyMin[1]) < 0.0001)
                {
                    topDemisionYmin = 16;
                }
                else
                {
                    // The height-based span here subtracts demisionYmin, so that margin must
                    // already be final; the order of these two blocks matters.
                    double kkab;
                    double kkac;
                    if (l1 > l2 + l3)
                    {
                        kkab = viewXmax - viewXmin - topDemisionX - topDemisionXmin;
                        kkac = bodyMin[1] / l1;
                    }
                    else
                    {
                        kkab = viewYmax - viewYmin - topDemisionY - demisionYmin - 6;
                        kkac = bodyMin[1] / (l2 + l3);
                    }
                    double kkah = 16 / kkab;
                    if (kkac < kkah)
                    {
                        topDemisionYmin = (16 - kkac * kkab) / (1 - kkac);
                    }
                    else
                    {
                        topDemisionYmin = 3;
                    }
                }
            }
            #endregion

            //获取明细表的列
            if (after || iof.style == StringTable.GetString(6032))
            {
                // pageOffsets is rebuilt on every call. The order settings are sorted with Sort,
                // then each column whose show value equals the enable text is added with its
                // configured width. Later and third-style pages use one settings group, other
                // pages another. An order key without a show or width entry throws.
                pageOffsets.Clear();
                GetSetValues(SettingName, StringTable.GetString(6750), out bool showbool, out List<string> showsetdic, out List<string> showsetdiclist);
                var showdic = new Dictionary<string, bool>();
                for (int i = 0; i < showsetdic.Count; i++)
                {
                    showdic.Add(showsetdic[i], showsetdiclist[i] == StringTable.GetString(6760));
                }
                GetSetValues(SettingName, StringTable.GetString(6766), out bool orderbool, out List<string> ordersetdic, out List<string> ordersetdiclist);
                GetSetValues(SettingName, StringTable.GetString(6776), out bool widthbool, out List<string> widthsetdic, out List<string> widthsetdiclist);
                var orderdic = new Dictionary<string, int>();
                for (int i = 0; i < ordersetdic.Count; i++)
                {
                    orderdic.Add(ordersetdic[i], int.Parse(ordersetdiclist[i]));
                }
                var widthdic = new Dictionary<string, double>();
                for (int i = 0; i < widthsetdic.Count; i++)
                {
                    widthdic.Add(widthsetdic[i], double.Parse(widthsetdiclist[i]));
                }
                Sort(ref orderdic);
                foreach (KeyValuePair<string, int> column in orderdic)
                {
                    if (showdic[column.Key])
                    {
                        pageOffsets.Add(column.Key, widthdic[column.Key]);
                    }
                }
            }
            else
            {
                pageOffsets.Clear();
                GetSetValues(SettingName, StringTable.GetString(6786), out bool showbool, out List<string> showsetdic, out List<string> showsetdiclist);
                var showdic = new Dictionary<string, bool>();
                for (int i = 0; i < showsetdic.Count; i++)
                {
                    showdic.Add(showsetdic[i], showsetdiclist[i] == StringTable.GetString(6760));
                }
                GetSetValues(SettingName, StringTable.GetString(6802), out bool orderbool, out List<string> ordersetdic, out List<string> ordersetdiclist);
                GetSetValues(SettingName, StringTable.GetString(6818), out bool widthbool, out List<string> widthsetdic, out List<string> widthsetdiclist);
                var orderdic = new Dictionary<string, int>();
                for (int i = 0; i < ordersetdic.Count; i++)
                {
                    orderdic.Add(ordersetdic[i], int.Parse(ordersetdiclist[i]));
                }
                var widthdic = new Dictionary<string, double>();
                for (int i = 0; i < widthsetdic.Count; i++)
                {
                    widthdic.Add(widthsetdic[i], double.Parse(widthsetdiclist[i]));
                }
                Sort(ref orderdic);
                foreach (KeyValuePair<string, int> column in orderdic)
                {
                    if (showdic[column.Key])
                    {
                        pageOffsets.Add(column.Key, widthdic[column.Key]);
                    }
                }
                // The aggregate picks one group with the shared delegate. When the column keyed by
                // string 2390 is shown, its width becomes that group's name length * 3.5 + 2, so a
                // 10-character name gives 37; a null group gives 4. Aggregate throws on an empty
                // group list.
                NXOpen.CAM.CAMObject longestGroup = mcssetup.Value.Aggregate(DelegateCache.Instance.SelectLargerNamedGroup).group;
                if (pageOffsets.ContainsKey(StringTable.GetString(2390)))
                    pageOffsets[StringTable.GetString(2390)] = longestGroup == null ? 4 : longestGroup.Name.Length * 3.5 + 2;
            }

            //计算视图比例
            int groupCount = mcssetup.Value.Count;
            // Column widths are relative: columnScale stretches their sum to the table width, and
            // the row height follows. Example: table width 180 and widths summing to 150 give
            // columnScale 1.2 and rowHeight 7.2.
            double tableWidth = tableXmax - tableXmin;
            double columnTotal = 0;
            foreach (double width in pageOffsets.Values.ToArray())
            {
                columnTotal += width;
            }
            double columnScale = tableWidth / columnTotal;
            double rowHeight = 6 * columnScale;
            double viewGap = 3;
            // Rows reserved are groupCount + 2 for up to 21 groups, otherwise 21. Example: 5
            // groups give 7 * 7.2 = 50.4 plus tableYmin; tableYmin is taken off again once the
            // views are placed.
            tableHeight = rowHeight * (groupCount > 21 ? 21 : groupCount + 2) + tableYmin;
            double demWidthY;
            // demWidthY is the height left for the two stacked orthographic views after every
            // margin and two gaps. In dynamic mode, and for later pages with after, the table
            // height is measured from the view top; the third style's dynamic table counts as 15.
            if (dongtai)
            {
                if (iof.style == StringTable.GetString(6032))
                    tableHeight = 15;
                demWidthY = viewYmax - tableHeight - topDemisionYmin - demisionYmin - topDemisionY - viewGap * 2;
            }
            else
            {
                if (setupnum > 0 && after)
                    demWidthY = viewYmax - tableHeight - topDemisionYmin - demisionYmin - topDemisionY - viewGap * 2;
                else
                    demWidthY = viewYmax - viewYmin - topDemisionYmin - demisionYmin - topDemisionY - viewGap * 2;
            }
            double demWidthX = viewXmax - viewXmin - topDemisionX - topDemisionXmin;
            double scaleX = demWidthX / l1;
            double scaleY = demWidthY / (l2 + l3);
            // The smaller scale is used so the model fits both ways. Example: demWidthX 150 over
            // l1 300 gives 0.5, and demWidthY 100 over l2 + l3 = 250 gives 0.4. So 0.4 wins and
            // the model draws 120 wide.
            double viewScale = scaleX < scaleY ? scaleX : scaleY;
            double modelWidth = viewScale * l1;
            double modelDepth = viewScale * l3;
            double modelHeight = viewScale * l2;
            if (setupnum == 0 || after)
            {
                // For the first setup or with after, the view bottom is pulled up to enclose
                // exactly the stacked margins, gaps and scaled model heights.
                viewYmin = viewYmax - topDemisionYmin - modelDepth - demisionYmin - viewGap * 2 - modelHeight - topDemisionY;
            }
            // Until here tableHeight included tableYmin; from now on it is the table's own height.
            tableHeight -= tableYmin;
            if (after)
            {
                // With after, the table sits right below the views. PageYmin, the bottom of what
                // this call used, is kept for the next call to stack under.
                PageYmin = viewYmin - tableHeight;
                tableYmax = viewYmin;
            }
            else
            {
                if (iof.style != StringTable.GetString(6032))
                {
                    // Otherwise (outside the third style) PageYmin is the lower of the view bottom
                    // and the table bottom, and the table moves so its bottom is there. Example:
                    // viewYmin 120, tableYmax 200 and tableHeight 50 give min(120, 150) = 120, so
                    // the table runs from 120 to 170.
                    PageYmin = viewYmin < tableYmax - tableHeight ? viewYmin : tableYmax - tableHeight;
                    tableYmin = PageYmin;
                    tableYmax = tableYmin + tableHeight;
                }
            }

            //辅助视图位置
            NXOpen.View baseV00 = null;
            if (after && iof.style != StringTable.GetString(6032))
            {
                // The isometric view exists only with after outside the third style. Otherwise
                // baseV00 stays null and its origin marker is skipped. Its band starts at the
                // recomputed view bottom.
                isoYmin = viewYmin;
                // The isometric scale fits the XY diagonal across the width and the diagonal plus
                // l3 up the height. Example: l1 300 and l2 400 give a diagonal of 500. With width
                // 100, height 120 and l3 100, both scales give 0.2.
                double diagonal = Math.Sqrt(Math.Pow(l2, 2) + Math.Pow(l1, 2));
                double isoHeight = isoYmax - isoYmin;
                double isoWidth = isoXmax - specialNum0 - specialNum00 - isoXmin;
                var widthScale = isoWidth / diagonal;
                var heightScale = isoHeight / (diagonal + l3);
                double isoScale = widthScale < heightScale ? widthScale : heightScale;
                Point3d center1 = new Point3d(isoXmin + specialNum0 + isoWidth / 2, isoYmin + (isoYmax - isoYmin) / 2, 0.0);
                Point3d origin = new Point3d(0, 0, 0);
                // xl and yl are unit vectors and perpendicular, since their dot product is 0. pp3,
                // built from the zero origin and the MCS X and Y axes, carries them into MCS
                // orientation, and v2 completes the frame as their cross product.
                double[] pp3 = Tan_MAT_ABS_To(origin, MCSVe1, MCSVe2);
                double[] xl = { 0.7071067811865475, 0.7071067811865475, 0 };
                double[] yl = { -0.408248290463863, 0.40824829046386296, 0.816496580927726 };
                xl = XFpoint(xl, pp3);
                yl = XFpoint(yl, pp3);
                Vector3d v0 = new Vector3d();
                v0.X = xl[0];
                v0.Y = xl[1];
                v0.Z = xl[2];
                Vector3d v1 = new Vector3d();
                v1.X = yl[0];
                v1.Y = yl[1];
                v1.Z = yl[2];
                Vector3d v2 = GetVec_CrossProduct(v0, v1);
                AddviewIso(Mcs.Origin, v0, v2, isoScale, center1, touziqiangdic[StringTable.GetString(6834)] == StringTable.GetString(6844), out baseV00);
                double[] s = new double[4];
                s[0] = isoXmin;
                s[1] = isoYmin;
                // Each view border extends 20 past the right edge of its rectangle; the two
                // orthographic views below get the same treatment.
                s[2] = isoXmax + 20;
                s[3] = isoYmax;
                SetBord(baseV00, s);
            }

            //创建辅助视图
            double AddVg = 0;
            // baseY is the line between the two orthographic views; dimensiongcdic decides which
            // scaled extent lies above it. AddVg stays 0 on the first setup. On later setups it
            // records the top of the stacked content, which the second style uses for its
            // separator band.
            double baseY;
            if (setupnum == 0)
            {
                if (dimensiongcdic)
                    baseY = viewYmax - topDemisionYmin - modelDepth - viewGap;
                else
                    baseY = viewYmax - topDemisionYmin - modelHeight - viewGap;
            }
            else
            {
                if (after)
                {
                    AddVg = viewYmax;
                    if (dimensiongcdic)
                        baseY = viewYmax - topDemisionYmin - modelDepth - viewGap;
                    else
                        baseY = viewYmax - topDemisionYmin - modelHeight - demisionYmin - viewGap;
                }
                else
                {
                    // Without after, the stack height is measured up from viewYmin. If it passes
                    // the table top, the views are laid out upward from viewYmin; otherwise the
                    // view top is pinned to tableYmax and the views hang from it.
                    AddVg = viewYmin + topDemisionYmin + modelDepth + demisionYmin + viewGap * 2 + modelHeight + topDemisionY;
                    if (AddVg > tableYmax)
                    {
                        if (dimensiongcdic)
                            baseY = viewYmin + topDemisionY + modelHeight + demisionYmin + viewGap;
                        else
                            baseY = viewYmin + topDemisionY + modelDepth + demisionYmin + viewGap;
                    }
                    else
                    {
                        viewYmax = tableYmax;
                        if (dimensiongcdic)
                            baseY = viewYmax - topDemisionYmin - modelDepth - viewGap;
                        else
                            baseY = viewYmax - topDemisionYmin - modelHeight - demisionYmin - viewGap;
                    }
                }
            }
            //创建图形
            Point3d p1;
            Point3d p2;
            //判断投影方式
            double AddVgX = viewXmin + topDemisionX + modelWidth / 2;
            // Both views share one center X: the left margin plus half the scaled width. With the
            // flag p1 goes below baseY and p2 above; without it the order flips.
            if (dimensiongcdic)
            {
                p1 = new Point3d(AddVgX, baseY - viewGap - demisionYmin - modelHeight / 2, 0);
                p2 = new Point3d(AddVgX, baseY + viewGap + modelDepth / 2, 0);
            }
            else
            {
                p1 = new Point3d(AddVgX, baseY + viewGap + modelHeight / 2, 0);
                p2 = new Point3d(AddVgX, baseY - demisionYmin - viewGap - modelDepth / 2, 0);
            }
            // AddviewTopFront receives the MCS origin, its X and Z axes, the common scale and both
            // centers. It returns the two views used for all later mapping and dimensions.
            AddviewTopFront(Mcs.Origin, MCSVe1, MCSVe3, viewScale, p1, p2, dimensiongcdic, touziqiangdic[StringTable.GetString(6366)] == StringTable.GetString(6844), touziqiangdic[StringTable.GetString(6852)] == StringTable.GetString(6844), out NXOpen.View baselV1, out NXOpen.View baselV2);
            double[] baseS1 = new double[4];
            baseS1[0] = viewXmin;
            baseS1[1] = viewYmin;
            baseS1[2] = viewXmax + 20;
            baseS1[3] = viewYmax;
            double[] baseS2 = new double[4];
            baseS2[0] = viewXmin;
            baseS2[1] = viewYmin;
            baseS2[2] = viewXmax + 20;
            baseS2[3] = viewYmax;
            SetBord(baselV1, baseS1);
            SetBord(baselV2, baseS2);
            //添加尺寸
            double[] p = new double[3];
            Point3d origin1 = new Point3d();
            double[] kah = new double[2];
            double[] kai = new double[2];
            double[] kaj = new double[2];
            double[] point1 = PoiDou2(origin1);
            double[] point2 = PoiDou2(origin1);
            double[] point3 = PoiDou2(origin1);
            double[] point4 = PoiDou2(origin1);
            double[] point5 = PoiDou2(origin1);
            double[] point6 = PoiDou2(origin1);
            var MyNewView = baselV1;
            var MyNewViewR = baselV2;
            // p is the MCS origin in model coordinates. MapModelToDrawing turns it into sheet
            // coordinates in each view: kah in the first view, kai in the second.
            p[0] = Mcs.Origin.X;
            p[1] = Mcs.Origin.Y;
            p[2] = Mcs.Origin.Z;
            //将模型中的点映射到图样平面上
            double[] p1a = PoiDou(point3dCx);//映射到图纸的上点
            double[] p1b = PoiDou(point3dL);//映射到图纸的下点
            double[] p1c = PoiDou(point3dX);//映射到图纸的左点
            double[] p1d = PoiDou(point3dR);//映射到图纸的右点
            double[] p1e = PoiDou(point3dQ);//映射到图纸的前点
            double[] p1f = PoiDou(point3dH);//映射到图纸的后点
            ufSession.View.MapModelToDrawing(MyNewView.Tag, p, kah);//映射到图纸的原点
            ufSession.View.MapModelToDrawing(MyNewViewR.Tag, p, kai);//映射到图纸的原点

            // The Y and X face points map through the first view, and the max-Z and min-Z points
            // through the second, matching where their dimensions are created.
            ufSession.View.MapModelToDrawing(MyNewView.Tag, p1a, point1);
            ufSession.View.MapModelToDrawing(MyNewView.Tag, p1b, point2);
            ufSession.View.MapModelToDrawing(MyNewView.Tag, p1c, point3);
            ufSession.View.MapModelToDrawing(MyNewView.Tag, p1d, point4);
            ufSession.View.MapModelToDrawing(MyNewViewR.Tag, p1e, point5);
            ufSession.View.MapModelToDrawing(MyNewViewR.Tag, p1f, point6);
            NXOpen.Annotations.CustomSymbol templet1 = null;
            NXOpen.Annotations.CustomSymbol templet2 = null;
            NXOpen.Annotations.CustomSymbol templet0 = null;
            // For each name the last matching symbol wins. templet1 and templet2 come from one
            // else-if chain, while templet0 is checked on its own.
            foreach (NXOpen.Annotations.CustomSymbol customsymbol in workPart.Annotations.CustomSymbols)
            {
                if (customsymbol.SymbolName == StringTable.GetString(6866))
                {
                    templet1 = customsymbol;
                }
                else if (customsymbol.SymbolName == StringTable.GetString(6874))
                {
                    templet2 = customsymbol;
                }

                if (customsymbol.SymbolName == StringTable.GetString(6882))
                {
                    templet0 = customsymbol;
                }
            }
            // The origin marker symbols are put at the mapped MCS origin of each view.
            PutSymbol(Dou2Poi(kah), templet1);
            PutSymbol(Dou2Poi(kai), templet2);
            if (baseV00 != null && iof.style != StringTable.GetString(6032))
            {
                ufSession.View.MapModelToDrawing(baseV00.Tag, p, kaj);
                PutSymbol(Dou2Poi(kaj), templet0);
            }

            // Every other custom symbol on the part is unblanked, redisplayed and passed to Smart.
            foreach (NXOpen.Annotations.CustomSymbol customsymbol in workPart.Annotations.CustomSymbols)
            {
                if (customsymbol != templet1 && customsymbol != templet2 && customsymbol != templet0)
                {
                    customsymbol.Unblank();
                    customsymbol.RedisplayObject();
                    Smart(customsymbol);
                }
            }



            // userName, userName1 and userName2 end up as the X, Y and Z labels written into the
            // title area. The *ans flags record that a dimension position was pushed away and are
            // passed as CreateOrdinateDimension's second argument.
            string userName = "";
            string userName1 = "";
            string userName2 = "";
            bool topans = false;
            bool leftans = false;
            bool rightans = false;
            bool topans0 = false;
            bool leftans0 = false;
            bool rightans0 = false;
            double[] point01 = new double[3];
            double[] point02 = new double[3];
            double[] point03 = new double[3];
            double[] point04 = new double[3];
            double[] point05 = new double[3];
            double[] point06 = new double[3];
            //Y方向尺寸
            if (Math.Abs(bodyMax[1]) < 0.0001)
            {
                // Maximum Y is zero, so only the min-Y face is dimensioned, at its mapped height.
                // If that is less than 4 above the mapped origin it is pushed to exactly 4 above;
                // a gap of 1.5 moves it up by 2.5.
                userName1 = StringTable.GetString(6892);
                point01[0] = point4[0] - topMDImargin1;
                point01[1] = point2[1];
                point01[2] = 0;
                double Difference1 = point01[1] - kah[1];
                if (Difference1 < topMDImargin1)
                {
                    point01[1] = point01[1] + (topMDImargin1 - Difference1);

                    topans = true;
                }
                CreateOrdinateDimension(MyNewView, topans, true, false, Mcs.Origin, point3dL, point01, true, postnameparamdic);
            }
            else if (Math.Abs(bodyMin[1]) < 0.0001)
            {
                // Minimum Y is zero, so the max-Y face gets the single dimension, kept at least 4
                // below the mapped origin.
                userName1 = StringTable.GetString(6904);
                point02[0] = point4[0] - topMDImargin1;
                point02[1] = point1[1];
                point02[2] = 0;
                double Difference2 = kah[1] - point02[1];
                if (Difference2 < topMDImargin1)
                {
                    point02[1] = point02[1] - (topMDImargin1 - Difference2);
                    topans = true;
                }
                CreateOrdinateDimension(MyNewView, topans, true, false, Mcs.Origin, point3dCx, point02, true, postnameparamdic);
            }
            else
            {
                point01[0] = point4[0] - topMDImargin1;
                point01[1] = point2[1];
                point01[2] = 0;
                point02[0] = point4[0] - topMDImargin1;
                point02[1] = point1[1];
                point02[2] = 0;
                // Both faces are dimensioned. The two face heights and the origin height (tagged
                // 9) are sorted with the shared comparer, and selectp1 == 1 means the origin tag
                // ended in the middle slot.
                List<IntAndDouble> p1s = new List<IntAndDouble>();
                IntAndDouble p1i = new IntAndDouble
                {
                    item = 1,
                    num = point2[1]
                };
                IntAndDouble p2i = new IntAndDouble
                {
                    item = 9,
                    num = kah[1]
                };
                IntAndDouble p3i = new IntAndDouble
                {
                    item = 0,
                    num = point1[1]
                };
                p1s.Add(p1i);
                p1s.Add(p2i);
                p1s.Add(p3i);
                p1s.Sort(DelegateCache.Instance.CompareFirstNumber);
                int selectp1 = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (p1s[i].item == 9)
                        selectp1 = i;
                }

                if (selectp1 == 1)
                {
                    // With the origin in the middle, the label depends on whether the two
                    // distances agree within 0.001. Each dimension closer than 4 to the origin is
                    // moved to exactly 4 from it.
                    var Difference1 = point2[1] - kah[1];
                    var Difference2 = kah[1] - point1[1];
                    if (Math.Abs(Difference1 - Difference2) < 0.001)
                    {
                        userName1 = StringTable.GetString(6916);
                    }
                    else
                        userName1 = StringTable.GetString(6926);
                    if (Difference1 < 4)
                    {
                        topans = true;
                        point01[1] = kah[1] + 4;
                    }
                    if (Difference2 < 4)
                    {
                        topans0 = true;
                        point02[1] = kah[1] - 4;
                    }

                }
                else
                {
                    // With the origin at one end, the label adds the box's distance from the Tan1
                    // reference, and positions are pushed out in a chain. Example: point1 at 102
                    // and origin 100 differ by 2, so point02 moves to 104. point2 at 106 is then 2
                    // from it, so point01 moves to 108.
                    if (point2[1] - kah[1] > 0)
                    {
                        var Difference1 = point1[1] - kah[1];
                        var Difference2 = bodyMax[1] - Tan1[1];
                        userName1 = StringTable.GetString(6942) + Difference2.ToString(StringTable.GetString(6954));
                        var Difference3 = 4 - Difference1;
                        if (Difference1 < 4)
                        {
                            topans0 = true;
                            point02[1] = point1[1] + Difference3;
                        }

                        var VGC = point2[1] - point02[1];
                        if (VGC < 4)
                        {
                            topans = true;
                            point01[1] = point2[1] + (4 - VGC);
                        }
                    }
                    else
                    {
                        // The mirror case below the origin runs the same chain downward, starting
                        // from the min-Y face.
                        var Difference1 = kah[1] - point2[1];
                        var Difference2 = Tan1[1] - bodyMin[1];
                        userName1 = StringTable.GetString(6966) + Difference2.ToString(StringTable.GetString(6954));
                        var Difference3 = 4 - Difference1;
                        if (Difference1 < 4)
                        {
                            topans = true;
                            point01[1] = point2[1] - Difference3;
                        }

                        var VGC = point01[1] - point1[1];
                        if (VGC < 4)
                        {
                            topans0 = true;
                            point02[1] = point1[1] - (4 - VGC);
                        }

                    }
                }

                // In this two-sided case the boolean before postnameparamdic is false for the
                // min-Y dimension and true for the max-Y one.
                CreateOrdinateDimension(MyNewView, topans, true, false, Mcs.Origin, point3dL, point01, false, postnameparamdic);
                CreateOrdinateDimension(MyNewView, topans0, true, false, Mcs.Origin, point3dCx, point02, true, postnameparamdic);
            }

            //X方向尺寸
            if (Math.Abs(bodyMax[0]) < 0.00001)
            {
                // X dimensions follow the Y pattern on the horizontal axis. They are placed 4
                // below the mapped max-Y point, with kah[0] as the origin and 4 as the clearance.
                userName = StringTable.GetString(6978);
                point03[0] = point3[0];
                point03[1] = point1[1] - topMDImargin1;
                point03[2] = 0;
                double xDiff1 = point03[0] - kah[0];
                if (xDiff1 < topMDImargin1)
                {
                    point03[0] = point03[0] + (topMDImargin1 - xDiff1);
                    leftans = true;
                }
                CreateOrdinateDimension(MyNewView, leftans, false, true, Mcs.Origin, point3dX, point03, true, postnameparamdic);
            }
            else if (Math.Abs(bodyMin[0]) < 0.00001)
            {
                userName = StringTable.GetString(6990);
                point04[0] = point4[0];
                point04[1] = point1[1] - topMDImargin1;
                point04[2] = 0;
                double xDiff2 = kah[0] - point04[0];
                if (xDiff2 < topMDImargin1)
                {
                    point04[0] = point04[0] - (topMDImargin1 - xDiff2);
                    leftans = true;
                }
                CreateOrdinateDimension(MyNewView, leftans, false, true, Mcs.Origin, point3dR, point04, true, postnameparamdic);
            }
            else
            {
                point03[0] = point3[0];
                point03[1] = point1[1] - topMDImargin1;
                point03[2] = 0;
                point04[0] = point4[0];
                point04[1] = point1[1] - topMDImargin1;
                point04[2] = 0;
                // The X case sorts with its own shared comparer; selectpx == 1 again means the
                // origin tag is in the middle.
                List<IntAndDouble> pxs = new List<IntAndDouble>();
                IntAndDouble px1 = new IntAndDouble
                {
                    item = 1,
                    num = point3[0]
                };
                IntAndDouble px2 = new IntAndDouble
                {
                    item = 9,
                    num = kah[0]
                };
                IntAndDouble px3 = new IntAndDouble
                {
                    item = 0,
                    num = point4[0]
                };
                pxs.Add(px1);
                pxs.Add(px2);
                pxs.Add(px3);
                pxs.Sort(DelegateCache.Instance.CompareSecondNumber);
                int selectpx = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (pxs[i].item == 9)
                        selectpx = i;
                }

                if (selectpx == 1)
                {
                    var xDiff1 = point3[0] - kah[0];
                    var xDiff2 = kah[0] - point4[0];
                    if (Math.Abs(xDiff1 - xDiff2) < 0.001)
                        userName = StringTable.GetString(7002);
                    else
                        userName = StringTable.GetString(7012);
                    if (xDiff1 < topMDImargin1)
                    {
                        leftans = true;
                        point03[0] = kah[0] + topMDImargin1;
                    }
                    if (xDiff2 < topMDImargin1)
                    {
                        leftans0 = true;
                        point04[0] = kah[0] - topMDImargin1;
                    }
                }
                else
                {
                    if (point3[0] - kah[0] > 0)
                    {
                        // Example: point4 at 101 and origin 100 give xDiff1 = 1, so point04 moves
                        // to 104. point3 at 106 is then 2 from it, so point03 moves to 108.
                        var xDiff1 = point4[0] - kah[0];
                        var xDiff2 = bodyMax[0] - Tan1[0];
                        userName = StringTable.GetString(7028) + xDiff2.ToString(StringTable.GetString(6954));
                        var xDiff3 = topMDImargin1 - xDiff1;
                        if (xDiff1 < topMDImargin1)
                        {
                            leftans0 = true;
                            point04[0] = point4[0] + xDiff3;
                        }
                        var xDiff4 = point3[0] - point04[0];
                        if (xDiff4 < topMDImargin1)
                        {
                            point03[0] = point3[0] + (topMDImargin1 - xDiff4);
                            leftans = true;
                        }
                    }
                    else
                    {
                        var xDiff1 = kah[0] - point3[0];
                        var xDiff2 = Tan1[0] - bodyMin[0];
                        userName = StringTable.GetString(7040) + xDiff2.ToString(StringTable.GetString(6954));
                        var xDiff3 = topMDImargin1 - xDiff1;
                        if (xDiff1 < topMDImargin1)
                        {
                            leftans = true;
                            point03[0] = point3[0] - xDiff3;
                        }
                        var xDiff4 = point03[0] - point4[0];
                        if (xDiff4 < topMDImargin1)
                        {
                            leftans0 = true;
                            point04[0] = point4[0] - (topMDImargin1 - xDiff4);
                        }
                    }
                }

                CreateOrdinateDimension(MyNewView, leftans, false, true, Mcs.Origin, point3dX, point03, true, postnameparamdic);
                CreateOrdinateDimension(MyNewView, leftans0, false, true, Mcs.Origin, point3dR, point04, false, postnameparamdic);
            }

            //Z方向尺寸
            if (Math.Abs(bodyMax[2]) < 0.00001)
            {
                // Z dimensions go in the second view, measured against kai, with the same
                // single-sided cases for a zero maximum or minimum.
                userName2 = StringTable.GetString(7052);
                point05[0] = point4[0] - topMDImargin1;
                point05[1] = point6[1];
                point05[2] = 0;
                var VGC1 = point05[1] - kai[1];
                if (VGC1 < topMDImargin1)
                {
                    point05[1] = point05[1] + (topMDImargin1 - VGC1);
                    rightans = true;
                }
                CreateOrdinateDimension(MyNewViewR, rightans, true, false, Mcs.Origin, point3dH, point05, true, postnameparamdic);
            }
            else if (Math.Abs(bodyMin[2]) < 0.00001)
            {
                userName2 = StringTable.GetString(7064);
                point06[0] = point4[0] - topMDImargin1;
                point06[1] = point5[1];
                point06[2] = 0;
                var VGC1 = kai[1] - point06[1];
                if (VGC1 < topMDImargin1)
                {
                    point06[1] = point06[1] - (topMDImargin1 - VGC1);
                    rightans = true;
                }

                CreateOrdinateDimension(MyNewViewR, rightans, true, false, Mcs.Origin, point3dQ, point06, true, postnameparamdic);
            }
            else
            {
                point05[0] = point4[0] - topMDImargin1;
                point05[1] = point6[1];
                point05[2] = 0;
                point06[0] = point4[0] - topMDImargin1;
                point06[1] = point5[1];
                point06[2] = 0;
                List<IntAndDouble> p2s = new List<IntAndDouble>();
                IntAndDouble p4i = new IntAndDouble
                {
                    item = 1,
                    num = point6[1]
                };
                IntAndDouble p5i = new IntAndDouble
                {
                    item = 9,
                    num = kai[1]
                };
                IntAndDouble p6i = new IntAndDouble
                {
                    item = 0,
                    num = point5[1]
                };
                p2s.Add(p4i);
                p2s.Add(p5i);
                p2s.Add(p6i);
                // The Z case sorts with a third shared comparer; selectp2 == 1 means the origin
                // tag is in the middle.
                p2s.Sort(DelegateCache.Instance.CompareThirdNumber);
                int selectp2 = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (p2s[i].item == 9)
                        selectp2 = i;
                }

                if (selectp2 == 1)
                {
                    var yb = point6[1] - kai[1];
                    var ye = kai[1] - point5[1];
                    if (Math.Abs(yb - ye) < 0.001)
                        userName2 = StringTable.GetString(7076);
                    else
                        userName2 = StringTable.GetString(7094);
                    if (yb < topMDImargin1)
                    {
                        rightans = true;
                        point05[1] = point6[1] + topMDImargin1;
                    }
                    if (ye < topMDImargin1)
                    {
                        rightans0 = true;
                        point06[1] = kai[1] - topMDImargin1;
                    }
                }
                else
                {
                    if (point6[1] - kai[1] > 0)
                    {
                        // In this chain yi carries the first push into the second. With yb = 1, yi
                        // = 3 and point06 = point5 + 3. With ye = 2, yi grows to 5 and point05 =
                        // point6 + 5. The label measures from Tan2[2].
                        var yb = point5[1] - kai[1];
                        var ye = point6[1] - point5[1];
                        var yg = bodyMax[2] - Tan2[2];
                        userName2 = StringTable.GetString(7112) + yg.ToString(StringTable.GetString(6954));
                        var yi = topMDImargin1 - yb;
                        if (yb < topMDImargin1)
                        {
                            point06[1] = point5[1] + yi;
                            yi = yi + (topMDImargin1 - ye);
                            rightans0 = true;
                        }

                        if (ye < topMDImargin1)
                        {
                            rightans = true;
                            point05[1] = point6[1] + yi;
                        }
                    }
                    else
                    {
                        // In the below-origin mirror, point05 moves first and point06 is then kept
                        // 4 below it. The label measures from Tan2[2] down to the minimum Z.
                        var yb = kai[1] - point6[1];
                        var ye = Tan2[2] - bodyMin[2];
                        userName2 = StringTable.GetString(7126) + ye.ToString(StringTable.GetString(6954));
                        var yi = topMDImargin1 - yb;
                        if (yb < topMDImargin1)
                        {
                            point05[1] = point6[1] - yi;
                            rightans = true;
                        }
                        var yf = point05[1] - point5[1];
                        if (yf < topMDImargin1)
                        {
                            yi = topMDImargin1 - yf;
                            rightans0 = true;
                            point06[1] = point5[1] - yi;
                        }
                    }
                }

                CreateOrdinateDimension(MyNewViewR, rightans, true, false, Mcs.Origin, point3dH, point05, true, postnameparamdic);
                CreateOrdinateDimension(MyNewViewR, rightans0, true, false, Mcs.Origin, point3dQ, point06, false, postnameparamdic);
            }

            // The first style fills fixed positions of its template's title block from iof. Each
            // option group puts the same mark text at one position, chosen by the first matching
            // option, and writes nothing when no option matches.
            if (iof.style == StringTable.GetString(6116))
            {
                //写图纸
                Point3d p5lz = new Point3d(35, 278, 0);
                AddNote(iof.kuhumingcheng, p5lz, normalparamdic);
                Point3d p6lz = new Point3d(35, 270, 0);
                AddNote(iof.shulian.ToString(), p6lz, normalparamdic);
                Point3d p7lz = new Point3d(35, 262, 0);
                AddNote(iof.cailiao, p7lz, normalparamdic);
                Point3d p8lz = new Point3d(189, 278, 0);
                AddNote(iof.moju, p8lz, normalparamdic);
                Point3d p9lz = new Point3d(191, 270, 0);
                double scale = 4;
                // Names longer than 13 characters shrink the text height proportionally: 26
                // characters give 4 * 13 / 26 = 2.
                if (iof.lingjian.Length > 13)
                    scale = 4 * (13 / (double)iof.lingjian.Length);
                AddNote(iof.lingjian, p9lz, normalparamdic, scale);
                Point3d p10lz = new Point3d(135, 278, 0);
                AddNote(iof.zhimoshifu, p10lz, normalparamdic);
                if (iof.ximo == StringTable.GetString(7140))
                {
                    Point3d p11lz = new Point3d(17, 255.5, 0);
                    AddNote(StringTable.GetString(7148), p11lz, normalparamdic);
                }
                else if (iof.ximo == StringTable.GetString(7154))
                {
                    Point3d p11lz = new Point3d(33, 255.5, 0);
                    AddNote(StringTable.GetString(7148), p11lz, normalparamdic);
                }
                else if (iof.ximo == StringTable.GetString(7164))
                {
                    Point3d p11lz = new Point3d(53, 255, 0);
                    AddNote(StringTable.GetString(7148), p11lz, normalparamdic);
                }

                if (iof.zhengchang == StringTable.GetString(7172))
                {
                    Point3d p12lz = new Point3d(126, 263.5, 0);
                    AddNote(StringTable.GetString(7148), p12lz, normalparamdic);
                }
                else if (iof.zhengchang == StringTable.GetString(7180))
                {
                    Point3d p12lz = new Point3d(142, 263.5, 0);
                    AddNote(StringTable.GetString(7148), p12lz, normalparamdic);
                }
                else if (iof.zhengchang == StringTable.GetString(7188))
                {
                    Point3d p12lz = new Point3d(159, 263.5, 0);
                    AddNote(StringTable.GetString(7148), p12lz, normalparamdic);
                }

                if (iof.jinjiagong == StringTable.GetString(7196))
                {
                    Point3d p13lz = new Point3d(177, 248.5, 0);
                    AddNote(StringTable.GetString(7148), p13lz, normalparamdic);
                }
                else if (iof.jinjiagong == StringTable.GetString(7204))
                {
                    Point3d p13lz = new Point3d(177, 241.5, 0);
                    AddNote(StringTable.GetString(7148), p13lz, normalparamdic);
                }

                if (iof.cuojiagong == StringTable.GetString(7214))
                {
                    Point3d p14lz = new Point3d(177, 233.5, 0);
                    AddNote(StringTable.GetString(7148), p14lz, normalparamdic);
                }
                else if (iof.cuojiagong == StringTable.GetString(7222))
                {
                    Point3d p14lz = new Point3d(177, 226.5, 0);
                    AddNote(StringTable.GetString(7148), p14lz, normalparamdic);
                }

                // huqian, citai, suoban and mazai form one chain, so only the first true one is
                // marked; dian is marked independently.
                if (iof.huqian)
                {
                    Point3d p15lz = new Point3d(92, 255.5, 0);
                    AddNote(StringTable.GetString(7148), p15lz, normalparamdic);
                }
                else if (iof.citai)
                {
                    Point3d p15lz = new Point3d(109, 255.5, 0);
                    AddNote(StringTable.GetString(7148), p15lz, normalparamdic);
                }
                else if (iof.suoban)
                {
                    Point3d p15lz = new Point3d(126, 255.5, 0);
                    AddNote(StringTable.GetString(7148), p15lz, normalparamdic);
                }
                else if (iof.mazai)
                {
                    Point3d p15lz = new Point3d(142, 255, 0);
                    AddNote(StringTable.GetString(7148), p15lz, normalparamdic);
                }
                if (iof.dian)
                {
                    Point3d p16lz = new Point3d(159, 255.5, 0);
                    AddNote(StringTable.GetString(7148), p16lz, normalparamdic);
                }
                Point3d p17lz = new Point3d(179, 255.5, 0);
                AddNote(iof.diangao.ToString(), p17lz, normalparamdic);
                Point3d p18lz = new Point3d(183, 263.5, 0);
                AddNote(iof.jiagong.ToString(), p18lz, normalparamdic);

                // The path note is written only when its flag equals the enable text. Paths over
                // 70 characters shrink the size stored in xcdic; 100 characters give 4 * 80 / 100
                // = 3.2. The changed value stays in xcdic and is reused on continuation sheets.
                if (xcdic[StringTable.GetString(7232)] == StringTable.GetString(6760))
                {
                    if (workPart.FullPath.Length > 70)
                    {
                        xcdic[StringTable.GetString(7246)] = (4 * (80 / (double)workPart.FullPath.Length)).ToString();
                        AddNoteYPS(workPart.FullPath, xcdic, 6);
                    }
                    else
                        AddNoteYPS(workPart.FullPath, xcdic, 6);
                }

                // The post output path, size and time notes each depend on their own settings
                // flag.
                string p220 = GetPostNcPath();
                if (postddic[StringTable.GetString(7232)] == StringTable.GetString(6760))
                    AddNoteYPS(p220, postddic, 6);

                //刀轨尺寸
                string p173 = l1.ToString(StringTable.GetString(7254)) + StringTable.GetString(2896) + l2.ToString(StringTable.GetString(7254)) + StringTable.GetString(2896) + l3.ToString(StringTable.GetString(7254));
                if (grouptimedic[StringTable.GetString(7232)] == StringTable.GetString(6760))
                    AddNoteYPS(p173, 2.5, 0.6, grouptimedic);

                DateTime dt = new DateTime();
                dt = DateTime.Now;
                var JSTime = dt.ToString(StringTable.GetString(7264));
                if (modelpathdic[StringTable.GetString(7232)] == StringTable.GetString(6760))
                    AddNoteYPS(JSTime, modelpathdic);

                Point3d Position10 = new Point3d(84, 278, 0);
                AddNote(value, Position10, normalparamdic);
                //添加明细
                int number = mcssetup.Value.Count;
                // The table starts with a top rule and the header row. Each group row then takes
                // one rowHeight downward, and cx sums the time of every group drawn in full.
                int overflowRow = 0;
                var rowTop = tableYmax;
                var rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double cx = 0;

                //添加表头 
                Linepoint linep0 = new Linepoint
                {
                    starpoint = new Point3d(tableXmin, rowTop, 0),
                    endpoint = new Point3d(tableXmax, rowTop, 0)
                };
                lines.Add(linep0);
                lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                double Position11 = rowBottom + (rowTop - rowBottom) / 2;
                Textbiaoti(tableXmin, tableXmax, Position11, columnScale, normalparamdic);
                rowTop = rowTop - rowHeight;
                rowBottom = rowBottom - rowHeight;



                // ok is the number of rows that fit, minus 2. A table 72 high with rows of 7.2
                // gives 10 - 2 = 8, so groups 0 to 8 get full rows and group 9 becomes the
                // overflow row.
                int ok = (int)((tableYmax - tableYmin) / rowHeight) - 2;//计算显示的区域
                //添加内容
                for (int i = 0; i < number; i++)
                {
                    // The overflow row shows only the group name and a continuation text, and its
                    // time is not added here. The continuation sheet starts again at overflowRow
                    // and draws that group in full.
                    if (i > ok)
                    {
                        lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                        Position11 = rowBottom + (rowTop - rowBottom) / 2;
                        double Position1 = tableXmin + pageOffsets.ElementAt(0).Value / 2;
                        Point3d Position12 = new Point3d(Position1, Position11, 0.0);
                        AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, Position12, normalparamdic);
                        //刀路
                        double Position2 = tableXmin + pageOffsets.ElementAt(0).Value + pageOffsets.ElementAt(1).Value / 2;
                        Point3d Position13 = new Point3d(Position2, Position11, 0.0);
                        AddNote(StringTable.GetString(7270), Position13, normalparamdic);
                        overflowRow = i;
                        break;
                    }
                    lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                    Position11 = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[i], tableXmin, tableXmax, Position11, bodyMin[2], columnScale, normalparamdic, hhhhh, after);
                    rowTop = rowTop - rowHeight;
                    rowBottom = rowBottom - rowHeight;
                    cx = cx + mcssetup.Value[i].time;
                }

                // All segments collected for this sheet are drawn in one call.
                Createline(lines);
                // overflowRow is set only when a row overflowed. When ok is negative, overflowRow stays 0 and
                // no overflow sheet is made.
                if (overflowRow > ok)
                {
                    // Each pass makes a new sheet from the continuation template and draws rows
                    // from overflowRow on. The sheet is named oldname plus a separator plus
                    // paodaisi (1, 2, ...), after any other sheet with that name is removed. The
                    // loop repeats only while a pass ended on an overflow row.
                    int paodaisi = 1;
                    bool finishall = false;
                    do
                    {
                        finishall = false;
                        //调入模板
                        workPart.DrawingSheets.SheetTemplates.Create(directorypath + StringTable.GetString(7282));
                        NxSession.ApplicationSwitchImmediate(StringTable.GetString(6082));
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        // Continuation rows start from the fixed heights 274.6 and 268.6, not from
                        // this page's table rectangle.
                        rowTop = 274.6;
                        rowBottom = 268.6;
                        Position11 = rowBottom - 6;
                        List<Linepoint> lineps = new List<Linepoint>();
                        for (int i = overflowRow; i < number; i++)
                        {
                            // Each continuation sheet holds rows overflowRow to overflowRow + 42. Reaching row
                            // overflowRow + 43 ends the sheet, sets finishall, and loops to create the
                            // next one.
                            if (i > overflowRow + 42)
                            {
                                lineps.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                                Position11 = rowBottom + (rowTop - rowBottom) / 2;
                                double Position1 = tableXmin + pageOffsets.ElementAt(0).Value / 2;
                                Point3d Position12 = new Point3d(Position1, Position11, 0.0);
                                AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, Position12, normalparamdic);
                                double Position2 = tableXmin + pageOffsets.ElementAt(0).Value + pageOffsets.ElementAt(1).Value / 2;
                                Point3d Position13 = new Point3d(Position2, Position11, 0.0);
                                AddNote(StringTable.GetString(7270), Position13, normalparamdic);
                                finishall = true;
                                overflowRow = i;
                                break;
                            }

                            lineps.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                            Position11 = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[i], tableXmin, tableXmax, Position11, bodyMin[2], columnScale, normalparamdic, hhhhh, after);
                            rowTop = rowTop - rowHeight;
                            rowBottom = rowBottom - rowHeight;
                            cx = cx + mcssetup.Value[i].time;
                        }
                        Createline(lineps);

                        string sheetName = oldname + StringTable.GetString(1922) + paodaisi;
                        var myNewDrawingSheet11 = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (NXOpen.Drawings.DraftingDrawingSheet drawingSheet in workPart.DraftingDrawingSheets)
                        {
                            if (drawingSheet.Name == sheetName && drawingSheet != myNewDrawingSheet11)
                            {
                                NXOpen.Session.UndoMarkId mk = NxSession.SetUndoMark(NXOpen.Session.MarkVisibility.Invisible, StringTable.GetString(7318));
                                NXOpen.TaggedObject[] objects = { drawingSheet };
                                int status = NxSession.UpdateManager.AddObjectsToDeleteList(objects);
                                NxSession.UpdateManager.DoUpdate(mk);
                                NxSession.DeleteUndoMark(mk, StringTable.GetString(7318));
                                break;
                            }
                        }
                        myNewDrawingSheet11.SetName(sheetName);

                        if (xcdic[StringTable.GetString(7232)] == StringTable.GetString(6760))
                        {
                            if (workPart.FullPath.Length > 70)
                            {
                                xcdic[StringTable.GetString(7246)] = (4 * (80 / (double)workPart.FullPath.Length)).ToString();
                                AddNoteYPS(workPart.FullPath, xcdic, 6);
                            }
                            else
                                AddNoteYPS(workPart.FullPath, xcdic, 6);
                        }
                        paodaisi++;
                    }
                    while (finishall);
                }
                // The total time note goes in the column before the last, 6 below the last row
                // center. With tableXmax 200, a last width of 20 and a second-to-last of 30, it
                // lands at x = 180 - 15 = 165. pageOffsets must hold at least two columns.
                var lastColumnLeft = tableXmax - pageOffsets.ElementAt(pageOffsets.Count - 1).Value;
                Position11 = Position11 - 6;
                Point3d Position15 = new Point3d(lastColumnLeft - pageOffsets.ElementAt(pageOffsets.Count - 2).Value / 2, Position11, 0.0);
                AddNote(StringTable.GetString(7334) + cx.ToString(StringTable.GetString(7346)), Position15, normalparamdic);



                // Puts back the work layer saved at the start.
                workPart.Layers.WorkLayer = selectlayer;
            }
            else if (iof.style == StringTable.GetString(6160))
            {
                //表头
                if (setupnum == 0)
                {
                    // The second style writes its header only for the first setup; later setups on
                    // the same sheet get a separator band instead.
                    Point3d Position01 = new Point3d(20, 275, 0);
                    AddNote(workPart.Name, Position01, normalparamdic, 6);
                    if (workPart.FullPath.Length > 70)
                    {
                        xcdic[StringTable.GetString(7246)] = (4 * (80 / (double)workPart.FullPath.Length)).ToString();
                        AddNoteXK(workPart.FullPath, xcdic, 6);
                    }
                    else
                        AddNoteXK(workPart.FullPath, xcdic, 6);

                    string ncpath = GetPostNcPath();
                    Point3d Position03 = new Point3d(5, 7.9, 0);
                    AddNote(ncpath, Position03, normalparamdic, 6);

                    Point3d Position04 = new Point3d(20, 269, 0);


                    string sizetext = l1.ToString(StringTable.GetString(6954)) + StringTable.GetString(2896) + l2.ToString(StringTable.GetString(6954)) + StringTable.GetString(2896) + l3.ToString(StringTable.GetString(6954));
                    AddNote(sizetext, Position04, grouptimedic, 6);
                    DateTime dt = new DateTime();
                    dt = DateTime.Now;
                    var JSTime = dt.ToString(StringTable.GetString(7264));
                    if (modelpathdic[StringTable.GetString(7364)] == StringTable.GetString(6760))
                        AddNoteXK(JSTime, modelpathdic);
                    Point3d Position1 = new Point3d(204, 277, 0);
                    // The header shows the number of the work layer that was active before this
                    // method switched layers.
                    AddNote(selectlayer.ToString(), Position1, normalparamdic);
                    Point3d Position2 = new Point3d(164, 271, 0);
                    AddNote(value, Position2, normalparamdic);
                    Point3d Position3 = new Point3d(188, 265, 0);
                    // userName, userName1 and userName2 were set while the X, Y and Z dimensions
                    // were placed.
                    AddNote(userName, Position3, normalparamdic);//X
                    Point3d Position4 = new Point3d(188, 259, 0);
                    AddNote(userName1, Position4, normalparamdic);//Y
                    Point3d Position5 = new Point3d(188, 253, 0);
                    AddNote(userName2, Position5, normalparamdic);//Z
                }
                //主体
                int overflowRow = 0;
                var rowTop = tableYmax;
                var rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double cx = 0;
                // For later setups viewYmax becomes the higher of AddVg and tableYmax. Two rules 6
                // apart are drawn around it, and the combined X, Y and Z label is written three
                // times along the band: left, right and center.
                if (setupnum > 0)
                {
                    viewYmax = AddVg > tableYmax ? AddVg : tableYmax;
                    var linep1 = new Linepoint
                    {
                        starpoint = new Point3d(1.5, viewYmax - 1, 0),
                        endpoint = new Point3d(208.6, viewYmax - 1, 0)

                    };
                    var linep2 = new Linepoint
                    {
                        starpoint = new Point3d(1.5, viewYmax + 5, 0),
                        endpoint = new Point3d(208.6, viewYmax + 5, 0)
                    };
                    Point3d p119 = new Point3d { X = 3.5, Y = viewYmax + 2.5, Z = 0 };
                    Point3d p120 = new Point3d { X = 206.6, Y = viewYmax + 2.5, Z = 0 };
                    Point3d p121 = new Point3d { X = 103.55, Y = viewYmax + 2.5, Z = 0 };
                    string pns = userName + StringTable.GetString(7376) + userName1 + StringTable.GetString(7376) + userName2;
                    AddNote(StringTable.GetString(7382) + pns, p119, normalparamdic, 3);
                    AddNote(StringTable.GetString(7382) + pns, p120, normalparamdic, 5);
                    AddNote(StringTable.GetString(7382) + pns, p121, normalparamdic);
                    lines.Add(linep1);
                    lines.Add(linep2);
                }
                Linepoint linep0 = new Linepoint
                {
                    starpoint = new Point3d(tableXmin, rowTop, 0),
                    endpoint = new Point3d(tableXmax, rowTop, 0)
                };
                lines.Add(linep0);
                lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                var Position11 = rowBottom + (rowTop - rowBottom) / 2;

                // The header row text differs between the first setup and later ones.
                if (setupnum == 0)
                    Textbiaoti(tableXmin, tableXmax, Position11, columnScale, normalparamdic);
                else
                    Textbiaotinext(tableXmin, tableXmax, Position11, columnScale, normalparamdic);
                rowTop = rowTop - rowHeight;
                rowBottom = rowBottom - rowHeight;


                // The overflow rule is the same as in the first style.
                int ss = (int)((tableYmax - tableYmin) / rowHeight) - 2;
                for (int i = 0; i < groupCount; i++)
                {
                    if (i > ss)
                    {
                        lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                        Position11 = rowBottom + (rowTop - rowBottom) / 2;
                        double Position1 = tableXmin + pageOffsets.ElementAt(0).Value / 2;
                        Point3d Position12 = new Point3d(Position1, Position11, 0.0);
                        AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, Position12, normalparamdic);
                        double Position2 = tableXmin + pageOffsets.ElementAt(0).Value + pageOffsets.ElementAt(1).Value / 2;
                        Point3d Position13 = new Point3d(Position2, Position11, 0);
                        AddNote(StringTable.GetString(7270), Position13, normalparamdic);
                        overflowRow = i;
                        break;
                    }
                    lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                    Position11 = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[i], tableXmin, tableXmax, Position11, bodyMin[2], columnScale, normalparamdic, hhhhh, after);
                    rowTop = rowTop - rowHeight;
                    rowBottom = rowBottom - rowHeight;
                    cx = cx + mcssetup.Value[i].time;
                }

                Createline(lines);
                // Continuation sheets work as in the first style, except the path note is always
                // written here. Long paths are scaled 6 * 70 / length, so 100 characters give 4.2.
                if (overflowRow > ss)
                {
                    int paodaisi = 1;
                    bool finishall = false;
                    do
                    {
                        finishall = false;
                        workPart.DrawingSheets.SheetTemplates.Create(directorypath + StringTable.GetString(7282));
                        NxSession.ApplicationSwitchImmediate(StringTable.GetString(6082));
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        rowTop = 274.6;
                        rowBottom = 268.6;
                        Position11 = rowBottom - 6;
                        List<Linepoint> linesp = new List<Linepoint>();
                        for (int i = overflowRow; i < groupCount; i++)
                        {
                            if (i > overflowRow + 42)
                            {
                                linesp.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                                Position11 = rowBottom + (rowTop - rowBottom) / 2;
                                double Position1 = tableXmin + pageOffsets.ElementAt(0).Value / 2;
                                Point3d Position12 = new Point3d(Position1, Position11, 0.0);
                                AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, Position12, normalparamdic);
                                double Position2 = tableXmin + pageOffsets.ElementAt(0).Value + pageOffsets.ElementAt(1).Value / 2;
                                Point3d Position13 = new Point3d(Position2, Position11, 0.0);
                                AddNote(StringTable.GetString(7270), Position13, normalparamdic);
                                finishall = true;
                                overflowRow = i;
                                break;
                            }
                            linesp.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                            Position11 = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[i], tableXmin, tableXmax, Position11, bodyMin[2], columnScale, normalparamdic, hhhhh, after);
                            rowTop = rowTop - rowHeight;
                            rowBottom = rowBottom - rowHeight;
                            cx = cx + mcssetup.Value[i].time;
                        }
                        Createline(linesp);

                        string sheetName = oldname + StringTable.GetString(1922) + paodaisi;
                        var myNewDrawingSheet11 = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (NXOpen.Drawings.DraftingDrawingSheet drawingSheet in workPart.DraftingDrawingSheets)
                        {
                            if (drawingSheet.Name == sheetName && drawingSheet != myNewDrawingSheet11)
                            {
                                NXOpen.Session.UndoMarkId mk = NxSession.SetUndoMark(NXOpen.Session.MarkVisibility.Invisible, StringTable.GetString(7318));
                                NXOpen.TaggedObject[] objects = { drawingSheet };
                                int status = NxSession.UpdateManager.AddObjectsToDeleteList(objects);
                                NxSession.UpdateManager.DoUpdate(mk);
                                NxSession.DeleteUndoMark(mk, StringTable.GetString(7318));
                                break;
                            }
                        }
                        myNewDrawingSheet11.SetName(sheetName);
                        if (workPart.FullPath.Length > 70)
                        {
                            xcdic[StringTable.GetString(7246)] = (6 * (70 / (double)workPart.FullPath.Length)).ToString();
                            AddNoteXK(workPart.FullPath, xcdic, 6);
                        }
                        else
                            AddNoteXK(workPart.FullPath, xcdic, 6);
                        paodaisi++;
                    }
                    while (finishall);
                }
                // The total note is placed the same way as in the first style, before the work
                // layer is restored.
                var lastColumnLeft = tableXmax - pageOffsets.ElementAt(pageOffsets.Count - 1).Value;
                Position11 = Position11 - 6;
                Point3d Position15 = new Point3d(lastColumnLeft - pageOffsets.ElementAt(pageOffsets.Count - 2).Value / 2, Position11, 0.0);
                AddNote(StringTable.GetString(7334) + cx.ToString(StringTable.GetString(7346)), Position15, normalparamdic);
                workPart.Layers.WorkLayer = selectlayer;
            }
            else if (iof.style == StringTable.GetString(6032))
            {
                // The third style uses its own fixed title positions. Its option chains leave out
                // citai and dian, and its ximo check covers two of the first style's three values.
                Point3d pp1 = new Point3d(35, 184.5, 0);
                AddNote(iof.kuhumingcheng, pp1, normalparamdic);
                Point3d pp2 = new Point3d(35, 168.5, 0);
                AddNote(iof.shulian.ToString(), pp2, normalparamdic);
                Point3d pp3 = new Point3d(81.5, 176.5, 0);
                AddNote(iof.cailiao, pp3, normalparamdic);
                Point3d pp4 = new Point3d(81.5, 184.5, 0);
                AddNote(iof.moju, pp4, normalparamdic);
                Point3d pp5 = new Point3d(35, 176.5, 0);
                AddNote(iof.lingjian, pp5, normalparamdic);
                Point3d pp6 = new Point3d(129.5, 176.8, 0);
                AddNote(iof.zhimoshifu, pp6, normalparamdic);
                if (iof.ximo == StringTable.GetString(7140))
                {
                    Point3d pp7 = new Point3d(170.6, 168.5, 0);
                    AddNote(StringTable.GetString(7148), pp7, normalparamdic);
                }
                else if (iof.ximo == StringTable.GetString(7154))
                {
                    Point3d pp7 = new Point3d(185.6, 168.5, 0);
                    AddNote(StringTable.GetString(7148), pp7, normalparamdic);
                }

                if (iof.zhengchang == StringTable.GetString(7172))
                {
                    Point3d pp8 = new Point3d(126, 176.5, 0);
                    AddNote(StringTable.GetString(7148), pp8, normalparamdic);
                }
                else if (iof.zhengchang == StringTable.GetString(7180))
                {
                    Point3d pp8 = new Point3d(187, 176.5, 0);
                    AddNote(StringTable.GetString(7148), pp8, normalparamdic);
                }
                else if (iof.zhengchang == StringTable.GetString(7188))
                {
                    Point3d pp8 = new Point3d(180, 176.5, 0);
                    AddNote(StringTable.GetString(7148), pp8, normalparamdic);
                }

                if (iof.jinjiagong == StringTable.GetString(7196))
                {
                    Point3d pp9 = new Point3d(268.4, 191.8, 0);
                    AddNote(StringTable.GetString(7148), pp9, normalparamdic);
                }
                else if (iof.jinjiagong == StringTable.GetString(7204))
                {
                    Point3d pp9 = new Point3d(268.4, 185.8, 0);
                    AddNote(StringTable.GetString(7148), pp9, normalparamdic);
                }

                if (iof.cuojiagong == StringTable.GetString(7214))
                {
                    Point3d pp10 = new Point3d(268.4, 175.8, 0);
                    AddNote(StringTable.GetString(7148), pp10, normalparamdic);
                }
                else if (iof.cuojiagong == StringTable.GetString(7222))
                {
                    Point3d pp10 = new Point3d(268.4, 169.8, 0);
                    AddNote(StringTable.GetString(7148), pp10, normalparamdic);
                }

                if (iof.huqian)
                {
                    Point3d pp11 = new Point3d(184.4, 192.8, 0);
                    AddNote(StringTable.GetString(7148), pp11, normalparamdic);
                }

                else if (iof.suoban)
                {
                    Point3d pp13 = new Point3d(154.4, 192.8, 0);
                    AddNote(StringTable.GetString(7148), pp13, normalparamdic);
                }
                else if (iof.mazai)
                {
                    Point3d pp14 = new Point3d(170.4, 192.8, 0);
                    AddNote(StringTable.GetString(7148), pp14, normalparamdic);
                }
                Point3d pp17 = new Point3d(175, 186, 0);
                AddNote(iof.diangao.ToString(), pp17, normalparamdic);
                // The path note here is gated by a different settings key than in the first style
                // and written with AddNoteYPH.
                if (xcdic[StringTable.GetString(7402)] == StringTable.GetString(6760))
                {
                    if (workPart.FullPath.Length > 70)
                    {
                        xcdic[StringTable.GetString(7246)] = (4 * (80 / (double)workPart.FullPath.Length)).ToString();
                        AddNoteYPH(workPart.FullPath, xcdic, 6);
                    }
                    else
                        AddNoteYPH(workPart.FullPath, xcdic, 6);
                }
                string p20 = GetPostNcPath();
                Point3d p21 = new Point3d(228, 192.5, 0);
                // The X, Y and Z labels from the dimension step fill three title cells.
                AddNote(userName, p21, normalparamdic);
                Point3d p22 = new Point3d(228, 184.5, 0);
                AddNote(userName1, p22, normalparamdic);
                Point3d p23 = new Point3d(228, 176.5, 0);
                AddNote(userName2, p23, normalparamdic);
                Point3d p24 = new Point3d(82.5, 169, 0);

                string Position5 = l1.ToString(StringTable.GetString(7254)) + StringTable.GetString(2896) + l2.ToString(StringTable.GetString(7254)) + StringTable.GetString(2896) + l3.ToString(StringTable.GetString(7254));
                AddNote(Position5, p24, normalparamdic);
                DateTime Position6 = new DateTime();
                Position6 = DateTime.Now;
                var JSTime = Position6.ToString(StringTable.GetString(7264));
                Point3d Position7 = new Point3d(130, 169, 0);
                AddNote(JSTime, Position7, normalparamdic);
                Point3d Position10 = new Point3d(130.5, 184.5, 0);
                AddNote(value, Position10, normalparamdic);
                //添加明细


                int number = mcssetup.Value.Count;
                // Table filling works as in the other styles, except that the overflow row shows
                // only the continuation text, in the first column.
                int overflowRow = 0;
                var rowTop = tableYmax;
                var rowBottom = rowTop - rowHeight;
                List<Linepoint> lines = new List<Linepoint>();
                double cx = 0;
                Linepoint linep0 = new Linepoint
                {
                    starpoint = new Point3d(tableXmin, rowTop, 0),
                    endpoint = new Point3d(tableXmax, rowTop, 0)
                };
                lines.Add(linep0);
                lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                var Position11 = rowBottom + (rowTop - rowBottom) / 2;
                Textbiaoti(tableXmin, tableXmax, Position11, columnScale, normalparamdic);
                rowTop = rowTop - rowHeight;
                rowBottom = rowBottom - rowHeight;


                int ss = (int)((tableYmax - tableYmin) / rowHeight) - 2;
                for (int i = 0; i < number; i++)
                {
                    if (i > ss)
                    {
                        lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                        Position11 = rowBottom + (rowTop - rowBottom) / 2;
                        double Position1 = tableXmin + pageOffsets.First().Value / 2;
                        Point3d Position12 = new Point3d(Position1, Position11, 0.0);
                        AddNote(StringTable.GetString(7270), Position12, normalparamdic);
                        overflowRow = i;
                        break;
                    }
                    lines.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                    Position11 = rowBottom + (rowTop - rowBottom) / 2;
                    Textgroup(mcssetup.Value[i], tableXmin, tableXmax, Position11, bodyMin[2], columnScale, normalparamdic, hhhhh, after);
                    rowTop = rowTop - rowHeight;
                    rowBottom = rowBottom - rowHeight;
                    cx = cx + mcssetup.Value[i].time;
                }

                Createline(lines);
                // Third-style continuation sheets reuse this style's main template and restart
                // rows at tableYmax. Each sheet holds rows overflowRow through overflowRow + ss
                // before the next overflow row.
                if (overflowRow > ss)
                {
                    int paodaisi = 1;
                    bool finishall = false;
                    do
                    {
                        finishall = false;
                        workPart.DrawingSheets.SheetTemplates.Create(directorypath + StringTable.GetString(6204));
                        NxSession.ApplicationSwitchImmediate(StringTable.GetString(6082));
                        workPart.Drafting.EnterDraftingApplication();
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);
                        rowTop = tableYmax;
                        rowBottom = rowTop - rowHeight;
                        Position11 = rowBottom - 6;
                        var Position13 = StringTable.GetString(7270);
                        List<Linepoint> linest = new List<Linepoint>();
                        for (int i = overflowRow; i < number; i++)
                        {
                            if (i > overflowRow + ss)
                            {
                                linest.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                                Position11 = rowBottom + (rowTop - rowBottom) / 2;
                                double Position1 = tableXmin + pageOffsets.First().Value / 2;
                                Point3d Position12 = new Point3d(Position1, Position11, 0.0);
                                AddNote(Position13, Position12, normalparamdic);
                                finishall = true;
                                overflowRow = i;
                                break;
                            }

                            linest.AddRange(MakeR(tableXmin, tableXmax, rowTop, rowBottom, columnScale, true));
                            Position11 = rowBottom + (rowTop - rowBottom) / 2;
                            Textgroup(mcssetup.Value[i], tableXmin, tableXmax, Position11, bodyMin[2], columnScale, normalparamdic, hhhhh, after);
                            rowTop = rowTop - rowHeight;
                            rowBottom = rowBottom - rowHeight;
                            cx = cx + mcssetup.Value[i].time;
                        }
                        Createline(linest);

                        string sheetName = oldname + StringTable.GetString(1922) + paodaisi;
                        var myNewDrawingSheet11 = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (NXOpen.Drawings.DraftingDrawingSheet drawingSheet in workPart.DraftingDrawingSheets)
                        {
                            if (drawingSheet.Name == sheetName && drawingSheet != myNewDrawingSheet11)
                            {
                                NXOpen.Session.UndoMarkId mk = NxSession.SetUndoMark(NXOpen.Session.MarkVisibility.Invisible, StringTable.GetString(7318));
                                NXOpen.TaggedObject[] objects = { drawingSheet };
                                int status = NxSession.UpdateManager.AddObjectsToDeleteList(objects);
                                NxSession.UpdateManager.DoUpdate(mk);
                                NxSession.DeleteUndoMark(mk, StringTable.GetString(7318));
                                break;
                            }
                        }
                        myNewDrawingSheet11.SetName(sheetName);
                        if (xcdic[StringTable.GetString(7402)] == StringTable.GetString(6760))
                        {
                            if (workPart.FullPath.Length > 70)
                            {
                                xcdic[StringTable.GetString(7246)] = (4 * (80 / (double)workPart.FullPath.Length)).ToString();
                                AddNoteYPH(workPart.FullPath, xcdic, 6);
                            }
                            else
                                AddNoteYPH(workPart.FullPath, xcdic, 6);
                        }
                        paodaisi++;
                    }
                    while (finishall);
                }
                // The total is written at a fixed x of 270.5, 6 below the last row center.
                Position11 = Position11 - 6;
                Point3d Position15 = new Point3d(270.5, Position11, 0.0);
                AddNote(StringTable.GetString(7334) + cx.ToString(StringTable.GetString(7346)), Position15, normalparamdic);
            }
        }
        catch (NXOpen.NXException ex)
        {
            // Only NX errors are reported here, with the exception message in the dialog.
            NXOpen.UI.GetUI().NXMessageBox.Show(StringTable.GetString(7416), NXOpen.NXMessageBox.DialogType.Error, ex.Message);
        }
        // This runs after the try whether the page finished or an NXException was caught, so the
        // caller's next call is treated as a later setup.
        setupnum++;
    }


}
