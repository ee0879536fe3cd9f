using System;
using System.Collections.Generic;
using System.IO;
using NXOpen;
using NXOpen.CAM;

/// <summary>
/// The members the program sheet calls but no file of this version holds, written from their
/// callers in the form of the sibling versions (后处理程式单FORNX11's CycNcOper, CheckNcOper and
/// AskBodyMax), without the outputs this version reads elsewhere (tool and compensation numbers).
/// </summary>
public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Gathers the values of the operations: time is summed, minz is the lowest Z of their CLSF
    /// output (null once an operation has no path), the other values are the last operation's.
    /// </summary>
    public bool CycNcOper(CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin)
    {
        minz = double.MaxValue;
        feedvalue = 0;
        speedvalue = 0;
        ps = 0;
        fs = 0;
        time = 0;
        methodname = "";
        cutcom = false;
        opernote = "";
        feanum = 0;
        cujin = null;

        foreach (CAMObject camObject in objs)
        {
            ufSession.Obj.AskTypeAndSubtype(camObject.Tag, out int type, out int subtype);
            Operation operation = (Operation)camObject;
            if (!AskPathExists4(operation))
            {
                methodname = GetResourceString(9006);
                cujin = GetResourceString(9006);
                minz = null;
                continue;
            }

            methodname = ((NCGroup)GetOperationParent(operation, CAMSetup.View.MachineTool)).Name;
            methodname = methodname.Replace(GetResourceString(8976), "").Replace(" ", "");

            try
            {
                ufSession.Param.AskDoubleValue(operation.Tag, 265, out double partStock);
                ps = partStock;
            }
            catch (Exception)
            {
                ps = null;
            }
            try
            {
                ufSession.Param.AskDoubleValue(operation.Tag, 264, out double floorStock);
                fs = floorStock;
            }
            catch (Exception)
            {
                fs = null;
            }
            try
            {
                ufSession.Param.AskIntValue(operation.Tag, 230, out int cutcomType);
                if (cutcomType != 0)
                {
                    cutcom = true;
                }
            }
            catch (Exception)
            {
            }

            if (subtype == 450 || subtype == 3000)
            {
                cujin = GetResourceString(8602);
            }
            else if (ps > 0.2)
            {
                cujin = GetResourceString(8608);
            }
            else if (ps > 0)
            {
                cujin = GetResourceString(8614);
            }
            else
            {
                cujin = GetResourceString(8622);
            }

            ObjectNotes notes = (ObjectNotes)CreateObjectNotes2(camSetup, operation);
            if (((Array)GetNotesText(GetObjectNotes(notes))).Length > 0)
            {
                opernote = (string)((object[])GetNotesText(GetObjectNotes(notes)))[0];
            }

            double clsfMinZ;
            if (!OutputOperClsf(operation, out clsfMinZ))
            {
                return false;
            }
            if (clsfMinZ < minz)
            {
                minz = clsfMinZ;
            }

            ObjectsFeedsBuilder feedsBuilder = (ObjectsFeedsBuilder)CreateFeedsBuilder6(WorkPart.CAMSetup, new CAMObject[] { operation });
            speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetObjectsFeedsBuilder(feedsBuilder)));
            feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetObjectsFeedsBuilder(feedsBuilder)));
            feedsBuilder.Destroy();

            time += GetToolpathTime2(operation);
        }
        return true;
    }

    /// <summary>
    /// As CycNcOper, with the checks made before output: every operation needs an MCS and a path,
    /// and a builder of a known kind (else only subtype 220); drilling time is computed from the
    /// hole depths. The first failing check shows its message and returns false.
    /// </summary>
    public bool CheckNcOper(CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin)
    {
        minz = double.MaxValue;
        feedvalue = 0;
        speedvalue = 0;
        ps = 0;
        fs = 0;
        time = 0;
        methodname = "";
        cutcom = false;
        opernote = "";
        feanum = 0;
        cujin = "";

        foreach (CAMObject camObject in objs)
        {
            OrientGeometry[] mcss;
            CycMcs(camObject, out mcss);
            if (mcss.Length == 0)
            {
                nxUi.NXMessageBox.Show(GetResourceString(4882), NXMessageBox.DialogType.Error, GetResourceString(8962) + camObject.Name);
                return false;
            }

            Operation operation = (Operation)camObject;
            methodname = ((NCGroup)GetOperationParent(operation, CAMSetup.View.MachineTool)).Name;
            if (!AskPathExists4(operation))
            {
                nxUi.NXMessageBox.Show(GetResourceString(4882), NXMessageBox.DialogType.Error, GetResourceString(8490) + operation.Name);
                return false;
            }

            ObjectNotes notes = (ObjectNotes)CreateObjectNotes2(camSetup, operation);
            if (((Array)GetNotesText(GetObjectNotes(notes))).Length > 0)
            {
                opernote = (string)((object[])GetNotesText(GetObjectNotes(notes)))[0];
            }

            double clsfMinZ;
            if (!OutputOperClsf(operation, out clsfMinZ))
            {
                return false;
            }
            if (clsfMinZ < minz)
            {
                minz = clsfMinZ;
            }

            OperationBuilder builder;
            int operType, operSubtype;
            GetOperBuilder(operation, out builder, out operType, out operSubtype);
            bool isDrilling = false;
            if (builder == null)
            {
                if (operSubtype != 220)
                {
                    nxUi.NXMessageBox.Show(GetResourceString(4882), NXMessageBox.DialogType.Error, GetResourceString(8934));
                    return false;
                }
                ps = null;
                fs = null;
                ObjectsFeedsBuilder feedsBuilder = (ObjectsFeedsBuilder)CreateFeedsBuilder6(WorkPart.CAMSetup, new CAMObject[] { operation });
                speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetObjectsFeedsBuilder(feedsBuilder)));
                feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetObjectsFeedsBuilder(feedsBuilder)));
                feedsBuilder.Destroy();
            }
            else if (operSubtype == 3000)
            {
                HoleMachiningBuilder holeBuilder = (HoleMachiningBuilder)builder;
                feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetHoleFeedsBuilder(holeBuilder)));
                speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetHoleFeedsBuilder(holeBuilder)));
                double length = GetDrillFeaturelen(holeBuilder);
                double stepover = GetInheritableDoubleValue(GetStepoverDistanceBuilder(GetCycleAxialStepover(GetCycleTable(holeBuilder))));
                time += length / feedvalue + length / (stepover == 0 ? 1 : stepover) * 0.02;
                isDrilling = true;
                Vector3d[] holeAxes;
                GetDrillFeatureZz(holeBuilder, out holeAxes, out feanum);
                holeBuilder.Destroy();
            }
            else
            {
                MillOperationBuilder millBuilder = builder as MillOperationBuilder;
                if (millBuilder == null)
                {
                    nxUi.NXMessageBox.Show(GetResourceString(4882), NXMessageBox.DialogType.Error, GetResourceString(8690) + operation.Name);
                    builder.Destroy();
                    return false;
                }
                ps = GetInheritableDoubleValue(GetCutPartStock(GetCutParameters(millBuilder)));
                fs = GetInheritableDoubleValue(GetFloorStock(GetCutParameters(millBuilder)));
                feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetFeedsBuilder(millBuilder)));
                speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetFeedsBuilder(millBuilder)));
                millBuilder.Destroy();
            }

            try
            {
                ufSession.Param.AskIntValue(operation.Tag, 230, out int cutcomType);
                cutcom = cutcom || cutcomType != 0;
            }
            catch (Exception)
            {
            }
            if (operSubtype == 450 || operSubtype == 3000)
            {
                cujin = GetResourceString(8602);
            }
            else if (ps > 0.2)
            {
                cujin = GetResourceString(8608);
            }
            else if (ps > 0)
            {
                cujin = GetResourceString(8614);
            }
            else
            {
                cujin = GetResourceString(8622);
            }

            if (!isDrilling)
            {
                time += GetToolpathTime2(operation);
            }
        }
        return true;
    }

    /// <summary>
    /// Writes the operation's CLSF under OutputFilePath and reads its lowest Z; a failed output
    /// shows its message and returns false.
    /// </summary>
    private bool OutputOperClsf(Operation operation, out double clsfMinZ)
    {
        clsfMinZ = double.MaxValue;
        if (!Directory.Exists(OutputFilePath))
        {
            Directory.CreateDirectory(OutputFilePath);
        }
        string clsfFile = OutputFilePath + GetResourceString(8502);
        new FileStream(clsfFile, FileMode.Create, FileAccess.ReadWrite).Close();
        try
        {
            OutputClsf2(WorkPart.CAMSetup, new CAMObject[] { operation }, "ug_cycle_clsf", clsfFile, CAMSetup.OutputUnits.Metric);
        }
        catch (Exception e)
        {
            nxUi.NXMessageBox.Show("生成结果：False", NXMessageBox.DialogType.Error, GetResourceString(8542) + operation.Name + e);
            return false;
        }
        clsfMinZ = FindZminInClsf(clsfFile);
        return true;
    }

    /// <summary>
    /// The box of the work part's bodies in the coordinate system csys: min holds the lowest and
    /// max the highest X, Y, Z found.
    /// </summary>
    public void AskBodyMax(out double[] min, out double[] max, CartesianCoordinateSystem csys)
    {
        min = new double[] { double.MaxValue, double.MaxValue, double.MaxValue };
        max = new double[] { double.MinValue, double.MinValue, double.MinValue };
        double[] toCsys = Tan_MAT_ABS_To(csys);
        foreach (Body body in WorkPart.Bodies)
        {
            double[] box = new double[6];
            ufSession.Modl.AskBoundingBox(body.Tag, box);
            for (int k = 0; k < 8; k++)
            {
                double[] p = XFpoint(new double[] { box[(k & 1) == 0 ? 0 : 3], box[(k & 2) == 0 ? 1 : 4], box[(k & 4) == 0 ? 2 : 5] }, toCsys);
                for (int i = 0; i < 3; i++)
                {
                    min[i] = Math.Min(min[i], p[i]);
                    max[i] = Math.Max(max[i], p[i]);
                }
            }
        }
    }

    /// <summary>
    /// The program sheet of the groups gathered by apply_cb: the column titles, then one row per
    /// group, drawn as notes and lines; the part's job information follows, unless the style is
    /// the one named by resource 6160, for which Main asks none.
    /// </summary>
    public void sheel(string name, DialogParams iof)
    {
        bool[] shows = new bool[ColumnWidths.Count];
        for (int i = 0; i < shows.Length; i++)
        {
            shows[i] = true;
        }
        double[] wides = ColumnWidths.ToArray();
        double[] bodyMin, bodyMax;
        AskBodyMax(out bodyMin, out bodyMax, WorkPart.WCS.CoordinateSystem);

        double stax = positionList[0], endx = positionList[positionList.Count - 1];
        double top = 277.0, rowHeight = 8.0;
        AddNote(name, new Point3d(stax, top + rowHeight / 2, 0), 4.0, 1, 1.0, 1);
        List<Linepoint> lines = new List<Linepoint>();
        lines.AddRange(MakeR(stax, endx, top, top - rowHeight, wides, true, shows));
        Textbiaoti(stax, endx, top - rowHeight / 2, shows);
        double y = top - rowHeight;
        foreach (GroupInfo group in ghseelgroups)
        {
            if (group.opers == null)
            {
                continue;
            }
            lines.AddRange(MakeR(stax, endx, y, y - rowHeight, wides, true, shows));
            Textgroup(group, stax, endx, y - rowHeight / 2, bodyMax[2], shows);
            y -= rowHeight;
        }
        Createline(lines);

        if (iof.style == GetResourceString(6160))
        {
            return;
        }
        y -= rowHeight;
        string[] info = { iof.kuhumingcheng, iof.moju, iof.lingjian, iof.gongjian, iof.cailiao, iof.chicun, iof.shulian.ToString(), iof.zhimoshifu };
        foreach (string text in info)
        {
            AddNote(text, new Point3d(stax, y, 0), 3.5, 1, 1.0, 1);
            y -= rowHeight / 2;
        }
    }
}
