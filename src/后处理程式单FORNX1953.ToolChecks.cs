/*
 * Validates and inspects NX CAM operations before post-processing. CheckNcOpertools walks the
 * selected operations and resolves each one's parent in the machine-tool view as a Tool. For each
 * distinct tool it obtains a builder through GetToolBuilder and checks the tool, adjust and
 * cutter-compensation register numbers when OptionToggle is on. GetOperBuilder picks the builder
 * factory that matches an operation's numeric subtype. GetDrillFeatureZz and GetDrillFeaturelen
 * read a hole-machining builder's feature geometry: the first collects hole centre points, the
 * second totals the drilling lengths.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;

public partial class 后处理程式单FORNX1953
{
    /// <summary>
    /// 检查后处理操作的刀具
    /// </summary>
    /// <param name="objs">选中的nc对象</param>
    public bool CheckNcOpertools(NXOpen.CAM.CAMObject[] objs)
    {
        // BackrBlk is never changed, so the method returns true only when every operation passes;
        // it returns false at the first failure.
        bool BackrBlk = true;
        List<NXOpen.CAM.Tool> toollist = new List<NXOpen.CAM.Tool>();
        NXOpen.CAM.CAMObject[] Curobjs = objs;
        foreach (NXOpen.CAM.CAMObject Getobjs in Curobjs)
        {
            // The cast throws if any selected object is not an Operation.
            NXOpen.CAM.Operation oper = (NXOpen.CAM.Operation)Getobjs;
            // The parent in the machine-tool view is where the tool sits. A null parent means the
            // operation has no tool, which stops the whole check.
            NXOpen.CAM.NCGroup TheNCGroup = oper.GetParent(NXOpen.CAM.CAMSetup.View.MachineTool);
            if (TheNCGroup == null)
            {
                Print(oper.Name + GetString(8312));
                return false;
            }
            NXOpen.CAM.Tool Curtool = (NXOpen.CAM.Tool)TheNCGroup;
            bool isnotin = false;
            //获取具体的刀具，并检查刀具是否已经存在
            isnotin = !toollist.Contains(Curtool);
            if (!isnotin)
            {
                continue;
            }
            toollist.Add(Curtool);
            NXOpen.CAM.Tool.Types type;
            NXOpen.CAM.ToolBuilder toolbuilder;
            GetToolBuilder(Curtool, out toolbuilder, out type, out double drillsize, out int toolnum, out int adjreg, out int cutcomreg);
            bool Planok = false;
            // A null builder means no builder could be made for this tool. The failure is reported
            // with the tool name.
            Planok = toolbuilder != null;
            if (!Planok)
            {
                Print(GetString(8284) + Curtool.Name + GetString(8300));
                return false;
            }
            // Mill, Barrel and MillForm share the mill rules. Any other type except Drill skips
            // the number checks entirely.
            bool ismill = type == NXOpen.CAM.Tool.Types.Mill || type == NXOpen.CAM.Tool.Types.Barrel || type == NXOpen.CAM.Tool.Types.MillForm;
            if (ismill)
            {
                // When OptionToggle is off, only the missing-tool and missing-builder checks
                // apply.
                if (OptionToggle.Value)
                {
                    // Mill rules, checked in order: the tool number must be 1 to 99, the adjust
                    // register must equal the tool number, and cutter compensation must equal the
                    // adjust register. For example, T5 H5 D5 passes, while T5 H5 D6 fails at the
                    // last check.
                    if (toolnum == 0)
                    {
                        nxUi.NXMessageBox.Show(GetString(8200), NXOpen.NXMessageBox.DialogType.Error, GetString(8212));
                        return false;
                    }
                    if (toolnum > 99)
                    {
                        nxUi.NXMessageBox.Show(GetString(8200), NXOpen.NXMessageBox.DialogType.Error, GetString(8222));
                        return false;
                    }
                    if (toolnum != adjreg)
                    {
                        nxUi.NXMessageBox.Show(GetString(8200), NXOpen.NXMessageBox.DialogType.Error, GetString(8248));
                        return false;
                    }
                    if (adjreg != cutcomreg)
                    {
                        nxUi.NXMessageBox.Show(GetString(8200), NXOpen.NXMessageBox.DialogType.Error, GetString(8266));
                        return false;
                    }
                }
            }
            else if (type == NXOpen.CAM.Tool.Types.Drill)
            {
                // Drill tools need a nonzero tool number equal to the adjust register. There is no
                // upper limit and no cutter-compensation check.
                if (OptionToggle.Value)
                {
                    if (toolnum == 0)
                    {
                        nxUi.NXMessageBox.Show(GetString(8200), NXOpen.NXMessageBox.DialogType.Error, GetString(8212));
                        return false;
                    }
                    if (toolnum != adjreg)
                    {
                        nxUi.NXMessageBox.Show(GetString(8200), NXOpen.NXMessageBox.DialogType.Error, GetString(8248));
                        return false;
                    }
                }
            }
            // Only tools that passed every check reach this Destroy.
            toolbuilder.Destroy();
        }
        return BackrBlk;
    }
    /// <summary>
    /// 获取具体操作构造器
    /// </summary>
    public void GetOperBuilder(NXOpen.CAM.Operation oper, out NXOpen.CAM.OperationBuilder operbuild, out int type, out int subtype)
    {
        NXOpen.CAM.OperationCollection operat = CamSetup.CAMOperationCollection;
        // Only the subtype selects the factory; type is handed back to the caller.
        ufSession.Obj.AskTypeAndSubtype(oper.Tag, out type, out subtype);
        switch (subtype)
        {
            case 110:
                operbuild = operat.CreatePlanarMillingBuilder(oper);
                break;
            //沿轮廓表面加工
            case 210:
                operbuild = operat.CreateSurfaceContourBuilder(oper);
                break;
            // Subtype 211 uses the same surface-contour builder as 210.
            case 211:
                operbuild = operat.CreateSurfaceContourBuilder(oper);
                break;
            case 220:
                // Subtype 220 falls back to the generic CreateBuilder.
                operbuild = operat.CreateBuilder(oper);
                break;
            case 260:
                operbuild = operat.CreateCavityMillingBuilder(oper);
                break;
            case 261:
                operbuild = operat.CreateFaceMillingBuilder(oper);
                break;
            case 263:
                operbuild = operat.CreateZlevelMillingBuilder(oper);
                break;
            case 265:
                operbuild = operat.CreatePlungeMillingBuilder(oper);
                break;
            case 266:
                operbuild = operat.CreateVazlMillingBuilder(oper);
                break;
            case 450:
                operbuild = operat.CreatePointToPointBuilder(oper);
                break;
            case 800:
                operbuild = operat.CreateMillUserDefinedBuilder(oper);
                break;
            case 1700:
                operbuild = operat.CreateThreadMillingBuilder(oper);
                break;
            case 2700:
                operbuild = operat.CreateCylinderMillingBuilder(oper);
                break;
            //钻孔
            case 3000:
                operbuild = operat.CreateHoleDrillingBuilder(oper);
                break;
            default:
                // An unknown subtype shows the operation name and subtype, then returns a null
                // builder, so callers must test for null.
                nxUi.NXMessageBox.Show("warning", NXOpen.NXMessageBox.DialogType.Error, "加工操作类型" + oper.Name + subtype.ToString());
                operbuild = null;
                break;
        }
    }

    /// <summary>
    /// 获取ncgroup里面的钻孔信息
    /// </summary>
    /// <param name="drilloper">钻孔操作构造器</param>
    public void GetDrillFeatureZz(HoleMachiningBuilder drilloper, out Vector3d[] FeatureZz, out int feanum)
    {
        List<Vector3d> pintlist = new List<Vector3d>();
        //获取钻孔位置
        NXOpen.CAM.FBM.FeatureGeometry featuregeo = (NXOpen.CAM.FBM.FeatureGeometry)drilloper.Geometry;
        GeometrySetList geometrysetlist = featuregeo.GeometryList;
        GeometrySet[] features = geometrysetlist.GetContents();
        foreach (GeometrySet features1 in features)
        {
            // Only the first feature of each set is read, which gives one point per geometry set.
            NXOpen.CAM.FBM.FeatureSet featurename = (NXOpen.CAM.FBM.FeatureSet)features1;
            NXOpen.CAM.FBM.Feature feature = (NXOpen.CAM.FBM.Feature)featurename.FirstFeature;
            NXOpen.Vector3d drillingxyz = new NXOpen.Vector3d();
            drillingxyz.X = feature.GetAttributeDoubleValue("CENTER_POINT_X");
            drillingxyz.Y = feature.GetAttributeDoubleValue("CENTER_POINT_Y");
            drillingxyz.Z = feature.GetAttributeDoubleValue("CENTER_POINT_Z");
            pintlist.Add(drillingxyz);
        }
        FeatureZz = pintlist.ToArray();
        // feanum is the number of geometry sets, so it equals the length of FeatureZz. With no
        // sets, the method returns an empty array and 0.
        feanum = features.Length;
    }
    /// <summary>
    /// 获取钻孔去除实体里面的长度
    /// </summary>
    /// <param name="drilloper">钻孔操作构造器</param>
    public double GetDrillFeaturelen(HoleMachiningBuilder drilloper)
    {
        double CutDepth = 0;
        NXOpen.CAM.FBM.FeatureGeometry featuregeo = (NXOpen.CAM.FBM.FeatureGeometry)drilloper.Geometry;
        GeometrySetList geometrysetlist = featuregeo.GeometryList;
        GeometrySet[] features = geometrysetlist.GetContents();
        double beforedep;
        HoleMachiningCutParameters Cutparam = drilloper.CuttingParameters;
        // The top offset distance is added to every feature's depth.
        beforedep = Cutparam.TopOffset.Distance;
        double Staovel;
        HoleMachiningCutParameters Cutparam1 = drilloper.CuttingParameters;
        // This cast requires drilling cut parameters; other hole-machining parameter types throw
        // here.
        HoleDrillingCutParameters Drillparm = (HoleDrillingCutParameters)Cutparam1;
        NXOpen.CAM.VerticalPosition verdepth1 = Drillparm.BottomOffset;
        Staovel = verdepth1.Distance;
        foreach (GeometrySet features1 in features)
        {
            NXOpen.CAM.FBM.FeatureSet featurename = (NXOpen.CAM.FBM.FeatureSet)features1;
            NXOpen.CAM.FBM.Feature feature = (NXOpen.CAM.FBM.Feature)featurename.FirstFeature;
            CutDepth += feature.GetAttributeDoubleValue("FEATURE_DEPTH");
            // Both offsets are added once per feature, not once overall. For example, depths 10
            // and 15 with a top offset of 3 and a bottom offset of 2 give (10+3+2)+(15+3+2)=35.
            CutDepth += beforedep + Staovel;
        }
        // With no geometry sets, the result is 0.
        return CutDepth;
    }

}
