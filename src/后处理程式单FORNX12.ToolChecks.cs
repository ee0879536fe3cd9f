/*
 * Validates the tools used by a set of CAM operations before post-processing, and supplies helpers
 * that open an editing builder for an operation and read hole features from a hole-machining
 * builder. CheckNcOpertools resolves each operation's parent in the machine tool view and checks
 * each distinct tool once through GetToolBuilder. It stops at the first problem with a message and
 * a false result. GetOperBuilder picks a builder factory from the operation's NX subtype, while
 * the two drill helpers read the feature geometry sets of one hole-machining builder.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Collections.Generic;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using NXOpen.Assemblies;
using NXOpen.CAM;

public partial class  后处理程式单FORNX12
{
    //检查工序所用刀具：T码、长度补偿号与半径补偿号

    public bool CheckNcOpertools(CAMObject[] objs)
    {
        
        
        // Returned only when every operation passes; each failure path returns false directly.
        bool OperOrTaskErrorFlag = true;
        var toolList = new List<Tool>();
        
        foreach(CAMObject obj in objs)
        {

            Operation oper = (Operation)obj;              //NX CAM或CNC中的每個操作都算一個(Operation)
            // Only the machine tool view parent is considered, so an operation whose parent there
            // is not a tool stops the whole check.
            NCGroup ncgroup = oper.GetParent(CAMSetup.View.MachineTool); //只在机床视图视图下计算
            bool IsncGroup = ncgroup is Tool;
            if (!(IsncGroup))
            {
                Print(oper.Name + "操作错误，请在机床视图视图下操作");
                return false;
            }
            // The parent in the machine tool view is a tool here; a group of another kind was
            // reported above.
            Tool tool = (Tool)ncgroup;

            // Several operations can share one tool; the list makes each tool be checked, and its
            // builder created, only once.
            if (toolList.Contains(tool))
            {
                continue;
            }

            toolList.Add(tool);
            ToolBuilder toolBuilder = null;
            Tool.Types type;
            double diameter;
            int number;
            int adjreg;
            int cutcomreg;

            // GetToolBuilder fills the builder along with the tool's type, diameter, T number,
            // adjust register and cutter compensation register; a null builder stops checking with
            // a message.
            GetToolBuilder(tool, out toolBuilder, out type, out diameter, out number, out adjreg, out cutcomreg);
            if (toolBuilder == null)
            {
                Print("刀具：" + tool.Name + "，不存在后处理对象");
                return false;
            }

            // Milling-style tools get four checks, only when CheckToolNumbers is on, in this
            // order: T number not 0, T number at most 99, adjust register equal to T number,
            // adjust register equal to cutter compensation register. For example number 5, adjreg
            // 5, cutcomreg 6 passes the first three and fails the last.
            if (type == Tool.Types.Mill || type == Tool.Types.Barrel || type == Tool.Types.MillForm)
            {
                if (CheckToolNumbers.Value)
                {
                    bool flag0 = number == 0;
                    if (flag0 == true)
                    {
                        theUI.NXMessageBox.Show("Warning", NXMessageBox.DialogType.Error, "T代码为0，请先修改再转换");
                        return false;
                    }

                    bool flag1 = number > 99;
                    if (flag1)
                    {
                        theUI.NXMessageBox.Show("Warning", NXMessageBox.DialogType.Error, "刀号大于99，无法转换");
                        return false;
                    }

                    bool flag4 = adjreg != number;
                    if (flag4)
                    {
                        theUI.NXMessageBox.Show("Warning", NXMessageBox.DialogType.Error, "刀具ID与T码不匹配,请先修改再转换");
                        return false;
                    }

                    bool flag5 = adjreg != cutcomreg;
                    if (flag5)
                    {
                        theUI.NXMessageBox.Show("Warning", NXMessageBox.DialogType.Error, "长度补偿号与半径补偿号不匹配,请先修改再转换");
                        return false;
                    }
                }
            }
            else if (type == Tool.Types.Drill)
            {
                if (CheckToolNumbers.Value)
                {
                    bool flag0 = number == 0;
                    if (flag0 == true)
                    {
                        theUI.NXMessageBox.Show("Warning", NXMessageBox.DialogType.Error, "T代码为0，请先修改再转换");
                        return false;
                    }

                    bool flag4 = adjreg != number;
                    if (flag4)
                    {
                        theUI.NXMessageBox.Show("Warning", NXMessageBox.DialogType.Error, "刀具ID与T码不匹配,请先修改再转换");
                        return false;
                    }
                }
            }

            // Reached only when the tool passed, releasing the builder before the next operation.
            toolBuilder.Destroy();

        }

        return OperOrTaskErrorFlag;
        
    }


    //------------------------------------------------------------------------------
    // 输入：工序op
    // 输出：工序編程器label,工序类型oper，工序子類型default
    //---------------------
    public void GetOperBuilder(NXOpen.CAM.Operation oper, out NXOpen.CAM.OperationBuilder operbuild, out int type, out int subtype)
    {
        NXOpen.CAM.OperationCollection operSet = null;
        NXOpen.CAM.OperationBuilder theBuilder = null;
        operSet = CamSetup.CAMOperationCollection;
        theBuilder = null;
        int isdefoper;
        int subtype0;
        
        // The subtype returned for the operation's tag alone selects which builder factory is
        // used.
        UfSession.Obj.AskTypeAndSubtype(oper.Tag, out isdefoper, out subtype0);
        int subtype1 = subtype0;
        switch (subtype1)
        {
            case 211:
                theBuilder = operSet.CreateSurfaceContourBuilder(oper);
                break;
            case 210:
                theBuilder = operSet.CreateSurfaceContourBuilder(oper);
                break;
            
            case 800:
                theBuilder = operSet.CreateCylinderMillingBuilder(oper);
                break;
            case 110:
                theBuilder = operSet.CreatePlanarMillingBuilder(oper);
                break;
            case 450:
                theBuilder = operSet.CreateHoleMakingBuilder(oper);
                break;
            case 1700:
                theBuilder = operSet.CreateThreadMillingBuilder(oper);
                break;
            case 2700:
                theBuilder = operSet.CreateHoleMillingBuilder(oper);
                break;
            
            case 260:
                theBuilder = operSet.CreateCavityMillingBuilder(oper);
                break;
            case 261:
                theBuilder = operSet.CreateFaceMillingBuilder(oper);
                break;
            case 263:
                theBuilder = operSet.CreateZlevelMillingBuilder(oper);
                break;
            case 3000:
                theBuilder = operSet.CreateHoleDrillingBuilder(oper);
                break;
            case 265:
                theBuilder = operSet.CreatePlungeMillingBuilder(oper);
                break;
            case 266:
                theBuilder = operSet.CreateVazlMillingBuilder(oper);
                break;
            // An unlisted subtype shows an error naming the operation and its subtype, then leaves
            // the builder null, so callers must check operbuild before use.
            default:
                theUI.NXMessageBox.Show("Error", NXOpen.NXMessageBox.DialogType.Error, "操作类型未知：" + ((NXOpen.NXObject)oper).Name  + subtype0.ToString());
                break;
        }
        operbuild = theBuilder;
        type = isdefoper;
        subtype = subtype0;
    }
    
    /// <summary>
    /// Returns one hole normal per geometry set, read from the Hole-Normal-x/y/z attributes of each
    /// set's feature; feanum equals the array length, and an empty list gives zero.
    /// </summary>
    public void GetDrillFeatureZz(HoleMachiningBuilder drilloper,  out Vector3d[] FeatureZz, out int feanum)
    {
        var Zdns = new List<Vector3d>();
        GeometrySet[] geo = null;
        
        NXOpen.CAM.FBM.FeatureGeometry geometry =(NXOpen.CAM.FBM.FeatureGeometry)drilloper.GetFeatureGeometry();
        GeometrySetList geomGeometrySetList = (GeometrySetList)geometry.GetFbmGeometry();
        geo = geomGeometrySetList.GetGeometry();

        feanum = geo.Length;

        for (int i = 0; i < geo.Length; i++)
        {
            NXOpen.CAM.FBM.FeatureSet obj = (NXOpen.CAM.FBM.FeatureSet)geo[i];
            NXOpen.CAM.FBM.Feature obj1 = obj.GetFeature();
            Vector3d Zdn = new Vector3d();
            Zdn.X = obj1.GetAttributeDoubleValue("Hole-Normal-x");
            Zdn.Y = obj1.GetAttributeDoubleValue("Hole-Normal-y");
            Zdn.Z = obj1.GetAttributeDoubleValue("Hole-Normal-z");
            Zdns.Add(Zdn);
        }
        FeatureZz = Zdns.ToArray();
    }
    public double GetDrillFeaturelen(HoleMachiningBuilder drilloper)
    {
        double featurelen = 0;

        NXOpen.CAM.FBM.FeatureGeometry geometry = (NXOpen.CAM.FBM.FeatureGeometry)drilloper.GetFeatureGeometry();
        GeometrySetList geomGeometrySetList = (GeometrySetList)geometry.GetFbmGeometry();
        NXOpen.CAM.GeometrySet[] geo = geomGeometrySetList.GetGeometry();

        // The cut parameters are cast on to the drilling kind, so this expects a hole drilling
        // operation.
        HoleMachiningCutParameters parameters = (HoleMachiningCutParameters)drilloper.CutParameters;
        double TopOffsetDistance = parameters.TopOffset.Distance;

        HoleDrillingCutParameters holeDrillingCutParameters = (HoleDrillingCutParameters)parameters;

        double BottomOffsetDistance = holeDrillingCutParameters.BottomOffset.GetDistance();

        // Each set adds its first feature's param_depth plus both offsets, so offsets count once
        // per set: depths 10 and 20 with top 2 and bottom 1 give 13 + 23 = 36. With no sets the
        // result stays 0.
        for (int i = 0; i < geo.Length; i++)
        {
            var item1 = (NXOpen.CAM.FBM.FeatureSet)geo[i];
            var item2 =(NXOpen.CAM.FBM.Feature)item1.GetFirstFeature();
            featurelen += item2.GetAttributeDoubleValue("param_depth");
            featurelen += TopOffsetDistance + BottomOffsetDistance;
        }
        return featurelen;
    }
}
