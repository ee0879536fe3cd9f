/*
 * Checks and gathers the machining coordinate system (MCS) and tool context of CAM operations
 * before post-processing. CycMcs climbs the parent chain of an operation or group to the orient
 * geometry above it. CheckNcOpermcs and Getmcs build on it to check that every operation in a set
 * resolves to one shared MCS. Both also check that MCS's fixture offset and can rewrite it after a
 * prompt. CheckNcName checks that group names carry consecutive trailing numbers, and CycToolsOper
 * pairs each operation with its machine-tool parent.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Text.RegularExpressions;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Operations from CycNcOpers without a machine-tool-view parent are left out, so tools can be
    /// shorter than the operation list; non-operation objects are skipped too.
    /// </summary>
    public void CycToolsOper(CAMObject group, out System.Collections.Generic.List<ToolOper> tools)
    {
        //calculate all NCfunction.Oper.Tool  in NCGroup
        CAMObject[] camobjs;

        tools = new System.Collections.Generic.List<ToolOper>();
        System.Collections.Generic.List<Tool> tooltemp = new System.Collections.Generic.List<Tool>();

        CycNcOpers(group, out camobjs);

        foreach (CAMObject camobj in camobjs)
        {
            Operation Opertmp = camobj as Operation;
            Boolean lefttmp = Opertmp != null;
            if (lefttmp)
            {
                NCGroup Tooltemp = Opertmp.GetParent(CAMSetup.View.MachineTool);
                Boolean lefttmp1 = Tooltemp != null;
                if (lefttmp1)
                {
                    ToolOper tooltmp = new ToolOper();
                    tooltmp.TOOL = Tooltemp;
                    tooltmp.Oper = Opertmp;
                    tools.Add(tooltmp);
                }
            }
        }
    }
    /// <summary>
    /// Returns at most one element: the only branch that adds directly is subtype 30, and every
    /// other branch adds just what one recursive call returned, so mcss is empty when the chain
    /// ends at a null parent or at an unmatched type.
    /// </summary>
    public void CycMcs(CAMObject camobj, out OrientGeometry[] mcss)
    {
        //calculate all mcs (OrientGeometry)  in camobj
        System.Collections.Generic.List<OrientGeometry> mcstemp = new System.Collections.Generic.List<OrientGeometry>();
        int objtype, objsubtype;
        Boolean blogtemp, blogtemp1;

        ufSession.Obj.AskTypeAndSubtype(camobj.Tag, out objtype, out objsubtype);
        // Subtype is tested before type, so an object with subtype 10 takes the group branch
        // whatever its type is.
        blogtemp = objsubtype == 30;
        if (blogtemp)
        {
            mcstemp.Add((OrientGeometry)camobj);
        }
        else
        {
            blogtemp1 = objsubtype == 10;
            if (blogtemp1)
            {
                NCGroup ncgrouptmp = (NCGroup)camobj;
                NCGroup ncptmp = ncgrouptmp.GetParent();
                blogtemp = ncptmp != null;
                if (blogtemp)
                {
                    CycMcs(ncptmp, out OrientGeometry[] mcss_tmp);
                    mcstemp.AddRange(mcss_tmp);
                }
            }
            else
            {
                blogtemp1 = objtype == 100;
                if (blogtemp1)
                {
                    Operation optmp = (Operation)camobj;
                    // An operation is climbed through its geometry-view parent, not its program or
                    // tool parent.
                    NCGroup ncptmp = optmp.GetParent(CAMSetup.View.Geometry);
                    blogtemp = ncptmp != null;
                    if (blogtemp)
                    {
                        CycMcs(ncptmp, out OrientGeometry[] mcss_tmp);
                        mcstemp.AddRange(mcss_tmp);
                    }
                }
                else
                {
                    blogtemp1 = objtype == 105;
                    if (blogtemp1)
                    {
                        NCGroup ncgrouptmp = (NCGroup)camobj;
                        NCGroup ncptmp = ncgrouptmp.GetParent();
                        blogtemp = ncptmp != null;
                        if (blogtemp)
                        {
                            CycMcs(ncptmp, out OrientGeometry[] mcss_tmp);
                            mcstemp.AddRange(mcss_tmp);
                        }
                    }
                }
            }
        }
        mcss = mcstemp.ToArray();
    }

    public bool CheckNcName(CAMObject[] groups)
    {
        //check NCFunction's name
        bool tmpLeft = true;

        Boolean blogtemp, blogtemp1;
        Nullable<int> lastnum = null;
        // Both patterns capture the last two digits as "two"; the first also needs a two-letter
        // uppercase prefix and hyphen, and neither ignores case.
        Regex regexone = new Regex("^[A-Z][A-Z]-[0-9][0-9]_(?<two>[0-9][0-9])$");
        Regex regextwo = new Regex("^[0-9][0-9]_(?<two>[0-9][0-9])$");

        CAMObject[] camobjss = groups;
        foreach (CAMObject camobj in camobjss)
        {
            Match matchtwo = regextwo.Match(camobj.Name);
            blogtemp1 = matchtwo.Success;
            if (blogtemp1)
            {
                Int32 opernumber = Convert.ToInt32(matchtwo.Groups["two"].ToString());
                blogtemp = lastnum.HasValue;
                // Each matched number must be exactly one above the previous matched number, e.g.
                // "01_01", "01_02", "01_04" fails at 04 because 4 != 2 + 1.
                if (blogtemp && (opernumber != lastnum + 1))
                {
                    // The loop keeps going after a gap, so the result only tells whether any gap
                    // occurred.
                    tmpLeft = false;
                }
                // Names matching neither pattern leave lastnum unchanged, so numbering continues
                // across them, and both patterns share one sequence.
                lastnum = opernumber;
            }
            else
            {
                Match matchone = regexone.Match(camobj.Name);
                blogtemp = matchone.Success;
                if (blogtemp)
                {
                    Byte[] tmpOne = new byte[1];
                    tmpOne = System.Text.Encoding.ASCII.GetBytes(matchone.Groups["two"].ToString());
                    Int32 filenumber = Convert.ToInt32(matchone.Groups["two"].ToString());
                    blogtemp = lastnum.HasValue;
                    if (blogtemp && (filenumber != lastnum + 1))
                    {
                        tmpLeft = false;
                    }
                    lastnum = filenumber;
                }
            }
        }
        return tmpLeft;
    }
    public bool CheckNcOpermcs(CAMObject[] opers, Int32 mode)
    {
        //check OrientGeometry
        bool reval = true;
        System.Collections.Generic.List<OrientGeometry> mcstemp = new System.Collections.Generic.List<OrientGeometry>();

        NCGroupCollection camgroups;
        CAMObject[] camobjss = opers;

        foreach (CAMObject camobj in camobjss)
        {
            CycMcs(camobj, out OrientGeometry[] mcss);
            mcstemp.AddRange(mcss);
        }
        camgroups = camSetup.CAMGroupCollection;

        foreach (OrientGeometry mcs in mcstemp)
        {
            // Each MCS gets its own builder, which is committed and destroyed before the next one
            // is opened.
            MillOrientGeomBuilder builder6 = camgroups.CreateMillOrientGeomBuilder(mcs as CAMObject);

            Int32 fixcoord = builder6.FixtureOffsetBuilder.Value;
            Boolean blogtemp = fixcoord == 0;
            // Only an offset of 0 prompts here, and only a reply of 1 changes it to 1; any other
            // reply commits the value unchanged.
            if (blogtemp)
            {
                Int32 answer = nxUi.NXMessageBox.Show("error", NXMessageBox.DialogType.Question, "机床坐标系设置错误.");
                if (answer == 1)
                {
                    builder6.FixtureOffsetBuilder.Value = 1;
                }
            }
            builder6.Commit();
            builder6.Destroy();

            // The first MCS in the list is compared with itself, so a mismatch shows up from the
            // second entry on. Any earlier entries are already committed before the method returns
            // false, and an empty list returns true.
            if (!(mcs.Equals(mcstemp[0])))
            {
                nxUi.NXMessageBox.Show("error", NXMessageBox.DialogType.Error, "不同的循环数.");
                reval = false;
                return reval;
            }
        }
        return reval;
    }

    public bool Getmcs(System.Collections.Generic.List<CAMObject[]> operlist, out OrientGeometry[] mcslist)
    {
        bool reval = true;
        mcslist = new OrientGeometry[operlist.Count];

        bool isreturn;
        string value;
        // The stored setting, when found, sets the fixture offset every MCS must carry; otherwise
        // 1 is used. A non-numeric stored value makes Int32.Parse throw.
        GetSetValue(bookmarksPath, "OperatorOkayToContinue", out isreturn, out value);
        Int32 mode = 1;
        if (isreturn)
        {
            mode = Int32.Parse(value);
        }

        int oper_sub = 0;
        foreach (CAMObject[] opers in operlist)
        {
            System.Collections.Generic.List<OrientGeometry> mcstemp = new System.Collections.Generic.List<OrientGeometry>();
            foreach (CAMObject camobj in opers)
            {
                CycMcs(camobj, out OrientGeometry[] mcss);
                mcstemp.AddRange(mcss);
            }
            // The first resolved MCS represents the whole group; if no operation in the group
            // resolves to one, this index throws.
            OrientGeometry nmcOper = mcstemp[0];
            NCGroupCollection camgroups = camSetup.CAMGroupCollection;
            foreach (OrientGeometry mcs in mcstemp)
            {
                MillOrientGeomBuilder builder6 = camgroups.CreateMillOrientGeomBuilder(mcs as CAMObject);

                int fixcoord = builder6.FixtureOffsetBuilder.Value;
                // Unlike CheckNcOpermcs, any offset that differs from mode prompts, and only a
                // reply of 1 overwrites it with mode.
                if (fixcoord != mode)
                {
                    Int32 errorCoord = nxUi.NXMessageBox.Show("error", NXMessageBox.DialogType.Question, "M设置" + fixcoord.ToString() + "至" + mode.ToString());
                    if (errorCoord == 1)
                    {
                        builder6.FixtureOffsetBuilder.Value = mode;
                    }
                }

                builder6.Commit();

                builder6.Destroy();
                // Here a mismatched MCS throws instead of returning false, after the earlier
                // entries have been committed.
                if (!(mcs.Equals(mcstemp[0])))
                {
                    throw new System.Exception("不同的循环数.");
                }
            }

            // Results stay aligned with operlist, e.g. two operation groups fill mcslist[0] and
            // mcslist[1], leaving oper_sub at 2.
            mcslist[oper_sub] = nmcOper;
            oper_sub++;
        }

        // An empty operlist throws instead of returning an empty array; otherwise reval, still
        // true, is returned.
        return oper_sub > 0 ? reval : throw new System.Exception("无效程式组！");
    }

}
