/*
 * Runs when the dialog opens. It reads the NC groups selected in the CAM operation navigator, maps
 * each one to its highest selected ancestor, and records that ancestor's operations and subgroups
 * in selopers, selgroups and selgroupdic. It then sets which output controls are enabled and fills
 * the postprocessor list. The remaining methods build 4x4 transform matrices between absolute
 * coordinates and a given coordinate system through UF Mtx4. XFpoint applies those matrices to
 * points, and a static helper computes cross products.
 */
using System;
using NXOpen;
using NXOpenUI;
using NXOpen.UF;
using NXOpen.BlockStyler;
using System.Windows.Forms;
using NXOpen.Utilities;
using NXOpen.CAM;
using System.Collections.Generic;

public partial class 后处理程式单FORNX12 {

    /// <summary>
    /// Adds to selobjs, selgroups, selopers and selgroupdic without clearing them first. Any error
    /// is caught and shown in a message box, so the dialog still opens.
    /// </summary>
    public void dialogShown_cb() {
        try {
            int num3;
            Tag[] xx;
            // Only the returned array is walked; the count in num3 is not used. Selected nodes
            // that are not NCGroup objects, such as operations, are dropped.
            UfSession.UiOnt.AskSelectedNodes(out num3, out xx);
            for (int i = 0; i < xx.Length; i++) {
                Tag tag = xx[i];
                TaggedObject taggedObject = NxSession.GetObjectManager().GetTaggedObject(tag);
                if (taggedObject is NCGroup) {
                    this.selobjs.Add((NCGroup)taggedObject);
                }
            }
            // Puts the filtered selection into the group selector block so the dialog shows what
            // the navigator had selected.
            this.GroupSelector.SetSelectedObjects(this.selobjs.ToArray());
            foreach (NCGroup group in this.selobjs) {
                // The group named by this table string is skipped; all selected groups are still
                // passed to GroupSelector above.
                if (group.Name == Resources2.StringTable.cCl7oumwfb(1928)) {
                    continue;
                }
                // A group already recorded, either as a parent found below or as a subgroup of an
                // earlier top group, is not processed again. This stops one subtree from producing
                // two entries.
                if (this.selgroups.Contains(group)) {
                    continue;
                }
                this.selgroups.Add(group);
                NCGroup topGroup = null;
                bool foundParent = false;
                NCGroup parent = (NCGroup)group.GetParent();
                // The loop only runs while the parent is not the group named by the same string,
                // and at most 9 times; it moves up one parent on each pass and ends above the top
                // group, and the last match found becomes topGroup.
                for (int k = 0; parent != null && (parent.Name != Resources2.StringTable.cCl7oumwfb(1928)) && (k < 9); k++) {
                    if (this.selobjs.Contains(parent)) {
                        topGroup = parent;
                        this.selgroups.Add(parent);
                        foundParent = true;
                    }
                    parent = (NCGroup)parent.GetParent();
                }
                // When no selected ancestor exists, the group itself becomes the top of its own
                // entry.
                if (!foundParent) {
                    topGroup = group;
                }
                // Two selected groups that share the same highest selected ancestor collapse into
                // one dictionary entry keyed by that ancestor.
                if (this.selgroupdic.ContainsKey(topGroup)) {
                    continue;
                }
                CAMObject[] members;
                NCGroup[] subGroups;
                // Collects the operations and subgroups under the top group. Only the outputs are
                // used here.
                CycNcMembers((CAMObject)topGroup, out members, out subGroups);
                // A top group with no operations gets no selopers or selgroupdic entry. It and its
                // selected parents stay in selgroups, so they still count toward the join checks
                // below.
                if (members.Length == 0) {
                    continue;
                }
                this.selopers.Add(members);
                List<NCGroup> list = new List<NCGroup>();
                // Every subgroup is marked as seen in selgroups, but only those for which HaveOper
                // is true are stored for the top group.
                for (int j = 0; j < subGroups.Length; j++) {
                    NCGroup subGroup = subGroups[j];
                    this.selgroups.Add(subGroup);
                    if (HaveOper(subGroup)) {
                        list.Add(subGroup);
                    }
                }
                // Keys are top groups and values are their subgroups that have operations. The
                // ContainsKey check above keeps Add from throwing on a duplicate key.
                this.selgroupdic.Add(topGroup, list.ToArray());
            }
            string postNcPath = null;
            if (this.selgroupdic.Count > 0) {
                postNcPath = GetPostNcPath();
                // The join is offered only when more than one group is involved and subgroup
                // output is off.
                if ((this.selgroups.Count < 2) || this.PostSubgroups.Value) {
                    this.JoinNc.Enable = false;
                } else {
                    this.JoinNc.Enable = true;
                }
                // Drawing and spindle names depend on the join being both enabled and checked.
                if (this.JoinNc.Enable && this.JoinNc.Value) {
                    this.UseDrawingNames.Enable = true;
                    this.UseSpindleNames.Enable = true;
                } else {
                    this.UseDrawingNames.Enable = false;
                    this.UseSpindleNames.Enable = false;
                }
            }
            // Stays null when no group with operations was found, which clears the NC folder text.
            this.NcFolderText.Value = postNcPath;
            // Repeats the join enable rule even when selgroupdic is empty, so the control
            // state does not depend on a valid path being found.
            if (this.selgroups.Count < 2) {
                this.JoinNc.Enable = false;
            } else if (!this.PostSubgroups.Value) {
                this.JoinNc.Enable = true;
            }
            this.StyleChoice.Enable = false;
            if (this.RepeatNc.Value) {
                this.OutputGroup.Expanded = true;
            } else {
                this.OutputGroup.Expanded = false;
            }
            int postCount;
            string[] postNames;
            // Replaces the post list items with the postprocessor names the CAM session reports,
            // then selects the first one by index 0.
            UfSession.Cam.OptAskPostNames(out postCount, out postNames);
            PropertyList propertyList = this.PostList.GetProperties();
            this.PostList.SetListItems(postNames);
            int[] selectedItems = new int[1];
            selectedItems[0] = 0;
            this.PostList.SetSelectedItems(selectedItems);
            // Hides the per-group file control when subgroup output is off. Nothing here shows it
            // when the option is on.
            if (!this.PostSubgroups.Value) {
                this.PostGroupFile.Show = false;
            }
        } catch (Exception exception) {
            theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, exception.ToString());
        }
    }

    /// <summary>
    /// Returns a 16-element matrix mapping absolute coordinates into csys. The source frame is the
    /// absolute origin with X (1,0,0) and Y (0,1,0), and the target frame is the csys origin and
    /// its two directions.
    /// </summary>
    public double[] Tan_MAT_ABS_To(CartesianCoordinateSystem csys) {
        Vector3d vector3d;
        Vector3d vector3d2;
        csys.GetDirections(out vector3d, out vector3d2);
        Point3d point3d = csys.Origin;
        double[] result = new double[16];
        double[] vect = new double[3];
        double[] vect2 = new double[] {
            1.0,
            0.0,
            0.0
        };
        double[] vect3 = new double[] {
            0.0,
            1.0,
            0.0
        };
        double[] vect4 = new double[] {
            point3d.X,
            point3d.Y,
            point3d.Z
        };
        double[] trans_mat = new double[] {
            vector3d.X,
            vector3d.Y,
            vector3d.Z
        };
        double[] trans_mat2 = new double[] {
            vector3d2.X,
            vector3d2.Y,
            vector3d2.Z
        };
        // The argument order is source origin, X, Y, then target origin, X, Y. Swapping the two
        // triples reverses the direction of the mapping.
        UfSession.Mtx4.CsysToCsys(vect, vect2, vect3, vect4, trans_mat, trans_mat2, result);
        return result;
    }

    /// <summary>
    /// Applies a 4x4 matrix from the Tan_MAT methods to a 3-element point and returns a new array,
    /// so target is not overwritten.
    /// </summary>
    public double[] XFpoint(double[] target, double[] transform) {
        double[] vect = new double[3];
        UfSession.Mtx4.Vec3Multiply(target, transform, vect);
        return vect;
    }

    /// <summary>
    /// Does the same as the array overload for a Point3d, copying the coordinates in and out of
    /// temporary arrays.
    /// </summary>
    public Point3d XFpoint(Point3d input, double[] transform) {
        Point3d point3d = default(Point3d);
        double[] vect = new double[3];
        vect[0] = input.X;
        vect[1] = input.Y;
        vect[2] = input.Z;
        double[] vect2 = new double[3];
        UfSession.Mtx4.Vec3Multiply(vect, transform, vect2);
        point3d.X = vect2[0];
        point3d.Y = vect2[1];
        point3d.Z = vect2[2];
        return point3d;
    }

    /// <summary>
    /// Returns the inverse of Tan_MAT_ABS_To(csys): the csys frame is the source and the absolute
    /// frame is the target. A point expressed in the csys maps back to absolute coordinates.
    /// </summary>
    public double[] Tan_MAT_To_ABS(CartesianCoordinateSystem csys) {
        Vector3d vector3d;
        Vector3d vector3d2;
        csys.GetDirections(out vector3d, out vector3d2);
        Point3d point3d = csys.Origin;
        double[] result = new double[16];
        double[] vect = new double[3];
        double[] vect2 = new double[] {
            point3d.X,
            point3d.Y,
            point3d.Z
        };
        double[] trans_mat = new double[] {
            vector3d.X,
            vector3d.Y,
            vector3d.Z
        };
        double[] trans_mat2 = new double[] {
            vector3d2.X,
            vector3d2.Y,
            vector3d2.Z
        };
        double[] vect3 = new double[] {
            1.0,
            0.0,
            0.0
        };
        double[] vect4 = new double[] {
            0.0,
            1.0,
            0.0
        };
        // Here the csys triple comes first, which makes it the source frame.
        UfSession.Mtx4.CsysToCsys(vect2, trans_mat, trans_mat2, vect, vect3, vect4, result);
        return result;
    }

    /// <summary>
    /// Works like the csys overload but takes the origin and axis directions directly, for frames
    /// that have no coordinate system object.
    /// </summary>
    public double[] Tan_MAT_To_ABS(Point3d cent, Vector3d xdir, Vector3d ydir) {
        double[] result = new double[16];
        double[] vect = new double[3];
        double[] vect2 = new double[] {
            cent.X,
            cent.Y,
            cent.Z
        };
        double[] trans_mat = new double[] {
            xdir.X,
            xdir.Y,
            xdir.Z
        };
        double[] trans_mat2 = new double[] {
            ydir.X,
            ydir.Y,
            ydir.Z
        };
        double[] vect3 = new double[] {
            1.0,
            0.0,
            0.0
        };
        double[] vect4 = new double[] {
            0.0,
            1.0,
            0.0
        };
        UfSession.Mtx4.CsysToCsys(vect2, trans_mat, trans_mat2, vect, vect3, vect4, result);
        return result;
    }

    /// <summary>
    /// Maps absolute coordinates into the frame given by cent, xdir and ydir. It is the opposite
    /// direction of the Tan_MAT_To_ABS overload with the same parameters.
    /// </summary>
    public double[] Tan_MAT_ABS_To(Point3d cent, Vector3d xdir, Vector3d ydir) {
        double[] result = new double[16];
        double[] vect = new double[3];
        double[] vect2 = new double[] {
            cent.X,
            cent.Y,
            cent.Z
        };
        double[] trans_mat = new double[] {
            xdir.X,
            xdir.Y,
            xdir.Z
        };
        double[] trans_mat2 = new double[] {
            ydir.X,
            ydir.Y,
            ydir.Z
        };
        double[] vect3 = new double[] {
            1.0,
            0.0,
            0.0
        };
        double[] vect4 = new double[] {
            0.0,
            1.0,
            0.0
        };
        // The absolute frame is passed first, as the source.
        UfSession.Mtx4.CsysToCsys(vect, vect3, vect4, vect2, trans_mat, trans_mat2, result);
        return result;
    }

    /// <summary>
    /// Returns vec1 × vec2 by the component formula. For example, (1,0,0) × (0,1,0) gives X = 0·0 −
    /// 0·1 = 0, Y = 0·0 − 1·0 = 0, Z = 1·1 − 0·0 = 1, which is (0,0,1). Swapping the arguments
    /// negates the result, and parallel inputs give the zero vector.
    /// </summary>
    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2) {
        Vector3d vector3d = default(Vector3d);
        vector3d.X = (vec1.Y * vec2.Z) - (vec1.Z * vec2.Y);
        vector3d.Y = (vec1.Z * vec2.X) - (vec1.X * vec2.Z);
        vector3d.Z = (vec1.X * vec2.Y) - (vec1.Y * vec2.X);
        return vector3d;
    }
}
