// Stand-in for NX Open: tool types and the tool builders that renumber a tool. A <tool> element
// gives its kind as tooltype="Mill|Drill|Barrel|T|MillForm" and toolsubtype="Standard|Bore|...",
// and its numbers as number, adjreg (length register) and cutcomreg (cutter compensation).
using System;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    public partial class Tool
    {
        public enum Types { Mill, Drill, Barrel, T, MillForm, Turn, Groove, Thread, Laser, Form, Other, Tcutter = T }
        /// <summary>The releases name some subtypes differently: the other names stand for the same subtype.</summary>
        public enum Subtypes
        {
            Generic, Standard, Bore, Spotdrill, Core, Reamer, Tap, ThreadMill, Ctsk, ChamferBoringBar, Other, CenterBell,
            Drill = Standard, DrillStd = Standard, SpotDrill = Spotdrill, DrillSpotdrill = Spotdrill, DrillCore = Core, DrillReam = Reamer,
            DrillTap = Tap, DrillThreadMill = ThreadMill, CSink = Ctsk, DrillCountersink = Ctsk, ChamferBar = ChamferBoringBar,
            DrillChamferBoringBar = ChamferBoringBar, DrillBore = Bore, DrillSpot = Spotdrill, DrillCtsk = Ctsk, DrillCenterBell = CenterBell, DrillReamer = Reamer,
            DrillStandard = Standard, DrillSpotDrill = Spotdrill
        }

        public void GetTypeAndSubtype(out Types type, out Subtypes subtype)
        {
            type = (Types)Enum.Parse(typeof(Types), Get("tooltype") ?? "Mill");
            subtype = (Subtypes)Enum.Parse(typeof(Subtypes), Get("toolsubtype") ?? "Generic");
        }
    }

    public partial class NCGroup
    {
        /// <summary>The group this one sits in; null for a view's top group.</summary>
        public NCGroup GetParent() { return Element.Parent.Name == "view" ? null : (NCGroup)Model.Wrap(Element.Parent); }
    }

    public partial class InheritableIntBuilder
    {
        public int Value { get; set; }
    }

    /// <summary>Tool numbers as a builder keeps them until Commit writes them to the tool.</summary>
    public partial class ToolBuilder : Builder
    {
        readonly Tool tool;

        internal ToolBuilder(Tool tool)
        {
            this.tool = tool;
            TlNumberBuilder = new InheritableIntBuilder { Value = tool.GetInt("number") };
            TlAdjRegBuilder = new InheritableIntBuilder { Value = tool.GetInt("adjreg") };
            TlCutcomRegBuilder = new InheritableIntBuilder { Value = tool.GetInt("cutcomreg") };
        }

        public InheritableIntBuilder TlNumberBuilder { get; private set; }
        public InheritableIntBuilder TlAdjRegBuilder { get; private set; }
        public InheritableIntBuilder TlCutcomRegBuilder { get; private set; }

        protected override NXObject CommitObject()
        {
            tool.Set("number", TlNumberBuilder.Value);
            tool.Set("adjreg", TlAdjRegBuilder.Value);
            tool.Set("cutcomreg", TlCutcomRegBuilder.Value);
            return tool;
        }
    }

    public partial class MillToolBuilder : MillingToolBuilder { internal MillToolBuilder(Tool t) : base(t) { } }
    public partial class DrillStdToolBuilder : MillingToolBuilder { internal DrillStdToolBuilder(Tool t) : base(t) { } }
    public partial class DrillBoreToolBuilder : MillingToolBuilder { internal DrillBoreToolBuilder(Tool t) : base(t) { } }
    public partial class DrillSpotdrillToolBuilder : MillingToolBuilder { internal DrillSpotdrillToolBuilder(Tool t) : base(t) { } }
    public partial class DrillCoreToolBuilder : MillingToolBuilder { internal DrillCoreToolBuilder(Tool t) : base(t) { } }
    public partial class DrillReamerToolBuilder : MillingToolBuilder { internal DrillReamerToolBuilder(Tool t) : base(t) { } }
    public partial class DrillTapToolBuilder : MillingToolBuilder { internal DrillTapToolBuilder(Tool t) : base(t) { } }
    public partial class DrillThreadMillToolBuilder : MillingToolBuilder { internal DrillThreadMillToolBuilder(Tool t) : base(t) { } }
    public partial class DrillCtskToolBuilder : MillingToolBuilder { internal DrillCtskToolBuilder(Tool t) : base(t) { } }
    public partial class DrillChamferBoringBarTool : MillingToolBuilder { internal DrillChamferBoringBarTool(Tool t) : base(t) { } }
    public partial class BarrelToolBuilder : MillingToolBuilder { internal BarrelToolBuilder(Tool t) : base(t) { } }
    public partial class TToolBuilder : MillingToolBuilder { internal TToolBuilder(Tool t) : base(t) { } }
    public partial class MillFormToolBuilder : MillingToolBuilder { internal MillFormToolBuilder(Tool t) : base(t) { } }

    public partial class NCGroupCollection
    {
        public MillToolBuilder CreateMillToolBuilder(CAMObject tool) { return new MillToolBuilder((Tool)tool); }
        public DrillStdToolBuilder CreateDrillStdToolBuilder(CAMObject tool) { return new DrillStdToolBuilder((Tool)tool); }
        public DrillBoreToolBuilder CreateDrillBoreToolBuilder(CAMObject tool) { return new DrillBoreToolBuilder((Tool)tool); }
        public DrillSpotdrillToolBuilder CreateDrillSpotdrillToolBuilder(CAMObject tool) { return new DrillSpotdrillToolBuilder((Tool)tool); }
        public DrillCoreToolBuilder CreateDrillCoreToolBuilder(CAMObject tool) { return new DrillCoreToolBuilder((Tool)tool); }
        public DrillReamerToolBuilder CreateDrillReamerToolBuilder(CAMObject tool) { return new DrillReamerToolBuilder((Tool)tool); }
        public DrillTapToolBuilder CreateDrillTapToolBuilder(CAMObject tool) { return new DrillTapToolBuilder((Tool)tool); }
        public DrillThreadMillToolBuilder CreateDrillThreadMillToolBuilder(CAMObject tool) { return new DrillThreadMillToolBuilder((Tool)tool); }
        public DrillCtskToolBuilder CreateDrillCtskToolBuilder(CAMObject tool) { return new DrillCtskToolBuilder((Tool)tool); }
        public DrillChamferBoringBarTool CreateDrillChamferBoringBarTool(CAMObject tool) { return new DrillChamferBoringBarTool((Tool)tool); }
        public BarrelToolBuilder CreateBarrelToolBuilder(CAMObject tool) { return new BarrelToolBuilder((Tool)tool); }
        public TToolBuilder CreateTToolBuilder(CAMObject tool) { return new TToolBuilder((Tool)tool); }
        public MillFormToolBuilder CreateMillFormToolBuilder(CAMObject tool) { return new MillFormToolBuilder((Tool)tool); }
    }
}
