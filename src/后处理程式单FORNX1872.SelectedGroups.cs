/*
 * Collects the CAM program groups picked in the dialog's object selector and turns each one into a
 * GroupInfo record in ghseelgroups. Group names, operation parameters and tools are checked along
 * the way, and message boxes report any failure. It shares the dialog state objectSelector,
 * includeToggle, nxUi and ghseelgroups with the rest of the class. It also has helpers that test
 * whether a path's drive root is a removable or WMI-listed optical drive, and that read a tool's
 * value from a settings file, giving null when it is absent.
 */
using NXOpen;
using NXOpen.Utilities;
using NXOpen.BlockStyler;
using System;
using NXOpen.CAM;
using System.Text.RegularExpressions;
using System.IO;
using System.Management;
using System.Collections.Generic;
using NXOpen.UF;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// 从选择的程序组中获取参数，并存入工序组列表中
    /// </summary>
    public int getsels()
    {
        // Result code: 0 when the run finishes, nothing is selected, or the user cancels; 1 when
        // any check fails or an exception is caught.
        int returnValue = 0;
        try
        {
            //首先获取选择的组件
            TaggedObject[] selected = (TaggedObject[])objectSelector.GetSelectedObjects();
            //如果为空的话，返回0
            if (selected.Length != 0)
            {
                // Only the first selected object is used, and the cast to CAMObject can throw,
                // which the catch below turns into 1.
                CAMObject maingroup = (CAMObject)selected[0];
                CAMObject[] opers;
                CAMObject[] chidlgroups;
                // Splits the group's members into operations and child groups; opers from this
                // call is reused by the else branch further down.
                CycNcMembers(maingroup, out opers, out chidlgroups);
                bool proceed = true;
                // A failed name check on the child groups only warns, and the user may choose to
                // continue.
                if (!CheckNcName(chidlgroups))
                {
                    int answer = nxUi.NXMessageBox.Show("CAM信息栏 后处理程式单【FORNX1872】", NXMessageBox.DialogType.Question,
                    "程序组名称检查未通过，是否继续？");
                    // An answer code of 2 cancels the run; any other answer goes on.
                    if (answer == 2)
                        proceed = false;
                }
                if (!proceed)
                {
                    nxUi.NXMessageBox.Show("CAM信息栏 后处理程式单【FORNX1872】", NXMessageBox.DialogType.Error,
                    "已取消");
                    return returnValue;
                }
                // There are two layouts. A selected group with child groups gives one record per
                // child. A selected group that holds operations directly gives a single record.
                if (chidlgroups.Length != 0)
                {
                    // The parent record goes in first with only its group set, so ghseelgroups
                    // starts with an entry that has no operations or parameters.
                    GroupInfo maininfo = new GroupInfo();
                    maininfo.group = maingroup;
                    ghseelgroups.Add(maininfo);
                    //然后是进入子群组
                    for (int i = 0; i < chidlgroups.Length; i++)
                    {
                        CAMObject group = chidlgroups[i];
                        CAMObject[] Opers;
                        CAMObject[] grroup1;
                        CycNcMembers(group, out Opers, out grroup1);

                        //获取组参数
                        double speed, feed, time;
                        double? minz, ps, fs;
                        string methodname, opernote, cujin;
                        bool cutcom;
                        int feanum;
                        bool ok1;
                        // includeToggle chooses between CheckNcOper and CycNcOper. Both fill the
                        // same out values from the operation list starting at index 0.
                        if (includeToggle.Value)
                            ok1 = CheckNcOper(Opers, 0,
                            out speed, out feed, out minz,
                            out ps, out fs, out time,
                            out methodname, out cutcom, out opernote,
                            out feanum, out cujin);
                        else
                            ok1 = CycNcOper(Opers, 0,
                            out speed, out feed, out minz,
                            out ps, out fs, out time,
                            out methodname, out cutcom, out opernote,
                            out feanum, out cujin);
                        // Returns at once; records already added for earlier children stay in
                        // ghseelgroups.
                        if (!ok1)
                            return 1;

                        // A child that holds both operations and subgroups is rejected, so only
                        // one level of nesting is accepted.
                        if (Opers.Length != 0 && grroup1.Length != 0)
                        {
                            nxUi.NXMessageBox.Show("CAM信息栏 后处理程式单【FORNX1872】", NXMessageBox.DialogType.Error,
                            "程序组中同时包含工序和子组：" + group.Name);
                            return 1;
                        }

                        GroupInfo groupInfo = new GroupInfo();
                        //将组数据存储到数据块中
                        groupInfo.group = group;
                        groupInfo.opers = Opers;
                        groupInfo.speed = speed; groupInfo.feed = feed; groupInfo.MinZ = minz;
                        groupInfo.PlungeSpeed = ps; groupInfo.FinishSpeed = fs; groupInfo.time = time;
                        groupInfo.methodname = methodname; groupInfo.cutcom = cutcom; groupInfo.opernote = opernote;
                        groupInfo.feanum = feanum; groupInfo.cujin = cujin;

                        //然后获取所有刀具
                        Tool[] tools1;
                        CycTools(group, out tools1);
                        int toolnumber;
                        // toolnumber comes from the operations, while the Tool objects come from
                        // CycTools on the group.
                        bool tools = CheckNcOpertools(Opers, out toolnumber);
                        if (!tools)
                            return 1;
                        // With no tools found, tool and toolnumber keep their default values.
                        if (tools1.Length != 0)
                        {
                            groupInfo.tool = tools1[0];
                            groupInfo.toolnumber = toolnumber;
                        }
                        // Every tool is compared with the first one. For example, tools A, A, B
                        // fails at j = 2 and reports the group name.
                        for (int j = 0; j < tools1.Length; j++)
                        {
                            Tool tl = tools1[j];
                            if (!tl.Equals(tools1[0]))
                            {
                                nxUi.NXMessageBox.Show("CAM信息栏 后处理程式单【FORNX1872】", NXMessageBox.DialogType.Error,
                                "程序组中存在不同的刀具：" + group.Name);
                                return 1;
                            }
                        }
                        // A child with no operations still passes through every check but is not
                        // stored.
                        if (groupInfo.opers.Length != 0)
                            ghseelgroups.Add(groupInfo);
                    }
                }
                else
                {
                    CAMObject[] mainopers;
                    CAMObject[] subgroups;
                    // Members of the selected group are queried again, and these operations feed
                    // the parameter lookup.
                    CycNcMembers(maingroup, out mainopers, out subgroups);

                    //获取组参数
                    double speed, feed, time;
                    double? minz, ps, fs;
                    string methodname, opernote, cujin;
                    bool cutcom;
                    int feanum;
                    bool ok1;
                    if (includeToggle.Value)
                        ok1 = CheckNcOper(mainopers, 0,
                        out speed, out feed, out minz,
                        out ps, out fs, out time,
                        out methodname, out cutcom, out opernote,
                        out feanum, out cujin);
                    else
                        ok1 = CycNcOper(mainopers, 0,
                        out speed, out feed, out minz,
                        out ps, out fs, out time,
                        out methodname, out cutcom, out opernote,
                        out feanum, out cujin);
                    if (!ok1)
                        return 1;

                    GroupInfo groupInfo = new GroupInfo();
                    groupInfo.group = maingroup;
                    // Uses opers from the first member query, not mainopers.
                    if (opers.Length != 0)
                    {
                        groupInfo.opers = opers;
                        //然后获取所有刀具
                        Tool[] tools0;
                        CycTools(maingroup, out tools0);
                        int toolnumber;
                        bool tools = CheckNcOpertools(opers, out toolnumber);
                        if (!tools)
                            return 1;
                        for (int j = 0; j < tools0.Length; j++)
                        {
                            Tool tl = tools0[j];
                            // Parameters are copied only at j = 0. If the group yields no tools,
                            // the record keeps only group and opers, with all other fields at
                            // their defaults.
                            if (j == 0)
                            {
                                groupInfo.tool = tools0[0];
                                groupInfo.toolnumber = toolnumber;
                                groupInfo.speed = speed; groupInfo.feed = feed; groupInfo.MinZ = minz;
                                groupInfo.PlungeSpeed = ps; groupInfo.FinishSpeed = fs; groupInfo.time = time;
                                groupInfo.methodname = methodname; groupInfo.cutcom = cutcom; groupInfo.opernote = opernote;
                                groupInfo.feanum = feanum; groupInfo.cujin = cujin;
                            }
                            if (!tl.Equals(tools0[0]))
                            {
                                nxUi.NXMessageBox.Show("CAM信息栏 后处理程式单【FORNX1872】", NXMessageBox.DialogType.Error,
                                "程序组中存在不同的刀具：" + maingroup.Name);
                                return 1;
                            }
                        }
                    }
                    // Added even when the group holds no operations.
                    ghseelgroups.Add(groupInfo);
                }
            }
        }
        catch (System.Exception e)
			{
				// Any exception shows its full text and makes the result 1.
				nxUi.NXMessageBox.Show("Block Styler", NXMessageBox.DialogType.Error, e.ToString());
				returnValue = 1;
			}
        
        return returnValue;

    }

    //------------------------------------------------------------------------------
    //判断硬盘是不是U盘文件
    //输入字符，如果是U盘则返回TURE
    //------------------------------------------------------------------------------
    public bool IsUdrive(string name)
    {
        bool returnValue = false;


        // The name must start with a drive root such as "D:\"; otherwise the method returns false
        // without enumerating drives.
        Match m = Regex.Match(name, @"^[A-Za-z]\:\\");
        if (m.Success)
        {
            string str = m.Value;

            // A removable drive whose Name contains the root sets the result to true. No branch
            // resets returnValue, so once true it stays true.
            DriveInfo[] dris = DriveInfo.GetDrives();
            for (int i = 0; i < dris.Length; i++)
            {
                bool isUDisk = dris[i].DriveType == DriveType.Removable;

                if (isUDisk)
                {
                    bool isCurDirveisUDisk = dris[i].Name.Contains(str);

                    if (isCurDirveisUDisk)
                    {
                        returnValue = true;
                        break;
                    }
                }
                else
                {
                    // For each non-removable drive, the WMI lookup runs again and each returned
                    // name is compared with the root string exactly; break leaves only this inner
                    // loop.
                    List<string> list = GetListDisk();
                    foreach (string c in list)
                    {
                        if (c.Equals(str))
                        {
                            returnValue = true;
                            break;
                        }
                    }
                }

            }



        }

        return returnValue;
    }
	//------------------------------------------------------------------------------
	///  <summary>
	///  返回光驱所关联的逻辑磁盘盘符
	///  </summary>
	//------------------------------------------------------------------------------
	public static List<string> GetListDisk() // 获取USB盘符
	{
		List<string> values = new List<string>();
		// Enumerates every logical disk through WMI.
		ManagementClass mc = new ManagementClass("Win32_LogicalDisk");// 获取逻辑盘信息
		ManagementObjectCollection moc = mc.GetInstances();
		foreach (ManagementObject mo in moc)
		{
			if (mo.Properties["DriveType"].Value == null)
			{
				continue;
			}
			// DriveType is compared as text with "5"; disks whose DriveType is null are skipped.
			if (mo.Properties["DriveType"].Value.ToString() != "5")// DriveType = 5 是光驱
			{
				continue;
			}
			// 找到光驱设备，连接到光驱查找逻辑磁盘
			foreach (ManagementObject searchedMO in mo.GetRelated("Win32_CDROMDrive"))
			{
				// 连接到逻辑磁盘查找对其联系USB设备
				foreach (ManagementBaseObject baseObject3 in searchedMO.GetRelated("Win32_LogicalDisk"))
				{
					// ToString is called on Name with no null check.
					values.Add(baseObject3.Properties["Name"].Value.ToString());// 获得USB盘符
				}
			}
		}
		return values;
	}
	//------------------------------------------------------------------------------
	///  <summary>
	///  读取设置中刀具对应的值，不存在时返回null
	///  </summary>
	//------------------------------------------------------------------------------
	public void Get_set(string filename, string toolname, out string value)
	{
        // Cleared first so the out value is set on every path, including when the entry does not
        // exist.
        value=null;
        // The exist flag from GetSetValue decides whether value1 is passed on.
        GetSetValue(filename, toolname, out bool exist, out string value1);
		if (exist)
		{
			value = value1;
			return;
		}
	}

}
