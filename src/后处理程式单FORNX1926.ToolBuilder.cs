/*
 * Reads a CAM tool's diameter, tool number, length-adjust register and cutter-compensation
 * register by opening the builder that fits the tool's type and, for drills, its subtype.
 * GetToolBuilder asks the tool for its type pair and picks the matching Create call on the setup's
 * CAM group collection. It then copies four values from that builder and hands the builder back
 * through an out parameter. Types and drill subtypes with no case are passed to Print as integer
 * codes, and the method reports -1 for every number and a null builder, so callers must check for
 * null before using the builder.
 */
using NXOpen;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Windows.Forms;
using NXOpenUI;


public partial class 后处理程式单FORNX1926
{
 /// <summary>
 /// Every branch assigns all six out parameters, which C# requires before the method returns. The
 /// -1 values together with a null toolbuild are the only signal that the tool kind has no case
 /// here.
 /// </summary>
 public   void GetToolBuilder(Tool tool, out NXOpen.CAM.ToolBuilder toolbuild, out Tool.Types type, out double toolDia, out int toolnum, out int toolLenNum, out int cutComNum)
{
	// Each builder kind gets its own typed local because each Create call returns a different
	// builder class. All of these classes expose the same four Tl...Builder properties that are
	// read below.
	NCGroupCollection groups;
	Tool.Types  toolType;
	Tool.Subtypes toolSubtype;
	MillToolBuilder millBuilder;
	MillFormToolBuilder millFormBuilder;
	TToolBuilder tCutterBuilder;
	BarrelToolBuilder barrelBuilder;
	DrillStdToolBuilder drillStdBuilder;
	DrillBoreToolBuilder drillBoreBuilder;
	DrillSpotdrillToolBuilder spotdrillBuilder;
	DrillCoreToolBuilder coreBuilder;
	DrillReamerToolBuilder reamerBuilder;
	DrillTapToolBuilder tapBuilder;
	DrillThreadMillToolBuilder threadMillBuilder;
	DrillCtskToolBuilder ctskBuilder;
	DrillCenterBellToolBuilder centerBellBuilder;
	DrillChamferBoringBarTool chamferBoringBarBuilder;

    // Every Create...ToolBuilder call below goes through this collection, taken from the class's
    // CamSetup member.
    groups = (CamSetup.CAMGroupCollection);
    // Type and subtype come back together. The type is copied to the out parameter at once, so
    // even the fallback branches report it to the caller.
    tool.GetTypeAndSubtype(out toolType, out toolSubtype);
    type = toolType;

    // Only Drill is split further by subtype. The other handled types each map to a single
    // builder.
    switch (toolType)
    {
        case Tool.Types.Mill:
                millBuilder = groups.CreateMillToolBuilder(tool);
                // The diameter is read as a double, while the number and register values are ints.
                // For example, a mill tool set up with diameter 10, number 3, adjust register 3
                // and cutcom register 3 yields toolDia 10.0 and toolnum, toolLenNum and cutComNum
                // all 3.
                toolDia = (millBuilder.TlDiameterBuilder.Value);
                toolnum = (millBuilder.TlNumberBuilder.Value);
                toolLenNum = millBuilder.TlAdjRegBuilder.Value;
                cutComNum = millBuilder.TlCutcomRegBuilder.Value;
                // The builder is returned without being destroyed here, so it stays open for the
                // caller to use.
                toolbuild = millBuilder;
            break;
 
        case Tool.Types.Drill:
            // Each drill subtype has its own Create method, so the subtype picks the builder
            // class.
            switch (toolSubtype)
            {
                case  Tool.Subtypes.DrillStd:
                    drillStdBuilder = groups.CreateDrillStdToolBuilder(tool);
                    toolDia = (drillStdBuilder.TlDiameterBuilder.Value);
                    toolnum = (drillStdBuilder.TlNumberBuilder.Value);
                    toolLenNum = drillStdBuilder.TlAdjRegBuilder.Value;
                    cutComNum = drillStdBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = drillStdBuilder;
                    break;
                case Tool.Subtypes.DrillBore:
                    drillBoreBuilder = groups.CreateDrillBoreToolBuilder(tool);
                    toolDia = (drillBoreBuilder.TlDiameterBuilder.Value);
                    toolnum = (drillBoreBuilder.TlNumberBuilder.Value);
                    toolLenNum = drillBoreBuilder.TlAdjRegBuilder.Value;
                    cutComNum = drillBoreBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = drillBoreBuilder;
                    break;
 
                case Tool.Subtypes.DrillSpotdrill:
                    spotdrillBuilder = groups.CreateDrillSpotdrillToolBuilder(tool);
                    toolDia = (spotdrillBuilder.TlDiameterBuilder.Value);
                    toolnum = (spotdrillBuilder.TlNumberBuilder.Value);
                    toolLenNum = spotdrillBuilder.TlAdjRegBuilder.Value;
                    cutComNum = spotdrillBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = spotdrillBuilder;
                    break;
                case Tool.Subtypes.DrillCore:
                    coreBuilder = groups.CreateDrillCoreToolBuilder(tool);
                    toolDia = (coreBuilder.TlDiameterBuilder.Value);
                    toolnum = (coreBuilder.TlNumberBuilder.Value);
                    toolLenNum = coreBuilder.TlAdjRegBuilder.Value;
                    cutComNum = coreBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = coreBuilder;
                    break;
                case Tool.Subtypes.DrillChamferBoringBar:
                    // 搪孔刀
                    chamferBoringBarBuilder = groups.CreateDrillChamferBoringBarTool(tool);
                    toolDia = (chamferBoringBarBuilder.TlDiameterBuilder.Value);
                    toolnum = (chamferBoringBarBuilder.TlNumberBuilder.Value);
                    toolLenNum = chamferBoringBarBuilder.TlAdjRegBuilder.Value;
                    cutComNum = chamferBoringBarBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = chamferBoringBarBuilder;
                    break;
                case Tool.Subtypes.DrillReamer:
                    reamerBuilder = groups.CreateDrillReamerToolBuilder(tool);
                    toolDia = (reamerBuilder.TlDiameterBuilder.Value);
                    toolnum = (reamerBuilder.TlNumberBuilder.Value);
                    toolLenNum = reamerBuilder.TlAdjRegBuilder.Value;
                    cutComNum = reamerBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = reamerBuilder;
                    break;
 
                case Tool.Subtypes.DrillTap:
                   tapBuilder = groups.CreateDrillTapToolBuilder(tool);
                    toolDia = (tapBuilder.TlDiameterBuilder.Value);
                    toolnum = (tapBuilder.TlNumberBuilder.Value);
                    toolLenNum = tapBuilder.TlAdjRegBuilder.Value;
                    cutComNum = tapBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = tapBuilder;
                    break;
                case Tool.Subtypes.DrillThreadMill:
                    threadMillBuilder = groups.CreateDrillThreadMillToolBuilder(tool);
                    toolDia = (threadMillBuilder.TlDiameterBuilder.Value);
                    toolnum = (threadMillBuilder.TlNumberBuilder.Value);
                    toolLenNum = threadMillBuilder.TlAdjRegBuilder.Value;
                    cutComNum = threadMillBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = threadMillBuilder;
                    break;
                case Tool.Subtypes.DrillCtsk:
                    ctskBuilder = groups.CreateDrillCtskToolBuilder(tool);
                   toolDia = (ctskBuilder.TlDiameterBuilder.Value);
                    toolnum = (ctskBuilder.TlNumberBuilder.Value);
                    toolLenNum = ctskBuilder.TlAdjRegBuilder.Value;
                    cutComNum = ctskBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = ctskBuilder;
                    break;
                    case Tool.Subtypes.DrillCenterBell:
                    //钟钻
                    centerBellBuilder = groups.CreateDrillCenterBellToolBuilder(tool);
                    toolDia = centerBellBuilder.TlDiameterBuilder.Value;
                    toolnum = centerBellBuilder.TlNumberBuilder.Value;
                    toolLenNum = centerBellBuilder.TlAdjRegBuilder.Value;
                    cutComNum = centerBellBuilder.TlCutcomRegBuilder.Value;
                    toolbuild = centerBellBuilder;
                    break;
 
                // Unlisted drill subtypes end here. The printed text says mill_type even for
                // drills, and both numbers are the raw enum codes.
                default: //其他类型刀具
                    Print("mill_type " + ((int)toolType).ToString() + "; mill_subtyep " + ((int)toolSubtype).ToString());
                    toolDia = -1;
                    toolnum = -1;
                    toolLenNum = -1;
                    cutComNum = -1;
                    toolbuild = null;
                    break;
             }
            // This break ends the Drill case once the inner switch is done. C# does not let
            // control fall through into the Barrel case.
            break;

        // Barrel tools are a separate top-level type and need no subtype check.
        case Tool.Types.Barrel:
            barrelBuilder = groups.CreateBarrelToolBuilder(tool);
            toolDia = (barrelBuilder.TlDiameterBuilder.Value);
            toolnum = (barrelBuilder.TlNumberBuilder.Value);
            toolLenNum = barrelBuilder.TlAdjRegBuilder.Value;
            cutComNum = barrelBuilder.TlCutcomRegBuilder.Value;
            toolbuild = barrelBuilder;
            break;

        // T-cutters use CreateTToolBuilder, and the four values are read the same way as for
        // mills.
        case Tool.Types.Tcutter:
            tCutterBuilder = groups.CreateTToolBuilder(tool);
            toolDia = (tCutterBuilder.TlDiameterBuilder.Value);
            toolnum = (tCutterBuilder.TlNumberBuilder.Value);
            toolLenNum = tCutterBuilder.TlAdjRegBuilder.Value;
            cutComNum = tCutterBuilder.TlCutcomRegBuilder.Value;
            toolbuild = tCutterBuilder;
            break;

        // Form mills have their own builder, separate from the plain Mill case above.
        case Tool.Types.MillForm:
            millFormBuilder = groups.CreateMillFormToolBuilder(tool);
            toolDia = (millFormBuilder.TlDiameterBuilder.Value);
            toolnum = (millFormBuilder.TlNumberBuilder.Value);
            toolLenNum = millFormBuilder.TlAdjRegBuilder.Value;
            cutComNum = millFormBuilder.TlCutcomRegBuilder.Value;
            toolbuild = millFormBuilder;
            break;

        // Every other tool type lands here. The codes are printed so the unsupported kind can be
        // identified, and the -1 values and null builder tell the caller to skip the tool.
        default:
            //其他类型刀具
            Print("mill_type " + ((int)toolType).ToString() + "; mill_subtyep " + ((int)toolSubtype).ToString());
            toolDia = -1;
            toolnum = -1;
            toolLenNum = -1;
            cutComNum = -1;
            toolbuild = null;
            break;

    }
}

}
