/*
 * When the dialog appears, the handler reads the nodes selected in the CAM navigator and keeps
 * only the NCGroup ones. For each group it looks for a selected ancestor to act as its owner. For
 * each owner that has operations, it gathers them into the shared fields selobjs, selgroups,
 * selopers and selgroupdic, adding to whatever those fields already hold. It then sets which
 * dependent toggles are enabled, fills the post list and reports any exception in a message box.
 * The matrix helpers build 4x4 transforms between absolute space and a coordinate system and apply
 * them to points. AskBodyMax uses them to measure the work part's bodies in that system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using BlockStyler = NXOpen.BlockStyler;

public partial class 后处理程式单FORNX1980 {
        // Shown event handler for dialog
        public void dialogShown_cb()
        {
        try {

            int sa_count;
            Tag[] wp;
            // sa_count is not read afterwards; the loop walks the returned tag array directly.
            ufSession.UiOnt.AskSelectedNodes(out sa_count, out wp);

            foreach(var item in wp)
            {
                var selectedObject = (TaggedObject)session.GetObjectManager().GetTaggedObject(item);
                // Operations and any other selected object types are dropped here.
                if(selectedObject is NCGroup)
                {
                    selobjs.Add((NCGroup)((object)selectedObject));
                }
            }
            // The selector is seeded with the filtered groups so the dialog opens with them
            // already picked.
            objectSelector.SetSelectedObjects(selobjs.ToArray());

            foreach (NCGroup group in selobjs)
            {
                // Groups whose name equals this string-table entry are skipped; the same entry
                // also ends the ancestor walk below.
                bool isNotRoot = group.Name != Resources2.StringTable.cCl7oumwfb(1928);
                if (isNotRoot && !selgroups.Contains(group))
                {
                    selgroups.Add(group);
                    NCGroup ownerGroup = null;
                    bool hasSelectedParent = false;
                    NCGroup parentGroup = (NCGroup)group.GetParent();
                    // Walks up at most nine ancestors, stopping at null or at the string-table
                    // name. Because the walk goes upward and reassigns ownerGroup at every
                    // selected ancestor, the highest one wins. Example: A is under B, which is
                    // under C, and all three are selected; A gets owner C.
                    for (int level = 0; parentGroup != null && parentGroup.Name != Resources2.StringTable.cCl7oumwfb(1928) && level < 9; level++)
                    {
                        if (selobjs.Contains(parentGroup))
                        {
                            ownerGroup = parentGroup;
                            selgroups.Add(parentGroup);
                            hasSelectedParent = true;
                        }
                        parentGroup = (NCGroup)parentGroup.GetParent();
                    }
                    // A group with no selected ancestor owns itself.
                    if (!hasSelectedParent)
                    {
                        ownerGroup = group;
                    }

                    // selgroupdic is keyed by owner, so descendants that share an owner collect
                    // its members only once. An owner that yields no operations is not recorded,
                    // so the next group with that owner repeats the collection.
                    if (!selgroupdic.ContainsKey(ownerGroup))
                    {
                        CAMObject[] opers;
                        NCGroup[] childGroups;
                        // The owner's operations and child groups come back through the two out
                        // arrays.
                        CycNcMembers(ownerGroup, out opers, out childGroups);
                        if (opers.Length != 0)
                        {
                            // selopers receives one array per owner that has operations.
                            selopers.Add(opers);
                            List<NCGroup> groupsWithOpers = new List<NCGroup>();
                            foreach (NCGroup childGroup in childGroups)
                            {
                                selgroups.Add(childGroup);
                                // Every child group goes into selgroups, but the dictionary lists
                                // only the children for which HaveOper is true.
                                if (HaveOper(childGroup))
                                {
                                    groupsWithOpers.Add(childGroup);
                                }
                            }
                            selgroupdic.Add(ownerGroup, groupsWithOpers.ToArray());
                        }
                    }
                }
            }

            string postNcPath = null;
            // hasGroups is true only when at least one owner contributed operations.
            bool hasGroups = selgroupdic.Count > 0;
            if (hasGroups)
            {
                // Without such an owner, postNcPath stays null and the string block is set to null
                // further down.
                postNcPath = GetPostNcPath();

                bool disableEighth;
                // eighthToggle is disabled when there are fewer than two groups or when
                // fourthToggle is on. Otherwise it is enabled.
                if (selgroups.Count < 2)
                {
                    disableEighth = true;
                }
                else
                {
                    disableEighth = fourthToggle.Value;
                }
                if (disableEighth)
                {
                    eighthToggle.Enable = false;
                }
                else if (!fourthToggle.Value)
                {
                    eighthToggle.Enable = true;
                }

                // The page-break and header toggles are enabled only when eighthToggle is both
                // enabled and checked.
                bool eighthOn;
                if (eighthToggle.Enable)
                {
                    eighthOn = eighthToggle.Value;
                }
                else
                {
                    eighthOn = false;
                }
                if (eighthOn)
                {
                    pageBreakToggle.Enable = true;
                    headerToggle.Enable = true;
                }
                else
                {
                    pageBreakToggle.Enable = false;
                    headerToggle.Enable = false;
                }
            }
            firstStringBlock.Value = postNcPath;

            // This repeats the eighthToggle rule outside the hasGroups branch, so it also applies
            // when no owner had operations. In that case the page-break and header toggles keep
            // their previous state.
            bool fewGroups = selgroups.Count < 2;
            if (fewGroups)
            {
                eighthToggle.Enable = false;
            }
            else if (!fourthToggle.Value)
            {
                eighthToggle.Enable = true;
            }

            firstEnumeration.ValueAsString = style;

            // The folder's expansion mirrors the expand-options toggle.
            if (expandOptionsToggle.Value)
            {
                folderGroup.Expanded = true;
            }
            else
            {
                folderGroup.Expanded = false;
            }

            int postCount;
            string[] postNames;
            // The list is filled with the post names that NX reports, and index 0 is preselected.
            ufSession.Cam.OptAskPostNames(out postCount, out postNames);
            listBox.SetListItems(postNames);
            int[] selectedItems = new int[1];
            selectedItems[0] = 0;
            listBox.SetSelectedItems(selectedItems);

            // The clear toggle is only ever hidden here, when fourthToggle is off; nothing in this
            // handler shows it again.
            if (!fourthToggle.Value)
            {
                clearToggle.Show = false;
            }

            }
        catch (System.Exception ex) {
            // Any failure above shows an error box that contains the full exception text.
            userInterface.NXMessageBox.Show((string)DecodeString(716), NXMessageBox.DialogType.Error, ex.ToString());
        }
        }

        /// <summary>
        /// Passes absolute space (zero origin, X and Y unit axes) as the source and csys as the
        /// target. The 16-value matrix therefore maps absolute coordinates into csys coordinates.
        /// </summary>
        public double[] Tan_MAT_ABS_To(CartesianCoordinateSystem csys)
        {
            Vector3d xdir, ydir;
            csys.GetDirections(out xdir, out ydir);
            Point3d cent = csys.Origin;
            double[] orign = new double[3];
            double[] XP = new double[] { 1,0,0};
            double[] YP = new double[] { 0, 1, 0 };
            double[] FCP = new double[] { cent.X, cent.Y, cent.Z };
            double[] FXP = new double[] { xdir.X, xdir.Y, xdir.Z };
            double[] FYP = new double[] { ydir.X, ydir.Y, ydir.Z };  
            double[] ma = new double[16];    
            ufSession.Mtx4.CsysToCsys(orign, XP, YP, FCP, FXP, FYP, ma);
            return ma;
        }
      
        /// <summary>
        /// Applies the 4x4 matrix to the three coordinates and returns a new array, leaving target
        /// unchanged.
        /// </summary>
        public double[] XFpoint(double[] target,double[] transform)
        {
            
            double[] curve_start_pt = new double[3];
       
            //点总坐标=坐标+方位角矩阵转换
            ufSession.Mtx4.Vec3Multiply(target,transform, curve_start_pt);
            return curve_start_pt;
            
        }
         /// <summary>
         /// Point3d wrapper around the same multiply, copying the coordinates in and out through
         /// arrays.
         /// </summary>
         public Point3d XFpoint(Point3d input,double[] transform)
        {
            double[] tar = new double[3];
            double[] tar2 = new double[3];
            Point3d orign=new Point3d();
            tar[0] = input.X;
            tar[1] = input.Y;
            tar[2] = input.Z;
            ufSession.Mtx4.Vec3Multiply(tar,transform, tar2);
            orign.X = tar2[0];
            orign.Y = tar2[1];
            orign.Z = tar2[2];
            return orign;    
        }
        
        /// <summary>
        /// Same call as Tan_MAT_ABS_To with source and target swapped, so the matrix maps csys
        /// coordinates back to absolute.
        /// </summary>
        public double[] Tan_MAT_To_ABS(CartesianCoordinateSystem csys)
        {
            Vector3d xdir, ydir;
            csys.GetDirections(out xdir, out ydir);
            Point3d cent = csys.Origin;
            double[] orign = new double[3];  
            
            
            double[] XP = new double[] {  1, 0, 0 };
            double[] YP = new double[] { 0, 1, 0 };
            double[] FCP = new double[] { cent.X, cent.Y, cent.Z };
            double[] FXP = new double[] { xdir.X, xdir.Y, xdir.Z };
            double[] FYP = new double[] { ydir.X, ydir.Y, ydir.Z };
            double[] rma=new double[16];
            
            
            ufSession.Mtx4.CsysToCsys(FCP, FXP, FYP,
                orign, XP, YP, rma);
            
            return rma;
        }
         /// <summary>
         /// Builds the same csys-to-absolute matrix from a raw origin and axes. The vectors are
         /// passed on exactly as given.
         /// </summary>
         public double[] Tan_MAT_To_ABS(Point3d cent,Vector3d xdir,Vector3d ydir)
                {


                    double[] orign = new double[3];  
                
                    double[] XP = new double[] { 1, 0, 0 };
                    double[] YP = new double[] { 0, 1, 0 };
                    double[] FCP = new double[] { cent.X, cent.Y, cent.Z };
                    double[] FXP = new double[] { xdir.X, xdir.Y, xdir.Z };
                    double[] FYP = new double[] { ydir.X, ydir.Y, ydir.Z };
                    double[] rma=new double[16];
                
                
                    ufSession.Mtx4.CsysToCsys(FCP, FXP, FYP,
                        orign, XP, YP, rma);
       
               return rma;
               }
        
        

    /// <summary>
    /// The work part's bodies boxed in csys: the box's lowest and highest corners, in csys
    /// coordinates.
    /// </summary>
    public void AskBodyMax(out double[] minCorner, out double[] maxCorner, CartesianCoordinateSystem csys)
    {
        // Extreme seeds let the first corner replace them. If the work part has no bodies, min
        // stays at MaxValue and max at MinValue.
        minCorner = new double[] { double.MaxValue, double.MaxValue, double.MaxValue };
        maxCorner = new double[] { double.MinValue, double.MinValue, double.MinValue };
        double[] toCsys = Tan_MAT_ABS_To(csys);
        foreach (Body body in workPart.Bodies)
        {
            double[] box = new double[6];
            // The box holds six values aligned to absolute axes: three minimum coordinates, then
            // three maximum coordinates.
            ufSession.Modl.AskBoundingBox(body.Tag, box);
            // All eight corners are transformed because a rotated csys changes which corner is
            // extreme. Bits 0, 1 and 2 of i choose min or max for X, Y and Z. Example: i=5 (binary
            // 101) takes box[3], box[1] and box[5]. The result encloses the rotated absolute box,
            // so it can be larger than the body's tightest box.
            for (int i = 0; i < 8; i++)
            {
                double[] corner = XFpoint(new double[] { box[(i & 1) == 0 ? 0 : 3], box[(i & 2) == 0 ? 1 : 4], box[(i & 4) == 0 ? 2 : 5] }, toCsys);
                for (int k = 0; k < 3; k++)
                {
                    minCorner[k] = Math.Min(minCorner[k], corner[k]);
                    maxCorner[k] = Math.Max(maxCorner[k], corner[k]);
                }
            }
        }
    }
}
