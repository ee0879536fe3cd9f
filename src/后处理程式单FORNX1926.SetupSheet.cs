/*
 * Lays out one machining-coordinate-system section of a setup sheet in the NX drafting
 * application. On the first call it creates the sheet from a template chosen by iof.style. It then
 * reads colour, layout, column and annotation settings and sizes two orthographic views, plus an
 * isometric view when after is set, to fit the blank bounds. Next it places origin symbols and
 * ordinate dimensions and fills the title block and an operation table with one row per group,
 * spilling extra rows onto further sheets. Calls share state through setupnum, the PageYmin field
 * and the KeyWidths field, so a caller starts setupnum at 0 and passes it by ref to stack each
 * later section below the previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Drawings;
using NXOpen.Annotations;

public partial class 后处理程式单FORNX1926
{
    // mcssetup一个mcs对应的加工程序组
    // dongtai设置是静态单还是动态单
    // after是否为动态单所用
    public void sheelFist(KeyValuePair<OrientGeometry, List<OrientGroup>> mcssetup, DialogArgs iof, bool dongtai, bool after, ref int setupnum)
    {
        // Only NXException is caught by the outer handler. Other exceptions, such as a missing
        // settings key, a failed number parse or an empty group list, leave the method without
        // reaching the setupnum increment at the end.
        try
        {
            // The builder is created only to read the coordinate system attached to this orient
            // geometry and is destroyed straight away. The CartesianCoordinateSystem kept in mcs
            // then drives every later orientation vector, bound lookup, transform and origin
            // position.
            MillOrientGeomBuilder mcsBuilder = CamSetup.CAMGroupCollection.CreateMillOrientGeomBuilder(mcssetup.Key);
            CartesianCoordinateSystem mcs = mcsBuilder.Mcs;
            mcsBuilder.Destroy();

            // The current work layer is saved in wl and layer 173 becomes the work layer, so the
            // views, notes, symbols and lines created below land on layer 173. The J and G
            // branches put wl back at their end.
            int wl = workPart.Layers.WorkLayer;
            workPart.Layers.WorkLayer = 173;

            // MACH_LIB is used as a plain string prefix for the template file names. It must
            // therefore end with a path separator for the concatenations below to form a usable
            // path.
            var ML = session.GetEnvironmentVariableValue("MACH_LIB");

            // Sheet creation and naming happen only for the first section. Later calls (setupnum
            // above 0) draw into whatever sheet is current, using PageYmin to place themselves
            // below the space already used.
            if (setupnum == 0)
            {
                // The drafting application is entered before the template is instantiated, because
                // the sheet, view and annotation calls that follow all work on drafting objects of
                // workPart.
                session.ApplicationSwitchImmediate("UG_APP_DRAFTING");
                workPart.Drafting.EnterDraftingApplication();  //进入制图环境                        

                // The template is picked from iof.style. Any style other than J, G or View creates
                // no sheet, and the layout branches further down then leave every view and table
                // bound at its initial 0.
                if (iof.style == "J")
                {
                    workPart.DrawingSheets.SheetTemplates.Create(ML + "SWTool.prt");
                }
                else if (iof.style == "G")
                {
                    workPart.DrawingSheets.SheetTemplates.Create(ML + "XKTools.prt");
                }
                else if (iof.style == "View")
                {
                    workPart.DrawingSheets.SheetTemplates.Create(ML + "DYTool_New.prt");
                }

                // Custom symbols carried in by the template are refreshed before the template is
                // marked complete. The symbol search after the views are placed looks them up by
                // name in workPart.Annotations.CustomSymbols.
                workPart.Views.WorkView.UpdateCustomSymbols();
                workPart.Drafting.SetTemplateInstantiationIsComplete(true);

                // The sheet name is the first group's name with every "GH-" removed, so on the
                // first call mcssetup.Value must have at least one entry whose group is not null.
                // For example, a group named GH-OP10 gives the sheet name OP10.
                string sheetnameB = mcssetup.Value[0].group.Name.Replace("GH-", "");

                UfSession.Draw.SetBorderDisplay(false);

                //rename
                DraftingDrawingSheet activdraw = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                // Before renaming, any other sheet that already carries the target name is
                // deleted, and the loop stops at the first match. The sheet just created is
                // excluded by reference, so it is never the one removed.
                foreach (DraftingDrawingSheet sht in workPart.DraftingDrawingSheets)
                {
                    if (sht.Name == sheetnameB && !(sht == activdraw))
                    {
                        // The undo mark scopes the delete. The sheet is queued on the update
                        // manager's delete list, DoUpdate applies the deletion against that mark,
                        // and the mark is removed again so no extra undo step is left behind.
                        Session.UndoMarkId markId = session.SetUndoMark(Session.MarkVisibility.Visible, "Delete");
                        TaggedObject[] tobj = new TaggedObject[1];
                        tobj[0] = sht;
                        int status = session.UpdateManager.AddObjectsToDeleteList(tobj);
                        int nErrs = session.UpdateManager.DoUpdate(markId);
                        session.DeleteUndoMark(markId, "Delete");
                        break;
                    }
                }

                // Renaming happens only after the old sheet is gone, so two sheets never carry
                // sheetnameB at the same time.
                activdraw.SetName(sheetnameB);
            }

            //工时模块
            var sheetname = workPart.DraftingDrawingSheets.CurrentDrawingSheet.Name;

            //读设置参数
            bool xianshibiaoxian_gongshi;
            // Each GetSetValues call returns a flag plus two parallel lists for one settings group
            // under ConfigKey. The first list holds item names and the _xgax list holds their
            // values at the same index. The loops in the try block below zip each pair into a
            // name-to-value dictionary.
            List<string> xianshibiaoxian_gongshi_all_text;
            List<string> xianshibiaoxian_gongshi_all_text_xgax;
            GetSetValues(ConfigKey, "显示工时", out xianshibiaoxian_gongshi, out xianshibiaoxian_gongshi_all_text, out xianshibiaoxian_gongshi_all_text_xgax);
            // A three-element RGB array filled from the values of the 显示工时 group. It is written
            // into colour-table entry 0 below, and again in the J and View layout branches.
            double[] rgbValue = new double[3];

            string shihao;
            // shihao is the value stored under 背景颜色; when nothing is stored it falls back to a
            // string-table entry. It is later printed as a note in the title block of every style.
            Get_set(ConfigKey, "背景颜色", out shihao);
            if (shihao == null) shihao = Resources2.StringTable.cCl7oumwfb(6276);

            bool jiagongshuoming;
            List<string> jiagongshuoming_text;
            List<string> jiagongshuoming_text_xgax;
            GetSetValues(ConfigKey, "加工说明", out jiagongshuoming, out jiagongshuoming_text, out jiagongshuoming_text_xgax);
            Dictionary<string, string> jiagongshuoming_dic = new Dictionary<string, string>();

            bool gongyishuoming;
            List<string> gongyishuoming_text;
            List<string> gongyishuoming_text_xgax;
            GetSetValues(ConfigKey, "工艺说明", out gongyishuoming, out gongyishuoming_text, out gongyishuoming_text_xgax);
            Dictionary<string, string> gongyishuoming_dic = new Dictionary<string, string>();

            bool jiagongpeizhi;
            List<string> jiagongpeizhi_text;
            List<string> jiagongpeizhi_text_xgax;
            GetSetValues(ConfigKey, "加工配置文本编辑", out jiagongpeizhi, out jiagongpeizhi_text, out jiagongpeizhi_text_xgax);
            Dictionary<string, string> jiagongpeizhi_dic = new Dictionary<string, string>();

            bool PositioningCoordinates;
            List<string> PositioningCoordinates_text;
            List<string> PositioningCoordinates_text_xgax;
            GetSetValues(ConfigKey, "装夹文本编辑", out PositioningCoordinates, out PositioningCoordinates_text, out PositioningCoordinates_text_xgax);
            Dictionary<string, string> PositioningCoordinates_dic = new Dictionary<string, string>();

            bool BorderBlock_303;
            List<string> BorderBlock_303_text;
            List<string> BorderBlock_303_text_xgax;
            GetSetValues(ConfigKey, "图框编辑", out BorderBlock_303, out BorderBlock_303_text, out BorderBlock_303_text_xgax);
            Dictionary<string, string> BorderBlock_303_dic = new Dictionary<string, string>();

            bool pageLayout;
            List<string> pageLayout_text;
            List<string> pageLayout_text_xgax;
            GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6344), out pageLayout, out pageLayout_text, out pageLayout_text_xgax);
            Dictionary<string, string> pageLayout_dic = new Dictionary<string, string>();

            bool jiagongzitifangshi;
            string jiagongzitifangshi_text;
            // This is a single-value setting, and only the exact text "AdaptMode" turns adapt mode
            // on. Adapt mode swaps which view sits on top, the per-character label allowance and
            // the gap formulas further down. Any other value, including null, gives the standard
            // layout.
            GetSetValue(ConfigKey, "加工图自适应内容模式", out jiagongzitifangshi, out jiagongzitifangshi_text);
            var jiagongzitifangshi_text_bool = (jiagongzitifangshi_text == "AdaptMode");

            bool viewOption;
            List<string> viewOption_text;
            List<string> viewOption_text_xgax;
            GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6376), out viewOption, out viewOption_text, out viewOption_text_xgax);
            Dictionary<string, string> viewOption_dic = new Dictionary<string, string>();

            bool dimension;
            List<string> dimension_text;
            List<string> dimension_text_xgax;
            GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6386), out dimension, out dimension_text, out dimension_text_xgax);
            Dictionary<string, string> dimension_dic = new Dictionary<string, string>();

            bool yzh2_set;
            string yzh2_text;
            // The value under this string-table key is parsed with double.Parse and handed to
            // Textgroup for every table row. A missing or non-numeric value throws here, outside
            // the inner try, and is not an NXException, so it leaves the method without a message.
            GetSetValue(ConfigKey, Resources2.StringTable.cCl7oumwfb(6398), out yzh2_set, out yzh2_text);
            double yzh2 = double.Parse(yzh2_text);
            //读设置参数

            try
            {
                // All dictionaries are filled inside one try. Add throws on a duplicate name, and
                // indexing throws when a value list is shorter than its name list. The first
                // failure skips every later loop and the colour update, shows the 背景颜色读取失败
                // message, and continues with whatever was filled so far. Later lookups into an
                // unfilled dictionary then throw KeyNotFoundException.
                for (int i = 0; i < BorderBlock_303_text.Count; i++)
                {
                    BorderBlock_303_dic.Add(BorderBlock_303_text[i], BorderBlock_303_text_xgax[i]);
                }
                for (int i = 0; i < jiagongshuoming_text.Count; i++)
                {
                    jiagongshuoming_dic.Add(jiagongshuoming_text[i], jiagongshuoming_text_xgax[i]);
                }
                for (int i = 0; i < gongyishuoming_text.Count; i++)
                {
                    gongyishuoming_dic.Add(gongyishuoming_text[i], gongyishuoming_text_xgax[i]);
                }
                for (int i = 0; i < jiagongpeizhi_text.Count; i++)
                {
                    jiagongpeizhi_dic.Add(jiagongpeizhi_text[i], jiagongpeizhi_text_xgax[i]);
                }
                for (int i = 0; i < PositioningCoordinates_text.Count; i++)
                {
                    PositioningCoordinates_dic.Add(PositioningCoordinates_text[i], PositioningCoordinates_text_xgax[i]);
                }
                for (int i = 0; i < viewOption_text.Count; i++)
                {
                    viewOption_dic.Add(viewOption_text[i], viewOption_text_xgax[i]);
                }
                for (int i = 0; i < dimension_text.Count; i++)
                {
                    dimension_dic.Add(dimension_text[i], dimension_text_xgax[i]);
                }
                for (int i = 0; i < pageLayout_text.Count; i++)
                {
                    pageLayout_dic.Add(pageLayout_text[i], pageLayout_text_xgax[i]);
                }
                // Values are copied into rgbValue by position, looping over the name list's count.
                // Because the array holds three entries, a colour group with more than three names
                // throws inside this try.
                for (int i = 0; i < xianshibiaoxian_gongshi_all_text.Count; i++)
                {
                    rgbValue[i] = double.Parse(xianshibiaoxian_gongshi_all_text_xgax[i]);
                }

                // Monochrome display is switched off and colour-table entry 0 is set to rgbValue.
                // The table is then reloaded so the new colour is used for the rest of the
                // session.
                workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;

                UfSession.Disp.SetColor(0, 0, "", rgbValue);
                UfSession.Disp.LoadColorTable();
            }
            catch (Exception e)
            {
                UserInterface.NXMessageBox.Show("背景颜色读取失败", NXMessageBox.DialogType.Error, e.ToString());
            }

            // 页面布局
            double viewLeft = 0;
            // This is the layout rectangle for the orthographic views, the isometric view and the
            // operation table, in drawing-sheet units. Each style branch below fills these values,
            // and later steps shrink viewBottom and move the table to the space the views actually
            // use.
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

            // The three axis vectors are the rows of the MCS orientation matrix, that is, the MCS
            // axes in absolute coordinates. X and Z orient the two orthographic views, and X and Y
            // build the isometric view's axes.
            Vector3d wcsXdir = new Vector3d(mcs.Orientation.Element.Xx, mcs.Orientation.Element.Xy, mcs.Orientation.Element.Xz);
            Vector3d wcsYdir = new Vector3d(mcs.Orientation.Element.Yx, mcs.Orientation.Element.Yy, mcs.Orientation.Element.Yz);
            Vector3d wcsZdir = new Vector3d(mcs.Orientation.Element.Zx, mcs.Orientation.Element.Zy, mcs.Orientation.Element.Zz);

            //获取毛坯实体
            double[] WPmin;
            double[] WPmax;
            // WPmin and WPmax are three-element bounds of the blank for this MCS from AskBodyMax.
            // Everything after this indexes them 0, 1, 2 as X, Y, Z. Several branches treat a
            // bound that is zero within a small tolerance as a special case, giving a fixed gap of
            // 16 or a single-sided dimension.
            AskBodyMax(out WPmin, out WPmax, mcs);

            double[] csys_cl_mat;
            double[] csys_cl_mat1;

            // These are the two transformation arrays for this MCS. The face-centre points below
            // are mapped through csys_cl_mat1, and the distance labels for the dimensions read
            // single elements of both arrays.
            csys_cl_mat = Tan_MAT_To_ABS(mcs);
            csys_cl_mat1 = Tan_MAT_ABS_To(mcs);

            // Each entry is the midpoint of the bounds on one axis. For example, WPmin X −50 and
            // WPmax X 30 give WPmid X −10.
            double[] WPmid = new double[3];
            for (int i = 0; i < WPmid.Length; i++)
            {
                WPmid[i] = WPmin[i] + ((WPmax[i] - WPmin[i]) / 2);
            }
            // These are six face-centre points of the bounding box, each on one face and at the
            // midpoint of the other two axes. mid_xy_max is on the minimum-Y face and mid_xy_min
            // on the maximum-Y face. mid_xyz_xaxis_max and mid_xy_min_xaxis are on the maximum-
            // and minimum-X faces, and mid_yx_min and mid_yx_max on the minimum- and maximum-Z
            // faces.
            Point3d mid_xy_max = new Point3d(WPmid[0], WPmin[1], WPmid[2]);
            Point3d mid_xy_min = new Point3d(WPmid[0], WPmax[1], WPmid[2]);
            Point3d mid_xyz_xaxis_max = new Point3d(WPmax[0], WPmid[1], WPmid[2]);//最大x中线

            Point3d mid_xy_min_xaxis = new Point3d(WPmin[0], WPmid[1], WPmid[2]);//最小x中线

            Point3d mid_yx_min = new Point3d(WPmid[0], WPmid[1], WPmin[2]);
            Point3d mid_yx_max = new Point3d(WPmid[0], WPmid[1], WPmax[2]);
            //wcs转换
            mid_xy_max = XFpoint(mid_xy_max, csys_cl_mat1);
            mid_xy_min = XFpoint(mid_xy_min, csys_cl_mat1);
            mid_xyz_xaxis_max = XFpoint(mid_xyz_xaxis_max, csys_cl_mat1);//最大x中线
            mid_xy_min_xaxis = XFpoint(mid_xy_min_xaxis, csys_cl_mat1);//最小x中线
            mid_yx_min = XFpoint(mid_yx_min, csys_cl_mat1);
            mid_yx_max = XFpoint(mid_yx_max, csys_cl_mat1);

            // These are the overall blank sizes per axis. They set the view scales and the
            // isometric scale, and they are printed as the size text in the title block.
            double x_length = Math.Abs(WPmax[0] - WPmin[0]);
            double y_length = Math.Abs(WPmax[1] - WPmin[1]);
            double z_length = Math.Abs(WPmax[2] - WPmin[2]);

            // Each style fills the layout rectangle from its own settings. J and View read a
            // dedicated group with twelve fixed keys. G reads the shared page-layout group and,
            // for sections after the first, derives its vertical limits from PageYmin so the new
            // section starts 5 units below where the last one ended.
            if (iof.style == "J")
            {
                bool layoutJ;
                List<string> layoutJ_text;
                List<string> layoutJ_text_xgax;
                GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6426), out layoutJ, out layoutJ_text, out layoutJ_text_xgax);
                Dictionary<string, string> layoutJ_dic = new Dictionary<string, string>();
                // This try only guards building the layout dictionary and reapplying the
                // background colour. The double.Parse lookups that follow run outside it, so a
                // layout group missing any key throws KeyNotFoundException past the NXException
                // handler.
                try
                {
                    for (int i = 0; i < layoutJ_text.Count; i++)
                    {
                        layoutJ_dic.Add(layoutJ_text[i], layoutJ_text_xgax[i]);
                    }
                    // The colour is reapplied here with the same rgbValue that was built from the
                    // 显示工时 group.
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    UfSession.Disp.SetColor(0, 0, "", rgbValue);
                    UfSession.Disp.LoadColorTable();
                }
                catch (Exception e)
                {
                    UserInterface.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(6440), NXMessageBox.DialogType.Error, e.ToString());
                }
                viewLeft = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6462)]);
                viewRight = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6478)]);
                viewBottom = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6494)]);
                viewTop = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6510)]);
                isoLeft = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6526)]);
                isoRight = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6542)]);
                isoBottom = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6558)]);
                isoTop = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6574)]);
                tableLeft = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6590)]);
                tableRight = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6606)]);
                tableBottom = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6622)]);
                tableTop = double.Parse(layoutJ_dic[Resources2.StringTable.cCl7oumwfb(6638)]);
            }
            else if (iof.style == "G")
            {
                // The first G section takes every bound from the page-layout group. after selects
                // which of two sets of table keys is read, and the table is later placed directly
                // under the views only when after is set.
                if (setupnum == 0)
                {
                    viewLeft = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6462)]);
                    viewRight = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6478)]);
                    viewBottom = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6494)]);
                    viewTop = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6510)]);
                    isoLeft = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6526)]);
                    isoRight = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6542)]);
                    isoBottom = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6558)]);
                    isoTop = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6574)]);
                    if (after)
                    {
                        tableLeft = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6590)]);
                        tableRight = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6606)]);
                        tableBottom = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6622)]);
                        tableTop = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6638)]);
                    }
                    else
                    {
                        tableLeft = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6654)]);
                        tableRight = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6670)]);
                        tableBottom = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6686)]);
                        tableTop = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6702)]);
                    }
                }
                else
                {
                    viewLeft = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6462)]);
                    // Later G sections hang from PageYmin, the lowest Y reached by the previous
                    // section. The views and iso box start 5 below it, and the iso box is 60 units
                    // tall. For example, PageYmin 150 gives isoTop 145 and isoBottom 85.
                    viewTop = PageYmin - 5;
                    isoLeft = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6526)]);
                    isoRight = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6542)]);
                    isoBottom = PageYmin - 65;
                    isoTop = PageYmin - 5;
                    if (after)
                    {
                        viewRight = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6478)]);
                        viewBottom = PageYmin - 65;
                        tableLeft = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6590)]);
                        tableRight = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6606)]);
                        // With after, the table bottom is fixed at 15 and its top at 5 below
                        // PageYmin. viewBottom is set to 65 below PageYmin here, but it is
                        // recomputed from the real view height once the scale is known.
                        tableBottom = 15;
                        tableTop = PageYmin - 5;
                    }
                    else
                    {
                        // Without after, viewRight is clamped to tableLeft so the views stop where
                        // the table starts. The views may then extend down to the table bottom at
                        // 15.
                        tableLeft = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6654)]);
                        viewRight = tableLeft;
                        tableRight = double.Parse(pageLayout_dic[Resources2.StringTable.cCl7oumwfb(6670)]);
                        tableBottom = 15;
                        tableTop = PageYmin - 5;
                        viewBottom = tableBottom;
                    }
                }
            }
            else if (iof.style == "View")
            {
                bool layoutView;
                List<string> layoutView_text;
                List<string> layoutView_text_xgax;
                // The View style reads its own layout group and, like J, parses the same twelve
                // keys from it after the try.
                GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6718), out layoutView, out layoutView_text, out layoutView_text_xgax);
                Dictionary<string, string> layoutView_dic = new Dictionary<string, string>();
                try
                {
                    for (int i = 0; i < layoutView_text.Count; i++)
                    {
                        layoutView_dic.Add(layoutView_text[i], layoutView_text_xgax[i]);
                    }
                    workPart.Preferences.ColorSettingVisualization.MonochromeDisplay = false;
                    UfSession.Disp.SetColor(0, 0, "", rgbValue);
                    UfSession.Disp.LoadColorTable();
                }
                catch (Exception e)
                {
                    UserInterface.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(6732), NXMessageBox.DialogType.Error, e.ToString());
                }
                viewLeft = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6462)]);
                viewRight = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6478)]);
                viewBottom = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6494)]);
                viewTop = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6510)]);
                isoLeft = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6526)]);
                isoRight = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6542)]);
                isoBottom = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6558)]);
                isoTop = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6574)]);
                tableLeft = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6590)]);
                tableRight = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6606)]);
                tableBottom = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6622)]);
                tableTop = double.Parse(layoutView_dic[Resources2.StringTable.cCl7oumwfb(6638)]);
            }

            // dimgaodu, dimkuandu and dimchangdu are the character counts of the longer of the two
            // Z, Y and X bounds, formatted with up to four decimals. For example, WPmax Z 125.5
            // ("125.5", 5) and WPmin Z −12 ("−12", 3) give 5. These counts size the label gaps
            // around the views.
            var dimgaodu = WPmax[2].ToString("0.####").Length > WPmin[2].ToString("0.####").Length ? WPmax[2].ToString("0.####").Length : WPmin[2].ToString("0.####").Length;
            var dimkuandu = WPmax[1].ToString("0.####").Length > WPmin[1].ToString("0.####").Length ? WPmax[1].ToString("0.####").Length : WPmin[1].ToString("0.####").Length;
            var dimchangdu = WPmax[0].ToString("0.####").Length > WPmin[0].ToString("0.####").Length ? WPmax[0].ToString("0.####").Length : WPmin[0].ToString("0.####").Length;
            // long_length is the wider of the Y and Z label counts and feeds the left gap.
            // long_length2 is the X label count and feeds the bottom gap in adapt mode or the
            // middle gap in standard mode.
            var long_length = dimkuandu > dimgaodu ? dimkuandu : dimgaodu;
            var long_length2 = dimchangdu;

            // dis_avg is the minimum distance, in drawing units, kept between a dimension label
            // and the origin symbol or a neighbouring label. countavg is extra room added only to
            // the left gap.
            double dis_avg = 4;
            double countavg = 3;

            // xian is 10 when the blank's maximum X is zero within 0.001, and xian1 is 10 when
            // both maximum X and maximum Y are. Both narrow the width available to the isometric
            // view, and xian also shifts the iso view's centre right.
            double xian = Math.Abs(WPmax[0]) < 0.001 ? 10 : 0;
            double xian1 = (Math.Abs(WPmax[0]) < 0.001 && Math.Abs(WPmax[1]) < 0.001) ? 10 : 0;

            // 标注预留空间
            double gapBottom;
            // These gaps reserve room around the scaled blank for dimension text. gapLeft and
            // gapRight sit at the sides, gapTop above the upper view, gapMiddle between the two
            // views and gapBottom below the lower one.
            double gapLeft;
            double gapRight;
            double gapTop;
            double gapMiddle;

            // In adapt mode labels are counted at 3.5 × 0.8 per character. The standard branch
            // uses a full 3.5 and moves the X label allowance from the bottom gap into the middle
            // gap.
            if (jiagongzitifangshi_text_bool)
            {
                // The bottom gap holds the X labels plus spacing, and a positive WPmin Y is added
                // on top. For example, 6 characters give 6 × 3.5 × 0.8 + 4 + 1 = 21.8.
                gapBottom = long_length2 * 3.5 * 0.8 + dis_avg + 1;
                if (WPmin[1] > 0) gapBottom += WPmin[1];
                gapLeft = long_length * 3.5 * 0.8 + dis_avg + countavg;
                // When the blank ends at X zero, the right side gets a flat 16. Otherwise, and
                // only when after is false, the gap is solved so that the gap plus the drawn width
                // of the positive-X part of the blank reaches 16.
                if (Math.Abs(WPmax[0]) < 0.001)
                {
                    gapRight = 16;
                }
                else
                {
                    gapRight = 0;
                    if (!after)
                    {
                        // This solves g + ratio × (span − g) = 16 for g, where ratio × (span − g)
                        // is how wide WPmax X draws once the view fills span − g. For example,
                        // span 160, x_length 100 and WPmax X 5 give ratio 0.05, limit 0.1 and g =
                        // (16 − 8) / 0.95 ≈ 8.42. Once ratio reaches limit, the positive part
                        // alone already covers 16, so a fixed 3 is used instead.
                        double span = viewRight - viewLeft - gapLeft;
                        double limit = 16 / span;
                        double ratio = WPmax[0] / x_length;
                        if (ratio < limit) gapRight = (16 - ratio * span) / (1 - ratio);
                        else gapRight = 3;
                    }
                }
                // The top gap follows the same rule, using the Z maximum against the width left
                // after both side gaps. A Z maximum of zero within 0.00001 takes the flat 16.
                if (Math.Abs(WPmax[2]) < 0.00001) gapTop = 16;
                else
                {
                    double span = viewRight - viewLeft - gapLeft - gapRight;
                    double limit = 16 / span;
                    double ratio = WPmax[2] / x_length;
                    if (ratio < limit) gapTop = (16 - ratio * span) / (1 - ratio);
                    else gapTop = 3.5;
                }
                // The middle gap uses 11 instead of 16 and measures WPmax Y against whichever
                // dimension limits the scale. When X is longer than Y plus Z, the width is used.
                // Otherwise it uses the height left between the other gaps minus 6, which is the
                // two viewSpacing bands.
                if (Math.Abs(WPmax[1]) < 0.0001) gapMiddle = 16;
                else
                {
                    double span;
                    double ratio;
                    if (x_length > z_length + y_length)
                    {
                        span = viewRight - viewLeft - gapLeft - gapRight;
                        ratio = WPmax[1] / x_length;
                    }
                    else
                    {
                        span = viewTop - viewBottom - gapBottom - gapTop - 6;
                        ratio = WPmax[1] / (y_length + z_length);
                    }
                    double limit = 11 / span;
                    if (ratio < limit) gapMiddle = (11 - ratio * span) / (1 - ratio);
                    else gapMiddle = 0;
                    // A positive Z minimum or a negative Y maximum widens the middle gap by that
                    // amount, so the part of the blank on the far side of the origin still has
                    // room for its labels.
                    if (WPmin[2] > 0) gapMiddle += WPmin[2];
                    if (WPmax[1] < 0) gapMiddle -= WPmax[1];
                }
            }
            else
            {
                // Standard mode starts the bottom gap at 3 and adds a positive Z minimum. The left
                // and right gaps follow the same rules as adapt mode, but with the full 3.5 per
                // character.
                gapBottom = 3;
                if (WPmin[2] > 0) gapBottom += WPmin[2];
                gapLeft = long_length * 3.5 + dis_avg + countavg;
                if (Math.Abs(WPmax[0]) < 0.001)
                {
                    gapRight = 16;
                }
                else
                {
                    gapRight = 0;
                    if (!after)
                    {
                        double span = viewRight - viewLeft - gapLeft;
                        double limit = 16 / span;
                        double ratio = WPmax[0] / x_length;
                        if (ratio < limit) gapRight = (16 - ratio * span) / (1 - ratio);
                        else gapRight = 3;
                    }
                }
                // In standard mode the middle gap is driven by WPmax Z and the top gap by WPmax Y.
                // This is the reverse of adapt mode and matches the swapped order of the two
                // views.
                if (Math.Abs(WPmax[2]) < 0.0001) gapMiddle = 16;
                else
                {
                    double span;
                    double ratio;
                    if (x_length > z_length + y_length)
                    {
                        span = viewRight - viewLeft - gapLeft - gapRight;
                        ratio = WPmax[2] / x_length;
                    }
                    else
                    {
                        span = viewTop - viewBottom - gapBottom - 6;
                        ratio = WPmax[2] / (y_length + z_length);
                    }
                    double limit = 16 / span;
                    if (ratio < limit) gapMiddle = (16 - ratio * span) / (1 - ratio);
                    else gapMiddle = 3;
                    // A negative Z maximum or a positive Y minimum widens the middle gap by that
                    // amount.
                    if (WPmax[2] < 0) gapMiddle -= WPmax[2];
                    if (WPmin[1] > 0) gapMiddle += WPmin[1];
                }
                // The X label allowance is added to the middle gap here. The top-gap span below is
                // computed after this, so it already accounts for the allowance.
                gapMiddle += long_length2 * 3.5;
                if (Math.Abs(WPmax[1]) < 0.0001) gapTop = 16;
                else
                {
                    double span;
                    double ratio;
                    if (x_length > y_length + z_length)
                    {
                        span = viewRight - viewLeft - gapLeft - gapRight;
                        ratio = WPmax[1] / x_length;
                    }
                    else
                    {
                        span = viewTop - viewBottom - gapBottom - gapMiddle - 6;
                        ratio = WPmax[1] / (y_length + z_length);
                    }
                    double limit = 16 / span;
                    if (ratio < limit) gapTop = (16 - ratio * span) / (1 - ratio);
                    else gapTop = 3;
                }
            }

            // 工序表列宽
            if (after || iof.style == "View")
            {
                KeyWidths.Clear();
                bool columnShow;
                List<string> columnShow_text;
                List<string> columnShow_text_xgax;
                GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6750), out columnShow, out columnShow_text, out columnShow_text_xgax);
                Dictionary<string, bool> columnShow_dic = new Dictionary<string, bool>();
                // Every name in the order group must also appear in the visibility group and, if
                // shown, in the width group. Otherwise the lookups below throw
                // KeyNotFoundException, and int.Parse or double.Parse throws on a non-numeric
                // value.
                for (int i = 0; i < columnShow_text.Count; i++)
                {
                    columnShow_dic.Add(columnShow_text[i], columnShow_text_xgax[i] == "Y");
                }
                bool columnOrder;
                List<string> columnOrder_text;
                List<string> columnOrder_text_xgax;
                GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6766), out columnOrder, out columnOrder_text, out columnOrder_text_xgax);
                bool columnWidth;
                List<string> columnWidth_text;
                List<string> columnWidth_text_xgax;
                GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6776), out columnWidth, out columnWidth_text, out columnWidth_text_xgax);
                Dictionary<string, int> columnOrder_dic = new Dictionary<string, int>();
                for (int i = 0; i < columnOrder_text.Count; i++)
                {
                    columnOrder_dic.Add(columnOrder_text[i], int.Parse(columnOrder_text_xgax[i]));
                }
                Dictionary<string, double> columnWidth_dic = new Dictionary<string, double>();
                for (int i = 0; i < columnWidth_text.Count; i++)
                {
                    columnWidth_dic.Add(columnWidth_text[i], double.Parse(columnWidth_text_xgax[i]));
                }
                // Columns are added in the order Sort leaves columnOrder_dic. Later code reads
                // KeyWidths' first, second and last two entries by position as the leftmost and
                // rightmost columns, so this insertion order matters.
                Sort(ref columnOrder_dic);
                foreach (KeyValuePair<string, int> column in columnOrder_dic)
                {
                    if (columnShow_dic[column.Key])
                    {
                        KeyWidths.Add(column.Key, columnWidth_dic[column.Key]);
                    }
                }
            }
            else
            {
                KeyWidths.Clear();
                bool columnShow;
                List<string> columnShow_text;
                List<string> columnShow_text_xgax;
                GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6786), out columnShow, out columnShow_text, out columnShow_text_xgax);
                Dictionary<string, bool> columnShow_dic = new Dictionary<string, bool>();
                for (int i = 0; i < columnShow_text.Count; i++)
                {
                    columnShow_dic.Add(columnShow_text[i], columnShow_text_xgax[i] == "Y");
                }
                bool columnOrder;
                List<string> columnOrder_text;
                List<string> columnOrder_text_xgax;
                GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6802), out columnOrder, out columnOrder_text, out columnOrder_text_xgax);
                bool columnWidth;
                List<string> columnWidth_text;
                List<string> columnWidth_text_xgax;
                GetSetValues(ConfigKey, Resources2.StringTable.cCl7oumwfb(6818), out columnWidth, out columnWidth_text, out columnWidth_text_xgax);
                Dictionary<string, int> columnOrder_dic = new Dictionary<string, int>();
                for (int i = 0; i < columnOrder_text.Count; i++)
                {
                    columnOrder_dic.Add(columnOrder_text[i], int.Parse(columnOrder_text_xgax[i]));
                }
                Dictionary<string, double> columnWidth_dic = new Dictionary<string, double>();
                for (int i = 0; i < columnWidth_text.Count; i++)
                {
                    columnWidth_dic.Add(columnWidth_text[i], double.Parse(columnWidth_text_xgax[i]));
                }
                Sort(ref columnOrder_dic);
                foreach (KeyValuePair<string, int> column in columnOrder_dic)
                {
                    if (columnShow_dic[column.Key])
                    {
                        KeyWidths.Add(column.Key, columnWidth_dic[column.Key]);
                    }
                }
                // This picks the group with the longest name, skipping null groups and keeping the
                // earlier one on a tie; Aggregate throws InvalidOperationException on an empty
                // list. The column under string-table key 2390 is then widened to fit that name. A
                // 10-character name gives 10 × 3.5 + 2 = 37, and no named group gives 4.
                CAMObject longestGroup = mcssetup.Value.Aggregate((first, second) =>
                    (second.group != null && (first.group == null || second.group.Name.Length > first.group.Name.Length)) ? second : first).group;
                if (KeyWidths.ContainsKey(Resources2.StringTable.cCl7oumwfb(2390)))
                    KeyWidths[Resources2.StringTable.cCl7oumwfb(2390)] = longestGroup == null ? 4 : longestGroup.Name.Length * 3.5 + 2;
            }

            // The configured column widths are stretched to the table's real width by widthScale,
            // and the row height scales with them. For example, a 200-wide table whose widths add
            // up to 160 gives widthScale 1.25 and rows 7.5 high.
            int groupCount = mcssetup.Value.Count;
            double tableWidth = tableRight - tableLeft;
            double widthSum = 0;
            foreach (double width in KeyWidths.Values.ToArray())
            {
                widthSum += width;
            }
            double widthScale = tableWidth / widthSum;
            double rowHeight = 6 * widthScale;
            double viewSpacing = 3;
            // The table height counts the groups plus two extra rows, capped at 21 rows. For
            // example, 5 groups with 7.5-high rows give 7 × 7.5 = 52.5. tableBottom is added here
            // and taken off again once the views are placed.
            tableHeight = rowHeight * (groupCount > 21 ? 21 : groupCount + 2) + tableBottom;

            // canvasY is the height left for the two stacked views. For dynamic sheets, and for
            // after sections past the first, the table height is taken off viewTop; otherwise the
            // layout's own view rectangle is used. In the dynamic case the View style counts a
            // fixed 15 for the table.
            double canvasY;
            if (dongtai)
            {
                if (iof.style == "View") tableHeight = 15;
                canvasY = viewTop - tableHeight - gapTop - gapMiddle - gapBottom - viewSpacing * 2;
            }
            else
            {
                if (setupnum > 0 & after)
                {
                    canvasY = viewTop - tableHeight - gapTop - gapMiddle - gapBottom - viewSpacing * 2;
                }
                else
                {
                    canvasY = viewTop - viewBottom - gapTop - gapMiddle - gapBottom - viewSpacing * 2;
                }
            }
            // canvasX is the width left for the views between the two side gaps.
            double canvasX = viewRight - viewLeft - gapLeft - gapRight;

            // One scale serves both views. The upper and lower views stack the Y and Z extents
            // vertically, so the height is divided by y_length + z_length, and the smaller of the
            // width and height ratios wins. For example, canvasX 150 for x_length 100 gives 1.5,
            // and canvasY 100 for Y 40 + Z 40 gives 1.25, so yscale is 1.25.
            var yzhongx = canvasX / x_length;
            var yzhong = canvasY / (y_length + z_length);
            var yscale = yzhongx < yzhong ? yzhongx : yzhong;

            // These are the blank sizes at the view scale, in drawing units. They position the
            // view centres, the split between the views and the section height.
            double scaledX = yscale * x_length;
            double scaledZ = yscale * z_length;
            double scaledY = yscale * y_length;

            // For the first section and for after sections, the view rectangle is shrunk to what
            // the scaled views use. viewBottom then becomes the real lower edge from which the
            // table and PageYmin are placed.
            if (setupnum == 0 | after)
            {
                viewBottom = viewTop - gapTop - scaledZ - gapMiddle - viewSpacing * 2 - scaledY - gapBottom;
            }
            // From here on tableHeight is the height of the rows alone, without tableBottom.
            tableHeight -= tableBottom;
            // With after, the table hangs directly under the views and PageYmin records its bottom
            // edge. Otherwise, except in the View style, PageYmin is the lower of the view bottom
            // and the table's natural bottom, and the table is moved so its bottom sits there. The
            // next call's G layout reads PageYmin to start the following section.
            if (after)
            {
                PageYmin = viewBottom - tableHeight;
                tableTop = viewBottom;
            }
            else
            {
                if (iof.style != "View")
                {
                    PageYmin = viewBottom < tableTop - tableHeight ? viewBottom : tableTop - tableHeight;
                    tableBottom = PageYmin;
                    tableTop = tableBottom + tableHeight;
                }
            }

            // 轴测视图
            NXOpen.View front = null;

            // The isometric view is drawn only for after sections outside the View style. front
            // stays null otherwise, which also skips placing the offset symbol.
            if (after && iof.style != "View")
            {
                isoBottom = viewBottom;
                // The iso scale fits the XY diagonal across the box width and the diagonal plus Z
                // up the box height, taking the smaller. For example, X 80 and Y 60 give a
                // diagonal of 100, and a 90-wide, 120-high box with Z 20 gives min(0.9, 1.0) =
                // 0.9.
                var xyDiagonal = Math.Sqrt(Math.Pow(y_length, 2) + Math.Pow(x_length, 2));
                var yzhongmax = isoTop - isoBottom;
                var dis_ = isoRight - xian - xian1 - isoLeft;
                var isoScaleX = dis_ / xyDiagonal;
                var isoScaleY = yzhongmax / (xyDiagonal + z_length);
                var isoScale = isoScaleX < isoScaleY ? isoScaleX : isoScaleY;

                // dirg, the iso view's centre, is the middle of the iso box, shifted right by
                // xian.
                Point3d dirg = new Point3d(isoLeft + xian + dis_ / 2, isoBottom + (isoTop - isoBottom) / 2, 0);
                Point3d djgj_for_isovie_1 = new Point3d(0, 0, 0);
                var djgj_for_isovie_2 = Tan_MAT_ABS_To(djgj_for_isovie_1, wcsXdir, wcsYdir);

                // isoxdir and isozdir are the perpendicular unit vectors (1,1,0)/√2 and
                // (−1,1,2)/√6. They are mapped into the MCS orientation through the matrix that
                // Tan_MAT_ABS_To builds from a zero point and the MCS X and Y axes. The view's
                // third axis then comes from GetVec_CrossProduct of the two.
                double[] isoxdir = { 0.707106781186548, 0.707106781186548, 0 };
                double[] isozdir = { -0.408248290463863, 0.408248290463863, 0.816496580927726 };
                isoxdir = XFpoint(isoxdir, djgj_for_isovie_2);
                isozdir = XFpoint(isozdir, djgj_for_isovie_2);
                Vector3d iso_xdir = new Vector3d();
                iso_xdir.X = isoxdir[0];
                iso_xdir.Y = isoxdir[1];
                iso_xdir.Z = isoxdir[2];
                Vector3d iso_zdir = new Vector3d();
                iso_zdir.X = isozdir[0];
                iso_zdir.Y = isozdir[1];
                iso_zdir.Z = isozdir[2];
                Vector3d djiso_ydir = GetVec_CrossProduct(iso_xdir, iso_zdir);

                // AddviewIso returns the created view through front. Its last argument is true
                // when one view-option value matches a string-table value.
                AddviewIso(mcs.Origin, iso_xdir, djiso_ydir, isoScale, dirg, viewOption_dic[Resources2.StringTable.cCl7oumwfb(6834)] == Resources2.StringTable.cCl7oumwfb(6844), out front);

                // The iso view border spans the iso box and runs 20 units past isoRight.
                double[] boxiso = new double[4];
                boxiso[0] = isoLeft;
                boxiso[1] = isoBottom;
                boxiso[2] = isoRight + 20;
                boxiso[3] = isoTop;
                SetBord(front, boxiso);
            }

            // zjPageYmax stays 0 on the first section. For later sections it is the top of the
            // area the section occupies, and in the G style it sets the height of the strip drawn
            // above the table.
            double zjPageYmax = 0;
            double viewSplitY;
            // 动态计算页面高度
            if (setupnum == 0)
            {
                // viewSplitY is the Y that divides the upper view from the lower view. In adapt
                // mode the upper band below gapTop holds the scaled Z extent; otherwise it holds
                // the scaled Y extent.
                if (jiagongzitifangshi_text_bool) viewSplitY = viewTop - gapTop - scaledZ - viewSpacing;
                else viewSplitY = viewTop - gapTop - scaledY - viewSpacing;
            }
            else
            {
                if (after)
                {
                    // For after sections the views start at the layout's viewTop, which in the G
                    // style is PageYmin − 5.
                    zjPageYmax = viewTop;
                    if (jiagongzitifangshi_text_bool) viewSplitY = viewTop - gapTop - scaledZ - viewSpacing;
                    else viewSplitY = viewTop - gapTop - scaledY - gapMiddle - viewSpacing;
                }
                else
                {
                    // For a later section without after, zjPageYmax is the top the views would
                    // reach if stacked up from viewBottom. If that lies above tableTop, the split
                    // is measured up from the bottom. Otherwise viewTop is moved down to tableTop,
                    // so the tops of the views and the table line up, and the split is measured
                    // down from there.
                    zjPageYmax = viewBottom + gapTop + scaledZ + gapMiddle + viewSpacing * 2 + scaledY + gapBottom;
                    if (zjPageYmax > tableTop)
                    {
                        if (jiagongzitifangshi_text_bool) viewSplitY = viewBottom + gapBottom + scaledY + gapMiddle + viewSpacing;
                        else viewSplitY = viewBottom + gapBottom + scaledZ + gapMiddle + viewSpacing;
                    }
                    else
                    {
                        viewTop = tableTop;
                        if (jiagongzitifangshi_text_bool) viewSplitY = viewTop - gapTop - scaledZ - viewSpacing;
                        else viewSplitY = viewTop - gapTop - scaledY - gapMiddle - viewSpacing;
                    }
                }
            }

            Point3d isKp; Point3d isKp1;
            // Both views share one X centre: viewLeft plus the left gap plus half the scaled X
            // length.
            double viewCenterX = viewLeft + gapLeft + scaledX / 2;

            // isKp and isKp1 are the centres handed to AddviewTopFront. In adapt mode isKp sits
            // below the split (the Y band) and isKp1 above it (the Z band). In standard mode the
            // positions swap: isKp is above holding Y, and isKp1 is below holding Z.
            if (jiagongzitifangshi_text_bool)
            {
                isKp = new Point3d(viewCenterX, viewSplitY - viewSpacing - gapMiddle - scaledY / 2, 0);
                isKp1 = new Point3d(viewCenterX, viewSplitY + viewSpacing + scaledZ / 2, 0);
            }
            else
            {
                isKp = new Point3d(viewCenterX, viewSplitY + viewSpacing + scaledY / 2, 0);
                isKp1 = new Point3d(viewCenterX, viewSplitY - gapMiddle - viewSpacing - scaledZ / 2, 0);
            }

            NXOpen.View vfront;
            NXOpen.View vtop;

            // The two boolean options are read from viewOption_dic under the literal key AdaptMode
            // and under a string-table key, and each is compared with the same string-table value.
            // Both keys must exist in the view-option group, or the lookup throws.
            AddviewTopFront(mcs.Origin, wcsXdir, wcsZdir, yscale, isKp, isKp1, jiagongzitifangshi_text_bool, viewOption_dic["AdaptMode"] == Resources2.StringTable.cCl7oumwfb(6844), viewOption_dic[Resources2.StringTable.cCl7oumwfb(6852)] == Resources2.StringTable.cCl7oumwfb(6844), out vfront, out vtop);

            // Both orthographic views get the same border: the whole view rectangle, widened 20
            // past viewRight.
            var boxfront = new double[4];
            boxfront[0] = viewLeft;
            boxfront[1] = viewBottom;
            boxfront[2] = viewRight + 20;
            boxfront[3] = viewTop;
            var boxtop = new double[4];
            boxtop[0] = viewLeft;
            boxtop[1] = viewBottom;
            boxtop[2] = viewRight + 20;
            boxtop[3] = viewTop;
            SetBord(vfront, boxfront);
            SetBord(vtop, boxtop);

            var wcap_and_dimension_point_1 = new double[3];
            Point3d wcap_and_dimension_point_2 = new Point3d();
            // These two-element buffers receive drawing coordinates from MapModelToDrawing.
            // test_1_0_ and test_1_1_ hold the MCS origin in the front and top views. test_2_0_
            // and test_2_1_ hold the minimum- and maximum-Y face centres in vfront, test_3_0_ and
            // test_3_1_ the maximum- and minimum-X face centres in vfront, and test_4_0_ and
            // test_4_1_ the minimum- and maximum-Z face centres in vtop.
            var test_1_0_ = new double[2];
            var test_1_1_ = new double[2];
            var test_1_2_ = new double[2];
            var test_2_0_ = PoiDou2(wcap_and_dimension_point_2);
            var test_2_1_ = PoiDou2(wcap_and_dimension_point_2);
            var test_3_0_ = PoiDou2(wcap_and_dimension_point_2);
            var test_3_1_ = PoiDou2(wcap_and_dimension_point_2);
            var test_4_0_ = PoiDou2(wcap_and_dimension_point_2);
            var test_4_1_ = PoiDou2(wcap_and_dimension_point_2);

            wcap_and_dimension_point_1[0] = mcs.Origin.X;
            wcap_and_dimension_point_1[1] = mcs.Origin.Y;
            wcap_and_dimension_point_1[2] = mcs.Origin.Z;
            var test_0_0_ = PoiDou(mid_xy_max);
            var test_0_1_ = PoiDou(mid_xy_min);
            var test_0_2_ = PoiDou(mid_xyz_xaxis_max);
            var test_0_3_ = PoiDou(mid_xy_min_xaxis);
            var test_0_4_ = PoiDou(mid_yx_min);
            var test_0_5_ = PoiDou(mid_yx_max);
            // The origin's drawing positions anchor both the origin symbols and every clearance
            // check that keeps the dimension labels dis_avg away from the origin.
            UfSession.View.MapModelToDrawing(vfront.Tag, wcap_and_dimension_point_1, test_1_0_);
            UfSession.View.MapModelToDrawing(vtop.Tag, wcap_and_dimension_point_1, test_1_1_);
            UfSession.View.MapModelToDrawing(vfront.Tag, test_0_0_, test_2_0_);
            UfSession.View.MapModelToDrawing(vfront.Tag, test_0_1_, test_2_1_);
            UfSession.View.MapModelToDrawing(vfront.Tag, test_0_2_, test_3_0_);
            UfSession.View.MapModelToDrawing(vfront.Tag, test_0_3_, test_3_1_);
            UfSession.View.MapModelToDrawing(vtop.Tag, test_0_4_, test_4_0_);
            UfSession.View.MapModelToDrawing(vtop.Tag, test_0_5_, test_4_1_);
            CustomSymbol x_Symbol = null;
            CustomSymbol y_Symbol = null;
            CustomSymbol offsetSymbol = null;
            // This finds the three origin symbols by name. If several symbols share a name, the
            // last one found is kept, and a name with no match leaves its variable null.
            foreach (CustomSymbol m in workPart.Annotations.CustomSymbols)
            {
                var xSymbolName = "DimZobiao_G";
                var ySymbolName = "DimYobiao_G";
                var offsetSymbolName = "DimOffsetYobiao_G";

                if (m.SymbolName == xSymbolName)
                {
                    x_Symbol = m;
                }
                else
                {
                    if (m.SymbolName == ySymbolName)
                    {
                        y_Symbol = m;
                    }
                }

                if (m.SymbolName == offsetSymbolName)
                {
                    offsetSymbol = m;
                }
            }
            // The symbol named DimZobiao_G goes on the origin in the front view, and the one named
            // DimYobiao_G on the origin in the top view.
            PutSymbol(Dou2Poi(test_1_0_), x_Symbol);
            PutSymbol(Dou2Poi(test_1_1_), y_Symbol);

            // The offset symbol is placed on the origin only when an isometric view was created.
            if (front != null && iof.style != "View")
            {
                UfSession.View.MapModelToDrawing(front.Tag, wcap_and_dimension_point_1, test_1_2_);

                PutSymbol(Dou2Poi(test_1_2_), offsetSymbol);
            }

            // Every other custom symbol in the part is unblanked, redisplayed and passed to Smart.
            // The three placed origin symbols are skipped by reference comparison.
            foreach (CustomSymbol me in workPart.Annotations.CustomSymbols)
            {
                if (me != x_Symbol && me != y_Symbol && me != offsetSymbol)
                {
                    me.Unblank();
                    me.RedisplayObject();

                    Smart(me);
                }
            }

            // Each axis gets a classification text that the G and View title blocks print. 单边
            // means the minimum bound is zero, and 尺寸 means the maximum is zero or the origin lies
            // between the faces off-centre. 中间 means the origin is centred within 0.001, and 距离：
            // followed by the offset means the origin lies outside both faces.
            var diminformation_x_char = "";
            var diminformation_y_char = "";
            var diminformation_z_char = "";
            // Each dim_*_max and dim_*_min flag records whether that label position was pushed
            // away to keep dis_avg clearance. The flag is passed to CreateOrdinateDimension
            // together with the label.
            bool dim_x_max = false;
            bool dim_x_min = false;
            bool dim_y_max = false;
            bool dim_y_min = false;
            bool dim_z_max = false;
            bool dim_z_min = false;
            var saxiax_dim = new double[3];
            var saxiax_dim_2 = new double[3];
            var saxiax_dim_union_1 = new double[3];
            var saxiax_dim_union_2 = new double[3];
            var saxiax_dim_union_3 = new double[3];
            var saxiax_dim_union_4 = new double[3];

            // Y dimensions sit in the front view, dis_avg left of the minimum-X face's drawing X.
            // When WPmin Y is zero, only the maximum-Y face is dimensioned, and its label is
            // raised until it is at least dis_avg above the origin. For example, a face at 52 with
            // the origin at 50 moves the label to 54.
            if (Math.Abs(WPmin[1]) < 0.0001)//取最小值坐标轴
            {
                diminformation_y_char = "单边";

                saxiax_dim_2[0] = test_3_1_[0] - dis_avg;
                saxiax_dim_2[1] = test_2_1_[1];
                saxiax_dim_2[2] = 0;

                var dlzx_n = saxiax_dim_2[1] - test_1_0_[1];

                if (dlzx_n < dis_avg)
                {
                    saxiax_dim_2[1] = saxiax_dim_2[1] + (dis_avg - dlzx_n);
                    dim_y_max = true;
                }

                CreateOrdinateDimension(vfront, dim_y_max, true, false, mcs.Origin, mid_xy_min, saxiax_dim_2, true, dimension_dic);
            }
            else if (Math.Abs(WPmax[1]) < 0.0001)
            {
                diminformation_y_char = "尺寸";

                saxiax_dim[0] = test_3_1_[0] - dis_avg;
                saxiax_dim[1] = test_2_0_[1];
                saxiax_dim[2] = 0;

                var dlzx_n1 = test_1_0_[1] - saxiax_dim[1];

                if (dlzx_n1 < dis_avg)
                {
                    saxiax_dim[1] = saxiax_dim[1] - (dis_avg - dlzx_n1);
                    dim_y_max = true;
                }

                CreateOrdinateDimension(vfront, dim_y_max, true, false, mcs.Origin, mid_xy_max, saxiax_dim, true, dimension_dic);
            }
            else
            {
                // saxiax_dim_2 is the label point for the maximum-Y face and saxiax_dim for the
                // minimum-Y face. Both start at their face centre's drawing Y.
                saxiax_dim_2[0] = test_3_1_[0] - dis_avg;
                saxiax_dim_2[1] = test_2_1_[1];
                saxiax_dim_2[2] = 0;

                saxiax_dim[0] = test_3_1_[0] - dis_avg;
                saxiax_dim[1] = test_2_0_[1];
                saxiax_dim[2] = 0;

                // The two face coordinates and the origin are sorted by drawing Y and tagged 1, 9
                // and 0. The index where tag 9 lands shows whether the origin lies between the
                // faces (index 1) or outside them (index 0 or 2).
                var dimstr = new List<IntAndDouble>();
                IntAndDouble dim1 = new IntAndDouble() { item = 1, num = test_2_1_[1] };
                IntAndDouble dim2 = new IntAndDouble() { item = 9, num = test_1_0_[1] };
                IntAndDouble dim3 = new IntAndDouble() { item = 0, num = test_2_0_[1] };
                dimstr.Add(dim1);
                dimstr.Add(dim2);
                dimstr.Add(dim3);
                dimstr.Sort(delegate (IntAndDouble x, IntAndDouble y) { return x.num.CompareTo(y.num); });

                var maxof = 0;
                for (int z = 0; z < 3; z++)
                {
                    if (dimstr[z].item == 9)
                    {
                        maxof = z;
                    }
                }
                // When the origin lies between the faces, each label closer than dis_avg to the
                // origin is moved to exactly dis_avg from it. For example, faces at 60 and 48 with
                // the origin at 50 move only the lower label, to 46, and the text is 尺寸 because 10
                // and 2 differ.
                if (maxof == 1)
                {
                    var aava = test_2_1_[1] - test_1_0_[1];
                    var aavb = test_1_0_[1] - test_2_0_[1];

                    if (Math.Abs(aava - aavb) < 0.001)
                    {
                        diminformation_y_char = "中间";
                    }
                    else diminformation_y_char = "尺寸";

                    if (aava < dis_avg)
                    {
                        dim_y_max = true;
                        saxiax_dim_2[1] = test_1_0_[1] + dis_avg;
                    }

                    if (aavb < dis_avg)
                    {
                        dim_y_min = true;
                        saxiax_dim[1] = test_1_0_[1] - dis_avg;
                    }
                }
                else
                {
                    // Here the maximum-Y face is above the origin and the origin is not between
                    // the faces, so both faces lie above it. The minimum-Y label is first kept
                    // dis_avg above the origin, then the maximum-Y label dis_avg above that, so
                    // the labels stack upward. The text is WPmin Y minus element 1 of csys_cl_mat.
                    if (test_2_1_[1] - test_1_0_[1] > 0)
                    {
                        var aava = test_2_0_[1] - test_1_0_[1];
                        var distance = WPmin[1] - csys_cl_mat[1];

                        diminformation_y_char = "距离：" + distance.ToString("0.####");

                        var yzh = dis_avg - aava;

                        if (aava < dis_avg)
                        {
                            dim_y_min = true;
                            saxiax_dim[1] = test_2_0_[1] + yzh;
                        }

                        var aavb = test_2_1_[1] - saxiax_dim[1];

                        if (aavb < dis_avg)
                        {
                            dim_y_max = true;
                            saxiax_dim_2[1] = test_2_1_[1] + (dis_avg - aavb);
                        }
                    }
                    else
                    {
                        var aava = test_1_0_[1] - test_2_1_[1];
                        var distance = csys_cl_mat[1] - WPmax[1];
                        diminformation_y_char = "距离：" + distance.ToString("0.####");

                        var yzh = dis_avg - aava;

                        if (aava < dis_avg)
                        {
                            dim_y_max = true;
                            saxiax_dim_2[1] = test_2_1_[1] - yzh;
                        }

                        var aavb = saxiax_dim_2[1] - test_2_0_[1];
                        if (aavb < dis_avg)
                        {
                            dim_y_min = true;
                            saxiax_dim[1] = test_2_0_[1] - (dis_avg - aavb);
                        }
                    }
                }

                // Both Y faces are dimensioned from the origin, each at its possibly shifted label
                // position, with its own shift flag.
                CreateOrdinateDimension(vfront, dim_y_max, true, false, mcs.Origin, mid_xy_min, saxiax_dim_2, false, dimension_dic);
                CreateOrdinateDimension(vfront, dim_y_min, true, false, mcs.Origin, mid_xy_max, saxiax_dim, true, dimension_dic);
            }

            // X dimensions are placed in the front view, dis_avg below the minimum-Y face centre's
            // drawing Y, at each X face's own drawing X. The three cases mirror the Y ones but
            // shift labels sideways.
            if (Math.Abs(WPmin[0]) < 0.00001)//取最小值坐标轴_x
            {
                diminformation_x_char = "单边";
                saxiax_dim_union_2[0] = test_3_0_[0];
                saxiax_dim_union_2[1] = test_2_0_[1] - dis_avg;
                saxiax_dim_union_2[2] = 0;

                var dlzx_1 = saxiax_dim_union_2[0] - test_1_0_[0];

                if (dlzx_1 < dis_avg)
                {
                    saxiax_dim_union_2[0] = saxiax_dim_union_2[0] + (dis_avg - dlzx_1);
                    dim_x_max = true;
                }

                CreateOrdinateDimension(vfront, dim_x_max, false, true, mcs.Origin, mid_xyz_xaxis_max, saxiax_dim_union_2, true, dimension_dic);
            }
            else if (Math.Abs(WPmax[0]) < 0.00001)
            {
                diminformation_x_char = "尺寸";
                saxiax_dim_union_1[0] = test_3_1_[0];
                saxiax_dim_union_1[1] = test_2_0_[1] - dis_avg;
                saxiax_dim_union_1[2] = 0;

                var dlzx_1 = test_1_0_[0] - saxiax_dim_union_1[0];

                if (dlzx_1 < dis_avg)
                {
                    saxiax_dim_union_1[0] = saxiax_dim_union_1[0] - (dis_avg - dlzx_1);
                    dim_x_max = true;
                }

                CreateOrdinateDimension(vfront, dim_x_max, false, true, mcs.Origin, mid_xy_min_xaxis, saxiax_dim_union_1, true, dimension_dic);
            }
            else
            {
                // saxiax_dim_union_2 is the label point for the maximum-X face and
                // saxiax_dim_union_1 for the minimum-X face.
                saxiax_dim_union_2[0] = test_3_0_[0];
                saxiax_dim_union_2[1] = test_2_0_[1] - dis_avg;
                saxiax_dim_union_2[2] = 0;
                saxiax_dim_union_1[0] = test_3_1_[0];
                saxiax_dim_union_1[1] = test_2_0_[1] - dis_avg;
                saxiax_dim_union_1[2] = 0;

                var dimstr = new List<IntAndDouble>();
                IntAndDouble dim1 = new IntAndDouble() { item = 1, num = test_3_0_[0] };
                IntAndDouble dim2 = new IntAndDouble() { item = 9, num = test_1_0_[0] };
                IntAndDouble dim3 = new IntAndDouble() { item = 0, num = test_3_1_[0] };
                dimstr.Add(dim1);
                dimstr.Add(dim2);
                dimstr.Add(dim3);
                dimstr.Sort(delegate (IntAndDouble x, IntAndDouble y) { return x.num.CompareTo(y.num); });
                var maxof = 0;
                for (int z = 0; z < 3; z++)
                {
                    if (dimstr[z].item == 9)
                    {
                        maxof = z;
                    }
                }
                // The same clearance rule as for Y applies: a label closer than dis_avg to the
                // origin's drawing X is moved to exactly dis_avg from it, and equal distances
                // within 0.001 give 中间.
                if (maxof == 1)
                {
                    var b = test_3_0_[0] - test_1_0_[0];
                    var a = test_1_0_[0] - test_3_1_[0];
                    if (Math.Abs(b - a) < 0.001)
                    {
                        diminformation_x_char = "中间";
                    }
                    else diminformation_x_char = "尺寸";

                    if (b < dis_avg)
                    {
                        dim_x_max = true;
                        saxiax_dim_union_2[0] = test_1_0_[0] + dis_avg;
                    }

                    if (a < dis_avg)
                    {
                        dim_x_min = true;
                        saxiax_dim_union_1[0] = test_1_0_[0] - dis_avg;
                    }
                }
                else
                {
                    // Here the maximum-X face is right of the origin and the origin is not between
                    // the faces, so it lies left of both. The minimum-X label is pushed right of
                    // the origin first, then the maximum-X label right of that. The text uses
                    // WPmin X minus element 0 of csys_cl_mat.
                    if (test_3_0_[0] - test_1_0_[0] > 0)
                    {
                        var b = test_3_1_[0] - test_1_0_[0];
                        var distance = WPmin[0] - csys_cl_mat[0];

                        diminformation_x_char = "距离：" + distance.ToString("0.####");
                        var yzh = dis_avg - b;
                        if (b < dis_avg)
                        {
                            dim_x_min = true;
                            saxiax_dim_union_1[0] = test_3_1_[0] + yzh;
                        }

                        var yzj_1 = test_3_0_[0] - saxiax_dim_union_1[0];
                        if (yzj_1 < dis_avg)
                        {
                            saxiax_dim_union_2[0] = test_3_0_[0] + (dis_avg - yzj_1);
                            dim_x_max = true;
                        }
                    }
                    else
                    {
                        var yzj = test_1_0_[0] - test_3_0_[0];
                        var lyqzhi = csys_cl_mat[0] - WPmax[0];
                        diminformation_x_char = "距离：" + lyqzhi.ToString("0.####");

                        var yzh = dis_avg - yzj;

                        if (yzj < dis_avg)
                        {
                            dim_x_max = true;
                            saxiax_dim_union_2[0] = test_3_0_[0] - yzh;
                        }

                        var yzj_1 = saxiax_dim_union_2[0] - test_3_1_[0];

                        if (yzj_1 < dis_avg)
                        {
                            dim_x_min = true;
                            saxiax_dim_union_1[0] = test_3_1_[0] - (dis_avg - yzj_1);
                        }
                    }
                }
                CreateOrdinateDimension(vfront, dim_x_max, false, true, mcs.Origin, mid_xyz_xaxis_max, saxiax_dim_union_2, true, dimension_dic);
                CreateOrdinateDimension(vfront, dim_x_min, false, true, mcs.Origin, mid_xy_min_xaxis, saxiax_dim_union_1, false, dimension_dic);
            }

            // Z dimensions go in the top view, dis_avg left of the front view's minimum-X face
            // drawing X, at the Z face centres' drawing Y. Their distance text uses element 2 of
            // csys_cl_mat1.
            if (Math.Abs(WPmin[2]) < 0.00001)//取最小值坐标轴_z
            {
                diminformation_z_char = "单边";
                saxiax_dim_union_4[0] = test_3_1_[0] - dis_avg;
                saxiax_dim_union_4[1] = test_4_1_[1];
                saxiax_dim_union_4[2] = 0;

                var dlzx_1 = saxiax_dim_union_4[1] - test_1_1_[1];

                if (dlzx_1 < dis_avg)
                {
                    saxiax_dim_union_4[1] = saxiax_dim_union_4[1] + (dis_avg - dlzx_1);
                    dim_z_max = true;
                }

                CreateOrdinateDimension(vtop, dim_z_max, true, false, mcs.Origin, mid_yx_max, saxiax_dim_union_4, true, dimension_dic);
            }
            else if (Math.Abs(WPmax[2]) < 0.00001)
            {
                diminformation_z_char = "尺寸";
                saxiax_dim_union_3[0] = test_3_1_[0] - dis_avg;
                saxiax_dim_union_3[1] = test_4_0_[1];
                saxiax_dim_union_3[2] = 0;

                var dlzx_1 = test_1_1_[1] - saxiax_dim_union_3[1];

                if (dlzx_1 < dis_avg)
                {
                    saxiax_dim_union_3[1] = saxiax_dim_union_3[1] - (dis_avg - dlzx_1);
                    dim_z_max = true;
                }

                CreateOrdinateDimension(vtop, dim_z_max, true, false, mcs.Origin, mid_yx_min, saxiax_dim_union_3, true, dimension_dic);
            }
            else
            {
                // saxiax_dim_union_4 is the label point for the maximum-Z face and
                // saxiax_dim_union_3 for the minimum-Z face.
                saxiax_dim_union_4[0] = test_3_1_[0] - dis_avg;
                saxiax_dim_union_4[1] = test_4_1_[1];
                saxiax_dim_union_4[2] = 0;

                saxiax_dim_union_3[0] = test_3_1_[0] - dis_avg;
                saxiax_dim_union_3[1] = test_4_0_[1];
                saxiax_dim_union_3[2] = 0;

                var dimstr = new List<IntAndDouble>();
                IntAndDouble dim1 = new IntAndDouble() { item = 1, num = test_4_1_[1] };
                IntAndDouble dim2 = new IntAndDouble() { item = 9, num = test_1_1_[1] };
                IntAndDouble dim3 = new IntAndDouble() { item = 0, num = test_4_0_[1] };
                dimstr.Add(dim1);
                dimstr.Add(dim2);
                dimstr.Add(dim3);
                dimstr.Sort(delegate (IntAndDouble x, IntAndDouble y) { return x.num.CompareTo(y.num); });
                var maxof = 0;
                for (int z = 0; z < 3; z++)
                {
                    if (dimstr[z].item == 9)
                    {
                        maxof = z;
                    }
                }
                if (maxof == 1)
                {
                    var b = test_4_1_[1] - test_1_1_[1];
                    var a = test_1_1_[1] - test_4_0_[1];
                    if (Math.Abs(b - a) < 0.001)
                    {
                        diminformation_z_char = "中间";
                    }
                    else diminformation_z_char = "尺寸";

                    if (b < dis_avg)
                    {
                        dim_z_max = true;
                        saxiax_dim_union_4[1] = test_4_1_[1] + dis_avg;
                    }

                    if (a < dis_avg)
                    {
                        dim_z_min = true;
                        saxiax_dim_union_3[1] = test_1_1_[1] - dis_avg;
                    }
                }
                else
                {
                    // When the origin lies below both Z faces, yzh_ accumulates the shifts so the
                    // far label ends up beyond the near one. For example, the near face 1 above
                    // the origin and the far face 2 above the near one move the near label 3 to
                    // origin + 4, and the far label 5 to origin + 8.
                    if (test_4_1_[1] - test_1_1_[1] > 0)
                    {
                        var b = test_4_0_[1] - test_1_1_[1];
                        var c = test_4_1_[1] - test_4_0_[1];
                        var yzjj_gaodu = WPmin[2] - csys_cl_mat1[2];

                        diminformation_z_char = "距离：" + yzjj_gaodu.ToString("0.####");
                        var yzh_ = dis_avg - b;
                        if (b < dis_avg)
                        {
                            saxiax_dim_union_3[1] = test_4_0_[1] + yzh_;
                            yzh_ += dis_avg - c;
                            dim_z_min = true;
                        }

                        if (c < dis_avg)
                        {
                            dim_z_max = true;
                            saxiax_dim_union_4[1] = test_4_1_[1] + (b < dis_avg ? yzh_ : dis_avg - c);
                        }
                    }
                    else
                    {
                        var yzj = test_1_1_[1] - test_4_1_[1];
                        var lyqzhi = csys_cl_mat1[2] - WPmax[2];

                        diminformation_z_char = "距离：" + lyqzhi.ToString("0.####");
                        var yzh = dis_avg - yzj;

                        if (yzj < dis_avg)
                        {
                            saxiax_dim_union_4[1] = test_4_1_[1] - yzh;
                            dim_z_max = true;
                        }

                        var yzj_1 = saxiax_dim_union_4[1] - test_4_0_[1];

                        if (yzj_1 < dis_avg)
                        {
                            yzh = dis_avg - yzj_1;
                            dim_z_min = true;
                            saxiax_dim_union_3[1] = test_4_0_[1] - yzh;
                        }
                    }
                }

                CreateOrdinateDimension(vtop, dim_z_max, true, false, mcs.Origin, mid_yx_max, saxiax_dim_union_4, true, dimension_dic);
                CreateOrdinateDimension(vtop, dim_z_min, true, false, mcs.Origin, mid_yx_min, saxiax_dim_union_3, false, dimension_dic);
            }

            // 加工图标注
            if (iof.style == "J")
            {
                // In the J style, title-block notes are written at fixed sheet coordinates from
                // iof fields, formatted with the BorderBlock_303 note settings.
                Point3d yew;

                yew = new Point3d(35, 278, 0);
                AddNote(iof.kuhumingcheng, yew, BorderBlock_303_dic);

                yew = new Point3d(35, 270, 0);
                AddNote(iof.shulian.ToString(), yew, BorderBlock_303_dic);

                yew = new Point3d(35, 262, 0);
                AddNote(iof.cailiao, yew, BorderBlock_303_dic);

                yew = new Point3d(189, 278, 0);
                AddNote(iof.moju, yew, BorderBlock_303_dic);

                yew = new Point3d(191, 270, 0);

                // The part-name note shrinks in proportion once it passes 13 characters. For
                // example, 26 characters give 4 × 13 / 26 = 2.
                double fontscale = 4;
                if (iof.lingjian.Length > 13) fontscale = 4 * (13d / iof.lingjian.Length);
                AddNote(iof.lingjian, yew, BorderBlock_303_dic, fontscale);

                yew = new Point3d(135, 278, 0);
                AddNote(iof.zhimoshifu, yew, BorderBlock_303_dic);

                // Option fields mark a box by writing the same string-table note at one of several
                // fixed positions, and a value outside the listed ones writes nothing. huqian,
                // citai, suoban and mazai are checked in that order and only the first true one is
                // marked, while dian is marked independently.
                if (iof.ximo == "CYB")
                {
                    Point3d ximoPoint = new Point3d(17, 255.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), ximoPoint, BorderBlock_303_dic);
                }
                else if (iof.ximo == "CYD")
                {
                    Point3d ximoPoint = new Point3d(33, 255.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), ximoPoint, BorderBlock_303_dic);
                }
                else if (iof.ximo == "MY")
                {
                    Point3d ximoPoint = new Point3d(53, 255, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), ximoPoint, BorderBlock_303_dic);
                }

                if (iof.zhengchang == "正")
                {
                    Point3d isKp12 = new Point3d(126, 263.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp12, BorderBlock_303_dic);
                }
                else if (iof.zhengchang == "反")
                {
                    Point3d isKp12 = new Point3d(142, 263.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp12, BorderBlock_303_dic);
                }
                else if (iof.zhengchang == "侧")
                {
                    Point3d isKp12 = new Point3d(159, 263.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp12, BorderBlock_303_dic);
                }

                if (iof.jinjiagong == "G")
                {
                    Point3d isKp13 = new Point3d(177, 248.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp13, BorderBlock_303_dic);
                }
                else if (iof.jinjiagong == "L")
                {
                    Point3d isKp13 = new Point3d(177, 241.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp13, BorderBlock_303_dic);
                }

                if (iof.cuojiagong == "C")
                {
                    Point3d isKp14 = new Point3d(177, 233.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp14, BorderBlock_303_dic);
                }
                else if (iof.cuojiagong == "T")
                {
                    Point3d isKp14 = new Point3d(177, 226.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp14, BorderBlock_303_dic);
                }

                if (iof.huqian)
                {
                    Point3d isKp15 = new Point3d(92, 255.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp15, BorderBlock_303_dic);
                }
                else if (iof.citai)
                {
                    Point3d isKp15 = new Point3d(109, 255.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp15, BorderBlock_303_dic);
                }
                else if (iof.suoban)
                {
                    Point3d isKp15 = new Point3d(126, 255.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp15, BorderBlock_303_dic);
                }
                else if (iof.mazai)
                {
                    Point3d isKp15 = new Point3d(142, 255, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp15, BorderBlock_303_dic);
                }

                if (iof.dian)
                {
                    Point3d isKp15 = new Point3d(159, 255.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp15, BorderBlock_303_dic);
                }

                // diangao and jiagong are printed with their own ToString formatting at fixed
                // positions.
                Point3d diangaoPoint = new Point3d(179, 255.5, 0);
                AddNote(iof.diangao.ToString(), diangaoPoint, BorderBlock_303_dic);

                Point3d jiagongPoint = new Point3d(183, 263.5, 0);
                AddNote(iof.jiagong.ToString(), jiagongPoint, BorderBlock_303_dic);

                // The title note carries the part's full path. A path over 70 characters sets the
                // title size to 4 × 80 / length, so 100 characters give 3.2. The value is written
                // into jiagongshuoming_dic and stays there for the continuation sheets of this
                // call.
                if (jiagongshuoming_dic["单独设置单日标题"] == "Y")
                {
                    if (workPart.FullPath.Length > 70)
                    {
                        jiagongshuoming_dic["标题文字大小"] = (4 * (80d / workPart.FullPath.Length)).ToString();
                    }

                    AddNoteYPS(workPart.FullPath, jiagongshuoming_dic, 6);
                }

                // Each of the following notes is written only when its own group's 单独设置单日标题 value
                // is Y.
                var fileout = GetPostNcPath();

                if (gongyishuoming_dic["单独设置单日标题"] == "Y") AddNoteYPS(fileout, gongyishuoming_dic, 6);

                // The size text joins the three blank lengths, formatted with a string-table
                // format and separated by ×, and is written with fixed size arguments.
                var sizeText = x_length.ToString(Resources2.StringTable.cCl7oumwfb(7254)) + "×" + y_length.ToString(Resources2.StringTable.cCl7oumwfb(7254)) + "×" + z_length.ToString(Resources2.StringTable.cCl7oumwfb(7254));
                if (jiagongpeizhi_dic["单独设置单日标题"] == "Y") AddNoteYPS(sizeText, 2.5, 0.6, jiagongpeizhi_dic);

                // The date is the current local date in yyyy-MM-dd form.
                DateTime currentTime = new DateTime();
                currentTime = DateTime.Now;
                string dateText = currentTime.ToString("yyyy-MM-dd");
                if (PositioningCoordinates_dic["单独设置单日标题"] == "Y") AddNoteYPS(dateText, PositioningCoordinates_dic);

                // shihao, the stored 背景颜色 value or its fallback, is printed at a fixed title-block
                // position.
                Point3d isKp6 = new Point3d(84, 278, 0);
                AddNote(shihao, isKp6, BorderBlock_303_dic);

                var rowCount = mcssetup.Value.Count;

                var overflowIndex = 0;

                // isKp7_1_0 and isKp7_1_1 are the top and bottom of the current row. They step
                // down by rowHeight after the header and after each full group row, and each row's
                // text is centred vertically between them.
                var isKp7_1_0 = tableTop;
                var isKp7_1_1 = isKp7_1_0 - rowHeight;

                var tableLines = new List<Linepoint>();
                double alltime = 0;

                // The table's top border is one line at tableTop across the full table width, and
                // the header row follows it.
                Linepoint topLine = new Linepoint() { starpoint = new Point3d(tableLeft, isKp7_1_0, 0), endpoint = new Point3d(tableRight, isKp7_1_0, 0) };

                tableLines.Add(topLine);

                // MakeR yields the line segments for one row across the columns scaled by
                // widthScale. All segments are collected and created together by one Createline
                // call after the rows are laid out.
                tableLines.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));

                double textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;

                Textbiaoti(tableLeft, tableRight, textY, widthScale, BorderBlock_303_dic);

                isKp7_1_0 = isKp7_1_0 - rowHeight;
                isKp7_1_1 = isKp7_1_1 - rowHeight;

                // maxRowIndex is the last group index that fits between tableTop and tableBottom
                // after the header and one spare row. For example, a 60-high table with 6-high
                // rows gives 10 − 2 = 8, so groups 0 to 8 are drawn in full.
                var maxRowIndex = (int)((tableTop - tableBottom) / rowHeight) - 2;

                for (var i = 0; i < rowCount; i++)
                {
                    // The first group that does not fit gets a row with only its name and the 加工备注
                    // text. Its index is kept in overflowIndex so the continuation sheets can
                    // start from it, and the loop stops there.
                    if (i > maxRowIndex)
                    {
                        tableLines.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                        textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                        Point3d isKp07 = new Point3d(tableLeft + KeyWidths.ElementAt(0).Value / 2, textY, 0);
                        AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, isKp07, BorderBlock_303_dic);
                        Point3d isKp1119 = new Point3d(tableLeft + KeyWidths.ElementAt(0).Value + KeyWidths.ElementAt(1).Value / 2, textY, 0);
                        AddNote("加工备注", isKp1119, BorderBlock_303_dic);

                        overflowIndex = i;
                        break;
                    }
                    else
                    {
                        tableLines.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                        textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                        Textgroup(mcssetup.Value[i], tableLeft, tableRight, textY, WPmax[2], widthScale, BorderBlock_303_dic, yzh2, after);
                        isKp7_1_0 = isKp7_1_0 - rowHeight;
                        isKp7_1_1 = isKp7_1_1 - rowHeight;
                        // alltime sums the time of every group drawn in full, on the first sheet
                        // and on all continuation sheets, and is printed as the total at the end.
                        alltime = alltime + mcssetup.Value[i].time;
                    }
                }
                Createline(tableLines);

                // Each pass creates a sheet from the continuation template and draws rows down
                // from a fixed top at 274.6, restarting at overflowIndex so the overflow group is
                // drawn again in full. A sheet takes groups overflowIndex to overflowIndex + 42
                // and sets moreSheets when another group remains.
                if (overflowIndex > maxRowIndex)
                {
                    var sheetNumber = 1;
                    var moreSheets = false;
                    do
                    {
                        // moreSheets is cleared at the start of every pass, so only a further
                        // overflow inside this pass makes the loop create another sheet.
                        moreSheets = false;
                        // For each extra sheet the template is instantiated and drafting
                        // re-entered. The code then renames whatever sheet is current after these
                        // calls.
                        workPart.DrawingSheets.SheetTemplates.Create(ML + Resources2.StringTable.cCl7oumwfb(7282));
                        session.ApplicationSwitchImmediate("UG_APP_DRAFTING");
                        workPart.Drafting.EnterDraftingApplication();  //进入制图环境  
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);

                        // Rows on continuation sheets start at fixed Y 274.6 with the first
                        // sheet's row height, and textY starts one 6-unit step below the first
                        // row's bottom.
                        isKp7_1_0 = 274.6;
                        isKp7_1_1 = 268.6;
                        textY = isKp7_1_1 - 6;
                        var twdatabase = new List<Linepoint>();

                        for (var i = overflowIndex; i < rowCount; i++)
                        {
                            if (i > overflowIndex + 42)
                            {
                                tableLines.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                                textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                                Point3d isKp07 = new Point3d(tableLeft + KeyWidths.ElementAt(0).Value / 2, textY, 0);
                                AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, isKp07, BorderBlock_303_dic);
                                Point3d isKp1119 = new Point3d(tableLeft + KeyWidths.ElementAt(0).Value + KeyWidths.ElementAt(1).Value / 2, textY, 0);
                                AddNote("加工备注", isKp1119, BorderBlock_303_dic);
                                moreSheets = true;

                                overflowIndex = i;
                                break;
                            }
                            else
                            {
                                twdatabase.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                                textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                                Textgroup(mcssetup.Value[i], tableLeft, tableRight, textY, WPmax[2], widthScale, BorderBlock_303_dic, yzh2, after);
                                isKp7_1_0 = isKp7_1_0 - rowHeight;
                                isKp7_1_1 = isKp7_1_1 - rowHeight;
                                alltime = alltime + mcssetup.Value[i].time;
                            }
                        }
                        Createline(twdatabase);

                        // Continuation sheets are named after sheetname with a running number, for
                        // example OP10-1 and OP10-2. As on the first call, an older sheet with
                        // that name is deleted first.
                        var nextSheetName = sheetname + "-" + sheetNumber.ToString();
                        var workSheet_ = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (DraftingDrawingSheet sht in workPart.DraftingDrawingSheets)
                        {
                            if (sht.Name == nextSheetName && !(sht == workSheet_))
                            {
                                Session.UndoMarkId markId = session.SetUndoMark(Session.MarkVisibility.Visible, "Delete");
                                TaggedObject[] tobj = new TaggedObject[1];
                                tobj[0] = sht;
                                int status = session.UpdateManager.AddObjectsToDeleteList(tobj);
                                int nErrs = session.UpdateManager.DoUpdate(markId);
                                session.DeleteUndoMark(markId, "Delete");
                                break;
                            }
                        }

                        workSheet_.SetName(nextSheetName);

                        if (jiagongshuoming_dic["单独设置单日标题"] == "Y")
                        {
                            if (workPart.FullPath.Length > 70)
                            {
                                jiagongshuoming_dic["标题文字大小"] = (4 * (80d / workPart.FullPath.Length)).ToString();
                            }

                            AddNoteYPS(workPart.FullPath, jiagongshuoming_dic, 6);
                        }

                        sheetNumber++;
                    }
                    while (moreSheets);
                }

                // The total-time note goes one 6-unit step below the last text row, under the
                // second-to-last column. KeyWidths needs at least two columns for these ElementAt
                // lookups.
                textY = textY - 6;
                Point3d totalPoint = new Point3d(tableRight - KeyWidths.ElementAt(KeyWidths.Count - 1).Value - KeyWidths.ElementAt(KeyWidths.Count - 2).Value / 2, textY, 0);
                AddNote(Resources2.StringTable.cCl7oumwfb(7334) + alltime.ToString(Resources2.StringTable.cCl7oumwfb(7346)), totalPoint, BorderBlock_303_dic);

                // The work layer saved at the start is restored.
                workPart.Layers.WorkLayer = wl;
            }
            else if (iof.style == "G")
            {
                // The G title block is filled only on the first section. Later sections add a
                // strip with the dimension types instead.
                if (setupnum == 0)
                {
                    Point3d partNamePoint = new Point3d(20, 275, 0);
                    AddNote(workPart.Name, partNamePoint, BorderBlock_303_dic, 6);

                    // Here the title size is always rewritten for long paths, and the path note is
                    // drawn with AddNoteXK regardless of the 单独设置单日标题 setting.
                    if (workPart.FullPath.Length > 70)
                    {
                        jiagongshuoming_dic["标题文字大小"] = (4 * (80d / workPart.FullPath.Length)).ToString();
                    }
                    AddNoteXK(workPart.FullPath, jiagongshuoming_dic, 6);

                    var fileout = GetPostNcPath();
                    Point3d ncPathPoint = new Point3d(5, 7.9, 0);
                    AddNote(fileout, ncPathPoint, BorderBlock_303_dic, 6);

                    Point3d isKp15 = new Point3d(20, 269, 0);
                    // The size text uses up to four decimals per length, joined with ×.
                    var sizeText = x_length.ToString("0.####") + "×" + y_length.ToString("0.####") + "×" + z_length.ToString("0.####");
                    AddNote(sizeText, isKp15, jiagongpeizhi_dic, 6);

                    DateTime currentTime = new DateTime();
                    currentTime = DateTime.Now;
                    string dateText = currentTime.ToString("yyyy-MM-dd");
                    // In the G style, the date note depends on the 设置拒不拒绝接受日期 value rather than on
                    // 单独设置单日标题.
                    if (PositioningCoordinates_dic["设置拒不拒绝接受日期"] == "Y") AddNoteXK(dateText, PositioningCoordinates_dic);

                    // The work layer number saved in wl at the start is printed in the title
                    // block.
                    Point3d workLayerPoint = new Point3d(204, 277, 0);
                    AddNote(wl.ToString(), workLayerPoint, BorderBlock_303_dic);

                    Point3d isKp6 = new Point3d(164, 271, 0);
                    AddNote(shihao, isKp6, BorderBlock_303_dic);

                    // The three classification texts computed with the dimensions are printed
                    // here, X, Y and Z from top to bottom.
                    Point3d isKp11 = new Point3d(188, 265, 0);
                    AddNote(diminformation_x_char, isKp11, BorderBlock_303_dic);

                    Point3d isKp12 = new Point3d(188, 259, 0);
                    AddNote(diminformation_y_char, isKp12, BorderBlock_303_dic);

                    Point3d isKp13 = new Point3d(188, 253, 0);
                    AddNote(diminformation_z_char, isKp13, BorderBlock_303_dic);
                }

                var overflowIndex = 0;

                var isKp7_1_0 = tableTop;
                var isKp7_1_1 = isKp7_1_0 - rowHeight;

                double alltime = 0;
                var tableLines = new List<Linepoint>();

                if (setupnum > 0)
                {
                    var stripY = zjPageYmax > tableTop ? zjPageYmax : tableTop;
                    Linepoint stripLowerLine = new Linepoint() { starpoint = new Point3d(1.5, stripY - 1, 0), endpoint = new Point3d(208.6, stripY - 1, 0) };
                    Linepoint stripUpperLine = new Linepoint() { starpoint = new Point3d(1.5, stripY + 5, 0), endpoint = new Point3d(208.6, stripY + 5, 0) };

                    Point3d stripLeftPoint = new Point3d { X = 3.5, Y = stripY + 2.5, Z = 0 };
                    Point3d stripRightPoint = new Point3d { X = 206.6, Y = stripY + 2.5, Z = 0 };
                    Point3d stripCentrePoint = new Point3d { X = 103.55, Y = stripY + 2.5, Z = 0 };
                    var dimensionTypes = diminformation_x_char + " " + diminformation_y_char + " " + diminformation_z_char;

                    AddNote("标注类型：" + dimensionTypes, stripLeftPoint, BorderBlock_303_dic, 3);
                    AddNote("标注类型：" + dimensionTypes, stripRightPoint, BorderBlock_303_dic, 5);
                    AddNote("标注类型：" + dimensionTypes, stripCentrePoint, BorderBlock_303_dic);
                    tableLines.Add(stripLowerLine);
                    tableLines.Add(stripUpperLine);
                }

                Linepoint topLine = new Linepoint() { starpoint = new Point3d(tableLeft, isKp7_1_0, 0), endpoint = new Point3d(tableRight, isKp7_1_0, 0) };

                tableLines.Add(topLine);
                tableLines.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                double textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                // The first section draws the full header with Textbiaoti, and later sections use
                // Textbiaotinext.
                if (setupnum == 0)
                    Textbiaoti(tableLeft, tableRight, textY, widthScale, BorderBlock_303_dic);
                else
                    Textbiaotinext(tableLeft, tableRight, textY, widthScale, BorderBlock_303_dic);
                isKp7_1_0 = isKp7_1_0 - rowHeight;
                isKp7_1_1 = isKp7_1_1 - rowHeight;

                // maxRowIndex is computed as in the J style: the rows that fit between tableTop
                // and tableBottom, less the header and one spare row.
                var maxRowIndex = (int)((tableTop - tableBottom) / rowHeight) - 2;

                for (var i = 0; i < groupCount; i++)
                {
                    if (i > maxRowIndex)
                    {
                        tableLines.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                        textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                        Point3d isKp07 = new Point3d(tableLeft + KeyWidths.ElementAt(0).Value / 2, textY, 0);
                        AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, isKp07, BorderBlock_303_dic);
                        Point3d isKp1119 = new Point3d(tableLeft + KeyWidths.ElementAt(0).Value + KeyWidths.ElementAt(1).Value / 2, textY, 0);
                        AddNote("加工备注", isKp1119, BorderBlock_303_dic);

                        overflowIndex = i;
                        break;
                    }
                    else
                    {
                        tableLines.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                        textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                        Textgroup(mcssetup.Value[i], tableLeft, tableRight, textY, WPmax[2], widthScale, BorderBlock_303_dic, yzh2, after);
                        isKp7_1_0 = isKp7_1_0 - rowHeight;
                        isKp7_1_1 = isKp7_1_1 - rowHeight;
                        alltime = alltime + mcssetup.Value[i].time;
                    }
                }
                Createline(tableLines);

                // This uses the same continuation scheme as the J style, except that every
                // continuation sheet rewrites the path title. For paths over 70 characters its
                // size becomes 6 × 70 / length, so 140 characters give 3.
                if (overflowIndex > maxRowIndex)
                {
                    var sheetNumber = 1;
                    var moreSheets = false;
                    do
                    {
                        moreSheets = false;
                        workPart.DrawingSheets.SheetTemplates.Create(ML + Resources2.StringTable.cCl7oumwfb(7282));
                        session.ApplicationSwitchImmediate("UG_APP_DRAFTING");
                        workPart.Drafting.EnterDraftingApplication();  //进入制图环境  
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);

                        isKp7_1_0 = 274.6;
                        isKp7_1_1 = 268.6;
                        textY = isKp7_1_1 - 6;
                        var twdatabase = new List<Linepoint>();

                        for (var i = overflowIndex; i < groupCount; i++)
                        {
                            if (i > overflowIndex + 42)
                            {
                                tableLines.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                                textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                                Point3d isKp07 = new Point3d(tableLeft + KeyWidths.ElementAt(0).Value / 2, textY, 0);
                                AddNote(mcssetup.Value[i].group == null ? "" : mcssetup.Value[i].group.Name, isKp07, BorderBlock_303_dic);
                                Point3d isKp1119 = new Point3d(tableLeft + KeyWidths.ElementAt(0).Value + KeyWidths.ElementAt(1).Value / 2, textY, 0);
                                AddNote("加工备注", isKp1119, BorderBlock_303_dic);

                                moreSheets = true;

                                overflowIndex = i;
                                break;
                            }
                            else
                            {
                                twdatabase.AddRange(MakeR(tableLeft, tableRight, isKp7_1_0, isKp7_1_1, widthScale, true));
                                textY = isKp7_1_1 + (isKp7_1_0 - isKp7_1_1) / 2;
                                Textgroup(mcssetup.Value[i], tableLeft, tableRight, textY, WPmax[2], widthScale, BorderBlock_303_dic, yzh2, after);
                                isKp7_1_0 = isKp7_1_0 - rowHeight;
                                isKp7_1_1 = isKp7_1_1 - rowHeight;
                                alltime = alltime + mcssetup.Value[i].time;
                            }
                        }
                        Createline(twdatabase);
                        var nextSheetName = sheetname + "-" + sheetNumber.ToString();
                        var workSheet_ = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (DraftingDrawingSheet sht in workPart.DraftingDrawingSheets)
                        {
                            if (sht.Name == nextSheetName && !(sht == workSheet_))
                            {
                                Session.UndoMarkId markId = session.SetUndoMark(Session.MarkVisibility.Visible, "Delete");
                                TaggedObject[] tobj = new TaggedObject[1];
                                tobj[0] = sht;
                                int status = session.UpdateManager.AddObjectsToDeleteList(tobj);
                                int nErrs = session.UpdateManager.DoUpdate(markId);
                                session.DeleteUndoMark(markId, "Delete");
                                break;
                            }
                        }

                        workSheet_.SetName(nextSheetName);

                        if (workPart.FullPath.Length > 70)
                        {
                            jiagongshuoming_dic["标题文字大小"] = (6 * (70d / workPart.FullPath.Length)).ToString();
                        }

                        AddNoteXK(workPart.FullPath, jiagongshuoming_dic, 6);

                        sheetNumber++;
                    }
                    while (moreSheets);
                }

                textY = textY - 6;
                Point3d totalPoint = new Point3d(tableRight - KeyWidths.ElementAt(KeyWidths.Count - 1).Value - KeyWidths.ElementAt(KeyWidths.Count - 2).Value / 2, textY, 0);
                AddNote(Resources2.StringTable.cCl7oumwfb(7334) + alltime.ToString(Resources2.StringTable.cCl7oumwfb(7346)), totalPoint, BorderBlock_303_dic);

                // The work layer saved at the start is restored.
                workPart.Layers.WorkLayer = wl;
            }
            else if (iof.style == "View")
            {
                // In the View style the title block uses its own fixed coordinates. The option
                // marks follow the same first-match rules with fewer choices: there is no MY,
                // citai or dian.
                Point3d yew;

                yew = new Point3d(35, 184.5, 0);
                AddNote(iof.kuhumingcheng, yew, BorderBlock_303_dic);

                yew = new Point3d(35, 168.5, 0);
                AddNote(iof.shulian.ToString(), yew, BorderBlock_303_dic);

                yew = new Point3d(81.5, 176.5, 0);
                AddNote(iof.cailiao, yew, BorderBlock_303_dic);

                yew = new Point3d(81.5, 184.5, 0);
                AddNote(iof.moju, yew, BorderBlock_303_dic);

                yew = new Point3d(35, 176.5, 0);
                AddNote(iof.lingjian, yew, BorderBlock_303_dic);

                yew = new Point3d(129.5, 176.8, 0);
                AddNote(iof.zhimoshifu, yew, BorderBlock_303_dic);

                if (iof.ximo == "CYB")
                {
                    Point3d ximoPoint = new Point3d(170.6, 168.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), ximoPoint, BorderBlock_303_dic);
                }
                else if (iof.ximo == "CYD")
                {
                    Point3d ximoPoint = new Point3d(185.6, 168.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), ximoPoint, BorderBlock_303_dic);
                }

                if (iof.zhengchang == "正")
                {
                    Point3d isKp12 = new Point3d(126, 176.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp12, BorderBlock_303_dic);
                }
                else if (iof.zhengchang == "反")
                {
                    Point3d isKp12 = new Point3d(187, 176.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp12, BorderBlock_303_dic);
                }
                else if (iof.zhengchang == "侧")
                {
                    Point3d isKp12 = new Point3d(180, 176.5, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp12, BorderBlock_303_dic);
                }

                if (iof.jinjiagong == "G")
                {
                    Point3d isKp13 = new Point3d(268.4, 191.8, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp13, BorderBlock_303_dic);
                }
                else if (iof.jinjiagong == "L")
                {
                    Point3d isKp13 = new Point3d(268.4, 185.8, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp13, BorderBlock_303_dic);
                }

                if (iof.cuojiagong == "C")
                {
                    Point3d isKp14 = new Point3d(268.4, 175.8, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp14, BorderBlock_303_dic);
                }
                else if (iof.cuojiagong == "T")
                {
                    Point3d isKp14 = new Point3d(268.4, 169.8, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp14, BorderBlock_303_dic);
                }

                if (iof.huqian)
                {
                    Point3d isKp15 = new Point3d(184.4, 192.8, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp15, BorderBlock_303_dic);
                }
                else if (iof.suoban)
                {
                    Point3d isKp15 = new Point3d(154.4, 192.8, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp15, BorderBlock_303_dic);
                }
                else if (iof.mazai)
                {
                    Point3d isKp15 = new Point3d(170.4, 192.8, 0);
                    AddNote(Resources2.StringTable.cCl7oumwfb(7148), isKp15, BorderBlock_303_dic);
                }

                Point3d diangaoPoint = new Point3d(175, 186, 0);
                AddNote(iof.diangao.ToString(), diangaoPoint, BorderBlock_303_dic);

                // Here the title switch is read under a string-table key, and the path note is
                // drawn with AddNoteYPH.
                if (jiagongshuoming_dic[Resources2.StringTable.cCl7oumwfb(7402)] == "Y")
                {
                    if (workPart.FullPath.Length > 70)
                    {
                        jiagongshuoming_dic["标题文字大小"] = (4 * (80d / workPart.FullPath.Length)).ToString();
                    }

                    AddNoteYPH(workPart.FullPath, jiagongshuoming_dic, 6);
                }

                GetPostNcPath();

                Point3d isKp11 = new Point3d(228, 192.5, 0);
                AddNote(diminformation_x_char, isKp11, BorderBlock_303_dic);

                Point3d isKp12b = new Point3d(228, 184.5, 0);
                AddNote(diminformation_y_char, isKp12b, BorderBlock_303_dic);

                Point3d isKp13b = new Point3d(228, 176.5, 0);
                AddNote(diminformation_z_char, isKp13b, BorderBlock_303_dic);

                // The size text is written with the same string-table format as in the J style,
                // but through AddNote at a fixed position.
                Point3d isKp15b = new Point3d(82.5, 169, 0);
                var sizeText = x_length.ToString(Resources2.StringTable.cCl7oumwfb(7254)) + "×" + y_length.ToString(Resources2.StringTable.cCl7oumwfb(7254)) + "×" + z_length.ToString(Resources2.StringTable.cCl7oumwfb(7254));
                AddNote(sizeText, isKp15b, BorderBlock_303_dic);

                DateTime currentTime = new DateTime();
                currentTime = DateTime.Now;
                string dateText = currentTime.ToString("yyyy-MM-dd");
                Point3d isKp3 = new Point3d(130, 169, 0);
                AddNote(dateText, isKp3, BorderBlock_303_dic);

                Point3d isKp7 = new Point3d(130.5, 184.5, 0);
                AddNote(shihao, isKp7, BorderBlock_303_dic);

                var rowCount = mcssetup.Value.Count;
                var overflowIndex = 0;

                double wdwd1 = tableTop;
                double wdwd2_c_t3 = wdwd1 - rowHeight;

                var tableLines = new List<Linepoint>();
                var alltime = 0d;

                Linepoint topLine = new Linepoint() { starpoint = new Point3d(tableLeft, wdwd1, 0), endpoint = new Point3d(tableRight, wdwd1, 0) };

                tableLines.Add(topLine);
                tableLines.AddRange(MakeR(tableLeft, tableRight, wdwd1, wdwd2_c_t3, widthScale, true));
                var textY = wdwd2_c_t3 + (wdwd1 - wdwd2_c_t3) / 2;

                Textbiaoti(tableLeft, tableRight, textY, widthScale, BorderBlock_303_dic);

                wdwd1 = wdwd1 - rowHeight;
                wdwd2_c_t3 = wdwd2_c_t3 - rowHeight;
                // maxRowIndex bounds the first sheet and, as the existing note says, also sets the
                // per-sheet limit on continuation sheets.
                var maxRowIndex = (int)((tableTop - tableBottom) / rowHeight) - 2;

                for (var i = 0; i < rowCount; i++)
                {
                    if (i > maxRowIndex)
                    {
                        // In this style the overflow row shows only the 加工备注 text, without the
                        // group name.
                        tableLines.AddRange(MakeR(tableLeft, tableRight, wdwd1, wdwd2_c_t3, widthScale, true));
                        textY = wdwd2_c_t3 + (wdwd1 - wdwd2_c_t3) / 2;
                        Point3d isKp1119 = new Point3d(tableLeft + KeyWidths.First().Value / 2, textY, 0);
                        AddNote("加工备注", isKp1119, BorderBlock_303_dic);
                        overflowIndex = i;
                        break;
                    }
                    else
                    {
                        tableLines.AddRange(MakeR(tableLeft, tableRight, wdwd1, wdwd2_c_t3, widthScale, true));
                        textY = wdwd2_c_t3 + (wdwd1 - wdwd2_c_t3) / 2;
                        Textgroup(mcssetup.Value[i], tableLeft, tableRight, textY, WPmax[2], widthScale, BorderBlock_303_dic, yzh2, after);
                        wdwd1 = wdwd1 - rowHeight;
                        wdwd2_c_t3 = wdwd2_c_t3 - rowHeight;
                        alltime = alltime + mcssetup.Value[i].time;
                    }
                }
                Createline(tableLines);

                if (overflowIndex > maxRowIndex)
                {
                    var sheetNumber = 1;
                    var moreSheets = false;
                    do
                    {
                        moreSheets = false;
                        // "View" continuation sheets reuse the main template and the same table
                        // rectangle. Each holds up to maxRowIndex+1 rows before the next overflow row.
                        workPart.DrawingSheets.SheetTemplates.Create(ML + "DYTool_New.prt");
                        session.ApplicationSwitchImmediate("UG_APP_DRAFTING");
                        workPart.Drafting.EnterDraftingApplication();  //进入制图环境  
                        workPart.Views.WorkView.UpdateCustomSymbols();
                        workPart.Drafting.SetTemplateInstantiationIsComplete(true);

                        wdwd1 = tableTop;
                        wdwd2_c_t3 = wdwd1 - rowHeight;
                        textY = wdwd2_c_t3 - 6;
                        var twdatabase = new List<Linepoint>();

                        for (var i = overflowIndex; i < rowCount; i++)
                        {
                            if (i > overflowIndex + maxRowIndex)
                            {
                                tableLines.AddRange(MakeR(tableLeft, tableRight, wdwd1, wdwd2_c_t3, widthScale, true));
                                textY = wdwd2_c_t3 + (wdwd1 - wdwd2_c_t3) / 2;
                                Point3d isKp1119 = new Point3d(tableLeft + KeyWidths.First().Value / 2, textY, 0);
                                AddNote("加工备注", isKp1119, BorderBlock_303_dic);
                                moreSheets = true;

                                overflowIndex = i;
                                break;
                            }
                            else
                            {
                                twdatabase.AddRange(MakeR(tableLeft, tableRight, wdwd1, wdwd2_c_t3, widthScale, true));
                                textY = wdwd2_c_t3 + (wdwd1 - wdwd2_c_t3) / 2;
                                Textgroup(mcssetup.Value[i], tableLeft, tableRight, textY, WPmax[2], widthScale, BorderBlock_303_dic, yzh2, after);
                                wdwd1 = wdwd1 - rowHeight;
                                wdwd2_c_t3 = wdwd2_c_t3 - rowHeight;
                                alltime = alltime + mcssetup.Value[i].time;
                            }
                        }
                        Createline(twdatabase);

                        var nextSheetName = sheetname + "-" + sheetNumber.ToString();
                        var workSheet_ = workPart.DraftingDrawingSheets.CurrentDrawingSheet;
                        foreach (DraftingDrawingSheet sht in workPart.DraftingDrawingSheets)
                        {
                            if (sht.Name == nextSheetName && !(sht == workSheet_))
                            {
                                Session.UndoMarkId markId = session.SetUndoMark(Session.MarkVisibility.Visible, "Delete");
                                TaggedObject[] tobj = new TaggedObject[1];
                                tobj[0] = sht;
                                int status = session.UpdateManager.AddObjectsToDeleteList(tobj);
                                int nErrs = session.UpdateManager.DoUpdate(markId);
                                session.DeleteUndoMark(markId, "Delete");
                                break;
                            }
                        }

                        workSheet_.SetName(nextSheetName);

                        if (jiagongshuoming_dic[Resources2.StringTable.cCl7oumwfb(7402)] == "Y")
                        {
                            if (workPart.FullPath.Length > 70)
                            {
                                jiagongshuoming_dic["标题文字大小"] = (4 * (80d / workPart.FullPath.Length)).ToString();
                            }

                            AddNoteYPH(workPart.FullPath, jiagongshuoming_dic, 6);
                        }

                        sheetNumber++;
                    }
                    while (moreSheets);
                }

                textY = textY - 6;
                // The total-time note sits at a fixed X of 270.5, one 6-unit step below the last
                // text row.
                Point3d isKp7_1_2 = new Point3d(270.5, textY, 0);
                AddNote(Resources2.StringTable.cCl7oumwfb(7334) + alltime.ToString(Resources2.StringTable.cCl7oumwfb(7346)), isKp7_1_2, BorderBlock_303_dic);
            }
        }
        catch (NXException ex)
        {
            // Any NXException above ends the section with this message. State changed so far, such
            // as the work layer or half-built views, is left as it is.
            UI.GetUI().NXMessageBox.Show("出错位置:CreateDoublePageContent", NXMessageBox.DialogType.Error, ex.Message);
        }

        // setupnum is incremented on every normal return, including after a caught NXException, so
        // the next call lays out as a later section. An exception of any other type leaves it
        // unchanged.
        setupnum++;
    }
}
