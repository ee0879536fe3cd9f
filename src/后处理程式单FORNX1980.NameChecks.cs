/*
 * Collects the tool and coordinate system (MCS) for CAM operations and checks operation names and
 * MCS consistency. CycMcs climbs the parent chain until it reaches an orientation geometry.
 * CheckNcOpermcs and Getmcs call CycMcs for every operation, then open a builder on each MCS to
 * check or set its fixture offset. CheckNcName looks only at names and requires the sequence digit
 * to rise by one from each operation to the next.
 */
using System;
using System.Text;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;

#pragma warning disable

public partial class 后处理程式单FORNX1980
{

	// 获取工序的刀具
	public void CycToolsOper(CAMObject group, out List<ToolOper> tools)
	{
		// CycNcOpers fills opers from the group, and any entry that is not an Operation is skipped
		// below.
		CAMObject[] opers;
		CycNcOpers(group, out opers);

		tools = new List<ToolOper>();
		for (int i = 0; i < opers.Length; i++)
		{
			CAMObject obj = opers[i];
			Operation oper = obj as Operation;
			if (oper == null) continue;
			// The parent in the machine-tool view is the tool, and operations without one are left
			// out.
			NCGroup tool = oper.GetParent(CAMSetup.View.MachineTool);

			if (tool != null)
			{
				ToolOper toolOper = new ToolOper();
				toolOper.TOOL = tool;
				toolOper.Oper = oper;

				tools.Add(toolOper);
			}
		}
	}

	// 获取父工序的MCS
	public void CycMcs(CAMObject camobj, out OrientGeometry[] mcss)
	{
		int type;
		int subtupe;
		CAMObject parImpl;

		List<OrientGeometry> data = new List<OrientGeometry>();


		// Each branch either adds the object itself or recurses to one parent, so the result holds
		// at most one MCS. An object matching no branch yields an empty array.
		ufSession.Obj.AskTypeAndSubtype(camobj.Tag, out type, out subtupe);

		// 坐标系
		if (subtupe == 30)
		{
			data.Add((OrientGeometry)camobj);
		}
		else if (subtupe == 10)
		{
			parImpl = ((NCGroup)camobj).GetParent();
			if (parImpl != null)
			{
				CycMcs(parImpl, out mcss);
				data.AddRange(mcss);
			}
		}
		// 工序
		else if (type == 100)
		{
			parImpl = ((Operation)camobj).GetParent(CAMSetup.View.Geometry);
			if (parImpl != null)
			{
				CycMcs(parImpl, out mcss);
				data.AddRange(mcss);
			}
		}
		// 组
		else if (type == 105)
		{
			NCGroup par2;
			par2 = (NCGroup)camobj;
			parImpl = (NCGroup)GetNcGroupParent(par2);
			if (parImpl != null)
			{
				CycMcs(parImpl, out mcss);
				data.AddRange(mcss);
			}
		}

		mcss = data.ToArray();
		return;
	}


	// 检查工序
	public bool CheckNcName(CAMObject[] groups)
	{
		Boolean bl = true;
		Int32? strNo = null;

		// Takes the digit after the first letter, e.g. A1B01 then A2C05 passes, while A1B01 then
		// A3C05 sets the result false.
		Regex sgNo = new Regex(@"^[A-Z](\d{1})([A-Z])(\d{2})(.*)$");

		// Fallback for names starting with a digit, e.g. 3ABC gives 3. Names matching neither
		// pattern leave strNo unchanged.
		Regex strT = new Regex(@"^(\d{1})(.*)$");

		CAMObject[] opers = groups;

		for (int i = 0; i < opers.Length; i++)
		{
			CAMObject oper = opers[i];

			Match _strName = sgNo.Match(oper.Name);

			if (_strName.Success)
			{
				Int32 _strT = Convert.ToInt32(_strName.Groups[1].Value);

				// The first matched name only seeds strNo. A mismatch does not stop the scan, and
				// strNo still moves to the current number.
				if (strNo != null && _strT != strNo + 1)
				{
					bl = false;
				}
				strNo = _strT;
				continue;
			}

			Match gd = strT.Match(oper.Name);

			if (!gd.Success) { continue; }

			Encoding _ptnum = Encoding.ASCII;
			byte[] _ptnum2 = _ptnum.GetBytes(gd.Groups[1].Value);

			// This holds the numeric value of the leading digit character, so it compares against
			// strNo on the same scale as the match above.
			Int32 _ptnum3 = _ptnum2[0] - '0';

			if (strNo != null && _ptnum3 != strNo + 1)
			{
				bl = false;
			}
			strNo = _ptnum3;
		}

		return bl;
	}

