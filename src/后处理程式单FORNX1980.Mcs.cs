/*
 * Returns the orient geometry (MCS) shared by the given CAM operations, checking each one's
 * fixture offset against a configured number that defaults to 1. Each geometry is opened in a
 * builder, corrected after a user prompt if needed, then committed and destroyed. Any geometry
 * that differs from the first raises an exception.
 */
using NXOpen;
using CAM = NXOpen.CAM;
using System;
using System.Collections.Generic;

public partial class 后处理程式单FORNX1980
{
	public bool Getmcs(CAM.CAMObject[] opers, out CAM.OrientGeometry mcs)
	{
		bool flag = true;
		bool flag2;
		string text;
		GetSetValue(ConfigKey, (string)DecodeString(8148), out flag2, out text);
		int num = 1;
		if (flag2)
		{
			num = ParseInt(text);
		}
		List<CAM.OrientGeometry> list = new List<CAM.OrientGeometry>();
		foreach (CAM.CAMObject oper in opers)
		{
			CAM.OrientGeometry[] array;
			CollectOrientGeometries(oper, out array);
			list.AddRange(array);
		}
		// At least one geometry must be collected, or indexing throws before any builder is
		// created.
		mcs = list[0];
		CAM.NCGroupCollection nCGroupCollection = (CAM.NCGroupCollection)GetCamGroupCollection(CamSetup);
		foreach (CAM.OrientGeometry orientGeometry2 in list)
		{
			CAM.MillOrientGeomBuilder millOrientGeomBuilder = (CAM.MillOrientGeomBuilder)CreateOrientGeomBuilderFromGroup(nCGroupCollection, orientGeometry2);
			int num3 = ((CAM.InheritableIntBuilder)GetFixtureOffsetBuilder(millOrientGeomBuilder)).Value;
			if (num3 != num)
			{
				int num11 = ((NXMessageBox)GetNxMessageBox(userInterface)).Show(Resources2.StringTable.GetString(8094), NXMessageBox.DialogType.Question, (string)ConcatFourStrings(DecodeString(8160), num3.ToString(), DecodeString(8174), num.ToString()));
				// The offset is overwritten only when Show returns 1; otherwise the mismatch is
				// left as is.
				if (num11 == 1)
				{
					SetInheritableIntValue(GetFixtureOffsetBuilder(millOrientGeomBuilder), num);
				}
			}
			CommitBuilder(millOrientGeomBuilder);
			DestroyBuilder(millOrientGeomBuilder);
			// This check runs after the commit, so any offset change on a differing geometry is
			// already applied when the exception is thrown.
			if (!((object)orientGeometry2).Equals((object)list[0]))
			{
				throw new Exception((string)DecodeString(8136));
			}
		}
		return flag;
	}
}
