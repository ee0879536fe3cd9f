/*
 * Reads the setup values of an NX CAM tool by opening the tool builder class that matches its type
 * and subtype. The builder is created from the CAM group collection of the shared camSetup field.
 * The tool diameter, tool number, length adjust register and cutter compensation register are then
 * returned along with the builder. Tool kinds that have no branch produce a printed message, a
 * null builder and -1 for every number, so callers must check for these before using the results.
 * The builder is handed back open through toolbuild and is not committed or destroyed here.
 */
using NXOpen;
using NXOpen.Positioning;
using NXOpenUI;
using Microsoft.Win32;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Windows.Forms;
using System.Management;


public partial class 后处理程式单FORNX1872
{
    #region zhekouFunction

    /// <summary>
    /// All six out parameters are assigned on every path, including the unsupported ones. Each
    /// successful branch returns the builder as the common ToolBuilder base type, so callers must
    /// cast it to reach subtype-specific settings.
    /// </summary>
    public void GetToolBuilder(Tool tool, out ToolBuilder toolbuild, out Tool.Types type, out double toolDia, out int toolnum, out int toolLenNum, out int cutComNum)
    {
        type = 0;
        Tool.Subtypes subtype = 0;
        // The type alone picks the builder for Mill, T and MillForm tools. The subtype is only
        // looked at for Drill tools.
        tool.GetTypeAndSubtype(out type, out subtype);
        // Builders are created from this collection, so camSetup must already point at the active
        // CAM setup before this method is called.
        NXOpen.CAM.NCGroupCollection NCGroups1 = (NXOpen.CAM.NCGroupCollection)camSetup.CAMGroupCollection;

        // Only one of these typed locals is ever assigned per call. The typed reference is kept so
        // the four values can be read before it is widened into toolbuild.
        MillToolBuilder toolbuilderface = null;
        MillFormToolBuilder toolbuilderfloat = null;
        TToolBuilder toolbuildert = null;

        DrillStdToolBuilder toolbuilderdrillstd = null;
        DrillBoreToolBuilder toolbuilderdrillbore = null;
        DrillSpotdrillToolBuilder toolbuilderdrillspot = null;
        DrillCoreToolBuilder toolbuilderdrillcore = null;
        DrillReamerToolBuilder toolbuilderdrillreamer = null;
        DrillTapToolBuilder toolbuilderdrilltap = null;
        DrillThreadMillToolBuilder toolbuilderdrillthreadmill = null;
        DrillCtskToolBuilder toolbuilderdrillctsk = null;

        switch (type)
        {
            // Every Mill subtype shares MillToolBuilder here, because the subtype is never checked
            // in this branch.
            case Tool.Types.Mill:
                toolbuilderface = (MillToolBuilder)NCGroups1.CreateMillToolBuilder(tool);
                // The four outputs come straight from the builder's value properties. A tool with
                // diameter 10 and number 3 returns toolDia 10.0 and toolnum 3.
                toolDia = toolbuilderface.TlDiameterBuilder.Value;
                toolnum = toolbuilderface.TlNumberBuilder.Value;
                toolLenNum = toolbuilderface.TlAdjRegBuilder.Value;
                cutComNum = toolbuilderface.TlCutcomRegBuilder.Value;
                toolbuild = toolbuilderface;
                break;
            // Drill tools need a builder class per subtype, so a nested switch on the subtype
            // chooses the create call.
            case Tool.Types.Drill:
                switch (subtype)
                {
                    case Tool.Subtypes.DrillStandard:
                        toolbuilderdrillstd = (DrillStdToolBuilder)NCGroups1.CreateDrillStdToolBuilder(tool);
                        toolDia = toolbuilderdrillstd.TlDiameterBuilder.Value;
                        toolnum = toolbuilderdrillstd.TlNumberBuilder.Value;
                        toolLenNum = toolbuilderdrillstd.TlAdjRegBuilder.Value;
                        cutComNum = toolbuilderdrillstd.TlCutcomRegBuilder.Value;
                        toolbuild = toolbuilderdrillstd;
                        break;
                    case Tool.Subtypes.DrillCountersink:
                        toolbuilderdrillctsk = (DrillCtskToolBuilder)NCGroups1.CreateDrillCtskToolBuilder(tool);
                        toolDia = toolbuilderdrillctsk.TlDiameterBuilder.Value;
                        toolnum = toolbuilderdrillctsk.TlNumberBuilder.Value;
                        toolLenNum = toolbuilderdrillctsk.TlAdjRegBuilder.Value;
                        cutComNum = toolbuilderdrillctsk.TlCutcomRegBuilder.Value;
                        toolbuild = toolbuilderdrillctsk;
                        break;
                    case Tool.Subtypes.DrillSpotDrill:
                        toolbuilderdrillspot = (DrillSpotdrillToolBuilder)NCGroups1.CreateDrillSpotdrillToolBuilder(tool);
                        toolDia = toolbuilderdrillspot.TlDiameterBuilder.Value;
                        toolnum = toolbuilderdrillspot.TlNumberBuilder.Value;
                        toolLenNum = toolbuilderdrillspot.TlAdjRegBuilder.Value;
                        cutComNum = toolbuilderdrillspot.TlCutcomRegBuilder.Value;
                        toolbuild = toolbuilderdrillspot;
                        break;
                    case Tool.Subtypes.DrillBore:
                        toolbuilderdrillbore = (DrillBoreToolBuilder)NCGroups1.CreateDrillBoreToolBuilder(tool);
                        toolDia = toolbuilderdrillbore.TlDiameterBuilder.Value;
                        toolnum = toolbuilderdrillbore.TlNumberBuilder.Value;
                        toolLenNum = toolbuilderdrillbore.TlAdjRegBuilder.Value;
                        cutComNum = toolbuilderdrillbore.TlCutcomRegBuilder.Value;
                        toolbuild = toolbuilderdrillbore;
                        break;
                    case Tool.Subtypes.DrillReamer:
                        toolbuilderdrillreamer = (DrillReamerToolBuilder)NCGroups1.CreateDrillReamerToolBuilder(tool);
                        toolDia = toolbuilderdrillreamer.TlDiameterBuilder.Value;
                        toolnum = toolbuilderdrillreamer.TlNumberBuilder.Value;
                        toolLenNum = toolbuilderdrillreamer.TlAdjRegBuilder.Value;
                        cutComNum = toolbuilderdrillreamer.TlCutcomRegBuilder.Value;
                        toolbuild = toolbuilderdrillreamer;
                        break;
                    case Tool.Subtypes.DrillTap:
                        toolbuilderdrilltap = (DrillTapToolBuilder)NCGroups1.CreateDrillTapToolBuilder(tool);
                        toolDia = toolbuilderdrilltap.TlDiameterBuilder.Value;
                        toolnum = toolbuilderdrilltap.TlNumberBuilder.Value;
                        toolLenNum = toolbuilderdrilltap.TlAdjRegBuilder.Value;
                        cutComNum = toolbuilderdrilltap.TlCutcomRegBuilder.Value;
                        toolbuild = toolbuilderdrilltap;
                        break;
                    case Tool.Subtypes.DrillThreadMill:
                        toolbuilderdrillthreadmill = (DrillThreadMillToolBuilder)NCGroups1.CreateDrillThreadMillToolBuilder(tool);
                        toolDia = toolbuilderdrillthreadmill.TlDiameterBuilder.Value;
                        toolnum = toolbuilderdrillthreadmill.TlNumberBuilder.Value;
                        toolLenNum = toolbuilderdrillthreadmill.TlAdjRegBuilder.Value;
                        cutComNum = toolbuilderdrillthreadmill.TlCutcomRegBuilder.Value;
                        toolbuild = toolbuilderdrillthreadmill;
                        break;
                    case Tool.Subtypes.DrillCore:
                        toolbuilderdrillcore = (DrillCoreToolBuilder)NCGroups1.CreateDrillCoreToolBuilder(tool);
                        toolDia = toolbuilderdrillcore.TlDiameterBuilder.Value;
                        toolnum = toolbuilderdrillcore.TlNumberBuilder.Value;
                        toolLenNum = toolbuilderdrillcore.TlAdjRegBuilder.Value;
                        cutComNum = toolbuilderdrillcore.TlCutcomRegBuilder.Value;
                        toolbuild = toolbuilderdrillcore;
                        break;
                    // A Drill tool whose subtype is not listed above, such as one added later to
                    // the enum, lands here rather than getting a wrong builder.
                    default:
                        // The numeric type and subtype are printed, joined by resource text, so
                        // the unhandled case can be identified from the output.
                        Print(GetResourceString(4336) + ((int)type).ToString() + Resources2.StringTable.cCl7oumwfb(4352) + ((int)subtype).ToString());
                        // -1 acts as the "no value" marker for all four numbers, because none of
                        // them can be read without a builder.
                        toolDia = -1;
                        toolnum = -1;
                        toolLenNum = -1;
                        cutComNum = -1;
                        // A null builder is the signal that no builder exists for this tool, so
                        // callers must test it before use.
                        toolbuild = null;
                        break;
                }

                // This break ends the outer Drill case after the inner switch finishes. C#
                // requires it, because a case cannot fall through into the T branch.
                break;
            case Tool.Types.T:
                // T tools have their own builder type, but the values are read from it the same
                // way as in the Mill branch.
                toolbuildert = (TToolBuilder)NCGroups1.CreateTToolBuilder(tool);
                toolDia = toolbuildert.TlDiameterBuilder.Value;
                toolnum = toolbuildert.TlNumberBuilder.Value;
                toolLenNum = toolbuildert.TlAdjRegBuilder.Value;
                cutComNum = toolbuildert.TlCutcomRegBuilder.Value;
                toolbuild = toolbuildert;
                break;
            case Tool.Types.MillForm:
                // MillForm tools are kept apart from plain Mill tools because they need
                // MillFormToolBuilder instead of MillToolBuilder.
                toolbuilderfloat = (MillFormToolBuilder)NCGroups1.CreateMillFormToolBuilder(tool);
                toolDia = toolbuilderfloat.TlDiameterBuilder.Value;
                toolnum = toolbuilderfloat.TlNumberBuilder.Value;
                toolLenNum = toolbuilderfloat.TlAdjRegBuilder.Value;
                cutComNum = toolbuilderfloat.TlCutcomRegBuilder.Value;
                toolbuild = toolbuilderfloat;
                break;
            default:
                // This uses a different leading resource string (4362) from the unhandled-drill
                // message (4336), so the two failures can be told apart. The separator string 4352
                // is shared.
                Print(GetResourceString(4362) + ((int)type).ToString() + Resources2.StringTable.cCl7oumwfb(4352) + ((int)subtype).ToString());
                toolDia = -1;
                toolnum = -1;
                toolLenNum = -1;
                cutComNum = -1;
                toolbuild = null;
                break;
        }
    }
    #endregion
}
