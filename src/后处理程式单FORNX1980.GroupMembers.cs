/*
 * Helpers for a CAM post-processing dialog. They accept every selection, fetch Block Styler block
 * properties, and pick or create an output folder named after the work part. They also walk NC
 * group trees recursively to gather operations and subgroups, and collect the tools that
 * operations hang under. They rely on shared members of the partial class, chiefly BlockDialog,
 * userInterface, ConfigKey, workPart and CamSetup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.BlockStyler;   

public partial class 后处理程式单FORNX1980
{ 
    /// <summary>
    /// Returns 1 for every block and object, so the selection filter rejects nothing. The 0
    /// assigned first is overwritten before use.
    /// </summary>
    public int filter_cb(NXOpen.BlockStyler.UIBlock block, NXOpen.TaggedObject selectedObject)
    {
        int selectResult = 0;
        selectResult = 1;        
        return selectResult;
    }

    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList theBlockProps = null;
        // If the lookup throws, the exception text is shown in an error box and null is returned,
        // so callers must check for null.
        try
        {
            theBlockProps = (NXOpen.BlockStyler.PropertyList)BlockDialog.GetBlockProperties(blockID);
        }
        catch (Exception exception)
        {
            userInterface.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, exception.ToString());
        }
        return theBlockProps;
    }
    public string GetPostNcPath()
    {
        #region 检查系统是否存在此路径

        string path, defaultPath;
        bool create;

        // A stored PostNCPath is used only when create is true and the path is not D:\PostNC. For
        // example, a stored "E:\NC" gives "E:\NC". Otherwise the D drive default or the fallback
        // root is chosen.
        GetSetValue(ConfigKey, "PostNCPath", out create, out path);
        if (create && path != "D:\\PostNC")
        {
            defaultPath = path;
        }
        else if (System.IO.Directory.Exists("D:\\"))
        {
            defaultPath = "D:\\PostNC";
        }
        else if (System.IO.Directory.Exists("<FALLBACK_ROOT>"))
        {
            defaultPath = "<FALLBACK_POST_PATH>";
        }
        else
        {
            // This early return skips both folder creations and the part-name subfolder.
            return "<FALLBACK_ROOT>";
        }
        if (!System.IO.Directory.Exists(defaultPath))
        {
            System.IO.Directory.CreateDirectory(defaultPath);
        }

        // Each part gets its own subfolder. For example, D:\PostNC with part "A01" yields
        // D:\PostNC\A01, created if absent.
        path = defaultPath + "\\" + workPart.Name;
        if (!System.IO.Directory.Exists(path))
        {
            System.IO.Directory.CreateDirectory(path);
        }

        return path;

        #endregion
    }

    /// <summary>
    /// Depth-first walk. obj is cast to NCGroup, so a non-group argument raises
    /// InvalidCastException. Each subgroup is added before its descendants, so groups comes out in
    /// pre-order and opers in tree order.
    /// </summary>
    public void CycNcMembers(NXOpen.CAM.CAMObject obj, out NXOpen.CAM.CAMObject[] opers, out NXOpen.CAM.CAMObject[] groups)
    {
        NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)obj;
        NXOpen.CAM.CAMObject[] members = group.GetMembers();

        List<NXOpen.CAM.CAMObject> resultOpers = new List<NXOpen.CAM.CAMObject>();
        List<NXOpen.CAM.CAMObject> resultSubGroups = new List<NXOpen.CAM.CAMObject>();

        for (int i = 0; i < members.Length; i++)
        {
            NXOpen.CAM.CAMObject member = members[i];
            bool isOperation = CamSetup.IsOperation(member);
            bool isGroup = CamSetup.IsGroup(member);

            // The operation test runs first, so a member that passes both tests is counted only as
            // an operation and never descended into.
            if (isOperation)
            {
                resultOpers.Add(member);
                continue;
            }

            if (isGroup)
            {
                resultSubGroups.Add(member);

                NXOpen.CAM.CAMObject[] subOpers, subGroups;
                CycNcMembers(member, out subOpers, out subGroups);
                resultOpers.AddRange(subOpers);
                resultSubGroups.AddRange(subGroups);
            }
        }

        opers = resultOpers.ToArray();
        groups = resultSubGroups.ToArray();
    }
    /// <summary>
    /// Same walk as the overload above but returns NCGroup[]. The overloads differ only by the type
    /// of the last out argument, so the caller's variable type picks the overload.
    /// </summary>
    public void CycNcMembers(NXOpen.CAM.CAMObject obj, out NXOpen.CAM.CAMObject[] opers, out NXOpen.CAM.NCGroup[] groups)
    {
        NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)obj;
        NXOpen.CAM.CAMObject[] members = group.GetMembers();

        List<NXOpen.CAM.NCGroup> resultSubGroups = new List<NXOpen.CAM.NCGroup>();
        List<NXOpen.CAM.CAMObject> resultOpers = new List<NXOpen.CAM.CAMObject>();

        for (int i = 0; i < members.Length; i++)
        {
            NXOpen.CAM.CAMObject member = members[i];
            bool isOperation = CamSetup.IsOperation(member);
            bool isGroup = CamSetup.IsGroup(member);

            if (isOperation)
            {
                resultOpers.Add(member);
                continue;
            }

            if (isGroup)
            {
                resultSubGroups.Add((NXOpen.CAM.NCGroup)member);

                NXOpen.CAM.CAMObject[] subOpers;
                NXOpen.CAM.NCGroup[] subGroups;
                CycNcMembers(member, out subOpers, out subGroups);
                resultOpers.AddRange(subOpers);
                resultSubGroups.AddRange(subGroups);
            }
        }

        groups = resultSubGroups.ToArray();
        opers = resultOpers.ToArray();
    }
    /// <summary>
    /// Looks only at direct members, not nested groups. An empty group returns false.
    /// </summary>
    public bool HaveOper(NXOpen.CAM.CAMObject obj)
    {
        bool have = false;
        //cycMember
        NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)obj;
        NXOpen.CAM.CAMObject[] members = group.GetMembers(); 
        for (int i = 0; i < members.Length; i++)
        {
            NXOpen.CAM.CAMObject member = members[i];
            bool isOperation = CamSetup.IsOperation(member);
            if (isOperation)
            {
                have = true;
                break;
            }
        }

        return have;
    }
    /// <summary>
    /// Like HaveOper, only direct members are tested, and the loop stops at the first group found.
    /// </summary>
    public bool HaveGroup(NXOpen.CAM.CAMObject obj)
    {
        bool have = false;
        //cycMember
        NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)obj;
        NXOpen.CAM.CAMObject[] members = group.GetMembers();
        for (int i = 0; i < members.Length; i++)
        {
            NXOpen.CAM.CAMObject member = members[i];
            bool isGroup = CamSetup.IsGroup(member);
            if (isGroup)
            {
                have = true;
                break;
            }
        }

        return have;
    }

    #region 写程式单时用到
    /// <summary>
    /// Flattens every operation under obj at any depth and discards the subgroup lists. Order
    /// matches the CycNcMembers walk.
    /// </summary>
    public void CycNcOpers(NXOpen.CAM.CAMObject obj, out NXOpen.CAM.CAMObject[] opers)
    {
        NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)obj;
        NXOpen.CAM.CAMObject[] members = group.GetMembers();

        List<NXOpen.CAM.CAMObject> resultOpers = new List<NXOpen.CAM.CAMObject>();

        for (int i = 0; i < members.Length; i++)
        {
            NXOpen.CAM.CAMObject member = members[i];
            bool isOperation = CamSetup.IsOperation(member);
            bool isGroup = CamSetup.IsGroup(member);

            if (isOperation)
            {
                resultOpers.Add(member);
            }
            else if (isGroup)
            {
                NXOpen.CAM.CAMObject[] subOpers, subGroups;
                CycNcMembers(member, out subOpers, out subGroups);
                resultOpers.AddRange(subOpers);
            }
        }

        opers = resultOpers.ToArray();
    }

    /// <summary>
    /// One entry is added per operation, so two operations using the same tool add that tool twice.
    /// </summary>
    public void CycTools(NXOpen.CAM.CAMObject group, out NXOpen.CAM.Tool[] tools)
    {
        List<NXOpen.CAM.Tool> result = new List<NXOpen.CAM.Tool>();

        NXOpen.CAM.CAMObject[] opers;
        CycNcOpers(group, out opers);
        for (int i = 0; i < opers.Length; i++)
        {
            NXOpen.CAM.CAMObject oper = opers[i];

            // Objects that are not Operation instances yield null here and are skipped.
            NXOpen.CAM.Operation opera = oper as NXOpen.CAM.Operation;

            if (opera != null)
            {
                // The parent in the machine tool view is cast to Tool. An operation with no such
                // parent adds nothing.
                NXOpen.CAM.NCGroup parent = opera.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);
                if (parent != null)
                {
                    result.Add((NXOpen.CAM.Tool)parent);
                }
            }
        }

        tools = result.ToArray();
    }

    #endregion

}
