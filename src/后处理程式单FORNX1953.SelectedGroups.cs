/*
 * Turns the CAM node selected in the navigator into a list of OperationGroup records, validates
 * it, and stores it in seeldic under the work coordinate set that Getmcs returns. getsels checks
 * the coordinate set, group names, machining parameters and tools, and stops at the first failure.
 * IsUdrive tests a name against a pattern, then against removable drives and the disk list from
 * GetListDisk. Get_set wraps GetSetValue so that a failed read gives null.
 */
using System;
using System.Collections.Generic;
using System.IO;//File类所在命名空间
using System.Management;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;

public partial class 后处理程式单FORNX1953
{
	/// <summary>
	/// Returns 0 on success or when nothing is selected, and 1 after any failed check or exception.
	/// Only the first selected object is used, and it is cast to CAMObject.
	/// </summary>
	public int getsels()
    {
        try
        {
            //----获取选中的对象
            NXOpen.TaggedObject[] selectedobjs = NodeSelector.GetSelectedObjects();
            // seeldic is cleared first, so an empty selection returns 0 and leaves it empty.
            seeldic.Clear();
            List<OperationGroup> confitems = new List<OperationGroup>();
            if (selectedobjs.Length == 0)
                return 0;
			NXOpen.CAM.CAMObject ncgroup = (NXOpen.CAM.CAMObject)selectedobjs[0];
			NXOpen.CAM.CAMObject[] opers;
			NXOpen.CAM.CAMObject[] subgroups;
			CycNcMembers(ncgroup, out opers, out subgroups);
			// Getmcs hands back workset even when the check fails, so the failure branch below can
			// still use it as a key.
			bool checksPassed = Getmcs(opers, out NXOpen.CAM.OrientGeometry workset);
			if (checksPassed && !CheckNcName(subgroups))
			{
				// Failing the name check asks the user. A response of 2 turns the name failure
				// into an overall failure; any other answer lets processing go on.
				int response = nxUi.NXMessageBox.Show((string)GetString(8094), NXOpen.NXMessageBox.DialogType.Question, (string)GetString(7702));
				if (response == 2)
					checksPassed = false;
			}
			if (!checksPassed)
			{
				nxUi.NXMessageBox.Show((string)GetString(7962), NXOpen.NXMessageBox.DialogType.Error, (string)GetString(8006));
				// On failure seeldic still gets the workset key, paired with the still-empty list.
				seeldic.Add(workset, confitems);
				return 1;
			}
			// With subgroups, each subgroup becomes one item after a parent item. Without
			// subgroups, the selected group itself becomes the only item.
			if (subgroups.Length != 0)
			{
				// This parent item holds only the group; its opers and parameters are left unset.
				OperationGroup confitem = new OperationGroup();
				confitem.group = ncgroup;
				confitems.Add(confitem);
				foreach (NXOpen.CAM.CAMObject subgroup in subgroups)
				{
					NXOpen.CAM.CAMObject[] subopers;
					NXOpen.CAM.CAMObject[] subchildren;
					CycNcMembers(subgroup, out subopers, out subchildren);
					double speed, feed, time;
					double? minz, plungeSpeed, finishSpeed;
					string methodname, opernote, cujin;
					bool cutcom;
					int feanum, toolnumber, cutcomnum;
					bool checkedOk;
					// optionToggle picks CheckNcOper or CycNcOper. Both fill the same out values
					// and are started at index 0.
					if (optionToggle.Value)
						checkedOk = CheckNcOper(subopers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
					else
						checkedOk = CycNcOper(subopers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
					if (!checkedOk)
						return 1;
					// A subgroup may hold operations or further groups, but not both.
					if (subopers.Length != 0 && subchildren.Length != 0)
					{
						nxUi.NXMessageBox.Show((string)GetString(5628), NXOpen.NXMessageBox.DialogType.Error, GetString(7742) + subgroup.Name);
						return 1;
					}
					OperationGroup subitem = new OperationGroup();
					subitem.group = subgroup;
					subitem.opers = subopers;
					subitem.speed = speed;
					subitem.feed = feed;
					subitem.minz = minz;
					subitem.PlungeSpeed = plungeSpeed;
					subitem.FinishSpeed = finishSpeed;
					subitem.time = time;
					subitem.methodname = methodname;
					subitem.cutcom = cutcom;
					subitem.opernote = opernote;
					subitem.feanum = feanum;
					subitem.cujin = cujin;
					CycTools(subgroup, out NXOpen.CAM.Tool[] tools);
					if (!CheckNcOpertools(subopers))
						return 1;
					// Tool, tool number and cutter-compensation number are copied only when the
					// subgroup has at least one tool.
					if (tools.Length != 0)
					{
						subitem.tool = tools[0];
						subitem.cutcomnum = cutcomnum;
						subitem.toolnumber = toolnumber;
					}
					//同一组内只允许使用同一把刀具
					foreach (NXOpen.CAM.Tool tool in tools)
					{
						// Every tool is compared with the first. For example, tools [T1, T1, T2]
						// fail at T2 and reject the whole selection.
						if (!tool.Equals(tools[0]))
						{
							nxUi.NXMessageBox.Show((string)GetString(7764), NXOpen.NXMessageBox.DialogType.Error, GetString(7778) + subgroup.Name);
							return 1;
						}
					}
					// Subgroups without operations are dropped here, although they were already
					// checked above.
					if (subitem.opers.Length != 0)
						confitems.Add(subitem);
				}
			}
			else
			{
				NXOpen.CAM.CAMObject[] ownopers;
				NXOpen.CAM.CAMObject[] ownchildren;
				// The parameter check runs on ownopers, but the item stores opers from the first
				// CycNcMembers call on the same group.
				CycNcMembers(ncgroup, out ownopers, out ownchildren);
				double speed, feed, time;
				double? minz, plungeSpeed, finishSpeed;
				string methodname, opernote, cujin;
				bool cutcom;
				int feanum, toolnumber, cutcomnum;
				bool checkedOk;
				if (optionToggle.Value)
					checkedOk = CheckNcOper(ownopers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
				else
					checkedOk = CycNcOper(ownopers, 0, out speed, out feed, out minz, out plungeSpeed, out finishSpeed, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
				if (!checkedOk)
					return 1;
				OperationGroup confitem = new OperationGroup();
				confitem.group = ncgroup;
				// With no operations the item keeps only the group. The parameter fields are
				// filled only when a tool is found.
				if (opers.Length != 0)
				{
					confitem.opers = opers;
					CycTools(ncgroup, out NXOpen.CAM.Tool[] tools);
					if (!CheckNcOpertools(opers))
						return 1;
					if (tools.Length != 0)
					{
						confitem.tool = tools[0];
						confitem.toolnumber = toolnumber;
						confitem.cutcomnum = cutcomnum;
						confitem.speed = speed;
						confitem.feed = feed;
						confitem.minz = minz;
						confitem.PlungeSpeed = plungeSpeed;
						confitem.FinishSpeed = finishSpeed;
						confitem.time = time;
						confitem.methodname = methodname;
						confitem.cutcom = cutcom;
						confitem.opernote = opernote;
						confitem.feanum = feanum;
						confitem.cujin = cujin;
					}
					foreach (NXOpen.CAM.Tool tool in tools)
					{
						if (!tool.Equals(tools[0]))
						{
							nxUi.NXMessageBox.Show((string)GetString(7764), NXOpen.NXMessageBox.DialogType.Error, GetString(7778) + ncgroup.Name);
							return 1;
						}
					}
				}
				// The item is added even when it has no operations.
				confitems.Add(confitem);
			}
			seeldic.Add(workset, confitems);
			return 0;
        }
        catch (System.Exception ex)
		{//日志块-- 错误处理
			// The full exception text, including the stack trace, is shown to the user.
			nxUi.NXMessageBox.Show((string)GetString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
			return 1;
		}
	}

	/// <summary>
	/// Returns true when the pattern from GetString(10240) matches name and the matched text either
	/// occurs in a removable drive's name or exactly equals an entry returned by GetListDisk.
	/// </summary>
	public bool IsUdrive(string name)	{
		var Flag = false;
		var driveMatch = Regex.Match(name, (string)GetString(10240));
		bool FlagA = driveMatch.Success;
	   if (FlagA == false)
		{
			return Flag;
		}
		else
		{
		    // Only the first match of the pattern is used.
		    var diskName = driveMatch.Value;
			DriveInfo[] drives = DriveInfo.GetDrives();
			for (int i = 0; i < drives.Length; i++)
			{
				DriveInfo drive = drives[i];
				if (drive.DriveType == System.IO.DriveType.Removable)
				{
					if (drive.Name.Contains(diskName))
					{
						Flag = true;
						break;
					}
					// Removable drives skip the disk-list lookup; the list is fetched for each
					// non-removable drive.
					continue;
				}
			 // This test uses exact equality, unlike the substring test used for removable drives.
			 List<string> diskList = GetListDisk();
			foreach(string item in diskList)
			{
			    string newitem = item;
				var FlagC = (newitem == diskName);
			  if (FlagC == true)
				  {
			       Flag = true;
			       break;
				  }
			}
			}
			return  Flag;
	    }
	}
	
	/// <summary>
	/// Uses WMI through System.Management. It keeps instances whose chosen property equals a given
	/// value, walks two levels of related objects, and collects one property of each as a string.
	/// All class and property names come from the string table.
	/// </summary>
	public static List<string> GetListDisk()
	{
		// 声明泛型集合(列表文件=硬盘名称)
		List<string> diskList = new List<string>();
		// 1.定义管理对象
		ManagementClass managementClass = new ManagementClass(Resources2.StringTable.cCl7oumwfb(10262));
		// 2.获取对象
		ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
		// 3.循环对象集合，获取所需要的属性，即为枚举
		foreach (ManagementObject managementObject in managementObjectCollection)
		{
			// 4.判断对象类型
			if (managementObject.Properties[Resources2.StringTable.cCl7oumwfb(10296)].Value != null && managementObject.Properties[Resources2.StringTable.cCl7oumwfb(10296)].Value.ToString() == Resources2.StringTable.cCl7oumwfb(10318))
			{
				// 6。循环上下级关系对象集合
				foreach (ManagementObject managementObject1 in managementObject.GetRelated(Resources2.StringTable.cCl7oumwfb(10370)))
				{
					// 7。循环上下级关系对象集合
					foreach (ManagementBaseObject managementBaseObject1 in 
					managementObject1.GetRelated(Resources2.StringTable.cCl7oumwfb(10412)))
					{
						diskList.Add(managementBaseObject1.Properties[Resources2.StringTable.cCl7oumwfb(10450)].Value.ToString());
					}
				}
			}
		}
		return diskList;
	}	
	
	/// <summary>
	/// value gets the string read by GetSetValue only when readOrnot is true; otherwise it is null.
	/// Every path assigns it, as an out parameter requires.
	/// </summary>
	public void Get_set(string filename,string toolname,out string value)
		{		bool readOrnot;
				string valuereturn;
				GetSetValue(filename,toolname,out readOrnot,out valuereturn);
		
			 if(readOrnot==true)
			 value=valuereturn;
			 else
			 {
				value=null;
				return;
			 }
			 return;		
			
		}

	}
