/*
 * Checks the tool numbers of CAM operations before post-processing, and builds per-operation
 * builders and hole-feature data. CheckNcOpertools walks the operations and checks each distinct
 * tool once. It gets a tool builder through GetToolBuilder and, when ToggleNinth is set, compares
 * the tool's numbers, stopping with false at the first failure. GetOperBuilder uses an operation's
 * UF subtype to choose a builder factory on CamSetup's operation collection. The two drill helpers
 * read the features of a HoleMachiningBuilder: one collects each feature's center point, the other
 * adds up depths and offsets into one length.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Utilities;
using NXOpen.UF;

public partial class 后处理程式单FORNX1926
{
    public bool CheckNcOpertools(CAMObject[] objs)
    {
       bool flag= true;
        // Holds the tools already checked, so a tool shared by several operations is validated
        // only once.
        List<Tool> toolskind = new List<Tool>();
        foreach (var oper in objs)
        {
            Operation oper1 = (Operation)oper;

           // An operation whose parent in the machine tool view is no tool has no tool, so it is
           // reported and checking stops.
           NXOpen.CAM.NCGroup mainup = oper1.GetParent(CAMSetup.View.MachineTool);
            bool parflag = (mainup is Tool);
            if (!parflag)
            {
                Print(oper1.Name + " 未指定刀具，请检查!!");
                flag = false;
                return flag;
            }
            Tool tool = (Tool)mainup;
            // toolfind is true for a tool not seen before; a tool already in the list skips
            // straight to the next operation.
            bool toolfind =!( toolskind.Contains(tool));
            if (!toolfind)
            {
                continue;
            }
            toolskind.Add(tool);

            ToolBuilder toolbuilder;
               Tool.Types toolType;int toolnum;
               double toolDia;
               int toolLenNum;
               int cutComNum;
            // Fills the builder, the tool type and diameter, and the three numbers compared below;
            // the code treats a null builder as parameters that could not be read.
            GetToolBuilder(tool , out toolbuilder, out toolType, out toolDia, out toolnum, out toolLenNum, out cutComNum);
            if (toolbuilder == null)
            {
                Print("刀具:" + tool.Name + " 无法获取刀具参数");
                flag = false;
                return flag;
            }

            // Mill, Barrel and MillForm tools get the full number check and Drill tools a reduced
            // one. Any other tool type passes unchecked, and both checks run only while
            // ToggleNinth is on.
            bool millflag = (toolType == Tool.Types.Mill || toolType == Tool.Types.Barrel || toolType == Tool.Types.MillForm);
            if (millflag)
            {
                if (ToggleNinth.Value)
                {
                    // toolnum must lie in 1..99 and equal toolLenNum, and toolLenNum must equal cutComNum, so all three
                    // numbers agree; e.g. 5, 5, 5 passes, 5, 5, 6 fails.
                    if (toolnum == 0)
                    {
                        UserInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, "NC仿真刀补为零，请检查!!");
                        flag = false;
                        return flag;
                    }
                    // 99 is the largest accepted value; 100 fails here.
                    if (toolnum > 99)
                    {
                        UserInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, "NC仿真刀补大于99，请检查!!");
                        flag = false;
                        return flag;
                    }
                    if (toolnum != toolLenNum)
                    {
                        UserInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, "刀补号与刀具号不一致，请检查!!");
                        flag = false;
                        return flag;
                    }
                    if (toolLenNum != cutComNum)
                    {
                        UserInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, "刀具号与补偿号不一致，请检查!!");
                        flag = false;
                        return flag;
                    }
                }
            }
            else if (toolType == Tool.Types.Drill)
            {
                // Drills are checked for a nonzero toolnum equal to toolLenNum, with no upper bound and no
                // cutComNum comparison.
                if (ToggleNinth.Value)
                {
                    if (toolnum == 0)
                    {
                        UserInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, "NC仿真刀补为零，请检查!!");
                        flag = false;
                        return flag;
                    }
                    if (toolnum != toolLenNum)
                    {
                        UserInterface.NXMessageBox.Show("提示", NXMessageBox.DialogType.Error, "刀补号与刀具号不一致，请检查!!");
                        flag = false;
                        return flag;
                    }
                }
            }
            // The builder is released once this tool's checks are done.
            toolbuilder.Destroy();
        }
      return  flag;
    }

    /// <summary>
    /// AskTypeAndSubtype returns the UF type and subtype of the operation, which are also handed
    /// back to the caller. Only the subtype selects the builder factory. If no case matches,
    /// operbuild comes back null, so callers must check for null before using it.
    /// </summary>
    public void GetOperBuilder(Operation oper, out OperationBuilder operbuild, out int type, out int subtype)
    {
        OperationCollection opercon = CamSetup.CAMOperationCollection;
        OperationBuilder operb = null;

        int ufoptype = 1;
        int ufopsubtype = 1;

        UfSession.Obj.AskTypeAndSubtype(oper.Tag, out ufoptype, out  ufopsubtype);
        type = ufoptype;
        subtype = ufopsubtype;
        // Subtypes 210 and 211 both map to the surface contour builder, and 220 uses the generic
        // operation builder.
        switch (ufopsubtype)
        {
            case 110:
                operb = (OperationBuilder)opercon.CreatePlanarMillingBuilder((CAMObject)oper);
                break;
            case 210:
                operb = (OperationBuilder)opercon.CreateSurfaceContourBuilder((CAMObject)oper);
                break;
            case 211:
                operb = (OperationBuilder)opercon.CreateSurfaceContourBuilder((CAMObject)oper); break;
            case 220:
                operb = (OperationBuilder)opercon.CreateOperationBuilder((CAMObject)oper);
                break;
            case 260:
                operb = (OperationBuilder)opercon.CreateCavityMillingBuilder((CAMObject)oper); break;
            case 261:
                operb = (OperationBuilder)opercon.CreateFaceMillingBuilder((CAMObject)oper);
                break;
            case 263:
                operb = (OperationBuilder)opercon.CreateZlevelMillingBuilder((CAMObject)oper);
                break;
            case 265: operb = (OperationBuilder)opercon.CreatePlungeMillingBuilder((CAMObject)oper); break;
            case 266: operb = (OperationBuilder)opercon.CreateVazlMillingBuilder((CAMObject)oper); break;

            case 450:
                operb = (OperationBuilder)opercon.CreatePointToPointBuilder((CAMObject)oper);
                break;
            case 800:
                operb = (OperationBuilder)opercon.CreateMillUserDefinedBuilder((CAMObject)oper);
                break;
            case 1700:
                operb = (OperationBuilder)opercon.CreateThreadMillingBuilder((CAMObject)oper);
                break;
          
            case 2700:
                operb = (OperationBuilder)opercon.CreateCylinderMillingBuilder((CAMObject)oper);
                break;
           
            case 3000:
                operb = (OperationBuilder)opercon.CreateHoleDrillingBuilder((CAMObject)oper);
                break;
   

            default:
                // The operation name and the subtype are joined with no separator; for example,
                // operation "OP1" with subtype 999 shows "操作:OP1999".
                UserInterface.NXMessageBox.Show("未知类型", NXMessageBox.DialogType.Error, "操作:" + oper.Name.ToString() + ufopsubtype.ToString());
                break;


        }
       
        operbuild = operb;

    }
    /// <summary>
    /// Returns one point per geometry set, in set order, and feanum is the set count. Each set is
    /// cast to an FBM FeatureSet and only its first feature is read. That feature's CENTER_POINT_1,
    /// _2 and _3 double attributes become X, Y and Z, with a Vector3d holding the point.
    /// </summary>
    public void GetDrillFeatureZz(  HoleMachiningBuilder  drilloper, out Vector3d[] FeatureZz, out int feanum)
    {
        List<Vector3d> FeatureZzpoint = new List<Vector3d>();
        NXOpen.CAM.FeatureGeometry featuregeometry = drilloper.GetFeatureGeometry();
        GeometrySetList geometrySetList = featuregeometry.GeometryList;
        GeometrySet[] geometrySetArray = geometrySetList.GetContents();
        feanum = geometrySetArray.Length;
        for (int j = 0; j < geometrySetArray.Length; j++)
        {
            GeometrySet geometrySet = geometrySetArray[j];
            NXOpen.CAM.FBM.FeatureSet featureSet = (NXOpen.CAM.FBM.FeatureSet)geometrySet;

            NXOpen.CAM.FBM.Feature feature = (NXOpen.CAM.FBM.Feature)featureSet.GetFeatures()[0]; // 1 location per geom

            Vector3d pt = new Vector3d();

            string att1 = "CENTER_POINT_1";
            pt.X = feature.GetAttributeDoubleValue(att1);
            string att2 = "CENTER_POINT_2";
            pt.Y = feature.GetAttributeDoubleValue(att2);
            string att3 = "CENTER_POINT_3";
            pt.Z = feature.GetAttributeDoubleValue(att3);
            FeatureZzpoint.Add(pt);



        }
        FeatureZz = FeatureZzpoint.ToArray(); 
        return ;


    }
    /// <summary>
    /// Sums the DEPTH attribute of each set's first feature, adding the top and bottom offsets once
    /// per hole. For example, two holes of depth 10 and 20 with top offset 1 and bottom offset 2
    /// give (10+3)+(20+3)=36. No sets gives 0.
    /// </summary>
    public double GetDrillFeaturelen(HoleMachiningBuilder drilloper)
    {
        double penlen = 0;
        NXOpen.CAM.FeatureGeometry featuregeometry = drilloper.GetFeatureGeometry();
        GeometrySetList geometrySetList = featuregeometry.GeometryList;
        GeometrySet[] geometrySetArray = geometrySetList.GetContents();
        double topOffset = drilloper.CutParameters.TopOffset.Distance;
        HoleMachiningCutParameters drillcutpara = drilloper.CutParameters;
        // The bottom offset exists only on drilling cut parameters, so this cast requires a hole
        // drilling operation.
        HoleDrillingCutParameters cutparapen = (HoleDrillingCutParameters)drillcutpara;
        double bottomOffset = cutparapen.BottomOffset.Distance;
        GeometrySet[] geometrySetArraypen = geometrySetArray;
        for (int j = 0; j < geometrySetArraypen.Length; j++)
        {
            GeometrySet geometrySet = geometrySetArraypen[j];
            NXOpen.CAM.FBM.FeatureSet featureSet = (NXOpen.CAM.FBM.FeatureSet)geometrySet;

            NXOpen.CAM.FBM.Feature feature = (NXOpen.CAM.FBM.Feature)featureSet.GetFeatures()[0]; // 1 location per geom
            penlen += feature.GetAttributeDoubleValue("DEPTH");
            penlen += topOffset + bottomOffset;
        }
        return penlen;

    }

}
