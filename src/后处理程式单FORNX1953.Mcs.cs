/*
 * Checks that the machine coordinate systems reached from the given operations match a configured
 * fixture offset, and returns the first one found. CycMcs gathers the geometries for each
 * operation. A builder then reads each geometry's offset, and that builder is committed and
 * destroyed before the next geometry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;

public partial class 后处理程式单FORNX1953
{
    public bool Getmcs(NXOpen.CAM.CAMObject[] opers, out NXOpen.CAM.OrientGeometry mcs) {
        bool result = true;
        String txt;
        int tloi;
        // When the setting is absent, the target offset stays 1; otherwise its text must parse as
        // an integer or Convert throws.
        GetSetValue(SettingName, (string)GetString(8148), out bool setmcs, out txt);
        tloi = 1;
        if (setmcs) {
            tloi = Convert.ToInt32(txt);
        }
        System.Collections.Generic.List<NXOpen.CAM.OrientGeometry> mcslist =
             new System.Collections.Generic.List<NXOpen.CAM.OrientGeometry>();
        foreach (NXOpen.CAM.CAMObject oper in opers) {
            CAMObject cAMObject = oper;
            OrientGeometry[] objs;
            CycMcs(cAMObject, out objs);
            mcslist.AddRange(objs);
        }
        // An empty list throws here, before any builder is created.
        mcs = mcslist[0];
        NXOpen.CAM.NCGroupCollection groupCollection =     (NXOpen.CAM.NCGroupCollection)CamSetup.CAMGroupCollection;
        foreach (NXOpen.CAM.OrientGeometry oper in mcslist) {
            NXOpen.CAM.MillOrientGeomBuilder MCS1builder =
                 (NXOpen.CAM.MillOrientGeomBuilder)groupCollection.CreateMillOrientGeomBuilder(oper);
            int loi = ((NXOpen.CAM.InheritableIntBuilder)MCS1builder.FixtureOffsetBuilder).Value;
            if (loi != tloi) {
                int answer = nxUi.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(8094),
                     NXOpen.NXMessageBox.DialogType.Question,
                     GetString(8160) + loi.ToString() + GetString(8174) + tloi.ToString());
                // Only an answer of 1 rewrites the offset; the commit below runs either way.
                if (answer == 1) {
                    ((NXOpen.CAM.InheritableIntBuilder)MCS1builder.FixtureOffsetBuilder).Value = tloi;
                }
            }
            MCS1builder.Commit();
            MCS1builder.Destroy();
            // This check runs after the commit, so a geometry that differs from the first still
            // has its offset saved before the exception.
            if (!oper.Equals(mcslist[0])) {
                throw new Exception(Resources2.StringTable.cCl7oumwfb(8136));
            }
        }
        return result;
    }
}
