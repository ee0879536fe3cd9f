/*
 * Handles the dialog's apply action and its per-block update callbacks. apply runs sheel on the
 * operation handler, sometimes after a warning, while update_cb reacts to whichever block changed.
 * A node selection rebuilds four shared collections (selobjs, selgroups, selopers, selgroupdic)
 * that map each top-most selected group to its operations and to its subgroups that hold
 * operations, then fills the output path and sets which of the auto, secondary and confirm toggles
 * can be used. The skip, auto and pause blocks adjust toggle state or the style field, and the
 * apply button runs Sheel2D.
 */
using NXOpen.CAM;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Management;
using System.Windows.Forms;
using System.Linq;
using NXOpenUI;
using System.Drawing.Imaging;

public partial class 后处理程式单FORNX1953
{
    public int apply(IOperationHandler iof)

    {
        // Stays 0 on success and becomes 1 when the warning or sheel throws; the error is shown in
        // a message box instead of being rethrown.
        int resp = 0;
        try
        {
            // The warning does not stop anything: sheel still runs when seeldic holds more than
            // two entries.
            if (seeldic.Count > 2)
            {
                nxUi.NXMessageBox.Show("提示", NXMessageBox.DialogType.Warning, "检测到不是线切割程式单,请生成相关程式单!");
            }
            sheel(iof);

        }
        catch (Exception ex)
        {
            resp = 1;
            nxUi.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return resp;
    }

    // Callback Handler for control blocks 
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        // Any exception from any branch is shown in a message box, and the callback still returns
        // 0.
        try
        {

            if (block == PostNameList)
            {
            }
            else if (block == NodeSelector)
            {
                // Clearing first means every selection change rebuilds all derived state from
                // scratch.
                selobjs.Clear();
                selopers.Clear();
                selgroups.Clear();
                selgroupdic.Clear();
                TaggedObject[] obj = NodeSelector.GetSelectedObjects();
                int n;

                // The cast throws for any selected object that is not an NCGroup, and that
                // exception reaches the catch below.
                for (n = 0; n < obj.Length; n++)
                {
                    NCGroup group = (NCGroup)obj[n];
                    selobjs.Add(group);
                }

                foreach (NCGroup a in selobjs)
                {
                    // Groups named by GetString(1928) are skipped, and so are groups already added
                    // as an ancestor of an earlier one.
                    if (a.Name != GetString(1928) && selgroups.Contains(a) == false)
                    {
                        selgroups.Add(a);
                        NCGroup target = null;
                        bool foundParent = false;
                        NCGroup ancestor = (NCGroup)a.GetParent();
                        // Walks at most nine levels up and stops at the root or at the group named
                        // GetString(1928). The loop keeps going after a match, so target ends as
                        // the highest selected ancestor; for example, selecting A and its
                        // grandchild C makes C resolve to A.
                        for (int i = 0; ancestor != null && ancestor.Name != GetString(1928) && i < 9; i++)
                        {
                            if (selobjs.Contains(ancestor))
                            {
                                target = ancestor;
                                selgroups.Add(ancestor);
                                foundParent = true;
                            }
                            ancestor = (NCGroup)ancestor.GetParent();
                        }
                        if (foundParent == false)
                        {
                            target = a;
                        }
                        // This guard keeps a shared top-most ancestor from being collected twice,
                        // as when both A and C above are selected.
                        if (selgroupdic.ContainsKey(target) == false)
                        {
                            CycNcMembers(target, out CAMObject[] targetOpers, out NCGroup[] camg);
                            // A target with no operations gets no dictionary entry, so it does not
                            // count toward selgroupdic.Count below.
                            if (targetOpers.Length > 0)
                            {
                                selopers.Add(targetOpers);
                                List<NCGroup> operGroups = new List<NXOpen.CAM.NCGroup>();
                                foreach (NCGroup c in camg)
                                {
                                    selgroups.Add(c);
                                    // Only subgroups that hold operations go into the dictionary
                                    // value, but every subgroup is added to selgroups.
                                    if (HaveOper(c))
                                    {
                                        operGroups.Add(c);
                                    }
                                }
                                selgroupdic.Add(target, operGroups.ToArray());
                            }
                        }
                    }
                }

                string ssg = null;
                if (selgroupdic.Count > 0)
                {
                    ssg = GetPostNcPath();
                    // With fewer than two collected groups the auto toggle is not offered; while
                    // skip is on, the auto toggle's enable state is left unchanged.
                    if (selgroups.Count < 2)
                    {
                        AutoToggle.Enable = false;
                    }
                    else if (SkipToggle.Value == false)
                    {
                        AutoToggle.Enable = true;
                    }
                    if (AutoToggle.Enable && AutoToggle.Value)
                    {
                        SecondaryToggle.Enable = true;
                        ConfirmToggle.Enable = true;
                    }
                    else
                    {
                        SecondaryToggle.Enable = false;
                        ConfirmToggle.Enable = false;
                    }
                }
                // When no group was collected, ssg is still null and the text is cleared.
                PrimaryTextBlock.Value = ssg;
            }
            else if (block == SkipToggle)
            {
                TaggedObject[] selected = NodeSelector.GetSelectedObjects();
                if (SkipToggle.Value)
                {
                    AutoToggle.Enable = false;
                    SecondaryToggle.Enable = false;
                    ConfirmToggle.Enable = false;
                    ResetToggle.Show = true;
                }
                else if (selected.Length != 0)
                {
                    ResetToggle.Show = false;
                    NCGroup first = (NCGroup)selected[0];
                    CycNcMembers(first, out CAMObject[] opers, out NCGroup[] children);
                    // Only the first selected group's subgroups decide here, whereas the node
                    // branch counts every collected group.
                    if (children.Length < 2)
                    {
                        AutoToggle.Enable = false;
                        SecondaryToggle.Enable = false;
                        ConfirmToggle.Enable = false;
                    }
                    else
                    {
                        AutoToggle.Enable = true;
                        if (AutoToggle.Enable && AutoToggle.Value)
                        {
                            SecondaryToggle.Enable = true;
                            ConfirmToggle.Enable = true;
                        }
                        else
                        {
                            SecondaryToggle.Enable = false;
                            ConfirmToggle.Enable = false;
                        }
                    }
                }
            }
            else if (block == AutoToggle)
            {
                // The secondary and confirm toggles are usable only while auto is both enabled and
                // checked.
                if (AutoToggle.Enable && AutoToggle.Value)
                {
                    SecondaryToggle.Enable = true;
                    ConfirmToggle.Enable = true;
                }
                else
                {
                    SecondaryToggle.Enable = false;
                    ConfirmToggle.Enable = false;
                }
            }
            else if (block == PauseEnumeration)
            {
                // Keeps the chosen pause option in the shared style field for later processing.
                style = PauseEnumeration.ValueAsString;
            }
            else if (block == ApplyButton)
            {
                Sheel2D();
            }
        }
        catch (Exception ex)
        {
            nxUi.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }


}
