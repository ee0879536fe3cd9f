/*
 * Collects operations with their tool groups, walks the CAM parent chain to find the orient
 * geometries above objects, and checks program names and fixture offsets. CycToolsOper relies on
 * CycNcOpers for the operation list. CheckNcOpermcs and Getmcs both gather orient geometries
 * through CycMcs. They then open a MillOrientGeomBuilder per geometry to check or correct the
 * fixture offset, and they require every geometry in a set to equal the first one found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.CAM;
using System.Text.RegularExpressions;

public partial class 后处理程式单FORNX12
{
    public void CycToolsOper(NXOpen.CAM.CAMObject group, out List<ToolOper> tools)
    {
        tools = new List<ToolOper>();
        CAMObject[] measPartObjs = null;
        // CycNcOpers fills the array; entries that are not Operation instances are skipped below.
        CycNcOpers(group, out measPartObjs);
        CAMObject[] array = measPartObjs;
        for (int i = 0; i < array.Length; i++)
        {
            CAMObject obj = array[i];
            Operation oper = obj as Operation;
            if (oper != null)
            {
                // The operation's parent in the machine tool view is its tool; operations without
                // one are left out of the list.
                NCGroup tool = (NCGroup)oper.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);
                if (tool != null)
                {
                    ToolOper t = new ToolOper();
                    t.TOOL  = tool;
                    t.Oper = oper;
                    tools.Add(t);
                }
            }
        }

    }

    /// <summary>
    /// Recursively climbs from any CAM object to the orient geometry above it, appending each one
    /// reached to the output array.
    /// </summary>
    public void CycMcs(NXOpen.CAM.CAMObject camobj, out NXOpen.CAM.OrientGeometry[] mcss)
    {
        List<NXOpen.CAM.OrientGeometry> meaglist = new List<NXOpen.CAM.OrientGeometry>();
        int type;
        int subtype;

        UfSession.Obj.AskTypeAndSubtype(camobj.Tag, out type, out subtype);
        // A subtype of 30 ends the recursion: the object itself is the result.
        if (subtype==30)
        {
            meaglist.Add((OrientGeometry)camobj);
        }
        else
        {
            // For subtype 10 the search continues from the plain parent, with no view given.
            if (subtype==10)
            {
                NCGroup group = (NCGroup)camobj;
                NCGroup mcspro = (NCGroup)group.GetParent();
                if (mcspro != null)
                {
                    CycMcs(mcspro, out mcss);
                    meaglist.AddRange(mcss);
                }
            }
            else
            {
                // For type 100 (handled as an Operation) the climb goes through the geometry view,
                // so the result is the geometry the operation is placed under. Objects matching
                // none of these branches yield an empty array.
                if (type==100)
                {
                    Operation it = (Operation)camobj;
                    NCGroup mcsinpro = (NCGroup)it.GetParent(NXOpen.CAM.CAMSetup.View.Geometry);
                    if (mcsinpro != null)
                    {
                        CycMcs(mcsinpro, out mcss);
                        meaglist.AddRange(mcss);
                    }
                }
                else
                {
                    if (type==105)
                    {
                        NCGroup ncgroup = (NCGroup)camobj;
                        NCGroup parent = ncgroup.GetParent();
                        if (parent != null)
                        {
                            CycMcs(parent, out mcss);
                            meaglist.AddRange(mcss);
                        }
                    }
                }
            }
        }
        mcss = meaglist.ToArray();
    }

    public bool CheckNcName(CAMObject[] groups)
    {
        // The result starts true and turns false on the first break in numbering, but the loop
        // still visits every name so caltnumber keeps tracking.
        bool flag = true;
        int? caltnumber=null;
        // The long pattern takes a letter from the set UWTNBC, digits, an uppercase letter, then
        // nine digits; the short one allows A-Z, $, ! or _ in the sixth position.
        System.Text.RegularExpressions.Regex reg = new Regex(@"^[UWTNBC]\d\d\d\d*\d\d\d\d\d[A-Z]\d\d\d\d\d\d\d\d\d");
        Regex reg2 = new Regex(@"^[UWTNBC]\d\d\d\d[A-Z$!_]\d\d\d\d");
        for (int i = 0; i < groups.Length; i++)
        {
            CAMObject v = groups[i];
            Match match = reg.Match(v.Name);
            if (match.Success)
            {
                // The number is pulled out of the matched text with a second pattern; each name
                // must be exactly one more than the previous matched name.
                int ncnumber = Convert.ToInt32(Regex.Match(match.Value, Resources2.StringTable.cCl7oumwfb(2360)).Value);
                if (caltnumber.HasValue && ncnumber != caltnumber + 1)
                {
                    flag = false;
                }
                caltnumber = ncnumber;
            }
            else
            {
                Match match3 = reg2.Match(v.Name);

                if (match3.Success)
                {
                    // For short-form names the first character's ASCII code of the extracted text
                    // serves as the sequence value, so e.g. 65 must follow 64.
                    byte[] ncnum = System.Text.Encoding.ASCII.GetBytes(Regex.Match(match3.Value, Resources2.StringTable.cCl7oumwfb(2360)).Value);
                    int norenum = ncnum[0];
                    if (caltnumber.HasValue && norenum != caltnumber + 1)
                    {
                        flag = false;
                    }
                    caltnumber = norenum;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// 1：查找所有的工序
    /// 2：根据工序的父节点查找程式几何体
    /// 3：放到列表中
    /// 4：取得列表数据
    /// </summary>
    public bool CheckNcOpermcs(CAMObject[] opers,int mode)
    {
        bool flag = true;
        List<OrientGeometry> meaglist = new List<OrientGeometry>();
        foreach (CAMObject oper in opers)
        {
            
            // Each operation can contribute several geometries, because every branch of CycMcs
            // appends the results of its recursive call.
            CycMcs(oper, out OrientGeometry[] mcss);
            meaglist.AddRange(mcss);
        }
        NCGroupCollection collection = CamSetup.CAMGroupCollection;
        foreach (OrientGeometry mcs in meaglist)
        {
            MillOrientGeomBuilder builder = collection.CreateMillOrientGeomBuilder(mcs);
            int milloffset = builder.FixtureOffsetBuilder.Value;
            // An offset of 0 prompts the user, and only answer 1 sets it to 1. The builder is
            // committed either way.
            if (milloffset==0)
            {
                int res = theUI.NXMessageBox.Show("提示", NXMessageBox.DialogType.Question,
                    Resources2.StringTable.cCl7oumwfb(8106));
                if (res==1)
                {
                    builder.FixtureOffsetBuilder.Value = 1;
                }
            }
            builder.Commit();
            builder.Destroy();

            // Comparison is always against the first geometry collected; the first mismatch shows
            // an error and stops with false, after that geometry was already committed.
            if (!mcs.Equals(meaglist[0]))
            {
                theUI.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error,
                    Resources2.StringTable.cCl7oumwfb(8136));
                flag = false;
                return flag;
            }
        }
        return flag;
    }

    /// <summary>
    /// get operlist program list
    /// 1.get all the mcs
    /// 2.Check all the mcs need only one value
    /// </summary>
    /// <param name="operlist">operations list</param>
    /// <param name="mcslist">mcs</param>
    /// <returns>true when every list has only one mcs</returns>
    public bool Getmcs(List<CAMObject[]> operlist,out OrientGeometry[] mcslist)
    {
        bool flag = true;
        mcslist = new OrientGeometry[operlist.Count];
        bool milloffset;
        string value;
        // The "WSJ" setting supplies the expected fixture offset, and 1 is used when GetSetValue
        // reports it unset.
        GetSetValue(ConfigPath, "WSJ", out milloffset, out value);
        int wsjoffset = 1;
        
        if (milloffset)
        {
            wsjoffset = int.Parse(value);
        }
        int i = 0;
        foreach (CAMObject[] objs in operlist)
        {
            OrientGeometry mcs;
            List<OrientGeometry> meaglist = new List<OrientGeometry>();          
            //get all the mcs
            foreach (CAMObject oper in objs)
            {
                CycMcs(oper, out OrientGeometry[] mcss);
                meaglist.AddRange(mcss);
            }
            // The first geometry of each list becomes that list's result; an empty list throws
            // here.
            mcs = meaglist[0];
            NCGroupCollection collection = CamSetup.CAMGroupCollection;
            foreach (OrientGeometry mcs2 in meaglist)
            {
                MillOrientGeomBuilder builder = collection.CreateMillOrientGeomBuilder(mcs2);
                int milloffset2 = builder.FixtureOffsetBuilder.Value;
                // Any geometry whose offset differs from the expected value is reported. It is
                // changed only when the user answers 1.
                if (milloffset2!=wsjoffset)
                {
                    int res=  theUI.NXMessageBox.Show("提示", NXMessageBox.DialogType.Question, 
                        "坐标系偏置值设置错误："+milloffset2.ToString()+"->应为：" + wsjoffset.ToString());
                    if (res==1)
                    {
                        builder.FixtureOffsetBuilder.Value = wsjoffset;
                    }
                    
                }
                builder.Commit();
                builder.Destroy();
                if (!mcs2.Equals(meaglist[0]))
                {
                    // Mixed geometries within one list abort the whole call with an exception, not
                    // a false return.
                    throw new Exception(Resources2.StringTable.cCl7oumwfb(8136));
                }
            }

            mcslist[i] = mcs;
            i++;
        }
        // An empty operlist leaves i at 0 and throws. Otherwise the method returns true and
        // mcslist holds one geometry per list, in list order.
        if (i>0)
        {
            return flag;
        }else
        throw new Exception("坐标系数量有误"); 
    }

}
