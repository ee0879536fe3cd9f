/*
 * Turns a CAM tool into the NX builder that matches its type and, for drills, its subtype. From
 * that builder it reads four values: the diameter, the tool number, the length-adjust register and
 * the cutter-compensation register. The method returns the builder together with these values. If
 * it has no case for a type or subtype, it prints a message, gives back a null builder and sets
 * every numeric output to -1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;

public partial class 后处理程式单FORNX1953
{
	/// <summary>
	/// The builder is created here but never committed or destroyed, so the caller owns it through
	/// toolbuild and decides when it ends. Callers must check for a null builder or -1 values
	/// before using the results. The C# definite-assignment rule makes every branch set all five
	/// out parameters, so any new case must set all of them too.
	/// </summary>
	public void GetToolBuilder(Tool tool, out ToolBuilder toolbuild, out Tool.Types type, out double toolDia, out int toolnum, out int toolLenNum, out int cutComNum)
	{
		// The group collection is read from CamSetup on every call, so builders are created
		// against whatever setup is current at that moment.
		NCGroupCollection nCGroupCollection = CamSetup.CAMGroupCollection;
		// The subtype is read on every call, but only the Drill branch uses it to pick a builder.
		// It also goes into both fallback messages.
		tool.GetTypeAndSubtype(out type, out var subtype);
		switch (type)
		{
		// For Mill, Barrel, T and MillForm, the builder depends on the type alone, so every
		// subtype of these types gets the same builder.
		case Tool.Types.Mill:
			MillToolBuilder millToolBuilder = (MillToolBuilder)nCGroupCollection.CreateMillToolBuilder(tool);
			toolDia = millToolBuilder.TlDiameterBuilder.Value;
			toolnum = millToolBuilder.TlNumberBuilder.Value;
			toolLenNum = millToolBuilder.TlAdjRegBuilder.Value;
			cutComNum = millToolBuilder.TlCutcomRegBuilder.Value;
			toolbuild = millToolBuilder;
			break;
		// Drill tools need a second switch because each drill subtype has its own builder class.
		// For example, a tool of type Drill with subtype DrillTap gets a DrillTapToolBuilder, and
		// the four values are read from it.
		case Tool.Types.Drill:
			switch (subtype)
			{
			case Tool.Subtypes.DrillStd:
				DrillStdToolBuilder drillStdToolBuilder = (DrillStdToolBuilder)nCGroupCollection.CreateDrillStdToolBuilder(tool);
				toolDia = drillStdToolBuilder.TlDiameterBuilder.Value;
				toolnum = drillStdToolBuilder.TlNumberBuilder.Value;
				toolLenNum = drillStdToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = drillStdToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = drillStdToolBuilder;
				break;
			case Tool.Subtypes.DrillCenterBell:
				DrillCenterBellToolBuilder drillCenterBellToolBuilder = (DrillCenterBellToolBuilder)nCGroupCollection.CreateDrillCenterBellToolBuilder(tool);
				toolDia = drillCenterBellToolBuilder.TlDiameterBuilder.Value;
				toolnum = drillCenterBellToolBuilder.TlNumberBuilder.Value;
				toolLenNum = drillCenterBellToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = drillCenterBellToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = drillCenterBellToolBuilder;
				break;
			case Tool.Subtypes.DrillCountersink:
				DrillCtskToolBuilder drillCtskToolBuilder = nCGroupCollection.CreateDrillCtskToolBuilder(tool);
				toolDia = drillCtskToolBuilder.TlDiameterBuilder.Value;
				toolnum = drillCtskToolBuilder.TlNumberBuilder.Value;
				toolLenNum = drillCtskToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = drillCtskToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = drillCtskToolBuilder;
				break;
			case Tool.Subtypes.DrillSpotdrill:
				DrillSpotdrillToolBuilder spotdrillToolBuilder = (DrillSpotdrillToolBuilder)nCGroupCollection.CreateDrillSpotdrillToolBuilder(tool);
				toolDia = spotdrillToolBuilder.TlDiameterBuilder.Value;
				toolnum = spotdrillToolBuilder.TlNumberBuilder.Value;
				toolLenNum = spotdrillToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = spotdrillToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = spotdrillToolBuilder;
				break;
			case Tool.Subtypes.DrillBore:
				DrillBoreToolBuilder drillBoreToolBuilder = (DrillBoreToolBuilder)nCGroupCollection.CreateDrillBoreToolBuilder(tool);
				toolDia = drillBoreToolBuilder.TlDiameterBuilder.Value;
				toolnum = drillBoreToolBuilder.TlNumberBuilder.Value;
				toolLenNum = drillBoreToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = drillBoreToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = drillBoreToolBuilder;
				break;
			case Tool.Subtypes.DrillReamer:
				DrillReamerToolBuilder drillreamerToolBuilder = (DrillReamerToolBuilder)nCGroupCollection.CreateDrillReamerToolBuilder(tool);
				toolDia = drillreamerToolBuilder.TlDiameterBuilder.Value;
				toolnum = drillreamerToolBuilder.TlNumberBuilder.Value;
				toolLenNum = drillreamerToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = drillreamerToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = drillreamerToolBuilder;
				break;
			case Tool.Subtypes.DrillTap:
				DrillTapToolBuilder drillTapToolBuilder = (DrillTapToolBuilder)nCGroupCollection.CreateDrillTapToolBuilder(tool);
				toolDia = drillTapToolBuilder.TlDiameterBuilder.Value;
				toolnum = drillTapToolBuilder.TlNumberBuilder.Value;
				toolLenNum = drillTapToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = drillTapToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = drillTapToolBuilder;
				break;
			case Tool.Subtypes.DrillThreadMill:
				DrillThreadMillToolBuilder drillToolBuilder = (DrillThreadMillToolBuilder)nCGroupCollection.CreateDrillThreadMillToolBuilder(tool);
				toolDia = drillToolBuilder.TlDiameterBuilder.Value;
				toolnum = drillToolBuilder.TlNumberBuilder.Value;
				toolLenNum = drillToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = drillToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = drillToolBuilder;
				break;
			case Tool.Subtypes.DrillCore:
				DrillCoreToolBuilder drillCoreToolBuilder = nCGroupCollection.CreateDrillCoreToolBuilder(tool);
				toolDia = drillCoreToolBuilder.TlDiameterBuilder.Value;
				toolnum = drillCoreToolBuilder.TlNumberBuilder.Value;
				toolLenNum = drillCoreToolBuilder.TlAdjRegBuilder.Value;
				cutComNum = drillCoreToolBuilder.TlCutcomRegBuilder.Value;
				toolbuild = drillCoreToolBuilder;
				break;
			case Tool.Subtypes.DrillChamferBoringBar:
				// The chamfer boring bar is the only case that builds through the helper
				// BuildDrillChamferBoringBarTool rather than calling the collection directly. The
				// result is cast to DrillChamferBoringBarTool, so the helper must return that type
				// or the cast throws.
				DrillChamferBoringBarTool drillChamferBoringBarTool = (DrillChamferBoringBarTool)BuildDrillChamferBoringBarTool(nCGroupCollection, tool);
				toolDia = drillChamferBoringBarTool.TlDiameterBuilder.Value;
				toolnum = drillChamferBoringBarTool.TlNumberBuilder.Value;
				toolLenNum = drillChamferBoringBarTool.TlAdjRegBuilder.Value;
				cutComNum = drillChamferBoringBarTool.TlCutcomRegBuilder.Value;
				toolbuild = drillChamferBoringBarTool;
				break;
			// This branch runs for a drill subtype with no case above, for example a Drill tool
			// whose subtype is not among the ten listed. It prints the numeric type and subtype so
			// the tool can be identified, and it returns the same -1 and null results as the outer
			// fallback.
			default:
				Print((string)GetString(4336) + ((int)type).ToString() + (string)GetString(4352) + ((int)subtype).ToString());
				toolDia = -1d;
				toolnum = -1;
				toolLenNum = -1;
				cutComNum = -1;
				toolbuild = null;
				break;
			}
			// This break leaves the outer switch after any drill subtype is handled, including the
			// unsupported ones.
			break;
		case Tool.Types.Barrel:
			BarrelToolBuilder barrelToolBuilder = (BarrelToolBuilder)nCGroupCollection.CreateBarrelToolBuilder(tool);
			toolDia = barrelToolBuilder.TlDiameterBuilder.Value;
			toolnum = barrelToolBuilder.TlNumberBuilder.Value;
			toolLenNum = barrelToolBuilder.TlAdjRegBuilder.Value;
			cutComNum = barrelToolBuilder.TlCutcomRegBuilder.Value;
			toolbuild = barrelToolBuilder;
			break;
		case Tool.Types.T:
			TToolBuilder tToolBuilder = (TToolBuilder)nCGroupCollection.CreateTToolBuilder(tool);
			toolDia = tToolBuilder.TlDiameterBuilder.Value;
			toolnum = tToolBuilder.TlNumberBuilder.Value;
			toolLenNum = tToolBuilder.TlAdjRegBuilder.Value;
			cutComNum = tToolBuilder.TlCutcomRegBuilder.Value;
			toolbuild = tToolBuilder;
			break;
		case Tool.Types.MillForm:
			MillFormToolBuilder millFormToolBuilder = (MillFormToolBuilder)nCGroupCollection.CreateMillFormToolBuilder(tool);
			toolDia = millFormToolBuilder.TlDiameterBuilder.Value;
			toolnum = millFormToolBuilder.TlNumberBuilder.Value;
			toolLenNum = millFormToolBuilder.TlAdjRegBuilder.Value;
			cutComNum = millFormToolBuilder.TlCutcomRegBuilder.Value;
			toolbuild = millFormToolBuilder;
			break;
		// This branch runs for any tool type with no case above. Its message text differs from the
		// drill fallback's, but it returns the same -1 and null results.
		default:
			Print((string)GetString(4362) + ((int)type).ToString() + (string)GetString(4352) + ((int)subtype).ToString());
			toolDia = -1d;
			toolnum = -1;
			toolLenNum = -1;
			cutComNum = -1;
			toolbuild = null;
			break;
		}
	}
}
