/*
 * Reads four numbers from a CAM tool: its diameter, tool number, length-adjust register and
 * cutter-compensation register. It first asks the tool for its type and subtype, then creates the
 * matching builder from the group collection of the class's CamSetup and reads the values through
 * that builder. The builder it created is handed back with the numbers. Type and subtype pairs it
 * does not handle are printed as integers and come back as -1 values with a null builder.
 */
using NXOpen.CAM;
using NXOpen;

public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// Every out parameter is assigned on every path, so callers always get values, but they must
    /// check for a null toolbuild or -1 numbers before trusting them. Builders created here are not
    /// destroyed here, so any builder that comes back is left for the caller to manage.
    /// </summary>
    public void GetToolBuilder(NXOpen.CAM.Tool tool, out NXOpen.CAM.ToolBuilder toolbuild, out NXOpen.CAM.Tool.Types type, out double toolDia, out int toolnum, out int toolLenNum, out int cutComNum)
    {
        // One local per builder class; a single call assigns at most one of them, picked by the
        // switch below.
        NXOpen.CAM.NCGroupCollection collection;
        NXOpen.CAM.Tool.Types types;
        NXOpen.CAM.Tool.Subtypes subtypes;
        NXOpen.CAM.MillToolBuilder builder;
        NXOpen.CAM.MillFormToolBuilder builder2;
        NXOpen.CAM.TToolBuilder builder3;
        NXOpen.CAM.BarrelToolBuilder builder4;
        NXOpen.CAM.DrillStdToolBuilder builder5;
        NXOpen.CAM.DrillBoreToolBuilder builder6;
        NXOpen.CAM.DrillSpotdrillToolBuilder builder7;
        NXOpen.CAM.DrillCoreToolBuilder builder8;
        NXOpen.CAM.DrillReamerToolBuilder builder9;
        NXOpen.CAM.DrillTapToolBuilder builder10;
        NXOpen.CAM.DrillThreadMillToolBuilder builder11;
        NXOpen.CAM.DrillCtskToolBuilder builder12;
        NXOpen.CAM.DrillChamferBoringBarTool tool2;
        NXOpen.CAM.DrillCenterBellToolBuilder builder13;


        // CamSetup must already be set when this runs, because every branch creates its builder
        // through this collection.
        collection = CamSetup.CAMGroupCollection;
        // Both values are read once here; the subtype only matters in the Drill branch and in the
        // failure messages.
        tool.GetTypeAndSubtype(out types, out subtypes);
        // type is assigned before branching, so it is still valid on the unsupported paths where
        // everything else becomes -1 and null.
        type = types;

        // Mill, MillForm, T and Barrel are handled by type alone, so any subtype of, say, Mill
        // still goes through CreateMillToolBuilder.
        switch (types)
        {
            case Tool.Types.Mill:// 侧銑刀、平底刀
                builder = collection.CreateMillToolBuilder(tool);
                // Each builder class exposes the same four sub-builders; the diameter comes back
                // as a double and the other three as ints.
                toolDia = builder.TlDiameterBuilder.Value;
                toolnum = builder.TlNumberBuilder.Value;
                toolLenNum = builder.TlAdjRegBuilder.Value;
                cutComNum = builder.TlCutcomRegBuilder.Value;
                // The specific builder is returned through its ToolBuilder base, so callers that
                // need type-specific fields must cast it using the returned type.
                toolbuild = builder;
                break;
            case Tool.Types.MillForm:
                builder2 = collection.CreateMillFormToolBuilder(tool);
                toolDia = builder2.TlDiameterBuilder.Value;
                toolnum = builder2.TlNumberBuilder.Value;
                toolLenNum = builder2.TlAdjRegBuilder.Value;
                cutComNum = builder2.TlCutcomRegBuilder.Value;
                toolbuild = builder2;
                break;
            case Tool.Types.T:
                builder3 = collection.CreateTToolBuilder(tool);
                toolDia = builder3.TlDiameterBuilder.Value;
                toolnum = builder3.TlNumberBuilder.Value;
                toolLenNum = builder3.TlAdjRegBuilder.Value;
                cutComNum = builder3.TlCutcomRegBuilder.Value;
                toolbuild = builder3;
                break;
            case Tool.Types.Barrel: // 鼓型刀
                builder4 = collection.CreateBarrelToolBuilder(tool);
                toolDia = builder4.TlDiameterBuilder.Value;
                toolnum = builder4.TlNumberBuilder.Value;
                toolLenNum = builder4.TlAdjRegBuilder.Value;
                cutComNum = builder4.TlCutcomRegBuilder.Value;
                toolbuild = builder4;
                break;

            // Drills need the subtype as well, because each drill subtype has its own builder
            // creation method in the collection.
            case Tool.Types.Drill:
                switch (subtypes)
                {
                    case Tool.Subtypes.DrillStd: // 鑽孔刀具-標準鑽
                        builder5 = collection.CreateDrillStdToolBuilder(tool);
                        toolDia = builder5.TlDiameterBuilder.Value;
                        toolnum = builder5.TlNumberBuilder.Value;
                        toolLenNum = builder5.TlAdjRegBuilder.Value;
                        cutComNum = builder5.TlCutcomRegBuilder.Value;
                        toolbuild = builder5;
                        break;
                    case Tool.Subtypes.DrillBore:
                        builder6 = collection.CreateDrillBoreToolBuilder(tool);
                        toolDia = builder6.TlDiameterBuilder.Value;
                        toolnum = builder6.TlNumberBuilder.Value;
                        toolLenNum = builder6.TlAdjRegBuilder.Value;
                        cutComNum = builder6.TlCutcomRegBuilder.Value;
                        toolbuild = builder6;
                        break;
                    case Tool.Subtypes.DrillSpotdrill: // 鑽孔刀具-中心鑽
                        builder7 = collection.CreateDrillSpotdrillToolBuilder(tool);
                        toolDia = builder7.TlDiameterBuilder.Value;
                        toolnum = builder7.TlNumberBuilder.Value;
                        toolLenNum = builder7.TlAdjRegBuilder.Value;
                        cutComNum = builder7.TlCutcomRegBuilder.Value;
                        toolbuild = builder7;
                        break;
                    case Tool.Subtypes.DrillCore:
                        builder8 = collection.CreateDrillCoreToolBuilder(tool);
                        toolDia = builder8.TlDiameterBuilder.Value;
                        toolnum = builder8.TlNumberBuilder.Value;
                        toolLenNum = builder8.TlAdjRegBuilder.Value;
                        cutComNum = builder8.TlCutcomRegBuilder.Value;
                        toolbuild = builder8;
                        break;
                    case Tool.Subtypes.DrillReamer:
                        builder9 = collection.CreateDrillReamerToolBuilder(tool);
                        toolDia = builder9.TlDiameterBuilder.Value;
                        toolnum = builder9.TlNumberBuilder.Value;
                        toolLenNum = builder9.TlAdjRegBuilder.Value;
                        cutComNum = builder9.TlCutcomRegBuilder.Value;
                        toolbuild = builder9;
                        break;
                    case Tool.Subtypes.DrillCenterBell: // 鑽孔刀具-中心鑽
                        builder13 = collection.CreateDrillCenterBellToolBuilder(tool);
                        toolDia = builder13.TlDiameterBuilder.Value;
                        toolnum = builder13.TlNumberBuilder.Value;
                        toolLenNum = builder13.TlAdjRegBuilder.Value;
                        cutComNum = builder13.TlCutcomRegBuilder.Value;
                        toolbuild = builder13;
                        break;
                    case Tool.Subtypes.DrillTap: // 鑽孔刀具-攻牙
                        builder10 = collection.CreateDrillTapToolBuilder(tool);
                        toolDia = builder10.TlDiameterBuilder.Value;
                        toolnum = builder10.TlNumberBuilder.Value;
                        toolLenNum = builder10.TlAdjRegBuilder.Value;
                        cutComNum = builder10.TlCutcomRegBuilder.Value;
                        toolbuild = builder10;
                        break;
                    case Tool.Subtypes.DrillThreadMill: // 鑽孔刀具-螺紋銑刀
                        builder11 = collection.CreateDrillThreadMillToolBuilder(tool);
                        toolDia = builder11.TlDiameterBuilder.Value;
                        toolnum = builder11.TlNumberBuilder.Value;
                        toolLenNum = builder11.TlAdjRegBuilder.Value;
                        cutComNum = builder11.TlCutcomRegBuilder.Value;
                        toolbuild = builder11;
                        break;
                    case Tool.Subtypes.DrillCountersink:
                        builder12 = collection.CreateDrillCtskToolBuilder(tool);
                        toolDia = builder12.TlDiameterBuilder.Value;
                        toolnum = builder12.TlNumberBuilder.Value;
                        toolLenNum = builder12.TlAdjRegBuilder.Value;
                        cutComNum = builder12.TlCutcomRegBuilder.Value;
                        toolbuild = builder12;
                        break;
                    // Unlike the other branches, this one calls CreateDrillChamferBoringBarTool,
                    // whose result is typed DrillChamferBoringBarTool. It is still read through
                    // the same four sub-builders and assigned to toolbuild as a ToolBuilder.
                    case Tool.Subtypes.DrillChamferBoringBar:
                        tool2 = collection.CreateDrillChamferBoringBarTool(tool);
                        toolDia = tool2.TlDiameterBuilder.Value;
                        toolnum = tool2.TlNumberBuilder.Value;
                        toolLenNum = tool2.TlAdjRegBuilder.Value;
                        cutComNum = tool2.TlCutcomRegBuilder.Value;
                        toolbuild = tool2;
                        break;
                    // Any drill subtype other than the nine listed above lands here, even though
                    // its type is Drill.
                    default:
                        // Enum values are printed as integers, so the log shows something like
                        // type and subtype numbers rather than names; compare them against the
                        // NXOpen enum to find the missing case.
                        Print("刀具类型Tool.Types = " + ((int)types).ToString() + ", 子类型Tool.Subtypes = " + ((int)subtypes).ToString());
                        // -1 marks all four numbers as unavailable, and together with the null
                        // builder this lets callers skip the tool instead of failing.
                        toolDia = -1; toolnum = -1; toolLenNum = -1; cutComNum = -1;
                        toolbuild = null;
                        break;
                }
                // Ends the Drill case after the inner switch; every inner branch has already set
                // all the out values.
                break;

            // Every tool type other than the five handled above gets the same treatment as an
            // unknown drill subtype: a printed message, -1 values and a null builder.
            default:
                Print("刀具类型Tool.Types = " + ((int)types).ToString() + ", 子类型Tool.Subtypes = " + ((int)subtypes).ToString());
                toolDia = -1; toolnum = -1; toolLenNum = -1; cutComNum = -1;
                toolbuild = null;
                break;
        }

    }

}
