using NXOpen;
using NXOpen.CAM;
using System.Collections.Generic;
using System;

public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// Collects the coordinate systems of every given operation and takes the first as mcs. Returns
    /// true whenever it returns; failures surface as exceptions.
    /// </summary>
    public bool Getmcs(NXOpen.CAM.CAMObject[] opers, out NXOpen.CAM.OrientGeometry mcs)
    {
        bool flag = true;
        bool flag2;
        string strValue;
        GetSetValue(bookmarksPath, "ShowMcsWithMatchingOffset", out flag2, out strValue);
        // Without the configured setting, 1 is the fixture offset every coordinate system is
        // checked against.
        int num = 1;
        bool flag3 = flag2;
        if (flag3)
        {
            num = Convert.ToInt32(strValue);
        }
        List<OrientGeometry> list = new List<OrientGeometry>();
        for (int i = 0; i < opers.Length; i++)
        {
            NXOpen.CAM.CAMObject camobject = opers[i];
            OrientGeometry[] array;
            this.CycMcs(camobject, out array);
            list.AddRange(array);
        }
        // Throws when no coordinate systems were collected, including an empty operation array.
        mcs = list[0];
        NCGroupCollection ncgroupCollection = camSetup.CAMGroupCollection;
        foreach (OrientGeometry orientGeometry in list)
        {
            MillOrientGeomBuilder millOrientGeomBuilder = (MillOrientGeomBuilder)ncgroupCollection.CreateMillOrientGeomBuilder(orientGeometry);
            int value = millOrientGeomBuilder.FixtureOffsetBuilder.Value;
            bool flag5 = value != num;
            if (flag5)
            {
                // The offset is changed only when the dialog returns 1.
                int num2 = nxUi.NXMessageBox.Show("显示最近刨", NXMessageBox.DialogType.Question, "上一刀偏号=" + value.ToString() + "当前刀偏号=" + num.ToString());
                bool flag6 = num2 == 1;
                if (flag6)
                {
                    millOrientGeomBuilder.FixtureOffsetBuilder.Value = num;
                }
            }
            // Commit runs even when nothing changed, and the builder is destroyed every pass.
            millOrientGeomBuilder.Commit();
            millOrientGeomBuilder.Destroy();
            // A second distinct coordinate system throws only after earlier ones were already
            // committed.
            bool flag7 = !((object)orientGeometry).Equals(list[0]);
            if (flag7)
            {
                throw new Exception(Resources2.StringTable.cCl7oumwfb(8136));
            }
        }
        return flag;
    }
}
