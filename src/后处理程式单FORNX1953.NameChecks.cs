/*
 * Gathers the operations and tools under CAM groups, walks parent links to find each operation's
 * MCS orientation group, and checks that program group names number consecutively. CycToolsOper
 * pairs each operation listed by CycNcOpers with its MachineTool-view parent. CycMcs climbs
 * parents by NX object type and subtype until it reaches a subtype-30 object. CheckNcOpermcs and
 * Getmcs both call CycMcs, open a MillOrientGeomBuilder for each MCS found, may change its fixture
 * offset after a question dialog, commit it, and require every MCS to equal the first one found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// Operations are listed in the order CycNcOpers returns them. Members that are not Operation
    /// objects are skipped.
    /// </summary>
    public void CycToolsOper(CAMObject group, out List<ToolOper> tools)
    {
        tools = new List<ToolOper>();
        CAMObject[] list;
        CycNcOpers(group, out list);

        foreach (CAMObject member in list)
        {
            if (member is Operation)
            {
                Operation oper = (Operation)member;
                // The parent in the MachineTool view is stored as the tool. Operations without
                // one are skipped.
                NCGroup tool = (NCGroup)oper.GetParent(CAMSetup.View.MachineTool);
                if (tool != null)
                {
                    ToolOper toolOper = new ToolOper();
                    toolOper.TOOL = tool;
                    toolOper.Oper = oper;
                    tools.Add(toolOper);
                }

            }
        }
    }
    /// <summary>
    /// 此函数使用递归方式来查找camobj对象上面的方位MCS组
    /// </summary>

    public void CycMcs(CAMObject camobj, out OrientGeometry[] mcss)
    {
        // Each branch either adds camobj itself or adds the result of one recursive call on a
        // single parent, so the array holds zero or one MCS. Types not covered by any branch give
        // an empty array.
        List<OrientGeometry> mcslist = new List<OrientGeometry>();
        int objtype;
        int objsubtype;
        ufSession.Obj.AskTypeAndSubtype(camobj.Tag, out objtype, out objsubtype);
        #region 循环语句从操作组开始从上向下执行
        // The subtype is tested before the type, so an object with subtype 30 stops the climb
        // whatever its type.
        if (objsubtype == 30)//找到MCS
        {
            mcslist.Add((OrientGeometry)camobj);

        }
        else if (objsubtype == 10)
        {
            NCGroup group = (NCGroup)camobj;
            NCGroup parent = group.GetParent();
            if (parent != null)
            {
                OrientGeometry[] parent_mcss;
                CycMcs(parent, out parent_mcss);
                mcslist.AddRange(parent_mcss);
            }
        }
        else if (objtype == 100)//在工序组上查找MCS组
        {
            Operation oper = (Operation)camobj;
            // Operations climb through their Geometry-view parent, which is the view that holds
            // the MCS.
            NCGroup parent = oper.GetParent(CAMSetup.View.Geometry);
            if (parent != null)
            {
                OrientGeometry[] parent_mcss;
                CycMcs(parent, out parent_mcss);
                mcslist.AddRange(parent_mcss);
            }

        }
        else if (objtype == 105)//在程序组上找MCS组
        {
            NCGroup group = (NCGroup)camobj;
            NCGroup parent = group.GetParent();
            if (parent != null)
            {
                OrientGeometry[] group_mcss;
                CycMcs(parent, out group_mcss);
                mcslist.AddRange(group_mcss);
            }
        }
        #endregion
        mcss = mcslist.ToArray();
    }

    public bool CheckNcName(CAMObject[] groups)
    {
        bool checkName = true;
        int? pre_program = null;
        // This needs a non-digit on both sides of one to four digits. For example, "P12_A" yields
        // 12, while "12A" and "P12" fail and fall through to the leading-digit regex below.
        Regex regex = new Regex(@"[^\d](?<num>\d{1,4})[^\d]");
        // This is unanchored, so it takes the first run of digits anywhere in the name.
        Regex front = new Regex(@"(?<num>\d{1,})");
        foreach (CAMObject group in groups)
        {
            Match matches1;
            matches1 = regex.Match(group.Name);
            if (matches1.Success)
            {

                int orderValue = Convert.ToInt32(matches1.Groups["num"].Value);
                if (pre_program == null)
                {
                    pre_program = orderValue;
                    continue;
                }
                else
                {
                    // pre_program is updated even after a mismatch, so each name is compared only
                    // with its predecessor. For example, 1, 2, 4, 5 fails at 4 but accepts 5.
                    if (orderValue != ((int)pre_program + 1))
                    {
                        checkName = false;
                        pre_program = orderValue;
                        continue;
                    }
                    else
                    {
                        pre_program = orderValue;
                        continue;
                    }
                }
            }
            Match matches2 = front.Match(group.Name);
            if (matches2.Success)
            {
                // This is the numeric value of the leading digits. For example, "3A" sets
                // pre_program to 3.
                int frontValue;
                // A digit run too long for int makes TryParse fail and leaves frontValue at 0.
                // Names with no digits leave pre_program unchanged.
                int.TryParse(matches2.Groups["num"].Value, out frontValue);
                if (pre_program != null && frontValue != ((int)pre_program + 1))
                {
                    checkName = false;
                }
                pre_program = frontValue;
            }

        }
        return checkName;
    }

    public bool CheckNcOpermcs(CAMObject[] opers, int mode)
    {
        bool checkState = true;
        List<OrientGeometry> mcslist = new List<OrientGeometry>();
        // With no operations the list stays empty and the method returns true.
        foreach (CAMObject ncoper in opers)
        {
            OrientGeometry[] mcs;
            CycMcs(ncoper, out mcs);
            mcslist.AddRange(mcs);
        }
        NCGroupCollection ncGroups = CamSetup.CAMGroupCollection;
        foreach (OrientGeometry mcs in mcslist)
        {
            MillOrientGeomBuilder mcsBulider = ncGroups.CreateMillOrientGeomBuilder(mcs);
            int wcsnum = mcsBulider.FixtureOffsetBuilder.Value;

            // Only an offset of 0 triggers the prompt, and the value is set to 1 only when the
            // dialog returns 1.
            if (wcsnum == 0)
            {
                int issure = nxUi.NXMessageBox.Show("后处理校验", NXMessageBox.DialogType.Question,
                    "当前加工坐标系不在G54坐标系,请将坐标系改为G54");

                if (issure == 1)
                {
                    mcsBulider.FixtureOffsetBuilder.Value = 1;
                }

            }

            // The builder is committed before the equality check, so an MCS that differs from the
            // first still has its offset change saved before the method returns false.
            mcsBulider.Commit();
            mcsBulider.Destroy();

            // The first entry always equals itself. A later operation under a different MCS stops
            // the check at that MCS.
            if (!mcs.Equals(mcslist[0]))
            {
                nxUi.NXMessageBox.Show("后处理校验", NXMessageBox.DialogType.Error, "请将多个MCS归集到一起");
                checkState = false;
                return checkState;
            }
        }
        return checkState;

    }

    public bool Getmcs(List<CAMObject[]> operlist, out OrientGeometry[] mcslist)
    {
        bool checkfunc = true;
        mcslist = new OrientGeometry[operlist.Count];
        bool getset;
        string setvalue;
        // Without a WCS_CHANGE setting the target offset is 1. A non-numeric setting makes
        // int.Parse throw.
        GetSetValue(SettingName, "WCS_CHANGE", out getset, out setvalue);
        int selectWcs = 1;
        if (getset)
        {
            selectWcs = int.Parse(setvalue);
        }

        int i = 0;
        // Each inner array yields one MCS, stored at the same index in mcslist.
        foreach (CAMObject[] ncOpers in operlist)
        {
            OrientGeometry mcs_selectd;
            List<OrientGeometry> mcslist_All = new List<OrientGeometry>();
            foreach (CAMObject oper in ncOpers)
            {

                OrientGeometry[] mcs_temp;

                CycMcs(oper, out mcs_temp);
                mcslist_All.AddRange(mcs_temp);
            }


            // This throws if no operation in the set led to an MCS.
            mcs_selectd = mcslist_All[0];
            NCGroupCollection ncGroups = CamSetup.CAMGroupCollection;
            foreach (OrientGeometry mcs in mcslist_All)
            {
                MillOrientGeomBuilder mcsBulider = ncGroups.CreateMillOrientGeomBuilder(mcs);


                int wcsnum = mcsBulider.FixtureOffsetBuilder.Value;

                // Any offset that differs from selectWcs prompts, including 0.
                if (wcsnum != selectWcs)
                {
                    int issure = nxUi.NXMessageBox.Show("后处理校验", NXMessageBox.DialogType.Question,
                        "当前加工坐标系不在指定坐标系，状态为" + wcsnum.ToString() + ",将改为" + selectWcs.ToString());

                    if (issure == 1)
                    {
                        mcsBulider.FixtureOffsetBuilder.Value = selectWcs;
                    }

                }


                mcsBulider.Commit();
                mcsBulider.Destroy();

                if (!mcs.Equals(mcslist_All[0]))
                {
                    // Unlike CheckNcOpermcs, a mixed MCS is reported by throwing. Because of this
                    // and the throws below, the method only ever returns true.
                    throw new Exception("请将多个MCS归集到一起");
                }

            }
            mcslist[i] = mcs_selectd;
            i++;

        }
        // i stays 0 only when operlist is empty.
        if (i <= 0)
        {
            throw new Exception("拼版加工只能选择程序组，不能选择工序組");
        }
        return checkfunc;
    }
}
