/*
 * Helpers for an NX CAM post-processing dialog. They read block properties, resolve and create the
 * NC output folder for the current part, and walk the CAM group tree. The walks start from a
 * group, recurse through nested groups via GetMembers, and collect operations, sub-groups or the
 * tools that the operations use. The tool and tool–operation lists are built on CycNcOpers, which
 * in turn relies on the recursive CycNcMembers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using NXOpen.CAM;

public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// Returns the block's property list, or null after showing the exception text in an NX error
    /// box, so callers must check for null.
    /// </summary>
    public PropertyList GetBlockProperties(string blockID)
    {
        PropertyList propertyList = null;
        try
        {
            propertyList = BlockDialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            UserInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return propertyList;
    }
    /// <summary>
    /// Picks a base folder in three tiers and appends LookupString(996) plus the work part name.
    /// Each tier creates the base and the final folder if they are missing and returns the final
    /// path.
    /// </summary>
    public string GetPostNcPath()
    {
        //输出路径
        string str = null;
        string path = null;

        GetSetValue(ConfigKey, "nc_file", out bool YaGetValueCheck, out str);
        // A stored "nc_file" value is used only when it was found and differs from the string at
        // 1194, the base that the second tier uses.
        if (YaGetValueCheck && str != (string)LookupString(1194))
        {
            path = str;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            //拼接输出路径
            path = str + (string)LookupString(996) + workPart.Name;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        //没有设置
        path = (string)LookupString(744);
        if (Directory.Exists(path))
        {
            path = (string)LookupString(1194);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            //拼接输出路径
            path = path + (string)LookupString(996) + workPart.Name;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        // Third tier: the directory at 768 gates the choice, and 1208 is the base. If 768 does not
        // exist either, 768 is returned unchanged and no folder is created.
        path = (string)LookupString(768);
        if (Directory.Exists(path))
        {
            path = (string)LookupString(1208);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            //拼接输出路径
            path = path + (string)LookupString(996) + workPart.Name;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        return path;
    }
    /// <summary>
    /// Depth-first walk of a group. Operations and sub-groups at every depth are returned in member
    /// order, and each sub-group comes before its own descendants. The cast throws if obj is not an
    /// NCGroup.
    /// </summary>
    public void CycNcMembers(CAMObject obj, out CAMObject[] opers, out CAMObject[] groups)
    {
        NCGroup group = (NCGroup)obj;
        List<CAMObject> groupslist = new List<CAMObject>();
        List<CAMObject> operslist = new List<CAMObject>();

        CAMObject[] config = group.GetMembers();
        foreach (
        NXOpen.CAM.CAMObject obj1 in
        config
        )
        {
            // Members that are neither operations nor groups are skipped.
            bool IsOpers = CamSetup.IsOperation(obj1);
            bool IsGroup = CamSetup.IsGroup(obj1);
            if (IsOpers)
            {
                operslist.Add(obj1);
            }
            else if (IsGroup)
            {
                groupslist.Add(obj1);
                CAMObject[] opers2;
                CAMObject[] groups2;
                CycNcMembers(obj1, out opers2, out groups2);//向下递归
                operslist.AddRange(opers2);
                groupslist.AddRange(groups2);
            }
        }

        opers = new CAMObject[operslist.Count];
        operslist.CopyTo(opers);

        groups = new CAMObject[groupslist.Count];
        groupslist.CopyTo(groups);
    }
    /// <summary>
    /// Same walk as the overload above. The compiler picks between the two by the type of the
    /// groups out argument, and here the groups come back typed as NCGroup.
    /// </summary>
    public void CycNcMembers(CAMObject obj, out CAMObject[] opers, out NCGroup[] groups)
    {
        NCGroup group = (NCGroup)obj;//数据转换
        List<NCGroup> groupslist = new List<NCGroup>();
        List<CAMObject> operslist = new List<CAMObject>();
        CAMObject[] config = group.GetMembers();
        foreach (
        NXOpen.CAM.CAMObject obj1 in
        config
        )
        {
            bool IsOpers = CamSetup.IsOperation(obj1);
            bool IsGroup = CamSetup.IsGroup(obj1);
            if (IsOpers)
            {
                operslist.Add(obj1);
            }
            else if (IsGroup)
            {
                groupslist.Add((NCGroup)obj1);
                CAMObject[] opers1;
                NCGroup[] group1;
                CycNcMembers(obj1, out opers1, out group1);//向下递归
                operslist.AddRange(opers1);
                groupslist.AddRange(group1);
            }
        }
        opers = new CAMObject[operslist.Count];
        operslist.CopyTo(opers);


        groups = new NCGroup[groupslist.Count];
        groupslist.CopyTo(groups);
    }

    /// <summary>
    /// Checks only direct members, not nested groups. It returns false for an empty group and keeps
    /// looping after the first match.
    /// </summary>
    public bool HaveOper (CAMObject obj)
        {
        bool rant = false;
        NCGroup group = (NCGroup)obj;//数据转换
        CAMObject[] config = group.GetMembers();
        foreach (
        NXOpen.CAM.CAMObject obj1 in
        config
        )
        {
            bool IsOpers = CamSetup.IsOperation(obj1);
            if (IsOpers)
            {
                rant = true;
            }
        }
        return rant;
        }//判断当前组是否包含program

    /// <summary>
    /// Direct members only. Returns true if any member is a group, false when there are none or the
    /// group is empty.
    /// </summary>
    public bool HaveGroup(CAMObject obj)
        {
        bool rant = false;
        NCGroup group = (NCGroup)obj;//数据转换
        CAMObject[] config = group.GetMembers();
        foreach (
        NXOpen.CAM.CAMObject obj1 in
        config
        )
        {
            bool IsGroup = CamSetup.IsGroup(obj1);
            if (IsGroup)
            {
                rant = true;
            }
        }
        return rant;
        }//判断当前组是否包含组

    /// <summary>
    /// Collects the operations at every depth and ignores the groups. Nested groups go through the
    /// CAMObject[] overload of CycNcMembers, whose group output is thrown away.
    /// </summary>
    public void CycNcOpers(CAMObject obj, out CAMObject[] opers)
    {
        NCGroup group = (NCGroup)obj;//数据转换
        List<CAMObject> operslist = new List<CAMObject>();
        CAMObject[] config = group.GetMembers();
        foreach (
        NXOpen.CAM.CAMObject obj1 in
        config
        )
        {
            bool IsOpers = CamSetup.IsOperation(obj1);
            bool IsGroup = CamSetup.IsGroup(obj1);
            if (IsOpers)
            {
                operslist.Add(obj1);//将组内数据加入数组
            }
            else if (IsGroup)
            {
                CAMObject[] opers2;
                CAMObject[] group2;
                CycNcMembers(obj1, out opers2, out group2);//向下递归
                operslist.AddRange(opers2);
            }
        }
        opers = new CAMObject[operslist.Count];
        operslist.CopyTo(opers);
    }
    /// <summary>
    /// Gives one entry per operation in walk order, so a tool used by three operations appears
    /// three times. Operations with no machine-tool parent add nothing.
    /// </summary>
    public void CycTools(CAMObject group, out Tool[] tools)
    {
        NCGroup tool = null;
        List<Tool> toolslist = new List<Tool>();
        CAMObject[] opers;
        CycNcOpers(group, out opers);
        CAMObject[] opers1 = opers;
        for (int i = 0; i < opers1.Length; i++)
        {
            CAMObject obj = opers1[i];

            NXOpen.CAM.Operation operz =obj as NXOpen.CAM.Operation; 
            if (operz != null)
            {
                // The operation's parent in the machine tool view is its tool. That parent is cast
                // to Tool when it is added.
                tool = (NCGroup)operz.GetParent(CAMSetup.View.MachineTool);
                if (tool != null)
                {
                    toolslist.Add((Tool)tool);
                }
            }

        }
        tools = new Tool[toolslist.Count];
        toolslist.CopyTo(tools);
    }
    /// <summary>
    /// Like CycTools, but each entry pairs the tool group with its operation, so the caller keeps
    /// which tool cuts which operation.
    /// </summary>
    public void CycToolsOper(CAMObject group, out List<ToolOper> tools)
    {
        NCGroup tool = null;
        CAMObject[] opers;
        CycNcOpers(group, out opers);
        List<ToolOper> toolOpers = new List<ToolOper>();
        CAMObject[] opers1 = opers;
        for (int i = 0; i < opers1.Length; i++)
        {
            CAMObject obj = opers1[i];

            NXOpen.CAM.Operation operz = obj as NXOpen.CAM.Operation;
            // A ToolOper is created on every pass, but it is added only when a tool parent exists.
            ToolOper toolOper = new ToolOper();
            if (operz != null)
            {
                tool = (NCGroup)operz.GetParent(CAMSetup.View.MachineTool);
                if (tool != null)
                {
                    toolOper.TOOL = tool;
                    toolOper.Oper = operz;
                    toolOpers.Add(toolOper);
                }
            }

        }
        tools = toolOpers;
    }

}
