// Stand-in for NX Open: the CAM operation builders, orient geometry builder, gouge check and the
// UF and block calls the FORNX11 program sheet makes. Part-file data read here:
//   <operation partstock="0.2" floorstock="0" wallstock="0" cutcom="0|1" stepover="1" topoffset="0" bottomoffset="0"
//              gouges="0">            stock, cutter compensation, the cycle's stepover, hole offsets, gouges found
//     <hole><attribute title="..." value="10"/></hole>   a hole feature of a drilling operation with its attributes
//     <member name="..."/>            an object its wall geometry collects (face milling)
//   </operation>
//   <geometry class="mcs" fixture="1" origin="x y z" xdir= ydir=/>   an MCS with its fixture offset
//   <cam material="STEEL">            the part material
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen.CAM
{
    /// <summary>A builder over an operation: values come from the operation's attributes.</summary>
    public partial class ParamBuilder : Builder
    {
        internal readonly CAMObject Owner;
        internal ParamBuilder(CAMObject owner)
        {
            Owner = owner;
            FeedsBuilder = new FeedsBuilder(owner);
            CycleTable = new Cycle { AxialStepover = new StepoverBuilder { DistanceBuilder = new InheritableDoubleBuilder { Value = D("stepover") } } };
        }
        internal double D(string name) { return Owner == null ? 0 : Owner.GetDouble(name); }
        public FeedsBuilder FeedsBuilder { get; private set; }
        public Cycle CycleTable { get; private set; }
    }

    public partial class Cycle { public StepoverBuilder AxialStepover { get; set; } }
    public partial class StepoverBuilder { public InheritableDoubleBuilder DistanceBuilder { get; set; } }
    public partial class VerticalPosition { public double Distance { get; set; } }

    public partial class OperationBuilder : ParamBuilder { internal OperationBuilder(CAMObject o) : base(o) { } }

    public partial class CutParameters
    {
        public InheritableDoubleBuilder PartStock { get; set; }
    }

    public partial class MillCutParameters : CutParameters
    {
        public InheritableDoubleBuilder FloorStock { get; set; }
        public InheritableDoubleBuilder WallStock { get; set; }
    }

    public partial class HoleMachiningCutParameters : CutParameters { public VerticalPosition TopOffset { get; set; } }
    public partial class HoleDrillingCutParameters : HoleMachiningCutParameters { public VerticalPosition BottomOffset { get; set; } }

    public partial class NcmPlanarBuilder
    {
        public enum CutcomTypes { None }
        public CutcomTypes CutcomType { get; set; }
    }

    public partial class NcmHoleMachining
    {
        public enum CutcomTypes { None }
        public CutcomTypes CutcomType { get; set; }
    }

    public partial class MillOperationBuilder : OperationBuilder
    {
        internal MillOperationBuilder(CAMObject o) : base(o)
        {
            CutParameters = new MillCutParameters { PartStock = new InheritableDoubleBuilder { Value = D("partstock") },
                FloorStock = new InheritableDoubleBuilder { Value = D("floorstock") }, WallStock = new InheritableDoubleBuilder { Value = D("wallstock") } };
            NonCuttingBuilder = new NcmPlanarBuilder { CutcomType = (NcmPlanarBuilder.CutcomTypes)(int)D("cutcom") };
        }
        public MillCutParameters CutParameters { get; private set; }
        public NcmPlanarBuilder NonCuttingBuilder { get; private set; }
    }

    public partial class PlanarOperationBuilder : MillOperationBuilder { internal PlanarOperationBuilder(CAMObject o) : base(o) { } }
    public partial class PlanarMillingBuilder : PlanarOperationBuilder { internal PlanarMillingBuilder(CAMObject o) : base(o) { } }
    public partial class VolumeBased25DMillingOperationBuilder : PlanarOperationBuilder { internal VolumeBased25DMillingOperationBuilder(CAMObject o) : base(o) { } }

    public partial class FaceMillingBuilder : VolumeBased25DMillingOperationBuilder
    {
        internal FaceMillingBuilder(CAMObject o) : base(o) { WallGeometry = new Geometry(o.Element); }
        public Geometry WallGeometry { get; private set; }
    }

    public partial class CavityMillingBuilder : PlanarOperationBuilder { internal CavityMillingBuilder(CAMObject o) : base(o) { } }
    public partial class ZLevelMillingBuilder : PlanarOperationBuilder { internal ZLevelMillingBuilder(CAMObject o) : base(o) { } }
    public partial class SurfaceContourBuilder : MillOperationBuilder { internal SurfaceContourBuilder(CAMObject o) : base(o) { } }
    public partial class PlungeMillingBuilder : MillOperationBuilder { internal PlungeMillingBuilder(CAMObject o) : base(o) { } }
    public partial class VazlMillingBuilder : MillOperationBuilder { internal VazlMillingBuilder(CAMObject o) : base(o) { } }
    public partial class MillUserDefinedBuilder : MillOperationBuilder { internal MillUserDefinedBuilder(CAMObject o) : base(o) { } }
    public partial class PointToPointBuilder : MillOperationBuilder { internal PointToPointBuilder(CAMObject o) : base(o) { } }

    public partial class HoleMachiningBuilder : OperationBuilder
    {
        internal HoleMachiningBuilder(CAMObject o) : base(o)
        {
            CuttingParameters = new HoleDrillingCutParameters { PartStock = new InheritableDoubleBuilder { Value = D("partstock") },
                TopOffset = new VerticalPosition { Distance = D("topoffset") }, BottomOffset = new VerticalPosition { Distance = D("bottomoffset") } };
            NonCuttingBuilder = new NcmHoleMachining { CutcomType = (NcmHoleMachining.CutcomTypes)(int)D("cutcom") };
        }
        public HoleMachiningCutParameters CuttingParameters { get; private set; }
        public NcmHoleMachining NonCuttingBuilder { get; private set; }
        /// <summary>The operation's hole features, as its feature geometry.</summary>
        public FeatureGeometry GetFeatureGeometry() { return new NXOpen.CAM.FBM.FeatureGeometry(Owner.Element); }
    }

    public partial class HoleDrillingBuilder : HoleMachiningBuilder { internal HoleDrillingBuilder(CAMObject o) : base(o) { } }
    public partial class CylinderMillingBuilder : HoleMachiningBuilder { internal CylinderMillingBuilder(CAMObject o) : base(o) { } }
    public partial class ThreadMillingBuilder : HoleMachiningBuilder { internal ThreadMillingBuilder(CAMObject o) : base(o) { } }

    public partial class OperationCollection
    {
        public PlanarMillingBuilder CreatePlanarMillingBuilder(CAMObject o) { return new PlanarMillingBuilder(o); }
        public SurfaceContourBuilder CreateSurfaceContourBuilder(CAMObject o) { return new SurfaceContourBuilder(o); }
        public CavityMillingBuilder CreateCavityMillingBuilder(CAMObject o) { return new CavityMillingBuilder(o); }
        public FaceMillingBuilder CreateFaceMillingBuilder(CAMObject o) { return new FaceMillingBuilder(o); }
        public ZLevelMillingBuilder CreateZlevelMillingBuilder(CAMObject o) { return new ZLevelMillingBuilder(o); }
        public PlungeMillingBuilder CreatePlungeMillingBuilder(CAMObject o) { return new PlungeMillingBuilder(o); }
        public VazlMillingBuilder CreateVazlMillingBuilder(CAMObject o) { return new VazlMillingBuilder(o); }
        public PointToPointBuilder CreatePointToPointBuilder(CAMObject o) { return new PointToPointBuilder(o); }
        public MillUserDefinedBuilder CreateMillUserDefinedBuilder(CAMObject o) { return new MillUserDefinedBuilder(o); }
        public ThreadMillingBuilder CreateThreadMillingBuilder(CAMObject o) { return new ThreadMillingBuilder(o); }
        public CylinderMillingBuilder CreateCylinderMillingBuilder(CAMObject o) { return new CylinderMillingBuilder(o); }
        public HoleDrillingBuilder CreateHoleDrillingBuilder(CAMObject o) { return new HoleDrillingBuilder(o); }
    }

    /// <summary>The geometry sets of an operation's element: one a <hole> (features) or <member> (objects).</summary>
    public partial class Geometry
    {
        readonly XElement owner;
        internal Geometry(XElement owner) { this.owner = owner; }
        public GeometrySetList GeometryList { get { return new GeometrySetList(owner); } }
    }

    public partial class FeatureGeometry
    {
        public GeometrySetList GeometryList { get { return new GeometrySetList(Element); } }
    }

    public partial class GeometrySetList
    {
        readonly XElement owner;
        internal GeometrySetList(XElement owner) { this.owner = owner; }
        public GeometrySet[] GetContents()
        {
            var sets = owner.Elements("hole").Select(h => (GeometrySet)new NXOpen.CAM.FBM.FeatureSet(h)).ToList();
            if (owner.Elements("member").Any()) sets.Add(new GeometrySet(owner));
            return sets.ToArray();
        }
        public GeometrySet FindItem(int index) { return GetContents()[index]; }
    }

    public partial class GeometrySet
    {
        internal readonly XElement Element;
        internal GeometrySet(XElement e) { Element = e; }
        public ScCollector ScCollector { get { return new ScCollector(Element); } }
    }

    public partial class OrientGeomBuilder
    {
        InheritableIntBuilder fixture;
        /// <summary>The MCS's fixture offset (its fixture attribute).</summary>
        public InheritableIntBuilder FixtureOffsetBuilder { get { return fixture ?? (fixture = new InheritableIntBuilder { Value = Mcs.GetInt("fixture") }); } }
    }

    public partial class NCGroupCollection
    {
        public MillOrientGeomBuilder CreateMillOrientGeomBuilder(CAMObject geometry) { return new MillOrientGeomBuilder((NCGroup)geometry); }
        public DrillCenterBellToolBuilder CreateDrillCenterBellToolBuilder(CAMObject tool) { return new DrillCenterBellToolBuilder((Tool)tool); }
        public DrillChamferBoringBarTool CreateDrillChamferBoringBarToolBuilder(CAMObject tool) { return new DrillChamferBoringBarTool((Tool)tool); }
    }

    public partial class DrillCenterBellToolBuilder : MillingToolBuilder { internal DrillCenterBellToolBuilder(Tool t) : base(t) { } }
    /// <summary>The milling and drilling tools' builders.</summary>
    public partial class MillingToolBuilder : ToolBuilder { internal MillingToolBuilder(Tool t) : base(t) { } }

    public partial class ToolBuilder
    {
        InheritableDoubleBuilder diameter;
        /// <summary>The tool's diameter attribute.</summary>
        public InheritableDoubleBuilder TlDiameterBuilder { get { return diameter ?? (diameter = new InheritableDoubleBuilder { Value = tool.GetDouble("diameter") }); } }
    }

    public partial class GougeCheckBuilder { public bool PauseOnFirstGougeOrCollision { get; set; } }

    public partial class CAMSetup
    {
        /// <summary>The part material the <cam> element names; empty when none.</summary>
        public string GetPartMaterial() { return Get("material") ?? ""; }
    }
}

namespace NXOpen.CAM.FBM
{
    public partial class FeatureSet : NXOpen.CAM.GeometrySet
    {
        internal FeatureSet(XElement e) : base(e) { }
        public Feature GetFeature() { return new Feature(Element); }
    }

    public partial class Feature
    {
        readonly XElement element;
        internal Feature(XElement e) { element = e; }
        /// <summary>The feature's attribute of that title; NX throws when the feature has none.</summary>
        public double GetAttributeDoubleValue(string title)
        {
            XElement a = element.Elements("attribute").FirstOrDefault(x => (string)x.Attribute("title") == title);
            if (a == null) throw new NXException(512008, "The attribute " + title + " was not found");
            return Model.D((string)a.Attribute("value"));
        }
    }
}

namespace NXOpen
{
    public partial class ScCollector
    {
        readonly XElement owner;
        internal ScCollector(XElement owner) { this.owner = owner; }
        /// <summary>The objects the collector holds: the work part's objects its <member> elements name.</summary>
        public TaggedObject[] GetObjects()
        {
            return owner.Elements("member").Select(m => NXOpen.BlockStyler.HostSelection.ByName((string)m.Attribute("name"))).ToArray();
        }
    }
}