	// 检查工序
	public bool CheckNcOpermcs(CAMObject[] opers, Int32 mode)
	{
		Boolean result = true;
		List<OrientGeometry> mcss = new List<OrientGeometry>();
		OrientGeometry[] _mcss;

		for (int i = 0; i < opers.Length; i++)
		{
			CAMObject oper = opers[i];
			CycMcs(oper, out _mcss);
			mcss.AddRange(_mcss);
		}

		MillOrientGeomBuilder mgb;
		NCGroupCollection ncs = CamSetup.CAMGroupCollection;
		foreach (OrientGeometry mcs in mcss)
		{
			mgb = ncs.CreateMillOrientGeomBuilder(mcs);

			// Answer 1 sets a zero offset to 1.
			if (mgb.FixtureOffsetBuilder.Value == 0)
			{
				Int32 _result = userInterface.NXMessageBox.Show("验证结果", NXMessageBox.DialogType.Question, "工序参数中长度以刀次为单位");

				if (_result == 1)
				{
					mgb.FixtureOffsetBuilder.Value = 1;
				}
			}

			mgb.Commit();
			mgb.Destroy();

			// The check comes after Commit, so a differing MCS is already committed when false is
			// returned.
			if (!mcs.Equals(mcss[0]))
			{
				userInterface.NXMessageBox.Show("验证结果", NXMessageBox.DialogType.Error, "请选择同一个MCS的工序");
				result = false;
				return result;
			}
		}

		return result;
	}

	// 获取坐标系并检查
	public Boolean Getmcs(List<CAMObject[]> operlist, out OrientGeometry[] mcslist)
	{
		Boolean bl = true;

		mcslist = new OrientGeometry[operlist.Count];
		Boolean _x;
		String _y;

		// A present config value must parse as an integer or int.Parse throws. Otherwise the
		// target offset stays 1.
		GetSetValue(this.ConfigKey, "_1980nx_checkmcs", out _x, out _y);

		Int32 fonum = 1;
		if (_x) { 
			fonum = int.Parse(_y);
		}

		Int32 cyc = 0;
		
		foreach(CAMObject[] operList in operlist)
		{
			List<OrientGeometry> mcss = new List<OrientGeometry>();
			foreach(CAMObject oper in operList)
			{
				OrientGeometry[] _mcss;
				CycMcs(oper, out _mcss);
				mcss.AddRange(_mcss);
			}

			// The first MCS becomes this list's entry in mcslist, and every other MCS must equal
			// it.
			OrientGeometry mcs = mcss[0];

			NCGroupCollection ncs = CamSetup.CAMGroupCollection;

			foreach(OrientGeometry mc in mcss)
			{
				MillOrientGeomBuilder mgb = ncs.CreateMillOrientGeomBuilder(mc);

				Int32 foset = (mgb.FixtureOffsetBuilder).Value;

				if (foset != fonum)
				{
					Int32 _result = userInterface.NXMessageBox.Show("验证结果", NXMessageBox.DialogType.Question, "当前坐标"+ foset + "与目标坐标"+ fonum);

					if(_result == 1){
						(mgb.FixtureOffsetBuilder).Value = fonum;
					}
				}

				mgb.Commit();
				mgb.Destroy();

				if (!mc.Equals(mcss[0]))
				{
					// This throws rather than returning false, so bl is only ever returned true.
					throw new Exception("请选择同一个MCS的工序");
				}
			}

			mcslist[cyc] = mcs;

			cyc++;
		}

		// An empty operlist leaves cyc at 0.
		if (cyc <= 0) throw new Exception("工序数为0");

		return bl;
	}

}
