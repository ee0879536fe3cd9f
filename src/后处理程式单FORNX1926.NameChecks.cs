/*
 * Finds the machine coordinate system (OrientGeometry) that each CAM object inherits, and checks
 * NC group naming and fixture offsets. CycMcs walks up from an operation or group through its
 * parent groups until it reaches an object of subtype 30, which it returns as the MCS.
 * CheckNcOpermcs and both Getmcs overloads call CycMcs for every object they are given. For each
 * MCS found, they open a MillOrientGeomBuilder, offer to rewrite its fixture offset number, commit
 * it, and then require it to equal the first MCS found. CheckNcName separately checks that
 * numbered group names form a consecutive sequence.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;

public partial class 后处理程式单FORNX1926
{
    /// <summary>
    /// Recursive. Subtype 30 ends the walk. Subtype 10 and type 105 move to GetParent(), and type
    /// 100 is treated as an Operation. Any other type, or a null parent, yields an empty array.
    /// Subtype tests come before type tests, so an object of subtype 30 is taken as an MCS whatever
    /// its type.
    /// </summary>
    public void CycMcs(CAMObject camobj, out OrientGeometry[] mcss)
    {
        List<OrientGeometry> mcsList = new List<OrientGeometry>();
        int a;
        int b;
        UfSession.Obj.AskTypeAndSubtype(camobj.Tag, out a, out b);
        if (b == 30)
        {
            mcsList.Add((OrientGeometry)camobj);
        }
        else if (b == 10)
        {
            NCGroup group = (NCGroup)camobj;
            NCGroup parent = group.GetParent();
            if (parent != null)
            {
                CycMcs(parent, out var parentMcs);
                mcsList.AddRange(parentMcs);
            }
        }
        else if (a == 100)
        {
            //通过几何视图的父组来获取mcs坐标系
            Operation operation;
            operation = (Operation)camobj;
            NCGroup ncGroup;
            // Only the geometry-view parent is followed, so an operation's MCS is looked up
            // through its geometry hierarchy and not through its program, method or tool parents.
            ncGroup = operation.GetParent(CAMSetup.View.Geometry);
            if (ncGroup != null)
            {
                CycMcs(ncGroup, out var parentMcs);
                mcsList.AddRange(parentMcs);
            }
        }
        else if (a == 105)
        {
            NCGroup group = (NCGroup)camobj;
            NCGroup parent = group.GetParent();
            if (parent != null)
            {
                CycMcs(parent, out var parentMcs);
                mcsList.AddRange(parentMcs);
            }
        }
        mcss = mcsList.ToArray();

    }
    //检查NC组名格式是否满足
    public bool CheckNcName(CAMObject[] groups)
    {
        // Holds the number from the previous matching name. It stays null until the first match,
        // so the first matching name is never compared.
        int? b = null;
        // re1 captures the last two digits of names such as "AB-CD-123-05". re2 matches only
        // "UR-VR" and captures "V".
        var re1 = new Regex($@"\b[A-Z]+[-][A-Z]+[-][0-9][0-9][0-9]+[-](?<{LookupString(2360)}>[0-9][0-9])\b");
        var re2 = new Regex($@"\b[U][R][-](?<{LookupString(2360)}>[V])[R]\b");

        CAMObject[] groupnames = groups;
        bool isMatchall = true;

        for (int i = 0; i < groupnames.Length; i++)
        {
            CAMObject groupname = groupnames[i];
            var match1 = re1.Match(groupname.Name);

            if (match1.Success)
            {
                // Example: "AB-CD-123-04" after "AB-CD-123-03" gives c = 4 and b = 3, so 4 == 3 +
                // 1 and the sequence holds.
                int c = int.Parse(match1.Groups[LookupString(2360)].Value);
                if (b.HasValue && c != b + 1)
                {
                    isMatchall = false;
                }
                b = c;
            }
            else
            {
                var match2 = re2.Match(groupname.Name);
                if (match2.Success)
                {
                    // The captured "V" becomes its ASCII code 86, so a UR-VR group keeps the
                    // sequence only directly after a name numbered 85. Names that match neither
                    // pattern are skipped without resetting b.
                    int d = Encoding.ASCII.GetBytes(match2.Groups[LookupString(2360)].Value)[0];
                    if (b.HasValue && d != b + 1)
                    {
                        isMatchall = false;
                    }
                    b = d;
                }
            }
        }

        // Once isMatchall is false it cannot become true again, although the loop still runs to
        // the end.
        return isMatchall;

    }

    //检查操作的mcs是否相同
    public bool CheckNcOpermcs(CAMObject[] opers, int mode)
    {
        bool passsuccess = true;
        List<OrientGeometry> mcsList = new List<OrientGeometry>();

        NCGroupCollection ncGroupcollection;
        ncGroupcollection = CamSetup.CAMGroupCollection;
        CAMObject[] oper;
        oper = opers;
        for (int i = 0; i < oper.Length; i++)
        {
            CAMObject camObject = oper[i];
            CycMcs(camObject, out var ff);
            mcsList.AddRange(ff);
        }
        foreach (var item in mcsList)
        {
            // A builder is opened for each MCS occurrence, so an MCS shared by several operations
            // is visited once per operation.
            MillOrientGeomBuilder mcs = ncGroupcollection.CreateMillOrientGeomBuilder(item);
            int a;
            a = mcs.FixtureOffsetBuilder.Value;
            // Only an offset of 0 triggers the prompt, and answering with button 1 sets it to 1.
            // Commit runs whether or not the value was changed.
            if (a == 0)
            {
                var mcsdialogresult = UserInterface.NXMessageBox.Show("设置偏置编号原点", NXOpen.NXMessageBox.DialogType.Question, @"统一设置为坐标原点不一致");
                if (mcsdialogresult == 1)
                {
                    mcs.FixtureOffsetBuilder.Value = 1;
                }
            }
            mcs.Commit();
            mcs.Destroy();
            // The equality check runs after Commit and Destroy, so the first differing MCS still
            // has its builder committed before the loop breaks. An empty opers array returns true.
            if (!item.Equals(mcsList[0]))
            {
                UserInterface.NXMessageBox.Show("设置偏置编号原点", NXOpen.NXMessageBox.DialogType.Error, "坐标原点不一致");
                passsuccess = false;
                break;

            }
        }
        return passsuccess;
    }
    public bool Getmcs(List<CAMObject[]> operlist, out OrientGeometry[] mcslist)
    {
        bool doorno = true;
        mcslist = new OrientGeometry[operlist.Count];
        // Reads the "原点编号" setting. When its flag is false, the required offset stays 1. int.Parse
        // throws if the stored text is not an integer.
        GetSetValue(ConfigKey, "原点编号", out var isdoorno, out var fixturenumber);
        int mcsfixturenumber = 1;
        if (isdoorno)
        {
            mcsfixturenumber = int.Parse(fixturenumber);
        }

        int i1 = 0;


        foreach (var operrecord in operlist)
        {
            OrientGeometry orientGeometry;
            var mcsList = new List<OrientGeometry>();
            NCGroupCollection ncgroupcollection;

            foreach (var operval in operrecord)
            {
                CycMcs(operval, out var ff);
                mcsList.AddRange(ff);
            }

            // Throws ArgumentOutOfRangeException when a record yields no MCS, for example an empty
            // operation array.
            orientGeometry = mcsList[0];
            ncgroupcollection = CamSetup.CAMGroupCollection;
            foreach (var mcs in mcsList)
            {
                MillOrientGeomBuilder mcsMillOrientGeomBuilder;
                mcsMillOrientGeomBuilder = ncgroupcollection.CreateMillOrientGeomBuilder(mcs);
                int doorno1 = mcsMillOrientGeomBuilder.FixtureOffsetBuilder.Value;

                // Example: an offset of 2 with a configured value of 3 prompts the user, and
                // button 1 rewrites the offset to 3.
                if (doorno1 != mcsfixturenumber)
                {
                    var dialogresult = UserInterface.NXMessageBox.Show("设置偏置编号原点", NXOpen.NXMessageBox.DialogType.Question, @"当前偏置编号:" + doorno1.ToString() + @"统一设定偏置编号为：" + mcsfixturenumber.ToString());
                    if (dialogresult == 1)
                    {
                        mcsMillOrientGeomBuilder.FixtureOffsetBuilder.Value = mcsfixturenumber;
                    }

                }
                mcsMillOrientGeomBuilder.Commit();
                mcsMillOrientGeomBuilder.Destroy();
                // A differing MCS throws after its builder has been committed, so offsets changed
                // in earlier iterations and records stay changed.
                if (!mcs.Equals(mcsList[0]))
                {
                    throw new Exception("坐标原点不一致");
                }

            }
            // mcslist is index-aligned with operlist: entry i is the first MCS found for record i.
            mcslist[i1] = orientGeometry;
            i1++;
        }

        // At this point i1 equals operlist.Count, so only an empty operlist reaches the throw.
        // doorno never changes, so every other path returns true.
        if (i1 > 0)
        {

            return doorno;
        }
        else
        {
            throw new Exception("检查出坐标系是空");
        }



    }
    /// <summary>
    /// Single-record form of the list overload. It returns the first MCS of opers and follows the
    /// same offset prompt and mismatch rules.
    /// </summary>
    public bool Getmcs(CAMObject[] opers, out OrientGeometry mcs)
    {
        bool passsuccess = true;
        string mcsprefixnumber;


        GetSetValue(ConfigKey, "原点编号", out var ismcs, out mcsprefixnumber);
        int fixturenumber = 1;
        if (ismcs)
        {
            fixturenumber = int.Parse(mcsprefixnumber);
        }

        List<OrientGeometry> mcsList = new List<OrientGeometry>();
        CAMObject[] oper;
        oper = opers;
        for (int i = 0; i < oper.Length; i++)
        {
            CAMObject camObject = oper[i];
            CycMcs(camObject, out var operMcs);
            mcsList.AddRange(operMcs);
        }

        // Throws ArgumentOutOfRangeException when no MCS was found, including when opers is empty.
        mcs = mcsList[0];
        NCGroupCollection ncgroupcollection;
        ncgroupcollection = CamSetup.CAMGroupCollection;
        foreach (var item in mcsList)
        {
            MillOrientGeomBuilder mcsMillOrientGeomBuilder;
            mcsMillOrientGeomBuilder = ncgroupcollection.CreateMillOrientGeomBuilder(item);
            int doorno1 = mcsMillOrientGeomBuilder.FixtureOffsetBuilder.Value;

            if (doorno1 != fixturenumber)
            {
                var dialogresult = UserInterface.NXMessageBox.Show("设置偏置编号原点", NXOpen.NXMessageBox.DialogType.Question, @"当前偏置编号:" + doorno1.ToString() + @"统一设定偏置编号为：" + fixturenumber.ToString());
                if (dialogresult == 1)
                {
                    mcsMillOrientGeomBuilder.FixtureOffsetBuilder.Value = fixturenumber;
                }

            }
            mcsMillOrientGeomBuilder.Commit();
            mcsMillOrientGeomBuilder.Destroy();
            if (!item.Equals(mcsList[0]))
            {
                throw new Exception("坐标原点不一致");
            }

        }

        // Always returns true. A disagreement between MCSs is reported by the exception above, not
        // by this value.
        return passsuccess;
    }
}
