/*
 * Reacts to changes in the dialog's blocks and keeps its toggles consistent with what is selected.
 * When the selection changes, it rebuilds four shared collections: the raw picks, groups,
 * operation arrays, and a map from each owner group to its subgroups that hold operations. It also
 * resolves an output path. The fourth and eighth toggles gate whether the page-break and header
 * toggles can be used. ok_cb finishes the dialog by delegating to apply_cb.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.CAM;
using System.Linq;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Every branch shares result, which is never changed, so the callback returns 0 even after an
    /// exception has been shown.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        int result = 0;

        try
        {
            if (block == objectSelector)
            {
                //(1)----清空上一次选择的结果
                selobjs.Clear();
                selopers.Clear();
                selgroups.Clear();
                selgroupdic.Clear();

                //(2)----将选择的程序组存储到 selobjs
                TaggedObject[] selected = objectSelector.GetSelectedObjects();
                foreach (TaggedObject selobj in selected)
                {
                    // The cast assumes each pick is an NCGroup; any other object throws and is
                    // reported by the catch below.
                    selobjs.Add((NCGroup)selobj);
                }

                //(3)----整理程序组及其下的工序
                string programName = Resources2.StringTable.cCl7oumwfb(1928);
                foreach (NCGroup nCGroup in selobjs)
                {
                    // The Contains test skips groups already collected as an ancestor or subgroup
                    // of an earlier pick, so the outcome depends on the order of the selection.
                    if (nCGroup.Name != programName && selgroups.Contains(nCGroup) == false)
                    {
                        selgroups.Add(nCGroup);

                        NCGroup ownerGroup = null;
                        bool parentSelected = false;
                        NCGroup parentGroup = (NCGroup)nCGroup.GetParent();
                        int num = 0;
                        // Walks up the ancestor chain until the program root or the top group; num
                        // caps it at 9 levels.
                        while (parentGroup != null && parentGroup.Name != programName && num < 9)
                        {
                            if (selobjs.Contains(parentGroup))
                            {
                                // The walk goes upward and overwrites this on each match, so the
                                // highest selected ancestor within the cap wins; picking A and its
                                // grandchild C gives C the owner A.
                                ownerGroup = parentGroup;
                                // There is no Contains check here, so an ancestor shared by
                                // several picks is counted once per pick in selgroups.Count below.
                                selgroups.Add(parentGroup);
                                parentSelected = true;
                            }
                            parentGroup = (NCGroup)parentGroup.GetParent();
                            num++;
                        }
                        if (parentSelected == false)
                        {
                            ownerGroup = nCGroup;
                        }

                        // Keying by owner expands each owner only once; in the A and C example,
                        // A's members are collected a single time.
                        if (selgroupdic.ContainsKey(ownerGroup) == false)
                        {
                            //---获得组内的工序和子组
                            CAMObject[] ncmembers;
                            NCGroup[] ncsubs;
                            CycNcMembers((CAMObject)ownerGroup, out ncmembers, out ncsubs);

                            // An owner with no operations adds nothing to selopers or the map,
                            // although the owner itself stays in selgroups.
                            if (ncmembers.Length != 0)
                            {
                                selopers.Add(ncmembers);
                                List<NCGroup> groupSeled = new List<NCGroup>();
                                for (int l = 0; l < ncsubs.Length; l++)
                                {
                                    NCGroup ncgroup = ncsubs[l];
                                    selgroups.Add(ncgroup);
                                    // Every subgroup counts toward selgroups, but the map keeps
                                    // only those for which HaveOper returns true.
                                    if (HaveOper(ncgroup) == true)
                                    {
                                        groupSeled.Add(ncgroup);
                                    }
                                }
                                selgroupdic.Add(ownerGroup, groupSeled.ToArray());
                            }
                        }
                    }
                }

                //(4)----获得输出路径，并刷新界面选项
                string fileName = null;
                // If no owner had operations, fileName stays null and the path block is cleared.
                if (selgroupdic.Count > 0)
                {
                    fileName = GetPostNcPath();
                    // With fewer than two collected groups, eighth is disabled. Otherwise it is
                    // enabled only while fourth is off; while fourth is on, its current Enable is
                    // left as it is.
                    if (selgroups.Count < 2)
                    {
                        eighthToggle.Enable = false;
                    }
                    else if (fourthToggle.Value == false)
                    {
                        eighthToggle.Enable = true;
                    }

                    // Page-break and header need eighth to be both enabled and checked; the fourth
                    // and eighth branches apply the same rule.
                    if (eighthToggle.Enable && eighthToggle.Value)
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
                firstStringBlock.Value = fileName;
            }
            else if (block == fourthToggle)
            {
                TaggedObject[] selobjs_ = objectSelector.GetSelectedObjects();
                // Turning fourth on shows clearToggle and disables the eighth chain. Turning it
                // off with nothing selected changes nothing, so clearToggle stays shown.
                if (fourthToggle.Value)
                {
                    eighthToggle.Enable = false;
                    pageBreakToggle.Enable = false;
                    headerToggle.Enable = false;
                    clearToggle.Show = true;
                }
                else if (selobjs_.Length != 0)
                {
                    clearToggle.Show = false;

                    CAMObject[] ncmembers;
                    NCGroup[] ncsubs;
                    // Only the first pick is examined here, and its own subgroup count decides,
                    // not the selgroups total used by the selection branch.
                    CycNcMembers((CAMObject)selobjs_[0], out ncmembers, out ncsubs);

                    //当子组少于两个时，不能启用
                    if (ncsubs.Length < 2)
                    {
                        eighthToggle.Enable = false;
                        pageBreakToggle.Enable = false;
                        headerToggle.Enable = false;
                    }
                    else
                    {
                        eighthToggle.Enable = true;
                        if (eighthToggle.Enable && eighthToggle.Value)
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
                }
            }
            else if (block == eighthToggle)
            {
                if (eighthToggle.Enable && eighthToggle.Value)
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
            else if (block == firstEnumeration)
            {
                // The chosen entry's text is kept in the style field.
                style = firstEnumeration.ValueAsString;
            }
            else if (block == actionButton)
            {
                Sheel2D();
            }
        }
        catch (Exception ex)
        {
            // The exception is shown to the user rather than rethrown.
            userInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return result;
    }

    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            //(4)执行cpm函数'apply_cb()'
            errorCode = apply_cb();

        }
        catch (Exception ex)
        {
            errorCode = 1;

            userInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }
}
