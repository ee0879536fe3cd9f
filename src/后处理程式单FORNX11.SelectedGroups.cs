/*
 * Checks the NX CAM program group picked in objectSelector and stores it in seeldic as a list of
 * OperationGroup entries keyed by the orientation geometry returned by Getmcs. getsels splits each
 * group with CycNcMembers, checks names, operations and tools, and builds one entry per child
 * group or a single entry for the group itself. seeldic is cleared at the start and written only
 * once, at the end, so any failed check leaves it empty. The file also has helpers that test
 * whether a path's drive is removable or USB-attached, and that read a setting through
 * GetSetValue.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Schema;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Utilities;
using NXOpenUI;
using NXOpen.BlockStyler;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// 检查选中的程序组并填充seeldic
    /// </summary>
    public int getsels()
    {
        // result stays 0 on success and when nothing is selected. Failed checks return 1 directly;
        // only the catch sets result to 1.
        int result = 0;
        try
        {
            NXOpen.TaggedObject[] seesels = objectSelector.GetSelectedObjects();
            // Clearing here, with the only Add at the end, means an early return leaves seeldic
            // empty rather than holding stale data.
            seeldic.Clear();
            List<OperationGroup> seegld = new List<OperationGroup>();
            if (seesels.Length != 0)
            {
                // Only the first selected object is used. A non-CAMObject selection makes the cast
                // throw, which the catch reports and turns into 1.
                CAMObject mcsobjgroup = (CAMObject)seesels[0];
                CAMObject[] optnoper;
                CAMObject[] mcsmems;
                // Judging by how they are used below, the first array holds the group's operations
                // and the second holds its child groups.
                CycNcMembers(mcsobjgroup, out optnoper, out mcsmems);
                bool flag = true;
                OrientGeometry mcs;
                //检查程序组为机床坐标
                flag = Getmcs(optnoper, out mcs);
                if (flag)
                {
                    //检查加工名称
                    if (!CheckNcName(mcsmems))
                    {
                        int answer = nxUi.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Question, "NC加工名称不匹配,是否继续?");
                        // Only answer 2 stops the run. Any other answer accepts the name mismatch
                        // and continues.
                        if (answer == 2)
                        {
                            flag = false;
                        }
                    }
                }
                if (flag)
                {
                    // There are two layouts. A top group with child groups gives one entry per
                    // child. A top group without child groups gives one entry for itself.
                    if (mcsmems.Length != 0)
                    {
                        // The parent goes in first with only group set, so consumers see it ahead
                        // of its children.
                        OperationGroup sugld = new OperationGroup();
                        sugld.group = mcsobjgroup;
                        seegld.Add(sugld);

                        foreach (CAMObject mcsmem in mcsmems)
                        {
                            CAMObject[] mcsuppermems;
                            CAMObject[] mcsmems1;
                            CycNcMembers(mcsmem, out mcsuppermems, out mcsmems1);
                            //检查Ndc加工工步
                            double speed;
                            double feed;
                            double? minz;
                            double? ps;
                            double? fs;
                            double time;
                            string methodname;
                            bool cutcom;
                            string opernote;
                            int feanum;
                            string cujin;
                            int toolnumber;
                            int cutcomnum;
                            bool flagoper;
                            // CheckToggle selects CheckNcOper or CycNcOper. Both fill the same
                            // per-group values, and a false result exits with 1 without a message
                            // here.
                            if (CheckToggle.Value)
                            {
                                flagoper = CheckNcOper(mcsuppermems, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                            }
                            else
                            {
                                flagoper = CycNcOper(mcsuppermems, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                            }
                            if (!flagoper)
                            {
                                return 1;
                            }
                            // A child that holds both operations and its own child groups is
                            // rejected. A child holding only child groups passes this test but is
                            // dropped at the opers check below.
                            if (mcsuppermems.Length != 0 && mcsmems1.Length != 0)
                            {
                                nxUi.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Error, "程序组内存在子程序组:" + mcsmem.Name);
                                return 1;
                            }
                            OperationGroup ncgroup = new OperationGroup();
                            ncgroup.group = mcsmem;
                            ncgroup.opers = mcsuppermems;
                            ncgroup.speed = speed;
                            ncgroup.feed = feed;
                            ncgroup.minz = minz;
                            ncgroup.PlungeSpeed = ps;
                            ncgroup.FeedSpeed = fs;
                            ncgroup.time = time;
                            ncgroup.methodname = methodname;
                            ncgroup.cutcom = cutcom;
                            ncgroup.opernote = opernote;
                            ncgroup.feanum = feanum;
                            ncgroup.cujin = cujin;

                            //检查刀具
                            Tool[] tools;
                            CycTools(mcsmem, out tools);
                            bool flagopertool = CheckNcOpertools(mcsuppermems);
                            if (!flagopertool)
                            {
                                return 1;
                            }
                            // The tool, tool number and cutter-compensation number are set only
                            // when the child has a tool. Otherwise they keep their defaults.
                            if (tools.Length != 0)
                            {
                                ncgroup.tool = tools[0];
                                ncgroup.cutcomnum = cutcomnum;
                                ncgroup.toolnumber = toolnumber;
                            }
                            // Every tool must equal the first. For example, tools [T1, T1, T2]
                            // fails when it reaches T2.
                            foreach (Tool tool in tools)
                            {
                                if (!tool.Equals(tools[0]))
                                {
                                    nxUi.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Error, "程序组内刀具不一致:" + mcsmem.Name);
                                    return 1;
                                }
                            }
                            // Children without operations are not added. The list therefore holds
                            // the parent plus one entry per child that has operations.
                            if (ncgroup.opers.Length != 0)
                            {
                                seegld.Add(ncgroup);
                            }
                        }
                    }
                    else
                    {
                        CAMObject[] groupopers;
                        CAMObject[] groupmems;
                        // This re-reads the same top group. groupopers drives the value check,
                        // while optnoper from the first split is what gets stored.
                        CycNcMembers(mcsobjgroup, out groupopers, out groupmems);
                        double speed;
                        double feed;
                        double? minz;
                        double? ps;
                        double? fs;
                        double time;
                        string methodname;
                        bool cutcom;
                        string opernote;
                        int feanum;
                        string cujin;
                        int toolnumber;
                        int cutcomnum;
                        bool flagoper;
                        if (CheckToggle.Value)
                        {
                            flagoper = CheckNcOper(groupopers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                        }
                        else
                        {
                            flagoper = CycNcOper(groupopers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                        }
                        if (!flagoper)
                        {
                            return 1;
                        }
                        OperationGroup ncgroup = new OperationGroup();
                        ncgroup.group = mcsobjgroup;
                        // With no direct operations the entry is still added, holding only the
                        // group.
                        if (optnoper.Length != 0)
                        {
                            ncgroup.opers = optnoper;
                            Tool[] tools;
                            CycTools(mcsobjgroup, out tools);
                            bool flagopertool = CheckNcOpertools(optnoper);
                            if (!flagopertool)
                            {
                                return 1;
                            }
                            // The values are copied inside the tool loop, so they reach ncgroup
                            // only when at least one tool exists. Each pass also compares its tool
                            // with the first one.
                            foreach (Tool tool in tools)
                            {
                                ncgroup.tool = tools[0];
                                ncgroup.toolnumber = toolnumber;
                                ncgroup.cutcomnum = cutcomnum;
                                ncgroup.speed = speed;
                                ncgroup.feed = feed;
                                ncgroup.minz = minz;
                                ncgroup.PlungeSpeed = ps;
                                ncgroup.FeedSpeed = fs;
                                ncgroup.time = time;
                                ncgroup.methodname = methodname;
                                ncgroup.cutcom = cutcom;
                                ncgroup.opernote = opernote;
                                ncgroup.feanum = feanum;
                                ncgroup.cujin = cujin;
                                if (!tool.Equals(tools[0]))
                                {
                                    nxUi.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Error, "程序组内刀具不一致:" + mcsobjgroup.Name);
                                    return 1;
                                }
                            }
                        }
                        seegld.Add(ncgroup);
                    }
                }
                else
                {
                    // Reached when Getmcs fails or the user answers 2 to the name-mismatch
                    // question.
                    nxUi.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Error, "程序检查未通过");
                    return 1;
                }
                // Because seeldic was cleared at the start, this call leaves exactly one key in
                // it.
                seeldic.Add(mcs, seegld);
            }
        }
        catch (Exception ex)
        {
            result = 1;
            // ex.ToString includes the stack trace, so the dialog shows where the failure
            // happened.
            nxUi.NXMessageBox.Show("检查出错", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return result;
    }

    /// <summary>
    /// Returns true when the path starts with a drive letter that is either a removable drive or a
    /// logical disk on a USB-attached disk.
    /// </summary>
    public bool IsUdrive(string name)
    {
        bool result = false;
        // For example, "E:\NC\a.nc" gives "E:". A path with no letter-colon prefix, such as a UNC
        // or relative path, returns false.
        Match match = Regex.Match(name, @"^[a-zA-Z]:");
        if (match.Success)
        {
            string drivename = match.Value;
            System.IO.DriveInfo[] drivers = System.IO.DriveInfo.GetDrives();
            foreach (System.IO.DriveInfo driver in drivers)
            {
                if (driver.DriveType == System.IO.DriveType.Removable)
                {
                    // DriveInfo names carry a trailing separator, such as "E:\", so Contains is
                    // used instead of equality.
                    if (driver.Name.Contains(drivename))
                    {
                        result = true;
                        break;
                    }
                }
                else
                {
                    // A drive not reported as removable may still sit on a USB disk, so WMI is
                    // consulted. The list is rebuilt for every non-removable drive seen.
                    List<string> disks = GetListDisk();
                    foreach (string disk in disks)
                    {
                        if (disk == drivename)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Walks WMI from physical disks through their partitions to logical disks and collects the
    /// drive names of USB-attached disks only.
    /// </summary>
    public static List<string> GetListDisk()
    {
        //磁盘List
        List<string> diskList = new List<string>();

        ManagementClass diskClass = new ManagementClass("Win32_DiskDrive");
        ManagementObjectCollection diskCollection = diskClass.GetInstances();

        foreach (ManagementObject diskObject in diskCollection)
        {
            // A disk whose InterfaceType is missing or not "USB" contributes nothing.
            if (diskObject.Properties["InterfaceType"].Value == null || diskObject.Properties["InterfaceType"].Value.ToString() != "USB")
                continue;
            foreach (ManagementObject partition in diskObject.GetRelated("Win32_DiskPartition"))
            {
                foreach (ManagementBaseObject disk in partition.GetRelated("Win32_LogicalDisk"))
                {
                    // Win32_LogicalDisk names have the "E:" form, which IsUdrive compares exactly
                    // against the regex match.
                    diskList.Add(disk.Properties["Name"].Value.ToString());
                }
            }
        }

        return diskList;
    }

    /// <summary>
    /// value is null unless GetSetValue reports success through flagsp, in which case it carries
    /// the value read for filename and toolname.
    /// </summary>
    public void Get_set(string filename, string toolname, out string value)
    {
        value = null;
        bool flagsp;
        string valuep;
        GetSetValue(filename, toolname, out flagsp, out valuep);
        if (flagsp)
        {
            value = valuep;
            return;
        }
    }
}
