/*
 * Reacts to value changes in the dialog's blocks. A new selection rebuilds the selected groups, an
 * owner-to-groups map and one operation array per owner, then sets the NC folder text and which
 * output toggles are enabled. The split and group-output toggles only switch other blocks on, off,
 * shown or hidden. The style list stores the chosen format, and the process table button calls
 * Sheel2D. Any exception is reported in an error message box, and the handler still returns 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// The block checks are separate ifs, so each block's handling runs on its own. The method
    /// returns 0 on every path, including after an exception.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        try
        {
            {
                if (block == objectSelector) // 接收selop的block
                {
                    {
                        // All four collections are emptied first, so the new selection replaces
                        // the old one rather than adding to it.
                        ClearNcGroups(selobjs);
                        selopers.Clear();
                        ClearNcGroups(selgroups);
                        selgroupdic.Clear();

                        NXOpen.TaggedObject[] objs = this.objectSelector.GetSelectedObjects();
                        foreach (NXOpen.TaggedObject obj in objs)
                        {
                            // A selected object that is not an NCGroup throws InvalidCastException
                            // here. The catch below reports it, and the collections stay partly
                            // filled.
                            selobjs.Add((NXOpen.CAM.NCGroup)obj);
                        }

                        foreach (NXOpen.CAM.NCGroup selobj in selobjs)
                        {
                            // A selected group is skipped when AreStringsNotEqual reports false
                            // for its name against LookupString(1928).
                            if (!AreStringsNotEqual(GetObjectName(selobj), LookupString(1928)))
                            {
                                continue;
                            }
                            // A group already in selgroups, as an owner or as a member collected
                            // earlier, is not processed again.
                            if (selgroups.Contains(selobj))
                            {
                                continue;
                            }
                            selgroups.Add(selobj);

                            // owner becomes the highest selected ancestor reached by the walk,
                            // because each match overwrites it. For example, if A and its
                            // grandparent C are both selected, the walk from A passes unselected B
                            // and then sets owner to C.
                            NXOpen.CAM.NCGroup owner = null;
                            bool found = false;
                            NXOpen.CAM.NCGroup parent = (NXOpen.CAM.NCGroup)GetNcGroupParent(selobj);
                            // The walk stops at a parent named LookupString(1928), above the top
                            // group or after 9 steps, whichever comes first.
                            for (int depth = 0; parent != null && AreStringsNotEqual(GetObjectName(parent), LookupString(1928)) && depth < 9; depth++)
                            {
                                if (selobjs.Contains(parent))
                                {
                                    owner = parent;
                                    selgroups.Add(parent);
                                    found = true;
                                }
                                parent = (NXOpen.CAM.NCGroup)GetNcGroupParent(parent);
                            }
                            if (!found)
                            {
                                // With no selected ancestor, the group is its own owner.
                                owner = selobj;
                            }
                            // A second selected child under the same owner stops here, so that
                            // owner's members are not collected twice.
                            if (selgroupdic.ContainsKey(owner))
                            {
                                continue;
                            }

                            CAMObject[] opers;
                            NXOpen.CAM.NCGroup[] grs;
                            CycNcMembers((CAMObject)owner, out opers, out grs);
                            // An owner without operations gets no map entry and no selopers entry,
                            // although the groups already added to selgroups stay there.
                            if (opers.Length == 0)
                            {
                                continue;
                            }
                            // selopers holds one operation array per owner, in the order owners
                            // were first reached.
                            selopers.Add(opers);
                            List<NXOpen.CAM.NCGroup> operGroups = new List<NXOpen.CAM.NCGroup>();
                            // Every member group is added to selgroups, but only those for which
                            // HaveOper is true go into the map value.
                            foreach (NXOpen.CAM.NCGroup gr in grs)
                            {
                                selgroups.Add(gr);
                                if (HaveOper(gr))
                                {
                                    operGroups.Add(gr);
                                }
                            }
                            selgroupdic.Add(owner, (NXOpen.CAM.NCGroup[])ToNcGroupArray(operGroups));
                        }

                        string postpath = null;
                        // The path lookup and the toggle refresh happen only if at least one owner
                        // produced operations. Otherwise postpath stays null and NcFolderText
                        // receives null.
                        if (GetDictionaryCount(selgroupdic) > 0)
                        {
                            postpath = GetPostNcPath();
                            // Group output needs at least two groups. With split on, the enabled
                            // state is left as it is.
                            if (selgroups.Count < 2)
                            {
                                // selgroups counts the selected groups, selected ancestors and
                                // member groups. So one selected group with no subgroups and no
                                // selected ancestor gives 1 and disables group output.
                                SetBlockEnabled(GroupOutputToggle, false);
                            }
                            else if (!GetToggleValue(SplitGroupsToggle))
                            {
                                SetBlockEnabled(GroupOutputToggle, true);
                            }
                            // Both NC edit toggles are usable only while group output is enabled and
                            // checked.
                            if (IsBlockEnabled(GroupOutputToggle) && GroupOutputToggle.Value)
                            {
                                SetBlockEnabled(SkipLinesToggle, true);
                                SetBlockEnabled(StripTextToggle, true);
                            }
                            else
                            {
                                SetBlockEnabled(SkipLinesToggle, false);
                                SetBlockEnabled(StripTextToggle, false);
                            }
                        }
                        SetStringBlockValue(NcFolderText, postpath);
                    }
                }

                if (block == SplitGroupsToggle)
                {
                    {
                        // The current selection is read again, because this handler does not use
                        // selobjs.
                        NXOpen.TaggedObject[] objs = this.objectSelector.GetSelectedObjects();

                        // Split mode turns off every output toggle and shows the combined-file
                        // option instead.
                        if (GetToggleValue(SplitGroupsToggle))
                        {
                            SetBlockEnabled(GroupOutputToggle, false);
                            SetBlockEnabled(SkipLinesToggle, false);
                            StripTextToggle.Enable = false;
                            SetBlockShown(CombinedFileToggle, true);
                        }
                        else if (objs.Length > 0)
                        {
                            SetBlockShown(CombinedFileToggle, false);
                            NXOpen.CAM.NCGroup ringGr;
                            ringGr = ((NXOpen.CAM.NCGroup)(objs[0]));
                            CAMObject[] opers;
                            NXOpen.CAM.NCGroup[] grs;
                            // Only the first selected object's members are counted here. The
                            // selection handler instead counts selgroups across the whole
                            // selection, so the two can disagree when several groups are selected.
                            CycNcMembers((CAMObject)objs[0], out opers, out grs);
                            // As at selection time, fewer than two groups disables group output
                            // and both NC edit toggles.
                            if (grs.Length < 2)
                            {
                                this.GroupOutputToggle.Enable = false;
                                SetBlockEnabled(SkipLinesToggle, false);
                                SetBlockEnabled(StripTextToggle, false);
                            }
                            else
                            {
                                SetBlockEnabled(GroupOutputToggle, true);
                                if (IsBlockEnabled(GroupOutputToggle) && GetToggleValue(GroupOutputToggle))
                                {
                                    SetBlockEnabled(SkipLinesToggle, true);
                                    StripTextToggle.Enable = true;
                                }
                                else
                                {
                                    SetBlockEnabled(SkipLinesToggle, false);
                                    SetBlockEnabled(StripTextToggle, false);
                                }
                            }
                        }
                    }
                }

                if (block == GroupOutputToggle) // 输出控制
                {
                    {
                        // The NC edit toggles follow group output, so they stay in step with the
                        // rules above.
                        if (IsBlockEnabled(GroupOutputToggle) && GroupOutputToggle.Value)
                        {
                            SkipLinesToggle.Enable = true;
                            SetBlockEnabled(StripTextToggle, true);
                        }
                        else
                        {
                            SetBlockEnabled(SkipLinesToggle, false);
                            SetBlockEnabled(StripTextToggle, false);
                        }
                    }
                }

                if (block == StyleChoice) // 格式发生变化
                {
                    {
                        // The chosen style is kept in style for the later export.
                        style = (string)GetEnumerationValue(StyleChoice);
                    }
                }
                if (block == ProcessTableButton)
                {
                    {
                        // Any exception from Sheel2D is reported by the catch below.
                        Sheel2D();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // ToString puts the exception type, message and stack trace into the dialog.
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return 0;
    }
}
