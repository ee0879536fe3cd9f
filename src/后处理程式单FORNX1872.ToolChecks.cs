/*
 * Validates the tools behind a set of CAM operations before output, creates the matching operation
 * builder for an operation from its UF subtype, and reads per-feature vectors and summed lengths
 * from hole-machining geometry. CheckNcOpertools walks each operation up to its machine-tool
 * parent, then uses GetToolBuilder to get the tool, offset and related numbers and compares them.
 * The two drill helpers walk the same chain of feature geometry, geometry sets and feature sets,
 * and read double attributes whose names come from the resource string table.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpen.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Management;
using System.Runtime;
using Microsoft.Win32;
using NXOpen.CAM;
using System.Runtime.CompilerServices;

public partial class 后处理程式单FORNX1872
{
    /// <summary>
    /// Returns false at the first failing operation and stops there. An empty array returns true
    /// with number 0. number holds the tool number of the last distinct tool examined. If the loop
    /// stops because an operation has no parent, number still holds the previous tool's number, or
    /// 0. Every element must be an Operation, or the cast throws.
    /// </summary>
    public bool CheckNcOpertools(NXOpen.CAM.CAMObject[] objs, out int number)
    {
        bool flag2 = true;
        number = 0;
        List<NXOpen.CAM.Tool> list = new List<NXOpen.CAM.Tool>();
        for (int num = 0; num < objs.Length; num++)
        {
            NXOpen.CAM.Operation opers = (NXOpen.CAM.Operation)objs[num];
            NXOpen.CAM.NCGroup group = (NXOpen.CAM.NCGroup)GetOperationParent(opers, CAMSetup.View.MachineTool);
            if (group == null)
            {
                Print((string)ConcatTwoStrings(opers.Name, GetResourceString(8312)));
                flag2 = false;
                break;
            }
            NXOpen.CAM.Tool tool = (NXOpen.CAM.Tool)group;
            // A tool shared by several operations is checked only once, because the list records
            // each tool already validated.
            if (list.Contains(tool))
            {
                continue;
            }
            list.Add(tool);
            NXOpen.CAM.ToolBuilder toolbuild;
            NXOpen.CAM.Tool.Types tooltype;
            double toolDiameter;
            int toolnum;
            int offnum;
            int onfnum;
            GetToolBuilder(tool, out toolbuild, out tooltype, out toolDiameter, out toolnum, out offnum, out onfnum);
            number = toolnum;
            if (toolbuild == null)
            {
                Print((string)ConcatThreeStrings(GetResourceString(8284), GetObjectName(tool), GetResourceString(8300)));
                flag2 = false;
                break;
            }
            // Mill tools and the two cast type values share the full rule set. For example, tool 5
            // with offset 5 and a third number of 6 passes the first three tests but fails the
            // last one.
            if (tooltype == NXOpen.CAM.Tool.Types.Mill || tooltype == (NXOpen.CAM.Tool.Types)7 || tooltype == (NXOpen.CAM.Tool.Types)11)
            {
                // A zero tool number is rejected only while the openAfterWrite toggle is on.
                if (toolnum == 0 && openAfterWrite.Value)
                {
                    ShowMessage(GetMessageBox(nxUi), GetResourceString(8200), NXMessageBox.DialogType.Error, GetResourceString(8212));
                    flag2 = false;
                    break;
                }
                if (toolnum > 99)
                {
                    nxUi.NXMessageBox.Show((string)GetResourceString(8200), NXMessageBox.DialogType.Error, (string)GetResourceString(8222));
                    flag2 = false;
                    break;
                }
                if (toolnum != offnum)
                {
                    ShowMessage(GetMessageBox(nxUi), GetResourceString(8200), NXMessageBox.DialogType.Error, GetResourceString(8248));
                    flag2 = false;
                    break;
                }
                if (offnum != onfnum)
                {
                    ShowMessage(GetMessageBox(nxUi), GetResourceString(8200), NXMessageBox.DialogType.Error, GetResourceString(8266));
                    flag2 = false;
                    break;
                }
            }
            else if (tooltype == NXOpen.CAM.Tool.Types.Drill)
            {
                if (toolnum == 0 && GetToggleValue(openAfterWrite))
                {
                    ShowMessage(GetMessageBox(nxUi), GetResourceString(8200), NXMessageBox.DialogType.Error, GetResourceString(8212));
                    flag2 = false;
                    break;
                }
                if (toolnum != offnum)
                {
                    ShowMessage(GetMessageBox(nxUi), Resources2.StringTable.GetString(8200), NXMessageBox.DialogType.Error, GetResourceString(8248));
                    flag2 = false;
                    break;
                }
            }
            toolbuild.Destroy();
        }
        return flag2;
    }

    /// <summary>
    /// operbuild is null for any subtype not listed below, after an error box that shows the
    /// operation name and the subtype number. Callers must check for null before they use the
    /// builder. type is passed through from the UF query and is not used to choose the builder.
    /// </summary>
    public void GetOperBuilder(NXOpen.CAM.Operation oper, out NXOpen.CAM.OperationBuilder operbuild, out int type, out int subtype)
    {
        OperationCollection operations = (OperationCollection)GetCamOperationCollection(camSetup);
        OperationBuilder builder = null;
        ((UFObj)GetUfObj(ufSession)).AskTypeAndSubtype(GetTag(oper), out type, out subtype);
        switch (subtype)
        {
            case 110:
                builder = operations.CreatePlanarMillingBuilder(oper);
                break;

            // Both subtypes get the same surface-contour builder.
            case 210:
            case 211:
                builder = (OperationBuilder)CreateSurfaceContourBuilder2(operations, oper);
                break;

            case 260:
                builder = operations.CreateCavityMillingBuilder(oper);
                break;

            case 261:
                builder = operations.CreateFaceMillingBuilder(oper);
                break;

            case 263:
                builder = operations.CreateZlevelMillingBuilder(oper);
                break;

            case 265:
                builder = (OperationBuilder)CreatePlungeMillingBuilder2(operations, oper);
                break;

            case 266:
                builder = (OperationBuilder)CreateVazlMillingBuilder2(operations, oper);
                break;

            case 450:
                builder = (OperationBuilder)CreatePointToPointBuilder2(operations, oper);
                break;

            case 800:
                builder = (OperationBuilder)CreateMillUserDefinedBuilder2(operations, oper);
                break;

            case 1700:
                builder = (OperationBuilder)CreateThreadMillingBuilder2(operations, oper);
                break;

            case 2700:
                builder = operations.CreateCylinderMillingBuilder(oper);
                break;

            case 3000:
                builder = operations.CreateHoleDrillingBuilder(oper);
                break;

            default:
                ((NXMessageBox)GetMessageBox(nxUi)).Show((string)GetResourceString(4882), NXMessageBox.DialogType.Error, (string)ConcatThreeStrings(Resources2.StringTable.GetString(8322), oper.Name, subtype.ToString()));
                break;
        }
        operbuild = builder;
    }

    /// <summary>
    /// Produces one vector per geometry set, in set order. X, Y and Z come from three separately
    /// named double attributes on each set's feature. feanum equals the number of sets, so it
    /// always matches the length of FeatureZz.
    /// </summary>
    public void GetDrillFeatureZz(HoleMachiningBuilder drilloper, out Vector3d[] FeatureZz, out int feanum)
    {
        List<Vector3d> list = new List<Vector3d>();
        NXOpen.CAM.FBM.FeatureGeometry geometry = (NXOpen.CAM.FBM.FeatureGeometry)GetHoleFeatureGeometry(drilloper);
        GeometrySetList setlist = (GeometrySetList)GetGeometryList(geometry);
        GeometrySet[] setArray = (GeometrySet[])GetGeometrySetContents(setlist);
        feanum = setArray.Length;
        for (int num4 = 0; num4 < setArray.Length; num4++)
        {
            NXOpen.CAM.FBM.FeatureSet set = (NXOpen.CAM.FBM.FeatureSet)setArray[num4];
            NXOpen.CAM.FBM.Feature feature = (NXOpen.CAM.FBM.Feature)GetFeatureSetFeature(set);
            Vector3d vectord = new Vector3d();
            vectord.X = GetAttributeDoubleValue2(feature, GetResourceString(8340));
            vectord.Y = GetAttributeDoubleValue2(feature, Resources2.StringTable.GetString(8374));
            vectord.Z = GetAttributeDoubleValue2(feature, GetResourceString(8408));
            list.Add(vectord);
        }
        FeatureZz = (Vector3d[])ToVectorArray(list);
    }

    /// <summary>
    /// Each feature contributes its own attribute value plus the top and bottom offset distances.
    /// For example, two features with values 10 and 15, a top offset of 3 and a bottom offset of 2
    /// give (10+3+2)+(15+3+2)=35. With no geometry sets the result is 0.
    /// </summary>
    public double GetDrillFeaturelen(HoleMachiningBuilder drilloper)
    {
        double num = 0.0;
        NXOpen.CAM.FBM.FeatureGeometry geometry2 = (NXOpen.CAM.FBM.FeatureGeometry)GetHoleFeatureGeometry(drilloper);
        GeometrySetList setlist = geometry2.GeometryList;
        GeometrySet[] setArray = (GeometrySet[])GetGeometrySetContents(setlist);
        double num3 = GetVerticalPositionDistance(GetHoleTopOffset(drilloper.CuttingParameters));
        HoleMachiningCutParameters cuttingParameters = (HoleMachiningCutParameters)GetHoleCuttingParameters(drilloper);
        // The cast requires the cutting parameters to be drilling parameters, or it throws before
        // any feature is read.
        HoleDrillingCutParameters cuttingParameters2 = (HoleDrillingCutParameters)cuttingParameters;
        double num5 = GetVerticalPositionDistance(GetHoleBottomOffset(cuttingParameters2));
        for (int num2 = 0; num2 < setArray.Length; num2++)
        {
            NXOpen.CAM.FBM.FeatureSet set = (NXOpen.CAM.FBM.FeatureSet)setArray[num2];
            NXOpen.CAM.FBM.Feature feature = (NXOpen.CAM.FBM.Feature)GetFeatureSetFeature(set);
            num += feature.GetAttributeDoubleValue(Resources2.StringTable.GetString(8442));
            num += num3 + num5;
        }
        return num;
    }
}
