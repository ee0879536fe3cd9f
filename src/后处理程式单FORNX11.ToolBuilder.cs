/*
 * Looks up an NX CAM tool's type and subtype, creates the matching tool builder from the setup's
 * group collection, and returns that builder along with four values read from it: diameter, tool
 * number, length adjust register and cutter compensation register. The outer switch picks a
 * builder from the tool type; only drills also switch on the subtype. Combinations the switches do
 * not list print a message and return -1 for every number and a null builder. The method only
 * creates the builder and never commits or destroys it, so that is left to the caller.
 */
using NXOpen;
using NXOpen.CAM;


public partial class 后处理程式单FORNX11
{
    /// <summary>
    /// 创建与某刀具匹配的ToolBuilder
    /// </summary>
    public void GetToolBuilder(Tool tool, out ToolBuilder toolbuild, out Tool.Types type, out double toolDia, out int toolnum, out int toolLenNum, out int cutComNum)
    {
        // camSetup comes from the class's shared state and must be assigned before this method
        // runs, because reading CAMGroupCollection from a null reference throws.
        NCGroupCollection nCGroups = camSetup.CAMGroupCollection;//NXsession的cam部件中取到NCGroupCollection对象       
        Tool.Types p1;
        Tool.Subtypes p2;
    
  
        MillToolBuilder millin = null;//铣刀builder
        MillFormToolBuilder millform = null;//曲线铣刀builder
        TToolBuilder Tin = null;//T型刀builder

        // Type and subtype are read once here. p1 drives the outer switch, p2 matters only for
        // drills, and both are printed by the fallback messages.
        tool.GetTypeAndSubtype(out p1, out p2);
        // The type out value is set before branching, so callers get it even when the tool is
        // unsupported and the builder comes back null.
        type = p1;

        // C# requires every out parameter to be assigned on every path, which is why each case,
        // including both fallbacks, sets all four numbers and toolbuild.
        switch (type)
        {
            // Drill tools need the second switch on p2, while Mill, Barrel, T and MillForm map one
            // type to one builder regardless of subtype.
            case Tool.Types.Drill:
                switch (p2)
                {
                    case Tool.Subtypes.DrillStd:
                        // Every drill case repeats one pattern: create the builder for that
                        // subtype, then copy four values from its sub-builders. The values are
                        // read at creation, so they reflect the tool as stored, not later edits
                        // made through the returned builder.
                        DrillStdToolBuilder drillin = nCGroups.CreateDrillStdToolBuilder(tool);
                        {
                            toolbuild = drillin;
                            toolDia = drillin.TlDiameterBuilder.Value;
                            toolnum = drillin.TlNumberBuilder.Value;
                            toolLenNum = drillin.TlAdjRegBuilder.Value;
                            cutComNum = drillin.TlCutcomRegBuilder.Value;
                        }
                        break;
                    case Tool.Subtypes.DrillCenterBell:
                        // Same pattern for the center bell drill subtype.
                        DrillCenterBellToolBuilder cbin = nCGroups.CreateDrillCenterBellToolBuilder(tool);

                        {
                            toolbuild = cbin;
                            toolDia = cbin.TlDiameterBuilder.Value;
                            toolnum = cbin.TlNumberBuilder.Value;
                            toolLenNum = cbin.TlAdjRegBuilder.Value;
                            cutComNum = cbin.TlCutcomRegBuilder.Value;
                        }
                        break;
                    case Tool.Subtypes.DrillBore:
                        // Same pattern for the bore subtype.
                        DrillBoreToolBuilder borin = nCGroups.CreateDrillBoreToolBuilder(tool);

                        {
                            toolbuild = borin;
                            toolDia = borin.TlDiameterBuilder.Value;
                            toolnum = borin.TlNumberBuilder.Value;
                            toolLenNum = borin.TlAdjRegBuilder.Value;
                            cutComNum = borin.TlCutcomRegBuilder.Value;
                        }
                        break;
                    case Tool.Subtypes.DrillCtsk:
                        // Same pattern for the countersink subtype.
                        DrillCtskToolBuilder ctskin = nCGroups.CreateDrillCtskToolBuilder(tool);

                        {
                            toolbuild = ctskin;
                            toolDia = ctskin.TlDiameterBuilder.Value;
                            toolnum = ctskin.TlNumberBuilder.Value;
                            toolLenNum = ctskin.TlAdjRegBuilder.Value;
                            cutComNum = ctskin.TlCutcomRegBuilder.Value;
                        }
                        break;
                    case Tool.Subtypes.DrillCore:
                        // Same pattern for the core drill subtype.
                        DrillCoreToolBuilder corein = nCGroups.CreateDrillCoreToolBuilder(tool);

                        {
                            toolbuild = corein;
                            toolDia = corein.TlDiameterBuilder.Value;
                            toolnum = corein.TlNumberBuilder.Value;
                            toolLenNum = corein.TlAdjRegBuilder.Value;
                            cutComNum = corein.TlCutcomRegBuilder.Value;
                        }
                        break;
                    case Tool.Subtypes.DrillThreadMill:
                        // Thread mill tools fall under the drill type here, so they are matched by
                        // subtype inside this inner switch.
                        DrillThreadMillToolBuilder thripin = nCGroups.CreateDrillThreadMillToolBuilder(tool);
                        {
                            toolbuild = thripin;
                            toolDia = thripin.TlDiameterBuilder.Value;
                            toolnum = thripin.TlNumberBuilder.Value;
                            toolLenNum = thripin.TlAdjRegBuilder.Value;
                            cutComNum = thripin.TlCutcomRegBuilder.Value;
                        }
                        break;
                    case Tool.Subtypes.DrillReam:
                        // Same pattern for the reamer subtype.
                        DrillReamerToolBuilder reamerin = nCGroups.CreateDrillReamerToolBuilder(tool);

                        {
                            toolbuild = reamerin;
                            toolDia = reamerin.TlDiameterBuilder.Value;
                            toolnum = reamerin.TlNumberBuilder.Value;
                            toolLenNum = reamerin.TlAdjRegBuilder.Value;
                            cutComNum = reamerin.TlCutcomRegBuilder.Value;
                        }
                        break;
                    case Tool.Subtypes.DrillTap:
                        // The cast to CAMObject passes the same tool object and changes only the
                        // static type used to pick the overload.
                        DrillTapToolBuilder tapin = nCGroups.CreateDrillTapToolBuilder((CAMObject)tool);

                        {
                            toolbuild = tapin;
                            toolDia = tapin.TlDiameterBuilder.Value;
                            toolnum = tapin.TlNumberBuilder.Value;
                            toolLenNum = tapin.TlAdjRegBuilder.Value;
                            cutComNum = tapin.TlCutcomRegBuilder.Value;
                        }
                        break;
                    case Tool.Subtypes.DrillSpot:
                        {
                            // The extra braces only scope spotin. The break inside them still ends
                            // this switch section.
                            DrillSpotdrillToolBuilder spotin = nCGroups.CreateDrillSpotdrillToolBuilder((CAMObject)tool);

                            {
                                toolbuild = spotin;
                                toolDia = spotin.TlDiameterBuilder.Value;
                                toolnum = spotin.TlNumberBuilder.Value;
                                toolLenNum = spotin.TlAdjRegBuilder.Value;
                                cutComNum = spotin.TlCutcomRegBuilder.Value;

                            }
                            break;
                        }
                    case Tool.Subtypes.DrillChamferBoringBar:
                        // Same pattern for the chamfer boring bar subtype, with the builder held
                        // through the type declared on this line.
                        DrillChamferBoringBarTool chamferin = nCGroups.CreateDrillChamferBoringBarToolBuilder((CAMObject)tool);

                        {
                            toolbuild = chamferin;
                            toolDia = chamferin.TlDiameterBuilder.Value;
                            toolnum = chamferin.TlNumberBuilder.Value;
                            toolLenNum = chamferin.TlAdjRegBuilder.Value;
                            cutComNum = chamferin.TlCutcomRegBuilder.Value;
                        }
                        break;
                    default:
                        // A drill whose subtype is not listed above ends up here. For example,
                        // type 2 with subtype 99 would print those two integers. The -1 values and
                        // the null builder let callers detect the miss.
                        Print($"这把刀的类型为{(int)p1},子类型为{(int)p2}，不在匹配范围内，无法匹配夹头");
                        cutComNum = -1;
                        toolDia = -1;
                        toolnum = -1;
                        toolLenNum = -1;
                        toolbuild = null;
                        break;
                }
                // Ends the outer Drill case after the inner switch. Without it the outer section
                // would not compile, because C# forbids falling through to the Mill case.
                break;
            case Tool.Types.Mill:
                // Any mill subtype reaches this builder, because p2 is not checked for mills.
                millin = nCGroups.CreateMillToolBuilder(tool);
                {

                    toolbuild = millin;
                    toolDia = millin.TlDiameterBuilder.Value;
                    toolnum = millin.TlNumberBuilder.Value;
                    toolLenNum = millin.TlAdjRegBuilder.Value;
                    cutComNum = millin.TlCutcomRegBuilder.Value;
                }
                break;
            case Tool.Types.Barrel:
                // Barrel tools also ignore the subtype and always get a barrel builder.
                BarrelToolBuilder barrelin = nCGroups.CreateBarrelToolBuilder(tool);
                {
                    toolbuild = barrelin;
                    toolDia = barrelin.TlDiameterBuilder.Value;
                    toolnum = barrelin.TlNumberBuilder.Value;
                    toolLenNum = barrelin.TlAdjRegBuilder.Value;
                    cutComNum = barrelin.TlCutcomRegBuilder.Value;
                }
                break;
            case Tool.Types.T:
                // T-type tools take this builder whatever their subtype.
                Tin = nCGroups.CreateTToolBuilder(tool);
                {
                    toolbuild = Tin;
                    toolDia = Tin.TlDiameterBuilder.Value;
                    toolnum = Tin.TlNumberBuilder.Value;
                    toolLenNum = Tin.TlAdjRegBuilder.Value;
                    cutComNum = Tin.TlCutcomRegBuilder.Value;
                }
                break;
            case Tool.Types.MillForm:
                // Form mill tools get their own builder here instead of the general mill builder
                // used above.
                millform = nCGroups.CreateMillFormToolBuilder(tool);
                {
                    toolbuild = millform;
                    toolDia = millform.TlDiameterBuilder.Value;
                    toolnum = millform.TlNumberBuilder.Value;
                    toolLenNum = millform.TlAdjRegBuilder.Value;
                    cutComNum = millform.TlCutcomRegBuilder.Value;
                }
                break;
            // Any tool type other than Drill, Mill, Barrel, T and MillForm lands here, with the same
            // report and the same -1 and null results as an unknown drill subtype, so callers can
            // handle both cases the same way.
            default:
                // The message uses the same text as the drill fallback, so both misses print their
                // numeric type and subtype in the same format.
                Print($"这把刀的类型为{(int)p1},子类型为{(int)p2}，不在匹配范围内，无法匹配夹头");
                toolDia = -1;
                toolnum = -1;
                toolLenNum = -1;
                cutComNum = -1;
                // A null builder is the clearest sign of failure for callers, since -1 could in
                // principle be checked against a real register value.
                toolbuild = null;
                break;
        }
    }
}
