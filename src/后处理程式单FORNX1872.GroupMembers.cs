/*
 * Builds an NC output folder for the work part and gathers CAM objects below or above a given
 * node. The collectors recurse through NCGroup members and use camSetup to sort each member into
 * groups or operations. CycTools and CycToolsOper reuse CycNcOpers to reach every operation before
 * looking up its machine-tool parent. CycMcs climbs the other way, through parents, reading each
 * object's type and subtype through ufSession.
 */
using NXOpen;
using NXOpen.CAM;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Security.Cryptography;
using NXOpen.Utilities;
using NXOpen.UF;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Tries the resource 744 folder first and falls back to 768. Whichever of these exists picks
    /// the base (1194 or 1208), and base plus resource 996 plus the part name is created if
    /// missing. If neither folder exists, the resource 768 string is returned unchanged and nothing
    /// is created.
    /// </summary>
    public string GetPostNcPath()
    {
        string ncPath = (string)GetResourceString(744);
        if (Directory.Exists(ncPath))
        {
            ncPath = (string)GetResourceString(1194);
            if (!Directory.Exists(ncPath))
            {
                Directory.CreateDirectory(ncPath);
            }
            ncPath = ncPath + (string)GetResourceString(996) + WorkPart.Name;
            // 确保 NC 程序目录存在
            if (!Directory.Exists(ncPath))
            {
                Directory.CreateDirectory(ncPath);
            }
            return ncPath;
        }

        ncPath = (string)GetResourceString(768);
        if (Directory.Exists(ncPath))
        {
            ncPath = (string)GetResourceString(1208);
            if (!Directory.Exists(ncPath))
            {
                Directory.CreateDirectory(ncPath);
            }
            ncPath = ncPath + (string)GetResourceString(996) + WorkPart.Name;
            // 确保 NC 程序目录存在
            if (!Directory.Exists(ncPath))
            {
                Directory.CreateDirectory(ncPath);
            }
        }
        return ncPath;
    }

    /// <summary>
    /// Depth-first: each subgroup is added before its own descendants, and operations keep member
    /// order. Members that are neither group nor operation are dropped. obj must be an NCGroup or
    /// the cast throws.
    /// </summary>
    public void CycNcMembers(CAMObject obj, out CAMObject[] opers, out CAMObject[] groups)
    {
        NCGroup group = (NCGroup)obj;
        List<CAMObject> g = new List<CAMObject>();
        List<CAMObject> o = new List<CAMObject>();
        CAMObject[] allmem = group.GetMembers();
        for (int i = 0; i < allmem.Length; i++)
        {
            CAMObject m = allmem[i];
            bool isgroup = camSetup.IsGroup(m);
            if (isgroup)
            {
                g.Add(m);
                CAMObject[] opers2;
                CAMObject[] groups2;
                CycNcMembers(m, out opers2, out groups2);
                o.AddRange(opers2);
                g.AddRange(groups2);
            }
            else
            {
                bool isoper = camSetup.IsOperation(m);
                if (isoper)
                {
                    o.Add(m);
                }
            }
        }
        opers = o.ToArray();
        groups = g.ToArray();
    }
    /// <summary>
    /// Only direct members are checked, and the scan stops at the first operation, so operations
    /// inside nested groups are not seen. An empty group gives false.
    /// </summary>
    public bool HaveOper(CAMObject obj)
    {
        bool haveOper = false;
        NCGroup group = (NCGroup)obj;
        CAMObject[] allmem = group.GetMembers();
        for (int i = 0; i < allmem.Length; i++)
        {
            CAMObject m = allmem[i];
            bool isoper = camSetup.IsOperation(m);
            if (isoper)
            {
                haveOper = true;
                break;
            }
        }
        return haveOper;
    }
    /// <summary>
    /// The same single-level scan as HaveOper, but it is true once any direct member is a group.
    /// </summary>
    public bool HaveGroup(CAMObject obj)
    {
        bool haveGroup = false;
        NCGroup group = (NCGroup)obj;
        CAMObject[] allmem = group.GetMembers();
        for (int i = 0; i < allmem.Length; i++)
        {
            CAMObject m = allmem[i];
            bool isgroup = camSetup.IsGroup(m);
            if (isgroup)
            {
                haveGroup = true;
                break;
            }
        }
        return haveGroup;
    }
    /// <summary>
    /// Flattens the subtree to operations only. Nested groups go through CycNcMembers, and their
    /// group list is discarded.
    /// </summary>
    public void CycNcOpers(CAMObject obj, out CAMObject[] opers)
    {
        NCGroup group = (NCGroup)obj;
        List<CAMObject> o = new List<CAMObject>();
        CAMObject[] allmem = group.GetMembers();
        for (int i = 0; i < allmem.Length; i++)
        {
            CAMObject m = allmem[i];
            bool isgroup = camSetup.IsGroup(m);
            if (isgroup)
            {
                CAMObject[] opers2;
                CAMObject[] groups;
                CycNcMembers(m, out opers2, out groups);
                o.AddRange(opers2);
                continue;
            }
            else
            {
                bool isoper = camSetup.IsOperation(m);
                if (isoper)
                {
                    o.Add(m);
                    continue;
                }
            }
        }
        opers = o.ToArray();
    }
    /// <summary>
    /// Adds one entry per operation that has a machine-tool parent, so a tool shared by three
    /// operations appears three times. The cast to Tool throws if that parent is another kind of
    /// NCGroup.
    /// </summary>
    public void CycTools(CAMObject group, out Tool[] tools)
    {
        List<Tool> t = new List<Tool>();
        CAMObject[] allopers = null;
        CycNcOpers(group, out allopers);
        for (int mem = 0; mem < allopers.Length; mem++)
        {
            CAMObject m = allopers[mem];
            Operation opers = m as Operation;
            if (opers != null)
            {
                NCGroup tool = opers.GetParent(CAMSetup.View.MachineTool);
                if (tool != null)
                {
                    t.Add((Tool)tool);
                }
            }
        }
        tools = t.ToArray();
    }
    /// <summary>
    /// The same walk as CycTools, but it keeps each operation paired with its parent and skips the
    /// Tool cast.
    /// </summary>
    public void CycToolsOper(CAMObject group, out List<ToolOper> tools)
    {
        tools = new List<ToolOper>();
        CAMObject[] allopers = null;
        CycNcOpers(group, out allopers);
        for (int mem = 0; mem < allopers.Length; mem++)
        {
            CAMObject m = allopers[mem];
            Operation opers = m as Operation;
            if (opers != null)
            {
                NCGroup tool = opers.GetParent(CAMSetup.View.MachineTool);
                if (tool != null)
                {
                    ToolOper tl = new ToolOper();
                    tl.TOOL = tool;
                    tl.Oper = opers;
                    tools.Add(tl);
                }
            }
        }
    }
    /// <summary>
    /// Returns at most one element, because each branch either adds the object itself or recurses
    /// once. Subtype is tested before type. Example: an object of type 100 goes to its
    /// geometry-view parent; if that has subtype 10, its parent is tried next; one with subtype 30
    /// is returned. A node without a parent, or one matching no branch, yields an empty array.
    /// </summary>
    public void CycMcs(CAMObject camobj, out OrientGeometry[] mcss)
    {
        List<OrientGeometry> mcssTemp = new List<OrientGeometry>();
        int ObjTag;
        int ObjSubtype;
        ufSession.Obj.AskTypeAndSubtype(camobj.Tag, out ObjTag, out ObjSubtype);
        if (ObjSubtype == 30)
        {
            mcssTemp.Add(((OrientGeometry)camobj));
        }
        else if (ObjSubtype == 10)
        {
            NCGroup ncgroup = (NCGroup)camobj;
            NCGroup parent = ncgroup.GetParent();
            if (parent != null)
            {
                OrientGeometry[] mcss2;
                CycMcs(parent, out mcss2);
                mcssTemp.AddRange(mcss2);
            }
        }
        else if (ObjTag == 100)
        {
            Operation opers = (Operation)camobj;
            NCGroup mcsgroup = (NCGroup)opers.GetParent(CAMSetup.View.Geometry);
            if (mcsgroup != null)
            {
                OrientGeometry[] mcss2;
                CycMcs(mcsgroup, out mcss2);
                mcssTemp.AddRange(mcss2);
            }
        }
        else if (ObjTag == 105)
        {
            NCGroup ncgroup = (NCGroup)camobj;
            NCGroup parent = ncgroup.GetParent();
            if (parent != null)
            {
                OrientGeometry[] mcss2;
                CycMcs(parent, out mcss2);
                mcssTemp.AddRange(mcss2);
            }
        }
        mcss = mcssTemp.ToArray();
    }

}
