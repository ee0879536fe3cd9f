/*
 * Supports a dialog that posts NX CAM data: it handles the dialog's OK, filter and block-property
 * callbacks, chooses and creates the output folder for the work part, and walks CAM group trees.
 * CycNcMembers recurses through a group's members, and CycNcOpers collects operations through that
 * recursion. CycTools builds on CycNcOpers by taking each operation's parent in the machine tool
 * view. HaveOper and HaveGroup test only a group's direct members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NXOpen;
using NXOpen.CAM;

public partial class 后处理程式单FORNX12
{
    public int OkCallback()
    {
        // Stays 0 only when apply_cb returns 0 without throwing; whatever apply_cb returns is
        // passed on unchanged.
        int errorCode = 0;
        try
        {
            errorCode = apply_cb();
        }
        catch (System.Exception ex)
        {
            // An exception from apply_cb is reported as code 1 after its text is shown in an error
            // box, so nothing is thrown back to the caller.
            errorCode = 1;
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }
    //------------------------------------------------------------------------------
    //Callback Name: filter_cb
    //------------------------------------------------------------------------------
    public int filter_cb(NXOpen.BlockStyler.UIBlock block, NXOpen.TaggedObject selectedObject)
    {
        // Gives 1 for every block and object, so the result never depends on the selection.
        return 1;
    }
    //------------------------------------------------------------------------------
    //Callback Name: GetBlockProperties
    //------------------------------------------------------------------------------
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        // Stays null if the property lookup throws, so callers get null after the error box has
        // been shown.
        NXOpen.BlockStyler.PropertyList theProperties = null;
        try
        {
            theProperties = BlockDialog.GetBlockProperties(blockID);
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return theProperties;
    }


    public string GetPostNcPath()
    {
        string ncPath;
        string savePath;
        bool tempvar;
        // Reads the "Dir" setting from the file at ConfigPath; tempvar tells whether a value was
        // found.
        GetSetValue(ConfigPath, "Dir", out tempvar, out savePath);
        // A configured folder is used unless it holds the marker "Save In Project", which sends
        // the output to the later branches.
        if (tempvar && savePath != "Save In Project")
        {
            if (!Directory.Exists(savePath))
            {
                System.IO.Directory.CreateDirectory(savePath);
            }
            // The part's Leaf becomes a subfolder, so a folder of "D:\NC" and a Leaf of "part1"
            // give "D:\NC\part1".
            ncPath = savePath + @"\" + workPart.Leaf;
            if (!Directory.Exists(ncPath))
            {
                System.IO.Directory.CreateDirectory(ncPath);
            }
        }
        else if (Directory.Exists(Resources2.StringTable.cCl7oumwfb(744)))
        {
            // The output goes beside the work part, in the part's own folder.
            savePath = System.IO.Path.GetDirectoryName(workPart.FullPath);
            if (!Directory.Exists(savePath))
            {
                System.IO.Directory.CreateDirectory(savePath);
            }
            ncPath = savePath + @"\" + workPart.Leaf;
            if (!Directory.Exists(ncPath))
            {
                System.IO.Directory.CreateDirectory(ncPath);
            }
        }
        else
        {
            // In this branch the returned path stays the string-table value itself, and no folder
            // is created, unless that folder already exists.
            ncPath = Resources2.StringTable.cCl7oumwfb(768);
            if (Directory.Exists(ncPath))
            {
                // When the first folder exists, the output root switches to a second string-table
                // path, and the part's subfolder is added under it as in the other branches.
                savePath = Resources2.StringTable.cCl7oumwfb(1208);
                if (!Directory.Exists(savePath))
                {
                    System.IO.Directory.CreateDirectory(savePath);
                }
                ncPath = savePath + @"\" + workPart.Leaf;
                if (!Directory.Exists(ncPath))
                {
                    System.IO.Directory.CreateDirectory(ncPath);
                }
            }
        }
        return ncPath;
    }



    /// <summary>
    /// Splits everything under a group into operations and groups at every depth, appending a
    /// subgroup's contents right after the subgroup. For example, a group holding op A and subgroup
    /// G with op B gives opers [A, B] and groups [G].
    /// </summary>
    public void CycNcMembers(CAMObject obj, out CAMObject[] opers, out CAMObject[] groups)
    {
        NCGroup ncgroup = (NCGroup)obj;
        List<CAMObject> operList = new List<CAMObject>();
        List<CAMObject> groupsList = new List<CAMObject>();

        CAMObject[] members = ncgroup.GetMembers();
        for (int i = 0; i < members.Length; i++)
        {
            CAMObject cm = members[i];
            // The operation and group tests are separate ifs, so a member that passes both is
            // added to both lists.
            if (CamSetup.IsOperation(cm))
                operList.Add(cm);
            if (CamSetup.IsGroup(cm))
            {
                groupsList.Add(cm);
                CAMObject[] opers1, groups1;
                CycNcMembers(cm, out opers1, out groups1);
                operList.AddRange(opers1);
                groupsList.AddRange(groups1);
            }
        }

        opers = operList.ToArray();
        groups = groupsList.ToArray();
    }
    /// <summary>
    /// Unlike the overload above, any member that is not an operation is cast to NCGroup and
    /// recursed into, and the groups come back typed as NCGroup.
    /// </summary>
    public void CycNcMembers(CAMObject obj, out CAMObject[] opers, out NCGroup[] groups)
    {
        NCGroup ncgroup = (NCGroup)obj;
        List<NCGroup> groupsList = new List<NCGroup>();
        List<CAMObject> operList = new List<CAMObject>();

        CAMObject[] allMem = ncgroup.GetMembers();
        for (int i = 0; i < allMem.Length; i++)
        {
            CAMObject cm = allMem[i];
            if (!CamSetup.IsOperation(cm))
            {
                groupsList.Add((NCGroup)cm);
                CAMObject[] opers1;
                NCGroup[] groups1;
                CycNcMembers(cm, out opers1, out groups1);
                operList.AddRange(opers1);
                groupsList.AddRange(groups1);
            }
            else operList.Add(cm);
        }

        opers = operList.ToArray();
        groups = groupsList.ToArray();
    }

    /// <summary>
    /// Checks only direct members and stops at the first operation, so an operation nested in a
    /// subgroup does not count.
    /// </summary>
    public bool HaveOper(CAMObject obj)
    {
        bool state = false;
        NCGroup ncgroup = (NCGroup)obj;

        CAMObject[] allMem = ncgroup.GetMembers();
        for (int i = 0; i < allMem.Length; i++)
        {
            CAMObject cm = allMem[i];
            bool isOper = CamSetup.IsOperation(cm);
            if (isOper)
            {
                state = true; break;
            }
        }

        return state;
    }

    /// <summary>
    /// Checks only direct members and stops at the first group found.
    /// </summary>
    public bool HaveGroup(CAMObject obj)
    {
        bool state = false;
        NCGroup ncgroup = (NCGroup)obj;

        CAMObject[] allMem = ncgroup.GetMembers();
        for (int i = 0; i < allMem.Length; i++)
        {
            CAMObject cm = allMem[i];
            bool isGroup = CamSetup.IsGroup(cm);
            if (isGroup)
            {
                state = true; break;
            }
        }

        return state;
    }
    public void CycNcOpers(CAMObject obj, out CAMObject[] opers)
    {
        NCGroup ncgroup = (NCGroup)obj;
        List<CAMObject> operList = new List<CAMObject>();

        CAMObject[] members = ncgroup.GetMembers();
        for (int i = 0; i < members.Length; i++)
        {
            CAMObject cm = members[i];
            if (CamSetup.IsOperation(cm))
                operList.Add(cm);
            if (CamSetup.IsGroup(cm))
            {
                // Because groups1 is declared as CAMObject[], this call resolves to the first
                // CycNcMembers overload, and its group results are dropped.
                CAMObject[] opers1, groups1;
                CycNcMembers(cm, out opers1, out groups1);
                operList.AddRange(opers1);
            }
        }

        opers = operList.ToArray();
    }
    /// <summary>
    /// Collects one entry per operation whose machine tool parent is a Tool, so a tool used by
    /// several operations appears once for each of them, in operation order.
    /// </summary>
    public void CycTools(CAMObject group, out Tool[] tools)
    {
        List<Tool> toolList = new List<Tool>();
        NCGroup g = null;

        CAMObject[] opers;
        CycNcOpers(group, out opers);
        CAMObject[] oper = opers;
        for (int i = 0; i < oper.Length; i++)
        {
            CAMObject cm = oper[i];
            // The as cast yields null for objects that are not Operation, and those are skipped.
            Operation o = cm as Operation;
            bool b = o != null;
            if (b)
            {
                // Takes the operation's parent in the machine tool view; only a parent that is a
                // tool is added.
                g = (NCGroup)o.GetParent(CAMSetup.View.MachineTool);
                b = g is Tool;
                if (b)
                    toolList.Add((Tool)g);
            }
        }
        tools = toolList.ToArray();
    }
}
