/*
 * Collects the orientation geometries of the given CAM operations, returns the first through mcs,
 * and checks each geometry's fixture offset number against a configured value. GetSetValue reads
 * the "isBackPlotOperation" entry from ConfigPath; when it is on, its value is the target number,
 * otherwise the target is 1. Each mismatch prompts the user, and the offset is overwritten only
 * when the dialog returns 1.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using System.Collections.Generic;

public partial class 后处理程式单FORNX12
{
    public bool Getmcs(CAMObject[] opers, out OrientGeometry mcs)
    {
        bool returnValue = true;
        bool isBackPlotOperation = false;
        string isBackPlotOperationValue = "";
        int offsetSequenceNumber = 0;
        List<OrientGeometry> list;
        NCGroupCollection group;
        CAMObject[] array;
        int i;
        CAMObject camObject;
        OrientGeometry kcs;
        MillOrientGeomBuilder millOrientGeomBuilder;
        GetSetValue(this.ConfigPath, "isBackPlotOperation", out isBackPlotOperation, out isBackPlotOperationValue);
        if (isBackPlotOperation)
        {
            // int.Parse throws a FormatException when the configured value is not an integer.
            offsetSequenceNumber = int.Parse(isBackPlotOperationValue);
        }
        else
        {
            offsetSequenceNumber = 1;
        }
        list = new List<OrientGeometry>();
        array = opers;
        for (i = 0; i < array.Length; i++)
        {
            camObject = array[i];
            GetOrientGeometries(camObject, out OrientGeometry[] cycMcs);
            list.AddRange(cycMcs);
        }
        // If no operation yields a geometry (for example, an empty opers array), list[0] throws an
        // ArgumentOutOfRangeException before any builder is created.
        mcs = list[0];
        group = CamSetup.CAMGroupCollection;
        foreach (OrientGeometry kmcs in list)
        {
            kcs = kmcs;
            millOrientGeomBuilder = group.CreateMillOrientGeomBuilder(kcs);
            int previousOffsetSequenceNumber1 = millOrientGeomBuilder.FixtureOffsetBuilder.Value;
            bool differenceOffsetSequenceNumber1 = previousOffsetSequenceNumber1 != offsetSequenceNumber;
            if (differenceOffsetSequenceNumber1)
            {
                int pressResult1 = theUI.NXMessageBox.Show("Hint", NXOpen.NXMessageBox.DialogType.Question, "说明：MCY所设置的偏置号（mcs对应偏置序号）为“" + previousOffsetSequenceNumber1.ToString()
                    + @"”，而用户马上又设置对应偏置号为“" + offsetSequenceNumber.ToString());
                bool pressResultFlag1 = pressResult1 == 1;
                if (pressResultFlag1)
                {
                    millOrientGeomBuilder.FixtureOffsetBuilder.Value = offsetSequenceNumber;
                }
            }
            // Commit runs even when the offset was left unchanged, and Destroy then releases the
            // builder created for this geometry.
            millOrientGeomBuilder.Commit();
            millOrientGeomBuilder.Destroy();
            if (!kcs.Equals(list[0]))
            {
                throw new System.Exception("设置mcs偏置号序号失败。");
            }
        }
        return returnValue;
    }
}
