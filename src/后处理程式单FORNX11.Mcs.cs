/*
 * Finds the single machine coordinate system shared by a set of CAM operations and aligns its
 * fixture offset with a stored setting. Getmcs collects the orientation geometries each operation
 * reports through CycMcs and returns the first. For each one it opens a builder, asks the user
 * before overwriting a fixture offset that differs, then commits the builder.
 */
using NXOpen;
using NXOpen.CAM;
using System.Collections.Generic;
using System;

public partial class 后处理程式单FORNX11
{
    public bool Getmcs(NXOpen.CAM.CAMObject[] opers, out NXOpen.CAM.OrientGeometry mcs)
    {
        bool flag = true;
        bool hasOffsetSetting;
        string strValue;
        GetSetValue(bookmarksPath, "ShowMcsWithMatchingOffset", out hasOffsetSetting, out strValue);
        // This default applies when the setting is absent; a present non-numeric value makes
        // Convert.ToInt32 throw.
        int fixtureOffset = 1;
        if (hasOffsetSetting)
        {
            fixtureOffset = Convert.ToInt32(strValue);
        }
        List<OrientGeometry> list = new List<OrientGeometry>();
        for (int i = 0; i < opers.Length; i++)
        {
            NXOpen.CAM.CAMObject camobject = opers[i];
            OrientGeometry[] array;
            this.CycMcs(camobject, out array);
            list.AddRange(array);
        }
        // An empty list, for example from no operations, throws here.
        mcs = list[0];
        NCGroupCollection ncgroupCollection = camSetup.CAMGroupCollection;
        foreach (OrientGeometry orientGeometry in list)
        {
            MillOrientGeomBuilder millOrientGeomBuilder = (MillOrientGeomBuilder)ncgroupCollection.CreateMillOrientGeomBuilder(orientGeometry);
            int groupOffset = millOrientGeomBuilder.FixtureOffsetBuilder.Value;
            if (groupOffset != fixtureOffset)
            {
                int answer = nxUi.NXMessageBox.Show("显示最近刨", NXMessageBox.DialogType.Question, "上一刀偏号=" + groupOffset.ToString() + "当前刀偏号=" + fixtureOffset.ToString());
                if (answer == 1)
                {
                    millOrientGeomBuilder.FixtureOffsetBuilder.Value = fixtureOffset;
                }
            }
            millOrientGeomBuilder.Commit();
            millOrientGeomBuilder.Destroy();
            // This check runs after Commit, so an accepted offset change is already saved when a
            // differing geometry makes this throw.
            if (!((object)orientGeometry).Equals(list[0]))
            {
                throw new Exception(Resources2.StringTable.cCl7oumwfb(8136));
            }
        }
        return flag;
    }
}
