/*
 * Handles the Block Styler callbacks of a post-processing dialog: apply runs sheel on the first
 * selected object's name, update_cb keeps the output-path text and the toggles in step with the
 * selection, and OnOkClicked goes through apply_cb. update_cb refills the shared selobjs list from
 * the selector and stores the machine choice in the style field. The reverse toggle is enabled
 * only when the selected group has at least two members from CycNcMembers and sameAsToggle is off.
 * The tool and time toggles are enabled only when the reverse toggle is both enabled and checked.
 * Errors are shown in an NX message box instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using NXOpen; using NXOpenUI;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Returns 0 on success and 1 when sheel throws, with the exception text shown to the user.
    /// </summary>
    public int apply(DialogParams iof)
    {
        int returnState = 0;
        try
        {
            // Reads the name of fistselecedObj, so that field must be set before apply runs.
            sheel(fistselecedObj.Name, iof);
        }
        catch (Exception ex)
        {
            returnState = 1;
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return returnState;
    }

    /// <summary>
    /// Dispatches on which block changed; the result is 0 in every case, even when an exception is
    /// caught and shown.
    /// </summary>
    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        int returnState = 0;
        try
        {
            if (block == listBox)
            {
            }
            else if (block == objectSelector)
            {
                NXOpen.BlockStyler.PropertyList list = firstText.GetProperties();
                TaggedObject[] objectArray = objectSelector.GetSelectedObjects();
                // Replaced rather than appended to, so selobjs mirrors the current selection,
                // including an empty one.
                selobjs.Clear();
                selobjs.AddRange(objectArray);
                // Stays null when nothing is selected, so the text property is set to null in that
                // case.
                string outputPathname = null;
                if (objectArray.Length != 0)
                {
                    // Only the first selected object drives the path and member count, and it is
                    // cast to NCGroup.
                    NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)objectArray[0];
                    // The folder from GetPostNcPath is joined with \@MC and the group name, so a
                    // group named G1 gives the folder followed by \@MCG1.
                    outputPathname = (string)GetPostNcPath() + @"\@MC" + group.Name;
                    NXOpen.CAM.CAMObject[] retained_objects;
                    NXOpen.CAM.CAMObject[] objects;
                    CycNcMembers((NXOpen.CAM.CAMObject)objectArray[0], out retained_objects, out objects);
                    // Splitting is locked when the group has fewer than two members or
                    // sameAsToggle is on; one member disables reverseToggle and, through split,
                    // both include toggles.
                    bool lockSplit = objects.Length < 2 || this.sameAsToggle.Value;
                    if (lockSplit)
                    {
                        this.reverseToggle.Enable = false;
                    }
                    else if (!this.sameAsToggle.Value)
                    {
                        this.reverseToggle.Enable = true;
                    }
                    // A checked but disabled reverse toggle still disables the include toggles,
                    // since both conditions are required.
                    bool split = this.reverseToggle.Enable && this.reverseToggle.Value;
                    this.includeToolsToggle.Enable = split;
                    this.includeTimeToggle.Enable = split;
                }
                list.SetString((string)GetResourceString(11118), outputPathname);
                list.Dispose();
            }
            else if (block == this.sameAsToggle)
            {
                NXOpen.BlockStyler.PropertyList list = firstText.GetProperties();
                TaggedObject[] objectArray = objectSelector.GetSelectedObjects();
                // Turning sameAs on disables all three toggles; turning it off with nothing
                // selected leaves their enable states unchanged.
                if (this.sameAsToggle.Value)
                {
                    this.reverseToggle.Enable = false;
                    this.includeToolsToggle.Enable = false;
                    this.includeTimeToggle.Enable = false;
                }
                else if (objectArray.Length != 0)
                {
                    NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)objectArray[0];
                    NXOpen.CAM.CAMObject[] retained_objects;
                    NXOpen.CAM.CAMObject[] objects;
                    CycNcMembers((NXOpen.CAM.CAMObject)objectArray[0], out retained_objects, out objects);
                    // With three members and reverseToggle checked, reverseToggle is enabled and
                    // both include toggles become enabled.
                    if (objects.Length < 2)
                    {
                        this.reverseToggle.Enable = false;
                        this.includeToolsToggle.Enable = false;
                        this.includeTimeToggle.Enable = false;
                    }
                    else
                    {
                        this.reverseToggle.Enable = true;
                        bool split = this.reverseToggle.Enable && this.reverseToggle.Value;
                        this.includeToolsToggle.Enable = split;
                        this.includeTimeToggle.Enable = split;
                    }
                }
            }
            else if (block == this.reverseToggle)
            {
                bool split = this.reverseToggle.Enable && this.reverseToggle.Value;
                this.includeToolsToggle.Enable = split;
                this.includeTimeToggle.Enable = split;
            }
            else if (block == this.machineEnum)
            {
                // Stores the machine choice as text in the shared style field.
                style = this.machineEnum.ValueAsString;
            }
            else if (block == this.actionButton)
            {
                Sheel2D();
            }
        }
        catch (Exception ex)
        {
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return returnState;
    }

    /// <summary>
    /// Returns apply_cb's result, or 1 if it throws.
    /// </summary>
    public int OnOkClicked()
    {
        int returnState;
        try
        {
            returnState = apply_cb();
        }
        catch (Exception exception1)
        {
            //---- Catch any failures in exception block
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, exception1.ToString());

            returnState = 1;
        }
        return returnState;
    }

    /// <summary>
    /// Returning 1 accepts every object offered to any selection block.
    /// </summary>
    public int filter_cb(NXOpen.BlockStyler.UIBlock block, NXOpen.TaggedObject selectedObject)
    {
        int returnState;
        returnState = 1;

        return returnState;
    }
    /// <summary>
    /// Returns null instead of throwing when the lookup fails, so callers must check for null.
    /// </summary>
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList list5;

        try {
            list5 = this.blockDialog.GetBlockProperties(blockID);
        }
        catch (Exception e) {
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, e.ToString());
            list5 = null;
        }
        return list5;
    }
}
