/*
 * Looks up a CAM tool's type and subtype, creates the NX builder class that matches them, and
 * reads four values from it: diameter, tool number, length adjust register and cutter compensation
 * register. The group collection from CamSetup is the source of every builder. The mill, drill,
 * barrel, T and form tool branches each return as soon as their reads are done. Each branch reads
 * the same four values, either through a helper or by casting the builder to its inheritable type
 * and reading Value. Any type or drill subtype without a branch prints a message and returns -1
 * values with a null builder.
 */
using System.Linq;
using System.Windows.Forms;
using NXOpen;
using NXOpen.CAM;

public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// These constants cast raw integers to NX tool type values. The type checks below compare
    /// against them, so each must equal the value that GetTypeAndSubtype reports for that kind of
    /// tool, or the tool falls through to the failure message.
    /// </summary>
    private const NXOpen.CAM.Tool.Types ToolTypeBarrel = (NXOpen.CAM.Tool.Types)6;
    private const NXOpen.CAM.Tool.Types ToolTypeT = (NXOpen.CAM.Tool.Types)7;
    private const NXOpen.CAM.Tool.Types ToolTypeMillForm = (NXOpen.CAM.Tool.Types)11;

    /// <summary>
    /// These are the drill subtype constants. Because they are const, they can be used as switch
    /// case labels. Subtypes 33 and 38 are tested by the ifs after the switch instead. Any drill
    /// subtype not listed here ends in the drill failure path.
    /// </summary>
    private const NXOpen.CAM.Tool.Subtypes DrillStdSubtype = (NXOpen.CAM.Tool.Subtypes)5;
    private const NXOpen.CAM.Tool.Subtypes DrillCenterBellSubtype = (NXOpen.CAM.Tool.Subtypes)6;
    private const NXOpen.CAM.Tool.Subtypes DrillCountersinkSubtype = (NXOpen.CAM.Tool.Subtypes)7;
    private const NXOpen.CAM.Tool.Subtypes DrillSpotdrillSubtype = (NXOpen.CAM.Tool.Subtypes)9;
    private const NXOpen.CAM.Tool.Subtypes DrillBoreSubtype = (NXOpen.CAM.Tool.Subtypes)10;
    private const NXOpen.CAM.Tool.Subtypes DrillReamerSubtype = (NXOpen.CAM.Tool.Subtypes)11;
    private const NXOpen.CAM.Tool.Subtypes DrillTapSubtype = (NXOpen.CAM.Tool.Subtypes)13;
    private const NXOpen.CAM.Tool.Subtypes DrillThreadMillSubtype = (NXOpen.CAM.Tool.Subtypes)15;
    private const NXOpen.CAM.Tool.Subtypes DrillCoreSubtype = (NXOpen.CAM.Tool.Subtypes)33;
    private const NXOpen.CAM.Tool.Subtypes DrillChamferBoringBarSubtype = (NXOpen.CAM.Tool.Subtypes)38;

    /// <summary>
    /// Hands the created builder back through toolbuild and does not release it here, so the caller
    /// takes over its lifetime. On an unsupported type or subtype all four numbers come back as -1
    /// and toolbuild is null, so callers should check for that before using any output.
    /// </summary>
    public void GetToolBuilder(NXOpen.CAM.Tool tool, out NXOpen.CAM.ToolBuilder toolbuild, out NXOpen.CAM.Tool.Types type, out double toolDia, out int toolnum, out int toolLenNum, out int cutComNum)
    {
        // The collection is fetched again on every call. Each builder below is created from it for
        // the given tool.
        NXOpen.CAM.NCGroupCollection groups = (NXOpen.CAM.NCGroupCollection)GetCamGroupCollection(CamSetup);
        NXOpen.CAM.Tool.Types toolType;
        NXOpen.CAM.Tool.Subtypes toolSubtype;
        tool.GetTypeAndSubtype(out toolType, out toolSubtype);
        // type is assigned before any branch, so it holds the real type even on both failure
        // paths, where every other output is a sentinel.
        type = toolType;

        // Mill is tested first. Every branch then makes the same four reads in the same order and
        // returns at once, so control never reaches a later test once a branch has matched.
        if (toolType == NXOpen.CAM.Tool.Types.Mill)
        {
            NXOpen.CAM.MillToolBuilder millBuilder = (NXOpen.CAM.MillToolBuilder)CreateMillToolFromGroup(groups, tool);
            toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(millBuilder));
            toolnum = GetInheritableIntValue(GetTlNumberBuilder(millBuilder));
            // Here the adjust register is read by casting to InheritableIntBuilder and taking
            // Value. The other three reads go through the helpers.
            toolLenNum = ((NXOpen.CAM.InheritableIntBuilder)GetTlAdjRegBuilder(millBuilder)).Value;
            cutComNum = GetInheritableIntValue(GetTlCutcomRegBuilder(millBuilder));
            toolbuild = millBuilder;
            return;
        }

        if (toolType == NXOpen.CAM.Tool.Types.Drill)
        {
            // Only the subtypes named in a case return from inside the switch. Any other drill
            // subtype leaves the switch without assigning the outputs and goes on to the two ifs
            // below.
            switch (toolSubtype)
            {
                case DrillStdSubtype:
                    {
                        NXOpen.CAM.DrillStdToolBuilder stdBuilder = (NXOpen.CAM.DrillStdToolBuilder)CreateDrillStdToolFromGroup(groups, tool);
                        toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(stdBuilder));
                        toolnum = GetInheritableIntValue(GetTlNumberBuilder(stdBuilder));
                        toolLenNum = GetInheritableIntValue(GetTlAdjRegBuilder(stdBuilder));
                        // The cutcom register is reached through the MillingToolBuilder base
                        // property instead of the GetTlCutcomRegBuilder helper. The value read is
                        // the same register.
                        cutComNum = GetInheritableIntValue(((NXOpen.CAM.MillingToolBuilder)stdBuilder).TlCutcomRegBuilder);
                        toolbuild = stdBuilder;
                        return;
                    }
                case DrillCenterBellSubtype:
                    {
                        NXOpen.CAM.DrillCenterBellToolBuilder centerBellBuilder = (NXOpen.CAM.DrillCenterBellToolBuilder)CreateDrillCenterBellToolFromGroup(groups, tool);
                        toolDia = ((NXOpen.CAM.MillingToolBuilder)centerBellBuilder).TlDiameterBuilder.Value;
                        toolnum = ((NXOpen.CAM.InheritableIntBuilder)GetTlNumberBuilder(centerBellBuilder)).Value;
                        toolLenNum = GetInheritableIntValue(GetTlAdjRegBuilder(centerBellBuilder));
                        cutComNum = GetInheritableIntValue(GetTlCutcomRegBuilder(centerBellBuilder));
                        toolbuild = centerBellBuilder;
                        return;
                    }
                case DrillCountersinkSubtype:
                    {
                        NXOpen.CAM.DrillCtskToolBuilder ctskBuilder = (NXOpen.CAM.DrillCtskToolBuilder)CreateDrillCtskToolFromGroup(groups, tool);
                        toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(ctskBuilder));
                        toolnum = GetInheritableIntValue(GetTlNumberBuilder(ctskBuilder));
                        toolLenNum = GetInheritableIntValue(((NXOpen.CAM.MillingToolBuilder)ctskBuilder).TlAdjRegBuilder);
                        cutComNum = GetInheritableIntValue(GetTlCutcomRegBuilder(ctskBuilder));
                        toolbuild = ctskBuilder;
                        return;
                    }
                case DrillSpotdrillSubtype:
                    {
                        NXOpen.CAM.DrillSpotdrillToolBuilder spotdrillBuilder = (NXOpen.CAM.DrillSpotdrillToolBuilder)CreateDrillSpotdrillToolFromGroup(groups, tool);
                        toolDia = ((NXOpen.CAM.InheritableDoubleBuilder)GetTlDiameterBuilder(spotdrillBuilder)).Value;
                        toolnum = ((NXOpen.CAM.InheritableIntBuilder)GetTlNumberBuilder(spotdrillBuilder)).Value;
                        toolLenNum = GetInheritableIntValue(GetTlAdjRegBuilder(spotdrillBuilder));
                        cutComNum = GetInheritableIntValue(((NXOpen.CAM.MillingToolBuilder)spotdrillBuilder).TlCutcomRegBuilder);
                        toolbuild = spotdrillBuilder;
                        return;
                    }
                case DrillBoreSubtype:
                    {
                        NXOpen.CAM.DrillBoreToolBuilder boreBuilder = (NXOpen.CAM.DrillBoreToolBuilder)CreateDrillBoreToolFromGroup(groups, tool);
                        toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(boreBuilder));
                        toolnum = GetInheritableIntValue(GetTlNumberBuilder(boreBuilder));
                        toolLenNum = GetInheritableIntValue(GetTlAdjRegBuilder(boreBuilder));
                        cutComNum = GetInheritableIntValue(GetTlCutcomRegBuilder(boreBuilder));
                        toolbuild = boreBuilder;
                        return;
                    }
                case DrillReamerSubtype:
                    {
                        // The reamer builder comes straight from the collection's typed factory
                        // method. It therefore needs no cast, unlike the branches that go through
                        // a FromGroup helper.
                        NXOpen.CAM.DrillReamerToolBuilder reamerBuilder = groups.CreateDrillReamerToolBuilder(tool);
                        toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(reamerBuilder));
                        toolnum = ((NXOpen.CAM.InheritableIntBuilder)GetTlNumberBuilder(reamerBuilder)).Value;
                        toolLenNum = GetInheritableIntValue(GetTlAdjRegBuilder(reamerBuilder));
                        cutComNum = ((NXOpen.CAM.InheritableIntBuilder)GetTlCutcomRegBuilder(reamerBuilder)).Value;
                        toolbuild = reamerBuilder;
                        return;
                    }
                case DrillTapSubtype:
                    {
                        NXOpen.CAM.DrillTapToolBuilder tapBuilder = (NXOpen.CAM.DrillTapToolBuilder)CreateDrillTapToolFromGroup(groups, tool);
                        toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(tapBuilder));
                        toolnum = GetInheritableIntValue(((NXOpen.CAM.ToolBuilder)tapBuilder).TlNumberBuilder);
                        toolLenNum = GetInheritableIntValue(GetTlAdjRegBuilder(tapBuilder));
                        cutComNum = ((NXOpen.CAM.InheritableIntBuilder)GetTlCutcomRegBuilder(tapBuilder)).Value;
                        toolbuild = tapBuilder;
                        return;
                    }
                case DrillThreadMillSubtype:
                    {
                        NXOpen.CAM.DrillThreadMillToolBuilder threadMillBuilder = (NXOpen.CAM.DrillThreadMillToolBuilder)CreateDrillThreadMillToolFromGroup(groups, tool);
                        toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(threadMillBuilder));
                        toolnum = GetInheritableIntValue(GetTlNumberBuilder(threadMillBuilder));
                        toolLenNum = ((NXOpen.CAM.MillingToolBuilder)threadMillBuilder).TlAdjRegBuilder.Value;
                        cutComNum = GetInheritableIntValue(GetTlCutcomRegBuilder(threadMillBuilder));
                        toolbuild = threadMillBuilder;
                        return;
                    }
            }

            // This is reached only when the switch matched no case. Both this test and the one for
            // subtype 38 must come before the message below, or those tools would be reported as
            // unsupported.
            if (toolSubtype == DrillCoreSubtype)
            {
                NXOpen.CAM.DrillCoreToolBuilder coreBuilder = groups.CreateDrillCoreToolBuilder(tool);
                toolDia = GetInheritableDoubleValue(((NXOpen.CAM.MillingToolBuilder)coreBuilder).TlDiameterBuilder);
                toolnum = GetInheritableIntValue(GetTlNumberBuilder(coreBuilder));
                toolLenNum = GetInheritableIntValue(GetTlAdjRegBuilder(coreBuilder));
                cutComNum = GetInheritableIntValue(((NXOpen.CAM.MillingToolBuilder)coreBuilder).TlCutcomRegBuilder);
                toolbuild = coreBuilder;
                return;
            }

            if (toolSubtype == DrillChamferBoringBarSubtype)
            {
                // The object is cast to DrillChamferBoringBarTool and then passed to the same
                // helpers as the builder types, so those helpers must accept this type too.
                NXOpen.CAM.DrillChamferBoringBarTool chamferBoringBarBuilder = (NXOpen.CAM.DrillChamferBoringBarTool)CreateDrillChamferBoringBarFromGroup(groups, tool);
                toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(chamferBoringBarBuilder));
                toolnum = GetInheritableIntValue(GetTlNumberBuilder(chamferBoringBarBuilder));
                toolLenNum = ((NXOpen.CAM.InheritableIntBuilder)GetTlAdjRegBuilder(chamferBoringBarBuilder)).Value;
                cutComNum = GetInheritableIntValue(GetTlCutcomRegBuilder(chamferBoringBarBuilder));
                toolbuild = chamferBoringBarBuilder;
                return;
            }

            // For example, a drill tool with subtype 8 matches no case and neither if. It reaches
            // this point, where two stored text pieces are joined with the type and subtype
            // integers and printed.
            string subtypeMessageStart = Resources2.StringTable.cCl7oumwfb(4336);
            string drillTypeText = ((int)toolType).ToString();
            object subtypeMessageMiddle = DecodeString(4352);
            Print((string)ConcatFourStrings(subtypeMessageStart, drillTypeText, subtypeMessageMiddle, ((int)toolSubtype).ToString()));
            // Sentinel values: -1 cannot be a valid diameter, and null marks the missing builder.
            // Callers tell this failure apart from success by these values, not by an exception.
            toolDia = -1d;
            toolnum = -1;
            toolLenNum = -1;
            cutComNum = -1;
            toolbuild = null;
            return;
        }

        // The remaining non-drill types are compared with the raw-cast constants. A tool of type 6
        // gets a barrel builder from the collection's own factory method.
        if (toolType == ToolTypeBarrel)
        {
            NXOpen.CAM.BarrelToolBuilder barrelBuilder = groups.CreateBarrelToolBuilder(tool);
            toolDia = GetInheritableDoubleValue(((NXOpen.CAM.MillingToolBuilder)barrelBuilder).TlDiameterBuilder);
            toolnum = GetInheritableIntValue(GetTlNumberBuilder(barrelBuilder));
            toolLenNum = ((NXOpen.CAM.InheritableIntBuilder)GetTlAdjRegBuilder(barrelBuilder)).Value;
            cutComNum = GetInheritableIntValue(GetTlCutcomRegBuilder(barrelBuilder));
            toolbuild = barrelBuilder;
            return;
        }

        if (toolType == ToolTypeT)
        {
            // The T tool builder is created through a FromGroup helper and then cast to its
            // concrete type. Its cutcom register is read directly from the MillingToolBuilder base
            // property.
            NXOpen.CAM.TToolBuilder tToolBuilder = (NXOpen.CAM.TToolBuilder)CreateTToolFromGroup(groups, tool);
            toolDia = ((NXOpen.CAM.InheritableDoubleBuilder)GetTlDiameterBuilder(tToolBuilder)).Value;
            toolnum = GetInheritableIntValue(GetTlNumberBuilder(tToolBuilder));
            toolLenNum = GetInheritableIntValue(GetTlAdjRegBuilder(tToolBuilder));
            cutComNum = ((NXOpen.CAM.MillingToolBuilder)tToolBuilder).TlCutcomRegBuilder.Value;
            toolbuild = tToolBuilder;
            return;
        }

        if (toolType == ToolTypeMillForm)
        {
            // The form tool builder follows the same pattern as the other branches. Its adjust
            // register is read directly from the base builder's Value rather than through the
            // helper.
            NXOpen.CAM.MillFormToolBuilder millFormBuilder = (NXOpen.CAM.MillFormToolBuilder)CreateMillFormToolFromGroup(groups, tool);
            toolDia = GetInheritableDoubleValue(GetTlDiameterBuilder(millFormBuilder));
            toolnum = GetInheritableIntValue(GetTlNumberBuilder(millFormBuilder));
            toolLenNum = ((NXOpen.CAM.MillingToolBuilder)millFormBuilder).TlAdjRegBuilder.Value;
            cutComNum = GetInheritableIntValue(GetTlCutcomRegBuilder(millFormBuilder));
            toolbuild = millFormBuilder;
            return;
        }

        // Any type other than Mill, Drill, 6, 7 or 11 reaches this point. The message reuses the
        // middle text piece from the drill failure and includes the subtype number even though
        // only the type was unmatched. The outputs are set exactly as in the drill failure.
        object typeMessageStart = DecodeString(4362);
        string typeText = ((int)toolType).ToString();
        object typeMessageMiddle = DecodeString(4352);
        Print(string.Concat((string)typeMessageStart, typeText, (string)typeMessageMiddle, ((int)toolSubtype).ToString()));
        toolDia = -1d;
        toolnum = -1;
        toolLenNum = -1;
        cutComNum = -1;
        toolbuild = null;
    }
}
