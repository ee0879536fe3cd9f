/*
 * Prepares the post-processing dialog when it opens and supplies 4x4 coordinate transforms. It
 * reads the nodes selected in the operation navigator and keeps the NC groups. It merges each
 * group into its highest selected ancestor and gathers that root's operations and subgroups into
 * the shared selgroups, selopers and selgroupdic collections. It then sets toggle states from the
 * selection size and the output toggle, and fills the post list from the CAM session. The matrix
 * helpers call CsysToCsys between the absolute frame and a given frame, and XFpoint applies such a
 * matrix to a point.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using NXOpen.CAM;

//------------------------------------------------------------------------------
//Represents Block Styler application class
//------------------------------------------------------------------------------
public partial class 后处理程式单FORNX1926
{
    //------------------------------------------------------------------------------
    //Callback Name: dialogShown_cb
    //This callback is executed just before the dialog launch. Thus any value set 
    //here will take precedence and dialog will be launched showing that value. 
    //------------------------------------------------------------------------------
    public void dialogShown_cb()
    {
        try
        {
            int nSelected = 0;
            Tag[] pselObjs = null;
            // Fills pselObjs with the tags of the nodes currently selected in the operation
            // navigator.
            UfSession.UiOnt.AskSelectedNodes(out nSelected, out pselObjs);

            foreach (Tag selobjtag in pselObjs)
            {
                TaggedObject obj = session.GetObjectManager().GetTaggedObject(selobjtag);
                // Operations and other non-group nodes are dropped, so only groups reach the
                // selector and the merge below.
                if (obj is NCGroup)
                    selobjs.Add((NCGroup)obj);
            }

            GeometrySelector.SetSelectedObjects(selobjs.ToArray());

            //对不同NC组collect的merge                
            foreach (NCGroup ob in selobjs)
            {
                // The MPOST_COLLECTOR group is never treated as a selection root.
                if (ob.Name != "MPOST_COLLECTOR")
                {
                    // A group already recorded, whether as a root, an ancestor or a subgroup of an
                    // earlier root, is skipped so each subtree is gathered once.
                    if (!selgroups.Contains(ob))
                    {
                        selgroups.Add(ob);
                        NCGroup mynode = null;
                        bool exist = false;
                        NCGroup parent = (NCGroup)ob.GetParent();
                        // Walks up at most 9 levels, stopping at the root or at MPOST_COLLECTOR,
                        // and the last selected ancestor found, which is the highest, wins.
                        // Example: with A and its grandparent C selected, A's walk skips
                        // unselected B, finds C and makes C the root. C is then in selgroups, so
                        // its own turn in the outer loop is skipped.
                        for (int id = 0; parent != null && parent.Name != "MPOST_COLLECTOR" && id < 9; id++)
                        {
                            if (selobjs.Contains(parent))
                            {
                                mynode = parent;
                                selgroups.Add(parent);
                                exist = true;
                            }
                            parent = (NCGroup)parent.GetParent();
                        }
                        // Without a selected ancestor, the group is its own root.
                        if (!exist)
                            mynode = ob;

                        // Two selections that resolve to the same root gather its members only
                        // once.
                        if (!selgroupdic.ContainsKey(mynode))
                        {
                            // Fills allop and allgroup, which the code below treats as the root's
                            // operations and subgroups.
                            CycNcMembers(mynode, out CAMObject[] allop, out NCGroup[] allgroup);
                            // A root with no operations is left out of selgroupdic and selopers,
                            // so it cannot make Count positive below.
                            if (allop.Length != 0)
                            {
                                selopers.Add(allop);
                                List<NCGroup> ncs = new List<NCGroup>();
                                foreach (NCGroup nc in allgroup)
                                {
                                    // Marking every subgroup as recorded makes the check at the
                                    // top of the loop skip later selections inside this subtree.
                                    selgroups.Add(nc);
                                    //检测选择对象是否有op
                                    if (HaveOper(nc))
                                        ncs.Add(nc);
                                }
                                selgroupdic.Add(mynode, ncs.ToArray());
                            }
                        }
                    }
                }
            }

            string path = null;
            if (selgroupdic.Count > 0)
            {
                // The path is computed only when some root has operations; otherwise InfoText is
                // set to null.
                path = GetPostNcPath();
                // The operation toggle needs at least two groups and the output toggle off.
                if (selgroups.Count < 2 || OutputToggle.Value)
                    OperationToggle.Enable = false;
                else if (!OutputToggle.Value)
                    OperationToggle.Enable = true;

                // The child and apply toggles are usable only while the operation toggle is both
                // enabled and on.
                if (OperationToggle.Enable && OperationToggle.Value)
                {
                    ChildToggle.Enable = true;
                    ApplyToggle.Enable = true;
                }
                else
                {
                    ChildToggle.Enable = false;
                    ApplyToggle.Enable = false;
                }
            }
            InfoText.Value = path;

            // Runs even when no root had operations. When there are at least two groups and output
            // is on, neither branch fires, so the state set above stays.
            if (selgroups.Count < 2)
                OperationToggle.Enable = false;
            else if (!OutputToggle.Value)
                OperationToggle.Enable = true;

            // Restores the sort mode from the style field.
            SortMode.ValueAsString = style;
            SettingsGroup.Expanded = OptionToggle.Value;

            //获得后处理程序单所有选项
            int nums = 0;
            string[] sl = null;
            // Lists the post names available to the CAM session.
            UfSession.Cam.OptAskPostNames(out nums, out sl);

            PropertyList theProps;
            theProps = OperationList.GetProperties();
            OperationList.SetListItems(sl);

            // Preselects the first post, at index 0.
            int[] ids = new int[1];
            ids[0] = 0;
            OperationList.SetSelectedItems(ids);

            // The group split toggle is hidden when output is off and left unchanged otherwise.
            if (!OutputToggle.Value)
                GroupSplitToggle.Show = false;
        }
        catch (Exception ex)
        {
            // Any failure above shows the full exception text, and the remaining setup steps are
            // skipped.
            UserInterface.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    //------------------------------------------------------------------------------
    //功能:坐标系转换
    //返回值:齐次矩阵
    //输出值:齐次矩阵
    //------------------------------------------------------------------------------
    public double[] Tan_MAT_ABS_To(CartesianCoordinateSystem csys)
    {
        // The absolute frame is the source and csys is the target. The matrix therefore maps
        // absolute coordinates into csys coordinates. Example: for a csys at (10,0,0) with aligned
        // axes, absolute (10,0,0) becomes (0,0,0).
        Vector3d xcsys, ycsys;
        csys.GetDirections(out xcsys, out ycsys);
        Point3d orign = csys.Origin;
        double[] matrixt = new double[16];
        double[] org = new double[3], xdir, ydir, origin, xdir2, ydir2;
        xdir = new double[3] { 1, 0, 0 };
        ydir = new double[3] { 0, 1, 0 };
        origin = new double[] { orign.X, orign.Y, orign.Z };
        xdir2 = new double[] { xcsys.X, xcsys.Y, xcsys.Z };
        ydir2 = new double[] { ycsys.X, ycsys.Y, ycsys.Z };
        UfSession.Mtx4.CsysToCsys(org, xdir, ydir, origin, xdir2, ydir2, matrixt);
        // The caller receives the same array that CsysToCsys filled.
        double[] matrixt2 = matrixt;
        return matrixt2;
    }

    /// <summary>
    /// target holds x,y,z and transform holds the 16 values of a matrix from the helpers here. The
    /// result is a new 3-element array.
    /// </summary>
    public double[] XFpoint(double[] target, double[] transform)
    {
        double[] XFpoint1 = new double[3];
        UfSession.Mtx4.Vec3Multiply(target, transform, XFpoint1);
        double[] XFpoint2 = XFpoint1;
        return XFpoint2;
    }

    public NXOpen.Point3d XFpoint(NXOpen.Point3d input, double[] transform)
    {
        // Copies the point into an array, transforms it, and copies the result back into a new
        // Point3d.
        NXOpen.Point3d po = new Point3d();
        double[] point = new double[3];
        double[] result = new double[3];
        point[0] = input.X; point[1] = input.Y; point[2] = input.Z;
        UfSession.Mtx4.Vec3Multiply(point, transform, result);
        po.X = result[0]; po.Y = result[1]; po.Z = result[2];

        return po;
    }
    //------------------------------------------------------------------------------
    //功能:坐标系转换
    //返回值:齐次矩阵
    //输出值:齐次矩阵
    //------------------------------------------------------------------------------
    public double[] Tan_MAT_To_ABS(CartesianCoordinateSystem csys)
    {
        NXOpen.Vector3d xcsys, ycsys;
        double[] org2, xdir2, ydir2, origin, xdir1, ydir1, matrixt;

        csys.GetDirections(out xcsys, out ycsys);

        Point3d orign = csys.Origin;
        matrixt = new double[16];
        origin = new double[] { orign.X, orign.Y, orign.Z };
        xdir2 = new double[] { xcsys.X, xcsys.Y, xcsys.Z };
        ydir2 = new double[] { ycsys.X, ycsys.Y, ycsys.Z };
        org2 = new double[3];
        xdir1 = new double[3] { 1, 0, 0 };
        ydir1 = new double[3] { 0, 1, 0 };

        // Source and target are swapped relative to Tan_MAT_ABS_To, giving the inverse mapping.
        // With the csys at (10,0,0), local (0,0,0) becomes absolute (10,0,0).
        UfSession.Mtx4.CsysToCsys(origin, xdir2, ydir2, org2, xdir1, ydir1, matrixt);
        double[] matrixt2 = matrixt;
        return matrixt2;
    }
    /// <summary>
    /// Same mapping built from an explicit origin and axes instead of a csys object.
    /// </summary>
    public double[] Tan_MAT_To_ABS(NXOpen.Point3d cent, NXOpen.Vector3d xdir, NXOpen.Vector3d ydir)
    {
        double[] matrixt = new double[16];
        double[] org = new double[] { cent.X, cent.Y, cent.Z }, xdir2, ydir2, origin, xdir3, ydir3;
        xdir2 = new double[] { xdir.X, xdir.Y, xdir.Z };
        ydir2 = new double[] { ydir.X, ydir.Y, ydir.Z };
        origin = new double[3];
        xdir3 = new double[] { 1, 0, 0 };
        ydir3 = new double[] { 0, 1, 0 };

        UfSession.Mtx4.CsysToCsys(org, xdir2, ydir2, origin, xdir3, ydir3, matrixt);
        double[] matrixt2 = matrixt;
        return matrixt2;
    }

    public double[] Tan_MAT_ABS_To(NXOpen.Point3d cent, NXOpen.Vector3d xdir, NXOpen.Vector3d ydir)
    {
        double[] matrixt = new double[16];
        double[] org = new double[] { cent.X, cent.Y, cent.Z }, xdir1, ydir1, xdir2, ydir2, origin;
        xdir2 = new double[] { xdir.X, xdir.Y, xdir.Z };
        ydir2 = new double[] { ydir.X, ydir.Y, ydir.Z };
        origin = new double[3];
        xdir1 = new double[] { 1, 0, 0 };
        ydir1 = new double[] { 0, 1, 0 };

        // The absolute frame is the source, so the matrix maps absolute coordinates into the frame
        // given by cent, xdir and ydir.
        UfSession.Mtx4.CsysToCsys(origin, xdir1, ydir1, org, xdir2, ydir2, matrixt);
        double[] matrixt2 = matrixt;
        return matrixt2;
    }
}
