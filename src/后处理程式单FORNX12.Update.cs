/*
 * Drives a dialog's apply and change events for NX CAM groups. apply checks the size of seeldic
 * and then runs sheel on the dialog data. update_cb dispatches on which block changed. A group
 * selection rebuilds the shared selobjs, selgroups, selopers and selgroupdic state, which maps
 * each key group to its member groups that hold operations, and it also fills the NC folder path.
 * The join, subgroup, drawing-name and spindle-name switches are then adjusted against each other,
 * and the style choice is copied into the style field.
 */
using System;
using System.Collections.Generic;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;

public partial class 后处理程式单FORNX12
{
    public int apply(DialogData iof)
    {
        int errorCode = 0;

        try
        {
            // The warning does not stop the call, so sheel still runs when there are more than two
            // entries.
            if (seeldic.Count > 2)
            {
                theUI.NXMessageBox.Show("警告", NXMessageBox.DialogType.Warning, "最多允许2个部件倾角");
            }

            sheel(iof);
        }
        catch (Exception ex)
        {
            // Any exception from the check or from sheel is shown in a message box and turns into
            // error code 1. Success returns 0.
            errorCode = 1;
            theUI.NXMessageBox.Show("Error", NXMessageBox.DialogType.Error, ex.ToString());
        }

        return errorCode;
    }

    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
            // Branches compare block identity. The empty branches do no extra work when their
            // block changes.
            if (block == PostList)
            {

            }
            else if (block == GroupSelector)
            {
                // All four collections are rebuilt from scratch on every selection change, so
                // groups that were deselected drop out of the state.
                selobjs.Clear();
                selopers.Clear();
                selgroups.Clear();
                selgroupdic.Clear();
                TaggedObject[] objs = (TaggedObject[])GroupSelector.GetSelectedObjects();

                int num = objs.Length;
                for (int i = 0; i < num; i++)
                {
                    // A selected object that is not an NCGroup throws here and is reported by the
                    // catch below. The collections are then left only partly filled.
                    NCGroup op = (NCGroup)objs[i];
                    selobjs.Add(op);
                }

                foreach (NCGroup op in selobjs)
                {
                    // A group is skipped entirely when NamesDiffer reports that its name does not
                    // differ from the table string.
                    if (!NamesDiffer(op.Name, Resources2.StringTable.cCl7oumwfb(1928)))
                    {
                        continue;
                    }
                    // A group already in selgroups was reached earlier, either as a selected
                    // ancestor or as a member of a key group, so it is not processed again.
                    if (selgroups.Contains(op))
                    {
                        continue;
                    }
                    selgroups.Add(op);

                    NCGroup keygroup = null;
                    bool found = false;
                    NCGroup parent = (NCGroup)GetParentGroup(op);
                    // The walk moves up one parent on each pass and ends above the top group. The
                    // level counter caps it at 9 passes.
                    for (int level = 0; parent != null && NamesDiffer(parent.Name, Resources2.StringTable.cCl7oumwfb(1928)) && level < 9; level++)
                    {
                        // The walk does not stop at the first match, so the topmost selected
                        // ancestor it reaches becomes the key group. With A selected above an
                        // unselected B above a selected C, processing C gives keygroup A.
                        if (selobjs.Contains(parent))
                        {
                            keygroup = parent;
                            selgroups.Add(parent);
                            found = true;
                        }
                        parent = (NCGroup)GetParentGroup(parent);
                    }
                    if (!found)
                    {
                        keygroup = op;
                    }

                    // Several selected groups under the same key group collapse into one
                    // dictionary entry.
                    if (selgroupdic.ContainsKey(keygroup))
                    {
                        continue;
                    }

                    CycNcMembers(keygroup, out CAMObject[] keyobjoper, out NCGroup[] keymembers);
                    // A key group without operations is left out of both selopers and selgroupdic.
                    if (keyobjoper.Length == 0)
                    {
                        continue;
                    }
                    selopers.Add(keyobjoper);

                    List<NCGroup> pathgroups = new List<NCGroup>();
                    for (int j = 0; j < keymembers.Length; j++)
                    {
                        NCGroup npath = keymembers[j];
                        // Adding every member to selgroups makes the check above skip any selected
                        // descendant met later in the loop.
                        selgroups.Add(npath);
                        if (HaveOper(npath))
                        {
                            pathgroups.Add(npath);
                        }
                    }
                    // The dictionary value keeps only the members that have operations, while
                    // selgroups keeps all of them.
                    selgroupdic.Add(keygroup, pathgroups.ToArray());
                }

                string filePath = null;
                if (selgroupdic.Count > 0)
                {
                    filePath = GetPostNcPath();
                    // The join switch is turned on only when at least two groups are
                    // involved, and only if subgroup output is off; the two are kept mutually
                    // exclusive.
                    if (selgroups.Count < 2)
                    {
                        // The count covers key groups, ancestors and members, so one selected
                        // group with member subgroups can already reach two and turn the join on.
                        JoinNc.Value = false;
                    }
                    else if (!PostSubgroups.Value)
                    {
                        JoinNc.Value = true;
                    }

                    // Both the enabled state and the value are checked, so a disabled join block
                    // counts as off here.
                    if (IsBlockEnabled(JoinNc) && JoinNc.Value)
                    {
                        ((NXOpen.BlockStyler.UIBlock)UseDrawingNames).Enable = true;
                        UseSpindleNames.Value = true;
                    }
                    else
                    {
                        ((NXOpen.BlockStyler.UIBlock)UseDrawingNames).Enable = false;
                        ((NXOpen.BlockStyler.UIBlock)UseSpindleNames).Enable = false;
                    }
                }
                // Gets null when no usable group is selected, so the NC folder text never shows a stale
                // path.
                NcFolderText.Value = filePath;
            }
            else if (block == NcFolderText)
            {

            }
            else if (block == ExtensionText)
            {

            }
            else if (block == instructionSeparator)
            {

            }
            else if (block == mainSeparator)
            {

            }
            else if (block == OutputFolder)
            {

            }
            else if (block == CopyToFolder)
            {

            }
            else if (block == EchoNc)
            {

            }
            else if (block == RepeatNc)
            {

            }
            else if (block == PostSubgroups)
            {
                TaggedObject[] objs = GroupSelector.GetSelectedObjects();
                if (PostSubgroups.Value)
                {
                    JoinNc.Value = false;
                    UseDrawingNames.Value = false;
                    ((NXOpen.BlockStyler.UIBlock)UseSpindleNames).Enable = false;
                    // Turning subgroup output on clears the join and the drawing-name switch, and
                    // it shows the group file block.
                    SetBlockShow(PostGroupFile, true);
                }
                else if (objs.Length > 0)
                {
                    // When subgroup output is off and nothing is selected, no branch runs and the
                    // group file block stays as it was.
                    SetBlockShow(PostGroupFile, false);
                    // Only the first selected group decides whether the join applies; two or more
                    // member groups turn it on.
                    CycNcMembers((NCGroup)objs[0], out CAMObject[] keyobjoper, out NCGroup[] keymembers);
                    // A first group with fewer than two members turns the join off and disables
                    // both name switches.
                    if (keymembers.Length < 2)
                    {
                        JoinNc.Value = false;
                        ((NXOpen.BlockStyler.UIBlock)UseDrawingNames).Enable = false;
                        ((NXOpen.BlockStyler.UIBlock)UseSpindleNames).Enable = false;
                    }
                    else
                    {
                        JoinNc.Value = true;
                        // Even right after the join is set on, this branch still depends on
                        // whether the join block is enabled.
                        if (IsBlockEnabled(JoinNc) && JoinNc.Value)
                        {
                            UseDrawingNames.Value = true;
                            ((NXOpen.BlockStyler.UIBlock)UseSpindleNames).Enable = true;
                        }
                        else
                        {
                            UseDrawingNames.Value = false;
                            UseSpindleNames.Value = false;
                        }
                    }
                }
            }
            else if (block == CheckFeedLimits)
            {

            }
            else if (block == JoinNc)
            {
                // The drawing and spindle switches follow the join switch, both on or both
                // off.
                if (IsBlockEnabled(JoinNc) && JoinNc.Value)
                {
                    UseDrawingNames.Value = true;
                    UseSpindleNames.Value = true;
                }
                else
                {
                    UseDrawingNames.Value = false;
                    UseSpindleNames.Value = false;
                }
            }
            else if (block == CheckToolNumbers)
            {

            }
            else if (block == MakeSheet)
            {

            }
            else if (block == StyleChoice)
            {
                // The choice is stored as text in the shared style field.
                style = StyleChoice.ValueAsString;
            }
            else if (block == RunButton)
            {
                // Sheel2D runs straight from the button, apart from apply.
                Sheel2D();
            }
            else if (block == RepeatCount)
            {

            }
            else if (block == RepeatMode)
            {

            }
            else if (block == StartMarkerText)
            {

            }
            else if (block == EndMarkerText)
            {

            }
        }
        catch (Exception ex)
        {
            // Exceptions in any branch are shown and swallowed, so update_cb returns 0 in every
            // case.
            theUI.NXMessageBox.Show("Error", NXMessageBox.DialogType.Error, ex.ToString());
        }

        return 0;
    }
}
