/*
 * Collects CAM objects and an output folder for a post-processing dialog. Recursive walks over an
 * NC group's members sort them into operations and nested groups, another walk keeps only
 * operations, and the tool list comes from the machine-tool-view parent of each of those
 * operations. GetPostNcPath picks a base folder from a stored bookmark setting or from a chain of
 * lookup strings, then adds a subfolder named after the work part. The walks depend on camSetup
 * being set, and the folder routine on bookmarksPath and workPart.
 */
using System;
using System.IO;
using NXOpen;
using NXOpen.CAM;
using NXOpen.BlockStyler;
using NXOpen.Utilities;
using NXOpen.UF;
using System.Collections.Generic;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Returns apply_cb's result as is. Any exception becomes error 1 and is shown in an error
    /// message box instead of propagating to the caller.
    /// </summary>
    public int ok_cb()
    {
        int error = 0;

        try
        {
            error = apply_cb();
        }
        catch (System.Exception ex)
        {
            error = 1;
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return error;
    }
    //------------------------------------------------------------------------------
    public int filter_cb(NXOpen.BlockStyler.UIBlock block, NXOpen.TaggedObject selectedObject)
    {
        // Returns the constant 1 for every block and object, so this filter never judges the
        // selection itself.
        return 1;
    }


    /// <summary>
    /// Returns null when the block lookup throws, after the exception text has been shown, so
    /// callers must handle a null list.
    /// </summary>
    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {

        NXOpen.BlockStyler.PropertyList propertyList = null;

        try
        {
            propertyList = this.blockDialog.GetBlockProperties(blockID);
        }
        catch (Exception ex)
        {
            nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, ex.ToString());
        }

        return propertyList;
    }
    public string GetPostNcPath()
    {

        string str2;
        string old_ncname;
        bool B_post;
        // B_post and old_ncname come from the "路径" entry read through GetSetValue. The stored path
        // is used only when B_post is true and the path differs from lookup string 1194.
        GetSetValue(bookmarksPath, "路径", out B_post, out old_ncname);

        if (B_post && old_ncname != (string)LookupString(1194))
        {
            str2 = old_ncname;
            if (!Directory.Exists(str2))
            {
                Directory.CreateDirectory(str2);
            }
            // Lookup string 996 joins the base folder and workPart.Name. Both levels are created
            // if missing, so this branch always returns an existing folder.
            str2 = old_ncname + (string)LookupString(996) + workPart.Name;
            if (!Directory.Exists(str2))
            {
                Directory.CreateDirectory(str2);
            }
            return str2;
        }

        // Fallback chain: when folder 744 exists, 1194 becomes the base folder. Otherwise 768 is
        // checked next, and 1208 is the last choice.
        str2 = (string)LookupString(744);
        if (Directory.Exists(str2))
        {
            str2 = (string)LookupString(1194);
            if (!Directory.Exists(str2))
            {
                Directory.CreateDirectory(str2);
            }
            str2 = str2 + (string)LookupString(996) + workPart.Name;
            if (!Directory.Exists(str2))
            {
                Directory.CreateDirectory(str2);
            }
            return str2;
        }

        str2 = (string)LookupString(768);
        // When 768 does not exist, it is returned unchanged, with no folder created and no part
        // name appended.
        if (!Directory.Exists(str2))
        {
            return str2;
        }

        str2 = (string)LookupString(1208);
        if (!Directory.Exists(str2))
        {
            Directory.CreateDirectory(str2);
        }
        str2 = str2 + (string)LookupString(996) + workPart.Name;
        if (!Directory.Exists(str2))
        {
            Directory.CreateDirectory(str2);
        }

        return str2;
    }
    /// <summary>
    /// Walks the group depth first and does not include the root itself. Members that are neither
    /// operations nor groups are skipped. For example, with members [op1, G, op2] where G holds
    /// [op3], opers is [op1, op3, op2] and groups is [G]. The cast throws if obj is not an NCGroup.
    /// </summary>
    public void CycNcMembers(CAMObject obj, out CAMObject[] opers, out CAMObject[] groups)
    {
        NCGroup ncgroup;
        List<CAMObject> list2;
        List<CAMObject> list;
        CAMObject[] objArray2;
        int num;
        CAMObject obj2;
        bool flag;
        bool flag2;
        CAMObject[] objArray3;
        CAMObject[] objArray4;
        ncgroup = (NCGroup)obj;
        list = new List<CAMObject>();
        list2 = new List<CAMObject>();
        objArray2 = ncgroup.GetMembers();

        for (num = 0; num < objArray2.Length; num++)
        {
            obj2 = objArray2[num];
            flag = camSetup.IsOperation(obj2);
            flag2 = camSetup.IsGroup(obj2);
            if (flag)
            {
                list2.Add(obj2);
                continue;
            }
            if (flag2)
            {
                list.Add(obj2);
                // Each nested group is added before its own subgroups, so groups come out in
                // pre-order.
                this.CycNcMembers(obj2, out objArray3, out objArray4);
                list2.AddRange(objArray3);
                list.AddRange(objArray4);
            }
        }
        opers = list2.ToArray();
        groups = list.ToArray();
    }
    /// <summary>
    /// Follows the same walk as the CAMObject[] overload but types the groups as NCGroup. The
    /// compiler picks between the two overloads by the declared type of the out argument.
    /// </summary>
    public void CycNcMembers(CAMObject obj, out CAMObject[] opers, out NCGroup[] groups)
    {
        NCGroup ncgroup;
        List<NCGroup> list4;
        CAMObject[] objArray2;
        int num;
        CAMObject obj2;
        bool flag;
        bool flag2;
        CAMObject[] objArray3;
        NCGroup[] groupArray;
        List<CAMObject> list;
        ncgroup = (NCGroup)obj;
        list4 = new List<NCGroup>();
        list = new List<CAMObject>();
        objArray2 = ncgroup.GetMembers();
        for (num = 0; num < objArray2.Length; num++)
        {
            obj2 = objArray2[num];
            flag = camSetup.IsOperation(obj2);
            flag2 = camSetup.IsGroup(obj2);
            if (flag)
            {
                list.Add(obj2);
                continue;
            }
            if (flag2)
            {
                list4.Add((NCGroup)obj2);
                this.CycNcMembers(obj2, out objArray3, out groupArray);
                list.AddRange(objArray3);
                list4.AddRange(groupArray);
            }

        }
        opers = list.ToArray();
        groups = list4.ToArray();
    }
    /// <summary>
    /// Looks only at direct members and stops at the first operation it finds. An empty group
    /// returns false.
    /// </summary>
    public bool HaveOper(CAMObject obj)
    {
        bool flag;
        NCGroup ngouGroup;
        CAMObject[] objArray2;
        int index;
        CAMObject obj2;
        flag = false;
        ngouGroup = (NCGroup)obj;
        objArray2 = ngouGroup.GetMembers();
        for (index = 0; index < objArray2.Length; index++)
        {
            obj2 = objArray2[index];
            if (camSetup.IsOperation(obj2))
            {
                flag = true;
                break;
            }
        }
        return flag;
    }
    /// <summary>
    /// Looks only at direct members and stops at the first nested group. An empty group returns
    /// false.
    /// </summary>
    public bool HaveGroup(CAMObject obj)
    {
        bool flag;
        NCGroup ngouGroup;
        CAMObject[] objArray2;
        int index;
        CAMObject obj2;
        bool flag2;
        flag = false;
        ngouGroup = (NCGroup)obj;
        objArray2 = ngouGroup.GetMembers();
        for (index = 0; index < objArray2.Length; index++)
        {
            obj2 = objArray2[index];
            flag2 = camSetup.IsGroup(obj2);
            if (flag2)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }
    public void CycNcOpers(CAMObject obj, out CAMObject[] opers)
    {
        NCGroup ncgroup;
        List<CAMObject> list;
        CAMObject[] objArray;
        CAMObject[] groupOpers;
        CAMObject[] groups;
        int num;
        CAMObject obj2;
        bool flag;
        bool flag2;

        ncgroup = (NCGroup)obj;
        list = new List<CAMObject>();
        objArray = ncgroup.GetMembers();

        for (num = 0; num < objArray.Length; num++)
        {
            obj2 = objArray[num];
            flag = camSetup.IsOperation(obj2);
            flag2 = camSetup.IsGroup(obj2);
            if (flag)
            {
                list.Add(obj2);
                continue;
            }
            if (flag2)
            {
                // groups is declared as CAMObject[], so this calls the first overload. Only its
                // operations are kept, and its group list is discarded.
                this.CycNcMembers(obj2, out groupOpers, out groups);
                list.AddRange(groupOpers);
            }

        }
        opers = list.ToArray();
    }
    /// <summary>
    /// Yields one entry per operation that has a parent in the machine-tool view. A tool shared by
    /// several operations therefore appears several times, in operation order.
    /// </summary>
    public void CycTools(CAMObject group, out Tool[] tools)
    {
        List<Tool> list;
        CAMObject[] operObjs;
        int num;
        Operation oper;
        bool flag;
        NCGroup toolGroup;
        bool flag2;
        CAMObject obj2;
        list = new List<Tool>();
        this.CycNcOpers(group, out operObjs);
        for (num = 0; num < operObjs.Length; num++)
        {
            obj2 = operObjs[num];
            oper = obj2 as Operation;
            flag = oper != null;
            if (flag)
            {
                // The parent cast to Tool throws if the machine-tool parent is an NCGroup that is
                // not a Tool.
                toolGroup = (NCGroup)oper.GetParent(CAMSetup.View.MachineTool);
                flag2 = toolGroup != null;
                if (flag2)
                {
                    list.Add((Tool)toolGroup);
                }
            }
        }
        tools = list.ToArray();
    }
}
